/*
 * Chart report that sums je per handler jbrid over bills with djzt 4 after @fsrq. Each bar is
 * labelled with ygzlb.xm, largest first.
 */
namespace ExcelPlus
{
    /// <summary>
    /// 营业员报表：按经办人(ygzlb)合计销售金额
    /// </summary>
    public class frm_营业员报表 : ChartReport
    {
        public frm_营业员报表()
            : base(FormEnum.pic营业员报表, "营业员报表", "营业员", "业务金额",
                "select xm,sum(je) as zje from xsckdmxb left join xsckdhzb on xsckdhzb.id = xsckdmxb.hid left join ygzlb on ygzlb.id = xsckdhzb.jbrid where fsrq>@fsrq and djzt = 4 group by xsckdhzb.jbrid order by zje desc")
        {
        }
    }
}
