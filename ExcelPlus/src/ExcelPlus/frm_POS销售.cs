/*
 * Runs a point-of-sale screen. Products entered by barcode, by id or through the search dialog
 * become rows of grid1, filled from spzlb. grid1 always keeps one blank entry row at the bottom.
 * Price and quantity edits go through grid1_CellChange, which works out the row amount and calls
 * ReSum for the totals. A member loaded by RefreshByHYID sets the discount, points ratio, balance
 * and overdraft fields that ReSum and checkout read. Checkout opens the payment dialog, ships the
 * goods and saves the sale through Save, records payments with Pay and PayByJYK, writes the
 * member's points and balance, prints the ticket and resets the screen. Every query goes through
 * the shared Stt.cmd and Stt.reader, and ckdhzb_id links the saved sale header to its detail rows
 * and receipts, so the header must be saved first.
 */
using Stt = DrameLio.Stt;
using Ins = ExcelPlus.Fun;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using FlexCell;
using System.Linq;
using ExcelPlus.Device;
using DrameLio;

namespace ExcelPlus {
    /// <summary>
    /// POS销售
    /// </summary>
    public partial class frm_POS销售 : BaseForm, IInputHelper {
        /// <summary>
        /// Total amount of all grid rows before any discount, recomputed by ReSum from the amount
        /// column.
        /// </summary>
        public decimal d_zje = 0;
        /// <summary>
        /// Whole-order discount set through the 整单优惠 dialog. It is taken off before the member
        /// discount and returns to 0 after checkout or 全部清除.
        /// </summary>
        public decimal d_yhe = 0;//优惠额
        public decimal d_ssje = 0;//实收金额
        public decimal d_zl = 0;
        /// <summary>
        /// Total quantity of all grid rows, recomputed by ReSum from the quantity column and
        /// printed on the ticket.
        /// </summary>
        public decimal d_num = 0;

        //会员统计
        public long hykh = 0;
        /// <summary>
        /// 会员优惠 
        /// </summary>
        public decimal hyyh = 0;
        /// <summary>
        /// 会员积分
        /// </summary>
        public int hyjf = 0;
        /// <summary>
        /// 会员卡最大透支金额
        /// </summary>
        public decimal card_overdraft_max = 0;
        /// <summary>
        /// 会员卡可用透支额度
        /// </summary>
        public decimal card_overdraft_avail = 0;
        /// <summary>
        /// 会员卡通知使用额度
        /// </summary>
        public decimal card_use = 0;
        /// <summary>
        /// 会员卡总消费额
        /// </summary>
        public decimal card_xfje = 0;
        /// <summary>
        /// 会员本次积分
        /// </summary>
        public int hybcjf = 0;
        /// <summary>
        /// 会员积分比例
        /// </summary>
        public int hyjfbl = 0;
        /// <summary>
        /// 会员结余款
        /// </summary>
        public decimal hyjyk = 0;

        /// <summary>
        /// 会员是否在使用
        /// </summary>
        public bool hysfsx = false;

        /// <summary>
        /// 会员卡当前嵌放积分
        /// </summary>
        public int card_mark_use = 0;
        
        /// <summary>
        /// grid1_CellChange adds each edited row once. SaveMxb writes only these rows and then
        /// empties the list. The closing prompt appears only while the list is not empty.
        /// </summary>
        private System.Collections.Generic.List<int> changedRows;  //更改过的单元格的行坐标集合

        public object[] hzbValues;	//出库单汇总表数据数组

        /// <summary>
        /// Set by SaveHzb and by POS销售命令 from the row id of the new header. SaveMxb, Pay, PayByJYK
        /// and PrintTicket all link to it, so the header must be inserted before any of them run.
        /// </summary>
        public int ckdhzb_id;		//当前销售单汇总表ID
        /// <summary>
        /// Row id of the receipt header just written by Pay or PayByJYK. It is used at once as the
        /// parent of that receipt's single detail row.
        /// </summary>
        public int skdhzb_id;		//当前收款单汇总表ID

        /// <summary>
        /// Used only as the starting capacity of datas_.
        /// </summary>
        static int zFieldCount = 10;		//头表的表头的总数
        static int zForeignKeys = 3;		//外键的数量

        /// <summary>
        /// One ticket object serves the whole life of the form. PrintTicket overwrites its fields
        /// for each sale, and 重打小票 prints whatever it holds last.
        /// </summary>
        private ExcelPlus.Device.Ticket ticket = new ExcelPlus.Device.Ticket();
        /// <summary>
        /// Ticket lines, each a list of name, price, quantity and amount strings. PrintTicket
        /// clears and refills this same list and hands it to ticket.datas_.
        /// </summary>
        private List<List<string>> datas_;

        /// <summary>
        /// Warehouse, cashier, cash account and card account ids. InitializeSettings overwrites
        /// these from saved settings. A zero among the first four disables product entry.
        /// </summary>
        public int ckid = 1;
        public int jbrid = 1;
        public int xjzhid = 1;
        public int skzhid = 1;
        /// <summary>
        /// Passed unchanged as the first argument of the payment dialog.
        /// </summary>
        public int lshytz = 1;
        /// <summary>
        /// Member row id of the current sale. The value 1 means no member; IsAvailCard, card
        /// unfreezing and POS销售命令 all require a value above 1, and Reset_Car puts it back to 1.
        /// </summary>
        public int hyid = 1;
        /// <summary>
        /// Member price factor, where 1 means no discount. ReSum turns it into a discount; 0.9
        /// takes 10 percent off the total after the order discount.
        /// </summary>
        public decimal hydz = 1;
        public int djFsrqIndex = 1;
        public int djStateIndex = 2;
        //详表的数据表头
        public string[] headNames;		//详表页头名称集合
        /// <summary>
        /// Filled by frm_fieldLayout.LayoutField. Entry k holds the headNames index of the field
        /// shown in grid column k+1. SetNewColumn reads it to find each field's column, and SaveMxb
        /// reads it to put each column's text back in field order.
        /// </summary>
        public int[] headArray;			//表格栏位编号数组
        public int xFieldCount = 8;		//其他表头栏位的长度
        /// <summary>
        /// Per-row values in headNames order. SaveMxb fills it before it binds them as SQL
        /// parameters.
        /// </summary>
        public object[] headValues;		//用于执行SQL语句的参数数组
        //执行SQL语句集合
        List<string> lines = new List<string>();

        /// <summary>
        /// Grid column number of each field, set by SetNewColumn as its position in headArray plus
        /// one. A field missing from the layout gets -1 + 1 = 0.
        /// </summary>
        public int c_id;
        public int c_hid;
        public int c_dhl;
        public int c_je;
        public int c_zk;
        public int c_spmc;
        public int c_sxjf;
        public int c_dhj;
        public int c_spid;
        public int c_sptm;
        public int c_pybm;
        public int c_ggxh;
        public int c_dw;
        public int c_bz;

        #region 窗体构造和事件响应代码

        /// <summary>
        /// POS销售
        /// </summary>
        public frm_POS销售()
            : base(FormEnum.pic收银) {
            // Builds the controls before headNames is set. The field layout itself waits for the
            // Load handler.
            InitializeComponent();
            this.Load += new System.EventHandler(frm_销售单_Load);
            // The index of each name here is the field number used everywhere: SetNewColumn's
            // numbers 0 to 13 and SaveMxb's headValues slots refer to this order.
            headNames = new string[] { "编号", "单据编号", "商品编号", "售价", "数量", "金额", "折扣额", "备注", "商品名称", "拼音编码", "商品条码", "规格型号", "单位","所需积分" };
            headValues = new object[headNames.Length];
            changedRows = new List<int>();
            hzbValues = new object[13];
            
            
            // Double buffering together with user painting keeps the form from being drawn in
            // several visible steps.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.DoubleBuffered = true;
            // Registers this form as the main form's POS form. The FormClosed handler clears it so
            // that the main form does not keep a closed form.
            Ins.FMain.frm_POS销售 = this;
            this.FormClosed += delegate { Ins.FMain.frm_POS销售 = null; };
            BaseForm x;
            // Closes the first open MDI child that is a sales outbound or sales receipt form, then
            // leaves the constructor, so at most one child is closed. All setup before this point
            // has already run.
            foreach (Form single in Ins.FMain.MdiChildren) {
                x = single as BaseForm;
                if (x.EnumForm == FormEnum.pic销售出库单 || x.EnumForm == FormEnum.pic销售收款单) {
                    single.Close();
                    return;
                }
            }
        }

        //窗体加载事件
        void frm_销售单_Load(object sender, EventArgs e) {
            // Creates the ticket line list with room for zFieldCount entries.
            datas_ = new List<List<string>>(zFieldCount);

            // Produces headArray, which SetNewColumn needs to find the columns, so these two calls
            // must stay in this order.
            frm_fieldLayout.LayoutField("xsckd", grid1, headNames, out headArray);
            SetNewColumn();
            // Runs after the columns are known. It may disable the barcode box when the cashier
            // settings are incomplete.
            InitializeSettings();
            grid1.AutoRedraw = true;
            grid1.Refresh();

            IntelliSense();
            AddControlEvent();

            // Resizes the header row to fit its captions after the layout.
            grid1.Row(0).AutoFit();

            txt_sptm.KeyPress += new KeyPressEventHandler(txt_sptm_KeyPress);
            txt_hytm.KeyPress += new KeyPressEventHandler(txt_hytm_KeyPress);
            btn_sptm.MouseDown += new MouseEventHandler(btn_sptm_MouseDown);
            btn_hytm.MouseDown += new MouseEventHandler(btn_hytm_MouseDown);
            // Placeholder text. Checkout replaces it with the number of the saved sale.
            lbl_djbh.Text = "保存后自动生成";

            // Row 0 is the header and row 1 is the blank entry row. Product rows are always 1 to
            // Rows-2, which ReSum, checkout and row deletion all assume.
            grid1.Rows = 2;

            // Hooked after the grid is built. Save and RelayoutField unhook it while they rewrite
            // cells themselves.
            grid1.CellChange += new Grid.CellChangeEventHandler(grid1_CellChange);
            txt_sptm.KeyDown += new KeyEventHandler(txt_sptm_KeyDown);

            txt_sptm.Select();
            // Applies the colours once, then follows every later theme change through
            // Theme_ColorChanged.
            SetTheme();
            Theme.ColorChanged += new EventHandler(Theme_ColorChanged);
            
        }
        void Theme_ColorChanged(object sender, EventArgs e) {
            SetTheme();
        }
       
        //简单实现一下上下键的选中下一行和上一行
        void txt_sptm_KeyDown(object sender, KeyEventArgs e) {
            // Lets Up and Down move the selected grid row while focus stays in the barcode box. A
            // row is selected only if it lies from 1 to Rows-1, so the blank entry row can be
            // reached but not the header.
            if (e.KeyData == Keys.Up) {
                int r = grid1.ActiveCell.Row;
                r--;
                if (r < grid1.Rows && r > 0) {
                    grid1.Range(r, 0, r, 0).SelectCells();
                    grid1.Cell(r, 1).EnsureVisible();
                }
                // Marked handled so the key does not also move the caret in the text box.
                e.Handled = true;
                return;
            }
            if (e.KeyData == Keys.Down) {
                int r = grid1.ActiveCell.Row;
                // With Rows = 4 and row 3 active, Down gives 4, which is not below Rows, so the
                // selection stays put. The key is still marked handled.
                r++;
                if (r < grid1.Rows && r > 0) {
                    grid1.Range(r, 0, r, 0).SelectCells();
                    grid1.Cell(r, 1).EnsureVisible();
                }
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// 处理快捷键
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            // Returning true consumes the key before the focused control sees it. The numpad *, /
            // and + keys and Delete therefore act on the sale even while the barcode box has
            // focus. Delete there removes the selected grid row, not text. In the other text boxes
            // they stay keys of that box.
            bool inText = txt_zy.Focused || txt_jbr.Focused || txt_hytm.Focused;
            switch (keyData) {
                // F8 has no inText guard, so the order discount opens from any control, including
                // the remark and member boxes.
                case Keys.F8:           //全场优惠
                    toolStripButton整单优惠_Click(null, null);
                    return true;
                case Keys.Multiply when !inText:     //开始结算
                    toolStripButton开始结算_Click(null, null);
                    return true;
                case Keys.Divide when !inText:       //全部清除
                    toolStripButton全部清除_Click(null, null);
                    return true;
                case Keys.Add when !inText:          //修改数量
                    toolStripButton修改数量_Click(null, null);
                    return true;
                case Keys.Delete when !inText:       //删除行
                    toolStripButton删除行_Click(null, null);
                    return true;
                // Alt+Q closes the form from whichever control has focus.
                case (Keys.Alt | Keys.Q):
                    this.Close();
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Prefix of the displayed sale number. PrintTicket swaps it for "NO." on the ticket.
        /// </summary>
        private string stringDjNum = "CK"; //前缀

        /// <summary>
        /// Reads the cashier settings. It runs at load and again after the 收银设置 dialog closes with
        /// OK, so fixing the settings re-enables entry without reopening the form.
        /// </summary>
        void InitializeSettings() {
            jbrid = Ins.ReadInt32("syjbrid");
            ckid = Ins.ReadInt32("syfhckid");
            xjzhid = Ins.ReadInt32("syxjzhid");
            skzhid = Ins.ReadInt32("syskzhid");
            lshytz = Ins.ReadInt32("syyxlshytz");

            // Shows the saved cashier's name by looking up that id in ygzlb.
            txt_jbr.Text = Convert.ToString(Ins.QueryFieldById("ygzlb", "xm", jbrid));
            txt_jbr.Id = jbrid;
            // Product entry stays off while any of the four ids is 0. lshytz is not part of this
            // check.
            if (jbrid == 0 || ckid == 0 || xjzhid == 0 || skzhid == 0) {
                MessageBox.Show("收银模块设置不完整，录入功能临时禁用，进行收银设置后自动解禁。", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OK, MessageBoxIcon.Question);
                txt_sptm.Enabled = false;
                btn_sptm.Enabled = false;
            } else {
                txt_sptm.Enabled = true;
                btn_sptm.Enabled = true;
            }
        }

        //将输入的数字补零格式化为单据编号（编号位数由Const.djNumLenght决定）
        public string GetDjNum(string n) {
            // PadLeft only adds zeros and never shortens. With a length of 6, "42" becomes
            // "CK000042", and a longer id keeps all its digits.
            n = n.PadLeft(Const.djNumLenght, '0');
            return stringDjNum + n;
        }
        #endregion

        /// <summary>
        /// 设置新表格的样式
        /// </summary>
        public void SetNewColumn() {
            // Uses the column numbers from the previous call. On the first call they are all 0,
            // and since the loop starts at column 1, it matches nothing.
            for (int col = 1; col < grid1.Cols; col++) {
                if (col == c_dhj || col == c_dhl || col == c_je || col == c_zk || col==c_sxjf) {
                    grid1.Column(col).Alignment = AlignmentEnum.CenterCenter;
                    grid1.Column(col).Mask = MaskEnum.Number;
                }
            }
            // Example: if headArray begins {2, 10, 8, ...}, 商品编号 (field 2) is at index 0, so
            // c_spid = 1. Its barcode (field 10) is at index 1, so c_sptm = 2.
            c_spid = Array.IndexOf(headArray, 2) + 1;
            c_sptm = Array.IndexOf(headArray, 10) + 1;
            c_pybm = Array.IndexOf(headArray, 9) + 1;
            c_spmc = Array.IndexOf(headArray, 8) + 1;
            c_ggxh = Array.IndexOf(headArray, 11) + 1;
            c_dw = Array.IndexOf(headArray, 12) + 1;
            c_bz = Array.IndexOf(headArray, 7) + 1;
            c_zk = Array.IndexOf(headArray, 6) + 1;
            c_id = Array.IndexOf(headArray, 0) + 1;
            c_hid = Array.IndexOf(headArray, 1) + 1;
            c_dhj = Array.IndexOf(headArray, 3) + 1;
            c_dhl = Array.IndexOf(headArray, 4) + 1;
            c_je = Array.IndexOf(headArray, 5) + 1;
            c_sxjf = Array.IndexOf(headArray, 13) + 1;

            // Now that the columns are known, the price, quantity, amount, discount and points
            // columns are set right-aligned, real-number masked and shown with two decimals.
            for (int col = 1; col < grid1.Cols; col++) {
                if (col == c_dhj || col == c_dhl || col == c_je || col == c_zk || col == c_sxjf) {
                    grid1.Column(col).Alignment = AlignmentEnum.RightCenter;
                    grid1.Column(col).Mask = MaskEnum.RealNumber;
                    grid1.Column(col).DecimalLength = 2;
                }
            }
        }
        //是否已经刷卡
        public bool IsAvailCard {
            get {
                // True only when a member is loaded (row id above 1) and the card is not frozen,
                // since hysfsx holds the sfsx flag read by RefreshByHYID.
                if (hyid>1 && hysfsx) {
                    return true;
                } else {
                    return false;
                }
            }
        }
        /// <summary>
        /// 重新计算统计结果
        /// </summary>
        public void ReSum() {
            // Both totals add up the whole column. The blank entry row adds nothing when it is
            // empty.
            d_num = grid1.Sum(c_dhl);
            d_zje = grid1.Sum(c_je);
            // Without a usable card, hyyh, hybcjf and card_mark_use keep their current values.
            // Reset_Car is what sets them back to zero.
            if (IsAvailCard) {//如果有会员卡
                // The member discount applies to the total after the order discount. With d_zje
                // 100, d_yhe 10 and hydz 0.9, hyyh = 90 × 0.1 = 9.
                hyyh = (d_zje - d_yhe) * (1 - hydz);
                if (hydz < 1) {
                    lbl_bcyh.Text = string.Format("{0:N2}", hyyh);
                    lbl_bcjf.Text = "0";
                }
                if (hyjfbl > 0) {
                    // The cast cuts off the fraction. With the numbers above and hyjfbl 10, (100 -
                    // 10 - 9) / 10 = 8.1 gives 8 points. A ratio of 0 skips this step, which
                    // avoids a division by zero.
                    hybcjf = (int)((d_zje - d_yhe - hyyh) / hyjfbl);
                    lbl_bcjf.Text = string.Format("{0:N0}", hybcjf);
                }
                // A row whose amount is exactly 0 is a gift row, since 设为赠品 sets the amount to
                // 0.00. Its 所需积分 is the number of points deducted at checkout. The loop stops
                // before the last row because that row is the empty entry row. A blank amount, as
                // in the rows InputHelper adds before it fills them, reads as 0.
                card_mark_use = 0;
                for (int r = 1; r < grid1.Rows - 1; r++) {
                    if ((Ins.ToDecimal(grid1.Cell(r, c_je).Text) == 0)) {
                        card_mark_use += (int)Ins.ToDecimal(grid1.Cell(r, c_sxjf).Text);
                    }
                }

            }
            lbl_sl.Text = string.Format("{0:N0}", d_num);
            lbl_je.Text = Ins.GetSeperateString(d_zje);
            // Receivable = total − order discount − member discount; 100 − 10 − 9 = 81 in the
            // example above.
            lbl_ysk.Text = Ins.GetSeperateString(d_zje - d_yhe - hyyh);
            lbl_yhe.Text = string.Format("{0:N2}", d_yhe);
        }
        /// <summary>
        /// 重新配置详表的字段
        /// </summary>
        public void RelayoutField() {
            // Unhooks the change handler so that rebuilding the layout does not record rows as
            // edited, and hooks it back at the end.
            grid1.CellChange -= new Grid.CellChangeEventHandler(grid1_CellChange);
            grid1.AutoRedraw = false;
            frm_fieldLayout.LayoutField("xsckd", grid1, headNames, out headArray);
            SetNewColumn();
            grid1.CellChange += new Grid.CellChangeEventHandler(grid1_CellChange);
        }

        //事件函数在这个分部类中
        #region 事件响应函数

        /// <summary>
        /// 添加控件事件
        /// </summary>
        public void AddControlEvent() {
            // Clicking the small arrow beside the cashier box opens the employee lookup.
            btn_jbr.MouseClick += new MouseEventHandler(btn_jbr_MouseClick);
        }
        #region 输入帮助控件及其事件
        /// <summary>
        /// Employee lookup popup attached to txt_jbr. IntelliSense creates it, and
        /// btn_jbr_MouseClick shows it.
        /// </summary>
        MyGridInput txtJbrInput;
        /// <summary>
        /// 经办人输入的搜索属性事件
        /// </summary>
        void btn_jbr_MouseClick(object sender, MouseEventArgs e) {
            txt_jbr.Focus();
            string tempstr = txt_jbr.Text;//人
            // Places the popup just below the cashier box and passes the box's current text with
            // the xm field to LoadWord.
            Point p = new Point(txt_jbr.Location.X, txt_jbr.Bounds.Bottom - 11);
            txtJbrInput.LoadWord("xm", tempstr, p);
        }
        /// <summary>
        /// 初始化帮助
        /// </summary>
        public void IntelliSense() {
            // The popup lists id, name and position from ygzlb in columns 30, 80 and 100 wide. It
            // is added to the form and brought to the front so that it draws above the other
            // controls.
            txtJbrInput = new MyGridInput();
            txtJbrInput.ResetField(txt_jbr, new string[] { "编号", "员工姓名", "职务" }, new short[] { 30, 80 ,100}, new string[] { "id", "xm","zw" }, "ygzlb");
            this.Controls.Add(txtJbrInput);
            txtJbrInput.SelectItem += new MyGridInput.SelectEventHandler(txtJbrInput_SelectItem);
            txtJbrInput.HiddenCheckBox();
            txtJbrInput.BringToFront();
            // Links the text box to its popup.
            txt_jbr.ObjectControl = txtJbrInput;
        }

        void txtJbrInput_SelectItem(object sender, SelectEventArgs e) {
            // Reads the name for the first selected id only. A selection of several rows uses only
            // its first entry.
            Stt.cmd.CommandText = "select xm from ygzlb where id = @sn";
            Stt.cmd.Parameters.AddWithValue("@sn", e.SelectedIds[0]);
            Stt.reader = Stt.cmd.ExecuteReader();
            // The text-changed handler reopens the lookup through btn_jbr_MouseClick. It is
            // detached while the chosen name is written so that the write does not open the popup
            // again.
            txt_jbr.TextChangedEvent -= new UserControls.MyTextBox.TextChangedEventHandler(txt_jbr_TextChangedEvent);
            if (Stt.reader.Read()) {
                txt_jbr.Text = Convert.ToString(Stt.reader.GetValue(0));
                txt_jbr.Id = e.SelectedIds[0];
            }
            Stt.reader.Close();
            txt_jbr.TextChangedEvent += new UserControls.MyTextBox.TextChangedEventHandler(txt_jbr_TextChangedEvent);
            // Used for this sale and stored under the key that InitializeSettings reads.
            jbrid = e.SelectedIds[0];
            Ins.WriteSettings("syjbrid",e.SelectedIds[0]);
        }
        void txt_jbr_TextChangedEvent(object sender, EventArgs e) {
            btn_jbr_MouseClick(null, null);
        }
        #endregion
        #region 保存前关闭窗口事件
        /// <summary>
        /// Asks only while edited rows are waiting. Yes writes them through Save, and Cancel stops
        /// the form from closing.
        /// </summary>
        private void frm_POS销售_FormClosing(object sender, FormClosingEventArgs e) {
            if (this.changedRows.Count > 0) {
                switch (MessageBox.Show("数据已更改，您要保存吗？", "Excel进销存 V3.5旗舰版", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question)) {
                    case DialogResult.Yes:
                        this.Save();
                        break;
                    case DialogResult.No:
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }
        #endregion
        #region 拖动时关闭或打开收折面板事件
        /// <summary>
        /// A double-click on the splitter bar itself, between SplitterDistance and SplitterDistance
        /// + SplitterWidth, moves the bar up as far as Panel1MinSize allows.
        /// </summary>
        private void splitContainer1_MouseDoubleClick(object sender, MouseEventArgs e) {
            if (splitContainer1.SplitterDistance <= e.Y && e.Y <= splitContainer1.SplitterDistance + splitContainer1.SplitterWidth) {
                splitContainer1.SplitterDistance = splitContainer1.Panel1MinSize;
            }
        }
        private void splitContainer3_MouseDoubleClick(object sender, MouseEventArgs e) {
            if (splitContainer3.SplitterDistance <= e.Y && e.Y <= splitContainer3.SplitterDistance + splitContainer3.SplitterWidth) {
                // Collapses the bottom panel to its minimum. With Height 440 and Panel2MinSize 15,
                // the bar goes to 425.
                splitContainer3.SplitterDistance = splitContainer3.Height - splitContainer3.Panel2MinSize;
            }
        }
        #endregion
        #region 保存结果的方法集
        /// <summary>
        /// 改动单元格事件响应（其实删除也是一种改动）
        /// </summary>
        void grid1_CellChange(object Sender, Grid.CellChangeEventArgs e) {
            // Each row is stored only once, however many of its cells change.
            if (!this.changedRows.Contains(e.Row)) {
                this.changedRows.Add(e.Row);
            }
            
            if (e.Col == c_dhj || e.Col == c_dhl) {
                try {
                    // Amount = price × quantity; 12.5 × 2 gives 25.0. When either cell is blank or
                    // not a number, Parse throws and the empty catch leaves the row unchanged.
                    grid1.Cell(e.Row, c_je).Text = (decimal.Parse(grid1.Cell(e.Row, c_dhj).Text) * decimal.Parse(grid1.Cell(e.Row, c_dhl).Text)).ToString();
                    // Keeps the computed amount in the Tag so that 取消赠品 can restore it after the
                    // amount has been set to 0 for a gift.
                    grid1.Cell(e.Row, c_je).Tag = grid1.Cell(e.Row, c_je).Text;
                    if (e.Col == c_dhl && grid1.Cell(e.Row, c_sxjf).Text.Length>0) {
                            // The points cell scales with the quantity, starting from the per-unit
                            // value kept in its Tag. A Tag of "50" and a quantity of 3 give 150.
                            // Rows with a blank points cell are skipped.
                            grid1.Cell(e.Row, c_sxjf).Text = (decimal.Parse(grid1.Cell(e.Row, c_dhl).Text) * decimal.Parse(grid1.Cell(e.Row, c_sxjf).Tag)).ToString();
                    }
                } catch {
                }
            }
            // Totals are recomputed only when the amount column itself changes.
            if (e.Col == c_je) {
                ReSum();
            }

        }

        //多处调用这个保存到数据库的函数
        private void btn_save_Click(object sender, EventArgs e) {
            Save();
        }
        /// <summary>执行保存</summary>
        public void Save() {
            // SaveMxb writes new ids and header ids back into the grid. Unhooking the handler
            // keeps those writes out of changedRows.
            grid1.CellChange -= new Grid.CellChangeEventHandler(grid1_CellChange);
            // The header goes first because its new id is written into every detail row.
            SaveHzb();
            SaveMxb();
            grid1.CellChange += new Grid.CellChangeEventHandler(grid1_CellChange);
        }
        //保存出库单的记账代码
        private void SaveHzb() {
            
            Stt.ClearStringBuider();
            // Values are added to the SQL text as literals. Only the remark goes in as a
            // parameter.
            Stt.StringBuilder.Append("insert into xsckdhzb(fsrq,djzt,jbrid,hyid,ckid,yhe,ywje,wcje,bz)values(");
            // The document date is stored as DateTime.Ticks.
            Stt.StringBuilder.Append(DateTime.Now.Ticks);
            Stt.StringBuilder.Append(",4,");
            Stt.StringBuilder.Append(jbrid);
            Stt.StringBuilder.Append(",");
            Stt.StringBuilder.Append(hyid);
            Stt.StringBuilder.Append(",");
            Stt.StringBuilder.Append(ckid);
            Stt.StringBuilder.Append(",");
            // Stored discount = order discount + member discount.
            Stt.StringBuilder.Append(d_yhe + hyyh);
            Stt.StringBuilder.Append(",");
            // Business amount is the receivable. The paid amount starts at 0, and each later Pay
            // or PayByJYK adds to it.
            Stt.StringBuilder.Append(d_zje - d_yhe - hyyh);    //“往来金额”、“完成金额”
            Stt.StringBuilder.Append(",0");             //“往来金额”、“完成金额”
            Stt.StringBuilder.Append(",@bz)");
            Stt.cmd.CommandText = Stt.StringBuilder.ToString();
            Stt.cmd.Parameters.AddWithValue("@bz", txt_zy.Text + "POS销售");
            Stt.cmd.ExecuteNonQuery();

            // SQLite's last_insert_rowid() on the same connection returns the id of the header
            // just inserted.
            Stt.cmd.CommandText = "select last_insert_rowid()";
            ckdhzb_id = Convert.ToInt32(Stt.cmd.ExecuteScalar());
        }

        private void SaveMxb() {
            grid1.AutoRedraw = false;
            // Number of edited rows, fixed before the loop. Every one of them is visited once.
            int itemcount = changedRows.Count;
            int id;         //数据库主键，方便之后的使用
            int r;          //当前修改的行

            for (int i = 0; i < itemcount; i++) {
                r = changedRows[i];
                // A row with a numeric id cell already exists in xsckdmxb. A blank or non-numeric
                // cell leaves id at 0, which leads to an insert.
                if (int.TryParse(grid1.Cell(r, c_id).Text, out id))     //对ID部分的数据就行处理
                    this.headValues[this.headArray[0]] = id;
                else
                    this.headValues[this.headArray[0]] = 0;
                // Copies every visible column into headValues in field order, using the headArray
                // mapping.
                for (int col = 0; col < this.headNames.Length; col++) {
                    this.headValues[this.headArray[col]] = this.grid1.Cell(r, col + 1).Text;//把值都传过去
                }
                // Turns the header id and product id into integers, and price, quantity, amount
                // and discount into decimals. When a conversion fails, the empty catch leaves that
                // slot as the cell text.
                try {
                    headValues[1] = Convert.ToInt32(headValues[1] as string);
                } catch { }
                try {
                    headValues[2] = Convert.ToInt32(headValues[2] as string);
                } catch { }

                try {
                    headValues[3] = Ins.ToDecimal(headValues[3] as string);
                } catch { }
                try {
                    headValues[4] = Ins.ToDecimal(headValues[4] as string);
                } catch { }
                try {
                    headValues[5] = Ins.ToDecimal(headValues[5] as string);
                } catch { }
                try {
                    headValues[6] = Ins.ToDecimal(headValues[6] as string);
                } catch { }
                // Rows with a saved id are updated in place. @fdValues0 is the row id, and 1 to 7
                // are header id, product id, price, quantity, amount, discount and remark.
                if (id > 0)//大于0代表以前就已经有的数据，要更新数据
                {
                    Stt.StringBuilder.Remove(0, Stt.StringBuilder.Length);      //移除所有的字符

                    Stt.StringBuilder.Append("update xsckdmxb set ");
                    Stt.StringBuilder.Append("hid = @fdValues1, spid = @fdValues2,dj = @fdValues3, sl = @fdValues4,je = @fdValues5,zke = @fdValues6,");
                    Stt.StringBuilder.Append("bz = @fdValues7");
                    Stt.StringBuilder.Append(" where id = @fdValues0");
                    Stt.cmd.CommandText = Stt.StringBuilder.ToString();

                    for (int fv = 0; fv < xFieldCount; fv++)
                        Stt.cmd.Parameters.AddWithValue("@fdValues" + fv, this.headValues[fv]);

                    Stt.cmd.CommandText = Stt.StringBuilder.ToString();
                    Stt.cmd.ExecuteNonQuery();//执行更新
                }
                else if (grid1.HasData(r))//如果修改的这一行有数据就插入，没有数据的数据行排除在外
                {
                    // Links the new detail row to the header just saved by SaveHzb.
                    this.headValues[1] = ckdhzb_id;	//插入出库单详表，将头表ID写入
                    Stt.StringBuilder.Remove(0, Stt.StringBuilder.Length);      //移除所有的字符
                    //拼接出来插入sql语句
                    Stt.StringBuilder.Append("insert into xsckdmxb values(null,");
                    // Builds "@fdValues1,...,@fdValues7," and then removes the final comma. The
                    // statement becomes "insert into xsckdmxb
                    // values(null,@fdValues1,...,@fdValues7)".
                    for (int fv = 1; fv < xFieldCount; fv++) {
                        Stt.StringBuilder.Append("@fdValues" + fv);
                        Stt.StringBuilder.Append(",");
                    }
                    Stt.StringBuilder.Remove(Stt.StringBuilder.Length - 1, 1);
                    Stt.StringBuilder.Append(")");
                    Stt.cmd.CommandText = Stt.StringBuilder.ToString();
                    for (int fv = 1; fv < xFieldCount; fv++)
                        Stt.cmd.Parameters.AddWithValue("@fdValues" + fv, this.headValues[fv]);
                    Stt.cmd.ExecuteNonQuery();
                    Stt.cmd.CommandText = "select last_insert_rowid()";
                    id = Convert.ToInt32(Stt.cmd.ExecuteScalar());
                    // Writes the new id and header id back into the grid, so a later save of the
                    // same row takes the update branch instead of inserting again.
                    grid1.Cell(r, c_id).Text = id.ToString();     //插入内存的网格表格中
                    grid1.Cell(r, c_hid).Text = ckdhzb_id.ToString();
                }
            }
            grid1.AutoRedraw = true;
            grid1.Refresh();
            // Empty after a save, which also stops the closing prompt.
            changedRows.Clear();
        }
        #endregion

        /// <summary>
        /// 如果存在卡交易，修改会员卡的积分和结余款
        /// </summary>
        /// <param name="id"></param>
        /// <param name="jf"></param>
        public void UpdateJF(int id, int jf, decimal car_avail, decimal car_xfje) {
            // Overwrites points, balance and total spending with absolute values that the caller
            // computed. It does not add to them, unlike the increments in POS销售命令.
            Stt.ClearStringBuider();
            Stt.StringBuilder.Append("update hyzlb set jf = ");
            Stt.StringBuilder.Append(jf);
            Stt.StringBuilder.Append(",jyk=");
            Stt.StringBuilder.Append(car_avail);
            Stt.StringBuilder.Append(",xfje=");
            Stt.StringBuilder.Append(car_xfje);
            Stt.StringBuilder.Append(" where id = ");
            Stt.StringBuilder.Append(id);
            Stt.cmd.CommandText = Stt.StringBuilder.ToString();
            Stt.cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Runs in its own transaction. The account balance changes for any amount, but receipt
        /// records and the paid amount are written only for a positive amount.
        /// </summary>
        public void Pay(decimal je, int zh) {
            //收款操作，各种记账
            Stt.trans = Stt.conn.BeginTransaction();
            Stt.UpdateBank(zh, je);           //更新相关账户的余额
            if (je > 0) {     //收款了才记账
                Stt.ClearStringBuider();
                // Receipt header for money paid into account zh, with the cashier and member of
                // the current sale.
                Stt.StringBuilder.Append("insert into xsskdhzb(fsrq,djzt,jbrid,hyid,zhid,je,ywlx,syjyk,xt,bz)values(");
                Stt.StringBuilder.Append(DateTime.Now.Ticks);
                Stt.StringBuilder.Append(",4,");
                Stt.StringBuilder.Append(jbrid);
                Stt.StringBuilder.Append(",");
                Stt.StringBuilder.Append(hyid);
                Stt.StringBuilder.Append(",");
                Stt.StringBuilder.Append(zh);
                Stt.StringBuilder.Append(",");
                Stt.StringBuilder.Append(je);
                Stt.StringBuilder.Append(",0,0,1,'POS销售')");
                Stt.cmd.CommandText = Stt.StringBuilder.ToString();
                Stt.cmd.ExecuteNonQuery();
                skdhzb_id = Stt.Last_Insert_RowID();    //记住主键编号

                Stt.ClearStringBuider();
                // Detail row linking this receipt to the sale header ckdhzb_id.
                Stt.StringBuilder.Append("insert into xsskdmxb values(null,");
                Stt.StringBuilder.Append(skdhzb_id);
                Stt.StringBuilder.Append(",");
                Stt.StringBuilder.Append(ckdhzb_id);
                Stt.StringBuilder.Append(",");
                Stt.StringBuilder.Append(je);
                Stt.StringBuilder.Append(",'出库时收款')");
                Stt.cmd.CommandText = Stt.StringBuilder.ToString();
                Stt.cmd.ExecuteNonQuery();

                Stt.ClearStringBuider();
                // Reads the amount already paid on the sale and adds this payment to it. A sale
                // paid 30 in cash and then 50 by card ends with wcje = 80.
                Stt.StringBuilder.Append("select wcje from xsckdhzb where id = ");
                Stt.StringBuilder.Append(ckdhzb_id);
                Stt.cmd.CommandText = Stt.StringBuilder.ToString();
                je += Ins.ToDecimal(Stt.cmd.ExecuteScalar());

                Stt.ClearStringBuider();
                Stt.StringBuilder.Append("update xsckdhzb set wcje = ");
                Stt.StringBuilder.Append(je);
                Stt.StringBuilder.Append(" where id = ");
                Stt.StringBuilder.Append(ckdhzb_id);

                Stt.cmd.CommandText = Stt.StringBuilder.ToString();
                Stt.cmd.ExecuteNonQuery();
            }
            // Commits the balance change and the records together.
            Stt.trans.Commit();
        }



        /// <summary>
        /// 采用结余款支付
        /// </summary>
        /// <param name="je"></param>
        public void PayByJYK(decimal je) {
            // Pays from the member's stored balance. No account is touched, so UpdateBank is not
            // called.
            string bz = "POS销售,结余款减少" + je;
            Stt.trans = Stt.conn.BeginTransaction();
            Stt.ClearStringBuider();
            // The header's je column gets 0 and the amount goes to syjyk. The card balance itself
            // is lowered later, by UpdateJF at checkout.
            Stt.StringBuilder.Append("insert into xsskdhzb(fsrq,djzt,jbrid,hyid,je,ywlx,syjyk,bz)values(");
            Stt.StringBuilder.Append(DateTime.Now.Ticks);
            Stt.StringBuilder.Append(",4,");
            Stt.StringBuilder.Append(jbrid);
            Stt.StringBuilder.Append(",");
            Stt.StringBuilder.Append(hyid);
            Stt.StringBuilder.Append(",0,0,");//往来金额＝０
            Stt.StringBuilder.Append(je);
            Stt.StringBuilder.Append(",'");
            Stt.StringBuilder.Append(bz);
            Stt.StringBuilder.Append("')");

            Stt.cmd.CommandText = Stt.StringBuilder.ToString();
            Stt.cmd.ExecuteNonQuery();
            skdhzb_id = Stt.Last_Insert_RowID();    //记住主键编号

            // Detail row linking this receipt to the current sale header.
            Stt.ClearStringBuider();
            Stt.StringBuilder.Append("insert into xsskdmxb values(null,");
            Stt.StringBuilder.Append(skdhzb_id);
            Stt.StringBuilder.Append(",");
            Stt.StringBuilder.Append(ckdhzb_id);
            Stt.StringBuilder.Append(",");
            Stt.StringBuilder.Append(je);
            Stt.StringBuilder.Append(",'出库时收款（使用结余款支付）')");
            Stt.cmd.CommandText = Stt.StringBuilder.ToString();
            Stt.cmd.ExecuteNonQuery();

            Stt.ClearStringBuider();
            Stt.StringBuilder.Append("select wcje from xsckdhzb where id = ");
            Stt.StringBuilder.Append(ckdhzb_id);
            Stt.cmd.CommandText = Stt.StringBuilder.ToString();
            // Adds the card payment to the sale's paid amount, exactly as Pay does.
            je += Ins.ToDecimal(Stt.cmd.ExecuteScalar());

            Stt.ClearStringBuider();
            Stt.StringBuilder.Append("update xsckdhzb set wcje = ");
            Stt.StringBuilder.Append(je);
            Stt.StringBuilder.Append(" where id = ");
            Stt.StringBuilder.Append(ckdhzb_id);

            Stt.cmd.CommandText = Stt.StringBuilder.ToString();
            Stt.cmd.ExecuteNonQuery();
            Stt.trans.Commit();
        }

        /// <summary>
        /// 推送来的POS销售，如结算一样记账：出库、出库单、现金和刷卡收款、会员积分和消费额。
        /// Values 的行同 xsckdmxb：列2至7为 spid, dj, sl, je, zke, bz。
        /// </summary>
        public void POS销售命令(Net.AddPOSCommand cmd) {
            // Pay writes jbrid and hyid into its receipts. The fields are switched to the
            // command's cashier and member here and restored at the end.
            int j = jbrid, h = hyid;    //收款记在命令的经办人和会员名下
            jbrid = cmd.jbrid;
            hyid = cmd.hyid;
            Stt.trans = Stt.conn.BeginTransaction();
            // Header with the command's amounts, paid amount 0, and the remark followed by
            // "POS销售".
            Stt.cmd.CommandText = "insert into xsckdhzb(fsrq,djzt,jbrid,hyid,ckid,yhe,ywje,wcje,bz)values(@fsrq,4,@jbrid,@hyid,@ckid,@yhe,@ywje,0,@bz)";
            Stt.cmd.Parameters.AddWithValue("@fsrq", DateTime.Now.Ticks);
            Stt.cmd.Parameters.AddWithValue("@jbrid", cmd.jbrid);
            Stt.cmd.Parameters.AddWithValue("@hyid", cmd.hyid);
            Stt.cmd.Parameters.AddWithValue("@ckid", cmd.ckid);
            Stt.cmd.Parameters.AddWithValue("@yhe", cmd.yhje);
            Stt.cmd.Parameters.AddWithValue("@ywje", cmd.ywje);
            Stt.cmd.Parameters.AddWithValue("@bz", cmd.bz + "POS销售");
            Stt.cmd.ExecuteNonQuery();
            ckdhzb_id = Stt.Last_Insert_RowID();
            // For each pushed row, ships column 4 as quantity of product column 2 from the
            // command's warehouse, then copies columns 2 to 7 into a new detail row.
            for (int i = 0; i < cmd.Values.GetLength(0); i++) {
                Stt.SPCK(cmd.ckid, Ins.ToInt32(cmd.Values[i, 2]), Ins.ToDecimal(cmd.Values[i, 4]));
                Stt.cmd.CommandText = "insert into xsckdmxb values(null,@hid,@v2,@v3,@v4,@v5,@v6,@v7)";
                Stt.cmd.Parameters.AddWithValue("@hid", ckdhzb_id);
                for (int c = 2; c < xFieldCount; c++)
                    Stt.cmd.Parameters.AddWithValue("@v" + c, cmd.Values[i, c]);
                Stt.cmd.ExecuteNonQuery();
            }
            // Committed before the payments, because Pay opens a transaction of its own.
            Stt.trans.Commit();
            // Cash and card amounts go to the accounts named in the command. A zero amount writes
            // nothing.
            if (cmd.xjskje != 0)
                Pay((decimal)cmd.xjskje, cmd.xjzhid);
            if (cmd.yhskje != 0)
                Pay((decimal)cmd.yhskje, cmd.yhzhid);
            if (cmd.hyid > 1) {
                // For a member, adds the command's points and business amount to the stored totals
                // with SQL increments.
                Stt.cmd.CommandText = "update hyzlb set jf = jf + @jf, xfje = xfje + @je where id = @id";
                Stt.cmd.Parameters.AddWithValue("@jf", cmd.hyjf);
                Stt.cmd.Parameters.AddWithValue("@je", cmd.ywje);
                Stt.cmd.Parameters.AddWithValue("@id", cmd.hyid);
                Stt.cmd.ExecuteNonQuery();
            }
            // Restores the form's own cashier and member so that the sale on screen is unaffected.
            jbrid = j;
            hyid = h;
        }

        /// <summary>
        /// 使用物品
        /// </summary>
        /// <param name="gi"></param>
        void GoodsDelivery(Dictionary<int, GoodsInfo> gi) {
            // Ships from the configured warehouse one quantity per product id, using the totals
            // that GoodsGroup grouped from the grid.
            foreach (int pid in gi.Keys) {
                Stt.SPCK(ckid, pid, gi[pid].sl);
            }
        }
        /// <summary>
        /// 按下商品条码输入框旁的搜索商品的按钮
        /// </summary>
        private void btn_sptm_Click(object sender, EventArgs e) {
            // The search dialog receives this form, which implements IInputHelper, as its owner
            // and target.
            frm_查找商品 frm = new frm_查找商品(this);
            frm.ShowDialog(this);
        }

        private void btn_hytm_Click(object sender, EventArgs e) {
            frm_会员浏览 frm = new frm_会员浏览();
            // On OK, hyid takes the chosen id. RefreshByHYID then loads and shows that member.
            if (DialogResult.OK == frm.ShowDialog()) {
                hyid = frm.HYID;
                RefreshByHYID(frm.HYID);
            }
        }

        //敲回车键的响应函数，扫描枪会自动敲下一个回车符
        //会根据之前输入的条码进行自动搜索然后更新UI
        void txt_sptm_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == '\r') {
                // Redraw is off while rows are added and is switched back on after the input box
                // is cleared.
                grid1.AutoRedraw = false;
                string str = txt_sptm.Text.Trim(); //去头尾空格
                // The blank entry row at the bottom, where a new product is written.
                int r = grid1.Rows - 1;
                // An entry of 8 characters or more (EAN-8 to EAN-13) is treated as a barcode. Any
                // other non-empty entry is a product id, and an empty entry opens the search dialog.
                if (str.Length >= 8) {    //认为是编码
                    // If the barcode is already in the grid, UpdateQuantity returns that row and
                    // the row is selected instead of getting a duplicate.
                    int row = grid1.UpdateQuantity(c_sptm, str, c_dhl, 1);

                    if (row > 0)
                        grid1.Range(row, 0, row, 0).SelectCells();
                    else {        // 表中没有该商品，追加新的商品
                        long tm;
                        // A barcode that is not a whole number is looked up as 0.
                        long.TryParse(str, out tm);
                        Stt.cmd.CommandText = "select id,spmc,pybm,ggxh,dw,sj,sxjf from spzlb where sptm = @sptm";
                        Stt.cmd.Parameters.AddWithValue("@sptm", tm);
                        Stt.reader = Stt.cmd.ExecuteReader();

                        if (Stt.reader.Read()) {
                            // Fills the entry row with the product. The amount equals the sale
                            // price because the quantity starts at 1.
                            grid1.Cell(r, c_sptm).Text = str;             //只对这一格赋值
                            grid1.Cell(r, c_spid).Text = Convert.ToString(Stt.reader.GetValue(0));
                            grid1.Cell(r, c_spmc).Text = Convert.ToString(Stt.reader.GetValue(1));
                            grid1.Cell(r, c_pybm).Text = Convert.ToString(Stt.reader.GetValue(2));
                            grid1.Cell(r, c_ggxh).Text = Convert.ToString(Stt.reader.GetValue(3));
                            grid1.Cell(r, c_dw).Text = Convert.ToString(Stt.reader.GetValue(4));
                            grid1.Cell(r, c_dhj).Text = Convert.ToString(Stt.reader.GetValue(5));
                            grid1.Cell(r, c_dhl).Text = "1";
                            grid1.Cell(r, c_je).Text = Convert.ToString(Stt.reader.GetValue(5));
                            string sxjf = Convert.ToString(Stt.reader.GetValue(6));
                            // The points value is kept only when its text does not begin with '0',
                            // so "0" and "0.00" leave the cell blank. The Tag holds the per-unit
                            // points that CellChange scales by quantity.
                            if (sxjf[0] != '0') {
                                grid1.Cell(r, c_sxjf).Text = sxjf;
                                grid1.Cell(r, c_sxjf).Tag = sxjf;
                            }
                            // Adds a new blank entry row under the product and scrolls down one
                            // row.
                            grid1.Rows += 1;                        //增添一行
                            grid1.TopRow += 1;                      //位置下移
                            grid1.Range(r, 0, r, 0).SelectCells();
                        }
                        Stt.reader.Close();
                    }
                } else if (str.Length > 0) //不是条码，按商品编号查找
                {
                    int spid;
                    // Text that is not a number becomes product id 0.
                    int.TryParse(str, out spid);
                    AddGoods(spid, 1);
                } else if (str.Length == 0) {
                    // Enter on an empty box opens the product search dialog.
                    btn_sptm_Click(null, null);
                }
                e.Handled = true;
                // Clears the box for the next scan, whatever path was taken.
                txt_sptm.Clear();
                grid1.AutoRedraw = true;
                grid1.Refresh();
            }
        }

        /// <summary>
        /// 鼠标按下时的事件响应接口(扫描商品条码)
        /// </summary>
        void btn_sptm_MouseDown(object sender, MouseEventArgs e) {
            // Shows a prompt in the box. Clicking the box clears it through txt_sptm_Click.
            txt_sptm.Text = "扫描商品条码";
        }
        void btn_hytm_MouseDown(object sender, MouseEventArgs e) {
            txt_hytm.Text = "扫描会员条码";
        }

        private void btn_input_Click(object sender, EventArgs e) {
            frm_InputHelper frm = new frm_InputHelper();
            frm.Show();
        }

        void txt_hytm_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == '\r') {                    
                string str = txt_hytm.Text.Trim(); //去头尾空格
                // Text that is not a number is ignored and stays in the box, and the key is not
                // marked handled.
                if (!long.TryParse(str, out hykh)) {
                    return;
                } else {
                    Stt.cmd.CommandText = "select id from hyzlb where hykh = @hykh";
                    Stt.cmd.Parameters.AddWithValue("@hykh", hykh);
                    // Looks up the row id for the card number. RefreshByHYID changes the display
                    // only when that id has a hyzlb row.
                    RefreshByHYID(Ins.ToInt32(Stt.cmd.ExecuteScalar()));
                    txt_hytm.Clear();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Shows the member of row id hyid and makes it the member of this sale.
        /// </summary>
        private void RefreshByHYID(long hyid) {
            bool success = false;
            // The left join finds a member even without a member type, leaving type name and
            // points ratio empty.
            Stt.cmd.CommandText = "select hykh,hymc,hylxb.mc,jf,zk,zp,hylxb.jfbl,jyk,sfsx,hyzlb.zdtzje,xfje from hyzlb left join hylxb on hyzlb.hylxid = hylxb.id where hyzlb.id = @hyid limit 1";
            Stt.cmd.Parameters.AddWithValue("@hyid", hyid);
            Stt.reader = Stt.cmd.ExecuteReader();
            if (Stt.reader.Read()) {
                // The member becomes part of the sale only once the row has been found. A failed
                // lookup keeps the previous member.
                this.hyid = (int)hyid;
                pan_hyxx.Visible = true;
                btn_clearHY.Visible = true;
                hykh = Convert.ToInt64(Stt.reader.GetValue(0));
                lbl_hykh.Text = hykh.ToString();
                lbl_hymc.Text = Convert.ToString(Stt.reader.GetValue(1));
                lbl_hylx.Text = Convert.ToString(Stt.reader.GetValue(2));
                lbl_hyjf.Text = Convert.ToString(Stt.reader.GetValue(3));
                // Available points are parsed back from the label text just set.
                int.TryParse(lbl_hyjf.Text, out hyjf);
                decimal.TryParse(Convert.ToString(Stt.reader.GetValue(4)), out hydz);
                // Below 1, the factor is shown followed by 折. At 1 or above, the label reads 不打折.
                if (hydz < 1) {
                    lbl_hydz.Text = hydz.ToString() + "折";
                } else {
                    lbl_hydz.Text = "不打折";
                }
                // The photo is a byte array. A null value or a decoding error leaves no picture.
                byte[] image = Stt.reader.GetValue(5) as byte[];
                try {
                    if (image != null)
                        pic_hyzp.SetImage(image);
                    else
                        pic_hyzp.Image = null;
                } catch {
                    pic_hyzp.Image = null;
                }
                hyjfbl = Ins.ToInt32(Stt.reader.GetValue(6));
                lbl_hyjyk.Text = Convert.ToString(Stt.reader.GetValue(7));
                decimal.TryParse(lbl_hyjyk.Text, out hyjyk);
                // sfsx 0 means frozen. The member panel is then disabled and the frozen label
                // shown, and IsAvailCard stays false.
                if (Ins.ToInt32(Stt.reader.GetValue(8)) == 0) {
                    hysfsx = false;
                } else {
                    hysfsx = true;
                }
                if (hysfsx) {
                    pan_hyxx.Enabled = true;
                    lbl_frozen.Visible = false;
                } else {
                    pan_hyxx.Enabled = false;
                    lbl_frozen.Visible = true;
                }
                card_overdraft_max = Ins.ToDecimal(Stt.reader.GetValue(9));
                card_xfje = Ins.ToDecimal(Stt.reader.GetValue(10));
                // Applies the new discount and points ratio to the products already in the grid.
                ReSum();
                success = true;
            }

            // Closed before the next query, because Stt.cmd and Stt.reader are shared.
            Stt.reader.Close();
            if (success) {
                // Debt is the unpaid part of this member's sales. Sales of 100 with 60 paid and 50
                // with 50 paid give 40.
                Stt.cmd.CommandText = "select sum(ywje-wcje) from xsckdhzb where hyid = @hyid and ywje>wcje";
                Stt.cmd.Parameters.AddWithValue("@hyid", hyid);
                decimal ts = Ins.ToDecimal(Stt.cmd.ExecuteScalar());
                if (ts > 0) {
                    lbl_overdraft.ForeColor = Color.Red;
                } else {
                    lbl_overdraft.ForeColor = Color.Black;
                }
                lbl_overdraft.Text = ts.ToString("f2");
                // Remaining credit = maximum overdraft − debt; 500 − 40 = 460. The result can be
                // negative.
                card_overdraft_avail = card_overdraft_max - ts;
            }

        }

        #region 实现接口IInputHelper输入接口
        /// <summary>
        /// 批量添加选中的商品
        /// </summary>
        /// <param name="e">选中商品的编号、数量和价格</param>
        public void InputHelper(CallBackArgs e) {
            grid1.AutoRedraw = false;
            // Product lookups run inside one transaction, committed after the loop.
            Stt.trans = Stt.conn.BeginTransaction();
            bool flag = false;
            // The first new product goes into the blank entry row.
            int targetRow = grid1.Rows - 1;
            int countEquals = 0;
            int row = 0;
            // When only the header row exists, writing starts at row 1.
            if (targetRow == 0)
                targetRow = 1;
            // One row per selected id is added up front. Rows for ids already in the grid stay
            // unused and are removed after the loop.
            grid1.Rows += e.Id.Count;//按选中的商品数量增加行
            for (int i = 0; i < e.Id.Count; i++) {
                // An id already in the grid has its quantity raised in its existing row and is
                // counted in countEquals.
                row = grid1.UpdateQuantity(c_spid, e.Id[i].ToString(), c_dhl, e.Quantity[i]);
                if (row > 0) {
                    countEquals++;
                    // When the last id matched an existing row, flag makes that row the one
                    // selected.
                    if (i + 1 != e.Id.Count) {
                        continue;
                    } else {
                        flag = true;
                        break;
                    }
                } else {
                    Stt.cmd.CommandText = "select sptm,spmc,pybm,ggxh,dw,sxjf from spzlb where id = @sn";
                    Stt.cmd.Parameters.AddWithValue("@sn", e.Id[i]);
                    Stt.reader = Stt.cmd.ExecuteReader();
                    while (Stt.reader.Read()) {
                        // Product ids are unique, so this loop runs at most once. Price and
                        // quantity come from the dialog, not from spzlb.
                        grid1.Cell(targetRow, c_spid).Text = Convert.ToString(e.Id[i]); //只对这一格赋值
                        grid1.Cell(targetRow, c_sptm).Text = Convert.ToString(Stt.reader.GetValue(0)); //只对这一格赋值
                        grid1.Cell(targetRow, c_spmc).Text = Convert.ToString(Stt.reader.GetValue(1));
                        grid1.Cell(targetRow, c_pybm).Text = Convert.ToString(Stt.reader.GetValue(2));
                        grid1.Cell(targetRow, c_ggxh).Text = Convert.ToString(Stt.reader.GetValue(3));
                        grid1.Cell(targetRow, c_dw).Text = Convert.ToString(Stt.reader.GetValue(4));
                        grid1.Cell(targetRow, c_dhj).Text = e.Price[i].ToString();
                        string sxjf = Convert.ToString(Stt.reader.GetValue(5));
                        if (sxjf[0] != '0') {
                            grid1.Cell(targetRow, c_sxjf).Text = sxjf;
                            grid1.Cell(targetRow, c_sxjf).Tag = sxjf;
                        }
                        grid1.Cell(targetRow, c_dhl).Text = e.Quantity[i].ToString();
                        // Writes the current header id, which is the id of the last saved sale.
                        grid1.Cell(targetRow, c_hid).Text = ckdhzb_id.ToString();
                    }
                    Stt.reader.Close();
                    targetRow++;
                }
            }
            Stt.trans.Commit();
            targetRow--;
            // Trace with 5 rows and ids A (new), B (existing), C (new): rows grow to 8, A fills
            // row 4, C fills row 5, and targetRow ends at 5. Removing the one unused row leaves 7
            // rows, with row 6 the blank entry row.
            grid1.Rows -= countEquals;
            // Scrolls down by the number of rows actually added.
            grid1.TopRow += e.Id.Count - countEquals; //位置下移
            if (!flag)
                grid1.Range(targetRow, 0, targetRow, 0).SelectCells();
            else
                grid1.Range(row, 0, row, 0).SelectCells();
            grid1.AutoRedraw = true;
            grid1.Refresh();
        }


        /// <summary>
        /// 按商品编号添加商品
        /// </summary>
        /// <param name="spid">商品ID</param>
        /// <param name="sl"></param>
        public void AddGoods(int spid, decimal sl) {
            // An id already in the grid has its quantity raised by sl, and that row is selected.
            int row = grid1.UpdateQuantity(c_spid, spid.ToString(), c_dhl, sl);
            if (row > 0) {
                grid1.Range(row, 0, row, 0).SelectCells();
                return;
            }
            Stt.cmd.CommandText = "select id,sptm,spmc,pybm,ggxh,dw,sj,sxjf from spzlb where id = @spid";
            Stt.cmd.Parameters.AddWithValue("@spid", spid);
            Stt.reader = Stt.cmd.ExecuteReader();

            if (Stt.reader.Read()) {
                // Writes into the blank entry row, then adds a new blank row below it.
                int r = grid1.Rows - 1;
                grid1.Cell(r, c_spid).Text = Convert.ToString(Stt.reader.GetValue(0));
                grid1.Cell(r, c_sptm).Text = Convert.ToString(Stt.reader.GetValue(1));
                grid1.Cell(r, c_spmc).Text = Convert.ToString(Stt.reader.GetValue(2));
                grid1.Cell(r, c_pybm).Text = Convert.ToString(Stt.reader.GetValue(3));
                grid1.Cell(r, c_ggxh).Text = Convert.ToString(Stt.reader.GetValue(4));
                grid1.Cell(r, c_dw).Text = Convert.ToString(Stt.reader.GetValue(5));
                grid1.Cell(r, c_dhj).Text = Convert.ToString(Stt.reader.GetValue(6));
                grid1.Cell(r, c_dhl).Text = sl.ToString();
                grid1.Cell(r, c_je).Text = Convert.ToString(Stt.reader.GetValue(6));
                // Same rule as for scanning: points starting with '0' stay blank, and the Tag
                // keeps the per-unit value.
                string sxjf = Convert.ToString(Stt.reader.GetValue(7));
                if (sxjf[0] != '0') {
                    grid1.Cell(r, c_sxjf).Text = sxjf;
                    grid1.Cell(r, c_sxjf).Tag = sxjf;
                }
                grid1.Rows += 1;                        //增添一行
                grid1.TopRow += 1;                      //位置下移
                grid1.Range(r, 0, r, 0).SelectCells();
            }
            Stt.reader.Close();
        }
        #endregion

        private void txt_sptm_Click(object sender, EventArgs e) {
            // Clicking clears any prompt or partial entry before scanning.
            txt_sptm.Clear();
        }

        private void txt_hytm_Click(object sender, EventArgs e) {
            txt_hytm.Clear();
        }

        private void btn_clearHY_Click(object sender, EventArgs e) {
            // Reset first, so the ReSum that follows no longer takes the member discount off the
            // receivable.
            Reset_Car();
            ReSum();
            txt_hytm.Focus();
        }
        /// <summary>
        /// 重置会员信息
        /// </summary>
        private void Reset_Car() {
            // Puts back the no-member values. Afterwards IsAvailCard is false, so ReSum stops
            // working out member figures.
            pan_hyxx.Visible = false;
            hyid = 1;
            hydz = 1;
            hyyh = 0;
            hybcjf = 0;
            hysfsx = false;
            card_overdraft_avail = 0;
            card_overdraft_max = 0;
            card_use = 0;
            card_xfje = 0;
            btn_clearHY.Visible = false;
            lbl_bcyh.Text = string.Empty;
            // Disposes the photo before dropping it, since the bitmap holds system resources.
            if (pic_hyzp.Image != null) { pic_hyzp.Image.Dispose(); pic_hyzp.Image = null; }
        }

        private void toolStripButton添加会员_Click(object sender, EventArgs e) {
            frm_添加会员资料 frm = new frm_添加会员资料();
            frm.ShowDialog(this);
        }

        private void toolStripButton设为赠品_Click(object sender, EventArgs e) {
            // Gifts need a usable card and a selected product row. Otherwise the 临时会员 message is
            // shown.
            if (IsAvailCard && grid1.ActiveCell.Row > 0) {
                // Points needed for the row, already multiplied by its quantity.
                int jf = (int)Ins.ToDecimal(grid1.Cell(grid1.ActiveCell.Row, c_sxjf).Text);
                if (jf == 0) {
                    Ins.MessageBox("该商品不参与积分兑换！");
                    return;
                }
                // card_mark_use counts points already given for gift rows. With 200 available, 150
                // used and this row needing 80, the total is 230, which is more than 200, so the
                // gift is refused.
                if (jf + card_mark_use > hyjf) {
                    Ins.MessageBox("当前积分不足！");
                    return;
                }
                // An amount of exactly 0 marks the row as a gift. ReSum counts its points into
                // card_mark_use.
                grid1.Cell(grid1.ActiveCell.Row, c_je).Text = "0.00";
                grid1.Selection.ForeColor = Color.Red;
                grid1.Selection.FontName = "华文彩云";
            } else {
                Ins.MessageBox("临时会员不享受积分兑换商品！");
            }
        }

        private void toolStripButton会员充值_Click(object sender, EventArgs e) {
            if (IsAvailCard) {
                // The dialog starts from the current balance. czhje is the new balance, not the
                // amount added.
                frm_会员卡充值 frm = new frm_会员卡充值(hyid, hyjyk);
                if (DialogResult.OK == frm.ShowDialog(this)) {
                    // The difference goes to the cash or card account. A balance raised from 100
                    // to 300 adds 200 to that account.
                    int zh = frm.cash ? xjzhid : skzhid;
                    Stt.UpdateBank(zh, frm.czhje - hyjyk);
                    lbl_hyjyk.Text = frm.czhje.ToString();
                    hyjyk = frm.czhje;
                    // Saves the new balance to the member record.
                    Stt.SetHYJYK(hyid, hyjyk);
                }
            }
        }

        private void toolStripButton冻结_Click(object sender, EventArgs e) {
            if (IsAvailCard) {
                //失效会员记录，不删除这个会员的任何数据
                Stt.cmd.CommandText = "update hyzlb set sfsx = 0 where id = @id";
                Stt.cmd.Parameters.AddWithValue("@id", hyid);
                // Treated as done only when exactly one member row changed. The screen then shows
                // the card as frozen.
                if (Stt.cmd.ExecuteNonQuery() == 1) {
                    Ins.MessageBox("该会员卡已被冻结");
                    hysfsx = false;
                    ReSum();
                    pan_hyxx.Enabled = false;
                    lbl_frozen.Visible = true;
                }
            }
        }

        private void toolStripButton卡解冻_Click(object sender, EventArgs e) {
            // Unfreezing needs a loaded member whose card is frozen.
            if (hyid > 1 && hysfsx==false) {
                //更新会员卡状态
                Stt.cmd.CommandText = "update hyzlb set sfsx = 1 where id = @id";
                Stt.cmd.Parameters.AddWithValue("@id", hyid);
                if (Stt.cmd.ExecuteNonQuery() == 1) {
                    Ins.MessageBox("该会员卡已经解冻");
                    pan_hyxx.Enabled = true;
                    lbl_frozen.Visible = false;
                    hysfsx = true;
                    ReSum();
                }
            }
        }
        /// <summary>
        /// 旧卡换发新卡，完成积分和结余款的转移
        /// </summary>
        private void toolStripButton换发新卡_Click(object sender, EventArgs e) {
            frm_换发新卡 frm = new frm_换发新卡();
            frm.ShowDialog(this);
        }

        private void toolStripButton删除行_Click(object sender, EventArgs e) {
            // Only product rows can be deleted, never the header or the blank entry row. With Rows
            // = 4, row 3 is the entry row, and 3 + 1 < 4 is false.
            if (grid1.ActiveCell.Row > 0 && grid1.ActiveCell.Row + 1 < grid1.Rows) {
                // The grid is unlocked only for the deletion and locked again right after.
                grid1.Locked = false;
                grid1.Selection.DeleteByRow();
                // When the deletion leaves only the header, a blank entry row is added back.
                if (grid1.Rows == 1)
                    grid1.Rows = 2;
                grid1.Locked = true;
                ReSum();
            }
        }

        private void toolStripButton全部清除_Click(object sender, EventArgs e) {
            if (DialogResult.OK == MessageBox.Show("确定要全部清除吗？", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)) {
                grid1.AutoRedraw = false;
                // Setting Rows to 1 and then 2 drops every product row and leaves one blank entry
                // row.
                grid1.Rows = 1;
                grid1.Rows = 2;
                grid1.AutoRedraw = true;
                grid1.Refresh();
                // Clearing the edit list keeps the cleared rows from being saved or prompted about
                // later.
                changedRows.Clear();
                Reset_Car();
                d_yhe = 0;
                ReSum();
            }
        }

        private void toolStripButton修改数量_Click(object sender, EventArgs e) {
            if (grid1.ActiveCell.Row > 0) {
                // 可以修改已有的出库单商品信息
                decimal dj;
                int r = grid1.ActiveCell.Row;
                decimal.TryParse(grid1.Cell(r, c_dhl).Text, out dj);
                frm_修改数量 frm = new frm_修改数量(grid1.Cell(r, c_dhl).Text);
                if (DialogResult.OK == frm.ShowDialog()) {
                    decimal dj2 = frm.NewQuantity;
                    int id;
                    int.TryParse(grid1.Cell(r, c_spid).Text, out id);
                    // The new quantity is written with two decimals. CellChange then recomputes
                    // the row amount from it.
                    grid1.Cell(r, c_dhl).Text = dj2.ToString("f2");
                }
            }
        }

        private void toolStripButton修改单价_Click(object sender, EventArgs e) {
            if (grid1.ActiveCell.Row > 0) {
                //可以修改已有的出库单商品信息
                int r = grid1.ActiveCell.Row;
                frm_修改单价 frm = new frm_修改单价(grid1.Cell(r, c_dhj).Text);
                if (DialogResult.OK == frm.ShowDialog()) {
                    // The new price is written with two decimals, which updates the amount through
                    // CellChange.
                    grid1.Cell(r, c_dhj).Text = frm.NewPrice.ToString("f2");
                }
            }
        }

        private void toolStripButton整单优惠_Click(object sender, EventArgs e) {
            // The dialog starts from the current total and order discount, and Yhe returns the new
            // discount.
            frm_整单优惠 frm = new frm_整单优惠(d_zje, d_yhe);
            if (DialogResult.OK == frm.ShowDialog()) {
                d_yhe = frm.Yhe;
                // With a card, ReSum recomputes the member discount on the reduced base. Without
                // one, only the two labels are updated.
                if (IsAvailCard) {
                    ReSum();
                } else {
                    lbl_ysk.Text = Ins.GetSeperateString(d_zje - d_yhe);
                    lbl_yhe.Text = Ins.GetSeperateString(d_yhe);
                }
            }
        }

        private void toolStripButton开始结算_Click(object sender, EventArgs e) {
            // At least one product row is needed, since the last row is always the blank entry
            // row.
            if (grid1.Rows > 2) {//最后一行是空行，不作计算
                // The dialog gets the member state, balance, available credit and the receivable
                // after both discounts.
                frm_收款 frm = new frm_收款(lshytz, hyid, hysfsx,hyjyk, card_overdraft_avail, d_zje - d_yhe - hyyh);
                if (DialogResult.OK == frm.ShowDialog()) {
                    decimal cash, bank;
                    int posPrint = frm.posPrint;
                    cash = frm.d_recv_cash;
                    bank = frm.d_bank;
                    //保存出库单和收款单，其实应该把这个合成一个事务，
                    //因为这样在undo的情况下数据会错乱，出现数据一致性问题
                    Stt.trans = Stt.conn.BeginTransaction();
                    GoodsGroup GG = new GoodsGroup();   //商品集合类
                    // Groups rows 1 to Rows-2 by product id into the quantities that GoodsDelivery
                    // ships.
                    Dictionary<int, GoodsInfo> gi = GG.Group(1, grid1.Rows - 2, grid1, c_spid, c_dhl, c_je, c_zk);//将从第一行直到倒数第二行换成id和数量统计

                    // Stock leaves the warehouse and the sale is saved inside the same
                    // transaction. Save sets ckdhzb_id, which the payment and ticket steps below
                    // need.
                    GoodsDelivery(gi);//出库
                    Save();           //保存出库单
                    Stt.trans.Commit();  //触发保存操作

                    // Any nonzero cash amount, positive or negative, goes to Pay for the cash
                    // account.
                    if (Math.Abs(cash) > 0) {                   //进入收款记账
                        Pay(cash, xjzhid);              //记录收款记录
                    }

                    if (Math.Abs(bank) > 0) {
                        Pay(bank, skzhid);              //记录收款记录
                    }

                    // A card payment from the member's balance is written as its own receipt.
                    if (frm.d_car_use > 0) {   //存在卡交易
                        PayByJYK(frm.d_car_use);
                    }

                    //如果采用会员卡，记录会员卡卡交易
                    card_use = frm.d_car_use;
                    if (IsAvailCard) {
                        // Points = available + earned − given for gifts; 200 + 8 − 80 = 128.
                        // Balance = old balance + card top-up − card payment. Total spending grows
                        // by this sale's receivable.
                        UpdateJF(hyid, hyjf + hybcjf - card_mark_use, hyjyk + frm.d_car_in-frm.d_car_use, card_xfje + d_zje - d_yhe - hyyh);   //更新会员的积分
                    }

                    // Printed after the number is shown and before the reset below, because the
                    // ticket reads the number, the totals and the member fields.
                    lbl_djbh.Text = GetDjNum(ckdhzb_id.ToString());
                    // The ticket is printed only when the payment dialog asked for it.
                    if (posPrint > 0)
                        PrintTicket(frm.d_cash, frm.d_bank, frm.d_zl);
                    Stt.ClearStringBuider();

                    grid1.AutoRedraw = false;
                    // Setting Rows to 1 and then 2 clears the sold rows and leaves a blank entry
                    // row for the next sale.
                    this.grid1.Rows = 1; //这里是为了删除多余的行
                    grid1.Rows = 2;
                    grid1.AutoRedraw = true;
                    grid1.Refresh();
                    
                    txt_hytm.Clear();   //清除会员条码
                    if (pic_hyzp.Image != null) { pic_hyzp.Image.Dispose(); pic_hyzp.Image = null; } 
                    Reset_Car();        //重置会员设置
                    d_yhe = 0;          //清除整单优惠金额
                    ReSum();
                }
                // The barcode box gets focus again even when the payment dialog was cancelled.
                txt_sptm.Focus();
            }
        }

        /// <summary>
        /// 打印小票
        /// </summary>
        void PrintTicket(decimal cash,decimal bank,decimal zlje) {
            // "CK000042" is printed as "NO.000042".
            ticket.xsckdhzbid = lbl_djbh.Text.Replace("CK","NO.");
            ticket.clentID = Ins.ClientID.ToString();
            ticket.num_ = d_num.ToString("f0");
            ticket.total_ = d_zje.ToString("f2");
            // The discount line stays empty when there is no order discount.
            if (d_yhe > 0)
                ticket.yhe = d_yhe.ToString("f2");
            else
                ticket.yhe = string.Empty;
            ticket.amount_ = (d_zje - d_yhe - hyyh).ToString("f2");
            // Cash received is printed with one decimal. The other amounts use two.
            ticket.recv_cash_ = cash.ToString("f1");
            if (bank > 0)
                ticket.recv_bank = bank.ToString("f2");
            else
                ticket.recv_bank = string.Empty;
            ticket.ret_cash = zlje.ToString("f2");
            // The member section is filled only for a valid card, and dropped otherwise.
            if (hysfsx && hyid > 1) {
                ticket.card_id_ = hyid;
                ticket.card_no_ = hykh.ToString();
                ticket.card_yh = hyyh.ToString("f2");
                ticket.card_use_ = card_use.ToString("f2");
                // Remaining balance = balance before the sale − amount paid by card.
                ticket.card_available_ = (hyjyk - card_use).ToString("f2");
                // Points after the sale = earned + available − given for gifts.
                ticket.card_mark_available_ = (hybcjf+hyjf-card_mark_use).ToString();
                ticket.card_mark_in_ = hybcjf.ToString();
            } else {
                ticket.card_id_ = 0;
            }
            datas_.Clear();
            // The item lines come from the saved detail rows joined to product names, so the
            // ticket lists what was written to the database.
            Stt.cmd.CommandText = "select spmc,dj,sl,je from xsckdmxb left join spzlb on spzlb.id = xsckdmxb.spid where hid = @hid";
            Stt.cmd.Parameters.AddWithValue("@hid", ckdhzb_id);
            Stt.reader = Stt.cmd.ExecuteReader();
            List<string> data2=null;
            while (Stt.reader.Read()) {
                data2 = new List<string>(4);
                data2.Add(Convert.ToString(Stt.reader.GetValue(0)));
                data2.Add(Convert.ToDecimal(Stt.reader.GetValue(1)).ToString("f2"));
                data2.Add(Convert.ToString(Stt.reader.GetValue(2)));
                data2.Add(Convert.ToDecimal(Stt.reader.GetValue(3)).ToString("f2"));
                datas_.Add(data2);
            }
            Stt.reader.Close();
            // With no saved rows nothing is printed, and ticket.datas_ is left as it was.
            if (data2 != null) {
                ticket.datas_ = datas_;
                PrintBill();
            }

        }

        private void toolStripButton重打小票_Click(object sender, EventArgs e) {
            // 重打本窗口打印的最后一张小票，未打印过时不打印
            if (ticket.datas_ != null)
                PrintBill();
        }

        /// <summary>
        /// On OK, the settings are read again, which can re-enable product entry.
        /// </summary>
        private void toolStripButton收银设置_Click(object sender, EventArgs e) {
            frm_收银设置 frm = new frm_收银设置();
            if (DialogResult.OK == frm.ShowDialog()) {
                InitializeSettings();
            }
        }
       
        private void 添加会员ToolStripMenuItem_Click(object sender, EventArgs e) {
            toolStripButton添加会员_Click(null, null);
        }

        /// <summary>
        /// The grid's context-menu 设为赠品 item is wired to this handler. It runs the same checks as
        /// the toolbar button.
        /// </summary>
        private void 赠送礼品ToolStripMenuItem_Click(object sender, EventArgs e) {
            toolStripButton设为赠品_Click(null, null);
        }

        /// <summary>
        /// Restores the amount kept in the Tag by CellChange and the normal colours of the
        /// selection.
        /// </summary>
        private void 取消赠品ToolStripMenuItem_Click(object sender, EventArgs e) {
            if (grid1.ActiveCell.Row > 0) {
                grid1.Cell(grid1.ActiveCell.Row, c_je).Text = grid1.Cell(grid1.ActiveCell.Row, c_je).Tag;
                grid1.Selection.ForeColor = Color.Black;
                grid1.Selection.FontName = "宋体";
            }
        }

        private void 会员充值ToolStripMenuItem_Click(object sender, EventArgs e) {
            toolStripButton会员充值_Click(null, null);
        }

        private void 删除行ToolStripMenuItem_Click(object sender, EventArgs e) {
            toolStripButton删除行_Click(null, null);
        }

        private void 全部清除ToolStripMenuItem_Click(object sender, EventArgs e) {
            toolStripButton全部清除_Click(null, null);
        }

        private void 修改数量ToolStripMenuItem_Click(object sender, EventArgs e) {
            toolStripButton修改数量_Click(null, null);
        }

        private void 修改单价ToolStripMenuItem_Click(object sender, EventArgs e) {
            toolStripButton修改单价_Click(null, null);
        }

        private void 整单打折ToolStripMenuItem_Click(object sender, EventArgs e) {
            toolStripButton整单优惠_Click(null, null);
        }

        private void 开始结算ToolStripMenuItem_Click(object sender, EventArgs e) {
            toolStripButton开始结算_Click(null, null);
        }

        private void 重打小票ToolStripMenuItem_Click(object sender, EventArgs e) {
            toolStripButton重打小票_Click(null, null);
        }

        private void 收银设置ToolStripMenuItem_Click(object sender, EventArgs e) {
            toolStripButton收银设置_Click(null, null);
        }

        /// <summary>
        /// Closes the form the same way as Alt+Q.
        /// </summary>
        private void toolStripButton退出_Click(object sender, EventArgs e) {
            Close();
        }

        private void button1_Click(object sender, EventArgs e) {
            string s;
            // The returned message is shown whether or not sending succeeded.
            if (ShortMessage.SendMessage(1,"赠送礼品",out s)) {
                Ins.MessageBox(s);
            } else {
                Ins.MessageBox(s);
            }
        }
        /// <summary>
        /// 测试换行用的
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e) {
            string str = "【YONY新区】：//@三毛钱钱 : 【价格倍数达书铁通电器倍达365竞技网址户啊365倍达娃是】非常斤斤计较///@呼和浩特我打你/";
            System.Text.StringBuilder str2 = new System.Text.StringBuilder();
            int i = 0;
            int index = 0;
            int count=0;
            // Copies every character except '/'. A run of slashes is kept only when it is longer
            // than 2, so "a//b///c" becomes "ab///c".
            while(i<str.Length){
                if (str[i] == '/') {
                    count = 0;
                    index = i;
                    while (str[i] == '/') {
                        count++;
                        i++;
                    }
                    if(count>2)
                        str2.Append(str.Substring(index,count));
                } else {
                    str2.Append(str[i]);
                    i++;
                }
            }
        }

        /// <summary>
        /// 打印小票
        /// </summary>
        public void PrintBill() {
            // The company name is printed in font 1, then the ticket body in font 0.
            RawPrinterHelper.SetFont(1);
            RawPrinterHelper.Print(Ins.PosPrinterName, Ins.MyCompany.Name);
            RawPrinterHelper.SetFont(0);
            RawPrinterHelper.Print(Ins.PosPrinterName, ticket.ToString());
            
            // Waits one second before sending two line breaks at the end of the ticket.
            System.Threading.Thread.Sleep(1000);
            RawPrinterHelper.Print(Ins.PosPrinterName, "\r\n\r\n");
        }
        /// <summary>
        /// 检查打印机状态
        /// </summary>
        public void CheckPrinter() {
            // Each bit tested below adds its own message line, and a dialog appears only when at
            // least one line was added.
            byte status = 0;
            StringBuilder sb = new StringBuilder();
            if ((status & 16) == 16) {
                sb.AppendLine("打印机出错！");
            }
            if ((status & 2) == 2) {
                sb.AppendLine("打印机脱机！");
            }
            if ((status & 4) == 4) {
                sb.AppendLine("上盖打开！");
            }
            if ((status & 32) == 32) {
                sb.AppendLine("切刀出错！");
            }
            if ((status & 64) == 64) {
                sb.AppendLine("纸将尽！");
            }
            if ((status & 128) == 128) {
                sb.AppendLine("缺纸！");
            }
            if (sb.Length > 0)
                MessageBox.Show(sb.ToString());
        }
        #endregion
    }
}
