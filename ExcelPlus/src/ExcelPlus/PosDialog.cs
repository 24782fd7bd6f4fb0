/*
 * Builds small input dialogs row by row: Add stacks a caption and a control, moves the OK and
 * Cancel buttons below it and grows the window. The OK button closes the dialog only when the
 * virtual Accept returns true. NumberDialog checks one numeric box in Accept. SearchDialog puts a
 * search box over a lookup list that requeries on every keystroke and passes the chosen id to
 * Pick.
 */
using Stt = DrameLio.Stt;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ExcelPlus
{
    /// <summary>
    /// 收银的对话框：每行一个标题和输入框；“确定”时 Accept 检查并取值，返回 false 则留在对话框
    /// </summary>
    public class PosDialog : FixedDialog
    {
        /// <summary>
        /// Y position of the next row; each Add moves it down by the new control's height plus 9.
        /// </summary>
        int top = 15;

        public PosDialog(string title)
        {
            Text = title;
            btn_cancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btn_ok;
            CancelButton = btn_cancel;
            // btn_ok has no DialogResult of its own, so the dialog stays open whenever Accept
            // returns false.
            btn_ok.Click += delegate { if (Accept()) DialogResult = DialogResult.OK; };
            ClientSize = new Size(350, 60);
        }

        protected T Add<T>(string caption, T box) where T : Control
        {
            Controls.Add(new Label { Text = caption, AutoSize = true, Location = new Point(15, top + 4) });
            // The width follows the current ClientSize, so a subclass must set its width before
            // adding rows, as SearchDialog does with 600, leaving 490 per box.
            box.SetBounds(95, top, ClientSize.Width - 110, box.Height);
            Controls.Add(box);
            top += box.Height + 9;
            btn_ok.Location = new Point(ClientSize.Width - 171, top + 5);
            btn_cancel.Location = new Point(ClientSize.Width - 90, top + 5);
            // With a box 20 pixels high, the first Add moves top from 15 to 44, puts the buttons
            // at y 49 and makes the client area 84 high.
            ClientSize = new Size(ClientSize.Width, top + 40);
            return box;
        }

        protected TextBox AddText(string caption, string text)
        {
            return Add(caption, new TextBox { Text = text });
        }

        /// <summary>
        /// 输入框的数值；不是数字时提示并选中它
        /// </summary>
        protected bool Number(TextBox box, out decimal value)
        {
            // When parsing fails, TryParse leaves value at 0, and the box is selected and focused
            // for correction.
            if (decimal.TryParse(box.Text.Trim(), out value))
            {
                return true;
            }
            Fun.MessageBox("请输入数字！");
            box.SelectAll();
            box.Focus();
            return false;
        }

        protected virtual bool Accept()
        {
            return true;
        }
    }

    /// <summary>
    /// 输入一个数的对话框，Value 为输入的数
    /// </summary>
    public class NumberDialog : PosDialog
    {
        TextBox txt_value;
        protected decimal Value;

        public NumberDialog(string title, string caption, string text)
            : base(title)
        {
            txt_value = AddText(caption, text);
            ActiveControl = txt_value;
        }

        protected override bool Accept()
        {
            return Number(txt_value, out Value);
        }
    }

    /// <summary>
    /// 查找对话框：按输入的文字在查找列表中列出 table 中满足 where 的行(@key 为 %文字%)，第一个字段为编号；
    /// 双击或“确定”选定当前行，交给 Pick
    /// </summary>
    public class SearchDialog : PosDialog
    {
        MyGridInput list = new MyGridInput();
        TextBox txt_key;
        string where;

        public SearchDialog(string title, string table, string where, string[] captions, string[] fields)
            : base(title)
        {
            this.where = where;
            ClientSize = new Size(600, 60);
            txt_key = AddText("查找：", "");
            list.ResetField(txt_key, captions, captions.Select(c => (short)80).ToArray(), fields, table);
            list.HiddenCheckBox();
            list.Height = 300;
            // Add places the list at x 95 under the search box; Left and Width are then reset so
            // it spans the dialog.
            Add("", list).Left = 15;
            list.Width = 570;
            list.SelectItem += delegate(object sender, SelectEventArgs e)
            {
                // Only the first selected id is passed on; with the check column hidden,
                // PerformClick picks the current row.
                Pick(e.SelectedIds[0]);
                DialogResult = DialogResult.OK;
            };
            txt_key.TextChanged += delegate { Query(); };
            ActiveControl = txt_key;
            // The first query runs with an empty key, so @key is %%, which LIKE matches against
            // any non-null text.
            Query();
        }

        void Query()
        {
            // The key is added to the shared command before LoadWord builds the select, and the
            // list reopens at its own location.
            Stt.cmd.Parameters.AddWithValue("@key", "%" + txt_key.Text.Trim() + "%");
            list.LoadWord(where, list.Location);
        }

        protected virtual void Pick(int id)
        {
        }

        protected override bool Accept()
        {
            list.PerformClick();
            // Returning false keeps OK from closing the dialog directly; it closes only through
            // the SelectItem handler, when PerformClick finds a row.
            return false;
        }
    }
}
