/*
 * Purchase receipt bill on GoodsBill with prefix cgrkd. It passes 1, where the order bill passes 0
 * and the return bill -1.
 */
namespace ExcelPlus
{
    /// <summary>
    /// 采购入库单：执行时入库并记为应付款
    /// </summary>
    public class frm_picPurchaseInStock : GoodsBill
    {
        public frm_picPurchaseInStock()
            : base(FormEnum.pic采购入库单, "采购入库单", "cgrkd", 1, false)
        {
        }
    }
}
