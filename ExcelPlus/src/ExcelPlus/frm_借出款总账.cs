/*
 * Shows money lent to and recovered from each unit, kept in table jkjcb, where negative amounts
 * are lent and positive ones are recovered. The upper grid lists every unit with records in status
 * 4, with its lent, recovered and outstanding totals, and a frozen bottom row painted as a totals
 * line. Moving to another upper row fills the lower grid with that unit's dated records and a
 * running balance; double-clicking a lower row opens the matching 借款借出 form. On Load, handlers are
 * wired, rights applied, then data loaded. All queries share the Stt command, reader and
 * connection, so each reader must be closed before the next query runs.
 */
using Stt = DrameLio.Stt;
using Ins = ExcelPlus.Fun;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using FlexCell;
using System.Data.SQLite;
using System.Collections.Generic;
using ExcelPlus.Properties;
using ExcelPlus.UserControls;

namespace ExcelPlus
{
    public class frm_借出款总账 : BaseForm, IAuthority
    {
        #region 声明
        /// <summary>
        /// Two-letter prefix that GetDjNum puts before a record id; grid2_MouseDoubleClick strips
        /// exactly two characters to get the id back.
        /// </summary>
        private readonly string stringDjNum = "JC";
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
        private const int zFieldCount = 8;
        private const int zForeignKeys = 2;
        #endregion

        #region 初始化窗口
        /// <summary>
        /// Column 0 of each grid is the row-number column, so header i goes to column i + 1 and
        /// grid1 gets 6 columns. The single frozen bottom row on grid1 is the totals row that
        /// grid1_OwnerDrawCell paints.
        /// </summary>
        public frm_借出款总账()
            : base(FormEnum.pic借出款总账)
        {
            InitializeComponent();
            Load += new EventHandler(frm_借出款总账_Load);
            headNames = new string[] { "单位编号", "单位名称", "本期借出金额  ", "本期已收回金额", "期末应收回金额" };
            grid1.Cols = headNames.Length + 1;
            grid1.FrozenBottomRows = 1;
            grid1.DrawMode = DrawModeEnum.OwnerDraw;
            grid1.OwnerDrawCell += new FlexCell.Grid.OwnerDrawCellEventHandler(grid1_OwnerDrawCell);
            // Right-aligned, vertically centred format used only when painting the totals row.
            stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Far;
            stringFormat.LineAlignment = StringAlignment.Center;
            for (int i = 0; i < headNames.Length; i++)
            {
                grid1.Cell(0, i + 1).Text = headNames[i];
            }
            // Columns 3 to 5 hold amounts, so they get right alignment, a decimal mask and 2
            // decimals.
            for (int i = 3; i < 6; i++)
            {
                grid1.Column(i).Alignment = AlignmentEnum.GeneralRight;
                grid1.Column(i).Mask = MaskEnum.DecNumber;
                grid1.Column(i).DecimalLength = 2;
            }

            footNames = new string[] { "发生日期", "业务单据", "借出金额", "收回金额", "累计未收回余额" };
            grid2.Cols = footNames.Length + 1;
            // Only the header row remains until grid1_LeaveCell adds detail rows.
            grid2.Rows = 1;
            for (int i = 0; i < footNames.Length; i++)
            {
                grid2.Cell(0, i + 1).Text = footNames[i];
            }
            for (int i = 3; i < 6; i++)
            {
                grid2.Column(i).Alignment = AlignmentEnum.GeneralRight;
                grid2.Column(i).Mask = MaskEnum.DecNumber;
                grid2.Column(i).DecimalLength = 2;
            }
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.DoubleBuffered = true;       // 双缓冲
        }
        /// <summary>
        /// The order matters: handlers and rights are set before LoadDataTable, and SetAuthority
        /// stores the authority that SetAuditStatus reads later.
        /// </summary>
        private void frm_借出款总账_Load(object sender, EventArgs e)
        {
            AddControlEvent();
            SetAuthority();
            LoadDataTable();
        }
        #endregion

        #region 权限
        private Authority authority;
        /// <summary>
        /// Walks the control tree and disables each IDisable control. An IDisable container is
        /// disabled as a whole and its children are not visited.
        /// </summary>
        public void DisableControl(Control control)
        {
            foreach (Control c in control.Controls)
            {
                if (c is IDisable)
                    c.Enabled = false;
                else
                    if (c.Controls.Count > 0)
                        DisableControl(c);
            }
        }
        /// <summary>
        /// First closes everything: IDisable controls, grid copying and editing, and the gated menu
        /// items. Then it reopens close, return and the two menu buttons, and grants one group of
        /// controls per authority flag. With no authority record, only those four buttons stay
        /// usable.
        /// </summary>
        public void SetAuthority()
        {
            foreach (Control control in Controls)
            {
                DisableControl(control);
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

            btn_close.Enabled = true;
            btn_return.Enabled = true;
            btn_menu1.Enabled = true;
            btn_menu2.Enabled = true;

            authority = AuthorityManage.GetOPAuthority("借出款总账");
            if (authority == null)
                return;
            if (authority.CanRead)
                AuthorityRead();
            if (authority.CanWrite)
                AuthorityWrite(true);
            if (authority.CanCopy)
                AuthorityCopy();
            if (authority.CanAudit)
                AuthorityAudit();
            if (authority.CanReAudit)
                AuthorityReAudit();
            if (authority.CanLayout)
                AuthorityLayout();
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
        /// Write controls stay enabled only when the user can write and flag is false. For example,
        /// CanWrite true and flag true gives true &amp;&amp; false = false. Needs SetAuthority to
        /// have run first, since it reads the authority field.
        /// </summary>
        public void SetAuditStatus(bool flag)
        {
            AuthorityWrite(authority.CanWrite && (authority.CanWrite ^ flag));
        }



        #endregion

        #region 添加trigger
        public void AddControlEvent()
        {
            grid1.LeaveCell += new FlexCell.Grid.LeaveCellEventHandler(grid1_LeaveCell);
            grid2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(grid2_MouseDoubleClick);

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

            splitContainer2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(splitContainer2_MouseDoubleClick);
        }
        /// <summary>
        /// Runs only when focus moves to a different data row, not to the header. The totals row
        /// has no unit number, so TryParse leaves ID at 0 and the query runs for unit 0.
        /// </summary>
        private void grid1_LeaveCell(object Sender, FlexCell.Grid.LeaveCellEventArgs e)
        {
            if (e.NewRow != e.Row && e.NewRow > 0)
            {
                decimal n, total;
                string id = grid1.Cell(e.NewRow, 1).Text;
                int ID;
                int.TryParse(id, out ID);
                // Redraw is paused while rows are rebuilt from the header-only state, then
                // restored and refreshed.
                grid2.AutoRedraw = false;
                grid2.Rows = 1;
                int i = 1;
                // Records are read oldest first, so column 5 is a running balance. For amounts
                // -500 then +200: row 1 shows lent 500 and balance 500; row 2 shows recovered 200
                // in green and balance 300.
                Stt.cmd.CommandText = "select fsrq,id,je from jkjcb where dwid = @sn and djzt =4 order by fsrq asc";
                Stt.cmd.Parameters.AddWithValue("@sn", ID);
                Stt.reader = Stt.cmd.ExecuteReader();
                for (total = 0; Stt.reader.Read(); i++)
                {
                    grid2.Rows += 1;
                    // fsrq is read as a tick count for DateTime.
                    grid2.Cell(i, 1).Text = new DateTime(Convert.ToInt64(Stt.reader.GetValue(0))).ToShortDateString();
                    grid2.Cell(i, 2).Text = GetDjNum(Convert.ToString(Stt.reader.GetValue(1)));
                    // An amount that can't be converted counts as 0. It adds nothing to the total
                    // and fills neither amount column, but the row still shows the balance.
                    try
                    {
                        n = Convert.ToDecimal(Stt.reader.GetValue(2));
                    }
                    catch
                    {
                        n = 0;
                    }
                    total += n;
                    if (n > 0)
                    {
                        grid2.Cell(i, 4).Text = n.ToString();
                        grid2.Cell(i, 4).ForeColor = Color.Green;
                    }
                    else if (n < 0)
                        grid2.Cell(i, 3).Text = (-n).ToString();
                    grid2.Cell(i, 5).Text = (-total).ToString();
                }
                GridAutoWidth(grid2);
                grid2.AutoRedraw = true;
                grid2.Refresh();
                // The reader is closed last; the shared command can't run another query while it
                // is open.
                Stt.reader.Close();
            }
        }
        /// <summary>
        /// Clicks on the header row are ignored. The id is the record number after the two-letter
        /// prefix, so an empty or malformed cell makes the conversion throw and the handler does
        /// nothing.
        /// </summary>
        private void grid2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (grid2.MouseRow < 1)
                return;
            int ID;
            try
            {
                ID = Convert.ToInt32(grid2.Cell(grid2.MouseRow, 2).Text.Substring(2));
            }
            catch
            {
                return;
            }
            // An already open form for this id is brought forward; otherwise a new one is shown
            // and then loaded with the id.
            if (!Ins.BringMdiFormToFront(FormEnum.pic借款借出, ID))
            {
                frm_借款借出 lform = new frm_借款借出();
                lform.Show();
                lform.LoadDataTable(ID);
            }
        }
        /// <summary>
        /// Left-pads the id with zeros to Const.djNumLenght and prefixes it. If that length were 6,
        /// "42" would give "JC000042".
        /// </summary>
        public string GetDjNum(string n)
        {
            n = n.PadLeft(Const.djNumLenght, '0');
            return stringDjNum + n;
        }
        /// <summary>
        /// A double-click that lands on the horizontal splitter bar shrinks the top panel to its
        /// minimum size.
        /// </summary>
        private void splitContainer1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (splitContainer1.SplitterDistance <= e.Y && e.Y <= splitContainer1.SplitterDistance + splitContainer1.SplitterWidth)
            {
                splitContainer1.SplitterDistance = splitContainer1.Panel1MinSize;
            }
        }
        /// <summary>
        /// A double-click on the vertical splitter bar resets the right-hand button panel to 162
        /// pixels wide, which fits the 156-pixel buttons.
        /// </summary>
        private void splitContainer2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (splitContainer2.SplitterDistance <= e.X && e.X <= splitContainer2.SplitterDistance + splitContainer2.SplitterWidth)
            {
                splitContainer2.SplitterDistance = splitContainer2.Width - 162;
            }
        }
        private void btn_return_Click(object sender, EventArgs e)
        {
            SendToBack();
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// The menu opens under the button, raised one pixel so it touches the button's lower edge.
        /// Only the left mouse button opens it.
        /// </summary>
        private void btn_menu1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                menu1.Show(btn_menu1, new System.Drawing.Point(0, btn_menu1.Height - 1));
            }
        }
        private void btn_menu2_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                menu2.Show(btn_menu2, new System.Drawing.Point(0, btn_menu2.Height - 1));
            }
        }
        #endregion

        #region 数据操作
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout. splitContainer2 puts the grids on the left and a fixed-width button
        /// column on the right, and splitContainer1 stacks grid1 above grid2. The Cols values set
        /// here are replaced by the constructor, and all buttons except close and return start
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_借出款总账));
            this.grid2 = new ExcelPlus.UserControls.MyGrid();
            this.splitContainer1 = new MySplitContainer();
            this.grid1 = new ExcelPlus.UserControls.MyGrid();
            this.splitContainer2 = new MySplitContainer();
            this.btn_menu2 = new ExcelPlus.MyButton();
            this.btn_menu1 = new ExcelPlus.MyButton();
            this.btn_next = new ExcelPlus.MyButton();
            this.btn_forward = new ExcelPlus.MyButton();
            this.btn_save = new ExcelPlus.MyButton();
            this.btn_audit = new ExcelPlus.MyButton();
            this.btn_close = new ExcelPlus.MyButton();
            this.btn_return = new ExcelPlus.MyButton();
            this.导出EToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.导入IToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.布局LToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打印PToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打印预览VToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.输出图片OToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.计算CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除单据DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.查看单据VToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反向审核KToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.添加行AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除行RToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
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
            this.grid2.AllowUserResizing = FlexCell.ResizeEnum.Both;
            this.grid2.BoldFixedCell = false;
            this.grid2.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid2.CheckedImage")));
            this.grid2.Cols = 13;
            this.grid2.DefaultFont = new System.Drawing.Font("宋体", 9F);
            this.grid2.DisplayFocusRect = false;
            this.grid2.DisplayRowArrow = true;
            this.grid2.DisplayRowNumber = true;
            this.grid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid2.DrawMode = FlexCell.DrawModeEnum.OwnerDraw;
            this.grid2.ExtendLastCol = true;
            this.grid2.FixedRowColStyle = FlexCell.FixedRowColStyleEnum.AutoBold;
            this.grid2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grid2.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.grid2.Location = new System.Drawing.Point(0, 0);
            this.grid2.Name = "grid2";
            this.grid2.OpCount = 0;
            this.grid2.OpCountSaved = 0;
            this.grid2.SelectedRows = ((System.Collections.Generic.List<int>)(resources.GetObject("grid2.SelectedRows")));
            this.grid2.ShowResizeTip = true;
            this.grid2.Size = new System.Drawing.Size(900, 311);
            this.grid2.TabIndex = 0;
            this.grid2.UncheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid2.UncheckedImage")));
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.grid1);
            this.splitContainer1.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.grid2);
            this.splitContainer1.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainer1.Size = new System.Drawing.Size(900, 629);
            this.splitContainer1.SplitterDistance = 314;
            this.splitContainer1.TabIndex = 0;
            // 
            // grid1
            // 
            this.grid1.AllowUserResizing = FlexCell.ResizeEnum.Both;
            this.grid1.BoldFixedCell = false;
            this.grid1.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid1.CheckedImage")));
            this.grid1.Cols = 13;
            this.grid1.DefaultFont = new System.Drawing.Font("宋体", 9F);
            this.grid1.DisplayFocusRect = false;
            this.grid1.DisplayRowArrow = true;
            this.grid1.DisplayRowNumber = true;
            this.grid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid1.DrawMode = FlexCell.DrawModeEnum.OwnerDraw;
            this.grid1.ExtendLastCol = true;
            this.grid1.FixedRowColStyle = FlexCell.FixedRowColStyleEnum.AutoBold;
            this.grid1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grid1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.grid1.Location = new System.Drawing.Point(0, 0);
            this.grid1.Name = "grid1";
            this.grid1.OpCount = 0;
            this.grid1.OpCountSaved = 0;
            this.grid1.SelectedRows = ((System.Collections.Generic.List<int>)(resources.GetObject("grid1.SelectedRows")));
            this.grid1.ShowResizeTip = true;
            this.grid1.Size = new System.Drawing.Size(900, 314);
            this.grid1.TabIndex = 1;
            this.grid1.UncheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid1.UncheckedImage")));
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer1);
            this.splitContainer2.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.btn_menu2);
            this.splitContainer2.Panel2.Controls.Add(this.btn_menu1);
            this.splitContainer2.Panel2.Controls.Add(this.btn_next);
            this.splitContainer2.Panel2.Controls.Add(this.btn_forward);
            this.splitContainer2.Panel2.Controls.Add(this.btn_save);
            this.splitContainer2.Panel2.Controls.Add(this.btn_audit);
            this.splitContainer2.Panel2.Controls.Add(this.btn_close);
            this.splitContainer2.Panel2.Controls.Add(this.btn_return);
            this.splitContainer2.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainer2.Size = new System.Drawing.Size(1062, 629);
            this.splitContainer2.SplitterDistance = 900;
            this.splitContainer2.TabIndex = 3;
            // 
            // btn_menu2
            // 
            this.btn_menu2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn_menu2.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btn_menu2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_menu2.Image = global::ExcelPlus.Properties.Resources.更多;
            this.btn_menu2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_menu2.Location = new System.Drawing.Point(1, 436);
            this.btn_menu2.Name = "btn_menu2";
            this.btn_menu2.Size = new System.Drawing.Size(156, 56);
            this.btn_menu2.TabIndex = 27;
            this.btn_menu2.Text = "更多(M)   ";
            this.btn_menu2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_menu2.UseVisualStyleBackColor = true;
            this.btn_menu2.Visible = false;
            // 
            // btn_menu1
            // 
            this.btn_menu1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn_menu1.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btn_menu1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_menu1.Image = global::ExcelPlus.Properties.Resources.常规;
            this.btn_menu1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_menu1.Location = new System.Drawing.Point(1, 116);
            this.btn_menu1.Name = "btn_menu1";
            this.btn_menu1.Size = new System.Drawing.Size(156, 56);
            this.btn_menu1.TabIndex = 26;
            this.btn_menu1.Text = "常规(U)   ";
            this.btn_menu1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_menu1.UseVisualStyleBackColor = true;
            this.btn_menu1.Visible = false;
            // 
            // btn_next
            // 
            this.btn_next.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn_next.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btn_next.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_next.Image = global::ExcelPlus.Properties.Resources.后单;
            this.btn_next.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_next.Location = new System.Drawing.Point(1, 265);
            this.btn_next.Name = "btn_next";
            this.btn_next.Size = new System.Drawing.Size(156, 56);
            this.btn_next.TabIndex = 24;
            this.btn_next.Text = "后单(B)   ";
            this.btn_next.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_next.UseVisualStyleBackColor = true;
            this.btn_next.Visible = false;
            // 
            // btn_forward
            // 
            this.btn_forward.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn_forward.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btn_forward.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_forward.Image = global::ExcelPlus.Properties.Resources.前单;
            this.btn_forward.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_forward.Location = new System.Drawing.Point(1, 208);
            this.btn_forward.Name = "btn_forward";
            this.btn_forward.Size = new System.Drawing.Size(156, 56);
            this.btn_forward.TabIndex = 23;
            this.btn_forward.Text = "前单(F)   ";
            this.btn_forward.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_forward.UseVisualStyleBackColor = true;
            this.btn_forward.Visible = false;
            // 
            // btn_save
            // 
            this.btn_save.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn_save.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btn_save.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_save.Image = global::ExcelPlus.Properties.Resources.保存;
            this.btn_save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_save.Location = new System.Drawing.Point(1, 322);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(156, 56);
            this.btn_save.TabIndex = 22;
            this.btn_save.Text = "保存(S)   ";
            this.btn_save.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Visible = false;
            // 
            // btn_audit
            // 
            this.btn_audit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn_audit.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btn_audit.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_audit.Image = global::ExcelPlus.Properties.Resources.审核;
            this.btn_audit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_audit.Location = new System.Drawing.Point(1, 379);
            this.btn_audit.Name = "btn_audit";
            this.btn_audit.Size = new System.Drawing.Size(156, 56);
            this.btn_audit.TabIndex = 19;
            this.btn_audit.Text = "审核(A)   ";
            this.btn_audit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_audit.UseVisualStyleBackColor = true;
            this.btn_audit.Visible = false;
            // 
            // btn_close
            // 
            this.btn_close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn_close.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btn_close.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_close.Image = global::ExcelPlus.Properties.Resources.关闭;
            this.btn_close.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_close.Location = new System.Drawing.Point(1, 2);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(156, 56);
            this.btn_close.TabIndex = 18;
            this.btn_close.Text = "关闭(Q)   ";
            this.btn_close.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_close.UseMnemonic = false;
            this.btn_close.UseVisualStyleBackColor = true;
            // 
            // btn_return
            // 
            this.btn_return.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn_return.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_return.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btn_return.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_return.Image = global::ExcelPlus.Properties.Resources.返回;
            this.btn_return.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_return.Location = new System.Drawing.Point(1, 59);
            this.btn_return.Name = "btn_return";
            this.btn_return.Size = new System.Drawing.Size(156, 56);
            this.btn_return.TabIndex = 11;
            this.btn_return.Text = "返回(R)   ";
            this.btn_return.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_return.UseVisualStyleBackColor = true;
            // 
            // 导出EToolStripMenuItem
            // 
            this.导出EToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.导出;
            this.导出EToolStripMenuItem.Name = "导出EToolStripMenuItem";
            this.导出EToolStripMenuItem.Size = new System.Drawing.Size(158, 46);
            this.导出EToolStripMenuItem.Text = "导出(&E)";
            // 
            // 帮助HToolStripMenuItem
            // 
            this.帮助HToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.帮助;
            this.帮助HToolStripMenuItem.Name = "帮助HToolStripMenuItem";
            this.帮助HToolStripMenuItem.Size = new System.Drawing.Size(158, 46);
            this.帮助HToolStripMenuItem.Text = "帮助(&H)";
            // 
            // 导入IToolStripMenuItem
            // 
            this.导入IToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.导入;
            this.导入IToolStripMenuItem.Name = "导入IToolStripMenuItem";
            this.导入IToolStripMenuItem.Size = new System.Drawing.Size(158, 46);
            this.导入IToolStripMenuItem.Text = "导入(&I)";
            this.导入IToolStripMenuItem.Visible = false;
            // 
            // menu1
            // 
            this.menu1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.menu1.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.menu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.导入IToolStripMenuItem,
            this.导出EToolStripMenuItem,
            this.布局LToolStripMenuItem,
            this.打印PToolStripMenuItem,
            this.计算CToolStripMenuItem,
            this.帮助HToolStripMenuItem});
            this.menu1.Name = "contextMenuStrip2";
            this.menu1.Size = new System.Drawing.Size(159, 280);
            // 
            // 布局LToolStripMenuItem
            // 
            this.布局LToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.布局;
            this.布局LToolStripMenuItem.Name = "布局LToolStripMenuItem";
            this.布局LToolStripMenuItem.Size = new System.Drawing.Size(158, 46);
            this.布局LToolStripMenuItem.Text = "布局(&L)";
            // 
            // 打印PToolStripMenuItem
            // 
            this.打印PToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.打印预览VToolStripMenuItem,
            this.输出图片OToolStripMenuItem});
            this.打印PToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.打印;
            this.打印PToolStripMenuItem.Name = "打印PToolStripMenuItem";
            this.打印PToolStripMenuItem.Size = new System.Drawing.Size(158, 46);
            this.打印PToolStripMenuItem.Text = "打印(&P)";
            // 
            // 打印预览VToolStripMenuItem
            // 
            this.打印预览VToolStripMenuItem.Name = "打印预览VToolStripMenuItem";
            this.打印预览VToolStripMenuItem.Size = new System.Drawing.Size(167, 26);
            this.打印预览VToolStripMenuItem.Text = "打印预览(&V)";
            // 
            // 输出图片OToolStripMenuItem
            // 
            this.输出图片OToolStripMenuItem.Name = "输出图片OToolStripMenuItem";
            this.输出图片OToolStripMenuItem.Size = new System.Drawing.Size(167, 26);
            this.输出图片OToolStripMenuItem.Text = "输出图片(&O)";
            // 
            // 计算CToolStripMenuItem
            // 
            this.计算CToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.计算;
            this.计算CToolStripMenuItem.Name = "计算CToolStripMenuItem";
            this.计算CToolStripMenuItem.Size = new System.Drawing.Size(158, 46);
            this.计算CToolStripMenuItem.Text = "计算(&C)";
            // 
            // 删除单据DToolStripMenuItem
            // 
            this.删除单据DToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.删除单据;
            this.删除单据DToolStripMenuItem.Name = "删除单据DToolStripMenuItem";
            this.删除单据DToolStripMenuItem.Size = new System.Drawing.Size(190, 46);
            this.删除单据DToolStripMenuItem.Text = "删除单据(&D)";
            // 
            // 查看单据VToolStripMenuItem
            // 
            this.查看单据VToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.查看单据;
            this.查看单据VToolStripMenuItem.Name = "查看单据VToolStripMenuItem";
            this.查看单据VToolStripMenuItem.Size = new System.Drawing.Size(190, 46);
            this.查看单据VToolStripMenuItem.Text = "查看单据(&V)";
            // 
            // 反向审核KToolStripMenuItem
            // 
            this.反向审核KToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.反向审核;
            this.反向审核KToolStripMenuItem.Name = "反向审核KToolStripMenuItem";
            this.反向审核KToolStripMenuItem.Size = new System.Drawing.Size(190, 46);
            this.反向审核KToolStripMenuItem.Text = "反向审核(&K)";
            // 
            // menu2
            // 
            this.menu2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.menu2.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.menu2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.添加行AToolStripMenuItem,
            this.删除行RToolStripMenuItem,
            this.toolStripMenuItem1,
            this.反向审核KToolStripMenuItem,
            this.查看单据VToolStripMenuItem,
            this.删除单据DToolStripMenuItem});
            this.menu2.Name = "contextMenuStrip1";
            this.menu2.Size = new System.Drawing.Size(191, 262);
            // 
            // 添加行AToolStripMenuItem
            // 
            this.添加行AToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.添加行;
            this.添加行AToolStripMenuItem.Name = "添加行AToolStripMenuItem";
            this.添加行AToolStripMenuItem.Size = new System.Drawing.Size(190, 46);
            this.添加行AToolStripMenuItem.Text = "添加行(&A)";
            // 
            // 删除行RToolStripMenuItem
            // 
            this.删除行RToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.删除行;
            this.删除行RToolStripMenuItem.Name = "删除行RToolStripMenuItem";
            this.删除行RToolStripMenuItem.Size = new System.Drawing.Size(190, 46);
            this.删除行RToolStripMenuItem.Text = "删除行(&R)";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(187, 6);
            // 
            // frm_借出款总账
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1062, 629);
            this.Controls.Add(this.splitContainer2);
            this.Name = "frm_借出款总账";
            this.Text = "frm_借出款总账";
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
        string[] headNames;
        string[] footNames;
        private StringFormat stringFormat;
        /// <summary>
        /// Rows is first set to 2: the header plus the frozen totals row. Each unit read adds a row
        /// above the totals row. With 3 units, Rows becomes 5, units fill rows 1 to 3 and row 4
        /// holds the totals. Units are sorted by outstanding amount, largest first.
        /// </summary>
        public void LoadDataTable()
        {
            Stt.trans = Stt.conn.BeginTransaction();
            grid1.AutoRedraw = false;
            grid1.Rows = 2;
            // The two null columns are placeholders that come back as empty text and are filled
            // per unit below. Column 5 is minus the net sum, so the amount still owed is positive.
            Stt.cmd.CommandText = "select dwid,dwhzb.dwmc,null,null,-sum(je) as qmyfk from jkjcb left join dwhzb on dwhzb.id = dwid where djzt=4 group by dwid order by qmyfk desc ";
            Stt.reader = Stt.cmd.ExecuteReader();
            int i = 1;
            while (Stt.reader.Read())
            {
                grid1.Rows += 1;
                for (int j = 0; j < headNames.Length; j++)
                {
                    grid1.Cell(i, j + 1).Text = Convert.ToString(Stt.reader.GetValue(j));
                }
                i++;
            }
            Stt.reader.Close();
            int ID;
            object val;
            // The bound excludes the frozen totals row, so only unit rows are queried.
            for (int j = 1; j < grid1.Rows - grid1.FrozenBottomRows; j++)
            {
                ID = Convert.ToInt32(grid1.Cell(j, 1).Text);
                // Lent amounts are stored as negatives, so the negative-only sum is negated before
                // display. A unit with no such records gets DBNull, and its cell stays empty.
                Stt.cmd.CommandText = "select sum(je) from jkjcb where dwid = @sn and je<0 and djzt = 4";
                Stt.cmd.Parameters.AddWithValue("@sn", ID);
                val = Stt.cmd.ExecuteScalar();
                if (DBNull.Value != val)
                    grid1.Cell(j, 3).Text = Ins.GetSeperateString(-Ins.ToDecimal(val));
                Stt.cmd.CommandText = "select sum(je) from jkjcb where dwid = @sn and je>0 and djzt = 4";
                Stt.cmd.Parameters.AddWithValue("@sn", ID);
                val = Stt.cmd.ExecuteScalar();
                if (DBNull.Value != val)
                    grid1.Cell(j, 4).Text = Ins.GetSeperateString(Ins.ToDecimal(val));
            }
            // The results of grid1.Sum for columns 3 to 5 are kept here for the totals row
            // painter. They stay 0 until this method runs.
            bqzjyfk = grid1.Sum(3);
            bqyfk = grid1.Sum(4);
            qmyfk = grid1.Sum(5);
            GridAutoWidth(grid1);
            grid1.AutoRedraw = true;
            grid1.Refresh();
            // Commits the transaction that was opened at the start of the method.
            Stt.trans.Commit();
        }
        private decimal bqzjyfk;
        private decimal bqyfk;
        private decimal qmyfk;

        /// <summary>
        /// Paints only the last row, which is the totals row. It clears the cell to the control
        /// colour, then draws the label in column 1 and the stored totals in columns 3 to 5 in
        /// blue. Each total is formatted with N2, so 12345.6 is drawn as 12,345.60 under a culture
        /// that groups by comma.
        /// </summary>
        private void grid1_OwnerDrawCell(object Sender, FlexCell.Grid.OwnerDrawCellEventArgs e)
        {
            if (e.Row + 1 == grid1.Rows)
            {
                // The text rectangle is shifted 2 pixels down and grown 2 pixels top and bottom,
                // while the fill uses the original bounds.
                Rectangle r = e.Bounds;
                r.Offset(0, 2);
                r.Inflate(0, 2);
                e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Control, e.Bounds);
                if (e.Col == 1)
                {
                    e.Graphics.DrawString("合计：", DefaultFont, Brushes.Blue, r, stringFormat);
                }
                else if (e.Col == 3)
                {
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
            e.Handled = false;
        }


        /// <summary>
        /// Columns start at 1, so the row-number column keeps its width.
        /// </summary>
        private void GridAutoWidth(FlexCell.Grid grid)
        {
            for (int i = 1; i < grid.Cols; i++)
            {
                grid.Column(i).AutoFit();
            }
        }

        private void 导入IToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        #endregion

        #region 菜单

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

        /// <summary>
        /// If the calculator can't be started, the empty catch leaves the click without effect.
        /// </summary>
        private void 计算CToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("C://Windows//System32//calc.exe");
            }
            catch { }
        }

        private void 帮助HToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The help file is resolved against the working directory; failure to open it is
                // ignored.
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
        #endregion

    }
}
