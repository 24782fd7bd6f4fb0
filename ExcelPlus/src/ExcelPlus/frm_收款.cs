/*
 * Takes payment of the amount due in cash, bank card and member-card balance. Every edit of those
 * three boxes reruns ShowChange, which parses leniently, treating bad text as 0, and shows the
 * change. Accept parses strictly, rejects invalid amounts, and then fills the public d_* fields
 * and posPrint.
 */
using System.Windows.Forms;

namespace ExcelPlus
{
    /// <summary>
    /// 收款：现金、刷卡和会员卡结余款付款。未付清的部分记为欠款：会员以可用透支额度为限，
    /// 非会员须在收银设置中允许临时会员透支。找零不存入会员卡(充值由会员充值办理)，d_car_in 总为0。
    /// </summary>
    public class frm_收款 : PosDialog
    {
        TextBox txt_cash, txt_bank, txt_card, txt_zl;
        CheckBox ck_print;
        int lshytz;
        bool card;
        decimal hyjyk, overdraftAvail, due;
        public int posPrint;
        public decimal d_recv_cash, d_bank, d_car_use, d_car_in, d_cash, d_zl;

        public frm_收款(int lshytz, int hyid, bool hysfsx, decimal hyjyk, decimal overdraftAvail, decimal due)
            : base("收款")
        {
            this.lshytz = lshytz;
            // Card payment needs a member with hyid above 1 and hysfsx true. Otherwise the card
            // box is disabled and any shortfall is judged by lshytz.
            this.card = hyid > 1 && hysfsx;
            this.hyjyk = hyjyk;
            this.overdraftAvail = overdraftAvail;
            this.due = due;
            AddText("应收金额：", due.ToString("f2")).ReadOnly = true;
            txt_cash = AddText("现金：", due.ToString("f2"));
            ActiveControl = txt_cash;
            txt_bank = AddText("刷卡：", "0");
            txt_card = AddText("会员卡：", "0");
            AddText("卡结余款：", hyjyk.ToString("f2")).ReadOnly = true;
            txt_card.Enabled = card;
            txt_zl = AddText("找零：", "0.00");
            txt_zl.ReadOnly = true;
            ck_print = Add("", new CheckBox { Text = "打印小票", Checked = true });
            txt_cash.TextChanged += delegate { ShowChange(); };
            txt_bank.TextChanged += delegate { ShowChange(); };
            txt_card.TextChanged += delegate { ShowChange(); };
        }

        /// <summary>
        /// 付款超过应收的部分，不足时为负
        /// </summary>
        decimal Change(decimal cash, decimal bank, decimal use)
        {
            return cash + bank + use - due;
        }

        void ShowChange()
        {
            decimal cash, bank, use;
            decimal.TryParse(txt_cash.Text, out cash);
            decimal.TryParse(txt_bank.Text, out bank);
            decimal.TryParse(txt_card.Text, out use);
            txt_zl.Text = Change(cash, bank, use).ToString("f2");
        }

        protected override bool Accept()
        {
            decimal cash, bank, use;
            if (!Number(txt_cash, out cash) || !Number(txt_bank, out bank) || !Number(txt_card, out use))
            {
                return false;
            }
            decimal zl = Change(cash, bank, use);
            if (use > hyjyk)
            {
                Fun.MessageBox("会员卡结余款不足！");
                return false;
            }
            // For a card member, a shortfall passes if it fits overdraftAvail. For example, due
            // 100 and cash 70 give zl -30, which is accepted when overdraftAvail is at least 30.
            // For anyone else, a shortfall passes only when lshytz is nonzero, with no limit.
            if (zl < 0 && (card ? -zl > overdraftAvail : lshytz == 0))
            {
                Fun.MessageBox("收款不足！");
                return false;
            }
            d_cash = cash;
            d_bank = bank;
            d_car_use = use;
            // Change comes out of cash only. For example, due 80 and cash 100 give d_zl 20 and
            // d_recv_cash 80. A shortfall leaves d_zl at 0.
            d_zl = zl > 0 ? zl : 0;
            d_recv_cash = cash - d_zl;
            posPrint = ck_print.Checked ? 1 : 0;
            return true;
        }
    }
}
