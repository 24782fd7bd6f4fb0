/*
 * Stock navigation page that registers three buttons. Each button has a caption, image and
 * FormEnum value, and a factory that creates the form it opens.
 */
namespace ExcelPlus
{
    /// <summary>
    /// 库存页(FormEnum.nav库存)：商品库存、库存盘点单、智能采购，按权限启用
    /// </summary>
    public class frm_picGoods : HubForm
    {
        public frm_picGoods()
            : base(FormEnum.nav库存)
        {
            AddButton("商品库存", "商品库存", Properties.Resources.price1, FormEnum.pic商品库存, () => new frm_商品库存());
            AddButton("库存盘点单", "库存盘点单", Properties.Resources.visa2, FormEnum.pic库存盘点单, () => new frm_库存盘点单());
            AddButton("智能采购", "智能采购", Properties.Resources.cal128_采购, FormEnum.pic智能采购, () => new frm_智能采购());
        }
    }
}
