/*
 * Member master grid over hyzlb. Where id > 1 hides record 1, Picture names the photo column zp,
 * and the member type shows hylxb.mc.
 */
namespace ExcelPlus
{
    /// <summary>
    /// 会员资料：会员类型取自hylxb，照片存zp；编号1是POS的散客(非会员)，不列出
    /// </summary>
    public class frm_会员资料 : MasterForm
    {
        public frm_会员资料()
            : base(FormEnum.pic会员资料, "会员资料", new MasterGrid("hyzlb", "hykh:会员卡号:n", "hymc:会员名称", "hylxid:会员类型:hylxb.mc",
                "jf:积分:n", "jyk:预存款:n", "zdtzje:最大透支金额:n", "xfje:消费金额:n", "sfsx:是否生效:c", "sr:生日:d", "sjhm:手机号码",
                "xyjl:信用记录", "bz:备注") { Where = "id > 1", Picture = "zp" }, null)
        {
        }
    }
}
