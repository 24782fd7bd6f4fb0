/*
 * Borrowing bill that stores one signed amount in je: positive means borrowed, negative means
 * repaid. The type is never stored; LoadBody derives it from the sign. SaveBody and Execute both
 * use Amount(), which reapplies the sign from the chosen type. Execute adds that value to the
 * account balance.
 */
using Stt = DrameLio.Stt;
using Ins = ExcelPlus.Fun;
using System;
using System.Drawing;
using System.Windows.Forms;
using ExcelPlus.UserControls;

namespace ExcelPlus
{
    /// <summary>
    /// 借款（借入）单，jkjrb(id,fsrq,djzt,jbrid,dwid,zhid,je,bz)：借入记正数、归还借款记负数，业务类型由金额的正负得出；
    /// 执行时账户余额加上该数
    /// </summary>
    public class frm_借款借入 : BillForm
    {
        /// <summary>
        /// Ids of the two type names in ywlxb, read once when the form is built.
        /// </summary>
        readonly int jrlxid, hklxid;
        MyTextBox txt_ywlx, txt_dfdw, txt_jbr, txt_zrzh, txt_je;
        Label lbl_zhmc;

        public frm_借款借入()
            : base(FormEnum.pic借款借入, "借款借入", "jkjrb")
        {
            Stt.cmd.CommandText = "select id from ywlxb where mc = '借入'";
            jrlxid = Ins.ToInt32(Stt.cmd.ExecuteScalar());
            Stt.cmd.CommandText = "select id from ywlxb where mc = '归还借款'";
            hklxid = Ins.ToInt32(Stt.cmd.ExecuteScalar());
            // No column is given for the type, because it is derived from je's sign.
            txt_ywlx = AddLookup("业务类型", 4, 8, 100, null, "ywlxb", "编号,业务类型", "id,mc");
            ((MyGridInput)txt_ywlx.ObjectControl).SelectItem += delegate { SetType(); };
            txt_dfdw = AddLookup("对方单位", 4, 40, 160, "dwid", "dwhzb", "编号,单位名称,拼音编码", "id,dwmc,pybm");
            txt_jbr = AddLookup("经办人", 250, 40, 90, "jbrid", "ygzlb", "编号,员工姓名,职务", "id,xm,zw");
            txt_zrzh = AddLookup("账户", 430, 40, 90, "zhid", "yhzhb", "编号,账户名称,账号", "id,zhmc,zh");
            // AddField 把标签放在文本框之前
            lbl_zhmc = (Label)head.Controls[head.Controls.GetChildIndex(txt_zrzh) - 1];
            txt_je = AddField("金额", 430, 72, 90);
            AddMoreActions();
        }

        /// <summary>
        /// 业务类型只列出本单的两种
        /// </summary>
        protected override void ListLookup(MyTextBox t, MyGridInput input, Point at)
        {
            if (t != txt_ywlx)
            {
                base.ListLookup(t, input, at);
                return;
            }
            // The ids are bound before LoadWord runs its filter, which limits the list to the two
            // types.
            Stt.cmd.Parameters.AddWithValue("@jr", jrlxid);
            Stt.cmd.Parameters.AddWithValue("@hk", hklxid);
            input.LoadWord("id = @jr or id = @hk", at);
        }

        void SetType()
        {
            // Any id other than the borrowing one, including 0, gets the outgoing label and red.
            bool borrow = txt_ywlx.Id == jrlxid;
            lbl_zhmc.Text = borrow ? "转入账户：" : "转出账户：";
            txt_je.ForeColor = borrow ? Color.Green : Color.Red;
        }

        /// <summary>
        /// Makes the sign follow the type, not the typed text. With 借入, -300 becomes 300; with
        /// 归还借款, 300 becomes -300.
        /// </summary>
        decimal Amount()
        {
            decimal je = Math.Abs(txt_je.Text.Trim().ToDecimal());
            return txt_ywlx.Id == hklxid ? -je : je;
        }

        protected override void LoadBody()
        {
            Stt.cmd.CommandText = "select je from jkjrb where id = @id";
            Stt.cmd.Parameters.AddWithValue("@id", selectedHzbID);
            decimal je = Ins.ToDecimal(Stt.cmd.ExecuteScalar());
            // je = 0 clears the type and leaves the amount blank.
            txt_ywlx.Id = je > 0 ? jrlxid : je < 0 ? hklxid : 0;
            txt_ywlx.Text = je > 0 ? "借入" : je < 0 ? "归还借款" : "";
            txt_je.Text = je == 0 ? "" : string.Format("{0:N2}", Math.Abs(je));
            SetType();
        }

        protected override void SaveBody()
        {
            Stt.cmd.CommandText = "update jkjrb set je = @je where id = @id";
            Stt.cmd.Parameters.AddWithValue("@je", Amount());
            Stt.cmd.Parameters.AddWithValue("@id", selectedHzbID);
            Stt.cmd.ExecuteNonQuery();
        }

        protected override void Execute()
        {
            // A borrowing raises the account balance and a repayment lowers it.
            Stt.UpdateBank(txt_zrzh.Id, Amount());
        }

        protected override void SetWritable(bool write)
        {
            txt_ywlx.Enabled = txt_je.Enabled = write;
        }
    }
}
