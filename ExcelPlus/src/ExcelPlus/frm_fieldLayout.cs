/*
 * Edits and stores per-form column layouts for bill grids. The constructor fills a list grid with
 * one row per column of the target grid, holding the field name, its index in Tag, visibility and
 * width. Up and down swap rows, and OK packs the rows into three int arrays stored as byte arrays
 * in zdbjb, then calls owner.RelayoutField. The static LayoutField reads those arrays back, or a
 * default, and applies them to a grid. Every query shares Stt.cmd and Stt.reader.
 */
using Stt = DrameLio.Stt;
using System;
using System.Drawing;
using System.Windows.Forms;
using FlexCell;

namespace ExcelPlus
{
    /// <summary>
    /// 字段布局：单据表格各列显示的字段、是否显示及列宽，按窗体的key存于zdbjb(bmc = key)。
    /// headArray[j]是第j+1列显示的字段(headNames的下标)，总是全部字段的一个排列，隐藏的字段列宽保留。
    /// </summary>
    public class frm_fieldLayout : FixedDialog
    {
        /// <summary>
        /// The bmc value that identifies this form's row in zdbjb.
        /// </summary>
        string key;
        /// <summary>
        /// Told to rebuild its grid after the layout is saved.
        /// </summary>
        IRelayoutField owner;
        Grid grid1 = new Grid();
        Button btn_up = new Button(), btn_down = new Button();

        public frm_fieldLayout(string key, string[] headNames, Grid grid, int[] headArray, IRelayoutField owner)
        {
            this.key = key;
            this.owner = owner;
            Text = "布局";
            ClientSize = new Size(350, 380);
            grid1.Bounds = new Rectangle(10, 10, 240, 360);
            grid1.Cols = 4;
            // One row per field, plus the header row.
            grid1.Rows = headNames.Length + 1;
            grid1.Cell(0, 1).Text = "字段";
            grid1.Cell(0, 2).Text = "显示";
            grid1.Cell(0, 3).Text = "列宽";
            grid1.Column(0).Width = 20;
            grid1.Column(1).Width = 100;
            grid1.Column(1).Locked = true;
            grid1.Column(2).Width = 40;
            grid1.Column(2).CellType = CellTypeEnum.CheckBox;
            grid1.Column(3).Width = 50;
            grid1.Column(3).Mask = MaskEnum.Digital;
            // 列表的行序即列序，字段下标记在第1列的Tag中
            for (int j = 0; j < headArray.Length; j++)
            {
                grid1.Cell(j + 1, 1).Text = headNames[headArray[j]];
                // The field index travels with the row in Tag, so the saved order comes from Tag
                // and not from the displayed name.
                grid1.Cell(j + 1, 1).Tag = headArray[j].ToString();
                // Grid column j+1 shows field headArray[j], because column 0 is the grid's fixed
                // column.
                grid1.Cell(j + 1, 2).Text = grid.Column(j + 1).Visible ? "1" : "0";
                grid1.Cell(j + 1, 3).Text = grid.Column(j + 1).Width.ToString();
            }
            btn_up.Text = "上移";
            btn_down.Text = "下移";
            btn_up.Bounds = new Rectangle(265, 10, 75, 23);
            btn_down.Bounds = new Rectangle(265, 40, 75, 23);
            btn_ok.Location = new Point(265, 317);
            btn_cancel.Location = new Point(265, 347);
            btn_cancel.DialogResult = DialogResult.Cancel;
            CancelButton = btn_cancel;
            btn_up.Click += (s, e) => Move(-1);
            btn_down.Click += (s, e) => Move(1);
            btn_ok.Click += new EventHandler(btn_ok_Click);
            Controls.Add(grid1);
            Controls.Add(btn_up);
            Controls.Add(btn_down);
        }

        /// <summary>
        /// 当前字段与上(下)一行交换位置
        /// </summary>
        void Move(int d)
        {
            // d is -1 for up and 1 for down. Row 1 moving up gives r2 = 0 and returns, so the
            // header row is never swapped.
            int r = grid1.ActiveCell.Row, r2 = r + d;
            if (r < 1 || r2 < 1 || r2 >= grid1.Rows)
            {
                return;
            }
            string tag = grid1.Cell(r, 1).Tag;
            grid1.Cell(r, 1).Tag = grid1.Cell(r2, 1).Tag;
            grid1.Cell(r2, 1).Tag = tag;
            // Swaps the name, visibility and width cells. Column 0 has no data, so the loop starts
            // at 1.
            for (int c = 1; c < grid1.Cols; c++)
            {
                string t = grid1.Cell(r, c).Text;
                grid1.Cell(r, c).Text = grid1.Cell(r2, c).Text;
                grid1.Cell(r2, c).Text = t;
            }
            // Keeps focus on the moved row, so repeated clicks keep moving the same field.
            grid1.Cell(r2, grid1.ActiveCell.Col).SetFocus();
        }

        void btn_ok_Click(object sender, EventArgs e)
        {
            // n is the number of fields, excluding the header row.
            int n = grid1.Rows - 1;
            int[] order = new int[n], show = new int[n], widths = new int[n];
            for (int j = 0; j < n; j++)
            {
                order[j] = Fun.ToInt32(grid1.Cell(j + 1, 1).Tag);
                show[j] = grid1.Cell(j + 1, 2).Text == "1" ? 1 : 0;
                widths[j] = Fun.ToInt32(grid1.Cell(j + 1, 3).Text);
            }
            Stt.cmd.CommandText = "update zdbjb set yhcpljh = @cpl, yhxsljh = @xsl, yhlkjh = @lk where bmc = @bmc";
            AddLayout(order, show, widths);
            // Zero updated rows means this key has no saved layout yet, so one is inserted with
            // the same values.
            if (Stt.cmd.ExecuteNonQuery() <= 0)
            {
                Stt.cmd.CommandText = "insert into zdbjb(bmc, yhcpljh, yhxsljh, yhlkjh) values(@bmc, @cpl, @xsl, @lk)";
                AddLayout(order, show, widths);
                Stt.cmd.ExecuteNonQuery();
            }
            DialogResult = DialogResult.OK;
            owner.RelayoutField();
        }

        /// <summary>
        /// Converts each array with Common.GetByteArray, and Ints reads it back with
        /// Common.GetInt32Array.
        /// </summary>
        void AddLayout(int[] order, int[] show, int[] widths)
        {
            Stt.cmd.Parameters.AddWithValue("@bmc", key);
            Stt.cmd.Parameters.AddWithValue("@cpl", Common.GetByteArray(order));
            Stt.cmd.Parameters.AddWithValue("@xsl", Common.GetByteArray(show));
            Stt.cmd.Parameters.AddWithValue("@lk", Common.GetByteArray(widths));
        }

        /// <summary>
        /// 按保存的布局(没有时为默认：字段原序、全部显示、列宽80)设置表格的列数、表头、显示与列宽
        /// </summary>
        public static void LayoutField(string key, Grid grid, string[] headNames, out int[] headArray)
        {
            // Without a usable saved layout, n = 3 gives headArray {0,1,2}, show {1,1,1} and
            // widths {80,80,80}.
            int n = headNames.Length;
            int[] show = null, widths = null;
            headArray = null;
            Stt.cmd.CommandText = "select yhcpljh, yhxsljh, yhlkjh from zdbjb where bmc = @bmc";
            Stt.cmd.Parameters.AddWithValue("@bmc", key);
            Stt.reader = Stt.cmd.ExecuteReader();
            if (Stt.reader.Read())
            {
                headArray = Ints(Stt.reader.GetValue(0));
                show = Ints(Stt.reader.GetValue(1));
                widths = Ints(Stt.reader.GetValue(2));
            }
            // The reader is closed before the grid work, because Stt.cmd and Stt.reader are shared
            // by every query.
            Stt.reader.Close();
            // 字段数变了的旧布局不再适用
            if (headArray == null || show == null || widths == null || headArray.Length != n || show.Length != n || widths.Length != n)
            {
                headArray = new int[n];
                show = new int[n];
                widths = new int[n];
                for (int j = 0; j < n; j++)
                {
                    headArray[j] = j;
                    show[j] = 1;
                    widths[j] = 80;
                }
            }
            // One extra column, because column 0 is the fixed column.
            grid.Cols = n + 1;
            for (int j = 0; j < n; j++)
            {
                grid.Cell(0, j + 1).Text = headNames[headArray[j]];
                grid.Column(j + 1).Visible = show[j] != 0;
                grid.Column(j + 1).Width = widths[j];
            }
        }

        static int[] Ints(object value)
        {
            // A value that is not byte[], such as DBNull, gives null, and LayoutField then falls
            // back to the default layout.
            byte[] bytes = value as byte[];
            return bytes == null ? null : Common.GetInt32Array(bytes);
        }
    }
}
