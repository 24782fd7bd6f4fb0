/*
 * Shows a per-unit summary of borrowed money with a drill-down list of that unit's records. On
 * load the form wires its events, applies the "借入款总账" permissions, then fills grid1 with one row
 * per unit from records where djzt = 4, adding a totals row drawn by hand. Moving to another row
 * of grid1 fills grid2 with that unit's records in date order and a running balance, and
 * double-clicking a grid2 row opens the matching 借款借入 document. All queries share the static
 * Stt.cmd and Stt.reader, so each reader must be closed before the next command runs.
 */
using Stt = DrameLio.Stt;
using Ins = ExcelPlus.Fun;
using System.Data;
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.Diagnostics;
using System.Drawing;
using FlexCell;
using ExcelPlus.UserControls;
using System.ComponentModel;
using System.Collections.Generic;
namespace ExcelPlus
{
    /// <summary>
    /// Read-only ledger form: both grids stay locked, and the right-hand buttons and menus are
    /// enabled only through the permission methods below.
    /// </summary>
    public class frm_借入款总账 : BaseForm, IAuthority
    {
        const int zFieldCount = 8; //字段数量
        const int zForeignKeys = 2; //外键数量;
        /// <summary>
        /// Set by SetAuthority and may stay null; SetAuditStatus reads it without a null check.
        /// </summary>
        Authority authority;//权限
        /// <summary>
        /// Header texts for grid1; the length also sets how many reader fields LoadDataTable copies
        /// per row, so it must match the five columns of that select list.
        /// </summary>
        string[] headNames;
        string[] footNames;
        /// <summary>
        /// Right-aligned, vertically centred format used only for the totals row text.
        /// </summary>
        StringFormat stringFormat;
        /// <summary>
        /// Column totals of grid1 (columns 3, 4 and 5), computed at the end of LoadDataTable and
        /// painted by grid1_OwnerDrawCell.
        /// </summary>
        decimal bqzjyfk;
        decimal bqyfk;
        decimal qmyfk;
        private IContainer components;
        private MyGrid grid2;
        private MySplitContainer splitContainer1;
        private MySplitContainer splitContainer2;
        private MyButton btn_forward;
        private MyButton btn_close;
        private MyButton btn_return;
        private ToolStripMenuItem 导出EToolStripMenuItem;
        private ToolStripMenuItem 帮助HToolStripMenuItem;
        private ToolStripMenuItem 导入IToolStripMenuItem;
        private ContextMenuStrip menu1;
        private ToolStripMenuItem 布局LToolStripMenuItem;
        private ToolStripMenuItem 打印PToolStripMenuItem;
        private ToolStripMenuItem 打印预览VToolStripMenuItem;
        private ToolStripMenuItem 输出图片OToolStripMenuItem;
        private ToolStripMenuItem 计算CToolStripMenuItem;
        private ToolStripMenuItem 删除单据DToolStripMenuItem;
        private ToolStripMenuItem 查看单据VToolStripMenuItem;
        private ToolStripMenuItem 反向审核KToolStripMenuItem;
        private ContextMenuStrip menu2;
        private ToolStripMenuItem 添加行AToolStripMenuItem;
        private ToolStripMenuItem 删除行RToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private MyGrid grid1;
        private MyButton btn_menu2;
        private MyButton btn_menu1;
        private MyButton btn_next;
        private MyButton btn_save;
        private MyButton btn_audit;
        /// <summary>
        /// Document-number prefix added by GetDjNum; grid2_MouseDoubleClick strips exactly two
        /// characters, so the prefix must stay two characters long.
        /// </summary>
        private readonly string stringDjNum = "JR";
        public frm_借入款总账()
            : base(FormEnum.pic借入款总账)
        {
            InitializeComponent();

            this.Load += new EventHandler(frm_借入款总账_Load);

            headNames = new string[]{
                "单位编号",
                "单位名称",
                "本期借入金额  ",
                "本期已还金额",
                "期末应还金额",
            };
            // Column 0 is the fixed row-number column, so data columns are 1..5 and the count is
            // one more than the header list.
            grid1.Cols = headNames.Length + 1;

            // 使用自绘方式中设置单元格文本内容
            grid1.FrozenBottomRows = 1;
            // Owner drawing is what paints the bottom row as the totals line.
            grid1.DrawMode = DrawModeEnum.OwnerDraw;
            grid1.OwnerDrawCell += new Grid.OwnerDrawCellEventHandler(grid1_OwnerDrawCell);
            stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Far;
            stringFormat.LineAlignment = StringAlignment.Center;
            // 设置表头文本
            for (int i = 0; i < headNames.Length; i++)
            {
                grid1.Cell(0, i + 1).Text = headNames[i];
            }
            // Columns 3 to 5 hold money amounts: right-aligned, currency mask, two decimals.
            for (int i = 3; i < 6; i++)
            {
                grid1.Column(i).Alignment = AlignmentEnum.RightCenter;
                grid1.Column(i).Mask = MaskEnum.Currency;
                grid1.Column(i).DecimalLength = 2;
            }
            footNames = new string[]{
                "发生日期",
                "业务单据",
                "借入金额",
                "还款金额",
                "累计未还余额",
            };
            grid2.Cols = footNames.Length + 1;
            // Header row only; grid1_LeaveCell resets grid2 to this before filling it.
            grid2.Rows = 1;
            // 设置表头文本
            for (int i = 0; i < footNames.Length; i++)
            {
                grid2.Cell(0, i + 1).Text = footNames[i];
            }
            for (int i = 3; i < 6; i++)
            {
                grid2.Column(i).Alignment = AlignmentEnum.RightCenter;
                grid2.Column(i).Mask = MaskEnum.Currency;
                grid2.Column(i).DecimalLength = 2;
            }

            // Double buffering with user painting reduces flicker while the grids are redrawn.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Order matters: events are wired once, permissions applied, then the data loaded.
        /// </summary>
        private void frm_借入款总账_Load(object sender, EventArgs e)
        {
            AddControlEvent();
            SetAuthority();
            LoadDataTable();
        }

        /// <summary>
        /// Walks the control tree recursively; a control implementing IDisable is disabled and its
        /// children are not visited, any other container is searched further.
        /// </summary>
        public void DisableControl(Control control)
        {
            foreach (Control c in control.Controls)
            {
                if (c is IDisable)
                {
                    c.Enabled = false;
                    continue;
                }
                if (c.Controls.Count > 0) DisableControl(c);
            }
        }

        /// <summary>
        /// First disables everything, then restores the always-available buttons, then grants
        /// rights one by one; a null permission object leaves only the close, return and menu
        /// buttons usable.
        /// </summary>
        public void SetAuthority()
        {
            // 全部关闭权限
            foreach (Control c in this.Controls)
            {
                DisableControl(c);
            }

            // 调整窗体与权限无关的按钮
            grid1.CanCopy = false;
            grid1.Locked = true;
            grid2.CanCopy = false;
            grid2.Locked = true;
            导出EToolStripMenuItem.Enabled = false;
            打印PToolStripMenuItem.Enabled = false;
            查看单据VToolStripMenuItem.Enabled = false;
            布局LToolStripMenuItem.Enabled = false;
            反向审核KToolStripMenuItem.Enabled = false;
            btn_close.Enabled = true;
            btn_return.Enabled = true;
            btn_menu1.Enabled = true;
            btn_menu2.Enabled = true;

            // 得到权限对象
            authority = AuthorityManage.GetOPAuthority("借入款总账");
            if (authority == null) return;

            // 打开(编辑)相关权限
            if (authority.CanRead) AuthorityRead();
            if (authority.CanWrite) AuthorityWrite(true);
            if (authority.CanCopy) AuthorityCopy();
            if (authority.CanAudit) AuthorityAudit();
            if (authority.CanReAudit) AuthorityReAudit();
            if (authority.CanLayout) AuthorityLayout();
        }

        private void AuthorityRead()
        {
            btn_forward.Enabled = true;
            btn_next.Enabled = true;
            查看单据VToolStripMenuItem.Enabled = true;
        }

        private void AuthorityWrite(bool flag)
        {
            btn_save.Enabled = flag;
            添加行AToolStripMenuItem.Enabled = flag;
            删除行RToolStripMenuItem.Enabled = flag;
            删除单据DToolStripMenuItem.Enabled = flag;
        }

        private void AuthorityCopy()
        {
            grid1.CanCopy = true;
            grid2.CanCopy = true;
            导出EToolStripMenuItem.Enabled = true;
            打印PToolStripMenuItem.Enabled = true;
        }

        private void AuthorityAudit()
        {
            btn_audit.Enabled = true;
        }

        private void AuthorityReAudit()
        {
            反向审核KToolStripMenuItem.Enabled = true;
        }

        private void AuthorityLayout()
        {
            布局LToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Passes !flag when CanWrite is true and false otherwise: CanWrite true with flag true
        /// (audited) gives false, so the write controls are disabled; flag false gives true. Must
        /// be called after SetAuthority has set authority.
        /// </summary>
        public void SetAuditStatus(bool flag)
        {
            AuthorityWrite(authority.CanWrite && (authority.CanWrite ^ flag));
        }
        /// <summary>
        /// Called once from Load; calling it again would subscribe each handler a second time.
        /// </summary>
        public void AddControlEvent()
        {
            grid1.LeaveCell += new Grid.LeaveCellEventHandler(grid1_LeaveCell);
            ((Control)grid2).MouseDoubleClick += new MouseEventHandler(grid2_MouseDoubleClick);
            // 左侧按钮事件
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
        /// <summary>
        /// Runs only when focus moves to a different row below the header, so moving within a row
        /// does not reload grid2.
        /// </summary>
        private void grid1_LeaveCell(object Sender, Grid.LeaveCellEventArgs e)
        {
            if (e.NewRow != e.Row && e.NewRow > 0)
            {
                int khid;
                string ssString = grid1.Cell(e.NewRow, 1).Text;
                // A unit id that does not parse leaves khid at 0.
                int.TryParse(ssString, out khid);

                // Redraw is suspended while rows are added and restored after the column widths
                // are fitted.
                grid2.AutoRedraw = false;
                grid2.Rows = 1;
                int i = 1;
                Stt.cmd.CommandText = "select fsrq,id,je from jkjrb where dwid = @sn and djzt =4 order by fsrq asc";
                Stt.cmd.Parameters.AddWithValue("@sn", khid);
                Stt.reader = Stt.cmd.ExecuteReader();
                decimal balance = 0, je;
                while (Stt.reader.Read())
                {
                    grid2.Rows++;

                    // fsrq is read as a tick count and turned into a DateTime for display.
                    grid2.Cell(i, 1).Text = new DateTime(Convert.ToInt64(Stt.reader.GetValue(0))).ToShortDateString();
                    grid2.Cell(i, 2).Text = GetDjNum(Convert.ToString(Stt.reader.GetValue(1)));
                    // A value that cannot be converted to decimal counts as 0 and adds nothing to
                    // the balance.
                    try
                    {
                        je = Convert.ToDecimal(Stt.reader.GetValue(2));
                    }
                    catch
                    {
                        je = 0;//不满足条件的数据
                    }
                    // Positive amounts are borrowings (column 3), negative amounts repayments
                    // shown as a positive red figure (column 4), zero fills neither; column 5
                    // carries the running sum, e.g. 1000 then -300 gives balances 1000 and 700.
                    balance += je;
                    if (je < 0)
                    {
                        grid2.Cell(i, 4).Text = (-je).ToString();
                        grid2.Cell(i, 4).ForeColor = Color.Red;
                    }
                    else if (je > 0)
                    {
                        grid2.Cell(i, 3).Text = je.ToString();
                    }
                    grid2.Cell(i, 5).Text = balance.ToString();
                    i++;
                }
                GridAutoWidth(grid2);
                grid2.AutoRedraw = true;
                grid2.Refresh();
                // Closing the shared reader frees Stt.cmd for the next query.
                Stt.reader.Close();
            }
        }
        private void grid2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // MouseRow below 1 means the header or no row, which has no document to open.
            if (grid2.MouseRow < 1) return;
            int jshh;
            try
            {
                // Drops the two-character prefix, e.g. "JR000123" gives 123; an empty or
                // non-numeric cell makes Convert throw and the method returns.
                jshh = Convert.ToInt32(grid2.Cell(grid2.MouseRow, 2).Text.Substring(2));
            }
            catch
            {
                return;
            }
            //如果该窗体已经打开，则什么都不做
            if (Ins.BringMdiFormToFront(FormEnum.pic借款借入,jshh)) return;
            // The form is shown before its data is loaded for the chosen id.
            frm_借款借入 frm = new frm_借款借入();
            frm.Show();
            frm.LoadDataTable(jshh);
        }
        /// <summary>
        /// Left-pads the id with zeros to Const.djNumLenght and prefixes it; with a length of 6,
        /// "123" becomes "JR000123". PadLeft does not shorten a longer id.
        /// </summary>
        public string GetDjNum(string n)
        {
            n = n.PadLeft(Const.djNumLenght, '0');
            return stringDjNum + n;
        }

        /// <summary>
        /// The splitter is horizontal, so the Y position is tested; a double-click on it collapses
        /// the top panel to its minimum size.
        /// </summary>
        private void splitContainer1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (splitContainer1.SplitterDistance <= e.Y && e.Y <= splitContainer1.SplitterDistance + splitContainer1.SplitterWidth)
            {
                splitContainer1.SplitterDistance = splitContainer1.Panel1MinSize;
            }
        }
        /// <summary>
        /// The splitter is vertical, so X is tested; a double-click resets it to leave 162 pixels
        /// for the right-hand button panel.
        /// </summary>
        private void splitContainer2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (splitContainer2.SplitterDistance <= e.X && e.X <= splitContainer2.SplitterDistance + splitContainer2.SplitterWidth)
            {
                splitContainer2.SplitterDistance = splitContainer2.Width - 162;
            }
        }

        /// <summary>
        /// Sends the form behind the others without closing it.
        /// </summary>
        private void btn_return_Click(object sender, EventArgs e)
        {
            this.SendToBack();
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

        /// <summary>
        /// Reads run inside a transaction on Stt.conn that is committed at the end.
        /// </summary>
        public void LoadDataTable()
        {
            Stt.trans = Stt.conn.BeginTransaction();
            grid1.AutoRedraw = false;
            // Row 0 is the header and row 1 the totals row; each added row pushes the totals row
            // down, so with three units Rows goes from 2 to 5, data fills rows 1 to 3 and row 4 is
            // the totals row.
            grid1.Rows = 2;

            // The two null fields keep columns 3 and 4 blank for the second pass; qmyfk is the net
            // sum of all amounts, borrowings positive and repayments negative.
            Stt.cmd.CommandText = "select dwid,dwhzb.dwmc,null,null,sum(je) as qmyfk from jkjrb left join dwhzb on dwhzb.id = dwid where djzt=4 group by dwid order by qmyfk desc ";
            Stt.reader = Stt.cmd.ExecuteReader();
            int i = 1;
            while (Stt.reader.Read())
            {
                grid1.Rows++;
                for (int j = 0; j < headNames.Length; j++)
                {
                    grid1.Cell(i, j + 1).Text = Convert.ToString(Stt.reader.GetValue(j));
                }

                i++;
            }
            // The reader is closed before ExecuteScalar reuses the shared command.
            Stt.reader.Close();
            int khid;
            object o;
            // Only data rows are visited, the frozen totals row excluded.
            for (i = 1; i < grid1.Rows - grid1.FrozenBottomRows; i++)
            {
                khid = Convert.ToInt32(grid1.Cell(i, 1).Text);
                // Sum of positive amounts for this unit; with amounts 1000, 500 and -300 this
                // gives 1500 in column 3, the next query gives 300 in column 4, and column 5
                // already holds 1200.
                Stt.cmd.CommandText = "select sum(je) from jkjrb where dwid = @sn and je>0 and djzt = 4";
                Stt.cmd.Parameters.AddWithValue("@sn", khid);
                o = Stt.cmd.ExecuteScalar();
                // A unit without matching amounts returns DBNull and the cell stays blank.
                if (DBNull.Value != o)
                {
                    grid1.Cell(i, 3).Text = Ins.GetSeperateString(Ins.ToDecimal(o));
                }                
                
                Stt.cmd.CommandText = "select sum(je) from jkjrb where dwid = @sn and je<0 and djzt = 4";
                Stt.cmd.Parameters.AddWithValue("@sn", khid);
                o = Stt.cmd.ExecuteScalar();
                if (DBNull.Value != o)
                {
                    grid1.Cell(i, 4).Text = Ins.GetSeperateString(-Ins.ToDecimal(o));
                }
            }
            // Totals are taken from the filled columns after both passes, ready for the
            // owner-drawn footer.
            bqzjyfk = grid1.Sum(3);
            bqyfk = grid1.Sum(4);
            qmyfk = grid1.Sum(5);
            GridAutoWidth(grid1);
            grid1.AutoRedraw = true;
            grid1.Refresh();
            Stt.trans.Commit();
        }

        /// <summary>
        /// Only the last grid row is painted as the footer: the cell is filled with the control
        /// colour and, in columns 1, 3, 4 and 5, the label or the stored totals are drawn in blue
        /// with two decimals.
        /// </summary>
        private void grid1_OwnerDrawCell(object Sender, Grid.OwnerDrawCellEventArgs e)
        {
            // 在最后一行绘制表尾
            if (e.Row + 1 == grid1.Rows)
            {
                Rectangle rect = e.Bounds;
                // The text rectangle is shifted down and enlarged by 2 pixels vertically.
                rect.Offset(0, 2);
                rect.Inflate(0, 2);
                e.Graphics.FillRectangle(SystemBrushes.Control, e.Bounds);
                // 绘制表尾
                if (e.Col == 1)
                {
                    e.Graphics.DrawString("合计：", Control.DefaultFont, Brushes.Blue, rect, stringFormat);
                }
                else if (e.Col == 3)
                {
                    e.Graphics.DrawString(string.Format("{0:N2}", bqzjyfk), Control.DefaultFont, Brushes.Blue, rect, stringFormat);
                }
                else if (e.Col == 4)
                {
                    e.Graphics.DrawString(string.Format("{0:N2}", bqyfk), Control.DefaultFont, Brushes.Blue, rect, stringFormat);
                }
                else if (e.Col == 5)
                {
                    e.Graphics.DrawString(string.Format("{0:N2}", qmyfk), Control.DefaultFont, Brushes.Blue, rect, stringFormat);
                }
            }
            e.Handled = false;
        }
        /// <summary>
        /// Fits every data column to its content, skipping the fixed column 0.
        /// </summary>
        private void GridAutoWidth(Grid grid)
        {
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
        void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
        }
        /// <summary>
        /// Launches the system calculator; a launch failure is ignored.
        /// </summary>
        private void 计算CToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("C://Windows//System32//calc.exe");
            }
            catch { }
        }

        /// <summary>
        /// Opens help.chm relative to the working directory; a failure is ignored.
        /// </summary>
        private void 帮助HToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("help.chm");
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

        /// <summary>
        /// Disposes the designer container, which holds the two context menus, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: splitContainer2 holds splitContainer1 on the left, with grid1 above
        /// grid2, and the buttons on the right; most buttons start hidden, and the 13-column grid
        /// settings here are replaced by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frm_借入款总账));
            this.grid2 = new MyGrid();
            this.splitContainer1 = new MySplitContainer();
            this.grid1 = new MyGrid();
            this.splitContainer2 = new MySplitContainer();
            this.btn_menu2 = new MyButton();
            this.btn_menu1 = new MyButton();
            this.btn_next = new MyButton();
            this.btn_forward = new MyButton();
            this.btn_save = new MyButton();
            this.btn_audit = new MyButton();
            this.btn_close = new MyButton();
            this.btn_return = new MyButton();
            this.导出EToolStripMenuItem = new ToolStripMenuItem();
            this.帮助HToolStripMenuItem = new ToolStripMenuItem();
            this.导入IToolStripMenuItem = new ToolStripMenuItem();
            this.menu1 = new ContextMenuStrip(this.components);
            this.布局LToolStripMenuItem = new ToolStripMenuItem();
            this.打印PToolStripMenuItem = new ToolStripMenuItem();
            this.打印预览VToolStripMenuItem = new ToolStripMenuItem();
            this.输出图片OToolStripMenuItem = new ToolStripMenuItem();
            this.计算CToolStripMenuItem = new ToolStripMenuItem();
            this.删除单据DToolStripMenuItem = new ToolStripMenuItem();
            this.查看单据VToolStripMenuItem = new ToolStripMenuItem();
            this.反向审核KToolStripMenuItem = new ToolStripMenuItem();
            this.menu2 = new ContextMenuStrip(this.components);
            this.添加行AToolStripMenuItem = new ToolStripMenuItem();
            this.删除行RToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.menu1.SuspendLayout();
            this.menu2.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid2
            // 
            this.grid2.AllowUserResizing = ResizeEnum.Rows;
            this.grid2.BoldFixedCell = false;
            this.grid2.CheckedImage = ((Bitmap)(resources.GetObject("grid2.CheckedImage")));
            this.grid2.Cols = 13;
            this.grid2.DefaultFont = new Font("宋体", 9F);
            this.grid2.DisplayFocusRect = false;
            this.grid2.DisplayRowArrow = true;
            this.grid2.DisplayRowNumber = true;
            ((Control)this.grid2).Dock = DockStyle.Fill;
            this.grid2.DrawMode = DrawModeEnum.OwnerDraw;
            this.grid2.ExtendLastCol = true;
            this.grid2.FixedRowColStyle = FixedRowColStyleEnum.Light3D;
            this.grid2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.grid2.GridColor = Color.FromArgb(192, 192, 192);
            ((Control)this.grid2).Location = new Point(0, 0);
            ((Control)this.grid2).Name = "grid2";
            this.grid2.OpCount = 0;
            this.grid2.OpCountSaved = 0;
            this.grid2.SelectedRows = ((List<int>)(resources.GetObject("grid2.SelectedRows")));
            this.grid2.ShowResizeTip = true;
            ((Control)this.grid2).Size = new Size(900, 311);
            ((Control)this.grid2).TabIndex = 0;
            this.grid2.UncheckedImage = ((Bitmap)(resources.GetObject("grid2.UncheckedImage")));
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.grid1);
            this.splitContainer1.Panel1.RightToLeft = RightToLeft.No;
            this.splitContainer1.Panel2.Controls.Add(this.grid2);
            this.splitContainer1.Panel2.RightToLeft = RightToLeft.No;
            this.splitContainer1.Size = new Size(900, 629);
            this.splitContainer1.SplitterDistance = 314;
            this.splitContainer1.TabIndex = 0;
            // 
            // grid1
            // 
            this.grid1.AllowUserResizing = ResizeEnum.Rows;
            this.grid1.BoldFixedCell = false;
            this.grid1.CheckedImage = ((Bitmap)(resources.GetObject("grid1.CheckedImage")));
            this.grid1.Cols = 13;
            this.grid1.DefaultFont = new Font("宋体", 9F);
            this.grid1.DisplayFocusRect = false;
            this.grid1.DisplayRowArrow = true;
            this.grid1.DisplayRowNumber = true;
            ((Control)this.grid1).Dock = DockStyle.Fill;
            this.grid1.DrawMode = DrawModeEnum.OwnerDraw;
            this.grid1.ExtendLastCol = true;
            this.grid1.FixedRowColStyle = FixedRowColStyleEnum.Light3D;
            this.grid1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.grid1.GridColor = Color.FromArgb(192, 192, 192);
            ((Control)this.grid1).Location = new Point(0, 0);
            ((Control)this.grid1).Name = "grid1";
            this.grid1.OpCount = 0;
            this.grid1.OpCountSaved = 0;
            this.grid1.SelectedRows = ((List<int>)(resources.GetObject("grid1.SelectedRows")));
            this.grid1.ShowResizeTip = true;
            ((Control)this.grid1).Size = new Size(900, 314);
            ((Control)this.grid1).TabIndex = 1;
            this.grid1.UncheckedImage = ((Bitmap)(resources.GetObject("grid1.UncheckedImage")));
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.FixedPanel = FixedPanel.Panel2;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer1);
            this.splitContainer2.Panel1.RightToLeft = RightToLeft.No;
            this.splitContainer2.Panel2.Controls.Add(this.btn_menu2);
            this.splitContainer2.Panel2.Controls.Add(this.btn_menu1);
            this.splitContainer2.Panel2.Controls.Add(this.btn_next);
            this.splitContainer2.Panel2.Controls.Add(this.btn_forward);
            this.splitContainer2.Panel2.Controls.Add(this.btn_save);
            this.splitContainer2.Panel2.Controls.Add(this.btn_audit);
            this.splitContainer2.Panel2.Controls.Add(this.btn_close);
            this.splitContainer2.Panel2.Controls.Add(this.btn_return);
            this.splitContainer2.Panel2.RightToLeft = RightToLeft.No;
            this.splitContainer2.Size = new Size(1062, 629);
            this.splitContainer2.SplitterDistance = 900;
            this.splitContainer2.TabIndex = 3;
            // 
            // btn_menu2
            // 
            this.btn_menu2.BackgroundImageLayout = ImageLayout.None;
            this.btn_menu2.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_menu2.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_menu2.Image = Properties.Resources.更多;
            this.btn_menu2.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_menu2.Location = new Point(1, 436);
            this.btn_menu2.Name = "btn_menu2";
            this.btn_menu2.Size = new Size(156, 56);
            this.btn_menu2.TabIndex = 27;
            this.btn_menu2.Text = "更多(M)   ";
            this.btn_menu2.TextAlign = ContentAlignment.MiddleRight;
            this.btn_menu2.UseVisualStyleBackColor = true;
            this.btn_menu2.Visible = false;
            // 
            // btn_menu1
            // 
            this.btn_menu1.BackgroundImageLayout = ImageLayout.None;
            this.btn_menu1.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_menu1.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_menu1.Image = Properties.Resources.常规;
            this.btn_menu1.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_menu1.Location = new Point(1, 116);
            this.btn_menu1.Name = "btn_menu1";
            this.btn_menu1.Size = new Size(156, 56);
            this.btn_menu1.TabIndex = 26;
            this.btn_menu1.Text = "常规(U)   ";
            this.btn_menu1.TextAlign = ContentAlignment.MiddleRight;
            this.btn_menu1.UseVisualStyleBackColor = true;
            this.btn_menu1.Visible = false;
            // 
            // btn_next
            // 
            this.btn_next.BackgroundImageLayout = ImageLayout.None;
            this.btn_next.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_next.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_next.Image = Properties.Resources.后单;
            this.btn_next.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_next.Location = new Point(1, 265);
            this.btn_next.Name = "btn_next";
            this.btn_next.Size = new Size(156, 56);
            this.btn_next.TabIndex = 24;
            this.btn_next.Text = "后单(B)   ";
            this.btn_next.TextAlign = ContentAlignment.MiddleRight;
            this.btn_next.UseVisualStyleBackColor = true;
            this.btn_next.Visible = false;
            // 
            // btn_forward
            // 
            this.btn_forward.BackgroundImageLayout = ImageLayout.None;
            this.btn_forward.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_forward.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_forward.Image = Properties.Resources.前单;
            this.btn_forward.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_forward.Location = new Point(1, 208);
            this.btn_forward.Name = "btn_forward";
            this.btn_forward.Size = new Size(156, 56);
            this.btn_forward.TabIndex = 23;
            this.btn_forward.Text = "前单(F)   ";
            this.btn_forward.TextAlign = ContentAlignment.MiddleRight;
            this.btn_forward.UseVisualStyleBackColor = true;
            this.btn_forward.Visible = false;
            // 
            // btn_save
            // 
            this.btn_save.BackgroundImageLayout = ImageLayout.None;
            this.btn_save.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_save.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_save.Image = Properties.Resources.保存;
            this.btn_save.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_save.Location = new Point(1, 322);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new Size(156, 56);
            this.btn_save.TabIndex = 22;
            this.btn_save.Text = "保存(S)   ";
            this.btn_save.TextAlign = ContentAlignment.MiddleRight;
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Visible = false;
            // 
            // btn_audit
            // 
            this.btn_audit.BackgroundImageLayout = ImageLayout.None;
            this.btn_audit.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_audit.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_audit.Image = Properties.Resources.审核;
            this.btn_audit.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_audit.Location = new Point(1, 379);
            this.btn_audit.Name = "btn_audit";
            this.btn_audit.Size = new Size(156, 56);
            this.btn_audit.TabIndex = 19;
            this.btn_audit.Text = "审核(A)   ";
            this.btn_audit.TextAlign = ContentAlignment.MiddleRight;
            this.btn_audit.UseVisualStyleBackColor = true;
            this.btn_audit.Visible = false;
            // 
            // btn_close
            // 
            this.btn_close.BackgroundImageLayout = ImageLayout.None;
            this.btn_close.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_close.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_close.Image = Properties.Resources.关闭;
            this.btn_close.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_close.Location = new Point(1, 2);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new Size(156, 56);
            this.btn_close.TabIndex = 18;
            this.btn_close.Text = "关闭(Q)   ";
            this.btn_close.TextAlign = ContentAlignment.MiddleRight;
            this.btn_close.UseMnemonic = false;
            this.btn_close.UseVisualStyleBackColor = true;
            // 
            // btn_return
            // 
            this.btn_return.BackgroundImageLayout = ImageLayout.None;
            this.btn_return.DialogResult = DialogResult.Cancel;
            this.btn_return.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_return.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_return.Image = Properties.Resources.返回;
            this.btn_return.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_return.Location = new Point(1, 59);
            this.btn_return.Name = "btn_return";
            this.btn_return.Size = new Size(156, 56);
            this.btn_return.TabIndex = 11;
            this.btn_return.Text = "返回(R)   ";
            this.btn_return.TextAlign = ContentAlignment.MiddleRight;
            this.btn_return.UseVisualStyleBackColor = true;
            // 
            // 导出EToolStripMenuItem
            // 
            this.导出EToolStripMenuItem.Image = Properties.Resources.导出;
            this.导出EToolStripMenuItem.Name = "导出EToolStripMenuItem";
            this.导出EToolStripMenuItem.Size = new Size(158, 46);
            this.导出EToolStripMenuItem.Text = "导出(&E)";
            // 
            // 帮助HToolStripMenuItem
            // 
            this.帮助HToolStripMenuItem.Image = Properties.Resources.帮助;
            this.帮助HToolStripMenuItem.Name = "帮助HToolStripMenuItem";
            this.帮助HToolStripMenuItem.Size = new Size(158, 46);
            this.帮助HToolStripMenuItem.Text = "帮助(&H)";
            // 
            // 导入IToolStripMenuItem
            // 
            this.导入IToolStripMenuItem.Image = Properties.Resources.导入;
            this.导入IToolStripMenuItem.Name = "导入IToolStripMenuItem";
            this.导入IToolStripMenuItem.Size = new Size(158, 46);
            this.导入IToolStripMenuItem.Text = "导入(&I)";
            this.导入IToolStripMenuItem.Visible = false;
            // 
            // menu1
            // 
            this.menu1.Font = new Font("微软雅黑", 12F);
            this.menu1.ImageScalingSize = new Size(40, 40);
            this.menu1.Items.AddRange(new ToolStripItem[] {
            this.导入IToolStripMenuItem,
            this.导出EToolStripMenuItem,
            this.布局LToolStripMenuItem,
            this.打印PToolStripMenuItem,
            this.计算CToolStripMenuItem,
            this.帮助HToolStripMenuItem});
            this.menu1.Name = "contextMenuStrip2";
            this.menu1.Size = new Size(159, 280);
            // 
            // 布局LToolStripMenuItem
            // 
            this.布局LToolStripMenuItem.Image = Properties.Resources.布局;
            this.布局LToolStripMenuItem.Name = "布局LToolStripMenuItem";
            this.布局LToolStripMenuItem.Size = new Size(158, 46);
            this.布局LToolStripMenuItem.Text = "布局(&L)";
            // 
            // 打印PToolStripMenuItem
            // 
            this.打印PToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.打印预览VToolStripMenuItem,
            this.输出图片OToolStripMenuItem});
            this.打印PToolStripMenuItem.Image = Properties.Resources.打印;
            this.打印PToolStripMenuItem.Name = "打印PToolStripMenuItem";
            this.打印PToolStripMenuItem.Size = new Size(158, 46);
            this.打印PToolStripMenuItem.Text = "打印(&P)";
            // 
            // 打印预览VToolStripMenuItem
            // 
            this.打印预览VToolStripMenuItem.Name = "打印预览VToolStripMenuItem";
            this.打印预览VToolStripMenuItem.Size = new Size(167, 26);
            this.打印预览VToolStripMenuItem.Text = "打印预览(&V)";
            // 
            // 输出图片OToolStripMenuItem
            // 
            this.输出图片OToolStripMenuItem.Name = "输出图片OToolStripMenuItem";
            this.输出图片OToolStripMenuItem.Size = new Size(167, 26);
            this.输出图片OToolStripMenuItem.Text = "输出图片(&O)";
            // 
            // 计算CToolStripMenuItem
            // 
            this.计算CToolStripMenuItem.Image = Properties.Resources.计算;
            this.计算CToolStripMenuItem.Name = "计算CToolStripMenuItem";
            this.计算CToolStripMenuItem.Size = new Size(158, 46);
            this.计算CToolStripMenuItem.Text = "计算(&C)";
            // 
            // 删除单据DToolStripMenuItem
            // 
            this.删除单据DToolStripMenuItem.Image = Properties.Resources.删除单据;
            this.删除单据DToolStripMenuItem.Name = "删除单据DToolStripMenuItem";
            this.删除单据DToolStripMenuItem.Size = new Size(190, 46);
            this.删除单据DToolStripMenuItem.Text = "删除单据(&D)";
            // 
            // 查看单据VToolStripMenuItem
            // 
            this.查看单据VToolStripMenuItem.Image = Properties.Resources.查看单据;
            this.查看单据VToolStripMenuItem.Name = "查看单据VToolStripMenuItem";
            this.查看单据VToolStripMenuItem.Size = new Size(190, 46);
            this.查看单据VToolStripMenuItem.Text = "查看单据(&V)";
            // 
            // 反向审核KToolStripMenuItem
            // 
            this.反向审核KToolStripMenuItem.Image = Properties.Resources.反向审核;
            this.反向审核KToolStripMenuItem.Name = "反向审核KToolStripMenuItem";
            this.反向审核KToolStripMenuItem.Size = new Size(190, 46);
            this.反向审核KToolStripMenuItem.Text = "反向审核(&K)";
            // 
            // menu2
            // 
            this.menu2.Font = new Font("微软雅黑", 12F);
            this.menu2.ImageScalingSize = new Size(40, 40);
            this.menu2.Items.AddRange(new ToolStripItem[] {
            this.添加行AToolStripMenuItem,
            this.删除行RToolStripMenuItem,
            this.toolStripMenuItem1,
            this.反向审核KToolStripMenuItem,
            this.查看单据VToolStripMenuItem,
            this.删除单据DToolStripMenuItem});
            this.menu2.Name = "contextMenuStrip1";
            this.menu2.Size = new Size(191, 262);
            // 
            // 添加行AToolStripMenuItem
            // 
            this.添加行AToolStripMenuItem.Image = Properties.Resources.添加行;
            this.添加行AToolStripMenuItem.Name = "添加行AToolStripMenuItem";
            this.添加行AToolStripMenuItem.Size = new Size(190, 46);
            this.添加行AToolStripMenuItem.Text = "添加行(&A)";
            // 
            // 删除行RToolStripMenuItem
            // 
            this.删除行RToolStripMenuItem.Image = Properties.Resources.删除行;
            this.删除行RToolStripMenuItem.Name = "删除行RToolStripMenuItem";
            this.删除行RToolStripMenuItem.Size = new Size(190, 46);
            this.删除行RToolStripMenuItem.Text = "删除行(&R)";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(187, 6);
            // 
            // frm_借入款总账
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1062, 629);
            this.Controls.Add(this.splitContainer2);
            this.Name = "frm_借入款总账";
            this.Text = "frm_借入款总账";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.menu1.ResumeLayout(false);
            this.menu2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
