/*
 * Sales navigation page that registers two buttons, for the sales bill and the POS screen, each
 * creating its form through a factory.
 */
namespace ExcelPlus
{
    /// <summary>
    /// 销售导航：销售出库单、收银
    /// </summary>
    public class frm_picSale : HubForm
    {
        public frm_picSale()
            : base(FormEnum.nav销售)
        {
            AddButton("销售出库单", "销售出库单", Properties.Resources.cal128_销售, FormEnum.pic销售出库单, () => new frm_销售出库单());
            AddButton("收银", "POS销售", Properties.Resources.visa2, FormEnum.pic收银, () => new frm_POS销售());
        }
    }
}
