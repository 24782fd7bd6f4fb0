/*
 * Sums the quantity, amount and discount columns over a row range of a FlexCell grid, one
 * GoodsInfo total per distinct integer goods code.
 */
using System.Collections.Generic;
using FlexCell;
using System.Data.SQLite;
using System.Windows.Forms;
/*
 说明：某块商品销售或进货汇总，如将一块区域，根据相同商品编码(序号)汇总到一起
 */
namespace ExcelPlus
{
    class GoodsGroup
    {
        //汇总
        public Dictionary<int, GoodsInfo> Group(int firstRow, int lastRow, FlexCell.Grid grid, int c_spid, int c_sl, int c_je, int c_zke)
        {
            int id;
            string key;
            decimal sl, je, zke;
            Dictionary<int, GoodsInfo> dic = new Dictionary<int, GoodsInfo>();
            // Both bounds are inclusive; if firstRow exceeds lastRow, an empty dictionary is
            // returned.
            for (int i = firstRow; i <= lastRow; i++)
            {
                key = grid.Cell(i, c_spid).Text;
                // Rows whose code cell is empty or not an integer are skipped, so their figures
                // count nowhere.
                if (!string.IsNullOrEmpty(key) && int.TryParse(key, out id))
                {
                    // A cell that fails to parse counts as zero: quantities "2" and blank under
                    // one code total 2.
                    decimal.TryParse(grid.Cell(i, c_sl).Text, out sl);
                    decimal.TryParse(grid.Cell(i, c_je).Text, out je);
                    decimal.TryParse(grid.Cell(i, c_zke).Text, out zke);
                    if (dic.ContainsKey(id))
                    {
                        dic[id].sl += sl;
                        dic[id].je += je;
                        dic[id].zke += zke;
                    }
                    else
                    {
                        dic.Add(id, new GoodsInfo());
                        dic[id].sl = sl;
                        dic[id].je = je;
                        dic[id].zke = zke;
                    }
                }
            }
            return dic;
        }

        
    }
}
