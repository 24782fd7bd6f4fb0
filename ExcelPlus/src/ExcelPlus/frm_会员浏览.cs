/*
 * Member search over hyzlb joined to hylxb. The single @key is matched against card number, name
 * and phone, and id 1 is left out. sfsx 0 is shown as 冻结, and Pick stores the chosen id in HYID.
 */
namespace ExcelPlus
{
    /// <summary>
    /// 会员浏览(按卡号、姓名或手机号码查找)，HYID 为选定会员的编号
    /// </summary>
    public class frm_会员浏览 : SearchDialog
    {
        public int HYID;

        public frm_会员浏览()
            : base("会员浏览", "hyzlb left join hylxb on hyzlb.hylxid = hylxb.id", "hyzlb.id > 1 and (hykh like @key or hymc like @key or sjhm like @key)",
                   new[] { "编号", "会员卡号", "会员名称", "会员类型", "积分", "结余款", "状态" },
                   new[] { "hyzlb.id", "hykh", "hymc", "hylxb.mc", "jf", "jyk", "case sfsx when 0 then '冻结' else '' end" })
        {
        }

        protected override void Pick(int id)
        {
            HYID = id;
        }
    }
}
