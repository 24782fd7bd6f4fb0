/*
 * Builds the plain-text receipt for a till sale. Callers fill the public fields and the item rows,
 * then call ToString. ToString lays out the shop name, date, serial number, item lines, totals,
 * optional discount, bank and member-card sections, shop address and footer. Shop name, address
 * and footer come through the Ins alias; the address is copied into a field in the constructor,
 * while the name and footer are read each time the text is built.
 */
using Ins = ExcelPlus.Fun;
using System;
using System.Collections.Generic;
using System.Text;

namespace ExcelPlus.Device
{
    public class Ticket
    {
        public string header_;
        public string address;
        private string footer_;
        public string xsckdhzbid;
        public string clentID;
        public string date_;
        /// <summary>
        /// Each inner list must hold at least four strings, in the order name, unit price, quantity
        /// and amount, or ToString throws when indexing it.
        /// </summary>
        public List<List<string>> datas_;
        public string num_;
        public string total_;
        public string amount_;
        public string yhe;
        public string recv_cash_;
        public string recv_bank;
        public string ret_cash;

        /// <summary>
        /// The member-card block is printed only when this is above 1, so both the default 0 and
        /// the value 1 omit it.
        /// </summary>
        public int card_id_;
        public string card_no_;
        public string card_yh;
        public string card_mark_in_;
        public string card_mark_available_;
        public string card_use_;
        public string card_available_;

        public Ticket()
        {
            footer_ = Ins.PosPrinterFooter;
            address = Ins.ShopAddress;
        }

        /// <summary>
        /// Truncates toward zero; for example, cm = 2 gives 7.874, which is returned as 7.
        /// </summary>
        private int getYc(double cm)
        {
            return (int)(3.937 * cm);
        }

        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.Append(" " + Ins.ShopName + "\r\n\r\n");
            // The printed date is the time ToString runs, not the date_ field.
            s.Append("日期:" + DateTime.Now.ToString() + "\r\n");
            s.Append("收银流水号:" + xsckdhzbid + "\r\n");
            s.Append("................................\r\n");
            s.Append("品名          单价 数量 金额\r\n");
            if (datas_ != null)
            {
                for (int i = 0; i < datas_.Count; i++)
                {
                    var r = datas_[i];
                    // Columns line up under the header. The name is padded with full-width spaces
                    // to 5 characters, then price, quantity and amount are right-aligned in 7, 4
                    // and 8 characters. Longer values are not cut and push the rest of the line
                    // right; a quantity "2" becomes three spaces plus "2".
                    s.Append(r[0].PadRight(5, '　') + r[1].PadLeft(7) + r[2].PadLeft(4) + r[3].PadLeft(8));
                    s.Append("\r\n");
                }
            }

            s.Append("................................\r\n");
            s.Append("数量小计：" + num_ + "\r\n");
            s.Append("金额小计：" + total_ + "\r\n");
            // The discount and bank lines appear only for non-empty values. The other totals
            // always print their label, even for a null field, since concatenating null adds
            // nothing.
            if (!string.IsNullOrEmpty(yhe))
            {
                s.Append("优惠金额：" + yhe + "\r\n");
            }
            s.Append("实收金额：" + amount_ + "\r\n");
            s.Append("现金收款：" + recv_cash_ + "\r\n");
            if (!string.IsNullOrEmpty(recv_bank))
            {
                s.Append("银联刷卡：" + recv_bank + "\r\n");
            }
            s.Append("找零：" + ret_cash + "\r\n");

            if (card_id_ > 1)
            {
                s.Append("................................\r\n");
                s.Append("会员卡号：" + card_no_ + "\r\n");
                s.Append("会员优惠：" + card_yh + "\r\n");
                s.Append("本次积分：" + card_mark_in_ + "\r\n");
                s.Append("可用积分：" + card_mark_available_ + "\r\n");
                s.Append("卡 消 费：" + card_use_ + "\r\n");
                s.Append("可用余额：" + card_available_ + "\r\n");
            }

            s.Append("分店地址：" + address + "\r\n");
            // The footer is read from Ins here rather than from footer_, so a change to
            // Ins.PosPrinterFooter after construction still shows up.
            s.Append(Ins.PosPrinterFooter);
            s.Append("\r\n\r\n\r\n");

            return s.ToString();
        }
    }
}
