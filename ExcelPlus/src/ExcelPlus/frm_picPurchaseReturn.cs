/*
 * Purchase return bill on GoodsBill with prefix cgthd. It passes -1, where the receipt bill passes
 * 1.
 */
namespace ExcelPlus
{
    /// <summary>
    /// 采购退货单：执行时出库
    /// </summary>
    public class frm_picPurchaseReturn : GoodsBill
    {
        public frm_picPurchaseReturn()
            : base(FormEnum.pic采购退货单, "采购退货单", "cgthd", -1, false)
        {
        }
    }
}
