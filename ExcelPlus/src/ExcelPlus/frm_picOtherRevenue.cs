/*
 * Other-income ledger that gets all its behaviour from OtherLedger, with table qtsrb grouped by
 * the item table srxmb.
 */
namespace ExcelPlus
{
    /// <summary>
    /// 其他收入总账：qtsrb 按收入项目(srxmb)
    /// </summary>
    public class frm_picOtherRevenue : OtherLedger
    {
        public frm_picOtherRevenue()
            : base(FormEnum.pic其他收入总账, "qtsrb", "srxmb", "其他收入总账", "其他收入单", "收入")
        {
        }
    }
}
