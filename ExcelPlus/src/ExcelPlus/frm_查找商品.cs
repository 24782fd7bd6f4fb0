/*
 * Product search: SearchDialog matches spzlb name, pinyin code or barcode against @key with like.
 * Pick adds the chosen id to the owning POS form with quantity 1.
 */
namespace ExcelPlus
{
    /// <summary>
    /// 查找商品(按品名、拼音编码或条码)，选定的商品以数量1加入收银单
    /// </summary>
    public class frm_查找商品 : SearchDialog
    {
        frm_POS销售 owner;

        public frm_查找商品(frm_POS销售 owner)
            : base("查找商品", "spzlb", "spmc like @key or pybm like @key or sptm like @key",
                   new[] { "编号", "商品条码", "商品名称", "规格型号", "单位", "售价" }, new[] { "id", "sptm", "spmc", "ggxh", "dw", "sj" })
        {
            this.owner = owner;
        }

        protected override void Pick(int id)
        {
            owner.AddGoods(id, 1);
        }
    }
}
