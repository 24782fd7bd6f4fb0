/*
 * Finance navigation page that registers two buttons, each tied to a FormEnum value and to a
 * factory creating its bill form.
 */
namespace ExcelPlus
{
    /// <summary>
    /// 财务导航页(FormEnum.nav财务)：借款借出、借款借入，按权限启用
    /// </summary>
    public class frm_picCaiwu : HubForm
    {
        public frm_picCaiwu()
            : base(FormEnum.nav财务)
        {
            AddButton("借款借出", "借款借出", Properties.Resources.price1, FormEnum.pic借款借出, () => new frm_借款借出());
            AddButton("借款借入", "借款借入", Properties.Resources.visa2, FormEnum.pic借款借入, () => new frm_借款借入());
        }
    }
}
