/*
 * Recharge dialog that shows the member's name and current balance read-only. Accept parses the
 * entered amount and rejects invalid input. It then sets czhje to the balance plus the amount, and
 * cash from the payment choice, for the caller to read afterwards.
 */
using System.Windows.Forms;

namespace ExcelPlus
{
    /// <summary>
    /// 会员卡充值：czhje 为充值后的结余款，cash 为现金收款(否则刷卡)
    /// </summary>
    public class frm_会员卡充值 : PosDialog
    {
        TextBox txt_je;
        ComboBox cb_fkfs;
        decimal jyk;
        public bool cash;
        public decimal czhje;

        public frm_会员卡充值(int hyid, decimal jyk)
            : base("会员卡充值")
        {
            this.jyk = jyk;
            AddText("会员：", Fun.QueryFieldById("hyzlb", "hymc", hyid) as string).ReadOnly = true;
            AddText("结余款：", jyk.ToString("f2")).ReadOnly = true;
            txt_je = AddText("充值金额：", "");
            ActiveControl = txt_je;
            cb_fkfs = Add("付款方式：", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            cb_fkfs.Items.AddRange(new object[] { "现金", "刷卡" });
            cb_fkfs.SelectedIndex = 0;
        }

        protected override bool Accept()
        {
            decimal je;
            if (!Number(txt_je, out je))
            {
                return false;
            }
            // For example, a balance of 50 and an input of 100 give czhje = 150.
            czhje = jyk + je;
            // Index 0 is 现金, so any other choice counts as card.
            cash = cb_fkfs.SelectedIndex == 0;
            return true;
        }
    }
}
