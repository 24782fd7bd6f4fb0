/*
 * Shows a receivables summary in two linked grids. The upper grid lists one row per customer with
 * the sums of amounts due and received from xsckdhzb, keeping only customers with a positive
 * balance, plus a frozen last row painted with the grand totals. Moving to another customer row
 * fills the lower grid with that customer's open documents and a running balance, and
 * double-clicking one of those rows opens the matching sales-delivery form. On Load, handlers are
 * attached, permissions are applied and then data is loaded. Every query goes through the shared
 * Stt command, reader and connection, so each query overwrites that shared state.
 */
using Stt = DrameLio.Stt;
using Ins = ExcelPlus.Fun;
using System;
using System.Windows.Forms;
using System.Drawing;
using FlexCell;
using System.Drawing.Printing;
using System.Collections.Generic;

namespace ExcelPlus
{
    public partial class frm_应收款总账 : BaseForm, IAuthority
    {
        const int zFieldCount = 8; //包括id字段   -4
        const int zForeignKeys = 2; //外键    1            
        private Authority authority;
        int djFsrqIndex = 1;//单据发生日期索引位置
        int djStateIndex = 2;//单据状态索引位置
        readonly string stringDjNum;//单据号字符串
        private string[] headNames;//应收款总帐头表标题
        private string[] footNames;//应收款总帐尾表标题
        private StringFormat stringFormat;//字符串格式
        private Dictionary<int, DWInfo> dw;//单位集
        private decimal qcysk;//期初应收款
        private decimal bqzjyfk;//本期增减应该款
        private decimal bqyfk;//本期已付款
        private decimal qmyfk;//期末应收款
        public frm_应收款总账()
            : base(FormEnum.pic应收款总账)
        {
            InitializeComponent();

            // Loading waits for the Load event, so that event hookup, permission checks and
            // queries run only after InitializeComponent has built the grids and menus.
            Load += new EventHandler(frm_应收款总账_Load);

            headNames = new string[] { "客户编号", "客户名称", "本期应收款", "本期已收款", "期末应收款" };
            // Column 0 is the fixed row-number column, so each grid gets one more column than it
            // has titles, and titles start at column 1.
            grid1.Cols = headNames.Length + 1;
            // The last row stays pinned at the bottom; grid1_OwnerDrawCell paints the totals into
            // it instead of data.
            grid1.FrozenBottomRows = 1;

            grid1.DrawMode = DrawModeEnum.OwnerDraw;
            grid1.OwnerDrawCell += new Grid.OwnerDrawCellEventHandler(grid1_OwnerDrawCell);
            stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Far;
            stringFormat.LineAlignment = StringAlignment.Center;
            for (int i = 0; i < headNames.Length; i++)
            {
                grid1.Cell(0, i + 1).Text = headNames[i];
            }
            // Columns 3 to 5 hold the three amounts and are right-aligned numeric cells with two
            // decimals; columns 1 and 2 stay text.
            for (int i = 3; i < 6; i++)
            {
                grid1.Column(i).Alignment = AlignmentEnum.RightCenter;
                grid1.Column(i).Mask = MaskEnum.Numeric;
                grid1.Column(i).DecimalLength = 2;
            }


            footNames = new string[] { "发生日期", "业务单据", "应收金额", "已收金额", "累计应收余额" };
            grid2.Cols = footNames.Length + 1;
            grid2.Rows = 1;
            for (int i = 0; i < footNames.Length; i++)
            {
                grid2.Cell(0, i + 1).Text = footNames[i];
            }
            for (int i = 3; i < 6; i++)
            {
                grid2.Column(i).Alignment = AlignmentEnum.RightCenter;
                grid2.Column(i).Mask = MaskEnum.Numeric;
                grid2.Column(i).DecimalLength = 2;
            }
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            DoubleBuffered = true;
            // The prefix is built once and reused: GetDjNum prepends it to every document number
            // shown in the lower grid.
            stringDjNum = Ins.GetDJCaps("销售出库单");	
        }

        private void frm_应收款总账_Load(object sender, EventArgs e)
        {

            AddControlEvent();
            SetAuthority();
            LoadDataTable();

        }

        //禁用权限
        public void DisableControl(Control control)
        {
            // Recursion only enters children that are not IDisable themselves, so a disabled
            // IDisable control's own children are left untouched.
            foreach (Control c in control.Controls)
            {
                if (c is IDisable)
                {
                    c.Enabled = false;
                }
                else if (c.Controls.Count > 0)
                {
                    DisableControl(c);
                }
            }
        }

        //设置单据权限;
        public void SetAuthority()
        {
            // Everything is disabled first and then re-enabled group by group, so any permission
            // flag that is false simply leaves its controls off.
            foreach (Control c in this.Controls)
            {
                DisableControl(c);
            }
            grid1.CanCopy = false;
            grid1.Locked = true;

            grid2.CanCopy = false;
            grid2.Locked = true;

            导出EToolStripMenuItem.Enabled = false;
            打印PToolStripMenuItem.Enabled = false;
            查看单据VToolStripMenuItem.Enabled = false;
            布局LToolStripMenuItem.Enabled = false;
            反向审核KToolStripMenuItem.Enabled = false;


            // Close, return and the two menu buttons are re-enabled no matter what permissions
            // exist, so the form can always be left.
            btn_close.Enabled = true;
            btn_return.Enabled = true;
            btn_menu1.Enabled = true;
            btn_menu2.Enabled = true;

            authority = AuthorityManage.GetOPAuthority("应收款总账");

            //权限若为空，则退出；
            if (authority == null)
            {
                // With no authority record, the form stays read-locked with only the buttons above
                // usable.
                return;
            }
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
                AuthorityAudit();
            }
            if (authority.CanReAudit)
            {
                AuthorityReAudit();
            }
            if (authority.CanLayout)
            {
                AuthorityLayout();
            }
        }

        //添加读取权限
        private void AuthorityRead()
        {
            btn_forward.Enabled = true;
            btn_next.Enabled = true;
            查看单据VToolStripMenuItem.Enabled = true;
        }

        //添加写入权限
        private void AuthorityWrite(bool flag)
        {
            btn_save.Enabled = flag;
            添加行AToolStripMenuItem.Enabled = flag;
            删除行RToolStripMenuItem.Enabled = flag;
            删除单据DToolStripMenuItem.Enabled = flag;
        }

        //添加拷贝(复制，导入，导出，打印)权限
        private void AuthorityCopy()
        {
            grid1.CanCopy = true;

            grid2.CanCopy = true;

            导出EToolStripMenuItem.Enabled = true;
            打印PToolStripMenuItem.Enabled = true;
        }

        //添加审核权限
        private void AuthorityAudit()
        {
            btn_audit.Enabled = true;
        }

        //添加反向审核权限
        private void AuthorityReAudit()
        {
            反向审核KToolStripMenuItem.Enabled = true;
        }

        //添加布局权限
        private void AuthorityLayout()
        {
            布局LToolStripMenuItem.Enabled = true;
        }

        //根据审核状态更改权限
        public void SetAuditStatus(bool flag)
        {
            // Write controls are on only when write is allowed and the document is not audited:
            // CanWrite true with flag true gives true & false = false; CanWrite true with flag
            // false gives true; CanWrite false always gives false. authority must already have
            // been loaded by SetAuthority.
            AuthorityWrite(authority.CanWrite & (authority.CanWrite ^ flag));
        }

        //添加控件事件
        public void AddControlEvent()
        {

            // Called once from Load; calling it again would subscribe every handler a second time.
            grid1.LeaveCell += new Grid.LeaveCellEventHandler(grid1_LeaveCell);
            ((Control)grid2).MouseDoubleClick += new MouseEventHandler(grid2_MouseDoubleClick);
            btn_close.Click += new EventHandler(btn_close_Click);
            btn_return.Click += new EventHandler(btn_return_Click);
            btn_menu1.MouseDown += new MouseEventHandler(btn_menu1_MouseDown);
            导出EToolStripMenuItem.Click += new EventHandler(导出EToolStripMenuItem_Click);
            布局LToolStripMenuItem.Click += new EventHandler(布局LToolStripMenuItem_Click);
            打印预览VToolStripMenuItem.Click += new EventHandler(打印预览VToolStripMenuItem_Click);
            输出图片OToolStripMenuItem.Click += new EventHandler(输出图片OToolStripMenuItem_Click);
            计算CToolStripMenuItem.Click += new EventHandler(计算CToolStripMenuItem_Click);
            帮助HToolStripMenuItem.Click += new EventHandler(帮助HToolStripMenuItem_Click);
            btn_menu2.MouseDown += new MouseEventHandler(btn_menu2_MouseDown);
            添加行AToolStripMenuItem.Click += new EventHandler(添加行AToolStripMenuItem_Click);
            删除行RToolStripMenuItem.Click += new EventHandler(删除行RToolStripMenuItem_Click);
            反向审核KToolStripMenuItem.Click += new EventHandler(反向审核KToolStripMenuItem_Click);
            查看单据VToolStripMenuItem.Click += new EventHandler(查看单据VToolStripMenuItem_Click);
            删除单据DToolStripMenuItem.Click += new EventHandler(删除单据DToolStripMenuItem_Click);
            splitContainer2.MouseDoubleClick += new MouseEventHandler(splitContainer2_MouseDoubleClick);
        }

        //当离开单元格事件
        private void grid1_LeaveCell(object Sender, Grid.LeaveCellEventArgs e)
        {

            // Runs only when the selection moves to a different data row; moving within a row or
            // onto the header row does nothing.
            if (e.NewRow != e.Row && e.NewRow > 0)
            {
                string stringHymc = grid1.Cell(e.NewRow, 1).Text;

                int hymc;
                // Column 1 holds hyid; a blank or non-numeric value, as in the totals row, just
                // clears the lower grid back to its header row.
                if (!int.TryParse(stringHymc, out hymc))
                {
                    grid2.Rows = 1;
                    return;
                }

                decimal ywje;//应收金额
                decimal wcje;//已收金额
                decimal qmje;//期末应收

                qmje = 0;
                // Redraw is suspended while rows are appended one by one and is restored after the
                // widths are fitted.
                grid2.AutoRedraw = false;
                grid2.Rows = 1;
                int n = 1;
                // Only documents not yet fully paid are listed, and as in the totals only executed
                // or opening ones. Ascending fsrq makes the balance accumulate in date order. The
                // fifth column is not read.
                Stt.cmd.CommandText = "select fsrq,id,ywje,wcje,null from xsckdhzb " +
                                        "where wcje<ywje and hyid = @sn and (djzt=4 or fsrq = 0) " +
                                        " order by fsrq asc";
                Stt.cmd.Parameters.AddWithValue("@sn", hymc);
                Stt.reader = Stt.cmd.ExecuteReader();
                while (Stt.reader.Read())
                {
                    grid2.Rows++;
                    // fsrq is read as a tick count; an opening entry with fsrq 0 shows as the date
                    // of DateTime(0), 0001-01-01.
                    grid2.Cell(n, 1).Text = new DateTime(Convert.ToInt64(Stt.reader.GetValue(0))).ToShortDateString(); ;
                    grid2.Cell(n, 2).Text = GetDjNum(Convert.ToString(Stt.reader.GetValue(1)));
                    try
                    {
                        // A value that cannot be converted, such as DBNull, throws and is counted
                        // as 0.
                        ywje = Convert.ToDecimal(Stt.reader.GetValue(2));
                    }
                    catch { ywje = 0; }
                    try
                    {
                        wcje = Convert.ToDecimal(Stt.reader.GetValue(3));
                    }
                    catch { wcje = 0; }
                    // Running balance, for example: due 100 with 30 received gives 70, then due 50
                    // with 0 received gives 120.
                    qmje += ywje - wcje;
                    grid2.Cell(n, 3).Text = ywje.ToString();
                    // The received cell is filled only for positive amounts, in red; a zero leaves
                    // it blank.
                    if (wcje > 0)
                    {
                        grid2.Cell(n, 4).Text = wcje.ToString();
                        grid2.Cell(n, 4).ForeColor = Color.Red;
                    }
                    grid2.Cell(n, 5).Text = qmje.ToString();
                    n++;
                }
                this.GridAutoWidth(grid2);
                grid2.AutoRedraw = true;
                grid2.Refresh();
                Stt.reader.Close();
            }

        }

        //双击单元格打开浏览窗口
        private void grid2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (grid2.MouseRow < 1)
            {
                return;
            }
            int n;
            try
            {
                // The first two characters of the document text are dropped and the rest is parsed
                // as the id; text shorter than two characters or not numeric makes this return
                // silently.
                n = Convert.ToInt32(grid2.Cell(grid2.MouseRow, 2).Text.Substring(2));
            }
            catch { return; }

            // An already open sales-delivery form for this id is reused; otherwise a new one is
            // shown first and then loads that id.
            if (!Ins.BringMdiFormToFront(FormEnum.pic销售出库单, n))
            {
                frm_销售出库单 frmSalesDelivery = new frm_销售出库单();
                frmSalesDelivery.Show();
                frmSalesDelivery.LoadDataTable(n);
            }
        }

        /// <summary>
        /// 单元格内容转换为单号
        /// </summary>
        /// <param name="n">单元格内容</param>
        /// <returns>单据号</returns>
        public string GetDjNum(string n)
        {
            //将n转为固定长度的字符串;
            n = n.PadLeft(Const.djNumLenght, '0');
            // PadLeft only adds zeros and never truncates, so with a length of 6 the id "37"
            // becomes "000037", while a longer id is kept whole.
            return stringDjNum + n;
        }

        //双击分割条显示上下面板
        private void splitContainer1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Acts only when the double-click lands on the splitter bar itself, and then collapses
            // the top panel to its minimum height.
            if (splitContainer1.SplitterDistance <= e.Y && e.Y <= splitContainer1.SplitterDistance + splitContainer1.SplitterWidth)
            {
                splitContainer1.SplitterDistance = splitContainer1.Panel1MinSize;
            }
        }

        //双击分割条显示上下面板
        private void splitContainer2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (splitContainer2.SplitterDistance <= e.X && e.X <= splitContainer2.SplitterDistance + splitContainer2.SplitterWidth)
            {
                // Leaves about 162 pixels, splitter included, for the right panel holding the
                // 156-pixel-wide button column.
                splitContainer2.SplitterDistance = splitContainer2.Width - 162;
            }
        }

        //返回按钮单击事件
        private void btn_return_Click(object sender, EventArgs e)
        {
            // Return keeps the form open behind the others, unlike Close.
            this.SendToBack();
        }

        //关闭按钮单击事件
        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_menu1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The menu drops down from the button's bottom-left corner, overlapping it by one
                // pixel; other mouse buttons are ignored.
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

        //装载表格内容
        private void LoadDataTable()
        {
            grid1.FrozenBottomRows = 1;
            // The reads run inside a transaction on the shared connection, which is committed once
            // the grid has been filled.
            Stt.trans = Stt.conn.BeginTransaction();
            grid1.AutoRedraw = false;
            // Row 0 is the header and row 1 starts blank; each record appends a row and writes
            // into the row before it, so after k records rows 1 to k hold data and row k+1 stays
            // blank for the totals.
            grid1.Rows = 2;
            int n = 1;
            Stt.ClearStringBuider();
            // The inner query sums per hyid only executed (djzt=4) or opening (fsrq=0) documents,
            // and the outer query keeps customers whose outstanding sum sqje is positive; the five
            // columns map in order onto headNames.
            Stt.StringBuilder.Append("select hyid,hymc,zywje,zwcje, sqje from (select hyid, hymc,sum(ywje)as zywje,sum(wcje)as zwcje, sum(ywje)-sum(wcje)as sqje from xsckdhzb left join hyzlb on hyzlb.id = hyid where djzt=4 or fsrq = 0 group by hyid) where sqje>0");
            Stt.cmd.CommandText = Stt.StringBuilder.ToString();
            Stt.reader = Stt.cmd.ExecuteReader();
            while (Stt.reader.Read())
            {
                grid1.Rows++;
                for (int i = 0; i < headNames.Length; i++)
                {
                    grid1.Cell(n, i + 1).Text = Convert.ToString(Stt.reader.GetValue(i));
                }
                n++;
            }
            Stt.reader.Close();

            // Customers with the largest outstanding balance come first.
            grid1.Column(5).Sort(SortEnum.Descending);

            // The grand totals are taken after filling and are drawn by grid1_OwnerDrawCell in the
            // frozen last row.
            bqzjyfk = grid1.Sum(3);
            bqyfk = grid1.Sum(4);
            qmyfk = grid1.Sum(5);

            this.GridAutoWidth(grid1);
            grid1.AutoRedraw = true;
            grid1.Refresh();
            Stt.trans.Commit();
        }

        //重绘grid1
        private void grid1_OwnerDrawCell(object Sender, Grid.OwnerDrawCellEventArgs e)
        {

            // Only the last row, the frozen totals row, gets custom painting; every other cell is
            // left to the grid.
            if (e.Row + 1 == grid1.Rows)
            {
                Rectangle r = e.Bounds;
                // Text is drawn in a rectangle moved down 2 pixels and grown vertically, while the
                // background fill uses the unchanged cell bounds.
                r.Offset(0, 2);
                r.Inflate(0, 2);
                e.Graphics.FillRectangle(SystemBrushes.Control, e.Bounds);
                if (e.Col == 1)
                {
                    e.Graphics.DrawString("合计：", DefaultFont, Brushes.Blue, r, stringFormat);
                }
                else if (e.Col == 3)
                {
                    // N2 gives two decimals with digit grouping, so 12345.6 is drawn as 12,345.60
                    // in the current culture.
                    e.Graphics.DrawString(String.Format("{0:N2}", bqzjyfk), DefaultFont, Brushes.Blue, r, stringFormat);
                }
                else if (e.Col == 4)
                {
                    e.Graphics.DrawString(String.Format("{0:N2}", bqyfk), DefaultFont, Brushes.Blue, r, stringFormat);
                }
                else if (e.Col == 5)
                {
                    e.Graphics.DrawString(String.Format("{0:N2}", qmyfk), DefaultFont, Brushes.Blue, r, stringFormat);
                }
            }
            e.Handled = false;//false继续执行原有的画
        }

        //表格列宽自适应
        private void GridAutoWidth(Grid grid)
        {
            // Column 0, the row-number column, is skipped; every other column fits its contents.
            for (int i = 1; i < grid.Cols; i++)
            {
                grid.Column(i).AutoFit();
            }
        }

        private void 导入IToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void 导出EToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void 布局LToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void 打印预览VToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void 输出图片OToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {

        }

        private void 计算CToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Launches the calculator at a fixed path; any failure to start it is ignored.
                System.Diagnostics.Process.Start("C://Windows//System32//calc.exe");
            }
            catch { }
        }

        private void 帮助HToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The help file path is relative, so it depends on the process working directory;
                // failures are ignored.
                System.Diagnostics.Process.Start("help.chm");
            }
            catch { }
        }

        private void 添加行AToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void 删除行RToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void 反向审核KToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void 查看单据VToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void 删除单据DToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
    }
}
