/*
 * Builds a goods document form on top of BillForm: a header with a counterparty lookup, a handler
 * and a warehouse, and a detail grid of goods rows kept in table+"mxb". Goods reach the grid in
 * two ways: picked from the gridInput popup, or passed in through InputHelper. In both cases
 * SetGoods copies the goods fields and unit price from spzlb into a row. Editing a price or
 * quantity recomputes that row's amount and the footer totals. The overridden LoadBody, SaveBody,
 * CheckBody and Execute all read the same fixed column layout and share the Stt command and
 * reader. Execute stores the grid total as ywje and, by the sign of stock, passes every goods row
 * to Stt.SPRK or Stt.SPCK.
 */
using Stt = DrameLio.Stt;
using Ins = ExcelPlus.Fun;
using System;
using System.Drawing;
using System.Windows.Forms;
using FlexCell;
using ExcelPlus.UserControls;

namespace ExcelPlus
{
    /// <summary>
    /// 商品单据：往来单位(供应商或会员)、经办人、仓库，明细为商品、单价(进价或售价)、数量、金额。
    /// 表 table+"hzb"(id,fsrq,djzt,jbrid,dwid|hyid,ckid,yhe,ywje,wcje,bz) 与 table+"mxb"(id,hid,spid,dj,sl,je,zke,bz)。
    /// 执行时写入业务金额ywje(未付部分 ywje-wcje 即应付/应收款)，stock 为 1 时入库、-1 时出库
    /// </summary>
    public class GoodsBill : BillForm, IInputHelper
    {
        /// <summary>
        /// Grid column indexes: 0 is the fixed header column, 1 goods id, 2–6 the goods texts, 7
        /// unit price, 8 quantity, 9 amount and 10 remark; columns 5 and 6 are referred to by
        /// number further down.
        /// </summary>
        const int c_spid = 1, c_dj = 7, c_sl = 8, c_je = 9, c_bz = 10;
        /// <summary>
        /// Order of the spzlb columns read for a goods row; index col-1 maps grid columns 2–4 to
        /// sptm, pybm and spmc for the popup search, and SetGoods reads the price column right
        /// after these six.
        /// </summary>
        static readonly string[] goodsFields = { "id", "sptm", "pybm", "spmc", "ggxh", "dw" };
        /// <summary>
        /// mxb is the detail table name; price names the spzlb column used as unit price, "sj" for
        /// sales and "jj" otherwise.
        /// </summary>
        readonly string mxb, price;
        /// <summary>
        /// The sign of stock decides what Execute does with each row; zero skips the stock loop
        /// entirely.
        /// </summary>
        readonly int stock;
        MyGrid grid1 = new MyGrid();
        MyGridInput gridInput = new MyGridInput();
        /// <summary>
        /// Kept so Execute can pass the chosen warehouse Id for every row.
        /// </summary>
        MyTextBox txt_ck;
        Label lbl_sum = new Label();

        public GoodsBill(FormEnum formEnum, string billName, string table, int stock, bool sale)
            : base(formEnum, billName, table + "hzb")
        {
            mxb = table + "mxb";
            this.stock = stock;
            price = sale ? "sj" : "jj";
            // sale decides the counterparty: sales documents look up members into hyid, the others
            // look up suppliers into dwid.
            if (sale)
            {
                AddLookup("会员", 4, 40, 160, "hyid", "hyzlb", "编号,会员名称,会员卡号", "id,hymc,hykh");
            }
            else
            {
                AddLookup("供应商", 4, 40, 160, "dwid", "dwhzb", "编号,单位名称,拼音编码", "id,dwmc,pybm");
            }
            AddLookup("经办人", 250, 40, 90, "jbrid", "ygzlb", "编号,员工姓名,职务", "id,xm,zw");
            txt_ck = AddLookup("仓库", 430, 40, 90, "ckid", "ckzlb", "编号,仓库名称,仓库负责人", "id,ckmc,fzr");

            string[] heads = { "商品编号", "商品条码", "拼音编码", "商品名称", "规格型号", "单位", sale ? "售价" : "进价", "数量", "金额", "备注" };
            short[] widths = { 60, 100, 80, 160, 80, 50, 70, 70, 90, 120 };
            // One more column than headings for the fixed column 0: ten headings give Cols = 11,
            // and heads[c-1] fills columns 1–10. Two rows are the header plus one blank entry row.
            grid1.Cols = heads.Length + 1;
            grid1.Rows = 2;
            for (int c = 1; c < grid1.Cols; c++)
            {
                grid1.Cell(0, c).Text = heads[c - 1];
                grid1.Column(c).Width = widths[c - 1];
                // 条码、拼音、名称列点下拉或输入时列出商品；编号、规格、单位、金额由程序填写
                grid1.Column(c).CellType = c >= 2 && c <= 4 ? CellTypeEnum.ComboBox : CellTypeEnum.TextBox;
                // Goods id, spec, unit and amount are locked because SetGoods and grid1_CellChange
                // fill them.
                grid1.Column(c).Locked = c == c_spid || c == 5 || c == 6 || c == c_je;
                if (c >= c_dj && c <= c_je)
                {
                    grid1.Column(c).Alignment = AlignmentEnum.RightCenter;
                    grid1.Column(c).Mask = MaskEnum.Numeric;
                    grid1.Column(c).DecimalLength = 2;
                }
            }
            lbl_sum.Dock = DockStyle.Bottom;
            lbl_sum.Height = 21;
            Controls.Add(lbl_sum);
            // Docked controls lay out from the back of the z-order, so bringing the label and then
            // the grid to front makes the Fill grid take only the space the label and earlier
            // docked controls leave.
            lbl_sum.BringToFront();
            grid1.Dock = DockStyle.Fill;
            Controls.Add(grid1);
            grid1.BringToFront();
            gridInput.ResetField(grid1, new string[] { "编号", "商品条码", "拼音编码", "商品名称", "规格型号", "单位" },
                new short[] { 30, 90, 60, 100, 60, 40 }, goodsFields, "spzlb");
            Controls.Add(gridInput);
            gridInput.SelectItem += gridInput_SelectItem;
            grid1.ComboDropDown += grid1_ComboDropDown;
            // Typing in a barcode, pinyin or name cell opens the popup for that cell, as the drop
            // button does.
            grid1.CellChanging += delegate(object sender, Grid.CellChangingEventArgs e) { if (e.Col >= 2 && e.Col <= 4) ShowGoods(e.Row, e.Col); };
            grid1.CellChange += grid1_CellChange;
        }

        void grid1_ComboDropDown(object sender, Grid.ComboDropDownEventArgs e)
        {
            // Cancelling stops the grid's own combo list; the drop button toggles the popup
            // instead, so a second click only hides it.
            e.Cancel = true;
            if (gridInput.Visible)
            {
                gridInput.Visible = false;
                return;
            }
            ShowGoods(e.Row, e.Col);
        }

        void ShowGoods(int row, int col)
        {
            Rectangle r = grid1.Cell(row, col).Bounds;
            // Cell bounds are grid-relative, so they are converted to screen and then to form
            // coordinates to place the popup just under the cell. Column 2, for example, searches
            // goodsFields[1], "sptm", with the cell's current text.
            gridInput.LoadWord(goodsFields[col - 1], grid1.Cell(row, col).Text, PointToClient(grid1.PointToScreen(new Point(r.X, r.Bottom))));
        }

        /// <summary>
        /// 选中的商品从当前行起逐行填入
        /// </summary>
        void gridInput_SelectItem(object sender, SelectEventArgs e)
        {
            // An active cell on the header row 0 starts filling at row 1. Several selected ids
            // fill consecutive rows and overwrite the goods and price of rows already there.
            int row = Math.Max(1, grid1.ActiveCell.Row);
            foreach (int id in e.SelectedIds)
            {
                SetGoods(row++, id);
            }
        }

        /// <summary>
        /// 填入商品资料与单价；填到最后一行(空行)时再添一个空行
        /// </summary>
        void SetGoods(int row, int id)
        {
            // Keeps one blank row after the one being filled: filling row 3 of a four-row grid
            // (rows 0–3) sets Rows to 5.
            if (row >= grid1.Rows - 1)
            {
                grid1.Rows = row + 2;
            }
            Stt.cmd.CommandText = "select id,sptm,pybm,spmc,ggxh,dw," + price + " from spzlb where id = @id";
            Stt.cmd.Parameters.AddWithValue("@id", id);
            Stt.reader = Stt.cmd.ExecuteReader();
            if (Stt.reader.Read())
            {
                // Reads goodsFields.Length + 1 = 7 values: the six goods fields into columns 1–6
                // and the price into column 7 (c_dj). If the id is not found, the row keeps its
                // old text, though the blank row may already have been added.
                for (int i = 0; i <= goodsFields.Length; i++)
                {
                    grid1.Cell(row, i + 1).Text = Convert.ToString(Stt.reader.GetValue(i));
                }
            }
            Stt.reader.Close();
        }

        /// <summary>
        /// 快速录入：已有的商品加数量，其余按录入的单价和数量添在最后
        /// </summary>
        public void InputHelper(CallBackArgs e)
        {
            // Nothing is added while SetWritable has locked the grid.
            if (grid1.Locked) return;
            for (int i = 0; i < e.Id.Count; i++)
            {
                // If UpdateQuantity returns more than zero for this goods id, the item is done.
                // Otherwise it goes into the last, blank row, and SetGoods then adds a new blank
                // row after it.
                if (grid1.UpdateQuantity(c_spid, e.Id[i].ToString(), c_sl, e.Quantity[i]) > 0) continue;
                int row = grid1.Rows - 1;
                SetGoods(row, e.Id[i]);
                // The passed price replaces the price SetGoods just read from spzlb.
                grid1.Cell(row, c_dj).Text = e.Price[i].ToString();
                grid1.Cell(row, c_sl).Text = e.Quantity[i].ToString();
            }
        }

        void grid1_CellChange(object sender, Grid.CellChangeEventArgs e)
        {
            // Skipped while loading is set, and for any column other than price and quantity.
            if (loading || (e.Col != c_dj && e.Col != c_sl)) return;
            // Example: price 12.50 and quantity 3 give amount "37.50".
            grid1.Cell(e.Row, c_je).Text = (grid1.Cell(e.Row, c_dj).Text.ToDecimal() * grid1.Cell(e.Row, c_sl).Text.ToDecimal()).ToString("f2");
            ReSum();
        }

        void ReSum()
        {
            // The number of varieties is the count taken on the goods-id column, so the blank row
            // does not count; the amount total is formatted by Ins.GetSeperateString.
            lbl_sum.Text = "合 计：  品种 " + grid1.Count(c_spid).Count + "   数量 " + grid1.Sum(c_sl).ToString("f2") + "   金额 " + Ins.GetSeperateString(grid1.Sum(c_je));
        }

        protected override void LoadBody()
        {
            grid1.AutoRedraw = false;
            // Rows = 1 keeps only the header; one row is added per detail record, and a final
            // blank row for entry.
            grid1.Rows = 1;
            // The left join keeps detail rows whose goods are gone from spzlb, with empty goods
            // texts. The select list is in grid column order 1–10, and m.bz picks the detail
            // remark.
            Stt.cmd.CommandText = "select spid,sptm,pybm,spmc,ggxh,dw,dj,sl,je,m.bz from " + mxb + " m left join spzlb on spzlb.id = spid where hid = @id order by m.id";
            Stt.cmd.Parameters.AddWithValue("@id", selectedHzbID);
            Stt.reader = Stt.cmd.ExecuteReader();
            while (Stt.reader.Read())
            {
                grid1.Rows++;
                for (int i = 0; i < c_bz; i++)
                {
                    grid1.Cell(grid1.Rows - 1, i + 1).Text = Convert.ToString(Stt.reader.GetValue(i));
                }
            }
            Stt.reader.Close();
            grid1.Rows++;
            grid1.AutoRedraw = true;
            grid1.Refresh();
            ReSum();
        }

        /// <summary>
        /// 明细整张重写：有商品编号的行
        /// </summary>
        protected override void SaveBody()
        {
            // The whole detail set is deleted and rewritten in grid order. Rows without a goods
            // id, such as the trailing blank row, are not stored.
            Stt.cmd.CommandText = "delete from " + mxb + " where hid = @id";
            Stt.cmd.Parameters.AddWithValue("@id", selectedHzbID);
            Stt.cmd.ExecuteNonQuery();
            for (int r = 1; r < grid1.Rows; r++)
            {
                int spid = Ins.ToInt32(grid1.Cell(r, c_spid).Text);
                if (spid == 0) continue;
                // Values follow the mxb column order id,hid,spid,dj,sl,je,zke,bz: id is passed as
                // null and zke is always 0.
                Stt.cmd.CommandText = "insert into " + mxb + " values(null,@hid,@spid,@dj,@sl,@je,0,@bz)";
                Stt.cmd.Parameters.AddWithValue("@hid", selectedHzbID);
                Stt.cmd.Parameters.AddWithValue("@spid", spid);
                Stt.cmd.Parameters.AddWithValue("@dj", grid1.Cell(r, c_dj).Text.ToDecimal());
                Stt.cmd.Parameters.AddWithValue("@sl", grid1.Cell(r, c_sl).Text.ToDecimal());
                Stt.cmd.Parameters.AddWithValue("@je", grid1.Cell(r, c_je).Text.ToDecimal());
                Stt.cmd.Parameters.AddWithValue("@bz", grid1.Cell(r, c_bz).Text);
                Stt.cmd.ExecuteNonQuery();
            }
        }

        protected override bool CheckBody()
        {
            // A document whose rows all lack a goods id is refused.
            if (grid1.Count(c_spid).Count == 0)
            {
                MessageBox.Show("无明细记录！", caption, MessageBoxButtons.OK, MessageBoxIcon.Question);
                return false;
            }
            return true;
        }

        protected override void Execute()
        {
            // ywje is the amount total of the grid, written before any stock posting.
            Stt.cmd.CommandText = "update " + hzb + " set ywje = @ywje where id = @id";
            Stt.cmd.Parameters.AddWithValue("@ywje", grid1.Sum(c_je));
            Stt.cmd.Parameters.AddWithValue("@id", selectedHzbID);
            Stt.cmd.ExecuteNonQuery();
            // With stock == 0 the loop condition fails at once. Inbound rows pass quantity and
            // amount to Stt.SPRK; outbound rows pass only the quantity to Stt.SPCK.
            for (int r = 1; r < grid1.Rows && stock != 0; r++)
            {
                int spid = Ins.ToInt32(grid1.Cell(r, c_spid).Text);
                if (spid == 0) continue;
                if (stock > 0)
                {
                    Stt.SPRK(txt_ck.Id, spid, grid1.Cell(r, c_sl).Text.ToDecimal(), grid1.Cell(r, c_je).Text.ToDecimal());
                }
                else
                {
                    Stt.SPCK(txt_ck.Id, spid, grid1.Cell(r, c_sl).Text.ToDecimal());
                }
            }
        }

        protected override void SetWritable(bool write)
        {
            // The lock also makes InputHelper ignore quick input.
            grid1.Locked = !write;
        }
    }
}
