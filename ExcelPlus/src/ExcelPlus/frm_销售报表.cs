/*
 * Chart report that sums je per member hyid over bills with djzt 4 after @fsrq. Each bar is
 * labelled with hyzlb.hymc, largest first.
 */
namespace ExcelPlus
{
    /// <summary>
    /// 销售报表：按客户(会员)合计销售金额
    /// </summary>
    public class frm_销售报表 : ChartReport
    {
        public frm_销售报表()
            : base(FormEnum.pic销售报表, "销售报表", "客户", "业务金额",
                "select hymc,sum(je) as zje from xsckdmxb left join xsckdhzb on xsckdhzb.id = xsckdmxb.hid left join hyzlb on hyzlb.id = xsckdhzb.hyid where fsrq>@fsrq and djzt = 4 group by xsckdhzb.hyid order by zje desc")
        {
        }
    }
}
