/*
 * Bill picker that lists every row of the given header table, newest id first, with date, state,
 * handler and remark. OK, or a double-click on a data row, copies column 1 into SelectedId and
 * closes with OK.
 */
using Stt = DrameLio.Stt;
using System;
using System.Drawing;
using System.Windows.Forms;
using FlexCell;

namespace ExcelPlus
{
    /// <summary>
    /// 单据检索：列出给定汇总表的单据，确定(或双击)后SelectedId为所选单据的编号
    /// </summary>
    public class frm_单据检索 : FixedDialog
    {
        Grid grid1 = new Grid();
        public int SelectedId;

        public frm_单据检索(string table)
        {
            Text = "单据检索";
            ClientSize = new Size(540, 400);
            grid1.Bounds = new Rectangle(10, 10, 520, 345);
            grid1.Locked = true;
            grid1.SelectionMode = SelectionModeEnum.ByRow;
            grid1.ExtendLastCol = true;
            grid1.Cols = 6;
            grid1.Rows = 1;
            string[] heads = { "编号", "发生日期", "单据状态", "经办人", "备注" };
            for (int c = 0; c < heads.Length; c++)
            {
                grid1.Cell(0, c + 1).Text = heads[c];
            }
            // The table name is joined into the SQL text. It must name a table with id, fsrq,
            // djzt, jbrid and bz columns.
            Stt.cmd.CommandText = "select " + table + ".id, fsrq, djzt, ygzlb.xm, " + table + ".bz from " + table
                + " left join ygzlb on " + table + ".jbrid = ygzlb.id order by " + table + ".id desc";
            Stt.reader = Stt.cmd.ExecuteReader();
            while (Stt.reader.Read())
            {
                // Rows++ returns the old count, which is the new row's index: 1 for the first data
                // row.
                int r = grid1.Rows++;
                grid1.Cell(r, 1).Text = Convert.ToString(Stt.reader.GetValue(0));
                // fsrq is read as DateTime ticks.
                grid1.Cell(r, 2).Text = new DateTime(Fun.ToInt64(Stt.reader.GetValue(1))).ToShortDateString();
                grid1.Cell(r, 3).Text = Common.GetDjState((BillState)Fun.ToInt32(Stt.reader.GetValue(2)));
                grid1.Cell(r, 4).Text = Convert.ToString(Stt.reader.GetValue(3));
                grid1.Cell(r, 5).Text = Convert.ToString(Stt.reader.GetValue(4));
            }
            Stt.reader.Close();
            Fun.GridAutoWidth(grid1);
            btn_ok.Location = new Point(374, 366);
            btn_cancel.Location = new Point(455, 366);
            btn_cancel.DialogResult = DialogResult.Cancel;
            CancelButton = btn_cancel;
            btn_ok.Click += (s, e) => Choose();
            // MouseRow 0 is the header, so double-clicking it does nothing.
            grid1.DoubleClick += (s, e) => { if (grid1.MouseRow > 0) Choose(); };
            Controls.Add(grid1);
        }

        void Choose()
        {
            int r = grid1.ActiveCell.Row;
            // Row 0 is the header and cannot be chosen.
            if (r < 1)
            {
                return;
            }
            SelectedId = Fun.ToInt32(grid1.Cell(r, 1).Text);
            DialogResult = DialogResult.OK;
        }
    }
}
