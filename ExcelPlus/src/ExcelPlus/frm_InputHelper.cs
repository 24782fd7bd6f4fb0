/*
 * Runs a top-most lookup dialog that finds products in table spzlb and hands the chosen ones to
 * whichever form Ins.TopForm points at. Text typed into txt_key is matched as a 13-digit barcode
 * that fills both grids directly, or as a pinyin-code search that lists distinct product
 * descriptions in grid1; the selected grid1 row then fills grid2 with matching ids, codes and the
 * price column named by fieldName. Activation switches that price column to suit the front form's
 * type. The user edits quantities in grid2 from the keyboard, and the OK button packs rows into
 * CallBackArgs for IInputHelper.InputHelper. The window position survives between openings through
 * Ins.InputHelperLocation.
 */
using Stt = DrameLio.Stt;
using Ins = ExcelPlus.Fun;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Data;
using System.Collections.Generic;
using FlexCell;
namespace ExcelPlus
{
    public class frm_InputHelper : FixedDialogBlack
    {
		public frm_InputHelper()
		{
			InitializeComponent();
			// Starting at "sj" means a front form that also wants "sj" causes no reset and so no
			// clearing of the grids on first activation.
			fieldName = "sj";
		}
		#region 初始化窗体
		private void Main_Load(object sender, EventArgs e)
		{
			//初使化代码
			grid1.AutoRedraw = false;
			grid2.AutoRedraw = false;
			
			headNames1 = new string[]{"品牌","品名","单位","规格型号"};
			headNames2 = new string[]{"编号","拼音编码","售价","数量"};
			// One column more than the headers, because column 0 holds row numbers and headers are
			// written from column 1.
			grid1.Cols = headNames1.Length + 1;
			grid2.Cols = headNames2.Length + 1;
			grid1.RowColChange += grid1_RowColChange;
			txt_key.KeyDown    += Txt_key_KeyDown;
			for (int j = 0; j < headNames1.Length; j++) {
				grid1.Cell(0, j+1).Text = headNames1[j];
			}
			for (int i = 0; i < headNames2.Length; i++) {
				grid2.Cell(0, i+1).Text = headNames2[i];
			}
			//隐藏编号 显示数量
			grid2.Column(1).Visible = false;
			// Only the code column is locked, so price (column 3) and quantity (column 4) stay
			// editable.
			grid2.Column(2).Locked = true;
			grid1.Locked = true;

			grid1.Column(0).Width = 30;
			grid1.Column(1).Width = 60;
			grid1.Column(2).Width = 60;
			grid1.Column(3).Width = 30;
			grid1.Column(4).Width = 60;

			grid2.Column(0).Width = 30;
			// Width 0 goes with the hidden id column, which btn_okEvent still reads.
			grid2.Column(1).Width = 0;
			grid2.Column(2).Width = 110;
			grid2.Column(3).Width = 45;
			grid2.Column(4).Width = 35;
			grid2.Cell(0, 3).ForeColor = Color.Blue;
			grid2.Cell(0, 4).ForeColor = Color.Blue;

			// Unpacks the value stored on closing: X from the upper 16 bits, Y from the low 16
			// bits. For example, 6553650 gives X = 100 and Y = 50.
			this.Location = new Point(Ins.InputHelperLocation >> 16, (short)Ins.InputHelperLocation);

			// Applies the price-column rule before the grids are first drawn.
			qwetx_Activated(null, null);
			grid1.AutoRedraw = true;
			grid2.AutoRedraw = true;
			grid1.Refresh();
			grid2.Refresh();
		}
		
		/// <summary>
		/// The price column follows the window in front, checked whenever the helper is used again.
		/// </summary>
		void qwetx_Activated(object sender, EventArgs e)
		{
			//修改表头
			if(Ins.TopForm is frm_picPurchaseQuote || Ins.TopForm is frm_picPurchaseInStock || Ins.TopForm is frm_picPurchaseReturn) {
				// Resets only when the field actually changes, because ReSetHeader clears both
				// grids and the search text; any other front form keeps the current field.
				if (fieldName != "jj") ReSetHeader("进价","jj");
			} else if (Ins.TopForm is frm_POS销售 || Ins.TopForm is frm_销售出库单) {
				if (fieldName != "sj") ReSetHeader("售价","sj");
			}
		}

		public void Theme_ColorChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Clearing txt_key raises Txt_key_TextChanged, and for an empty key no query runs.
		/// </summary>
		public void ReSetHeader(string headName,string fieldName) {
			grid2.Cell(0, 3).Text = headName;
			this.fieldName = fieldName;
			
			grid1.Rows = 1;
			grid2.Rows = 1;
			txt_key.Text = "";
		}
		public void fafa() {
			// Lets a theme change arriving after disposal return without touching any control.
			if (grid1.IsDisposed) {
				return;
			}
			
			grid2.Cell(0, 4).ForeColor = Theme.C_深色调;
			grid1.BackColorBkg = Theme.C_主色调;
			grid2.BackColorBkg = Theme.C_主色调;

			grid1.BackColor1 = Theme.C_B区;
			grid2.BackColor1 = Theme.C_B区;

			grid1.BackColorFixed    = Theme.C_主色调;
			grid2.BackColorFixed    = Theme.C_主色调;
			grid1.BackColorFixedSel = Theme.C_A区;
			grid2.BackColorFixedSel = Theme.C_A区;
			grid1.BackColorSel = Theme.C_A区;
			grid2.BackColorSel = Theme.C_A区;
			
			txt_key.BackColor = Theme.C_A区;
			btn_ok.BackColor  = Theme.C_主色调;
			BackColor         = Theme.C_主色调;
		}
		#endregion
		#region 数据查询
		/// <summary>
		/// Concatenated text of each grid1 row already shown, rebuilt per query so duplicate
		/// combinations appear once.
		/// </summary>
		List<string> results = new List<string>();
		string[] headNames1;
		string[] headNames2;
		/// <summary>
		/// Column name spliced into both SELECTs as the price value, kept in step with the column 3
		/// header.
		/// </summary>
		string fieldName;
		/// <summary>
		/// Raw search text, reused by UiGrid2 as its first LIKE filter.
		/// </summary>
		string key1;
		string key2;
		string result;

		deg degWait;
		/// <summary>
		/// Shared decimal scratch for the barcode lookup and the quantity keys.
		/// </summary>
		decimal doubleValue;
		int intValue;
		DateTime lastKeyPressTime;
		/// <summary>
		/// Keystrokes counted since a single-digit entry. It works with lastKeyPressTime to tell
		/// scanner bursts from typing.
		/// </summary>
		int count;
		void grid1_RowColChange(object Sender, Grid.RowColChangeEventArgs e)
		{
			UiGrid2(e.Row);
		}
		/// <summary>
		/// Runs on a thread-pool thread, waits 50 ms, then marshals QueryGrid1 back to the UI
		/// thread only if no further keystroke raised count past 1.
		/// </summary>
		void DelayedQuery(object obj) {
			System.Threading.Thread.Sleep(50);
			if (count == 1) {
				degWait = QueryGrid1;
				Invoke(degWait);
			}
		}
		void Txt_key_TextChanged(object sender, EventArgs e)
		{
			key1 = txt_key.Text;
			
			//输入为数字时需要延时
			if (key1.Length == 1 && char.IsDigit(key1, 0)) {
				lastKeyPressTime = DateTime.Now;
				// The timing check below always raises this to 1 because lastKeyPressTime was just
				// set. Each further key within 50 ms raises it again. For a scanner sending
				// "6901234567892" quickly, count passes 1, the delayed search is skipped and the
				// 13-character branch runs instead.
				count = 0;
				System.Threading.ThreadPool.QueueUserWorkItem(DelayedQuery);
			}
			//确定输入为13个数字,则输入条码
			if (key1.Length == 13 && Decimal.TryParse(key1,out doubleValue)) {
				// A 13-character numeric entry is treated as a barcode: one row goes into each
				// grid with quantity 1, and the method returns before the debounce logic.
				Stt.ClearStringBuider();
				Stt.StringBuilder.Append("select pp,spmc,dw,ggxh,id,pybm,");
				Stt.StringBuilder.Append(fieldName);
				Stt.StringBuilder.Append(" from spzlb where sptm = ");
				Stt.StringBuilder.Append(doubleValue);
				Stt.StringBuilder.Append(" limit 1");
				Stt.cmd.CommandText = Stt.StringBuilder.ToString();
				Stt.reader = Stt.cmd.ExecuteReader();
				if (Stt.reader.Read()) {
					grid1.AutoRedraw = false;
					// Header plus one data row. When nothing matches, both grids keep their
					// previous contents.
					grid1.Rows = 2;
					grid2.AutoRedraw = false;
					grid2.Rows = 2;
					grid1.Cell(1, 1).Text = Convert.ToString(Stt.reader.GetValue(0));
					grid1.Cell(1, 2).Text = Convert.ToString(Stt.reader.GetValue(1));
					grid1.Cell(1, 3).Text = Convert.ToString(Stt.reader.GetValue(2));
					grid1.Cell(1, 4).Text = Convert.ToString(Stt.reader.GetValue(3));
					grid2.Cell(1, 1).Text = Convert.ToString(Stt.reader.GetValue(4));
					grid2.Cell(1, 2).Text = Convert.ToString(Stt.reader.GetValue(5));
					grid2.Cell(1, 3).Text = Convert.ToString(Stt.reader.GetValue(6));
					grid2.Cell(1, 4).Text = "1";
					grid1.AutoRedraw = true;
					grid1.Refresh();
					grid2.AutoRedraw = true;
					grid2.Refresh();
				}
				Stt.reader.Close();
				return;
			}
			//判断用户是否输入完成
			if ((DateTime.Now - lastKeyPressTime).TotalMilliseconds < 50) {
				lastKeyPressTime = DateTime.Now;
				count++;
			} else {
				// More than 50 ms since the last key means manual typing, so the search runs at
				// once.
				QueryGrid1();
			}
		}
		void QueryGrid1() {
			// Inner spaces become wildcards so keywords must appear in order: " ab cd " becomes
			// "ab%cd" and is matched as "%ab%cd%".
			key1 = key1.Trim().Replace(' ','%');
			if (string.IsNullOrEmpty(key1)) {
				return;
			}
			grid1.AutoRedraw = false;
			grid1.Rows = 1;
			results.Clear();
			Stt.cmd.CommandText = "select pp,spmc,dw,ggxh from spzlb where pybm like @key order by pp ";
			Stt.cmd.Parameters.AddWithValue("@key",
			                                     string.Concat('%',key1,'%'));
			Stt.reader = Stt.cmd.ExecuteReader();
			int row = 1;
			while (Stt.reader.Read()) {
				result = "";
				for (int j = 0; j < headNames1.Length; j++) {
					result += Convert.ToString(Stt.reader.GetValue(j));
				}
				if (!results.Contains(result)) {
					results.Add(result);
					grid1.Rows++;
					for (int j = 0; j < headNames1.Length; j++) {
						grid1.Cell(row, j+1).Text = Convert.ToString(Stt.reader.GetValue(j));
					}
					row++;
				}
			}
			Stt.reader.Close();
			// With at least one match, the first row is selected and grid2 is loaded for it. With
			// none, grid1 keeps only its header and grid2 is left as it was.
			if (grid1.Rows > 1) {
				Ins.GridAutoWidth(grid1);
				grid1.Range(1, 0, 1, 0).SelectCells();
				UiGrid2(1);
			}
			grid1.AutoRedraw = true;
			grid1.Refresh();
		}
		/// <summary>
		/// Row 0 is the header row, so grid2 is emptied. Otherwise pybm must contain both the
		/// uppercased key1 and key2, which is built from the row's four cells and passed through
		/// Pinyin.GetInitials.
		/// </summary>
		void UiGrid2(int row) {
			if (row == 0) {
				grid2.Rows = 1;
				return;
			}
			key2 = grid1.Cell(row, 1).Text.Trim() + grid1.Cell(row, 2).Text.Trim() + grid1.Cell(row, 3).Text.Trim()
				+ '%' + grid1.Cell(row, 4).Text.Trim();
			key2 = Pinyin.GetInitials(key2);
			if (string.IsNullOrEmpty(key1)) {
				grid2.Rows = 1;
				return;
			}
			grid2.AutoRedraw = false;
			grid2.Rows = 1;
			Stt.ClearStringBuider();
			Stt.StringBuilder.Append("select id,pybm,");
			Stt.StringBuilder.Append(fieldName);
			Stt.StringBuilder.Append(" from spzlb where pybm like @key1 and pybm like @key2");
			Stt.cmd.CommandText = Stt.StringBuilder.ToString();
			Stt.cmd.Parameters.AddWithValue("@key1",
			                                     string.Concat('%',key1.ToUpper(),'%'));
			Stt.cmd.Parameters.AddWithValue("@key2",
			                                     string.Concat('%',key2,'%'));
			Stt.reader = Stt.cmd.ExecuteReader();
			row = 1;
			while (Stt.reader.Read()) {
				grid2.Rows++;
				// Stops one short of the headers, filling id, code and price; the quantity column
				// is left blank for the user.
				for (int j = 0; j < headNames2.Length - 1; j++) {
					grid2.Cell(row, j+1).Text = Convert.ToString(Stt.reader.GetValue(j));
				}
				row++;
			}
			Stt.reader.Close();
			if (grid2.Rows > 1) {
				grid2.Range(1, 0, 1, 0).SelectCells();
			}
			grid2.AutoRedraw = true;
			grid2.Refresh();
		}
		#endregion
		#region 数量控制
		/// <summary>
		/// Plus and minus change the quantity of grid2's active row by one. Unparsable text reads
		/// as 0, so "" with minus gives "-1" and "2" with plus gives "3". On the header row the key
		/// passes on unchanged.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			switch (keyData)
			{
				case Keys.Add:
				case Keys.Oemplus:
					intValue = grid2.ActiveCell.Row;
					if (intValue == 0) {
						return base.ProcessCmdKey(ref msg, keyData);
					}
					Decimal.TryParse(grid2.Cell(intValue, 4).Text,out doubleValue);
					grid2.Cell(intValue, 4).Text = (++doubleValue).ToString();
					return true;
				case Keys.Subtract:
				case Keys.OemMinus:
					intValue = grid2.ActiveCell.Row;
					if (intValue == 0) {
						return base.ProcessCmdKey(ref msg, keyData);
					}
					Decimal.TryParse(grid2.Cell(intValue, 4).Text,out doubleValue);
					grid2.Cell(intValue, 4).Text = (--doubleValue).ToString();
					return true;
				// Delete is always swallowed here and is handed to the POS form as the same
				// key message.
				case Keys.Delete:
					if (Ins.TopForm is frm_POS销售) {
						Ins.TopForm.PreProcessMessage(ref msg);
					}
					return true;
				// Toggles focus between the search box and the first quantity cell.
				case Keys.Escape:
					if (txt_key.Focused) {
						if (grid2.Rows > 1) {
							grid2.Cell(1, 4).SetFocus();
						}
					} else {
						txt_key.Focus();
					}
					return true;
			}
     		return base.ProcessCmdKey(ref msg, keyData);
		}
		
		/// <summary>
		/// Plain Up and Down move grid2's selection; with Ctrl they move grid1's. The new row must
		/// stay within 1..Rows-1, so Up on row 1 does nothing.
		/// </summary>
		void Txt_key_KeyDown(object sender, KeyEventArgs e)
		{
			
			if (e.KeyData == Keys.Up) {
			    intValue = grid2.ActiveCell.Row;
			    intValue--;
			    if (intValue < grid2.Rows && intValue > 0) {
			    	grid2.Range(intValue, 0,intValue, 0).SelectCells();
				    grid2.Cell(intValue, 1).EnsureVisible();
			    }
			    e.Handled = true;
			} else if (e.KeyData == Keys.Down) {
				intValue = grid2.ActiveCell.Row;
				intValue++;
			    if (intValue < grid2.Rows && intValue > 0) {
			    	grid2.Range(intValue, 0,intValue, 0).SelectCells();
				    grid2.Cell(intValue, 1).EnsureVisible();
			    }
			    e.Handled = true;
			} else if (e.KeyData == (Keys.Control | Keys.Up)) {
			    intValue = grid1.ActiveCell.Row;
			    intValue--;
			    if (intValue < grid1.Rows && intValue > 0) {
			    	grid1.Range(intValue, 0,intValue, 0).SelectCells();
				    grid1.Cell(intValue, 1).EnsureVisible();
			    }
			    e.Handled = true;
			} else if (e.KeyData == (Keys.Control | Keys.Down)) {
				intValue = grid1.ActiveCell.Row;
			    intValue++;
			    if (intValue < grid1.Rows && intValue > 0) {
			    	grid1.Range(intValue, 0,intValue, 0).SelectCells();
				    grid1.Cell(intValue, 1).EnsureVisible();
			    }
			    e.Handled = true;
			}
		}
		#endregion
		#region 确定按钮事件
        CallBackArgs args;
		/// <summary>
		/// Sends nothing unless the front form exists, is not disposed and implements IInputHelper.
		/// Rows are skipped when the quantity is unparsable or zero, or the id is not an int; an
		/// unparsable price becomes 0. Rows (id 5, qty 2, price 3.5) and (id 7, qty 0) give Id [5],
		/// Price [3.5], Quantity [2].
		/// </summary>
		void btn_okEvent(object sender, EventArgs e)
		{
			if(Ins.TopForm == null) {
				return;
			}
			if (Ins.TopForm.IsDisposed) {
				return;
			}
			
			if(Ins.TopForm is IInputHelper) {
				args = new CallBackArgs();
				decimal quantity,price;
				for (int j = 1; j < grid2.Rows; j++) {
					if (!decimal.TryParse(grid2.Cell(j, 4).Text.Trim(), out quantity)) {
						continue;
					}
					if (quantity == 0m) {
						continue;
					}
					if (!int.TryParse(grid2.Cell(j, 1).Text, out intValue)) {
						continue;
					}
					decimal.TryParse(grid2.Cell(j, 3).Text.Trim(), out price);
					args.Id.Add(intValue);
					args.Price.Add(price);
					args.Quantity.Add(quantity);
				}
				(Ins.TopForm as IInputHelper).InputHelper(args);
				// Selects the search text so the next entry replaces it.
				txt_key.SelectAll();
				txt_key.Focus();
			}
		}
		void main_fxsrpf_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Packs X into the upper 16 bits and Y into the lower, which Main_Load reverses.
			Ins.InputHelperLocation = (this.Location.X << 16) + this.Location.Y;
		}
		#endregion
		#region 窗体设计器生成的代码
		private IContainer components;
		private MySplitContainer mySplitContainer1;
		private MySplitContainer mySplitContainer2;
		private TextBox txt_key;
		private Button btn_ok;
		private Label label1;
		private Grid grid1;
		private Grid grid2;
		private Label label7;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frm_InputHelper));
			this.btn_ok = new Button();
			this.mySplitContainer1 = new MySplitContainer();
			this.label7 = new Label();
			this.label1 = new Label();
			this.txt_key = new TextBox();
			this.mySplitContainer2 = new MySplitContainer();
			this.grid1 = new Grid();
			this.grid2 = new Grid();
			this.mySplitContainer1.Panel1.SuspendLayout();
			this.mySplitContainer1.Panel2.SuspendLayout();
			this.mySplitContainer1.SuspendLayout();
			this.mySplitContainer2.Panel1.SuspendLayout();
			this.mySplitContainer2.Panel2.SuspendLayout();
			this.mySplitContainer2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btn_ok
			// 
			this.btn_ok.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btn_ok.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btn_ok.Image = ExcelPlus.Properties.Resources.未标题_1_拷贝;
			this.btn_ok.Location = new Point(673, 1);
			this.btn_ok.Name = "btn_ok";
			this.btn_ok.Size = new Size(73, 32);
			this.btn_ok.TabIndex = 1;
			this.btn_ok.UseVisualStyleBackColor = true;
			this.btn_ok.Click += btn_okEvent;
			// 
			// mySplitContainer1
			// 
			this.mySplitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.mySplitContainer1.BackColor = Color.Transparent;
			this.mySplitContainer1.FixedPanel = FixedPanel.Panel1;
			this.mySplitContainer1.Location = new Point(2, 30);
			this.mySplitContainer1.Name = "mySplitContainer1";
			this.mySplitContainer1.Orientation = Orientation.Horizontal;
			this.mySplitContainer1.Panel1.BackColor = Color.Transparent;
			this.mySplitContainer1.Panel1.Controls.Add(this.label7);
			this.mySplitContainer1.Panel1.Controls.Add(this.label1);
			this.mySplitContainer1.Panel1.Controls.Add(this.btn_ok);
			this.mySplitContainer1.Panel1.Controls.Add(this.txt_key);
			this.mySplitContainer1.Panel2.Controls.Add(this.mySplitContainer2);
			this.mySplitContainer1.Size = new Size(749, 346);
			this.mySplitContainer1.SplitterDistance = 48;
			this.mySplitContainer1.TabIndex = 0;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new Point(215, 34);
			this.label7.Name = "label7";
			this.label7.Size = new Size(209, 12);
			this.label7.TabIndex = 159;
			this.label7.Text = "拼音编码 = 品牌+品名+单位+规格型号";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(1, 34);
			this.label1.Name = "label1";
			this.label1.Size = new Size(221, 12);
			this.label1.TabIndex = 2;
			this.label1.Text = "关键字保持顺序，省略部分以空格代替；";
			// 
			// txt_key
			// 
			this.txt_key.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.txt_key.BackColor = Color.White;
			this.txt_key.BorderStyle = BorderStyle.None;
			this.txt_key.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.txt_key.Location = new Point(7, 4);
			this.txt_key.Name = "txt_key";
			this.txt_key.Size = new Size(649, 19);
			this.txt_key.TabIndex = 0;
			this.txt_key.Text = "商品条码或拼音编码，+- 改数量，(左边表格)Ctrl加↑↓选择行，(右边表格)↑↓选择行";
			this.txt_key.TextChanged += Txt_key_TextChanged;
			// 
			// mySplitContainer2
			// 
			this.mySplitContainer2.BackColor = Color.Transparent;
			this.mySplitContainer2.Dock = DockStyle.Fill;
			this.mySplitContainer2.FixedPanel = FixedPanel.Panel1;
			this.mySplitContainer2.Location = new Point(0, 0);
			this.mySplitContainer2.Name = "mySplitContainer2";
			this.mySplitContainer2.Panel1.Controls.Add(this.grid1);
			this.mySplitContainer2.Panel2.Controls.Add(this.grid2);
			this.mySplitContainer2.Size = new Size(749, 294);
			this.mySplitContainer2.SplitterDistance = 489;
			this.mySplitContainer2.TabIndex = 0;
			// 
			// grid1
			// 
			this.grid1.AllowUserResizing = (ResizeEnum)2;
			this.grid1.BoldFixedCell = false;
			this.grid1.BorderStyle = (BorderStyleEnum)3;
			this.grid1.CheckedImage = (Bitmap)resources.GetObject("grid1.CheckedImage");
			this.grid1.Cols = 5;
			this.grid1.DefaultFont = new Font("宋体", 9F);
			this.grid1.DisplayFocusRect = false;
			this.grid1.DisplayRowArrow = true;
			this.grid1.DisplayRowNumber = true;
			this.grid1.Dock = DockStyle.Fill;
			this.grid1.ExtendLastCol = true;
			this.grid1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.grid1.GridColor = Color.FromArgb(192, 192, 192);
			this.grid1.Location = new Point(0, 0);
			this.grid1.MultiSelect = false;
			this.grid1.Name = "grid1";
			this.grid1.Rows = 1;
			this.grid1.SelectionMode = (SelectionModeEnum)1;
			this.grid1.Size = new Size(489, 294);
			this.grid1.TabIndex = 0;
			this.grid1.UncheckedImage = (Bitmap)resources.GetObject("grid1.UncheckedImage");
			// 
			// grid2
			// 
			this.grid2.AllowUserResizing = (ResizeEnum)2;
			this.grid2.BoldFixedCell = false;
			this.grid2.BorderStyle = (BorderStyleEnum)3;
			this.grid2.CheckedImage = (Bitmap)resources.GetObject("grid2.CheckedImage");
			this.grid2.Cols = 5;
			this.grid2.DefaultFont = new Font("宋体", 9F);
			this.grid2.DisplayFocusRect = false;
			this.grid2.DisplayRowArrow = true;
			this.grid2.DisplayRowNumber = true;
			this.grid2.Dock = DockStyle.Fill;
			this.grid2.ExtendLastCol = true;
			this.grid2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.grid2.GridColor = Color.FromArgb(192, 192, 192);
			this.grid2.Location = new Point(0, 0);
			this.grid2.Name = "grid2";
			this.grid2.Rows = 1;
			this.grid2.Size = new Size(256, 294);
			this.grid2.TabIndex = 0;
			this.grid2.UncheckedImage = (Bitmap)resources.GetObject("grid2.UncheckedImage");
			// 
			// frm_InputHelper
			// 
			this.AcceptButton = this.btn_ok;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Control;
			this.ClientSize = new Size(753, 378);
			this.Controls.Add(this.mySplitContainer1);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Location = new Point(0, 0);
			this.MinimizeBox = false;
			this.Name = "frm_InputHelper";
			this.ShowInTaskbar = false;
			this.Text = "快速输入商品";
			this.TopMost = true;
			this.Load += Main_Load;
			this.Activated += qwetx_Activated;
			this.FormClosing += main_fxsrpf_FormClosing;
			this.mySplitContainer1.Panel1.ResumeLayout(false);
			this.mySplitContainer1.Panel1.PerformLayout();
			this.mySplitContainer1.Panel2.ResumeLayout(false);
			this.mySplitContainer1.ResumeLayout(false);
			this.mySplitContainer2.Panel1.ResumeLayout(false);
			this.mySplitContainer2.Panel2.ResumeLayout(false);
			this.mySplitContainer2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
    }
    /// <summary>
    /// Three parallel lists filled together by btn_okEvent, so index i in each describes the same
    /// grid2 row. The setters replace whole lists.
    /// </summary>
    public class CallBackArgs {
    	private List<int> id = new List<int>();
		public List<int> Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
		private List<decimal> price = new List<decimal>();
		public List<decimal> Price
		{
			get
			{
				return price;
			}
			set
			{
				price = value;
			}
		}
		
		private List<decimal> quantity = new List<decimal>();
		public List<decimal> Quantity
		{
			get
			{
				return quantity;
			}
			set
			{
				quantity = value;
			}
		}
    }
}
