/*
 * Lists goods to reorder. LoadDataTable runs on Load and fills a locked grid with stock rows below
 * kcxx, plus goods with a positive kcxx that have no stock row. The reorder quantity is kcsx minus
 * stock. The right panel's two buttons close the form, or send it back and clear Fun.TopForm.
 */
using Stt = DrameLio.Stt;
using System;
using System.Drawing;
using System.Windows.Forms;
using ExcelPlus.Properties;

namespace ExcelPlus
{
    /// <summary>
    /// 智能采购：库存量低于库存下限的商品，及补足到库存上限的采购数量
    /// </summary>
    public class frm_智能采购 : BaseForm
    {
        FlexCell.Grid grid1 = new FlexCell.Grid();

        public frm_智能采购()
            : base(FormEnum.pic智能采购)
        {
            string[] headNames = { "商品编号", "商品名称", "规格型号", "单位", "仓库", "库存量", "库存下限", "库存上限", "采购数量" };
            grid1.Dock = DockStyle.Fill;
            grid1.DisplayRowNumber = true;
            grid1.ExtendLastCol = true;
            grid1.Locked = true;
            grid1.SelectionMode = FlexCell.SelectionModeEnum.ByRow;
            // Column 0 shows row numbers, so the nine headings fill columns 1 to 9 and the grid
            // needs one extra column.
            grid1.Cols = headNames.Length + 1;
            grid1.Rows = 1;
            for (int i = 0; i < headNames.Length; i++)
            {
                grid1.Cell(0, i + 1).Text = headNames[i];
            }
            Panel panel = new Panel();
            panel.Dock = DockStyle.Right;
            panel.Width = 160;
            AddButton(panel, "关闭(Q)   ", Resources.关闭, 2, delegate { Close(); });
            AddButton(panel, "返回(R)   ", Resources.返回, 59, delegate { SendToBack(); Fun.TopForm = null; });
            Controls.Add(grid1);
            Controls.Add(panel);
            Load += delegate { LoadDataTable(); };
        }

        static void AddButton(Panel panel, string text, Image img, int y, EventHandler click)
        {
            MyButton b = new MyButton();
            b.Font = new Font("宋体", 12F);
            b.Image = img;
            b.ImageAlign = ContentAlignment.MiddleLeft;
            b.Location = new Point(1, y);
            b.Size = new Size(156, 56);
            b.Text = text;
            b.TextAlign = ContentAlignment.MiddleRight;
            b.Click += click;
            panel.Controls.Add(b);
        }

        public void LoadDataTable()
        {
            // There is one row per stock row, so goods held in several warehouses can appear once
            // per warehouse. For example, sl 3, kcxx 5 and kcsx 20 list a quantity of 17. The left
            // join keeps a stock row whose warehouse is missing; its null ckmc shows as empty
            // text.
            Stt.cmd.CommandText = "select spzlb.id, spzlb.spmc, spzlb.ggxh, spzlb.dw, ckzlb.ckmc, spkcb.sl, spzlb.kcxx, spzlb.kcsx, spzlb.kcsx - spkcb.sl"
                + " from spkcb join spzlb on spzlb.id = spkcb.spid left join ckzlb on ckzlb.id = spkcb.ckid where spkcb.sl < spzlb.kcxx"
                // 没有库存行(从未入库)的商品库存量为0
                + " union all select id, spmc, ggxh, dw, '', 0, kcxx, kcsx, kcsx from spzlb where 0 < kcxx and id not in (select spid from spkcb)";
            Stt.reader = Stt.cmd.ExecuteReader();
            // Redraw stays off while rows are added and is restored, with a refresh, after the
            // column widths are set.
            grid1.AutoRedraw = false;
            // Cutting Rows back to 1 keeps only the header, so a reload replaces the old rows
            // instead of appending.
            grid1.Rows = 1;
            while (Stt.reader.Read())
            {
                grid1.Rows++;
                for (int i = 1; i < grid1.Cols; i++)
                {
                    // Grid column i shows query column i-1, so the query's nine columns must stay
                    // in heading order.
                    grid1.Cell(grid1.Rows - 1, i).Text = Convert.ToString(Stt.reader.GetValue(i - 1));
                }
            }
            Stt.reader.Close();
            Fun.GridAutoWidth(grid1);
            grid1.AutoRedraw = true;
            grid1.Refresh();
        }
    }
}
