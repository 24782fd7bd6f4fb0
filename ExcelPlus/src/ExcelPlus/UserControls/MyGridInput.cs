/*
 * A popup lookup list. ResetField fixes the owner control, fields and table, and Load runs a
 * select on the shared command and shows the list at a given point. PerformClick turns the ticked
 * rows, or else the current row, into ids for SelectItem. Double-click and Enter pick a row and
 * Escape closes the list; either way, focus goes back to the owner.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Stt = DrameLio.Stt;

namespace ExcelPlus
{
    /// <summary>
    /// 查找列表：按输入的文字列出表中的行，选中后以编号(第一个字段)通知调用者
    /// </summary>
    public class MyGridInput : UserControl
    {
        public delegate void SelectEventHandler(object sender, SelectEventArgs e);
        public event SelectEventHandler SelectItem;

        FlexCell.Grid grid = new FlexCell.Grid();
        Control owner;
        string[] fields;
        string table;

        public MyGridInput()
        {
            Visible = false;
            BorderStyle = BorderStyle.FixedSingle;
            Size = new Size(240, 160);
            grid.Dock = DockStyle.Fill;
            grid.SelectionMode = FlexCell.SelectionModeEnum.ByRow;
            grid.DoubleClick += delegate { PerformClick(); };
            grid.KeyDown += grid_KeyDown;
            Controls.Add(grid);
        }

        void grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Visible = false;
                owner.Focus();
            }
        }

        /// <summary>
        /// 设置列：第1列勾选，其后为各字段；fields[0]须为编号
        /// </summary>
        public void ResetField(Control owner, string[] captions, short[] widths, string[] fields, string table)
        {
            this.owner = owner;
            this.fields = fields;
            this.table = table;
            grid.Rows = 1;
            grid.Cols = fields.Length + 2;
            // Column 0 is hidden by width 0 and column 1 holds the tick boxes, so column 2 always
            // holds fields[0], the id.
            grid.Column(0).Width = 0;
            grid.Column(1).Width = 20;
            grid.Column(1).CellType = FlexCell.CellTypeEnum.CheckBox;
            int width = 40;
            for (int i = 0; i < fields.Length; i++)
            {
                grid.Cell(0, i + 2).Text = captions[i];
                grid.Column(i + 2).Width = widths[i];
                grid.Column(i + 2).Locked = true;
                width += widths[i];
            }
            // The list is 40 pixels wider than its field columns: two fields 80 wide give 200.
            Width = width;
        }

        public void HiddenCheckBox()
        {
            grid.Column(1).Visible = false;
        }

        /// <summary>
        /// 列出 field 含有 word 的行
        /// </summary>
        public void LoadWord(string field, string word, Point location)
        {
            // @word is added to the shared command's parameters, and the like clause refers to it.
            Stt.cmd.Parameters.AddWithValue("@word", "%" + word + "%");
            Load(field + " like @word", location);
        }

        /// <summary>
        /// 列出满足条件的行
        /// </summary>
        public void LoadWord(string where, Point location)
        {
            Load(where, location);
        }

        void Load(string where, Point location)
        {
            // The where text may only use parameters already on Stt.cmd; the grid is rebuilt from
            // its header on each load.
            Stt.cmd.CommandText = "select " + string.Join(",", fields) + " from " + table + " where " + where;
            Stt.reader = Stt.cmd.ExecuteReader();
            grid.AutoRedraw = false;
            grid.Rows = 1;
            while (Stt.reader.Read())
            {
                grid.Rows++;
                for (int i = 0; i < fields.Length; i++)
                {
                    grid.Cell(grid.Rows - 1, i + 2).Text = Convert.ToString(Stt.reader.GetValue(i));
                }
            }
            Stt.reader.Close();
            grid.AutoRedraw = true;
            grid.Refresh();
            Location = location;
            Visible = true;
            BringToFront();
        }

        /// <summary>
        /// 选定勾选的行，未勾选时选定当前行
        /// </summary>
        public void PerformClick()
        {
            List<int> ids = new List<int>();
            for (int row = 1; row < grid.Rows; row++)
            {
                // Ticks count only while column 1 is visible; with it hidden, the current row is
                // always used.
                if (grid.Column(1).Visible && grid.Cell(row, 1).Text == "1")
                {
                    // Column 2 is parsed as an int, so a non-numeric id throws FormatException.
                    ids.Add(int.Parse(grid.Cell(row, 2).Text));
                }
            }
            int current = grid.ActiveCell == null ? 0 : grid.ActiveCell.Row;
            // With nothing ticked and no current data row, no event fires and the list just hides.
            if (ids.Count == 0 && current > 0)
            {
                ids.Add(int.Parse(grid.Cell(current, 2).Text));
            }
            Visible = false;
            if (ids.Count > 0 && SelectItem != null)
            {
                SelectItem(this, new SelectEventArgs(ids.ToArray()));
            }
            owner.Focus();
        }
    }
}
