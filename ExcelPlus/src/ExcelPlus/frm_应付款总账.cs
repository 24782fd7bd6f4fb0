/*
 * Shows how much is still owed to each supplier and lets the user drill into the open receipts
 * behind each balance, reading everything from SQLite through the shared command, reader,
 * connection and transaction held in Stt. On Load, AddControlEvent wires the handlers,
 * SetAuthority enables controls by permission and LoadDataTable fills grid1 with one row per
 * supplier and stores the column totals in fields. grid1_OwnerDrawCell paints those totals into
 * grid1's frozen last row. Moving to a supplier row runs grid1_LeaveCell, which lists that
 * supplier's unsettled receipts in grid2 with a running balance. Double-clicking a grid2 row turns
 * its document number back into an id and opens that receipt.
 */
using Ins = ExcelPlus.Fun;
using Stt = DrameLio.Stt;
namespace ExcelPlus
{
    using FlexCell;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SQLite;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    /// <summary>
    /// Implements IAuthority through SetAuthority, which sets up the permission-based control
    /// state, and SetAuditStatus, which toggles the write controls later.
    /// </summary>
    public class frm_应付款总账 : BaseForm, IAuthority
    {
        private const int zFieldCount = 8;
        private const int zForeignKeys = 2;
        /// <summary>
        /// Set by SetAuthority and read by SetAuditStatus, so SetAuthority has to run before
        /// SetAuditStatus is called. Stays null when no permission record exists.
        /// </summary>
        private Authority authority;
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
        /// <summary>
        /// Prefix placed in front of every document number by GetDjNum. It is set once in the
        /// constructor. grid2_MouseDoubleClick strips exactly two characters from the front, so it
        /// relies on this prefix being that long.
        /// </summary>
        private readonly string stringDjNum;
        private string[] headNames;
        private string[] footNames;
        /// <summary>
        /// Right-aligned and vertically centered, so the totals line up with the right-aligned
        /// currency cells above them.
        /// </summary>
        private StringFormat stringFormat;
        private Dictionary<int, DWInfo> dw;
        private decimal qcysk;
        /// <summary>
        /// This field and the two after it hold the sums of grid1 columns 3, 4 and 5. LoadDataTable
        /// sets them and the owner-draw handler paints them, because the totals row has no cell
        /// text of its own.
        /// </summary>
        private decimal bqzjyfk;
        private decimal bqyfk;
        private decimal qmyfk;
        private int djFsrqIndex = 1;
        private int djStateIndex = 2;
        private IContainer components;
        private ExcelPlus.UserControls.MyGrid grid1;
        private ExcelPlus.UserControls.MyGrid grid2;
        private MyButton btn_menu2;
        private MyButton btn_menu1;
        private MyButton btn_next;
        private MyButton btn_save;
        private MyButton btn_audit;

        /// <summary>
        /// Builds the column layout of both grids before any data exists. Loading waits for the
        /// Load event, so each grid already has its headers, masks and alignment when rows arrive.
        /// </summary>
        public frm_应付款总账()
            : base(FormEnum.pic应付款总账)
        {
            this.InitializeComponent();
            base.Load += new EventHandler(this.frm_应付款总账_Load);
            this.headNames = new string[] { "供应商编号", "供应商名称", "本期应付款", "本期已付款", "期末应付款" };
            // One extra column because column 0 is the row-number column. Headers start at column
            // 1.
            this.grid1.Cols = this.headNames.Length + 1;
            // Keeps the totals row pinned at the bottom while the supplier list scrolls.
            this.grid1.FrozenBottomRows = 1;
            // Owner drawing lets grid1_OwnerDrawCell paint the totals row. The other cells go
            // through the same handler but are left to the grid.
            this.grid1.DrawMode = DrawModeEnum.OwnerDraw;
            this.grid1.OwnerDrawCell += new Grid.OwnerDrawCellEventHandler(this.grid1_OwnerDrawCell);
            this.stringFormat = new StringFormat();
            this.stringFormat.Alignment = StringAlignment.Far;
            this.stringFormat.LineAlignment = StringAlignment.Center;
            for (int i = 0; i < this.headNames.Length; i++)
            {
                this.grid1.Cell(0, i + 1).Text = this.headNames[i];
            }
            // Columns 3 to 5 are the money columns in both grids.
            for (int j = 3; j < 6; j++)
            {
                this.grid1.Column(j).Alignment = AlignmentEnum.RightCenter;
                this.grid1.Column(j).Mask = MaskEnum.Currency;
                this.grid1.Column(j).DecimalLength = 2;
            }
            this.footNames = new string[] { "发生日期", "业务单据", "应付金额", "已付金额", "累计应付余额" };
            this.grid2.Cols = this.footNames.Length + 1;
            // Header only until a supplier is selected.
            this.grid2.Rows = 1;
            for (int k = 0; k < this.footNames.Length; k++)
            {
                this.grid2.Cell(0, k + 1).Text = this.footNames[k];
            }
            for (int m = 3; m < 6; m++)
            {
                this.grid2.Column(m).Alignment = AlignmentEnum.RightCenter;
                this.grid2.Column(m).Mask = MaskEnum.Currency;
                this.grid2.Column(m).DecimalLength = 2;
            }
            // Double buffering and full user painting cut flicker when the grids redraw after a
            // reload.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            base.DoubleBuffered = true;
            // Computed once here, so every GetDjNum call in this form uses the same prefix.
            this.stringDjNum = Ins.GetDJCaps("采购入库单");
        }

        /// <summary>
        /// The Authority helpers only turn controls on. Turning them off is left to SetAuthority,
        /// which disables everything before it calls any of them.
        /// </summary>
        private void AuthorityAudit()
        {
            this.btn_audit.Enabled = true;
        }

        private void AuthorityCopy()
        {
            this.grid1.CanCopy = true;
            this.grid2.CanCopy = true;
            this.导出EToolStripMenuItem.Enabled = true;
            this.打印PToolStripMenuItem.Enabled = true;
        }

        private void AuthorityLayout()
        {
            this.布局LToolStripMenuItem.Enabled = true;
        }

        private void AuthorityRead()
        {
            this.btn_forward.Enabled = true;
            this.btn_next.Enabled = true;
            this.查看单据VToolStripMenuItem.Enabled = true;
        }

        private void AuthorityReAudit()
        {
            this.反向审核KToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Takes a flag rather than always enabling, so SetAuditStatus can use it to switch the
        /// write controls off as well as on.
        /// </summary>
        private void AuthorityWrite(bool flag)
        {
            this.btn_save.Enabled = flag;
            this.添加行AToolStripMenuItem.Enabled = flag;
            this.删除行RToolStripMenuItem.Enabled = flag;
            this.删除单据DToolStripMenuItem.Enabled = flag;
        }

        /// <summary>
        /// Worked values: with CanWrite true, flag false gives true &amp; (true ^ false) = true, so
        /// writing is allowed; flag true gives true &amp; false = false. With CanWrite false the
        /// result is false either way.
        /// </summary>
        public void SetAuditStatus(bool flag)
        {
            // Write controls are enabled only when the user can write and flag is false. CanWrite
            // & (CanWrite ^ flag) is true only in that case.
            this.AuthorityWrite(this.authority.CanWrite & (this.authority.CanWrite ^ flag));
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_menu1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Opens the menu with its top edge at the button's bottom edge, offset by one
                // pixel so it overlaps the border and reads as attached to the button.
                this.menu1.Show(this.btn_menu1, new Point(0, this.btn_menu1.Height - 1));
            }
        }

        private void btn_menu2_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.menu2.Show(this.btn_menu2, new Point(0, this.btn_menu2.Height - 1));
            }
        }

        private void btn_return_Click(object sender, EventArgs e)
        {
            // Puts this form behind the others instead of closing it, so its loaded data stays in
            // place.
            base.SendToBack();
        }

        /// <summary>
        /// Walks the control tree depth first. Controls that are not IDisable keep whatever Enabled
        /// state they already had, and only their children are searched.
        /// </summary>
        public void DisableControl(Control control)
        {
            // Recurses only into containers that are not IDisable themselves. A disabled IDisable
            // container is not searched further.
            foreach (Control control2 in control.Controls)
            {
                if (control2 is IDisable)
                {
                    control2.Enabled = false;
                }
                else if (control2.Controls.Count > 0)
                {
                    this.DisableControl(control2);
                }
            }
        }

        public void SetAuthority()
        {
            // Everything marked IDisable is turned off first, and the permission checks below turn
            // back on only what is granted. Reversing this order would undo the grants.
            foreach (Control control in base.Controls)
            {
                this.DisableControl(control);
            }
            // Locked is set here and none of the permission branches below clears it, so both
            // grids stay read-only whatever the user is granted.
            this.grid1.CanCopy = false;
            this.grid1.Locked = true;
            this.grid2.CanCopy = false;
            this.grid2.Locked = true;
            this.导出EToolStripMenuItem.Enabled = false;
            this.打印PToolStripMenuItem.Enabled = false;
            this.查看单据VToolStripMenuItem.Enabled = false;
            this.布局LToolStripMenuItem.Enabled = false;
            this.反向审核KToolStripMenuItem.Enabled = false;
            // Close, return and the two menu buttons stay usable for every user, even without any
            // permission.
            this.btn_close.Enabled = true;
            this.btn_return.Enabled = true;
            this.btn_menu1.Enabled = true;
            this.btn_menu2.Enabled = true;
            // The permission record is looked up by this screen's fixed name, not by the form's
            // type.
            this.authority = AuthorityManage.GetOPAuthority("应付款总账");
            // With no permission record, the screen stays read-locked and copying, export and
            // print stay disabled.
            if (this.authority == null)
            {
                return;
            }
            if (this.authority.CanRead)
            {
                this.AuthorityRead();
            }
            if (this.authority.CanWrite)
            {
                this.AuthorityWrite(true);
            }
            if (this.authority.CanCopy)
            {
                this.AuthorityCopy();
            }
            if (this.authority.CanAudit)
            {
                this.AuthorityAudit();
            }
            if (this.authority.CanReAudit)
            {
                this.AuthorityReAudit();
            }
            if (this.authority.CanLayout)
            {
                this.AuthorityLayout();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handlers are attached here rather than in the constructor, and Load runs once, so each
        /// handler is attached once. Calling AddControlEvent again would attach every handler a
        /// second time.
        /// </summary>
        private void frm_应付款总账_Load(object sender, EventArgs e)
        {
            this.AddControlEvent();
            this.SetAuthority();
            this.LoadDataTable();
        }

        /// <summary>
        /// The result is the prefix from stringDjNum followed by the padded id.
        /// grid2_MouseDoubleClick reverses this to get the id back from the displayed text.
        /// </summary>
        public string GetDjNum(string n)
        {
            // Pads the id with leading zeros to Const.djNumLenght. With a length of 6, "42"
            // becomes "000042". PadLeft never shortens, so longer ids are kept whole.
            n = n.PadLeft(Const.djNumLenght, '0');
            return (this.stringDjNum + n);
        }

        /// <summary>
        /// Starts at column 1, so the row-number column 0 keeps its width. With ExtendLastCol set,
        /// the last column still stretches to fill the leftover space.
        /// </summary>
        private void GridAutoWidth(Grid grid)
        {
            for (int i = 1; i < grid.Cols; i++)
            {
                grid.Column(i).AutoFit();
            }
        }

        private void grid1_LeaveCell(object Sender, Grid.LeaveCellEventArgs e)
        {
            // Reloads only when the selection moves to a different row. Row 0 is the header.
            if ((e.NewRow != e.Row) && (e.NewRow > 0))
            {
                decimal num2;
                decimal num3;
                int num;
                string text = this.grid1.Cell(e.NewRow, 1).Text;
                // Column 1 holds the supplier id. The totals row and blank rows have no number
                // there, so selecting them clears the detail grid down to its header.
                if (!int.TryParse(text, out num))
                {
                    this.grid2.Rows = 1;
                }
                else
                {
                    decimal num4 = new decimal(0);
                    // Turning off redraw while rows are added avoids one repaint per receipt. It
                    // is turned back on after the loop and followed by an explicit Refresh.
                    this.grid2.AutoRedraw = false;
                    // Grows one row per receipt, so row r is always the r-th record read.
                    this.grid2.Rows = 1;
                    int row = 1;
                    // The amount column holds the full receipt amount and the paid column holds
                    // what has been paid so far. As in the totals, only executed or opening receipts
                    // are listed. Rows come in date order because the running balance depends on
                    // that order.
                    Stt.cmd.CommandText = "select fsrq,id,ywje,wcje,null from cgrkdhzb where wcje<ywje and dwid = @sn and (djzt=4 or fsrq = 0) order by fsrq asc";
                    // The supplier id is bound as a parameter, not pasted into the SQL text.
                    Stt.cmd.Parameters.AddWithValue("@sn", num);
                    // Stt.reader is shared by the whole program and has to be closed before the
                    // shared command runs again. That happens once the loop ends.
                    Stt.reader = Stt.cmd.ExecuteReader();
                    while (Stt.reader.Read())
                    {
                        this.grid2.Rows++;
                        // fsrq is stored as DateTime ticks, not as a formatted date.
                        this.grid2.Cell(row, 1).Text = new DateTime(Convert.ToInt64(Stt.reader.GetValue(0))).ToShortDateString();
                        // Shows the receipt id as a document number such as prefix + "000042",
                        // which is the text the double-click handler later parses.
                        this.grid2.Cell(row, 2).Text = this.GetDjNum(Convert.ToString(Stt.reader.GetValue(1)));
                        // A value that will not convert to decimal, such as NULL, counts as zero
                        // and does not stop the row from loading.
                        try
                        {
                            num2 = Convert.ToDecimal(Stt.reader.GetValue(2));
                        }
                        catch
                        {
                            num2 = new decimal(0);
                        }
                        try
                        {
                            num3 = Convert.ToDecimal(Stt.reader.GetValue(3));
                        }
                        catch
                        {
                            num3 = new decimal(0);
                        }
                        // Running balance across this supplier's rows. For example, a receipt of
                        // 100 with 30 paid and then a receipt of 50 with none paid shows 70, then
                        // 120.
                        num4 += num2 - num3;
                        // The raw decimal text goes into the cell, and the column's currency mask
                        // with two decimals sets how it is displayed.
                        this.grid2.Cell(row, 3).Text = num2.ToString();
                        // The paid cell is filled, in red, only when something has been paid.
                        // Unpaid receipts leave it blank.
                        if (num3 > new decimal(0))
                        {
                            this.grid2.Cell(row, 4).Text = num3.ToString();
                            this.grid2.Cell(row, 4).ForeColor = Color.Red;
                        }
                        this.grid2.Cell(row, 5).Text = num4.ToString();
                        row++;
                    }
                    // Widths are recalculated after each reload because document numbers and
                    // amounts change length from one supplier to the next.
                    this.GridAutoWidth(this.grid2);
                    this.grid2.AutoRedraw = true;
                    this.grid2.Refresh();
                    Stt.reader.Close();
                }
            }
        }

        /// <summary>
        /// Runs for every cell of grid1. The row test uses Rows, so it always targets whichever row
        /// is currently last, even after rows are added.
        /// </summary>
        private void grid1_OwnerDrawCell(object Sender, Grid.OwnerDrawCellEventArgs e)
        {
            // Paints only the last row, which is the totals row. Column 2 is left blank.
            if ((e.Row + 1) == this.grid1.Rows)
            {
                Rectangle bounds = e.Bounds;
                // Moves the text down 2 pixels and grows the box by 2 pixels above and below, so
                // it sits lower in the cell. The background fill still uses the original bounds.
                bounds.Offset(0, 2);
                bounds.Inflate(0, 2);
                // Fills the whole cell with the control color so the totals row looks like a fixed
                // row and not a data row.
                e.Graphics.FillRectangle(SystemBrushes.Control, e.Bounds);
                if (e.Col == 1)
                {
                    e.Graphics.DrawString("合计：", Control.DefaultFont, Brushes.Blue, bounds, this.stringFormat);
                }
                else if (e.Col == 3)
                {
                    // N2 gives two decimals and group separators, so a total of 1234.5 is drawn as
                    // "1,234.50". The separator characters follow the current culture.
                    e.Graphics.DrawString(string.Format("{0:N2}", this.bqzjyfk), Control.DefaultFont, Brushes.Blue, bounds, this.stringFormat);
                }
                else if (e.Col == 4)
                {
                    e.Graphics.DrawString(string.Format("{0:N2}", this.bqyfk), Control.DefaultFont, Brushes.Blue, bounds, this.stringFormat);
                }
                else if (e.Col == 5)
                {
                    e.Graphics.DrawString(string.Format("{0:N2}", this.qmyfk), Control.DefaultFont, Brushes.Blue, bounds, this.stringFormat);
                }
            }
            e.Handled = false;
        }

        /// <summary>
        /// MouseRow below 1 means the header or no row at all, and a double-click there does
        /// nothing.
        /// </summary>
        private void grid2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int id;
            if (1 <= this.grid2.MouseRow)
            {
                try
                {
                    // Drops the first two characters of the document number and parses the rest as
                    // the receipt id. This only works while the prefix from GetDjNum is two
                    // characters long. Any text that will not parse makes the click do nothing.
                    id = Convert.ToInt32(this.grid2.Cell(this.grid2.MouseRow, 2).Text.Substring(2));
                }
                catch
                {
                    return;
                }
                // Reuses an open receipt window for this id and opens a new one only when none is
                // found.
                if (!Ins.BringMdiFormToFront(FormEnum.pic采购入库单, id))
                {
                    // The new form is shown first and then given the id to load, so its own Load
                    // logic has run before the receipt data arrives.
                    frm_picPurchaseInStock frm_picPurchaseInStock = new frm_picPurchaseInStock();
                    frm_picPurchaseInStock.Show();
                    frm_picPurchaseInStock.LoadDataTable(id);
                }
            }
        }

        /// <summary>
        /// Lays out grid1 in the top pane and grid2 in the bottom pane of splitContainer1, with the
        /// button column in the fixed right panel of splitContainer2. Of the buttons, only close
        /// and return are visible, and the Cols of 13 set here for each grid is replaced in the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frm_应付款总账));
            this.grid2 = new ExcelPlus.UserControls.MyGrid();
            this.splitContainer1 = new MySplitContainer();
            this.grid1 = new ExcelPlus.UserControls.MyGrid();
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
            base.SuspendLayout();
            this.grid2.AllowUserResizing = ResizeEnum.Both;
            this.grid2.BoldFixedCell = false;
            this.grid2.CheckedImage = (Bitmap) resources.GetObject("grid2.CheckedImage");
            this.grid2.Cols = 13;
            this.grid2.DefaultFont = new Font("宋体", 9f);
            this.grid2.DisplayFocusRect = false;
            this.grid2.DisplayRowArrow = true;
            this.grid2.DisplayRowNumber = true;
            this.grid2.Dock = DockStyle.Fill;
            this.grid2.DrawMode = DrawModeEnum.OwnerDraw;
            this.grid2.ExtendLastCol = true;
            this.grid2.FixedRowColStyle = FixedRowColStyleEnum.Flat;
            this.grid2.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.grid2.GridColor = Color.FromArgb(0xc0, 0xc0, 0xc0);
            this.grid2.Location = new Point(0, 0);
            this.grid2.Name = "grid2";
            this.grid2.OpCount = 0;
            this.grid2.OpCountSaved = 0;
            this.grid2.SelectedRows = (List<int>) resources.GetObject("grid2.SelectedRows");
            this.grid2.ShowResizeTip = true;
            this.grid2.Size = new Size(900, 0x137);
            this.grid2.TabIndex = 0;
            this.grid2.UncheckedImage = (Bitmap) resources.GetObject("grid2.UncheckedImage");
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.grid1);
            this.splitContainer1.Panel1.RightToLeft = RightToLeft.No;
            this.splitContainer1.Panel2.Controls.Add(this.grid2);
            this.splitContainer1.Panel2.RightToLeft = RightToLeft.No;
            this.splitContainer1.Size = new Size(900, 0x275);
            this.splitContainer1.SplitterDistance = 0x13a;
            this.splitContainer1.TabIndex = 0;
            this.grid1.AllowUserResizing = ResizeEnum.Both;
            this.grid1.BoldFixedCell = false;
            this.grid1.CheckedImage = (Bitmap) resources.GetObject("grid1.CheckedImage");
            this.grid1.Cols = 13;
            this.grid1.DefaultFont = new Font("宋体", 9f);
            this.grid1.DisplayFocusRect = false;
            this.grid1.DisplayRowArrow = true;
            this.grid1.DisplayRowNumber = true;
            this.grid1.Dock = DockStyle.Fill;
            this.grid1.DrawMode = DrawModeEnum.OwnerDraw;
            this.grid1.ExtendLastCol = true;
            this.grid1.FixedRowColStyle = FixedRowColStyleEnum.Flat;
            this.grid1.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.grid1.GridColor = Color.FromArgb(0xc0, 0xc0, 0xc0);
            this.grid1.Location = new Point(0, 0);
            this.grid1.Name = "grid1";
            this.grid1.OpCount = 0;
            this.grid1.OpCountSaved = 0;
            this.grid1.SelectedRows = (List<int>) resources.GetObject("grid1.SelectedRows");
            this.grid1.ShowResizeTip = true;
            this.grid1.Size = new Size(900, 0x13a);
            this.grid1.TabIndex = 1;
            this.grid1.UncheckedImage = (Bitmap) resources.GetObject("grid1.UncheckedImage");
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
            this.splitContainer2.Size = new Size(0x426, 0x275);
            this.splitContainer2.SplitterDistance = 900;
            this.splitContainer2.TabIndex = 3;
            this.btn_menu2.BackgroundImageLayout = ImageLayout.None;
            this.btn_menu2.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_menu2.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btn_menu2.Image = ExcelPlus.Properties.Resources.更多;
            this.btn_menu2.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_menu2.Location = new Point(1, 0x1b4);
            this.btn_menu2.Name = "btn_menu2";
            this.btn_menu2.Size = new Size(0x9c, 0x38);
            this.btn_menu2.TabIndex = 0x1b;
            this.btn_menu2.Text = "更多(M)   ";
            this.btn_menu2.TextAlign = ContentAlignment.MiddleRight;
            this.btn_menu2.UseVisualStyleBackColor = true;
            this.btn_menu2.Visible = false;
            this.btn_menu1.BackgroundImageLayout = ImageLayout.None;
            this.btn_menu1.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_menu1.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btn_menu1.Image = ExcelPlus.Properties.Resources.常规;
            this.btn_menu1.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_menu1.Location = new Point(1, 0x74);
            this.btn_menu1.Name = "btn_menu1";
            this.btn_menu1.Size = new Size(0x9c, 0x38);
            this.btn_menu1.TabIndex = 0x1a;
            this.btn_menu1.Text = "常规(U)   ";
            this.btn_menu1.TextAlign = ContentAlignment.MiddleRight;
            this.btn_menu1.UseVisualStyleBackColor = true;
            this.btn_menu1.Visible = false;
            this.btn_next.BackgroundImageLayout = ImageLayout.None;
            this.btn_next.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_next.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btn_next.Image = ExcelPlus.Properties.Resources.后单;
            this.btn_next.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_next.Location = new Point(1, 0x109);
            this.btn_next.Name = "btn_next";
            this.btn_next.Size = new Size(0x9c, 0x38);
            this.btn_next.TabIndex = 0x18;
            this.btn_next.Text = "后单(B)   ";
            this.btn_next.TextAlign = ContentAlignment.MiddleRight;
            this.btn_next.UseVisualStyleBackColor = true;
            this.btn_next.Visible = false;
            this.btn_forward.BackgroundImageLayout = ImageLayout.None;
            this.btn_forward.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_forward.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btn_forward.Image = ExcelPlus.Properties.Resources.前单;
            this.btn_forward.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_forward.Location = new Point(1, 0xd0);
            this.btn_forward.Name = "btn_forward";
            this.btn_forward.Size = new Size(0x9c, 0x38);
            this.btn_forward.TabIndex = 0x17;
            this.btn_forward.Text = "前单(F)   ";
            this.btn_forward.TextAlign = ContentAlignment.MiddleRight;
            this.btn_forward.UseVisualStyleBackColor = true;
            this.btn_forward.Visible = false;
            this.btn_save.BackgroundImageLayout = ImageLayout.None;
            this.btn_save.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_save.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btn_save.Image = ExcelPlus.Properties.Resources.保存;
            this.btn_save.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_save.Location = new Point(1, 0x142);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new Size(0x9c, 0x38);
            this.btn_save.TabIndex = 0x16;
            this.btn_save.Text = "保存(S)   ";
            this.btn_save.TextAlign = ContentAlignment.MiddleRight;
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Visible = false;
            this.btn_audit.BackgroundImageLayout = ImageLayout.None;
            this.btn_audit.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_audit.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btn_audit.Image = ExcelPlus.Properties.Resources.审核;
            this.btn_audit.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_audit.Location = new Point(1, 0x17b);
            this.btn_audit.Name = "btn_audit";
            this.btn_audit.Size = new Size(0x9c, 0x38);
            this.btn_audit.TabIndex = 0x13;
            this.btn_audit.Text = "审核(A)   ";
            this.btn_audit.TextAlign = ContentAlignment.MiddleRight;
            this.btn_audit.UseVisualStyleBackColor = true;
            this.btn_audit.Visible = false;
            this.btn_close.BackgroundImageLayout = ImageLayout.None;
            this.btn_close.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_close.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btn_close.Image = ExcelPlus.Properties.Resources.关闭;
            this.btn_close.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_close.Location = new Point(1, 2);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new Size(0x9c, 0x38);
            this.btn_close.TabIndex = 0x12;
            this.btn_close.Text = "关闭(Q)   ";
            this.btn_close.TextAlign = ContentAlignment.MiddleRight;
            this.btn_close.UseMnemonic = false;
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_return.BackgroundImageLayout = ImageLayout.None;
            this.btn_return.DialogResult = DialogResult.Cancel;
            this.btn_return.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_return.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btn_return.Image = ExcelPlus.Properties.Resources.返回;
            this.btn_return.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_return.Location = new Point(1, 0x3b);
            this.btn_return.Name = "btn_return";
            this.btn_return.Size = new Size(0x9c, 0x38);
            this.btn_return.TabIndex = 11;
            this.btn_return.Text = "返回(R)   ";
            this.btn_return.TextAlign = ContentAlignment.MiddleRight;
            this.btn_return.UseVisualStyleBackColor = true;
            this.导出EToolStripMenuItem.Image = ExcelPlus.Properties.Resources.导出;
            this.导出EToolStripMenuItem.Name = "导出EToolStripMenuItem";
            this.导出EToolStripMenuItem.Size = new Size(0x9e, 0x2e);
            this.导出EToolStripMenuItem.Text = "导出(&E)";
            this.帮助HToolStripMenuItem.Image = ExcelPlus.Properties.Resources.帮助;
            this.帮助HToolStripMenuItem.Name = "帮助HToolStripMenuItem";
            this.帮助HToolStripMenuItem.Size = new Size(0x9e, 0x2e);
            this.帮助HToolStripMenuItem.Text = "帮助(&H)";
            this.导入IToolStripMenuItem.Image = ExcelPlus.Properties.Resources.导入;
            this.导入IToolStripMenuItem.Name = "导入IToolStripMenuItem";
            this.导入IToolStripMenuItem.Size = new Size(0x9e, 0x2e);
            this.导入IToolStripMenuItem.Text = "导入(&I)";
            this.导入IToolStripMenuItem.Visible = false;
            this.menu1.Font = new Font("微软雅黑", 12f);
            this.menu1.ImageScalingSize = new Size(40, 40);
            ToolStripItem[] items = new ToolStripItem[] { this.导入IToolStripMenuItem, this.导出EToolStripMenuItem, this.布局LToolStripMenuItem, this.打印PToolStripMenuItem, this.计算CToolStripMenuItem, this.帮助HToolStripMenuItem };
            this.menu1.Items.AddRange(items);
            this.menu1.Name = "contextMenuStrip2";
            this.menu1.Size = new Size(0x9f, 280);
            this.布局LToolStripMenuItem.Image = ExcelPlus.Properties.Resources.布局;
            this.布局LToolStripMenuItem.Name = "布局LToolStripMenuItem";
            this.布局LToolStripMenuItem.Size = new Size(0x9e, 0x2e);
            this.布局LToolStripMenuItem.Text = "布局(&L)";
            ToolStripItem[] itemArray2 = new ToolStripItem[] { this.打印预览VToolStripMenuItem, this.输出图片OToolStripMenuItem };
            this.打印PToolStripMenuItem.DropDownItems.AddRange(itemArray2);
            this.打印PToolStripMenuItem.Image = ExcelPlus.Properties.Resources.打印;
            this.打印PToolStripMenuItem.Name = "打印PToolStripMenuItem";
            this.打印PToolStripMenuItem.Size = new Size(0x9e, 0x2e);
            this.打印PToolStripMenuItem.Text = "打印(&P)";
            this.打印预览VToolStripMenuItem.Name = "打印预览VToolStripMenuItem";
            this.打印预览VToolStripMenuItem.Size = new Size(0xa7, 0x1a);
            this.打印预览VToolStripMenuItem.Text = "打印预览(&V)";
            this.输出图片OToolStripMenuItem.Name = "输出图片OToolStripMenuItem";
            this.输出图片OToolStripMenuItem.Size = new Size(0xa7, 0x1a);
            this.输出图片OToolStripMenuItem.Text = "输出图片(&O)";
            this.计算CToolStripMenuItem.Image = ExcelPlus.Properties.Resources.计算;
            this.计算CToolStripMenuItem.Name = "计算CToolStripMenuItem";
            this.计算CToolStripMenuItem.Size = new Size(0x9e, 0x2e);
            this.计算CToolStripMenuItem.Text = "计算(&C)";
            this.删除单据DToolStripMenuItem.Image = ExcelPlus.Properties.Resources.删除单据;
            this.删除单据DToolStripMenuItem.Name = "删除单据DToolStripMenuItem";
            this.删除单据DToolStripMenuItem.Size = new Size(0xbe, 0x2e);
            this.删除单据DToolStripMenuItem.Text = "删除单据(&D)";
            this.查看单据VToolStripMenuItem.Image = ExcelPlus.Properties.Resources.查看单据;
            this.查看单据VToolStripMenuItem.Name = "查看单据VToolStripMenuItem";
            this.查看单据VToolStripMenuItem.Size = new Size(0xbe, 0x2e);
            this.查看单据VToolStripMenuItem.Text = "查看单据(&V)";
            this.反向审核KToolStripMenuItem.Image = ExcelPlus.Properties.Resources.反向审核;
            this.反向审核KToolStripMenuItem.Name = "反向审核KToolStripMenuItem";
            this.反向审核KToolStripMenuItem.Size = new Size(0xbe, 0x2e);
            this.反向审核KToolStripMenuItem.Text = "反向审核(&K)";
            this.menu2.Font = new Font("微软雅黑", 12f);
            this.menu2.ImageScalingSize = new Size(40, 40);
            ToolStripItem[] itemArray3 = new ToolStripItem[] { this.添加行AToolStripMenuItem, this.删除行RToolStripMenuItem, this.toolStripMenuItem1, this.反向审核KToolStripMenuItem, this.查看单据VToolStripMenuItem, this.删除单据DToolStripMenuItem };
            this.menu2.Items.AddRange(itemArray3);
            this.menu2.Name = "contextMenuStrip1";
            this.menu2.Size = new Size(0xbf, 0x106);
            this.添加行AToolStripMenuItem.Image = ExcelPlus.Properties.Resources.添加行;
            this.添加行AToolStripMenuItem.Name = "添加行AToolStripMenuItem";
            this.添加行AToolStripMenuItem.Size = new Size(0xbe, 0x2e);
            this.添加行AToolStripMenuItem.Text = "添加行(&A)";
            this.删除行RToolStripMenuItem.Image = ExcelPlus.Properties.Resources.删除行;
            this.删除行RToolStripMenuItem.Name = "删除行RToolStripMenuItem";
            this.删除行RToolStripMenuItem.Size = new Size(0xbe, 0x2e);
            this.删除行RToolStripMenuItem.Text = "删除行(&R)";
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(0xbb, 6);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x426, 0x275);
            base.Controls.Add(this.splitContainer2);
            base.Name = "frm_应付款总账";
            this.Text = "frm_应付款总账";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.menu1.ResumeLayout(false);
            this.menu2.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Rebuilds grid1 from scratch: it reads per-supplier sums inside a transaction, sorts the
        /// rows, then works out the totals the owner-drawn last row shows. The left join keeps
        /// receipts whose supplier has no record in dwhzb, which then show an empty name.
        /// </summary>
        private void LoadDataTable()
        {
            this.grid1.FrozenBottomRows = 1;
            // The read runs inside a transaction on the shared connection, which is committed only
            // after the grid and the totals are filled.
            Stt.trans = Stt.conn.BeginTransaction();
            this.grid1.AutoRedraw = false;
            // Two rows: the header plus the totals row. Each supplier read adds one row, so the
            // last row is always left empty for the owner-drawn totals.
            this.grid1.Rows = 2;
            int row = 1;
            Stt.ClearStringBuider();
            // One row per supplier with columns id, name, amount owed, amount paid and
            // outstanding, in the same order as headNames. The cells are filled by position, so
            // reordering the select shifts the grid columns. Only suppliers with a positive
            // outstanding amount are kept.
            Stt.StringBuilder.Append("select dwid,dwmc,zywje,zwcje, sqje from (select dwid, dwmc,sum(ywje)as zywje,sum(wcje)as zwcje, sum(ywje)-sum(wcje)as sqje from cgrkdhzb left join dwhzb on dwhzb.id = dwid where djzt=4 or fsrq = 0 group by dwid) where sqje>0");
            Stt.cmd.CommandText = Stt.StringBuilder.ToString();
            Stt.reader = Stt.cmd.ExecuteReader();
            while (Stt.reader.Read())
            {
                this.grid1.Rows++;
                for (int i = 0; i < this.headNames.Length; i++)
                {
                    // Every value, money included, is written as text. Sum and the currency mask
                    // work from that text afterwards.
                    this.grid1.Cell(row, i + 1).Text = Convert.ToString(Stt.reader.GetValue(i));
                }
                row++;
            }
            Stt.reader.Close();
            // Lists the suppliers with the largest outstanding amount first.
            this.grid1.Column(5).Sort(SortEnum.Descending);
            // The totals row draws these fields, not cell text. They must be recomputed whenever
            // grid1's rows change.
            this.bqzjyfk = this.grid1.Sum(3);
            this.bqyfk = this.grid1.Sum(4);
            this.qmyfk = this.grid1.Sum(5);
            this.GridAutoWidth(this.grid1);
            this.grid1.AutoRedraw = true;
            this.grid1.Refresh();
            Stt.trans.Commit();
        }

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
        }

        /// <summary>
        /// Reacts only when the double-click lands on the splitter bar. With SplitterDistance 314
        /// and SplitterWidth 4, any Y from 314 to 318 counts, and the top pane then shrinks to its
        /// minimum height.
        /// </summary>
        private void splitContainer1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if ((this.splitContainer1.SplitterDistance <= e.Y) && (e.Y <= (this.splitContainer1.SplitterDistance + this.splitContainer1.SplitterWidth)))
            {
                this.splitContainer1.SplitterDistance = this.splitContainer1.Panel1MinSize;
            }
        }

        /// <summary>
        /// Same test as the horizontal splitter, but on X, because splitContainer2 splits left from
        /// right.
        /// </summary>
        private void splitContainer2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if ((this.splitContainer2.SplitterDistance <= e.X) && (e.X <= (this.splitContainer2.SplitterDistance + this.splitContainer2.SplitterWidth)))
            {
                // Gives the right panel 0xa2, which is 162 pixels. The buttons in it are 0x9c,
                // which is 156 pixels wide.
                this.splitContainer2.SplitterDistance = this.splitContainer2.Width - 0xa2;
            }
        }

        /// <summary>
        /// Wires the grid, button, menu and splitter events in one place. Load calls it once,
        /// before permissions are applied and data is loaded.
        /// </summary>
        public void AddControlEvent()
        {
            this.grid1.LeaveCell += new Grid.LeaveCellEventHandler(this.grid1_LeaveCell);
            ((Control) this.grid2).MouseDoubleClick += new MouseEventHandler(this.grid2_MouseDoubleClick);
            this.btn_close.Click += new EventHandler(this.btn_close_Click);
            this.btn_return.Click += new EventHandler(this.btn_return_Click);
            this.btn_menu1.MouseDown += new MouseEventHandler(this.btn_menu1_MouseDown);
            this.导出EToolStripMenuItem.Click += new EventHandler(this.导出EToolStripMenuItem_Click);
            this.布局LToolStripMenuItem.Click += new EventHandler(this.布局LToolStripMenuItem_Click);
            this.打印预览VToolStripMenuItem.Click += new EventHandler(this.打印预览VToolStripMenuItem_Click);
            this.输出图片OToolStripMenuItem.Click += new EventHandler(this.输出图片OToolStripMenuItem_Click);
            this.计算CToolStripMenuItem.Click += new EventHandler(this.计算CToolStripMenuItem_Click);
            this.帮助HToolStripMenuItem.Click += new EventHandler(this.帮助HToolStripMenuItem_Click);
            this.btn_menu2.MouseDown += new MouseEventHandler(this.btn_menu2_MouseDown);
            this.添加行AToolStripMenuItem.Click += new EventHandler(this.添加行AToolStripMenuItem_Click);
            this.删除行RToolStripMenuItem.Click += new EventHandler(this.删除行RToolStripMenuItem_Click);
            this.反向审核KToolStripMenuItem.Click += new EventHandler(this.反向审核KToolStripMenuItem_Click);
            this.查看单据VToolStripMenuItem.Click += new EventHandler(this.查看单据VToolStripMenuItem_Click);
            this.删除单据DToolStripMenuItem.Click += new EventHandler(this.删除单据DToolStripMenuItem_Click);
            this.splitContainer2.MouseDoubleClick += new MouseEventHandler(this.splitContainer2_MouseDoubleClick);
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

        private void 反向审核KToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 帮助HToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // A missing help file or failed launch is ignored.
                Process.Start("help.chm");
            }
            catch
            {
            }
        }

        private void 删除单据DToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 删除行RToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 添加行AToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 计算CToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // A failure to start the calculator is ignored.
                Process.Start("C://Windows//System32//calc.exe");
            }
            catch
            {
            }
        }

        private void 查看单据VToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
    }
}
