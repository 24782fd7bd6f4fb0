/*
 * Shows a locked grid of six balance items plus a net figure. On Load, the form attaches its event
 * handlers. It then takes permissions from AuthorityManage, disabling controls and re-enabling
 * some of them. Finally LoadDataTable fills rows 1–6 from scalar SUM queries, run through the
 * shared Stt connection and command inside one transaction. The six amounts are parsed back from
 * the grid text into qcyfk, which grid1_OwnerDrawCell paints in the frozen footer row with a label
 * and the formula. SetAuditStatus relies on the authority field that SetAuthority stores.
 */
using Stt = DrameLio.Stt;
using System;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Resources;
using System.Collections.Generic;

using ExcelPlus.UserControls;

namespace ExcelPlus
{
	/// <summary>
	/// 资产负债表
	/// </summary>
	public class frm_资产负债表 : BaseForm, IAuthority
	{
		/// <summary>
		/// Sets the grid row count: header row 0, six item rows 1–6, and row 7 as the frozen footer
		/// where the net figure is drawn.
		/// </summary>
		private const int zFieldCount = 8;//字段数
		private const int zForeignKeys = 2;//外键数

		private Authority authority;
		private string[] headNames;
		private string[] footNames;
		private System.Drawing.StringFormat stringFormat;
		/// <summary>
		/// Net figure computed at the end of LoadDataTable and read by grid1_OwnerDrawCell when
		/// painting the footer; it stays 0 until the first load.
		/// </summary>
		private decimal qcyfk = 0.0M;//期初余欠款
		private readonly string stringDjNum = "ZC-";

		private System.ComponentModel.IContainer components;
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

		public frm_资产负债表() : base(FormEnum.pic资产负债表)
		{
			InitializeComponent();
					
			Load += new EventHandler(frm_资产负债表_Load);
			
			//初始化表头
			headNames = new string[]{"项目名称","金额","备注"};

			// Four columns: column 0 is the row-number column, and columns 1–3 take the three
			// header names; this replaces the designer's 13 columns.
			grid1.Cols = headNames.Length + 1;
			// Pins the last row (row 7 once LoadDataTable sets 8 rows) at the bottom; that is the
			// row the owner-draw handler paints.
			grid1.FrozenBottomRows = 1;

			//网格自定义绘制模式：给行自动标序添加文本
			grid1.DrawMode = FlexCell.DrawModeEnum.OwnerDraw;
			grid1.OwnerDrawCell += new FlexCell.Grid.OwnerDrawCellEventHandler(grid1_OwnerDrawCell);

			// Right-aligned and vertically centred text, shared by all three footer cells drawn in
			// grid1_OwnerDrawCell.
			stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Far;
			stringFormat.LineAlignment = StringAlignment.Center;

			for (int i = 0;i < headNames.Length; i++)
			{
				grid1.Cell(0,i + 1).Text = headNames[i];//表头
			}

			// The loop runs only for i = 2, so only the amount column gets right alignment, the
			// currency mask and two decimals.
			for (int i = 2; i < 3; i++)
			{
				grid1.Column(i).Alignment = FlexCell.AlignmentEnum.GeneralRight;
				grid1.Column(i).Mask = FlexCell.MaskEnum.Currency;
				grid1.Column(i).DecimalLength = 2;
			}
			
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);//解决闪烁
			this.SetStyle(ControlStyles.UserPaint, true);
            this.DoubleBuffered = true;//双缓冲
		}

		/// <summary>
		/// Order matters: handlers are attached once, permissions then disable and re-enable
		/// controls, and only then is data queried.
		/// </summary>
		private void frm_资产负债表_Load(object sender, EventArgs e)
		{
			AddControlEvent();
			SetAuthority();
			LoadDataTable();
		}
		
		/// <summary>
		/// 递归禁用
		/// </summary>
		/// <param name="control"></param>
		public void DisableControl(Control control) 
		{
			// A control implementing IDisable is disabled and not descended into; any other
			// control with children is searched recursively, so a leaf without IDisable keeps its
			// state.
			foreach (Control control2 in control.Controls)
			{
				if (control2 is IDisable)
				{
					control2.Enabled = false;
				}
				else if (control2.Controls.Count > 0) 
				{
					DisableControl(control2);
				}
			}
		}

		public void SetAuthority()
		{	
			foreach (Control control in Controls)
			{
				DisableControl(control);
			}
			// Everything starts locked; the lines below re-enable only close, return and the two
			// menu buttons, so the form can still be left without permissions. The menu buttons
			// are hidden by the designer, so enabling them does not show them.
			grid1.CanCopy = false; 				//网格不能复制
			grid1.Locked = true;
			导出EToolStripMenuItem.Enabled = false; 	//导出文档
			打印PToolStripMenuItem.Enabled = false; 	//打印
			查看单据VToolStripMenuItem.Enabled = false;
			布局LToolStripMenuItem.Enabled = false;
			反向审核KToolStripMenuItem.Enabled = false;
			btn_close.Enabled = true;
			btn_return.Enabled = true;
			btn_menu1.Enabled = true;
			btn_menu2.Enabled = true;
						
			authority = AuthorityManage.GetOPAuthority("资产负债表");
			// With no authority object, only the controls enabled above stay usable.
			if (authority == null)
			{
				
				return;//如果得到的权限为空，则返回程序控制之外情况 
			}
			//读权限
			if (authority.CanRead)
			{
				AuthorityRead();
			}
			//写权限
			if (authority.CanWrite)
			{
				AuthorityWrite(true);
			}
			//复制权限
			if (authority.CanCopy)
			{
				AuthorityCopy();
			}
			//审核权限
			if (authority.CanAudit)
			{
				AuthorityAudit();

			}
			//反审核权限
			if (authority.CanReAudit)
			{
				AuthorityReAudit();
			}
			//布局权限
			if(authority.CanLayout)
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
		/// One flag drives save and the row and document editing items together, so SetAuditStatus
		/// can toggle them all in one call.
		/// </summary>
		private void AuthorityWrite(bool flag)
		{
			//写权限
			btn_save.Enabled = flag;
			添加行AToolStripMenuItem.Enabled = flag; 	//添加行
			删除行RToolStripMenuItem.Enabled = flag;	//删除行
			删除单据DToolStripMenuItem.Enabled = flag; 	//删除单据
		}
		private void AuthorityCopy()
		{
			grid1.CanCopy = true; 				//网格可复制

			导出EToolStripMenuItem.Enabled = true; 	//导出文档
			打印PToolStripMenuItem.Enabled = true; 	//打印
			
		}
		private void AuthorityAudit()
		{
			btn_audit.Enabled = true;//审核按钮
		}
		private void AuthorityReAudit()
		{
			反向审核KToolStripMenuItem.Enabled = true;//反向审核
		}
		private void AuthorityLayout()
		{
			布局LToolStripMenuItem.Enabled = true;//布局
		}
		/// <summary>
		/// 根据审核状态，变更网格读写状态和按钮状态
		/// </summary>
		/// <param name="flag"></param>
		public void SetAuditStatus(bool flag)
		{
			// Editing stays available only when the user can write and the document is not
			// audited; for example CanWrite true and flag true give false. The authority field
			// must already be set, non-null, by SetAuthority.
			AuthorityWrite(authority.CanWrite & !flag);
		}
		/// <summary>
		/// Called once from Load; a second call would attach each handler again, and each would
		/// then run twice per click.
		/// </summary>
		public void AddControlEvent()
		{
			//网格事件
			grid1.DoubleClick += new FlexCell.Grid.DoubleClickEventHandler(grid1_DoubleClick);
			
			btn_close.Click += new EventHandler(btn_close_Click);				//关闭
			btn_return.Click += new EventHandler(btn_return_Click);				//返回
			btn_menu1.MouseDown += new MouseEventHandler(btn_menu1_MouseDown);	//常规
			导出EToolStripMenuItem.Click += new EventHandler(导出EToolStripMenuItem_Click);							//导出
			布局LToolStripMenuItem.Click += new EventHandler(布局LToolStripMenuItem_Click);								//布局
			打印预览VToolStripMenuItem.Click += new EventHandler(打印预览VToolStripMenuItem_Click);						//打印预览
			输出图片OToolStripMenuItem.Click += new EventHandler(输出图片OToolStripMenuItem_Click);							//输出图片
			计算CToolStripMenuItem.Click += new EventHandler(计算CToolStripMenuItem_Click);								//计算
			帮助HToolStripMenuItem.Click += new EventHandler(帮助HToolStripMenuItem_Click);								//帮助
			btn_menu2.MouseDown += new MouseEventHandler(btn_menu2_MouseDown);					//更多
			添加行AToolStripMenuItem.Click += new EventHandler(添加行AToolStripMenuItem_Click);							//添加行
			删除行RToolStripMenuItem.Click += new EventHandler(删除行RToolStripMenuItem_Click);								//删除行
			反向审核KToolStripMenuItem.Click += new EventHandler(反向审核KToolStripMenuItem_Click);//反向审核
			查看单据VToolStripMenuItem.Click += new EventHandler(查看单据VToolStripMenuItem_Click);//查看单据
			删除单据DToolStripMenuItem.Click += new EventHandler(删除单据DToolStripMenuItem_Click);//删除单据
			splitContainer2.MouseDoubleClick += new MouseEventHandler(splitContainer2_MouseDoubleClick);
		}

		private void grid1_DoubleClick(object Sender, EventArgs e) 
		{

		}

		private void splitContainer1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Reacts only when the double-click Y lies on the horizontal splitter bar, from
			// SplitterDistance to SplitterDistance + SplitterWidth, and collapses the top panel to
			// its minimum size.
			if (splitContainer1.SplitterDistance <= e.Y && e.Y <= (splitContainer1.SplitterDistance + splitContainer1.SplitterWidth)) 
			{
				splitContainer1.SplitterDistance = splitContainer1.Panel1MinSize;
			}
		}
		
		private void splitContainer2_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			
			if (splitContainer2.SplitterDistance <= e.X && e.X <= (splitContainer2.SplitterDistance + splitContainer2.SplitterWidth)) 
			{		
				// Leaves 162 pixels for the right-hand button panel. With the designer width of
				// 1062 this gives 900, the designer's own distance, and the 156-wide buttons at x
				// = 1 fit inside.
				splitContainer2.SplitterDistance = splitContainer2.Width - 162;
			}
		}
		
		
		/// <summary>
		/// 返回上一层
		/// </summary>
		private void btn_return_Click(object sender, EventArgs e) 
		{
			// Moves the form behind others in z-order instead of closing it.
			SendToBack();
		}
		
		/// <summary>
		/// 关闭程序
		/// </summary>
		private void btn_close_Click(object sender, EventArgs e) 
		{
			Close();
		}
			
		private void btn_menu1_MouseDown(object sender, MouseEventArgs e)
		{
			
			if(e.Button == MouseButtons.Left)
			{
				// Opens the menu with its top at the button's bottom edge, one pixel up so the two
				// touch.
				menu1.Show(btn_menu1,new Point(0,btn_menu1.Height-1));
				
			}
		}
		
		private void btn_menu2_MouseDown(object sender, MouseEventArgs e)
		{
			
			if(e.Button == MouseButtons.Left)
			{
				menu2.Show(btn_menu2,new Point(0,btn_menu2.Height-1));
				
			}
		}
		/// <summary>
		/// 加载数据表
		/// </summary>
		public void LoadDataTable()
		{
			// Turning redraw off stops the grid repainting on each cell write; it is turned back
			// on and refreshed after the amounts and widths are set.
			grid1.AutoRedraw = false;
			grid1.Rows = zFieldCount;
			grid1.Cell(1,1).Text = "库存成本";
			grid1.Cell(2,1).Text = "现金银行";
			grid1.Cell(3,1).Text = "应收款";
			grid1.Cell(4,1).Text = "应付款";
			grid1.Cell(5,1).Text = "应收借款（借出）";
			grid1.Cell(6,1).Text = "应还借款（借入）";
			
			//事务开始
			Stt.trans = Stt.conn.BeginTransaction();	
			// All six scalar queries run through the shared Stt.cmd inside one transaction on
			// Stt.conn, which is committed at the end of this method.
			Stt.cmd.CommandText = "select sum(je) from spkcb";
			object obj1 = Stt.cmd.ExecuteScalar();
			// SUM over no rows yields NULL, returned as DBNull, so the cell stays empty and later
			// parses as 0.
			if (DBNull.Value != obj1)
			{
				grid1.Cell(1,2).Text = Convert.ToString(obj1);
			}
			Stt.cmd.CommandText = "select sum(zhye) from yhzhb";
			obj1 = Stt.cmd.ExecuteScalar();
			if (DBNull.Value != obj1)
			{
				grid1.Cell(2,2).Text = Convert.ToString(obj1);
			}
			// Rows 3 and 4 show the difference of two column sums, taken over records with djzt =
			// 4 only.
			Stt.cmd.CommandText = "select sum(ywje)-sum(wcje) from xsckdhzb where djzt = 4";
			obj1 = Stt.cmd.ExecuteScalar();
			if (DBNull.Value != obj1)
			{
				grid1.Cell(3,2).Text = Convert.ToString(obj1);
			}
			Stt.cmd.CommandText = "select sum(ywje)-sum(wcje) from cgrkdhzb where djzt = 4";
			obj1 = Stt.cmd.ExecuteScalar();
			if (DBNull.Value != obj1)
			{
				grid1.Cell(4,2).Text = Convert.ToString(obj1);
			}
			// The sum is negated in SQL, so row 5 shows the sign-flipped total; a sum of 10
			// displays -10 and lowers the net figure by 10.
			Stt.cmd.CommandText = "select -sum(je) from jkjcb where djzt = 4";
			obj1 = Stt.cmd.ExecuteScalar();
			if (DBNull.Value != obj1)
			{
				grid1.Cell(5,2).Text = Convert.ToString(obj1);
			}
			Stt.cmd.CommandText = "select sum(je) from jkjrb where djzt = 4";
			obj1 = Stt.cmd.ExecuteScalar();
			if (DBNull.Value != obj1)
			{
				grid1.Cell(6,2).Text = Convert.ToString(obj1);
			}
			decimal qcye1,qcye2,qcye3,qcye4,qcye5,qcye6;
			// TryParse reads the amounts back from the displayed text; an empty or unparsable cell
			// yields 0, so missing data counts as zero instead of throwing.
			decimal.TryParse(grid1.Cell(1,2).Text,out qcye1);
			decimal.TryParse(grid1.Cell(2,2).Text,out qcye2);
			decimal.TryParse(grid1.Cell(3,2).Text,out qcye3);
			decimal.TryParse(grid1.Cell(4,2).Text,out qcye4);
			decimal.TryParse(grid1.Cell(5,2).Text,out qcye5);
			decimal.TryParse(grid1.Cell(6,2).Text,out qcye6);
			
			// Example: rows 1–6 holding 100, 50, 30, 20, -10 and 5 give 100 + 50 + 30 + (-10) -
			// (20 + 5) = 145.
			qcyfk = qcye1 + qcye2 + qcye3 + qcye5 - (qcye4 + qcye6);
#region 自动列宽
			// AutoFit runs first and the fixed width for the amount column comes after; in the
			// other order AutoFit would overwrite the 150.
			GridAutoWidth(grid1);
			grid1.Column(2).Width = 150;
#endregion
			
			grid1.AutoRedraw = true;
			grid1.Refresh();
			Stt.trans.Commit();
		}

		/// <summary>
		/// 较低网格自定义绘制
		/// </summary>
		private void grid1_OwnerDrawCell(object Sender, FlexCell.Grid.OwnerDrawCellEventArgs e)
		{
			// Only the footer row matches: with 8 rows, e.Row 7 satisfies 7 + 1 == 8.
			if (e.Row + 1 == grid1.Rows)
			{
				System.Drawing.Rectangle r = e.Bounds;
				// Offset then Inflate keeps the top edge unchanged and adds 4 pixels of height, so
				// the text rectangle reaches below the cell. The background fill still uses the
				// original bounds.
				r.Offset(0, 2);
				r.Inflate(0, 2);
				e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Control, e.Bounds);
				if (e.Col == 1)
				{
					e.Graphics.DrawString("净资产：", Control.DefaultFont, Brushes.Blue, r, stringFormat);
				}
				else if (e.Col == 2)
				{
					// Formats the net figure with group separators and two decimals, following the
					// current culture.
					e.Graphics.DrawString(string.Format("{0:N2}",qcyfk), Control.DefaultFont, Brushes.Blue, r, stringFormat);
				}
				else if(e.Col == 3)
				{
					e.Graphics.DrawString("净资产=库存成本+现金银行+应收款+应收借款（借出）-应付款-应还借款（借入）", Control.DefaultFont, Brushes.Blue, r, stringFormat);
				}
			}
			e.Handled = false;
		}
		/// <summary>
		/// 自动列宽
		/// </summary>
		/// <param name="grid"></param>
		private void GridAutoWidth(FlexCell.Grid grid) 
		{
			// Starts at 1 to skip the row-number column.
			for (int i = 1;i < grid.Cols; i++)
			{
				grid.Column(i).AutoFit();
			}
		}
		
#region 导入导出
		/// <summary>
		/// 导入
		/// </summary>
		private void 导入IToolStripMenuItem_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// 导出
		/// </summary>
		private void 导出EToolStripMenuItem_Click(object sender, EventArgs e)
		{

		}
		#endregion
		
#region 菜单1
		/// <summary>
		/// 布局
		/// </summary>
		private void 布局LToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// 打印预览
		/// </summary>
		private void 打印预览VToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}
		
		/// <summary>
		/// 输出图片
		/// </summary>
		private void 输出图片OToolStripMenuItem_Click(object sender, EventArgs e)
		{

		}
		
		private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
		{

			
		}
		
		/// <summary>
		/// 计算-计算器
		/// </summary>
		private void 计算CToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try{
				// Fixed calculator path; if it cannot start, the exception is swallowed and the
				// click has no visible effect.
				System.Diagnostics.Process.Start("C://Windows//System32//calc.exe");
			}catch{
			}
		}
		/// <summary>
		/// 帮助
		/// </summary>
		private void 帮助HToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try{
				// Relative file name; any exception from starting it is ignored, so a missing help
				// file shows nothing.
				System.Diagnostics.Process.Start("help.chm");
			}catch{
			}
		}
#endregion

#region 菜单2		
		/// <summary>
		/// 添加行
		/// </summary>
		private void 添加行AToolStripMenuItem_Click(object sender, EventArgs e)
		{

		}

	
		/// <summary>
		/// 删除行
		/// </summary>
		private void 删除行RToolStripMenuItem_Click(object sender, EventArgs e) 
		{

		}
		/// <summary>
		/// 反向审核
		/// </summary>
		private void 反向审核KToolStripMenuItem_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// 查看单据
		/// </summary>
		private void 查看单据VToolStripMenuItem_Click(object sender, EventArgs e)
		{

		}
		/// <summary>
		/// 删除单据
		/// </summary>
		private void 删除单据DToolStripMenuItem_Click(object sender, EventArgs e)
		{

		}
#endregion

#region 窗体设计器生成的代码
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer values such as grid1.Cols = 13 are overwritten in the constructor after this
		/// runs. All buttons except close and return start hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_资产负债表));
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
			this.splitContainer1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.menu1.SuspendLayout();
			this.menu2.SuspendLayout();
			this.SuspendLayout();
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
			this.splitContainer1.Panel2.RightToLeft = RightToLeft.No;
			this.splitContainer1.Size = new Size(900, 629);
			this.splitContainer1.SplitterDistance = 597;
			this.splitContainer1.TabIndex = 0;
			// 
			// grid1
			// 
			this.grid1.AllowUserResizing = FlexCell.ResizeEnum.Rows;
			this.grid1.BoldFixedCell = false;
			this.grid1.CheckedImage = (Bitmap)resources.GetObject("grid1.CheckedImage");
			this.grid1.Cols = 13;
			this.grid1.DefaultFont = new Font("宋体", 9F);
			this.grid1.DisplayFocusRect = false;
			this.grid1.DisplayRowArrow = true;
			this.grid1.DisplayRowNumber = true;
			this.grid1.Dock = DockStyle.Fill;
			this.grid1.DrawMode = FlexCell.DrawModeEnum.OwnerDraw;
			this.grid1.ExtendLastCol = true;
			this.grid1.FixedRowColStyle = FlexCell.FixedRowColStyleEnum.XP;
			this.grid1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.grid1.GridColor = Color.FromArgb(192, 192, 192);
			this.grid1.Location = new Point(0, 0);
			this.grid1.Name = "grid1";
			this.grid1.OpCount = 0;
			this.grid1.OpCountSaved = 0;
			this.grid1.SelectedRows = (List<int>)resources.GetObject("grid1.SelectedRows");
			this.grid1.ShowResizeTip = true;
			this.grid1.Size = new Size(900, 597);
			this.grid1.TabIndex = 1;
			this.grid1.UncheckedImage = (Bitmap)resources.GetObject("grid1.UncheckedImage");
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
			// frm_资产负债表
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(1062, 629);
			this.Controls.Add(this.splitContainer2);
			this.Name = "frm_资产负债表";
			this.Text = "frm_资产负债表";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			this.menu1.ResumeLayout(false);
			this.menu2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
#endregion
	}
}
