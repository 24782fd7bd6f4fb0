/*
 * Shows a two-level ledger for one kind of bill. The upper grid totals the bills with djzt = 4 per
 * project, largest amount first. Moving to a project row in the upper grid fills the lower grid
 * with that project's bills and a running total. Subclasses supply the bill table, the project
 * table, the permission name, the bill name for number prefixes and the word put into captions.
 * Both grids read through the shared Stt.cmd and Stt.reader.
 */
using Stt = DrameLio.Stt;
using Ins = ExcelPlus.Fun;
using System;
using System.Drawing;
using System.Windows.Forms;
using FlexCell;
using ExcelPlus.Properties;
using ExcelPlus.UserControls;

namespace ExcelPlus
{
    /// <summary>
    /// 其他收入/支出总账(同借出款总账)：上表按项目合计已执行(djzt=4)的单据，末行合计；下表为所选项目的单据与累计金额
    /// </summary>
    public class OtherLedger : BaseForm, IAuthority
    {
        readonly string table, itemTable, rightName, stringDjNum;
        MyGrid grid1 = new MyGrid();
        MyGrid grid2 = new MyGrid();
        StringFormat stringFormat = new StringFormat();
        /// <summary>
        /// Count and amount totals taken from grid1 after each load; only the owner-drawn last row
        /// of grid1 displays them.
        /// </summary>
        decimal zbs, zje;

        protected OtherLedger(FormEnum formEnum, string table, string itemTable, string rightName, string billName, string kind)
            : base(formEnum)
        {
            this.table = table;
            this.itemTable = itemTable;
            this.rightName = rightName;
            stringDjNum = Ins.GetDJCaps(billName);
            Panel right = new Panel();
            right.Dock = DockStyle.Right;
            right.Width = 162;
            BillForm.AddButton(right, "关闭(Q)   ", Resources.关闭, 2, delegate { Close(); });
            BillForm.AddButton(right, "返回(R)   ", Resources.返回, 59, delegate { SendToBack(); });
            MySplitContainer split = new MySplitContainer();
            split.Dock = DockStyle.Fill;
            split.Orientation = Orientation.Horizontal;
            split.Panel1.Controls.Add(grid1);
            split.Panel2.Controls.Add(grid2);
            grid1.Dock = grid2.Dock = DockStyle.Fill;
            // The split is added before the right panel so that the docked panel claims its 162
            // pixels first and the Fill split takes the rest.
            Controls.Add(split);
            Controls.Add(right);
            SetHeader(grid1, "项目编号", kind + "项目", "单据数", kind + "金额");
            SetHeader(grid2, "发生日期", "业务单据", "对方单位", kind + "金额", "累计" + kind + "金额");
            // The last row stays frozen at the bottom, and grid1_OwnerDrawCell paints the totals
            // into it.
            grid1.FrozenBottomRows = 1;
            grid1.OwnerDrawCell += grid1_OwnerDrawCell;
            grid1.LeaveCell += grid1_LeaveCell;
            stringFormat.Alignment = StringAlignment.Far;
            stringFormat.LineAlignment = StringAlignment.Center;
            // On each Load, permissions are applied before the data is read.
            Load += delegate { SetAuthority(); LoadDataTable(); };
        }

        static void SetHeader(MyGrid grid, params string[] names)
        {
            // Column 0 is the grid's leading column, so captions start at column 1: four names
            // give five columns. The last two columns, the amounts, are right-aligned: columns 3
            // and 4 in grid1, and 4 and 5 in grid2.
            grid.Cols = names.Length + 1;
            grid.Rows = 1;
            for (int i = 0; i < names.Length; i++)
            {
                grid.Cell(0, i + 1).Text = names[i];
            }
            grid.Column(names.Length).Alignment = AlignmentEnum.RightCenter;
            grid.Column(names.Length - 1).Alignment = AlignmentEnum.RightCenter;
        }

        public void SetAuthority()
        {
            Authority authority = AuthorityManage.GetOPAuthority(rightName);
            // Both grids are always read-only; copying is allowed only when a permission record
            // exists for rightName and grants CanCopy.
            grid1.Locked = grid2.Locked = true;
            grid1.CanCopy = grid2.CanCopy = authority != null && authority.CanCopy;
        }

        public void LoadDataTable()
        {
            grid1.AutoRedraw = false;
            // 表头与末行合计之间逐行插入
            grid1.Rows = 2;
            Stt.cmd.CommandText = "select xmid," + itemTable + ".mc,count(*),sum(je) as zje from " + table + " left join " + itemTable +
                " on " + itemTable + ".id = xmid where djzt = 4 group by xmid order by zje desc";
            Stt.reader = Stt.cmd.ExecuteReader();
            for (int i = 1; Stt.reader.Read(); i++)
            {
                // Each row read grows the grid by one and fills row i, which pushes the spare last
                // row down. With three projects, Rows ends at 5, data fills rows 1 to 3, and row 4
                // is the totals row.
                grid1.Rows++;
                grid1.Cell(i, 1).Text = Convert.ToString(Stt.reader.GetValue(0));
                grid1.Cell(i, 2).Text = Convert.ToString(Stt.reader.GetValue(1));
                grid1.Cell(i, 3).Text = Convert.ToString(Stt.reader.GetValue(2));
                grid1.Cell(i, 4).Text = Ins.GetSeperateString(Ins.ToDecimal(Stt.reader.GetValue(3)));
            }
            Stt.reader.Close();
            // Totals are taken from the grid after the reader is closed; they show only when the
            // last row repaints.
            zbs = grid1.Sum(3);
            zje = grid1.Sum(4);
            Ins.GridAutoWidth(grid1);
            grid1.AutoRedraw = true;
            grid1.Refresh();
        }

        private void grid1_LeaveCell(object sender, Grid.LeaveCellEventArgs e)
        {
            int xmid;
            // Staying on the same row, or landing on the header row, leaves the lower grid as it
            // is.
            if (e.NewRow == e.Row || e.NewRow < 1)
            {
                return;
            }
            grid2.AutoRedraw = false;
            // The lower grid is cut back to its header first, so the totals row or a row without a
            // numeric project id leaves it empty.
            grid2.Rows = 1;
            // 末行合计没有项目编号
            if (int.TryParse(grid1.Cell(e.NewRow, 1).Text, out xmid))
            {
                Stt.cmd.CommandText = "select fsrq," + table + ".id,dwmc,je from " + table + " left join dwhzb on dwhzb.id = dwid where xmid = @xmid and djzt = 4 order by fsrq";
                Stt.cmd.Parameters.AddWithValue("@xmid", xmid);
                Stt.reader = Stt.cmd.ExecuteReader();
                decimal total = 0;
                for (int i = 1; Stt.reader.Read(); i++)
                {
                    decimal je = Ins.ToDecimal(Stt.reader.GetValue(3));
                    // The running total follows fsrq order: amounts of 100 and then 50 show
                    // cumulative values of 100 and 150.
                    total += je;
                    grid2.Rows++;
                    // fsrq is read as a tick count for the DateTime constructor and shown as a
                    // short date.
                    grid2.Cell(i, 1).Text = new DateTime(Ins.ToInt64(Stt.reader.GetValue(0))).ToShortDateString();
                    // The bill id is padded with leading zeros to Const.djNumLenght characters,
                    // after the prefix from Ins.GetDJCaps.
                    grid2.Cell(i, 2).Text = stringDjNum + Convert.ToString(Stt.reader.GetValue(1)).PadLeft(Const.djNumLenght, '0');
                    grid2.Cell(i, 3).Text = Convert.ToString(Stt.reader.GetValue(2));
                    grid2.Cell(i, 4).Text = Ins.GetSeperateString(je);
                    grid2.Cell(i, 5).Text = Ins.GetSeperateString(total);
                }
                Stt.reader.Close();
            }
            Ins.GridAutoWidth(grid2);
            grid2.AutoRedraw = true;
            grid2.Refresh();
        }

        private void grid1_OwnerDrawCell(object sender, Grid.OwnerDrawCellEventArgs e)
        {
            // Only the last row is painted here, not the leading column 0. Column 1 gets the
            // label, column 3 the count with no decimals, and column 4 the amount with two
            // decimals and group separators; column 2 stays blank.
            if (e.Row + 1 == grid1.Rows && e.Col > 0)
            {
                Rectangle r = e.Bounds;
                e.Graphics.FillRectangle(SystemBrushes.Control, r);
                string text = e.Col == 1 ? "合计：" : e.Col == 3 ? zbs.ToString("0") : e.Col == 4 ? string.Format("{0:N2}", zje) : "";
                e.Graphics.DrawString(text, DefaultFont, Brushes.Blue, r, stringFormat);
                // Handled stops the grid's own drawing of these cells, so any text stored in the
                // last row never shows.
                e.Handled = true;
            }
        }
    }
}
