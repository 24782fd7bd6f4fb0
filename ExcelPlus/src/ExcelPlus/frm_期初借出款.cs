/*
 * Loads every partner with its opening lent amount and remark into a grid, lets the user edit only
 * those two columns, and writes the edited rows back to jkjcb when OK is clicked. The Load handler
 * fills the grid and then starts listening for cell changes. grid1_CellChange collects the numbers
 * of edited rows in changedRows. btn_ok_Click walks those rows and either rewrites an existing
 * record through UpdateFYDj or inserts a new one. All database work goes through the shared
 * Stt.cmd, Stt.reader and Stt.StringBuilder, so each reader is closed before the command is
 * reused.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.SQLite;
using Stt = DrameLio.Stt;
using Ins = ExcelPlus.Fun;
namespace ExcelPlus
{
    public class frm_期初借出款 : FixedDialog
    {
        /// <summary>
        /// Header text for grid columns 1 to 6; headNames[i] sits in grid column i + 1, because
        /// column 0 holds the row numbers.
        /// </summary>
        private string[] headNames;
        //0     1       2       3       4       5       6
        //汇总表编号 单位编号 单位名称 单位类型 期初借出款 备注
        private int c_hid;
        private int c_dwid;
        private int c_je;
        private int c_bz;

        /// <summary>
        /// Grid row numbers edited in the amount or remark column, each listed once, in the order
        /// of their first edit.
        /// </summary>
        private List<int> changedRows;
        
        private System.ComponentModel.IContainer components;

        private FlexCell.Grid grid1;

        public frm_期初借出款()
        {
            InitializeComponent();
            this.Load += new EventHandler(frm_期初借出款_Load);
        }

        void frm_期初借出款_Load(object sender, EventArgs e)
        {
            // Columns 1 and 2 hold the record id and the partner id, which are needed for saving
            // but stay hidden.
            grid1.Column(1).Visible = false;
            grid1.Column(2).Visible = false;

            changedRows = new List<int>();
            headNames = new string[] {"汇总表编号", "单位编号", "单位名称", "单位类型", "期初借出款", "备注"};
            //0     1       2       3       4       5       6
            //汇总表编号 单位编号 单位名称 单位类型 期初借出款 备注
            c_hid = 1;
            c_dwid = 2;
            c_je = 5;
            c_bz = 6;
            grid1.AutoRedraw = false;
            // There are six headers plus the row-number column, so the grid has 7 columns.
            grid1.Cols = headNames.Length + 1; 
            for (int i = 0; i < headNames.Length; i++)
            {
                grid1.Cell(0, i + 1).Text = headNames[i];
                grid1.Column(i + 1).Locked = true;
            }
            // Only the amount and remark columns can be edited, and these are the only columns
            // grid1_CellChange records.
            grid1.Column(c_je).Locked = false;
            grid1.Column(c_bz).Locked = false;
            // Column order must match headNames and c_hid/c_dwid/c_je/c_bz. Every partner is
            // listed; with no opening record (fsrq = 0), the jkjcb fields come back null and show
            // as empty text. jkjcb keeps money lent as a negative je, as the 借出 ledger reads it,
            // so the amount is shown and saved with its sign turned.
            Stt.cmd.CommandText = "select jkjcb.id, dwhzb.id, dwmc,dwlxb.mc,-jkjcb.je,jkjcb.bz from dwhzb left join dwlxb on dwlxb.id = dwhzb.dwlxid left join jkjcb on jkjcb.dwid = dwhzb.id and jkjcb.fsrq = 0 order by dwlxid";
            Stt.reader = Stt.cmd.ExecuteReader();
            
            int r = 1;
            grid1.Rows = 1;
            while (Stt.reader.Read())
            {
                grid1.Rows += 1;
                for (int i = 0; i < headNames.Length; i++)
                {
                    // Null values from partners with no opening record become empty text, which
                    // later parses as 0.
                    grid1.Cell(r, i + 1).Text = Convert.ToString(Stt.reader.GetValue(i));
                }
                r++;
            }
            Stt.reader.Close();
            Ins.GridAutoWidth(grid1);
            grid1.AutoRedraw = true;
            grid1.Refresh();

            // The handler is attached only after the grid is filled, so any change raised while
            // loading goes unrecorded.
            grid1.CellChange += new FlexCell.Grid.CellChangeEventHandler(grid1_CellChange);
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            decimal je;
            int dwid;
            int hid;
            string bz;
            for (int i = 0; i < changedRows.Count; i++)
            {
                // A failed parse leaves 0, so a row with an empty hidden id takes the insert path
                // below with hid = 0.
                int.TryParse(grid1.Cell(changedRows[i], c_dwid).Text, out dwid);
                decimal.TryParse(grid1.Cell(changedRows[i], c_je).Text, out je);
                int.TryParse(grid1.Cell(changedRows[i], c_hid).Text, out hid);
                bz = grid1.Cell(changedRows[i], c_bz).Text;
                // A row that already has a record is rewritten whatever its amount, even 0; a row
                // without one is saved only when the amount is positive.
                if (hid > 0)
                {
                    UpdateFYDj(dwid, je, hid, bz);
                }
                else if (je > 0)
                {
                    // This partner's own zero-amount opening record is reused and rewritten
                    // before a new one is inserted.
                    Stt.cmd.CommandText = "select jkjcb.id from jkjcb where je = 0 and fsrq = 0 and dwid = @dwid";
                    // The reader must be closed before UpdateFYDj or the insert reuses Stt.cmd,
                    // which is why both branches close it first.
                    Stt.cmd.Parameters.AddWithValue("@dwid", dwid);
                    Stt.reader = Stt.cmd.ExecuteReader();
                    if (Stt.reader.Read())
                    {
                        hid = Convert.ToInt32(Stt.reader.GetValue(0));
                        Stt.reader.Close();
                        UpdateFYDj(dwid, je, hid, bz);
                    }
                    else
                    {
                        Stt.reader.Close();
                        // The remark goes in as the @bz parameter, while the numbers are written
                        // straight into the SQL text.
                        Stt.ClearStringBuider();
                        Stt.StringBuilder.Append("insert into jkjcb(fsrq,djzt,dwid,je,bz) values(");
                        Stt.StringBuilder.Append(0);
                        Stt.StringBuilder.Append(",");
                        Stt.StringBuilder.Append((int)SpecialDJZT.期初);
                        Stt.StringBuilder.Append(",");
                        Stt.StringBuilder.Append(dwid);
                        Stt.StringBuilder.Append(",");
                        // The stored amount has its sign turned: an entry of 500 is stored as
                        // -500, and the load query shows it as 500 again.
                        Stt.StringBuilder.Append(-je);
                        Stt.StringBuilder.Append(",");
                        Stt.StringBuilder.Append("@bz");
                        Stt.StringBuilder.Append(")");
                        Stt.cmd.CommandText = Stt.StringBuilder.ToString();
                        Stt.cmd.Parameters.Clear();
                        Stt.cmd.Parameters.Add(new Parameter("@bz", bz));
                        Stt.cmd.ExecuteNonQuery();
                        Stt.cmd.Parameters.Clear();
                    }
                }
            }
        }

        private void UpdateFYDj(int dwid, decimal je, int fkdHzbId, string s)
        {
            Stt.ClearStringBuider();
            Stt.StringBuilder.Append("update jkjcb set fsrq = ");
            Stt.StringBuilder.Append(0);
            Stt.StringBuilder.Append(",djzt = ");
            Stt.StringBuilder.Append((int)SpecialDJZT.期初);
            Stt.StringBuilder.Append(",dwid = ");
            Stt.StringBuilder.Append(dwid);
            Stt.StringBuilder.Append(",je = ");
            Stt.StringBuilder.Append(-je);
            Stt.StringBuilder.Append(",bz = ");
            Stt.StringBuilder.Append("@bz");
            Stt.StringBuilder.Append(" where id = ");
            Stt.StringBuilder.Append(fkdHzbId);
            Stt.cmd.CommandText = Stt.StringBuilder.ToString();
            Stt.cmd.Parameters.Clear();
            Stt.cmd.Parameters.Add(new Parameter("@bz", s));
            Stt.cmd.ExecuteNonQuery();
            Stt.cmd.Parameters.Clear();
        }

        private void grid1_CellChange(object Sender, FlexCell.Grid.CellChangeEventArgs e)
        {
            // Only the amount and remark columns count, and Contains keeps each row number from
            // being listed twice.
            if (e.Col == c_je || e.Col == c_bz)
            {
                if (!changedRows.Contains(e.Row))
                {
                    changedRows.Add(e.Row);
                }
            }
        }

        #region 界面设计器生成方法
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK runs btn_ok_Click and then closes the dialog with DialogResult.OK. The grid is
        /// anchored on all four sides, so it resizes with the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_期初借出款));
            this.grid1 = new FlexCell.Grid();
            this.SuspendLayout();
            // 
            // btn_ok
            // 
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_ok.Location = new System.Drawing.Point(598, 352);
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Location = new System.Drawing.Point(598, 381);
            // 
            // grid1
            // 
            this.grid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grid1.BoldFixedCell = false;
            this.grid1.BorderStyle = FlexCell.BorderStyleEnum.FixedSingle;
            this.grid1.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid1.CheckedImage")));
            this.grid1.DefaultFont = new System.Drawing.Font("宋体", 9F);
            this.grid1.DisplayFocusRect = false;
            this.grid1.DisplayRowArrow = true;
            this.grid1.DisplayRowNumber = true;
            this.grid1.ExtendLastCol = true;
            this.grid1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grid1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.grid1.Location = new System.Drawing.Point(1, 27);
            this.grid1.Name = "grid1";
            this.grid1.Size = new System.Drawing.Size(571, 397);
            this.grid1.TabIndex = 4;
            this.grid1.UncheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid1.UncheckedImage")));
            // 
            // frm_期初借出款
            // 
            this.AcceptButton = this.btn_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(700, 445);
            this.Controls.Add(this.grid1);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "frm_期初借出款";
            this.Text = "期初借出款";

            this.Controls.SetChildIndex(this.btn_ok, 0);
            this.Controls.SetChildIndex(this.btn_cancel, 0);
            this.Controls.SetChildIndex(this.grid1, 0);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
