using Stt = DrameLio.Stt;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExcelPlus
{
    /// <summary>
    /// 收银的对话框：每行一个标题和输入框；“确定”时 Accept 检查并取值，返回 false 则留在对话框
    /// </summary>
    public class PosDialog : FixedDialog
    {
        int top = 15;

        public PosDialog(string title)
        {
            Text = title;
            btn_cancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btn_ok;
            CancelButton = btn_cancel;
            btn_ok.Click += delegate { if (Accept()) DialogResult = DialogResult.OK; };
            ClientSize = new Size(350, 60);
        }

        protected T Add<T>(string caption, T box) where T : Control
        {
            Controls.Add(new Label { Text = caption, AutoSize = true, Location = new Point(15, top + 4) });
            box.SetBounds(95, top, ClientSize.Width - 110, box.Height);
            Controls.Add(box);
            top += box.Height + 9;
            btn_ok.Location = new Point(ClientSize.Width - 171, top + 5);
            btn_cancel.Location = new Point(ClientSize.Width - 90, top + 5);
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
    /// 查找对话框：按输入的文字列出 sql 查到的行(@key 为 %文字%)，第1列为编号；双击或“确定”选定当前行
    /// </summary>
    public class SearchDialog : PosDialog
    {
        protected FlexCell.Grid grid = new FlexCell.Grid();
        TextBox txt_key;
        string sql;

        public SearchDialog(string title, string sql, params string[] captions)
            : base(title)
        {
            this.sql = sql;
            ClientSize = new Size(600, 60);
            txt_key = AddText("查找：", "");
            grid.Height = 300;
            Add("", grid).Left = 15;
            grid.Width = 570;
            grid.Cols = captions.Length + 1;
            grid.Rows = 1;
            for (int i = 0; i < captions.Length; i++)
            {
                grid.Cell(0, i + 1).Text = captions[i];
            }
            grid.SelectionMode = FlexCell.SelectionModeEnum.ByRow;
            grid.Locked = true;
            grid.DoubleClick += delegate { btn_ok.PerformClick(); };
            txt_key.TextChanged += delegate { Query(); };
            ActiveControl = txt_key;
            Query();
        }

        void Query()
        {
            Stt.cmd.CommandText = sql;
            Stt.cmd.Parameters.AddWithValue("@key", "%" + txt_key.Text.Trim() + "%");
            Stt.reader = Stt.cmd.ExecuteReader();
            grid.AutoRedraw = false;
            grid.Rows = 1;
            while (Stt.reader.Read())
            {
                grid.Rows++;
                for (int i = 1; i < grid.Cols; i++)
                {
                    grid.Cell(grid.Rows - 1, i).Text = Convert.ToString(Stt.reader.GetValue(i - 1));
                }
            }
            Stt.reader.Close();
            grid.AutoRedraw = true;
            grid.Refresh();
        }

        /// <summary>
        /// 当前行的编号，无行时为0
        /// </summary>
        protected int SelectedId
        {
            get { return grid.ActiveCell.Row > 0 ? Fun.ToInt32(grid.Cell(grid.ActiveCell.Row, 1).Text) : 0; }
        }

        protected override bool Accept()
        {
            return SelectedId > 0;
        }
    }
}
