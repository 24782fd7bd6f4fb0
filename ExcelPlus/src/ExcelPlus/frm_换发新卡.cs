/*
 * Moves a member to a new card number. Accept changes only the hykh column of the member's
 * existing hyzlb row. It returns false, keeping the dialog open, on input that will not parse or
 * when the update changes no row.
 */
using Stt = DrameLio.Stt;
using System.Windows.Forms;

namespace ExcelPlus
{
    /// <summary>
    /// 换发新卡：会员的积分、结余款和消费记录随卡号转到新卡上
    /// </summary>
    public class frm_换发新卡 : PosDialog
    {
        TextBox txt_old, txt_new;

        public frm_换发新卡()
            : base("换发新卡")
        {
            txt_old = AddText("旧卡号：", "");
            ActiveControl = txt_old;
            txt_new = AddText("新卡号：", "");
        }

        protected override bool Accept()
        {
            decimal old, knew;
            if (!Number(txt_old, out old) || !Number(txt_new, out knew))
            {
                return false;
            }
            // The update touches nothing when the new number is already used or the row's id is 1
            // or below, so exactly one changed row is the only success.
            Stt.cmd.CommandText = "update hyzlb set hykh = @new where hykh = @old and id > 1 and not exists(select id from hyzlb where hykh = @new)";
            // Casting decimal to long drops any fraction, so 1234.9 is stored as 1234.
            Stt.cmd.Parameters.AddWithValue("@new", (long)knew);
            Stt.cmd.Parameters.AddWithValue("@old", (long)old);
            if (Stt.cmd.ExecuteNonQuery() != 1)
            {
                Fun.MessageBox("旧卡号不存在或新卡号已被使用！");
                return false;
            }
            return true;
        }
    }
}
