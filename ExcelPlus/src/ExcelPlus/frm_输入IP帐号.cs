/*
 * Dialog with two fields for an IP account and password. OK closes it with DialogResult.OK, and
 * the properties return the field text.
 */
namespace ExcelPlus
{
    /// <summary>
    /// 输入IP帐号与密码
    /// </summary>
    public class frm_输入IP帐号 : FieldDialog
    {
        public frm_输入IP帐号() : base("输入IP帐号", "IP帐号", "密码")
        {
            btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        public string Account { get { return fields[0].Text; } }
        public string Pwd { get { return fields[1].Text; } }
    }
}
