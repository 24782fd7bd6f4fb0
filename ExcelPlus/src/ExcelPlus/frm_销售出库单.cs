/*
 * Sales-issue bill form: a GoodsBill over xsckd, passing -1 and true to the base.
 */
namespace ExcelPlus
{
    /// <summary>
    /// 销售出库单：执行时出库并记为应收款
    /// </summary>
    public class frm_销售出库单 : GoodsBill
    {
        public frm_销售出库单()
            : base(FormEnum.pic销售出库单, "销售出库单", "xsckd", -1, true)
        {
        }
    }
}
