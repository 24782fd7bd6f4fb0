/*
 * Edits receipt-printer and shop settings. The constructor fills two lists and four text boxes
 * from Fun's current values. Save writes each one back under its own key.
 */
using Ins = ExcelPlus.Fun;
using System.Windows.Forms;

namespace ExcelPlus
{
    /// <summary>
    /// 硬件设置：小票打印机(端口类型 0 本机端口按序号、1 按打印机名称，见 POSDevice)与小票上的店铺信息
    /// </summary>
    public class frm_硬件设置 : SettingsDialog
    {
        private ComboBox cm_dkl, cm_dkh;
        private TextBox txt_dyjmc, txt_dpmc, txt_dpdz, txt_xpjw;

        public frm_硬件设置()
            : base("硬件设置")
        {
            cm_dkl = AddList("端口类型", Ins.PosPrinterPortType, "本机端口", "打印机");
            cm_dkh = AddList("打印端口", Ins.PosPrinterPortIndex, "LPT1", "LPT2", "LPT3", "COM1", "COM2", "COM3", "COM4", "COM5");
            txt_dyjmc = AddText("打印机名称", Ins.PosPrinterName);
            txt_dpmc = AddText("店铺名称", Ins.ShopName);
            txt_dpdz = AddText("店铺地址", Ins.ShopAddress);
            txt_xpjw = AddText("小票尾注", Ins.PosPrinterFooter);
        }

        protected override void Save()
        {
            // The lists are stored as positions. For 端口类型, 0 is 本机端口 and 1 is 打印机; for 打印端口, 3 is
            // COM1. Reordering the items changes what stored numbers mean.
            Ins.WriteSettings("dkl", cm_dkl.SelectedIndex);
            Ins.WriteSettings("dkh", cm_dkh.SelectedIndex);
            Ins.WriteSettings("dyjmc", txt_dyjmc.Text);
            Ins.WriteSettings("dpmc", txt_dpmc.Text);
            Ins.WriteSettings("dpdz", txt_dpdz.Text);
            Ins.WriteSettings("xpjw", txt_xpjw.Text);
        }
    }
}
