/*
 * Shows and edits the opening payable amount for each unit. On load, every unit is read with its
 * opening record into a grid: a cgrkdhzb header with fsrq 0 plus its cgrkdmxb detail. Rows whose
 * unit type is not 供应商 are hidden unless the checkbox asks for all rows. Edits to the amount or
 * remark columns add the row number to changedRows. OK walks those rows, either updating an
 * existing header/detail pair or reusing or inserting one for the unit. All database work goes
 * through the shared Stt command, reader and string builder, so each reader is closed before the
 * next command runs.
 */
using Stt = DrameLio.Stt;
using Ins = ExcelPlus.Fun;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ExcelPlus;

namespace ExcelPlus
{
    internal class GysInfo
    {
        public decimal qcyfk;
        public decimal qcysk;
        public decimal qcwshjk;
        public decimal qcwhjk;
        public decimal jyk;
    }
    /// <summary>
    /// Dialog built on FixedDialog; the Load handler fills the grid and attaches grid1_CellChange
    /// afterwards.
    /// </summary>
    public class frm_期初应付款 : FixedDialog
    {
        private IContainer components;
        private CheckBox checkBox1;
        private FlexCell.Grid grid1;

        /// <summary>
        /// Column captions; caption i goes to grid column i + 1 and is filled from query column i.
        /// </summary>
        private string[] headNames;
        private int c_hid;
        private int c_xid;
        private int c_dwid;
        private int c_dwlx;
        private int c_je;

        private int c_rq;
        private int c_bz;

        private string p = "供应商";

        /// <summary>
        /// Grid row numbers, each stored once, whose amount or remark was edited since load; OK
        /// saves only these rows.
        /// </summary>
        private List<int> changedRows;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_期初应付款));
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.grid1 = new FlexCell.Grid();
            this.SuspendLayout();
            // 
            // btn_ok
            // 
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_ok.Location = new System.Drawing.Point(693, 365);
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Location = new System.Drawing.Point(693, 394);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.BackColor = System.Drawing.Color.Transparent;
            this.checkBox1.Location = new System.Drawing.Point(693, 103);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(96, 16);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "显示全部单位";
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.Visible = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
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
            this.grid1.Location = new System.Drawing.Point(0, 29);
            this.grid1.Name = "grid1";
            this.grid1.Size = new System.Drawing.Size(673, 400);
            this.grid1.TabIndex = 4;
            this.grid1.UncheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid1.UncheckedImage")));
            // 
            // frm_期初应付款
            // 
            this.AcceptButton = this.btn_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(813, 438);
            this.Controls.Add(this.grid1);
            this.Controls.Add(this.checkBox1);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "frm_期初应付款";
            this.Text = "期初应付款";
            this.Controls.SetChildIndex(this.btn_ok, 0);
            this.Controls.SetChildIndex(this.checkBox1, 0);
            this.Controls.SetChildIndex(this.btn_cancel, 0);
            this.Controls.SetChildIndex(this.grid1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        public frm_期初应付款()
        {
            InitializeComponent();
            this.Load += new EventHandler(frm_期初应付款_Load);
        }

        /// <summary>
        /// Column numbers here must match the order of the select list below. Column 4 (unit name)
        /// has no constant because nothing reads it back.
        /// </summary>
        void frm_期初应付款_Load(object sender, EventArgs e)
        {
            grid1.Column(1).Visible = false;
            grid1.Column(2).Visible = false;
            changedRows = new List<int>();
            headNames = new string[] { "汇总表编号", "明细表编号", "单位编号", "单位名称", "单位类型", "录入日期", "期初应付款", "备注" };
            c_hid = 1;
            c_xid = 2;
            c_dwid = 3;
            c_dwlx = 5;
            c_rq = 6;
            c_je = 7;
            c_bz = 8;
            grid1.AutoRedraw = false;
            grid1.Cols = headNames.Length + 1;
            for (int i = 0; i < headNames.Length; i++)
            {
                grid1.Cell(0, i + 1).Text = headNames[i];
                // Every column starts locked; only the amount and remark columns are unlocked
                // below.
                grid1.Column(i + 1).Locked = true;
            }
            grid1.Column(c_je).Locked = false;
            grid1.Column(c_bz).Locked = false;
            // Left joins keep units with no opening record, whose id cells then stay empty. A unit
            // whose header has several detail rows appears on several grid rows.
            Stt.cmd.CommandText = "select cgrkdhzb.id,cgrkdmxb.id, dwhzb.id, dwmc,dwlxb.mc,cgrkdmxb.bz,cgrkdhzb.ywje,cgrkdhzb.bz from dwhzb left join dwlxb on dwlxb.id = dwhzb.dwlxid left join cgrkdhzb on cgrkdhzb.dwid = dwhzb.id and cgrkdhzb.fsrq = 0 left join cgrkdmxb on cgrkdhzb.id = cgrkdmxb.hid order by dwlxid";
            Stt.reader = Stt.cmd.ExecuteReader();
            int r = 1;
            grid1.Rows = 1;
            while (Stt.reader.Read())
            {
                grid1.Rows += 1;
                for (int i = 0; i < headNames.Length; i++)
                {
                    if (i + 1 == c_rq)
                    {
                        try
                        {
                            // The detail bz column holds DateTime ticks written on save. A missing
                            // or non-numeric value throws, and the catch leaves the date cell
                            // blank.
                            grid1.Cell(r, c_rq).Text = new DateTime(Convert.ToInt64(Stt.reader.GetValue(i))).ToShortDateString();
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        grid1.Cell(r, i + 1).Text = Convert.ToString(Stt.reader.GetValue(i));
                    }
                }
                r++;
            }
            Stt.reader.Close();
            Ins.GridAutoWidth(grid1);
            string st;
            // Same filter as the unchecked branch of checkBox1_CheckedChanged: only rows whose
            // type text equals p stay visible.
            for (int i = 1; i < grid1.Rows; i++)
            {
                st = grid1.Cell(i, c_dwlx).Text;
                if (!st.Equals(p))
                {
                    grid1.Row(i).Visible = false;
                }
            }
            grid1.AutoRedraw = true;
            grid1.Refresh();
            // Attached only after filling, so the loader's own writes to cells are not recorded as
            // edits.
            grid1.CellChange += new FlexCell.Grid.CellChangeEventHandler(grid1_CellChange);
        }

        /// <summary>
        /// Checked shows every row; unchecked re-hides rows whose unit type is not p. Redraw is
        /// paused so the loop repaints once.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            grid1.AutoRedraw = false;
            if (checkBox1.Checked)
            {
                for (int i = 1; i < grid1.Rows; i++)
                {
                    grid1.Row(i).Visible = true;
                }
            }
            else
            {
                string st;
                for (int i = 1; i < grid1.Rows; i++)
                {
                    st = grid1.Cell(i, c_dwlx).Text;
                    if (!st.Equals(p))
                    {
                        grid1.Row(i).Visible = false;
                    }
                }
            }
            grid1.AutoRedraw = true;
            grid1.Refresh();
        }

        /// <summary>
        /// Saves each edited row. A row counts as existing only when both its header and detail ids
        /// parse to a positive number.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            int dwid;
            decimal ywje;
            int fkdHZBId;
            int fkdMXBId;
            string bz;
            int count = changedRows.Count;
            for (int i = 0; i < count; i++)
            {
                // TryParse leaves 0 for blank or invalid text. A blank amount therefore becomes 0,
                // and a unit with no opening record gives ids of 0 and goes to the else branch.
                int.TryParse(grid1.Cell(changedRows[i], c_dwid).Text, out dwid);
                decimal.TryParse(grid1.Cell(changedRows[i], c_je).Text, out ywje);
                int.TryParse(grid1.Cell(changedRows[i], c_hid).Text, out fkdHZBId);
                int.TryParse(grid1.Cell(changedRows[i], c_xid).Text, out fkdMXBId);
                bz = grid1.Cell(changedRows[i], c_bz).Text;
                if (fkdHZBId > 0 && fkdMXBId > 0)
                {
                    // 更新记录
                    UpdateFYDj(dwid, ywje, fkdHZBId, fkdMXBId, bz);
                }
                else
                {
                    // With no record yet, an amount of 0 or less saves nothing. Example: typing
                    // 500 on a row with empty ids passes this test and goes on to reuse or insert.
                    if (ywje > 0)
                    {
                        // This unit's own opening record with a zero amount is reused before a
                        // new one is inserted. This includes a record set to 0 by an earlier save.
                        Stt.cmd.CommandText = "select cgrkdhzb.id,cgrkdmxb.id from cgrkdmxb left join cgrkdhzb on cgrkdhzb.id = cgrkdmxb.hid where ywje = 0 and fsrq = 0 and dwid = @dwid";
                        Stt.cmd.Parameters.AddWithValue("@dwid", dwid);
                        Stt.reader = Stt.cmd.ExecuteReader();
                        // Only the first matching pair is reused; the reader is closed before
                        // UpdateFYDj runs its own commands on the shared command.
                        if (Stt.reader.Read())
                        {
                            fkdHZBId = Convert.ToInt32(Stt.reader.GetValue(0));
                            fkdMXBId = Convert.ToInt32(Stt.reader.GetValue(1));
                            Stt.reader.Close();
                            UpdateFYDj(dwid, ywje, fkdHZBId, fkdMXBId, bz);
                        }
                        else
                        {
                            Stt.reader.Close();
                            Stt.ClearStringBuider();
                            // New header: fsrq 0 marks it as an opening record, djzt 4, wcje 0,
                            // and the remark is quoted after EscapeSql.
                            Stt.StringBuilder.Append("insert into cgrkdhzb(fsrq,djzt,dwid,ywje,wcje,bz) values(");
                            Stt.StringBuilder.Append(0);
                            Stt.StringBuilder.Append(",");
                            Stt.StringBuilder.Append(4);
                            Stt.StringBuilder.Append(",");
                            Stt.StringBuilder.Append(dwid);
                            Stt.StringBuilder.Append(",");
                            Stt.StringBuilder.Append(ywje);
                            Stt.StringBuilder.Append(",");
                            Stt.StringBuilder.Append(0);
                            Stt.StringBuilder.Append(",'");
                            Stt.StringBuilder.Append(EscapeSql(bz));
                            Stt.StringBuilder.Append("')");
                            Stt.cmd.CommandText = Stt.StringBuilder.ToString();
                            Stt.cmd.ExecuteNonQuery();

                            // The new header's id is taken as the largest rowid in the table, read
                            // right after the insert.
                            Stt.cmd.CommandText = "select max(rowid) from cgrkdhzb";
                            fkdHZBId = Convert.ToInt32(Stt.cmd.ExecuteScalar());

                            Stt.ClearStringBuider();
                            Stt.StringBuilder.Append("insert into cgrkdmxb(hid,je,bz) values(");
                            Stt.StringBuilder.Append(fkdHZBId);
                            Stt.StringBuilder.Append(",");
                            Stt.StringBuilder.Append(ywje);
                            Stt.StringBuilder.Append(",");
                            // Current ticks go into the detail bz, which the Load handler reads
                            // back as the entry date.
                            Stt.StringBuilder.Append(DateTime.Now.Ticks);
                            Stt.StringBuilder.Append(")");
                            Stt.cmd.CommandText = Stt.StringBuilder.ToString();
                            Stt.cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null stays null, and the builder appends nothing for it, so the literal
        /// is empty.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Rewrites one opening pair: the header gets fsrq 0, djzt 4, the unit, amount and escaped
        /// remark; the detail gets the same amount. An amount of 0 keeps both rows, so the reuse
        /// query in btn_ok_Click can find them later.
        /// </summary>
        private void UpdateFYDj(int dwid, decimal ywje, int fkdHzbId, int fkdMxbId, string s)
        {
            Stt.ClearStringBuider();
            Stt.StringBuilder.Append("update cgrkdhzb set fsrq = ");
            Stt.StringBuilder.Append(0);
            Stt.StringBuilder.Append(",djzt = ");
            Stt.StringBuilder.Append(4);
            Stt.StringBuilder.Append(",dwid = ");
            Stt.StringBuilder.Append(dwid);
            Stt.StringBuilder.Append(",ywje = ");
            Stt.StringBuilder.Append(ywje);
            Stt.StringBuilder.Append(",bz = '");
            Stt.StringBuilder.Append(EscapeSql(s));
            Stt.StringBuilder.Append("' where id = ");
            Stt.StringBuilder.Append(fkdHzbId);
            Stt.cmd.CommandText = Stt.StringBuilder.ToString();
            Stt.cmd.ExecuteNonQuery();

            Stt.ClearStringBuider();
            Stt.StringBuilder.Append("update cgrkdmxb set je = ");
            Stt.StringBuilder.Append(ywje);
            Stt.StringBuilder.Append(",bz = ");
            // Refreshes the stored ticks, so the entry date shown on the next load becomes the
            // save time.
            Stt.StringBuilder.Append(DateTime.Now.Ticks);
            Stt.StringBuilder.Append(" where id = ");
            Stt.StringBuilder.Append(fkdMxbId);
            Stt.cmd.CommandText = Stt.StringBuilder.ToString();
            Stt.cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Only the amount and remark columns count as edits; the Contains check keeps each row
        /// number once, however many times it changes.
        /// </summary>
        private void grid1_CellChange(object Sender, FlexCell.Grid.CellChangeEventArgs e)
        {
            if (e.Col == c_je || e.Col == c_bz)
            {
                if (!changedRows.Contains(e.Row))
                {
                    changedRows.Add(e.Row);
                }
            }
        }
    }
}
