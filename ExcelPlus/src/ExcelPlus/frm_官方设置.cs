/*
 * Edits the company details. The constructor fills seven text boxes from Fun.MyCompany. Save
 * builds a new Company from their text and stores its Write() result under setting gsxx.
 * SettingsDialog decides when Save runs.
 */
using Ins = ExcelPlus.Fun;
using System.Windows.Forms;

namespace ExcelPlus
{
    /// <summary>
    /// 公司设置：Fun.MyCompany 的各项，存于设置 gsxx
    /// </summary>
    public class frm_官方设置 : SettingsDialog
    {
        private TextBox txt_mc, txt_fr, txt_dz, txt_dh, txt_cz, txt_yx, txt_yb;

        public frm_官方设置()
            : base("公司设置")
        {
            Company c = Ins.MyCompany;
            txt_mc = AddText("公司名称", c.Name);
            txt_fr = AddText("法人代表", c.President);
            txt_dz = AddText("公司地址", c.Address);
            txt_dh = AddText("联系电话", c.Telephone);
            txt_cz = AddText("传真", c.Fax);
            txt_yx = AddText("电子邮件", c.Email);
            txt_yb = AddText("邮政编码", c.Postcode);
        }

        protected override void Save()
        {
            Company c = new Company();
            c.Name = txt_mc.Text;
            c.President = txt_fr.Text;
            c.Address = txt_dz.Text;
            c.Telephone = txt_dh.Text;
            c.Fax = txt_cz.Text;
            c.Email = txt_yx.Text;
            c.Postcode = txt_yb.Text;
            // Text is stored exactly as typed; empty fields are kept, and nothing is trimmed or
            // checked.
            Ins.WriteSettings("gsxx", c.Write());
        }
    }
}
