/*
 * Feeds a batch of goods into the stock-count grid. For each id, grid1.UpdateQuantity is tried
 * first; when it returns a row number above zero, the id gets no new row. Otherwise the id gets a
 * new row filled from spzlb, with the book stock taken from spkcb for the warehouse held in
 * txt_pdck.Id. The file also declares the form's shared state: the bill-number prefix, the layout
 * arrays, the c_ column indexes that SetNewColumn recomputes, changedRows and the lookup popups.
 */
using Stt = DrameLio.Stt;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using ExcelPlus.UserControls;

namespace ExcelPlus
{
    public partial class frm_库存盘点单 : BaseForm, IRelayoutField, IAuthority, IInputHelper
    {
        /// <summary>
        /// Prefix that GetDjNum puts in front of the zero-padded head id to build the bill number
        /// shown in lbl_djbh.
        /// </summary>
        private readonly string stringDjNum = "KP";
        private int djFsrqIndex = 1;
        private int djStateIndex = 2;

        /// <summary>
        /// Number of headValues slots, indexes 0 to 5, that SaveMxb writes to kcpddmxb.
        /// </summary>
        private int xFieldCount = 6;
        private const int zFieldCount = 6;
        private const int zForeignKeys = 2;
        private BillState state;
        private Authority authority;
        /// <summary>
        /// Grid rows edited since the last save. SaveMxb writes only these rows, and FormClosing
        /// asks whether to save while any remain.
        /// </summary>
        private List<int> changedRows;

        /// <summary>
        /// Eight slots in the column order of LoadDataTable's head query: id, date ticks, state,
        /// handler id, warehouse id, note, handler name, warehouse name.
        /// </summary>
        private object[] hzbValues;
        private int selectedHzbID = 0;

        string[] headNames;
        /// <summary>
        /// headArray[j] is the headNames index shown in grid column j + 1. While a row is being
        /// saved, headValues holds it by headNames index.
        /// </summary>
        int[] headArray;
        object[] headValues;
        //数据库字段排列变化后,以下也作相应变化
        int c_id = 0,
            c_hid = 0,
            c_pdsl = 0,
            c_zmsl = 0,
            c_wcsl = 0,
            c_spmc = 0,
            c_spid = 0,
            c_sptm = 0,
            c_pybm = 0,
            c_ggxh = 0,
            c_dw = 0,
            c_bz = 0;

        private MyGridInput gridInput;
        private MyGridInput txtJbrInput;
        private MyGridInput txtPdckInput;

        public void InputHelper(CallBackArgs e)
        {
            grid1.AutoRedraw = false;
            grid1.CellChanging -= grid1_CellChanging;
            Stt.trans = Stt.conn.BeginTransaction();
            bool vEnd = false;
            // Filling starts at the trailing blank row. When only the fixed row 0 exists, it
            // starts at row 1.
            int row = grid1.Rows - 1;
            int c = 0,rowChanged =0;

            if (row == 0)
            {
                row = 1;
            }

            // Rows for every id are added up front, and the ones left unused are removed
            // afterwards.
            grid1.Rows += e.Id.Count;
            for (int i = 0; i < e.Id.Count; i++)
            {
                rowChanged = grid1.UpdateQuantity(c_spid, e.Id[i].ToString(), c_pdsl, e.Quantity[i]);
                if (rowChanged > 0)
                {
                    c++;
                    if (i + 1 == e.Id.Count)
                    {
                        vEnd = true;
                        break;
                    }
                    continue;
                }
                Stt.cmd.CommandText = "select sptm,spmc,pybm,ggxh,dw,spkcb.sl from spzlb left join spkcb on spkcb.spid = spzlb.id and spkcb.ckid =@pdck  where spzlb.id = @sn";
                Stt.cmd.Parameters.AddWithValue("@pdck", txt_pdck.Id);
                Stt.cmd.Parameters.AddWithValue("@sn", e.Id[i]);
                Stt.reader = Stt.cmd.ExecuteReader();
                while (Stt.reader.Read())
                {
                    grid1.Cell(row, this.c_spid).Text = Convert.ToString(e.Id[i]);
                    grid1.Cell(row, this.c_pdsl).Text = e.Quantity[i].ToString();
                    grid1.Cell(row, this.c_sptm).Text = Convert.ToString(Stt.reader.GetValue(0));
                    grid1.Cell(row, this.c_spmc).Text = Convert.ToString(Stt.reader.GetValue(1));
                    grid1.Cell(row, this.c_pybm).Text = Convert.ToString(Stt.reader.GetValue(2));
                    grid1.Cell(row, this.c_ggxh).Text = Convert.ToString(Stt.reader.GetValue(3));
                    grid1.Cell(row, this.c_dw).Text = Convert.ToString(Stt.reader.GetValue(4));
                    grid1.Cell(row, this.c_zmsl).Text = Convert.ToString(Stt.reader.GetValue(5));
                    grid1.Cell(row, this.c_hid).Text = this.selectedHzbID.ToString();
                }
                Stt.reader.Close();
                row++;
            }
            Stt.trans.Commit();
            row--;
            // Example: Rows is 5 and three ids arrive, one of them matched. Rows 4 and 5 are
            // filled, Rows drops from 8 to 7, row 6 stays as the blank last row, and row 5 is
            // selected.
            grid1.Rows -= c;
            grid1.TopRow = grid1.TopRow + e.Id.Count - c;
            if (!vEnd)
            {
                grid1.Range(row, 0, row, 0).SelectCells();
            }
            else
            {
                // When the last id matched an existing row, the loop stops there and that row is
                // selected instead.
                grid1.Range(rowChanged, 0, rowChanged, 0).SelectCells();
            }
            grid1.CellChanging += grid1_CellChanging;
            grid1.AutoRedraw = true;
            grid1.Refresh();
        }
    }
}
