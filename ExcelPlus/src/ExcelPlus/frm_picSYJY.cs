/*
 * Read-only performance statement. Each of four items comes from one SQL aggregate over executed
 * records (djzt 4), and net profit is income minus cost plus other income minus other expense. The
 * profit is not stored in a cell. It is painted into the frozen last row by the owner-draw handler
 * from the field jlr. On Load, authority is applied first, then the data.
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
    /// 经营业绩表(同资产负债表)：已执行的销售收入、销售成本(进价×数量)、其他收入、其他支出，末行为净利润
    /// </summary>
    public class frm_picSYJY : BaseForm, IAuthority
    {
        /// <summary>
        /// Matched to queries by index, so an added item needs its query at the same position. The
        /// jlr formula also depends on this order.
        /// </summary>
        static readonly string[] items = { "销售收入", "销售成本", "其他收入", "其他支出" };
        static readonly string[] queries =
        {
            "select sum(ywje) from xsckdhzb where djzt = 4",
            "select sum(xsckdmxb.sl*spzlb.jj) from xsckdmxb left join xsckdhzb on xsckdhzb.id = xsckdmxb.hid left join spzlb on spzlb.id = xsckdmxb.spid where djzt = 4",
            "select sum(je) from qtsrb where djzt = 4",
            "select sum(je) from qtzcb where djzt = 4",
        };
        MyGrid grid1 = new MyGrid();
        StringFormat stringFormat = new StringFormat();
        /// <summary>
        /// Set by LoadDataTable and read only when the last row is painted.
        /// </summary>
        decimal jlr;

        public frm_picSYJY()
            : base(FormEnum.pic经营业绩表)
        {
            Panel right = new Panel();
            right.Dock = DockStyle.Right;
            right.Width = 162;
            BillForm.AddButton(right, "关闭(Q)   ", Resources.关闭, 2, delegate { Close(); });
            BillForm.AddButton(right, "返回(R)   ", Resources.返回, 59, delegate { SendToBack(); });
            grid1.Dock = DockStyle.Fill;
            Controls.Add(grid1);
            Controls.Add(right);
            grid1.Cols = 4;
            grid1.Cell(0, 1).Text = "项目名称";
            grid1.Cell(0, 2).Text = "金额";
            grid1.Cell(0, 3).Text = "备注";
            grid1.Column(2).Alignment = AlignmentEnum.RightCenter;
            // Freezes the net-profit row, so it stays visible.
            grid1.FrozenBottomRows = 1;
            grid1.OwnerDrawCell += grid1_OwnerDrawCell;
            stringFormat.Alignment = StringAlignment.Far;
            stringFormat.LineAlignment = StringAlignment.Center;
            Load += delegate { SetAuthority(); LoadDataTable(); };
        }

        public void SetAuthority()
        {
            Authority authority = AuthorityManage.GetOPAuthority("经营业绩表");
            grid1.Locked = true;
            // Copying is allowed only when an authority entry exists and grants CanCopy.
            grid1.CanCopy = authority != null && authority.CanCopy;
        }

        public void LoadDataTable()
        {
            grid1.AutoRedraw = false;
            // Header row, one row per item, and the net-profit row: 4 items give 6 rows.
            grid1.Rows = items.Length + 2;
            decimal[] je = new decimal[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                Stt.cmd.CommandText = queries[i];
                je[i] = Ins.ToDecimal(Stt.cmd.ExecuteScalar());
                grid1.Cell(i + 1, 1).Text = items[i];
                grid1.Cell(i + 1, 2).Text = Ins.GetSeperateString(je[i]);
            }
            // For example, 1000 - 600 + 50 - 80 = 370.
            jlr = je[0] - je[1] + je[2] - je[3];
            Ins.GridAutoWidth(grid1);
            // Widens the amount column after auto-width.
            grid1.Column(2).Width = 150;
            grid1.AutoRedraw = true;
            grid1.Refresh();
        }

        private void grid1_OwnerDrawCell(object sender, Grid.OwnerDrawCellEventArgs e)
        {
            // Handles only the last row, skipping fixed column 0. Handled stops the grid's own
            // drawing of those cells.
            if (e.Row + 1 == grid1.Rows && e.Col > 0)
            {
                e.Graphics.FillRectangle(SystemBrushes.Control, e.Bounds);
                string text = e.Col == 1 ? "净利润：" : e.Col == 2 ? string.Format("{0:N2}", jlr) : "净利润=销售收入-销售成本+其他收入-其他支出";
                e.Graphics.DrawString(text, DefaultFont, Brushes.Blue, e.Bounds, stringFormat);
                e.Handled = true;
            }
        }
    }
}
