/*
 * Asks for a whole-bill discount amount, showing the total zje in the title and starting from the
 * current yhe.
 */
namespace ExcelPlus
{
    /// <summary>
    /// 整单优惠：Yhe 为优惠金额
    /// </summary>
    public class frm_整单优惠 : NumberDialog
    {
        public frm_整单优惠(decimal zje, decimal yhe)
            : base("整单优惠(合计 " + zje.ToString("f2") + ")", "优惠金额：", yhe.ToString("f2"))
        {
        }

        public decimal Yhe { get { return Value; } }
    }
}
