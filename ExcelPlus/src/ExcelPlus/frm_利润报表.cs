/*
 * Profit chart: per product, the sum of sale amount minus purchase price times quantity. It counts
 * executed sales after the date @fsrq and sorts the highest profit first.
 */
namespace ExcelPlus
{
    /// <summary>
    /// 利润报表：按商品合计 销售金额 − 进价×数量
    /// </summary>
    public class frm_利润报表 : ChartReport
    {
        public frm_利润报表()
            : base(FormEnum.pic利润报表, "利润报表", "商品", "利润",
                "select spmc,sum(xsckdmxb.je-spzlb.jj*xsckdmxb.sl) as zje from xsckdmxb left join xsckdhzb on xsckdhzb.id = xsckdmxb.hid left join spzlb on spzlb.id = xsckdmxb.spid where fsrq>@fsrq and djzt = 4 group by xsckdmxb.spid order by zje desc")
        {
        }
    }
}
