/*
 * Edits one stock-count sheet: a head record in kcpddhzb and its detail records in kcpddmxb. The
 * details appear in grid1, whose column order comes from a saved layout. On load the form lays out
 * the columns, reuses or creates a head record, builds the lookup popups, wires events and applies
 * permissions. Edited rows are tracked in changedRows and written by Save. The djzt value moves
 * through BillState values, and Exe posts each row's difference through Stt.SPCK. All database
 * work shares the Stt command, reader and transaction.
 */
using Stt = DrameLio.Stt;
using SQLiteDataReader = DrameLio.SQLiteDataReader;
using Ins = ExcelPlus.Fun;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace ExcelPlus
{
    public partial class frm_库存盘点单 : BaseForm, IRelayoutField, IAuthority, IInputHelper
    {
        /// <summary>
        /// The order of headNames fixes the index each column is known by. It must match the select
        /// list in LoadDataTable, and its first six entries must match the kcpddmxb columns SaveMxb
        /// writes. The 8 slots of hzbValues match the 8 columns of the head query.
        /// </summary>
        public frm_库存盘点单()
            : base(FormEnum.pic库存盘点单)
        {
            InitializeComponent();
            this.Load += new EventHandler(frm_库存盘点单_Load);
            headNames = new string[] { "编号", "单据编号", "商品编号", "盘点数量", 
                "库存数量", "备注", "商品名称", "拼音编码", "商品条码", "规格型号", "单位","误差数量" };
            headValues = new object[headNames.Length];//数据暂存数组,随布局情况变化
            changedRows = new List<int>();
            hzbValues = new object[8];
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// The steps depend on each other. SetNewColumn needs the headArray that LayoutField
        /// returns, and Check_hzb loads a sheet through LoadDataTable, which uses the c_ columns.
        /// SetAuthority runs last and sets the authority field that SetUIState reads.
        /// </summary>
        private void frm_库存盘点单_Load(object sender, EventArgs e)
        {
            frm_fieldLayout.LayoutField("kcpdd", grid1, headNames, out headArray);//布局字段
            SetNewColumn();//布局字段顺序变化后列需要重新设置
            Check_hzb();//取出或新建汇总表记录
            IntelliSense();//构建txt输入提示
            AddControlEvent();//添加事件
            SetAuthority();//权限设置
        }

        /// <summary>
        /// Walks the control tree depth first. A control implementing IDisable is disabled and its
        /// children are not visited; any other control with children is searched further.
        /// </summary>
        public void DisableControl(Control control)
        {
            foreach (Control item in control.Controls)
            {
                if (item is IDisable)
                {
                    item.Enabled = false;
                    continue;
                }
                if (item.Controls.Count > 0)
                {
                    DisableControl(item);
                }
            }
        }

        /// <summary>
        /// Everything that implements IDisable is disabled first and then re-enabled one permission
        /// at a time. Menu items are not in the Controls tree, so they are switched off by name.
        /// When GetOPAuthority returns null, only the four buttons below stay usable.
        /// </summary>
        public void SetAuthority()
        {
            foreach (Control control in this.Controls)
            {
                DisableControl(control);
            }

            //和打印相关的禁用
            导出EToolStripMenuItem.Enabled = false;
            打印PToolStripMenuItem.Enabled = false;
            查看单据VToolStripMenuItem.Enabled = false;
            布局LToolStripMenuItem.Enabled = false;
            反向审核KToolStripMenuItem.Enabled = false;

            //始终让这些按钮可用
            btn_close.Enabled = true;
            btn_return.Enabled = true;
            btn_menu1.Enabled = true;
            btn_menu2.Enabled = true;

            authority = AuthorityManage.GetOPAuthority("库存盘点单");
            if (authority == null) return;//如果连查询权限都没有就退出
            if (authority.CanRead)
            {
                AuthorityRead();
            }
            if (authority.CanWrite)
            {
                AuthorityWrite(true);
            }
            if (authority.CanCopy)
            {
                AuthorityCopy();
            }
            if (authority.CanAudit)
            {
                AuthorityAudit(true);
            }
            if (authority.CanReAudit)
            {
                AuthorityReAudit(true);
            }
            if (authority.CanExe)
            {
                AuthorityExe(true);
            }
            if (authority.CanLayout)
            {
                AuthorityLayout();
            }
        }

        private void AuthorityRead()
        {
            btn_forward.Enabled = true;
            btn_next.Enabled = true;
            查看单据VToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// A false flag also locks the grid, so no cell can be typed into.
        /// </summary>
        private void AuthorityWrite(bool flag)
        {
            grid1.Locked = !flag;
            btn_save.Enabled = flag;
            添加行AToolStripMenuItem.Enabled = flag;
            删除行RToolStripMenuItem.Enabled = flag;
            删除单据DToolStripMenuItem.Enabled = flag;
            btn_jbr.Enabled = flag;
            btn_pdck.Enabled = flag;
            txt_jbr.Enabled = flag;
            txt_pdck.Enabled = flag;
            txt_zy.Enabled = flag;
        }

        private void AuthorityCopy()
        {
            导出EToolStripMenuItem.Enabled = true;
            打印PToolStripMenuItem.Enabled = true;
            grid1.CanCopy = true;
        }

        private void AuthorityAudit(bool flag)
        {
            btn_audit.Enabled = flag;
        }

        private void AuthorityReAudit(bool flag)
        {
            反向审核KToolStripMenuItem.Enabled = flag;
        }

        private void AuthorityExe(bool flag)
        {
            btn_exe.Enabled = flag;
        }

        private void AuthorityLayout()
        {
            布局LToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// CanWrite &amp; (CanWrite ^ flag) is true only when CanWrite is true and flag is false.
        /// An audited sheet (flag true) therefore loses editing and audit even for a user who holds
        /// those rights, and a user without them never gains them.
        /// </summary>
        public void SetAuditStatus(bool flag)
        {
            AuthorityWrite(authority.CanWrite & (authority.CanWrite ^ flag));
            AuthorityAudit(authority.CanAudit & (authority.CanAudit ^ flag));
        }

        /// <summary>
        /// Same rule as SetAuditStatus: once executed (flag true), both re-audit and execute are
        /// switched off. Otherwise each follows its permission.
        /// </summary>
        private void SetExeStatus(bool flag)
        {
            AuthorityReAudit(authority.CanReAudit & (authority.CanReAudit ^ flag));
            AuthorityExe(authority.CanExe & (authority.CanExe ^ flag));
        }

        //将ID转换为格式化的编号显示出来
        public string GetDjNum(string n)
        {
            // Example: with a length of 6, id "42" becomes "000042" and is returned as "KP000042".
            // A longer id is not cut.
            n = n.PadLeft(Const.djNumLenght, '0');
            return stringDjNum + n;
        }

        #region 根据布局情况设置一些样式

        /// <summary>
        /// Runs in three stages. It first undoes the styles set on the previous c_ columns, then
        /// recomputes every c_ index from headArray, then styles the new columns. Without the first
        /// stage, columns that moved in a relayout would keep their old lock, combo or mask.
        /// </summary>
        public void SetNewColumn()
        {
            grid1.Column(this.c_id).Locked = false;
            grid1.Column(this.c_hid).Locked = false;
            for (int c = 1; c < grid1.Cols; c++)
            {
                if (c == this.c_sptm || c == this.c_pybm || c == this.c_spmc || c == this.c_ggxh || c == this.c_dw)
                {
                    grid1.Column(c).CellType = FlexCell.CellTypeEnum.TextBox;
                }
            }
            for (int c = 1; c < grid1.Cols; c++)
            {
                if (c == this.c_pdsl || c == this.c_zmsl || c == this.c_wcsl)
                {
                    grid1.Column(c).Alignment = FlexCell.AlignmentEnum.CenterCenter;
                    grid1.Column(c).Mask = FlexCell.MaskEnum.Digital;
                }
            }

            // Grid column 0 holds row numbers, so a field's column is its position in headArray
            // plus one. Example: with headArray {0,1,2,…}, c_spid becomes 3. A field missing from
            // headArray gives -1 + 1 = 0.
            c_spid = Array.IndexOf(headArray, 2) + 1;
            c_sptm = Array.IndexOf(headArray, 8) + 1;
            c_pybm = Array.IndexOf(headArray, 7) + 1;
            c_spmc = Array.IndexOf(headArray, 6) + 1;
            c_ggxh = Array.IndexOf(headArray, 9) + 1;
            c_dw = Array.IndexOf(headArray, 10) + 1;

            c_bz = Array.IndexOf(headArray, 5) + 1;
            c_id = Array.IndexOf(headArray, 0) + 1;
            c_hid = Array.IndexOf(headArray, 1) + 1;
            c_pdsl = Array.IndexOf(headArray, 3) + 1;
            c_zmsl = Array.IndexOf(headArray, 4) + 1;
            c_wcsl = Array.IndexOf(headArray, 11) + 1;

            // The id and hid columns are key values written by SaveMxb and gridInput_SelectItem,
            // so users cannot edit them.
            grid1.Column(this.c_id).Locked = true;
            grid1.Column(this.c_hid).Locked = true;
            for (int c = 1; c < grid1.Cols; c++)
            {
                // The product description columns become ComboBox cells, so clicking them raises
                // ComboDropDown, which opens gridInput.
                if (c == this.c_sptm || c == this.c_pybm || c == this.c_spmc || c == this.c_ggxh || c == this.c_dw)
                {
                    grid1.Column(c).CellType = FlexCell.CellTypeEnum.ComboBox;
                }
                else
                {
                    grid1.Column(c).CellType = FlexCell.CellTypeEnum.TextBox;
                }
            }
            for (int c = 1; c < grid1.Cols; c++)
            {
                // The quantity columns take numbers with two decimals, right aligned.
                if (c == this.c_pdsl || c == this.c_zmsl || c == this.c_wcsl)
                {
                    grid1.Column(c).Alignment = FlexCell.AlignmentEnum.RightCenter;
                    grid1.Column(c).Mask = FlexCell.MaskEnum.Numeric;
                    grid1.Column(c).DecimalLength = 2;
                }
            }
        }

        #endregion

        #region 统计,合计区域控制

        private void txt_yhje_TextChangedEvent(object sender, EventArgs e)
        {
            ReSum();
        }

        /// <summary>
        /// 数量 is the sum of the count column with two decimals, so rows of 1.5, 2 and 4 show "数量
        /// 7.50". 品种 is the size of grid1.Count on the product-name column.
        /// </summary>
        public void ReSum()
        {
            decimal h = grid1.Sum(this.c_pdsl);
            int i = grid1.Count(this.c_spmc).Count;
            lbl_type.Text = "品种 " + i;
            lbl_num.Text = "数量 " + h.ToString("f2");
        }

        #endregion

        /// <summary>
        /// Called back after the layout dialog changes the column order. The cell handlers are
        /// removed here, and LoadDataTable attaches them again when it finishes, so the reload's
        /// own cell writes reach neither handler.
        /// </summary>
        public void RelayoutField()
        {
            grid1.CellChanging -= new FlexCell.Grid.CellChangingEventHandler(this.grid1_CellChanging);
            grid1.CellChange -= new FlexCell.Grid.CellChangeEventHandler(this.grid1_CellChange);
            grid1.AutoRedraw = false;
            frm_fieldLayout.LayoutField("kcpdd", grid1, headNames, out headArray);//重新布局字段
            SetNewColumn();//布局字段顺序变化后列需要重新设置
            LoadDataTable(this.selectedHzbID);
        }

        public void AddControlEvent()
        {
            this.FormClosing += new FormClosingEventHandler(this.frm_库存盘点单_FormClosing);
            this.btn_close.Click += new EventHandler(this.btn_close_Click);
            this.btn_return.Click += new EventHandler(this.btn_return_Click);
            this.btn_menu1.MouseDown += new MouseEventHandler(this.btn_menu1_MouseDown);
            this.导出EToolStripMenuItem.Click += new EventHandler(this.导出EToolStripMenuItem_Click);
            this.布局LToolStripMenuItem.Click += new EventHandler(this.布局LToolStripMenuItem_Click);
            this.打印预览VToolStripMenuItem.Click += new EventHandler(this.打印预览VToolStripMenuItem_Click);
            this.输出图片OToolStripMenuItem.Click += new EventHandler(this.输出图片OToolStripMenuItem_Click);
            this.计算CToolStripMenuItem.Click += new EventHandler(this.计算CToolStripMenuItem_Click);
            this.帮助HToolStripMenuItem.Click += new EventHandler(this.帮助HToolStripMenuItem_Click);
            this.btn_forward.Click += new EventHandler(this.btn_forward_Click);
            this.btn_next.Click += new EventHandler(this.btn_next_Click);
            this.btn_save.Click += new EventHandler(this.btn_save_Click);
            this.btn_audit.Click += new EventHandler(this.btn_audit_Click);
            this.btn_exe.Click += btn_exe_Click;
            this.btn_menu2.MouseDown += new MouseEventHandler(this.btn_menu2_MouseDown);
            this.添加行AToolStripMenuItem.Click += new EventHandler(this.添加行AToolStripMenuItem_Click);
            this.删除行RToolStripMenuItem.Click += new EventHandler(this.删除行RToolStripMenuItem_Click);
            this.反向审核KToolStripMenuItem.Click += new EventHandler(this.反向审核KToolStripMenuItem_Click);
            this.查看单据VToolStripMenuItem.Click += new EventHandler(this.查看单据VToolStripMenuItem_Click);
            this.删除单据DToolStripMenuItem.Click += new EventHandler(this.删除单据DToolStripMenuItem_Click);
            grid1.ComboDropDown += grid1_ComboDropDown;
            grid1.KeyDown += grid1_KeyDown;
            btn_jbr.MouseClick += btn_jbr_MouseClick;
            btn_pdck.MouseClick += btn_pdck_MouseClick;

            // The minimum sizes are the designer sizes: the head area cannot shrink below its
            // splitter distance of 105, and the totals strip keeps 570 - 549 = 21 pixels.
            this.splitContainer1.Panel1MinSize = splitContainer1.SplitterDistance;
            this.splitContainer3.Panel2MinSize = splitContainer3.Height - splitContainer3.SplitterDistance;
            splitContainer1.MouseDoubleClick += new MouseEventHandler(splitContainer1_MouseDoubleClick);
            splitContainer2.MouseDoubleClick += new MouseEventHandler(splitContainer2_MouseDoubleClick);
            splitContainer3.MouseDoubleClick += new MouseEventHandler(splitContainer3_MouseDoubleClick);

        }

        /// <summary>
        /// Yes saves and closes, No closes without saving, Cancel keeps the form open.
        /// </summary>
        private void frm_库存盘点单_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (changedRows.Count > 0)
            {
                switch (MessageBox.Show("数据已更改，您要保存吗？", "Excel进销存 V3.5旗舰版", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        Save();
                        break;
                    case System.Windows.Forms.DialogResult.Cancel:
                        {
                            e.Cancel = true;
                            return;
                        }
                }

            }
        }


        private void splitContainer1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The double click counts only when it lands on the splitter bar itself, between
            // SplitterDistance and SplitterDistance + SplitterWidth.
            if (splitContainer1.SplitterDistance <= e.Y &&
                 e.Y <= splitContainer1.SplitterDistance + splitContainer1.SplitterWidth)
            {
                splitContainer1.SplitterDistance = splitContainer1.Panel1MinSize;
            }
        }

        private void splitContainer2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (splitContainer2.SplitterDistance <= e.X &&
                  e.X <= splitContainer2.SplitterDistance + splitContainer2.SplitterWidth)
            {
                // Restores the right button panel to 162 pixels from the right edge.
                splitContainer2.SplitterDistance = splitContainer2.Width - 162;
            }
        }

        private void splitContainer3_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (splitContainer3.SplitterDistance <= e.Y &&
                e.Y <= splitContainer3.SplitterDistance + splitContainer3.SplitterWidth)
            {
                // Shrinks the totals strip back to its minimum height.
                splitContainer3.SplitterDistance = splitContainer3.Height - splitContainer3.Panel2MinSize;
            }
        }

        private void AddTxtEvent()
        {
            txt_jbr.TextChangedEvent += new UserControls.MyTextBox.TextChangedEventHandler(this.txt_jbr_TextChangedEvent);
            txt_pdck.TextChangedEvent += new UserControls.MyTextBox.TextChangedEventHandler(this.txt_pdck_TextChangedEvent);
        }

        /// <summary>
        /// LoadDataTable and the SelectItem handlers take these handlers off while they set Text,
        /// so their own writes do not reopen a lookup popup.
        /// </summary>
        private void RemoveTxtEvent()
        {
            txt_jbr.TextChangedEvent -= new UserControls.MyTextBox.TextChangedEventHandler(this.txt_jbr_TextChangedEvent);
            txt_pdck.TextChangedEvent -= new UserControls.MyTextBox.TextChangedEventHandler(this.txt_pdck_TextChangedEvent);
        }

        private void grid1_KeyDown(object Sender, KeyEventArgs e)
        {
            // While the product popup is open, Esc closes it without passing the key on, and Enter
            // is forwarded to the popup's PerformClick.
            if (gridInput.Visible)
            {
                if (e.KeyData == Keys.Escape)
                {
                    e.Handled = true;
                    gridInput.Visible = false;
                    return;
                }
                if (e.KeyData == Keys.Enter)
                {
                    gridInput.PerformClick();
                }
            }
        }

        private void grid1_ComboDropDown(object Sender, FlexCell.Grid.ComboDropDownEventArgs e)
        {
            // A second drop-down while the popup is open closes it.
            if (gridInput.Visible)
            {
                e.Cancel = true;
                gridInput.Visible = false;
                return;
            }
            string t = grid1.Cell(e.Row, e.Col).Text;
            Rectangle r = grid1.Cell(e.Row, e.Col).Bounds;
            Point p = new Point(r.X, r.Bottom);
            //这是grid中的相对坐标。需要把它转换到绝对坐标。然后判断是否越界。
            Point q = new Point(r.X, r.Bottom + gridInput.Height);
            Point q2 = grid1.PointToScreen(q);
            // q is in grid coordinates and q2 in screen coordinates. If the popup would pass the
            // grid's bottom or the bottom of the working area, it opens above the cell. Example:
            // cell Y 500, Bottom 520, popup height 200, grid height 549: 720 > 549, so the popup
            // opens at Y 300.
            if (q.Y > grid1.Height || q2.Y > Ins.WorkingArea.Bottom)
            {
                p = new Point(p.X, r.Y - gridInput.Height);
            }

            if (e.Col == c_spmc)
            {
                gridInput.LoadWord("spmc", t, p);
            }
            else if (e.Col == c_sptm)
            {
                gridInput.LoadWord("sptm", t, p);
            }
            else if (e.Col == c_pybm)
            {
                gridInput.LoadWord("pybm", t, p);
            }
            else if (e.Col == c_ggxh)
            {
                gridInput.LoadWord("ggxh", t, p);
            }
            else if (e.Col == c_dw)
            {
                gridInput.LoadWord("dw", t, p);
            }
            // The grid's own drop-down list is always cancelled; gridInput replaces it.
            e.Cancel = true;
        }

        /// <summary>
        /// Reopens the product popup, filtered by the cell's text, in the field of the column being
        /// typed in. It always places the popup below the cell, without the flip done in
        /// grid1_CellChanging's drop-down counterpart.
        /// </summary>
        private void grid1_CellChanging(object Sender, FlexCell.Grid.CellChangingEventArgs e)
        {
            string t = grid1.Cell(e.Row, e.Col).Text;
            Rectangle r = grid1.Cell(e.Row, e.Col).Bounds;
            Point p = new Point(r.X, r.Y + r.Height);

            if (e.Col == c_spmc)
            {
                gridInput.LoadWord("spmc", t, p);
            }
            else if (e.Col == c_sptm)
            {
                gridInput.LoadWord("sptm", t, p);
            }
            else if (e.Col == c_pybm)
            {
                gridInput.LoadWord("pybm", t, p);
            }
            else if (e.Col == c_ggxh)
            {
                gridInput.LoadWord("ggxh", t, p);
            }
            else if (e.Col == c_dw)
            {
                gridInput.LoadWord("dw", t, p);
            }
        }

        private void grid1_CellChange(object Sender, FlexCell.Grid.CellChangeEventArgs e)
        {
            if (!changedRows.Contains(e.Row))
            {
                changedRows.Add(e.Row);
            }
            // The difference column is the counted amount minus the book amount. Example: counted
            // 8 and book 10 give "-2.00" in red. If either cell does not parse, for instance while
            // it is empty, the difference is left as it was, but the totals are still recomputed.
            if (e.Col == c_pdsl || e.Col == c_zmsl)
            {
                try
                {
                    decimal a = decimal.Parse(grid1.Cell(e.Row, c_pdsl).Text) - decimal.Parse(grid1.Cell(e.Row, c_zmsl).Text);
                    grid1.Cell(e.Row, c_wcsl).Text = a.ToString("f2");
                    SetWc(a, e.Row);
                }
                catch
                {
                }
                ReSum();
            }
        }

        /// <summary>
        /// Positive differences are green, negative ones red, and zero black.
        /// </summary>
        private void SetWc(decimal d, int row)
        {
            if (d > 0)
            {
                grid1.Cell(row, c_wcsl).ForeColor = Color.Green;
            }
            else if (d < 0)
            {
                grid1.Cell(row, c_wcsl).ForeColor = Color.Red;
            }
            else
            {
                grid1.Cell(row, c_wcsl).ForeColor = Color.Black;
            }
        }

        public void IntelliSense()
        {
            // The arrays give, per popup column, the heading, width and source field, followed by
            // the source table. The product popup is added to the grid's parent so its coordinates
            // match the cell bounds used in grid1_ComboDropDown.
            gridInput = new MyGridInput();
            gridInput.ResetField(grid1,
                  new string[] { "编号", "商品条码", "拼音编码", "商品名称", "规格型号", "单位" },
                  new short[] { 30, 50, 90, 60, 50, 50 },
                  new string[] { "id", "sptm", "pybm", "spmc", "ggxh", "dw" },
                  "spzlb");
            grid1.Parent.Controls.Add(gridInput);
            gridInput.SelectItem += new MyGridInput.SelectEventHandler(this.gridInput_SelectItem);
            gridInput.BringToFront();

            // The staff and warehouse popups are added to the form itself. Their checkboxes are
            // hidden, and the SelectItem handlers read only the first selected id.
            txtJbrInput = new MyGridInput();
            txtJbrInput.ResetField(txt_jbr,
                    new string[] { "编号", "员工姓名", "职务" },
                    new short[] { 30, 80, 100 },
                    new string[] { "id", "xm", "zw" },
                    "ygzlb");
            this.Controls.Add(txtJbrInput);
            txtJbrInput.SelectItem += new MyGridInput.SelectEventHandler(this.txtJbrInput_SelectItem);
            txtJbrInput.HiddenCheckBox();
            txtJbrInput.BringToFront();

            txt_jbr.ObjectControl = txtJbrInput;

            txtPdckInput = new MyGridInput();
            txtPdckInput.ResetField(txt_pdck,
                   new string[] { "编号", "仓库名称", "仓库负责人" },
                   new short[] { 30, 100, 80 },
                   new string[] { "id", "ckmc", "fzr" },
                   "ckzlb");
            this.Controls.Add(txtPdckInput);
            txtPdckInput.SelectItem += new MyGridInput.SelectEventHandler(this.txtPdckInput_SelectItem);
            txtPdckInput.HiddenCheckBox();
            txtPdckInput.BringToFront();

            txt_pdck.ObjectControl = txtPdckInput;
        }

        private void txtPdckInput_SelectItem(object sender, SelectEventArgs e)
        {
            // Only the first selected id is used. The name and Id change only when the warehouse
            // row is found.
            Stt.cmd.CommandText = "select ckmc from ckzlb where id = @sn";
            Stt.cmd.Parameters.AddWithValue("@sn", e.SelectedIds[0]);
            Stt.reader = Stt.cmd.ExecuteReader();
            // The text-change handler is off while Text is set, so setting the chosen name does
            // not reopen the popup.
            txt_pdck.TextChangedEvent -= txt_pdck_TextChangedEvent;
            if (Stt.reader.Read())
            {
                txt_pdck.Text = Convert.ToString(Stt.reader.GetValue(0));
                txt_pdck.Id = e.SelectedIds[0];
            }
            Stt.reader.Close();
            txt_pdck.TextChangedEvent += txt_pdck_TextChangedEvent;
        }

        private void txtJbrInput_SelectItem(object sender, SelectEventArgs e)
        {
            // Works the same way as the warehouse selection, for the handler name in ygzlb.
            Stt.cmd.CommandText = "select xm from ygzlb where id = @sn";
            Stt.cmd.Parameters.AddWithValue("@sn", e.SelectedIds[0]);
            Stt.reader = Stt.cmd.ExecuteReader();
            txt_jbr.TextChangedEvent -= txt_jbr_TextChangedEvent;
            if (Stt.reader.Read())
            {
                txt_jbr.Text = Convert.ToString(Stt.reader.GetValue(0));
                txt_jbr.Id = e.SelectedIds[0];
            }
            Stt.reader.Close();
            txt_jbr.TextChangedEvent += txt_jbr_TextChangedEvent;
        }

        private void gridInput_SelectItem(object sender, SelectEventArgs e)
        {
            grid1.AutoRedraw = false;
            grid1.CellChanging -= new FlexCell.Grid.CellChangingEventHandler(this.grid1_CellChanging);
            //行数不够时先补足
            int lack = grid1.ActiveCell.Row + e.SelectedIds.Length - grid1.Rows + 1;
            if (lack > 0)
            {
                grid1.Rows += lack;
            }
            Stt.trans = Stt.conn.BeginTransaction();
            int row = grid1.ActiveCell.Row;
            for (int i = 0; i < e.SelectedIds.Length; i++, row++)
            {
                // Rows filled here count as edits, so the next Save writes them.
                if (!changedRows.Contains(row))
                {
                    changedRows.Add(row);
                }
                // The book quantity comes from spkcb for the chosen warehouse through a left join,
                // so a product without a stock record for that warehouse still fills its row, with
                // an empty book quantity.
                Stt.cmd.CommandText = "select sptm,spmc,pybm,ggxh,dw,spkcb.sl from spzlb left join spkcb on spkcb.spid = spzlb.id and spkcb.ckid =@pdck  where spzlb.id = @sn";
                Stt.cmd.Parameters.AddWithValue("@pdck", txt_pdck.Id);
                Stt.cmd.Parameters.AddWithValue("@sn", e.SelectedIds[i]);
                Stt.reader = Stt.cmd.ExecuteReader();
                while (Stt.reader.Read())
                {
                    grid1.Cell(row, this.c_spid).Text = Convert.ToString(e.SelectedIds[i]);
                    grid1.Cell(row, this.c_sptm).Text = Convert.ToString(Stt.reader.GetValue(0));
                    grid1.Cell(row, this.c_spmc).Text = Convert.ToString(Stt.reader.GetValue(1));
                    grid1.Cell(row, this.c_pybm).Text = Convert.ToString(Stt.reader.GetValue(2));
                    grid1.Cell(row, this.c_ggxh).Text = Convert.ToString(Stt.reader.GetValue(3));
                    grid1.Cell(row, this.c_dw).Text = Convert.ToString(Stt.reader.GetValue(4));
                    grid1.Cell(row, this.c_zmsl).Text = Convert.ToString(Stt.reader.GetValue(5));
                    grid1.Cell(row, this.c_hid).Text = this.selectedHzbID.ToString();
                }
                Stt.reader.Close();
            }
            Stt.trans.Commit();
            grid1.CellChanging += new FlexCell.Grid.CellChangingEventHandler(this.grid1_CellChanging);
            grid1.AutoRedraw = true;
            grid1.Refresh();
        }

        private void txt_pdck_TextChangedEvent(object sender, EventArgs e)
        {
            // Typing in the warehouse box reopens its popup, filtered by the new text.
            btn_pdck_MouseClick(null, null);
        }

        private void txt_jbr_TextChangedEvent(object sender, EventArgs e)
        {
            btn_jbr_MouseClick(null, null);
        }

        private void btn_jbr_MouseClick(object sender, MouseEventArgs e)
        {
            txt_jbr.Focus();
            string t = txt_jbr.Text;
            // The point is in the text box's parent coordinates. Both nested split panels sit at
            // the form's origin, so it also fits the popup, which belongs to the form.
            Point p = new Point(txt_jbr.Location.X, txt_jbr.Bounds.Bottom - 11);
            txtJbrInput.LoadWord("xm", t, p);
        }

        private void btn_pdck_MouseClick(object sender, MouseEventArgs e)
        {
            txt_pdck.Focus();
            string t = txt_pdck.Text;
            Point p = new Point(txt_pdck.Location.X, txt_pdck.Bounds.Bottom - 11);
            txtPdckInput.LoadWord("ckmc", t, p);
        }

        private void btn_return_Click(object sender, EventArgs e)
        {
            // Goes back to the form behind without closing, and clears the program's top-form
            // reference.
            this.SendToBack();
            Ins.TopForm = null;
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_menu1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Opens the menu just below the button's lower edge.
                menu1.Show(btn_menu1, new Point(0, btn_menu1.Height - 1));
            }
        }

        private void btn_menu2_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                menu2.Show(btn_menu2, new Point(0, btn_menu2.Height - 1));
            }
        }

        private void btn_forward_Click(object sender, EventArgs e)
        {
            bool vEnd = false;
            // Probes each id downward from the current one and loads the first that still exists,
            // so gaps left by deleted sheets are skipped. Example: at sheet 10, with 9 and 8
            // deleted, sheet 7 loads.
            for (int i = selectedHzbID - 1; i > 0; i--)
            {
                Stt.cmd.CommandText = "select * from kcpddhzb where id = @i";
                Stt.cmd.Parameters.AddWithValue("@i", i);
                Stt.reader = Stt.cmd.ExecuteReader();
                if (Stt.reader.HasRows)
                {
                    vEnd = true;
                    Stt.reader.Close();
                    LoadDataTable(i);
                    break;
                }
                Stt.reader.Close();
            }
            if (!vEnd)
            {
                MessageBox.Show("没有要显示的单据。", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OK, MessageBoxIcon.Question);
            }
        }

        private void btn_next_Click(object sender, EventArgs e)
        {
            Stt.cmd.CommandText = "select max(rowid) from kcpddhzb";
            var max = Stt.cmd.ExecuteScalar();
            int maxID;
            bool vEnd = false;
            // An empty head table gives a null max, and the method returns silently.
            if (max != null && max != DBNull.Value)
            {
                maxID = Convert.ToInt32(max);
            }
            else
            {
                return;
            }

            for (int i = selectedHzbID + 1; i <= maxID; i++)
            {
                Stt.cmd.CommandText = "select * from kcpddhzb where id = @i";
                Stt.cmd.Parameters.AddWithValue("@i", i);
                Stt.reader = Stt.cmd.ExecuteReader();
                if (Stt.reader.HasRows)
                {
                    vEnd = true;
                    Stt.reader.Close();
                    LoadDataTable(i);
                    break;
                }
                Stt.reader.Close();
            }

            if (!vEnd)
            {
                MessageBox.Show("没有要显示的单据。", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OK, MessageBoxIcon.Question);
            }
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void btn_audit_Click(object sender, EventArgs e)
        {
            // Requires both the handler and the warehouse to be chosen before auditing.
            if (MessageBox.Show("审核后将不可更改，您确定要审核该单据吗？", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel) return;
            if (txt_jbr.Id == 0)
            {
                MessageBox.Show("请选择经办人", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (txt_pdck.Id == 0)
            {
                MessageBox.Show("请选择收货仓库", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The label must hold the audit state before Save, because SaveHzb reads the state
            // from the label text. Save ends in the Saved state, so SetUIState(Audit) afterwards
            // restores the audit state in the UI.
            lbl_djzt.Text = Common.GetDjState(BillState.Audit);
            Save();
            SetUIState(BillState.Audit);
        }


        private void btn_exe_Click(object sender, EventArgs e)
        {
            Exe();
        }

        //保存所有相关信息
        private bool Save()
        {
            // The handler is off during the save, so the id and hid cells that SaveMxb writes back
            // do not reach grid1_CellChange. The method always returns true.
            grid1.CellChange -= new FlexCell.Grid.CellChangeEventHandler(this.grid1_CellChange);
            SaveHzb();
            SaveMxb();
            SetUIState(BillState.Saved);
            grid1.CellChange += new FlexCell.Grid.CellChangeEventHandler(this.grid1_CellChange);
            return true;
        }

        public void SaveHzb()
        {
            hzbValues[0] = selectedHzbID;
            hzbValues[1] = lbl_fsrq.DateTime;
            hzbValues[2] = Common.GetDjState(lbl_djzt.Text);
            hzbValues[3] = txt_jbr.Id;
            hzbValues[4] = txt_pdck.Id;
            hzbValues[5] = txt_zy.Text;

            Stt.StringBuilder.Remove(0, Stt.StringBuilder.Length);
            Stt.StringBuilder.Append("update kcpddhzb set ");
            Stt.StringBuilder.Append("fsrq = @hzb1, djzt = @hzb2,jbrid = @hzb3, ckid = @hzb4,bz = @hzb5");
            Stt.StringBuilder.Append(" where id = @hzb0");
            Stt.cmd.CommandText = Stt.StringBuilder.ToString();

            for (int i = 0; i < hzbValues.Length; i++)
            {
                Stt.cmd.Parameters.AddWithValue("@hzb" + i, hzbValues[i]);
            }
            Stt.cmd.ExecuteNonQuery();
        }

        private void SaveMxb()
        {
            Stt.trans = Stt.conn.BeginTransaction();

            grid1.AutoRedraw = false;
            // Each changed row is read into headValues by headNames index: 0 id, 1 hid, 2 spid, 3
            // counted, 4 book, 5 note. These are the first six kcpddmxb columns. The difference at
            // index 11 is not stored, because LoadDataTable computes it as pdsl-zmsl.
            for (int i = 0; i < changedRows.Count; i++)
            {
                int id;
                int r = changedRows[i];
                //把所有数值类型和日期类型的数据取出来，转化成长整数或decimal类型
                //以供存储时使用

                if (int.TryParse(grid1.Cell(r, this.c_id).Text, out id))
                {
                    headValues[headArray[0]] = id;
                }
                else
                {
                    headValues[headArray[0]] = 0;
                }
                for (int j = 0; j < headNames.Length; j++)
                {
                    headValues[headArray[j]] = grid1.Cell(r, j + 1).Text;
                }
                try
                {
                    // When a conversion fails, that slot keeps the cell's text, and the row is
                    // still written.
                    headValues[1] = Convert.ToInt32(headValues[1] as string);
                }
                catch { }
                try
                {
                    headValues[2] = Convert.ToInt32(headValues[2] as string);
                }
                catch { }
                try
                {
                    headValues[3] = (headValues[3] as string).ToDecimal();
                }
                catch { }
                try
                {
                    headValues[4] = (headValues[4] as string).ToDecimal();
                }
                catch { }
                try
                {
                    headValues[5] = Convert.ToString(headValues[5] as string);
                }
                catch { }

                // A row with an id greater than 0 already exists in kcpddmxb and is updated by id.
                if (id > 0)
                {
                    Stt.StringBuilder.Remove(0, Stt.StringBuilder.Length);
                    Stt.StringBuilder.Append("update kcpddmxb set ");
                    Stt.StringBuilder.Append("hid = @fdValues1, spid = @fdValues2,pdsl = @fdValues3, zmsl = @fdValues4,bz = @fdValues5");
                    Stt.StringBuilder.Append(" where id = @fdValues0");
                    Stt.cmd.CommandText = Stt.StringBuilder.ToString();

                    for (int j = 0; j < xFieldCount; j++)
                    {
                        Stt.cmd.Parameters.AddWithValue("@fdValues" + j, headValues[j]);
                    }
                    Stt.cmd.CommandText = Stt.StringBuilder.ToString();
                    Stt.cmd.ExecuteNonQuery();
                }
                else//只插入非空记录
                    if (grid1.HasData(r))
                    {
                        // A new row always gets the current sheet as its hid, whatever its cell
                        // held.
                        headValues[1] = selectedHzbID;//加入所对应的单据编号
                        Stt.StringBuilder.Remove(0, Stt.StringBuilder.Length);
                        Stt.StringBuilder.Append("insert into kcpddmxb values(null,");
                        for (int j = 1; j < xFieldCount; j++)
                        {
                            Stt.StringBuilder.Append("@fdValues");
                            Stt.StringBuilder.Append(j);
                            Stt.StringBuilder.Append(",");
                        }
                        // The loop leaves a trailing comma, removed here, giving
                        // "values(null,@fdValues1,@fdValues2,@fdValues3,@fdValues4,@fdValues5)".
                        // The null lets SQLite assign the id.
                        Stt.StringBuilder.Remove(Stt.StringBuilder.Length - 1, 1);
                        Stt.StringBuilder.Append(")");
                        Stt.cmd.CommandText = Stt.StringBuilder.ToString();
                        for (int j = 1; j < xFieldCount; j++)
                        {
                            Stt.cmd.Parameters.AddWithValue("@fdValues" + j, headValues[j]);
                        }
                        Stt.cmd.ExecuteNonQuery();

                        // The new id is written back into the grid, so the next save of this row
                        // updates it instead of inserting it again.
                        Stt.cmd.CommandText = "select last_insert_rowid()";
                        id = Convert.ToInt32(Stt.cmd.ExecuteScalar());
                        grid1.Cell(r, this.c_id).Text = id.ToString();
                        grid1.Cell(r, this.c_hid).Text = this.selectedHzbID.ToString();
                    }
            }
            grid1.AutoRedraw = true;
            grid1.Refresh();
            Stt.trans.Commit();
            // Cleared only after the commit, so FormClosing stops prompting once everything is
            // stored.
            changedRows.Clear();
        }

        //审核全部
        private bool Audit()
        {
            // state is tested as a bit set: with no Saved bit, the sheet is saved before the
            // checks.
            if ((state & BillState.Saved) == 0)
            {
                if (Save() == false) return false;
            }
            if (MessageBox.Show("审核后将不可更改，您确定要审核该单据吗？", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel) return false;
            // At least three rows are needed: the fixed header row, one data row and the trailing
            // blank row.
            if (grid1.Rows < 3)
            {
                MessageBox.Show("无明细记录！", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OK, MessageBoxIcon.Question);
                return false;
            }
            if (txt_jbr.Id == 0)
            {
                MessageBox.Show("请选择经办人！", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OK, MessageBoxIcon.Question);
                return false;
            }
            if (txt_pdck.Id == 0)
            {
                MessageBox.Show("请选择盘点仓库！", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OK, MessageBoxIcon.Question);
                return false;
            }

            UpdateDocumentState(BillState.Audit);
            return true;
        }

        private bool Exe()
        {
            // A sheet without the Audit bit is audited first. That may ask for confirmation or
            // stop on a failed check, and then nothing is posted.
            if ((state & BillState.Audit) == 0)
            {
                if (Audit() == false) return false;
            }


            Stt.trans = Stt.conn.BeginTransaction();
            int spid;
            decimal zmsl;
            decimal pdsl;
            // Skips the fixed row 0, the trailing blank row and rows without goods or count. A
            // blank book quantity is read from the warehouse's stock now.
            for (int i = 1; i < grid1.Rows - 1; i++)
            {
                if (!int.TryParse(grid1.Cell(i, c_spid).Text, out spid) || !decimal.TryParse(grid1.Cell(i, c_pdsl).Text, out pdsl)) continue;
                // Example: book 10 and counted 8 give Stt.SPCK(warehouse, spid, 2). A counted
                // surplus gives a negative amount.
                if (!decimal.TryParse(grid1.Cell(i, c_zmsl).Text, out zmsl))
                {
                    Stt.cmd.CommandText = "select sl from spkcb where ckid = @ckid and spid = @spid";
                    Stt.cmd.Parameters.AddWithValue("@ckid", txt_pdck.Id);
                    Stt.cmd.Parameters.AddWithValue("@spid", spid);
                    zmsl = Ins.ToDecimal(Stt.cmd.ExecuteScalar());
                }
                Stt.SPCK(txt_pdck.Id, spid, zmsl - pdsl);
            }
            // The state change runs inside the same transaction as the stock postings and is
            // committed with them.
            UpdateDocumentState(BillState.Exe);

            Stt.trans.Commit();
            return true;
        }

        #region 显示控制

        public void HzbToUI(SQLiteDataReader dr)
        {
            // Slots follow the head query in LoadDataTable: 0 id, 1 date ticks, 2 state, 3 handler
            // id, 4 warehouse id, 5 note, 6 handler name, 7 warehouse name.
            if (dr.Read())
            {
                for (int i = 0; i < hzbValues.Length; i++)
                {
                    hzbValues[i] = dr.GetValue(i);
                }
            }
            else
            {
                return;
            }

            try
            {
                selectedHzbID = Convert.ToInt32(hzbValues[0]);
            }
            catch
            {
            }

            try
            {
                lbl_fsrq.DateTime = Convert.ToInt64(hzbValues[1]);
                lbl_fsrq.Text = lbl_fsrq.StringDateTime;
            }
            catch
            {
            }

            try
            {
                lbl_djbh.Text = GetDjNum(Convert.ToString(hzbValues[0]));
            }
            catch
            {

            }

            // Each field has its own try, so one bad value does not stop the rest. A null handler
            // id makes Convert.ToInt32 throw on DBNull, and the handler box is then cleared with
            // Id 0.
            try
            {
                txt_jbr.Text = Convert.ToString(hzbValues[6]);
                txt_jbr.Id = Convert.ToInt32(hzbValues[3]);
            }
            catch
            {
                txt_jbr.Text = null;
                txt_jbr.Id = 0;
            }

            try
            {
                txt_pdck.Text = Convert.ToString(hzbValues[7]);
                txt_pdck.Id = Convert.ToInt32(hzbValues[4]);
            }
            catch
            {
                txt_pdck.Text = null;
                txt_pdck.Id = 0;
            }

            try
            {
                txt_zy.Text = Convert.ToString(hzbValues[5]);
            }
            catch
            {
                txt_zy.Text = null;
            }

            try
            {
                // The state field, label and buttons follow the loaded state, so an executed sheet
                // cannot be executed again.
                SetUIState((BillState)Convert.ToInt32(hzbValues[2]));
            }
            catch { }
            dr.Close();
        }

        public void LoadDataTable(int id)
        {
            // Handlers and text events are detached while the sheet is filled in, so loading is
            // not tracked as editing and opens no popups. Every exit path attaches them again.
            grid1.CellChanging -= new FlexCell.Grid.CellChangingEventHandler(this.grid1_CellChanging);
            grid1.CellChange -= new FlexCell.Grid.CellChangeEventHandler(this.grid1_CellChange);
            RemoveTxtEvent();
            Stt.trans = Stt.conn.BeginTransaction();
            Stt.ClearStringBuider();
            Stt.StringBuilder.Append("select kcpddhzb.id,fsrq,djzt,jbrid,ckid,kcpddhzb.bz,");
            Stt.StringBuilder.Append("ygzlb.xm as jbr,ckzlb.ckmc as ckmc from kcpddhzb left join ygzlb on kcpddhzb.jbrid = ygzlb.id");
            Stt.StringBuilder.Append(" left join ckzlb on kcpddhzb.ckid = ckzlb.id where kcpddhzb.id=");
            Stt.StringBuilder.Append(id);
            Stt.cmd.CommandText = Stt.StringBuilder.ToString();
            Stt.reader = Stt.cmd.ExecuteReader();
            // An id with no head record leaves the grid and head fields as they were.
            if (!Stt.reader.HasRows)
            {
                Stt.reader.Close();
                Stt.trans.Commit();
                grid1.CellChange += new FlexCell.Grid.CellChangeEventHandler(this.grid1_CellChange);
                grid1.CellChanging += new FlexCell.Grid.CellChangingEventHandler(this.grid1_CellChanging);
                AddTxtEvent();
                return;
            }
            grid1.AutoRedraw = false;
            // Only the fixed header row is kept before the details are appended.
            grid1.Rows = 1;
            //先更新表头
            HzbToUI(Stt.reader);
            //以汇总表为父表取出所有明细表记录并链接当前汇总表中相关数据
            Stt.ClearStringBuider();
            Stt.StringBuilder.Append("select kcpddmxb.id,hid,spid,pdsl,zmsl,kcpddmxb.bz,");
            Stt.StringBuilder.Append("spzlb.spmc,spzlb.pybm,spzlb.sptm,spzlb.ggxh,spzlb.dw,pdsl-zmsl from kcpddmxb ");
            Stt.StringBuilder.Append("left join spzlb on kcpddmxb.spid = spzlb.id where kcpddmxb.hid = ");
            // The details are looked up by selectedHzbID, which HzbToUI has just set from the
            // loaded head row.
            Stt.StringBuilder.Append(selectedHzbID);
            Stt.cmd.CommandText = Stt.StringBuilder.ToString();
            Stt.reader = Stt.cmd.ExecuteReader();
            int row = 1;
            while (Stt.reader.Read())
            {
                grid1.Rows += 1;
                for (int i = 0; i < headNames.Length; i++)
                {
                    // The select list follows the headNames order, so reader column headArray[i]
                    // lands in grid column i + 1. Example: if 商品名称 is laid out first, headArray[0]
                    // is 6 and column 1 receives spzlb.spmc.
                    grid1.Cell(row, i + 1).Text = Convert.ToString(Stt.reader.GetValue(headArray[i]));
                }
                SetWc(grid1.Cell(row, c_wcsl).Text.ToDecimal(), row);
                ++row;
            }
            Stt.reader.Close();
            grid1.Rows += 1;//最后一行要添加！！！很关键，成为了一个标记
            Ins.GridAutoWidth(grid1);
            grid1.AutoRedraw = true;
            grid1.Refresh();

            Stt.trans.Commit();
            ReSum();
            grid1.CellChange += new FlexCell.Grid.CellChangeEventHandler(this.grid1_CellChange);
            grid1.CellChanging += new FlexCell.Grid.CellChangingEventHandler(this.grid1_CellChanging);
            AddTxtEvent();
        }

        /// <summary>
        /// Writes the state's integer value to djzt and then mirrors it in the UI.
        /// </summary>
        private void UpdateDocumentState(BillState state)
        {
            Stt.cmd.CommandText = "update kcpddhzb set djzt = @state where id = @s";
            Stt.cmd.Parameters.AddWithValue("@state", (int)state);
            Stt.cmd.Parameters.AddWithValue("@s", selectedHzbID);
            Stt.cmd.ExecuteNonQuery();
            SetUIState(state);
        }

        /// <summary>
        /// Also records the state that Audit and Exe test. Saved or earlier keeps editing and
        /// auditing open. Audit closes them and opens re-audit and execute. Exe closes all four.
        /// Any other state leaves the buttons unchanged.
        /// </summary>
        private void SetUIState(BillState state)
        {
            this.state = state;
            lbl_djzt.Text = Common.GetDjState(state);
            if (state <= BillState.Saved)
            {
                SetAuditStatus(false);
                SetExeStatus(false);
            }
            else if (state == BillState.Audit)
            {
                SetAuditStatus(true);
                SetExeStatus(false);
            }
            else if (state == BillState.Exe)
            {
                SetAuditStatus(true);
                SetExeStatus(true);
            }
        }
        #endregion

        /// <summary>
        /// Reuses the newest head record when it has no detail rows, and otherwise creates a new
        /// one. Example: max rowid 12 with 0 details resets sheet 12 to New and loads it; with 3
        /// details a sheet 13 is created. An empty table also leads to creation.
        /// </summary>
        private void Check_hzb()
        {
            object obj;
            int id = 0;//取出最大的单据编号，若其没有明细记录则沿用
            Stt.cmd.CommandText = "select max(rowid)from kcpddhzb";
            obj = Stt.cmd.ExecuteScalar();
            if (obj != null && obj != DBNull.Value)
            {
                id = Convert.ToInt32(obj);
            }
            if (obj == null || id == 0)
            {
                CreateNewTable();
                return;
            }
            Stt.cmd.CommandText = "select count(*) from kcpddmxb where hid = @n";
            Stt.cmd.Parameters.AddWithValue("@n", id);
            obj = Stt.cmd.ExecuteScalar();
            selectedHzbID = id;
            if (obj != null && obj != DBNull.Value)
            {
                id = Convert.ToInt32(obj);
            }
            if (obj == null || obj == DBNull.Value || id == 0)
            {
                Stt.cmd.CommandText = "update kcpddhzb set djzt = @djzt where id = @sn";
                Stt.cmd.Parameters.AddWithValue("@djzt", (int)BillState.New);
                Stt.cmd.Parameters.AddWithValue("@sn", selectedHzbID);
                Stt.cmd.ExecuteNonQuery();
                LoadDataTable(selectedHzbID);
            }
            else
            {
                CreateNewTable();
            }
            Stt.reader.Close();
        }

        private void CreateNewTable()
        {
            // The date is stored as DateTime ticks, the same form that HzbToUI reads back into
            // lbl_fsrq.DateTime.
            hzbValues[djFsrqIndex] = DateTime.Now.Ticks;
            hzbValues[djStateIndex] = BillState.New;
            Stt.cmd.CommandText = "insert into kcpddhzb (fsrq,djzt)values(@v1,@v2)";
            Stt.cmd.Parameters.AddWithValue("@v1", hzbValues[djFsrqIndex]);
            Stt.cmd.Parameters.AddWithValue("@v2", hzbValues[djStateIndex]);
            Stt.cmd.ExecuteNonQuery();
            Stt.cmd.CommandText = "select max(rowid)from kcpddhzb";
            // The new id is taken as the largest rowid, which is the record just inserted.
            selectedHzbID = Convert.ToInt32(Stt.cmd.ExecuteScalar());
            LoadDataTable(selectedHzbID);
        }

        private void 导入IToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 导出EToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string s = "库存盘点单";
            string t = s + "(" + lbl_djbh.Text + ") ";
            SaveFileDialog saveFileDlg = new SaveFileDialog();
            // The suggested file name is "库存盘点单(" plus the bill number and ") ", saved as .xls.
            saveFileDlg.FileName = t;
            saveFileDlg.Filter = "XLS(*.xls)|*.xls";
            if (DialogResult.OK == saveFileDlg.ShowDialog())
            {
                grid1.ExportToExcel(saveFileDlg.FileName, s, true, true);
            }
        }

        private void 布局LToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is given this form, which implements IRelayoutField, so a changed layout
            // can reach RelayoutField.
            frm_fieldLayout f = new frm_fieldLayout("kcpdd",
                     headNames,
                     grid1,
                     headArray,
                     this);
            f.ShowDialog(this);
        }

        private void 打印预览VToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //以下区域传入表头数据
            string[,] hzbs = new string[,] { {
                "单据编号：",
                lbl_djbh.Text,
                "制单日期：",
                DateTime.Now.ToShortDateString()
            }, 
            {
                 "盘点仓库：",
                 txt_pdck.Text,
                 "经办人员：",
                 txt_jbr.Text
            }
           };

            string s = "库存盘点单";
            string[,] hzbs1 = hzbs;
            short[] hzbs1ColumnWidth = new short[] { 80, 300, 80, 120 };
            string[] gridHeadNames = new string[] { "序号", "商品名称", "规格型号", "单位", "盘点数量", "库存数量" };
            // Maps the six printed columns to grid columns. 0 is the grid's row-number column,
            // printed as 序号. Entries not set in the alignment array keep their default value,
            // Near.
            int[] gridAry = new int[] { 0, c_spmc, c_ggxh, c_dw, c_pdsl, c_zmsl };
            short[] gridColumnWidth = new short[] { 30, 120, 120, 50, 60, 60 };
            System.Drawing.StringAlignment[] gridHeadAlignAry = new System.Drawing.StringAlignment[6];
            gridHeadAlignAry[0] = System.Drawing.StringAlignment.Center;
            gridHeadAlignAry[3] = System.Drawing.StringAlignment.Center;
            gridHeadAlignAry[4] = System.Drawing.StringAlignment.Far;
            gridHeadAlignAry[5] = System.Drawing.StringAlignment.Far;
            PaperPrint print1 = new PaperPrint(s,
                hzbs1,
                hzbs1ColumnWidth,
                null,
                gridHeadNames,
                gridAry,
                gridColumnWidth,
                gridHeadAlignAry,
                grid1);
            print1.PrintPreview(this);
        }

        private void 输出图片OToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Builds the same head block and column mapping as the print preview, then exports an
            // image named after the bill number.
            string[,] hzbs = new string[,] { {
                "单据编号：",
                lbl_djbh.Text,
                "制单日期：",
                DateTime.Now.ToShortDateString()
            }, 
            {
                 "盘点仓库：",
                 txt_pdck.Text,
                 "经办人员：",
                 txt_jbr.Text
            }
           };

            string s = "库存盘点单";
            string[,] hzbs1 = hzbs;
            short[] hzbs1ColumnWidth = new short[] { 80, 300, 80, 120 };
            string[] gridHeadNames = new string[] { "序号", "商品名称", "规格型号", "单位", "盘点数量", "库存数量" };
            int[] gridAry = new int[] { 0, c_spmc, c_ggxh, c_dw, c_pdsl, c_zmsl };
            short[] gridColumnWidth = new short[] { 30, 120, 120, 50, 60, 60 };
            System.Drawing.StringAlignment[] gridHeadAlignAry = new System.Drawing.StringAlignment[6];
            gridHeadAlignAry[0] = System.Drawing.StringAlignment.Center;
            gridHeadAlignAry[3] = System.Drawing.StringAlignment.Center;
            gridHeadAlignAry[4] = System.Drawing.StringAlignment.Far;
            gridHeadAlignAry[5] = System.Drawing.StringAlignment.Far;
            PaperPrint print1 = new PaperPrint(s,
                hzbs1,
                hzbs1ColumnWidth,
                null,
                gridHeadNames,
                gridAry,
                gridColumnWidth,
                gridHeadAlignAry,
                grid1);
            print1.BeginExportImage(lbl_djbh.Text);
        }

        /// <summary>
        /// Draws a centred title, then rows of fixed label and value text. y advances by one font
        /// height per line, and a footer sits 20 pixels above the bottom margin. It reads no data
        /// from the sheet.
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Rectangle area = e.MarginBounds;  //取到打印区域
            System.Drawing.Font titleFont = new Font("宋体", 10, FontStyle.Bold);  //设置打印文档的表格字体样式(表格所需的字体)
            System.Drawing.Font titleFont2 = new Font("宋体", 10, FontStyle.Regular);  //设置打印文档的表格字体样式(表格所需的字体)
            Font printFont1 = new Font("宋体", 12, FontStyle.Bold);  //设置打印文档的内容字体样式
            Pen pn = new Pen(Color.Black, 2);  //设置轮廓线的线宽为2
            Pen pn1 = new Pen(Color.Black, 1);  //设置轮廓线的线宽为1
            StringFormat Dateformat = new StringFormat();
            Dateformat.Alignment = StringAlignment.Center;
            float x = area.Left;
            float y = area.Top;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            //居中标题
            e.Graphics.DrawString("库存盘点单", printFont1, Brushes.Black, new RectangleF(area.Location, new SizeF(area.Width, printFont1.GetHeight(e.Graphics))), Dateformat);
            y += printFont1.GetHeight(e.Graphics); //bold字体高度看做是一行
            Dateformat.Alignment = StringAlignment.Far;
            //增加打印时间
            e.Graphics.DrawString("制单日期:" + System.DateTime.Now.Date.ToShortDateString(), titleFont2, Brushes.Black, new PointF(x, y)); //打印文档内容

            //增加单据编号
            e.Graphics.DrawString("单据编号：DG12345678", titleFont2, Brushes.Black, new RectangleF(x, y, area.Width, titleFont2.GetHeight()), Dateformat); //打印文档内容

            y += titleFont.GetHeight();//不再打印日期对齐单据编号，bold字体较高
            e.Graphics.DrawString("供应商：", titleFont, Brushes.Black, new PointF(x, y)); //打印文档内容
            e.Graphics.DrawString("美国苹果公司", titleFont2, Brushes.Black, new PointF(x + 70, y)); //打印文档内容
            e.Graphics.DrawString("备注：", titleFont, Brushes.Black, new PointF(x + 450, y)); //打印文档内容
            e.Graphics.DrawString("富士康集团", titleFont2, Brushes.Black, new PointF(x + 520, y)); //打印文档内容

            y += titleFont.GetHeight();  //bold字体换到下一行打印
            e.Graphics.DrawString("制单日期：", titleFont, Brushes.Black, new PointF(x, y)); //打印文档内容
            e.Graphics.DrawString("0512-87654321", titleFont2, Brushes.Black, new PointF(x + 70, y)); //打印文档内容
            e.Graphics.DrawString("联系电话：", titleFont, Brushes.Black, new PointF(x + 450, y)); //打印文档内容
            e.Graphics.DrawString("0515-87654321", titleFont2, Brushes.Black, new PointF(x + 520, y)); //打印文档内容

            int _count = grid1.Rows; //打印实际行数
            int _w = area.Height;  //_w = 打印区域的高度
            float y1 = area.Bottom - 20;  //计算出页脚打印日期的y坐标
            e.Graphics.DrawString("制表日期：2013-5-31", titleFont2, Brushes.Black, new PointF(x, y1)); //打印文档内容
        }

        private void 计算CToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // If the calculator cannot start, the failure is ignored.
                System.Diagnostics.Process.Start("C://Windows//System32//calc.exe");
            }
            catch
            {
            }
        }

        private void 帮助HToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // help.chm is resolved against the current working directory, and a failure to
                // open it is ignored.
                System.Diagnostics.Process.Start("help.chm");
            }
            catch
            {
            }
        }

        private void 添加行AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("此功能仅当自动增加行数出现异常时才可用。", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel) return;
            // A row is added only when the last row carries an id, which means no blank trailing
            // row exists.
            if (!string.IsNullOrEmpty(grid1.Cell(grid1.Rows - 1, c_id).Text))
            {
                grid1.Rows += 1;
            }
        }

        private void 删除行RToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only whole selected rows can be deleted.
            if (grid1.Selection.SelectedObject != FlexCell.SelectedObjectEnum.SelectedRows)
            {
                MessageBox.Show("请先选择要删除的整行。", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OK, MessageBoxIcon.Question);
                return;
            }
            if (MessageBox.Show("删除后不可恢复，确定要删除选择的行吗？", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel) return;
            int id;
            string s;
            // Each selected row that has an id is deleted from kcpddmxb right away, outside any
            // transaction. Rows not yet saved have no id and are only dropped from the grid.
            for (int i = grid1.Selection.FirstRow; i <= grid1.Selection.LastRow; i++)
            {
                if (changedRows.Contains(i))
                {
                    changedRows.Remove(i);
                }
                s = grid1.Cell(i, this.c_id).Text;
                if (string.IsNullOrEmpty(s)) continue;
                if (int.TryParse(s, out id))
                {
                    Stt.DeleteFromTable("kcpddmxb", id);
                }
            }
            // Rows below the deleted ones move up, and so do their entries in changedRows.
            for (int i = 0; i < changedRows.Count; i++)
            {
                // Example: deleting rows 3 to 4 moves a changed row 6 to 4.
                if (changedRows[i] > grid1.Selection.LastRow) changedRows[i] -= grid1.Selection.LastRow - grid1.Selection.FirstRow + 1;
            }
            grid1.AutoRedraw = false;
            grid1.Selection.DeleteByRow();
            ReSum();
            grid1.AutoRedraw = true;
            grid1.Refresh();
        }

        private void 反向审核KToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reverse audit is allowed only when the state label ends with 审核. The sheet then goes
            // back to New in both the database and the UI.
            if (!lbl_djzt.Text.EndsWith("审核"))
            {
                MessageBox.Show("只有当单据为审核状态时才能反审！", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OK, MessageBoxIcon.Question);
                return;
            }
            if (MessageBox.Show("反审后单据将恢复为草稿状态，您确定要反审该单据吗？", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel) return;
            Stt.cmd.CommandText = "update kcpddhzb set djzt = @djzt where id = @hzbid";
            Stt.cmd.Parameters.AddWithValue("@djzt", (int)BillState.New);
            Stt.cmd.Parameters.AddWithValue("@hzbid", this.selectedHzbID);
            Stt.cmd.ExecuteNonQuery();
            SetUIState(BillState.New);
        }

        private void 查看单据VToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frm_单据检索 f = new frm_单据检索("kcpddhzb");
            // A sheet is loaded only when the search dialog closes with OK.
            if (DialogResult.OK == f.ShowDialog())
            {
                LoadDataTable(f.SelectedId);
            }
        }

        private void 删除单据DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("删除后不可恢复，确定要删除当前单据吗？", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.Cancel) return;
            Stt.reader.Close();
            // The head row and its detail rows are removed, and the form then closes without a save
            // prompt.
            Stt.cmd.CommandText = "delete from kcpddhzb where id = @hzbid";
            Stt.cmd.Parameters.AddWithValue("@hzbid", selectedHzbID);
            Stt.cmd.ExecuteNonQuery();
            Stt.cmd.CommandText = "delete from kcpddmxb where hid = @hzbid";
            Stt.cmd.Parameters.AddWithValue("@hzbid", selectedHzbID);
            Stt.cmd.ExecuteNonQuery();
            changedRows.Clear();
            this.Close();
        }
    }
}
