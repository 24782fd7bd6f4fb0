/*
 * Builds a dialog with one labelled text box per caption, stacked 30 pixels apart, followed by a
 * red message line and the inherited OK and Cancel buttons. The window height grows with the
 * number of captions.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ExcelPlus
{
    /// <summary>
    /// 一列“标题 文本框”的对话框(标题含“密码”的以*显示)，下有一行提示和“确定”“取消”按钮
    /// </summary>
    public class FieldDialog : FixedDialog
    {
        protected internal TextBox[] fields;
        protected internal Label lbl_msg = new Label();

        public FieldDialog(string title, params string[] captions)
        {
            Text = title;
            fields = new TextBox[captions.Length];
            for (int i = 0; i < captions.Length; i++)
            {
                Label label = new Label();
                label.Text = captions[i];
                label.Bounds = new Rectangle(20, 23 + 30 * i, 70, 20);
                fields[i] = new TextBox();
                fields[i].Bounds = new Rectangle(95, 20 + 30 * i, 245, 21);
                if (captions[i].Contains("密码"))
                {
                    fields[i].PasswordChar = '*';
                }
                Controls.Add(label);
                Controls.Add(fields[i]);
            }
            // With two captions y is 80, so the message line is at 80, the buttons at 108 and the
            // client height 145.
            int y = 20 + 30 * captions.Length;
            lbl_msg.ForeColor = Color.Red;
            lbl_msg.Bounds = new Rectangle(20, y, 320, 20);
            Controls.Add(lbl_msg);
            btn_ok.Location = new Point(184, y + 28);
            btn_cancel.Location = new Point(265, y + 28);
            // btn_ok gets no DialogResult here, so pressing it or Enter does not close the dialog
            // by itself. Only Cancel does.
            btn_cancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btn_ok;
            CancelButton = btn_cancel;
            ClientSize = new Size(360, y + 65);
        }
    }
}
