/*
 * Adds a member. The constructor loads member types from hylxb into the list and keeps their ids
 * in hylxids at matching positions. Accept inserts a hyzlb row with the card number, the trimmed
 * name and phone, and the chosen type's id.
 */
using Stt = DrameLio.Stt;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ExcelPlus
{
    /// <summary>
    /// 添加会员：卡号、名称、会员类型、手机号码
    /// </summary>
    public class frm_添加会员资料 : PosDialog
    {
        TextBox txt_hykh, txt_hymc, txt_sjhm;
        ComboBox cb_hylx;
        /// <summary>
        /// Parallel to cb_hylx.Items: entry i is the id of list item i, so both are filled in the
        /// same loop.
        /// </summary>
        List<int> hylxids = new List<int>();

        public frm_添加会员资料()
            : base("添加会员")
        {
            txt_hykh = AddText("会员卡号：", "");
            ActiveControl = txt_hykh;
            txt_hymc = AddText("会员名称：", "");
            cb_hylx = Add("会员类型：", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            txt_sjhm = AddText("手机号码：", "");
            Stt.cmd.CommandText = "select id,mc from hylxb";
            Stt.reader = Stt.cmd.ExecuteReader();
            while (Stt.reader.Read())
            {
                hylxids.Add(Fun.ToInt32(Stt.reader.GetValue(0)));
                cb_hylx.Items.Add(Stt.reader.GetValue(1));
            }
            Stt.reader.Close();
            if (cb_hylx.Items.Count > 0)
            {
                cb_hylx.SelectedIndex = 0;
            }
        }

        protected override bool Accept()
        {
            decimal hykh;
            // With an empty hylxb nothing can be selected, so the dialog cannot be accepted.
            if (!Number(txt_hykh, out hykh) || cb_hylx.SelectedIndex < 0)
            {
                return false;
            }
            Stt.cmd.CommandText = "insert into hyzlb(hykh,hymc,hylxid,sjhm) values(@hykh,@hymc,@hylxid,@sjhm)";
            // The cast to long drops any fraction, so 1001.9 becomes 1001.
            Stt.cmd.Parameters.AddWithValue("@hykh", (long)hykh);
            Stt.cmd.Parameters.AddWithValue("@hymc", txt_hymc.Text.Trim());
            Stt.cmd.Parameters.AddWithValue("@hylxid", hylxids[cb_hylx.SelectedIndex]);
            Stt.cmd.Parameters.AddWithValue("@sjhm", txt_sjhm.Text.Trim());
            Stt.cmd.ExecuteNonQuery();
            return true;
        }
    }
}
