/*
 * Purchase payment bill with supplier, handler and account lookups and an amount field. LoadBody
 * and SaveBody read and write je, and CheckBody requires a positive amount. Execute takes the
 * amount from the account, then spreads it over the supplier's open purchase receipts, oldest
 * first. Each part raises that receipt's wcje and is recorded as a row in cgfkdmxb.
 */
using Stt = DrameLio.Stt;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ExcelPlus.UserControls;

namespace ExcelPlus
{
    /// <summary>
    /// 采购付款单 cgfkdhzb(id,fsrq,djzt,jbrid,dwid,zhid,je,ywlx,syjyk,xt,bz)：执行时从账户付出金额，
    /// 按日期先后冲销该供应商已执行入库单的未付款(cgrkdhzb.wcje)，每笔记入 cgfkdmxb(id,hid,cgrkid,je,bz)
    /// </summary>
    public class frm_picPurchasePayment : BillForm
    {
        /// <summary>
        /// txt_dw and txt_zh are kept for their Id values, which Execute uses.
        /// </summary>
        MyTextBox txt_dw, txt_zh, txt_je;

        public frm_picPurchasePayment()
            : base(FormEnum.pic采购付款单, "采购付款单", "cgfkdhzb")
        {
            txt_dw = AddLookup("供应商", 4, 40, 160, "dwid", "dwhzb", "编号,单位名称,拼音编码", "id,dwmc,pybm");
            AddLookup("经办人", 250, 40, 90, "jbrid", "ygzlb", "编号,员工姓名,职务", "id,xm,zw");
            txt_zh = AddLookup("账户", 430, 40, 90, "zhid", "yhzhb", "编号,账户名称,账号", "id,zhmc,zh");
            txt_je = AddField("金额", 430, 72, 90);
        }

        protected override void LoadBody()
        {
            Stt.cmd.CommandText = "select je from cgfkdhzb where id = @id";
            Stt.cmd.Parameters.AddWithValue("@id", selectedHzbID);
            txt_je.Text = Fun.ToDecimal(Stt.cmd.ExecuteScalar()).ToString("f2");
        }

        protected override void SaveBody()
        {
            Stt.cmd.CommandText = "update cgfkdhzb set je = @je where id = @id";
            Stt.cmd.Parameters.AddWithValue("@je", txt_je.Text.ToDecimal());
            Stt.cmd.Parameters.AddWithValue("@id", selectedHzbID);
            Stt.cmd.ExecuteNonQuery();
        }

        protected override bool CheckBody()
        {
            // Rejects zero and negative amounts, so Execute always has something to distribute.
            if (txt_je.Text.ToDecimal() <= 0)
            {
                MessageBox.Show("请输入付款金额！", caption, MessageBoxButtons.OK, MessageBoxIcon.Question);
                return false;
            }
            return true;
        }

        protected override void Execute()
        {
            decimal rest = txt_je.Text.ToDecimal();
            // The full amount leaves the account before the split. Any part beyond the open dues
            // gets no detail row.
            Stt.UpdateBank(txt_zh.Id, -rest);
            List<int> ids = new List<int>();
            List<decimal> dues = new List<decimal>();
            // Picks this supplier's receipts that are executed (djzt 4) or have fsrq 0 and still
            // have an unpaid rest of ywje - wcje. They are ordered by date, then id, so the oldest
            // are paid first.
            Stt.cmd.CommandText = "select id,ywje-wcje from cgrkdhzb where dwid = @dwid and (djzt = 4 or fsrq = 0) and wcje < ywje order by fsrq,id";
            Stt.cmd.Parameters.AddWithValue("@dwid", txt_dw.Id);
            Stt.reader = Stt.cmd.ExecuteReader();
            while (Stt.reader.Read())
            {
                ids.Add(Convert.ToInt32(Stt.reader.GetValue(0)));
                dues.Add(Fun.ToDecimal(Stt.reader.GetValue(1)));
            }
            // The whole list is read and the reader closed first, because the loop below reuses
            // Stt.cmd.
            Stt.reader.Close();
            // With rest 500 and dues 300 and 400, the first receipt gets 300, the second 200, and
            // the loop stops at rest 0.
            for (int i = 0; i < ids.Count && rest > 0; i++)
            {
                decimal pay = Math.Min(rest, dues[i]);
                rest -= pay;
                Stt.cmd.CommandText = "update cgrkdhzb set wcje = wcje + @je where id = @id";
                Stt.cmd.Parameters.AddWithValue("@je", pay);
                Stt.cmd.Parameters.AddWithValue("@id", ids[i]);
                Stt.cmd.ExecuteNonQuery();
                // The null id is left for the database to assign. The row links this payment to
                // the receipt it paid.
                Stt.cmd.CommandText = "insert into cgfkdmxb values(null,@hid,@rkid,@je,null)";
                Stt.cmd.Parameters.AddWithValue("@hid", selectedHzbID);
                Stt.cmd.Parameters.AddWithValue("@rkid", ids[i]);
                Stt.cmd.Parameters.AddWithValue("@je", pay);
                Stt.cmd.ExecuteNonQuery();
            }
        }

        protected override void SetWritable(bool write)
        {
            txt_je.Enabled = write;
        }
    }
}
