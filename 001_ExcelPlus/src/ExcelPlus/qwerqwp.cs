using Stt = DrameLio.Stt;
using Ins = ExcelPlus.Fun;
using System;
using System.Drawing;
using System.Windows.Forms;
using ExcelPlus.Properties;
using ExcelPlus.UserControls;

namespace ExcelPlus
{
    /// <summary>
    /// 借款（借入）单，jkjrb：借入记正数、归还借款记负数；执行时账户余额加上该数
    /// </summary>
    public class qwerqwp : BaseForm, IAuthority, ISelectBill
    {
        const string Caption = "Excel进销存 V3.5旗舰版";
        readonly int jrlxid, hklxid;
        int selectedHzbID;
        long fsrq;
        bool loading;
        BillState state;
        Authority authority;
        Panel panel = new Panel();
        Label lbl_djbh, lbl_fsrq, lbl_djzt, lbl_zhmc;
        MyTextBox txt_ywlx, txt_zrzh, txt_jbr, txt_je, txt_dfdw, txt_zy;
        MyGridInput txtYwlxInput, txtZrzhInput, txtJbrInput, txtDfdwInput;
        MyButton btn_close, btn_return, btn_forward, btn_next, btn_save, btn_audit, btn_exe, btn_menu2;
        ContextMenuStrip menu2 = new ContextMenuStrip();
        ToolStripMenuItem 反向审核K, 查看单据V, 删除单据D;

        public qwerqwp()
            : base(FormEnum.pic借款借入)
        {
            InitializeComponent();
            Load += frm_借款借入_Load;
            Stt.cmd.CommandText = "select id from ywlxb where mc = '借入'";
            jrlxid = Ins.ToInt32(Stt.cmd.ExecuteScalar());
            Stt.cmd.CommandText = "select id from ywlxb where mc = '归还借款'";
            hklxid = Ins.ToInt32(Stt.cmd.ExecuteScalar());
        }

        void InitializeComponent()
        {
            Panel right = new Panel();
            right.Dock = DockStyle.Right;
            right.Width = 160;
            btn_close = AddButton(right, "关闭(Q)   ", Resources.关闭, 2, delegate { Close(); });
            btn_return = AddButton(right, "返回(R)   ", Resources.返回, 59, delegate { SendToBack(); });
            btn_forward = AddButton(right, "前单(F)   ", Resources.前单, 208, delegate { Browse("select max(id) from jkjrb where id < @id"); });
            btn_next = AddButton(right, "后单(B)   ", Resources.后单, 265, delegate { Browse("select min(id) from jkjrb where id > @id"); });
            btn_save = AddButton(right, "保存(S)   ", Resources.保存, 322, delegate { Save(); });
            btn_audit = AddButton(right, "审核(A)   ", Resources.审核, 379, delegate { Audit(); });
            btn_exe = AddButton(right, "执行(Z)   ", Resources.执行, 436, delegate { Exe(); });
            btn_menu2 = AddButton(right, "更多(M)   ", Resources.更多, 493, delegate { menu2.Show(btn_menu2, new Point(0, btn_menu2.Height - 1)); });
            menu2.Font = new Font("微软雅黑", 12f);
            menu2.ImageScalingSize = new Size(40, 40);
            反向审核K = new ToolStripMenuItem("反向审核(&K)", Resources.反向审核, 反向审核K_Click);
            查看单据V = new ToolStripMenuItem("查看单据(&V)", Resources.查看单据, 查看单据V_Click);
            删除单据D = new ToolStripMenuItem("删除单据(&D)", Resources.删除单据, 删除单据D_Click);
            menu2.Items.AddRange(new ToolStripItem[] { 反向审核K, 查看单据V, 删除单据D });

            panel.Size = new Size(900, 629);
            panel.Dock = DockStyle.Fill;
            Label title = AddLabel("借款（借入）", 376, 9);
            title.Font = new Font("宋体", 15f, FontStyle.Bold);
            title.Anchor = AnchorStyles.Top;
            AddLabel("业务类型：", 12, 78);
            lbl_zhmc = AddLabel("转入账户：", 203, 78);
            AddLabel("经办人员：", 12, 103);
            AddLabel("发生金额：", 203, 103);
            AddLabel("对方单位：", 12, 130);
            AddLabel("摘    要：", 12, 159);
            txt_ywlx = AddText(71, 78, 100);
            txt_zrzh = AddText(262, 78, 100);
            txt_jbr = AddText(72, 103, 100);
            txt_je = AddText(262, 103, 100);
            txt_dfdw = AddText(72, 130, 291);
            txt_zy = AddText(72, 159, 815);
            string[] heads = { "单据编号：", "发生日期：", "单据状态：" };
            Label[] values = new Label[3];
            for (int i = 0; i < 3; i++)
            {
                AddLabel(heads[i], 688, 12 + 33 * i).Anchor = AnchorStyles.Top | AnchorStyles.Right;
                values[i] = AddLabel("", 769, 12 + 33 * i);
                values[i].Anchor = AnchorStyles.Top | AnchorStyles.Right;
            }
            lbl_djbh = values[0];
            lbl_fsrq = values[1];
            lbl_djzt = values[2];
            ClientSize = new Size(1062, 629);
            Controls.Add(panel);
            Controls.Add(right);
            Name = "qwerqwp";
            Text = "frm_借贷";
        }

        /// <summary>
        /// 右侧按钮列的一个按钮(156×56)，账簿与报表窗口也用
        /// </summary>
        internal static MyButton AddButton(Control parent, string text, Image image, int y, EventHandler click)
        {
            MyButton b = new MyButton();
            b.Font = new Font("宋体", 12f);
            b.Image = image;
            b.ImageAlign = ContentAlignment.MiddleLeft;
            b.TextAlign = ContentAlignment.MiddleRight;
            b.Text = text;
            b.Bounds = new Rectangle(1, y, 156, 56);
            b.Click += click;
            parent.Controls.Add(b);
            return b;
        }

        Label AddLabel(string text, int x, int y)
        {
            Label l = new Label();
            l.AutoSize = true;
            l.Text = text;
            l.Location = new Point(x, y);
            panel.Controls.Add(l);
            return l;
        }

        MyTextBox AddText(int x, int y, int width)
        {
            MyTextBox t = new MyTextBox();
            t.Bounds = new Rectangle(x, y - 3, width, 21);
            panel.Controls.Add(t);
            return t;
        }

        private void frm_借款借入_Load(object sender, EventArgs e)
        {
            txtYwlxInput = Lookup(txt_ywlx, new string[] { "编号", "业务类型" }, new short[] { 30, 180 }, new string[] { "id", "mc" }, "ywlxb");
            txtZrzhInput = Lookup(txt_zrzh, new string[] { "编号", "账户名称", "账号" }, new short[] { 30, 60, 120 }, new string[] { "id", "zhmc", "zh" }, "yhzhb");
            txtJbrInput = Lookup(txt_jbr, new string[] { "编号", "员工姓名", "职务" }, new short[] { 30, 80, 100 }, new string[] { "id", "xm", "zw" }, "ygzlb");
            txtDfdwInput = Lookup(txt_dfdw, new string[] { "编号", "单位名称", "拼音编码" }, new short[] { 30, 180, 60 }, new string[] { "id", "dwmc", "pybm" }, "dwhzb");
            // 最新一张仍是空白单(状态0)时沿用它，否则新建
            Stt.cmd.CommandText = "select max(id) from jkjrb where djzt = 0 and id = (select max(id) from jkjrb)";
            int id = Ins.ToInt32(Stt.cmd.ExecuteScalar());
            if (id == 0)
            {
                Stt.cmd.CommandText = "insert into jkjrb(fsrq,djzt) values(@fsrq,0)";
                Stt.cmd.Parameters.AddWithValue("@fsrq", DateTime.Now.Ticks);
                Stt.cmd.ExecuteNonQuery();
                id = Stt.Last_Insert_RowID();
            }
            SetAuthority();
            LoadDataTable(id);
        }

        /// <summary>
        /// 查找列表：输入文字或点小箭头时列出，选中后填入名称与编号
        /// </summary>
        MyGridInput Lookup(MyTextBox txt, string[] captions, short[] widths, string[] fields, string table)
        {
            MyGridInput input = new MyGridInput();
            input.ResetField(txt, captions, widths, fields, table);
            panel.Controls.Add(input);
            input.HiddenCheckBox();
            txt.ObjectControl = input;
            MyButtonFlat arrow = new MyButtonFlat();
            arrow.Img = Resources.小箭头;
            arrow.Bounds = new Rectangle(txt.Right - 18, txt.Top + 2, 16, 16);
            panel.Controls.Add(arrow);
            arrow.BringToFront();
            arrow.MouseClick += delegate { ShowLookup(txt, input, fields[1]); };
            txt.TextChangedEvent += delegate { if (!loading) ShowLookup(txt, input, fields[1]); };
            input.SelectItem += delegate(object s, SelectEventArgs e)
            {
                loading = true;
                txt.Text = Stt.GetStringFieldById(table, fields[1], e.SelectedIds[0]);
                txt.Id = e.SelectedIds[0];
                loading = false;
                if (txt == txt_ywlx)
                {
                    SetType();
                }
            };
            return input;
        }

        void ShowLookup(MyTextBox txt, MyGridInput input, string field)
        {
            txt.Focus();
            Point point = new Point(txt.Left, txt.Bottom);
            if (txt == txt_ywlx)
            {
                // 只列出本单的两种业务
                Stt.cmd.Parameters.AddWithValue("@jr", jrlxid);
                Stt.cmd.Parameters.AddWithValue("@hk", hklxid);
                input.LoadWord("id = @jr or id = @hk", point);
            }
            else
            {
                input.LoadWord(field, txt.Text, point);
            }
        }

        void SetType()
        {
            bool borrow = txt_ywlx.Id == jrlxid;
            lbl_zhmc.Text = borrow ? "转入账户：" : "转出账户：";
            txt_je.ForeColor = borrow ? Color.Green : Color.Red;
        }

        public void SetAuthority()
        {
            foreach (Control c in Controls)
            {
                foreach (Control b in c.Controls)
                {
                    if (b is IDisable)
                    {
                        b.Enabled = false;
                    }
                }
            }
            btn_close.Enabled = btn_return.Enabled = btn_menu2.Enabled = true;
            foreach (ToolStripItem item in menu2.Items)
            {
                item.Enabled = false;
            }
            authority = AuthorityManage.GetOPAuthority("借款借入");
            if (authority != null)
            {
                btn_forward.Enabled = btn_next.Enabled = 查看单据V.Enabled = authority.CanRead;
                SetUIState(state);
            }
        }

        /// <summary>
        /// 草稿可改、可审核；审核后可反审、可执行；执行后都不可
        /// </summary>
        void SetUIState(BillState state)
        {
            this.state = state;
            lbl_djzt.Text = Common.GetDjState(state);
            if (authority == null)
            {
                return;
            }
            bool draft = state <= BillState.Saved, audited = state == BillState.Audit;
            btn_save.Enabled = 删除单据D.Enabled = authority.CanWrite && draft;
            foreach (Control c in panel.Controls)
            {
                if (c is MyTextBox || c is MyButtonFlat)
                {
                    c.Enabled = btn_save.Enabled;
                }
            }
            btn_audit.Enabled = authority.CanAudit && draft;
            反向审核K.Enabled = authority.CanReAudit && audited;
            btn_exe.Enabled = authority.CanExe && (draft || audited);
        }

        public void LoadDataTable(int id)
        {
            Stt.cmd.CommandText = "select jkjrb.id,fsrq,djzt,jbrid,dwid,zhid,je,jkjrb.bz,ygzlb.xm,dwhzb.dwmc,yhzhb.zhmc from jkjrb left join ygzlb on jkjrb.jbrid = ygzlb.id" +
                " left join yhzhb on yhzhb.id = jkjrb.zhid left join dwhzb on dwhzb.id = jkjrb.dwid where jkjrb.id = @id";
            Stt.cmd.Parameters.AddWithValue("@id", id);
            Stt.reader = Stt.cmd.ExecuteReader();
            if (!Stt.reader.Read())
            {
                Stt.reader.Close();
                return;
            }
            object[] v = new object[11];
            for (int i = 0; i < v.Length; i++)
            {
                v[i] = Stt.reader.GetValue(i);
            }
            Stt.reader.Close();
            loading = true;
            selectedHzbID = id;
            fsrq = Ins.ToInt64(v[1]);
            lbl_djbh.Text = "JR" + id.ToString().PadLeft(Const.djNumLenght, '0');
            lbl_fsrq.Text = new DateTime(fsrq).ToShortDateString();
            txt_jbr.Id = Ins.ToInt32(v[3]);
            txt_jbr.Text = Convert.ToString(v[8]);
            txt_dfdw.Id = Ins.ToInt32(v[4]);
            txt_dfdw.Text = Convert.ToString(v[9]);
            txt_zrzh.Id = Ins.ToInt32(v[5]);
            txt_zrzh.Text = Convert.ToString(v[10]);
            // 业务类型由金额的正负得出
            decimal je = Ins.ToDecimal(v[6]);
            txt_ywlx.Id = je > 0 ? jrlxid : je < 0 ? hklxid : 0;
            txt_ywlx.Text = je > 0 ? "借入" : je < 0 ? "归还借款" : "";
            txt_je.Text = je == 0 ? "" : string.Format("{0:N2}", Math.Abs(je));
            SetType();
            txt_zy.Text = Convert.ToString(v[7]);
            loading = false;
            SetUIState((BillState)Ins.ToInt32(v[2]));
        }

        void Browse(string sql)
        {
            Stt.cmd.CommandText = sql;
            Stt.cmd.Parameters.AddWithValue("@id", selectedHzbID);
            int id = Ins.ToInt32(Stt.cmd.ExecuteScalar());
            if (id == 0)
            {
                MessageBox.Show("没有要显示的单据。", Caption, MessageBoxButtons.OK, MessageBoxIcon.Question);
                return;
            }
            LoadDataTable(id);
        }

        decimal Amount()
        {
            decimal je = Math.Abs(txt_je.Text.Trim().ToDecimal());
            return txt_ywlx.Id == hklxid ? -je : je;
        }

        bool Save()
        {
            Stt.cmd.CommandText = "update jkjrb set fsrq = @fsrq, djzt = @djzt, jbrid = @jbrid, dwid = @dwid, zhid = @zhid, je = @je, bz = @bz where id = @id";
            Stt.cmd.Parameters.AddWithValue("@fsrq", fsrq);
            Stt.cmd.Parameters.AddWithValue("@djzt", (int)BillState.Saved);
            Stt.cmd.Parameters.AddWithValue("@jbrid", txt_jbr.Id);
            Stt.cmd.Parameters.AddWithValue("@dwid", txt_dfdw.Id);
            Stt.cmd.Parameters.AddWithValue("@zhid", txt_zrzh.Id);
            Stt.cmd.Parameters.AddWithValue("@je", Amount());
            Stt.cmd.Parameters.AddWithValue("@bz", txt_zy.Text);
            Stt.cmd.Parameters.AddWithValue("@id", selectedHzbID);
            Stt.cmd.ExecuteNonQuery();
            SetUIState(BillState.Saved);
            return true;
        }

        bool Audit()
        {
            if (state == BillState.New && !Save())
            {
                return false;
            }
            if (MessageBox.Show("审核后将不可更改，您确定要审核该单据吗？", Caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
            {
                return false;
            }
            UpdateDocumentState(BillState.Audit);
            return true;
        }

        bool Exe()
        {
            if (txt_zrzh.Id == 0)
            {
                MessageBox.Show("请选择账户！", Caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (state != BillState.Audit && !Audit())
            {
                return false;
            }
            Stt.trans = Stt.conn.BeginTransaction();
            Stt.cmd.CommandText = "update yhzhb set zhye = zhye + @je where id = @id";
            Stt.cmd.Parameters.AddWithValue("@je", Amount());
            Stt.cmd.Parameters.AddWithValue("@id", txt_zrzh.Id);
            Stt.cmd.ExecuteNonQuery();
            UpdateDocumentState(BillState.Exe);
            Stt.trans.Commit();
            return true;
        }

        void UpdateDocumentState(BillState state)
        {
            Stt.cmd.CommandText = "update jkjrb set djzt = @state where id = @id";
            Stt.cmd.Parameters.AddWithValue("@state", (int)state);
            Stt.cmd.Parameters.AddWithValue("@id", selectedHzbID);
            Stt.cmd.ExecuteNonQuery();
            SetUIState(state);
        }

        private void 反向审核K_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("反审后单据将恢复为草稿状态，您确定要反审该单据吗？", Caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
            {
                UpdateDocumentState(BillState.Saved);
            }
        }

        private void 查看单据V_Click(object sender, EventArgs e)
        {
            frm_单据检索 dialog = new frm_单据检索("jkjrb");
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                LoadDataTable(dialog.SelectedId);
            }
        }

        private void 删除单据D_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("删除后不可恢复，确定要删除当前单据吗？", Caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.OK)
            {
                Stt.cmd.CommandText = "delete from jkjrb where id = @id";
                Stt.cmd.Parameters.AddWithValue("@id", selectedHzbID);
                Stt.cmd.ExecuteNonQuery();
                Close();
            }
        }
    }
}
