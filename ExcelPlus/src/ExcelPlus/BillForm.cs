/*
 * Implements the generic bill window over the header table named by hzb. The constructor lays out
 * the header labels, the summary field and the right-hand button column. On Load it applies the
 * user's rights for the bill name, then opens the newest unsaved bill or inserts a new one.
 * LoadDataTable reads one header row, joining each lookup's table for its display name, and then
 * lets the subclass load its body. Save, Audit and Exe write the header and state through the
 * shared Stt command and transaction and call the virtual body hooks. SetUIState turns the bill
 * state and the user's Authority into enabled buttons and fields.
 */
using Stt = DrameLio.Stt;
using Ins = ExcelPlus.Fun;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ExcelPlus.Properties;
using ExcelPlus.UserControls;

namespace ExcelPlus
{
    /// <summary>
    /// 单据窗体：表头(单据编号、发生日期、单据状态、查找输入的往来单位/经办人等、摘要)与右侧按钮(关闭、返回、新增、前单、后单、保存、审核、执行)，
    /// 子类可再打开“更多”(反向审核、查看单据、删除单据)。状态按BillState：0 新建、1 草稿、2 审核、4 执行；权限按单据名称。
    /// 子类加入自己的字段与执行的账务
    /// </summary>
    public class BillForm : BaseForm, IAuthority, ISelectBill
    {
        /// <summary>
        /// Title used for every message box shown by this window and its subclasses.
        /// </summary>
        protected const string caption = "Excel进销存 V3.5旗舰版";
        static Font buttonFont = new Font("宋体", 12F);
        /// <summary>
        /// billName keys the permission lookup and the number prefix. hzb is the header table name
        /// spliced into every query.
        /// </summary>
        protected readonly string billName, hzb;
        /// <summary>
        /// Prefix for the displayed bill number, computed once from billName.
        /// </summary>
        readonly string stringDjNum;
        /// <summary>
        /// Last state passed to SetUIState. Exe checks it to decide whether to audit first.
        /// </summary>
        protected BillState state;
        /// <summary>
        /// Id of the header row on screen. Every update, the delete, and the previous and next
        /// queries are keyed on it.
        /// </summary>
        protected int selectedHzbID;
        /// <summary>
        /// True while fields are filled from code, so lookup text changes do not open the lookup
        /// list.
        /// </summary>
        protected bool loading;
        /// <summary>
        /// Null until SetAuthority runs. Until then SetUIState treats the user as having no rights.
        /// </summary>
        Authority authority;
        protected Panel head = new Panel();
        Panel buttons = new Panel();
        Label lbl_djbh, lbl_fsrq, lbl_djzt;
        protected MyTextBox txt_zy;
        MyButton btn_new, btn_forward, btn_next, btn_save, btn_audit, btn_exe, btn_menu2;
        ContextMenuStrip menu2;
        ToolStripMenuItem 反向审核K, 查看单据V, 删除单据D;
        // 查找输入框，Tag = { 表头字段, 表, 名称字段, 标题 }
        List<MyTextBox> lookups = new List<MyTextBox>();

        public BillForm(FormEnum formEnum, string billName, string hzb)
            : base(formEnum)
        {
            this.billName = billName;
            this.hzb = hzb;
            Text = billName;
            stringDjNum = Ins.GetDJCaps(billName);
            head.Dock = DockStyle.Top;
            head.Height = 105;
            buttons.Dock = DockStyle.Right;
            buttons.Width = 160;
            Controls.Add(head);
            Controls.Add(buttons);
            Label title = new Label();
            title.AutoSize = true;
            title.Font = new Font("宋体", 15F, FontStyle.Bold);
            title.Text = billName;
            title.Location = new Point(330, 9);
            head.Controls.Add(title);
            lbl_djbh = AddLabel("单据编号", 8);
            lbl_fsrq = AddLabel("发生日期", 36);
            lbl_djzt = AddLabel("单据状态", 64);
            txt_zy = AddField("摘要", 4, 72, 330);
            // Buttons stack in creation order, so this order is their on-screen order from the
            // top.
            AddButton("关闭(Q)   ", Resources.关闭, delegate { Close(); });
            // 返回 only pushes the window behind the others and clears the shared top-form
            // reference. The bill stays open.
            AddButton("返回(R)   ", Resources.返回, delegate { SendToBack(); Ins.TopForm = null; });
            btn_new = AddButton("新增(N)   ", Resources.添加行, delegate { NewBill(); });
            // Previous and next take the nearest lower or higher id in the header table, whatever
            // its state. Go reports when there is none.
            btn_forward = AddButton("前单(F)   ", Resources.前单, delegate { Go("select max(id) from " + hzb + " where id < @id"); });
            btn_next = AddButton("后单(B)   ", Resources.后单, delegate { Go("select min(id) from " + hzb + " where id > @id"); });
            btn_save = AddButton("保存(S)   ", Resources.保存, delegate { Save(); });
            btn_audit = AddButton("审核(A)   ", Resources.审核, delegate { Audit(); });
            btn_exe = AddButton("执行(Z)   ", Resources.执行, delegate { Exe(); });
            // Rights are read before NewBill, so the first SetUIState call already reflects them.
            Load += delegate { SetAuthority(); NewBill(); };
        }

        Label AddLabel(string name, int y)
        {
            Label l = new Label();
            l.AutoSize = true;
            // The caption label sits at x 640 and its value label at x 705. Only the value label
            // is returned, so its text can be set later.
            l.Location = new Point(640, y);
            Label v = new Label();
            v.AutoSize = true;
            v.Location = new Point(705, y);
            l.Text = name + "：";
            head.Controls.Add(l);
            head.Controls.Add(v);
            return v;
        }

        MyButton AddButton(string text, Image img, EventHandler click)
        {
            // Each button lands 57 pixels below the previous one. For example, with three buttons
            // already present the fourth goes at y 2 + 171 = 173.
            return AddButton(buttons, text, img, 2 + 57 * buttons.Controls.Count, click);
        }

        /// <summary>
        /// 右侧按钮列的一个按钮(156×56)，账簿与报表窗口也用
        /// </summary>
        internal static MyButton AddButton(Control parent, string text, Image img, int y, EventHandler click)
        {
            MyButton b = new MyButton();
            b.Font = buttonFont;
            b.Image = img;
            b.ImageAlign = ContentAlignment.MiddleLeft;
            b.Text = text;
            b.TextAlign = ContentAlignment.MiddleRight;
            b.Bounds = new Rectangle(1, y, 156, 56);
            b.Click += click;
            parent.Controls.Add(b);
            return b;
        }

        /// <summary>
        /// 加上“更多”按钮及其菜单：反向审核(审核后恢复为草稿)、查看单据(frm_单据检索)、删除单据(删除后关闭窗口)
        /// </summary>
        protected void AddMoreActions()
        {
            menu2 = new ContextMenuStrip();
            menu2.Font = new Font("微软雅黑", 12f);
            menu2.ImageScalingSize = new Size(40, 40);
            反向审核K = new ToolStripMenuItem("反向审核(&K)", Resources.反向审核, delegate
            {
                // Reverting only rewrites the stored state to Saved and refreshes the UI.
                if (MessageBox.Show("反审后单据将恢复为草稿状态，您确定要反审该单据吗？", caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK) UpdateDocumentState(BillState.Saved);
            });
            查看单据V = new ToolStripMenuItem("查看单据(&V)", Resources.查看单据, delegate
            {
                frm_单据检索 dialog = new frm_单据检索(hzb);
                // Loads the bill picked in the search dialog into this window.
                if (dialog.ShowDialog() == DialogResult.OK) LoadDataTable(dialog.SelectedId);
            });
            删除单据D = new ToolStripMenuItem("删除单据(&D)", Resources.删除单据, delegate
            {
                if (MessageBox.Show("删除后不可恢复，确定要删除当前单据吗？", caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.Cancel) return;
                // Deletes the header row by the current id. The window then closes because no bill
                // is left to show.
                Stt.cmd.CommandText = "delete from " + hzb + " where id = @id";
                Stt.cmd.Parameters.AddWithValue("@id", selectedHzbID);
                Stt.cmd.ExecuteNonQuery();
                Close();
            });
            menu2.Items.AddRange(new ToolStripItem[] { 反向审核K, 查看单据V, 删除单据D });
            // AddMoreActions runs after the eight standard buttons exist, so 更多 goes below 执行 at y
            // 2 + 57×8 = 458. Its menu opens just under the button.
            btn_menu2 = AddButton("更多(M)   ", Resources.更多, delegate { menu2.Show(btn_menu2, new Point(0, btn_menu2.Height - 1)); });
        }

        protected MyTextBox AddField(string name, int x, int y, int width)
        {
            Label l = new Label();
            l.AutoSize = true;
            l.Text = name + "：";
            // The 5-pixel offset lines the label up with its text box.
            l.Location = new Point(x, y + 5);
            MyTextBox t = new MyTextBox();
            t.Location = new Point(x + 65, y);
            t.Width = width;
            head.Controls.Add(l);
            head.Controls.Add(t);
            return t;
        }

        /// <summary>
        /// 表头的查找输入：输入文字或点箭头列出 table 中名称含该文字的行，选中后文本框记下编号(Id)；fields 以 id、名称开头。
        /// column 为 null 时不对应表头字段(不随单据读写，审核也不要求)
        /// </summary>
        protected MyTextBox AddLookup(string name, int x, int y, int width, string column, string table, string captions, string fields)
        {
            MyTextBox t = AddField(name, x, y, width);
            string[] caps = captions.Split(','), names = fields.Split(',');
            // Tag fixes the index order the other methods read: LoadDataTable uses 0, 1 and 2,
            // Save uses 0, ListLookup uses 2 and Audit uses 3.
            t.Tag = new string[] { column, table, names[1], name };
            MyGridInput input = new MyGridInput();
            // Columns are 30 pixels wide for the 编号 caption and 100 for every other caption.
            input.ResetField(t, caps, Array.ConvertAll(caps, c => (short)(c == "编号" ? 30 : 100)), names, table);
            input.HiddenCheckBox();
            Controls.Add(input);
            t.ObjectControl = input;
            // Typing opens the list. Text set while loading is true is ignored.
            t.TextChangedEvent += delegate { if (!loading) ShowLookup(t); };
            input.SelectItem += delegate(object sender, SelectEventArgs e)
            {
                // loading is raised so that writing the chosen name into t.Text does not reopen
                // the list.
                loading = true;
                t.Id = e.SelectedIds[0];
                t.Text = Stt.GetStringFieldById(table, names[1], t.Id);
                loading = false;
            };
            MyButtonFlat arrow = new MyButtonFlat();
            arrow.Img = Resources.小箭头;
            arrow.Size = new Size(16, 16);
            arrow.Location = new Point(t.Right + 2, y + 3);
            // The arrow does nothing while the box is disabled, which is whenever the bill is not
            // writable.
            arrow.Click += delegate { if (t.Enabled) ShowLookup(t); };
            head.Controls.Add(arrow);
            // Only lookups bound to a header column take part in loading, saving and the audit
            // check.
            if (column != null) lookups.Add(t);
            return t;
        }

        void ShowLookup(MyTextBox t)
        {
            t.Focus();
            // The list opens just under the text box. Its bottom-left corner is converted from
            // head coordinates to screen coordinates and then to this form's client coordinates,
            // because the input control is added to the form, not to head.
            ListLookup(t, (MyGridInput)t.ObjectControl, PointToClient(head.PointToScreen(new Point(t.Left, t.Bottom))));
        }

        protected virtual void ListLookup(MyTextBox t, MyGridInput input, Point at)
        {
            // This default searches the name field stored at Tag[2]. Because the method is
            // virtual, subclasses can replace the search.
            input.LoadWord(((string[])t.Tag)[2], t.Text, at);
        }

        public void SetAuthority()
        {
            authority = AuthorityManage.GetOPAuthority(billName);
            SetUIState(state);
        }

        /// <summary>
        /// 沿用最新的未保存单据，没有时新建一张
        /// </summary>
        void NewBill()
        {
            // An unsaved bill has state 0. The highest such id is reused, so reopening the window
            // returns to the same draft instead of inserting another row.
            Stt.cmd.CommandText = "select max(id) from " + hzb + " where djzt = 0";
            // ToInt32 turns the NULL from max() over no rows into 0, which triggers the insert.
            int id = Ins.ToInt32(Stt.cmd.ExecuteScalar());
            if (id == 0)
            {
                Stt.cmd.CommandText = "insert into " + hzb + "(fsrq,djzt) values(@fsrq,0)";
                // Dates are stored as DateTime ticks, and LoadDataTable converts them back.
                Stt.cmd.Parameters.AddWithValue("@fsrq", DateTime.Now.Ticks);
                Stt.cmd.ExecuteNonQuery();
                id = Stt.Last_Insert_RowID();
            }
            LoadDataTable(id);
        }

        void Go(string sql)
        {
            Stt.cmd.CommandText = sql;
            Stt.cmd.Parameters.AddWithValue("@id", selectedHzbID);
            // Returns 0 when no row lies beyond the current id in that direction.
            int id = Ins.ToInt32(Stt.cmd.ExecuteScalar());
            if (id == 0)
            {
                MessageBox.Show("没有要显示的单据。", caption, MessageBoxButtons.OK, MessageBoxIcon.Question);
                return;
            }
            LoadDataTable(id);
        }

        public void LoadDataTable(int id)
        {
            // Columns 0–3 are id, date, state and summary. Lookup i adds column 4+2i for its id
            // and 5+2i for the joined name, so with two lookups the reader has 8 columns.
            string sql = "select h.id,h.fsrq,h.djzt,h.bz", joins = "";
            for (int i = 0; i < lookups.Count; i++)
            {
                string[] f = (string[])lookups[i].Tag;
                sql += ",h." + f[0] + ",t" + i + "." + f[2];
                // A left join keeps the bill readable when a lookup id is 0 or has no matching
                // row. The name then reads as NULL and shows as empty text.
                joins += " left join " + f[1] + " t" + i + " on t" + i + ".id = h." + f[0];
            }
            Stt.cmd.CommandText = sql + " from " + hzb + " h" + joins + " where h.id = @id";
            Stt.cmd.Parameters.AddWithValue("@id", id);
            Stt.reader = Stt.cmd.ExecuteReader();
            // For an unknown id the reader is closed and the current display is left unchanged.
            if (!Stt.reader.Read())
            {
                Stt.reader.Close();
                return;
            }
            // loading stays true through LoadBody, so text set on lookups and by the subclass does
            // not open lookup lists.
            loading = true;
            selectedHzbID = id;
            // For example, id 42 with prefix CK and 6 digits gives CK000042.
            lbl_djbh.Text = stringDjNum + id.ToString().PadLeft(Const.djNumLenght, '0');
            lbl_fsrq.Text = new DateTime(Ins.ToInt64(Stt.reader.GetValue(1))).ToShortDateString();
            BillState s = (BillState)Ins.ToInt32(Stt.reader.GetValue(2));
            txt_zy.Text = Convert.ToString(Stt.reader.GetValue(3));
            for (int i = 0; i < lookups.Count; i++)
            {
                lookups[i].Id = Ins.ToInt32(Stt.reader.GetValue(4 + 2 * i));
                lookups[i].Text = Convert.ToString(Stt.reader.GetValue(5 + 2 * i));
            }
            Stt.reader.Close();
            LoadBody();
            loading = false;
            // SetUIState runs last, after loading is cleared, to enable or lock the fields just
            // filled.
            SetUIState(s);
        }

        protected bool Save()
        {
            // The header update and SaveBody share one transaction, which is committed only after
            // both have run.
            Stt.trans = Stt.conn.BeginTransaction();
            string sql = "update " + hzb + " set djzt = @djzt, bz = @bz";
            for (int i = 0; i < lookups.Count; i++)
            {
                // Lookup i writes its Id into its header column as parameter @c plus i, in the
                // order of the lookups list.
                sql += "," + ((string[])lookups[i].Tag)[0] + " = @c" + i;
                Stt.cmd.Parameters.AddWithValue("@c" + i, lookups[i].Id);
            }
            Stt.cmd.CommandText = sql + " where id = @id";
            // Saving always sets state Saved (1). Audit relies on this when it saves before
            // raising the state.
            Stt.cmd.Parameters.AddWithValue("@djzt", (int)BillState.Saved);
            Stt.cmd.Parameters.AddWithValue("@bz", txt_zy.Text);
            Stt.cmd.Parameters.AddWithValue("@id", selectedHzbID);
            Stt.cmd.ExecuteNonQuery();
            SaveBody();
            Stt.trans.Commit();
            SetUIState(BillState.Saved);
            return true;
        }

        /// <summary>
        /// 表头各项选齐、子类的内容无误并经确认后，保存并审核
        /// </summary>
        bool Audit()
        {
            // Every column-bound lookup needs a selected id. The first empty one is reported by
            // its caption from Tag[3].
            foreach (MyTextBox t in lookups)
            {
                if (t.Id == 0)
                {
                    MessageBox.Show("请选择" + ((string[])t.Tag)[3] + "！", caption, MessageBoxButtons.OK, MessageBoxIcon.Question);
                    return false;
                }
            }
            if (!CheckBody()) return false;
            if (MessageBox.Show("审核后将不可更改，您确定要审核该单据吗？", caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel) return false;
            // Saves first, which sets Saved, and then raises the state to Audit in a separate
            // update outside the save transaction.
            Save();
            UpdateDocumentState(BillState.Audit);
            return true;
        }

        bool Exe()
        {
            // A bill not yet audited goes through Audit, with its checks and confirmation. If the
            // audit fails or is cancelled, execution stops.
            if (state < BillState.Audit && !Audit()) return false;
            Stt.trans = Stt.conn.BeginTransaction();
            // The subclass's posting and the change to Exe run inside one transaction.
            Execute();
            UpdateDocumentState(BillState.Exe);
            Stt.trans.Commit();
            return true;
        }

        void UpdateDocumentState(BillState s)
        {
            Stt.cmd.CommandText = "update " + hzb + " set djzt = @djzt where id = @id";
            Stt.cmd.Parameters.AddWithValue("@djzt", (int)s);
            Stt.cmd.Parameters.AddWithValue("@id", selectedHzbID);
            Stt.cmd.ExecuteNonQuery();
            // Every state change ends in SetUIState, so the buttons follow the stored state.
            SetUIState(s);
        }

        /// <summary>
        /// 草稿以前可改、可审核、可删除；审核后只能执行或反审；执行后只能查看
        /// </summary>
        void SetUIState(BillState s)
        {
            state = s;
            lbl_djzt.Text = Common.GetDjState(s);
            // With no authority loaded, every right is off.
            Authority a = authority ?? new Authority(0, AuthorityEnum.None);
            // write means the user may edit and the bill is New or Saved, that is, state 1 or
            // lower.
            bool write = a.CanWrite && s <= BillState.Saved;
            btn_new.Enabled = a.CanWrite;
            btn_forward.Enabled = btn_next.Enabled = a.CanRead;
            btn_save.Enabled = write;
            btn_audit.Enabled = a.CanAudit && s <= BillState.Saved;
            // Execute is offered up to and including Audit. From New or Saved, Exe runs the audit
            // first.
            btn_exe.Enabled = a.CanExe && s < BillState.Exe;
            txt_zy.Enabled = write;
            // menu2 exists only after a subclass has called AddMoreActions.
            if (menu2 != null)
            {
                反向审核K.Enabled = a.CanReAudit && s == BillState.Audit;
                查看单据V.Enabled = a.CanRead;
                删除单据D.Enabled = write;
            }
            foreach (MyTextBox t in lookups)
            {
                t.Enabled = write;
            }
            // The subclass receives the same flag so it can lock its body controls.
            SetWritable(write);
        }

        /// <summary>
        /// Hooks for subclasses: LoadBody runs inside LoadDataTable, SaveBody inside Save's
        /// transaction, CheckBody before the audit prompt, Execute inside Exe's transaction, and
        /// SetWritable at the end of every SetUIState.
        /// </summary>
        protected virtual void LoadBody() { }
        protected virtual void SaveBody() { }
        protected virtual bool CheckBody() { return true; }
        protected virtual void Execute() { }
        protected virtual void SetWritable(bool write) { }
    }
}
