/*
 * Shows an about box: a fixed 300×100 dialog with one centred label that fills it, giving the
 * assembly's name and, on a second line, its version, both read at run time.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ExcelPlus
{
    /// <summary>
    /// 关于软件：程序集的名称与版本
    /// </summary>
    public class frm_帮助 : FixedDialogBlack
    {
        private Label lbl_bb;

        public frm_帮助()
        {
            AssemblyName name = typeof(frm_帮助).Assembly.GetName();
            Text = "关于软件";
            ClientSize = new Size(300, 100);
            lbl_bb = new Label { Text = name.Name + "\r\n版本 " + name.Version, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            Controls.Add(lbl_bb);
        }
    }
}
