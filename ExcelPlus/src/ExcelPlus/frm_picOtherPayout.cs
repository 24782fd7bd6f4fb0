/*
 * Other-expense ledger that gets all its behaviour from OtherLedger, with table qtzcb grouped by
 * the item table zcxmb.
 */
namespace ExcelPlus
{
    /// <summary>
    /// 其他支出总账：qtzcb 按支出项目(zcxmb)
    /// </summary>
    public class frm_picOtherPayout : OtherLedger
    {
        public frm_picOtherPayout()
            : base(FormEnum.pic其他支出总账, "qtzcb", "zcxmb", "其他支出总账", "其他支出单", "支出")
        {
        }
    }
}
