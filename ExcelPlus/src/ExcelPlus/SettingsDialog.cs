/*
 * Base for settings dialogs: subclasses add labelled text boxes and drop-down lists and implement
 * Save. Clicking OK runs Save, then Ins.ReadSettings, and closes the dialog through the button's
 * DialogResult.
 */
using System.Drawing;
using System.Windows.Forms;
using Ins = ExcelPlus.Fun;

namespace ExcelPlus
{
    /// <summary>
    /// 设置对话框：每行一个标签和输入框；确定时子类写入 client.ini，随即重读到 Fun
    /// </summary>
    public abstract class SettingsDialog : FixedDialog
    {
        private int top = 15;

        protected SettingsDialog(string text)
        {
            Text = text;
            btn_ok.DialogResult = DialogResult.OK;
            btn_cancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btn_ok;
            CancelButton = btn_cancel;
            // Save has to write first, so that ReadSettings reloads the new values.
            btn_ok.Click += delegate { Save(); Ins.ReadSettings(); };
        }

        protected TextBox AddText(string caption, string text)
        {
            return AddField(caption, new TextBox { Text = text });
        }

        protected ComboBox AddList(string caption, int index, params string[] items)
        {
            ComboBox box = AddField(caption, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            box.Items.AddRange(items);
            box.SelectedIndex = index;
            return box;
        }

        private T AddField<T>(string caption, T box) where T : Control
        {
            Controls.Add(new Label { Text = caption, AutoSize = true, Location = new Point(15, top + 4) });
            // Every row is 30 pixels and every control 240 by 21. With two rows, top reaches 75,
            // the buttons sit at y 80 and the client area is 115 high.
            box.SetBounds(95, top, 240, 21);
            Controls.Add(box);
            top += 30;
            btn_ok.Location = new Point(179, top + 5);
            btn_cancel.Location = new Point(260, top + 5);
            ClientSize = new Size(350, top + 40);
            return box;
        }

        protected abstract void Save();
    }
}
