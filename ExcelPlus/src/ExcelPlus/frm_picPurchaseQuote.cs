/*
 * Purchase order bill on GoodsBill with prefix cgdhd. It passes 0, where the receipt bill passes
 * 1.
 */
namespace ExcelPlus
{
    /// <summary>
    /// 采购订货单：只记录订货
    /// </summary>
    public class frm_picPurchaseQuote : GoodsBill
    {
        public frm_picPurchaseQuote()
            : base(FormEnum.pic采购订货单, "采购订货单", "cgdhd", 0, false)
        {
        }
    }
}
