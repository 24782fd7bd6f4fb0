/*
 * Small launcher with two buttons. Each opens a new frm_期初应付款 or frm_期初借出款 modally, owned by this
 * dialog, which regains focus when it closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ExcelPlus
{
    /// <summary>
    /// 期初设置：打开期初应付款(frm_期初应付款)与期初借出款(frm_期初借出款)
    /// </summary>
    public class frm_期初 : FixedDialogBlack
    {
        private Button btn_qcyfk, btn_qcjck;

        public frm_期初()
        {
            Text = "期初设置";
            ClientSize = new Size(270, 60);
            btn_qcyfk = new Button { Text = "期初应付款", Bounds = new Rectangle(15, 15, 110, 30) };
            btn_qcyfk.Click += delegate { new frm_期初应付款().ShowDialog(this); };
            btn_qcjck = new Button { Text = "期初借出款", Bounds = new Rectangle(145, 15, 110, 30) };
            btn_qcjck.Click += delegate { new frm_期初借出款().ShowDialog(this); };
            Controls.Add(btn_qcyfk);
            Controls.Add(btn_qcjck);
        }
    }
}
