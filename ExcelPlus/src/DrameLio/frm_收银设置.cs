/*
 * Edits five checkout settings: four id-backed lookup fields for an employee (ygzlb), a warehouse
 * (ckzlb) and two accounts (both yhzhb), plus a checkbox flag. On Load, each saved id is read with
 * Ins.ReadInt32 and its display name is fetched with Ins.QueryFieldById. Load then wires the arrow
 * buttons and calls IntelliSense to build one MyGridInput picker per field. An arrow click opens
 * that field's picker at the box; choosing a row looks up the name through the shared Stt.cmd and
 * Stt.reader and stores the row id in the box's Id. OK writes all five values back with
 * Ins.WriteSettings.
 */
namespace DrameLio
{
    using DrameLio;
    using ExcelPlus;
    using ExcelPlus.UserControls;
    using Resources = ExcelPlus.Properties.Resources;
    using Ins = ExcelPlus.Fun;
    using FlexCell;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SQLite;
    using System.Drawing;
    using System.Windows.Forms;

    public class frm_收银设置 : FixedDialog
    {
        /// <summary>
        /// Never assigned in the shown code, so Dispose skips it while it stays null.
        /// </summary>
        private IContainer components = null;
        private Label label1;
        private Label label2;
        private MyButtonFlat btn_xjzh;
        private MyTextBox txt_xjzh;
        private MyButtonFlat btn_fkzh;
        private MyTextBox txt_fkzh;
        private MyButtonFlat btn_shck;
        private MyTextBox txt_shck;
        private Label label4;
        private MyButtonFlat btn_jbr;
        private MyTextBox txt_jbr;
        private Label label5;
        private CheckBox ck_tz;
        /// <summary>
        /// The four pickers are created in IntelliSense, not in InitializeComponent, so they are
        /// null until Load has run.
        /// </summary>
        private MyGridInput txtJbrInput;
        private MyGridInput txtShckInput;
        private MyGridInput txtFkzhInput;
        private MyGridInput txtXjzhInput;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btn_ok and btn_cancel come from FixedDialog and are only moved and wired here. Each
        /// SetChildIndex(…, 0) call puts that control in front of the ones before it, so ck_tz, set
        /// last, ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.btn_jbr = new MyButtonFlat();
            this.txt_jbr = new MyTextBox();
            this.btn_xjzh = new MyButtonFlat();
            this.btn_shck = new MyButtonFlat();
            this.txt_shck = new MyTextBox();
            this.btn_fkzh = new MyButtonFlat();
            this.txt_fkzh = new MyTextBox();
            this.txt_xjzh = new MyTextBox();
            this.ck_tz = new CheckBox();
            base.SuspendLayout();
            this.btn_ok.DialogResult = DialogResult.OK;
            this.btn_ok.Location = new Point(0xbb, 0xd5);
            this.btn_ok.Click += new EventHandler(this.btn_ok_Click);
            this.btn_cancel.DialogResult = DialogResult.Cancel;
            this.btn_cancel.Location = new Point(0x11f, 0xd5);
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Location = new Point(0x15, 0x71);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "现金账户：";
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Location = new Point(0x15, 0x8e);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x41, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "刷卡账户：";
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label4.Location = new Point(0x15, 0x55);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x41, 12);
            this.label4.TabIndex = 0x20;
            this.label4.Text = "发货仓库：";
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Location = new Point(0x21, 0x37);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x35, 12);
            this.label5.TabIndex = 0x23;
            this.label5.Text = "经办人：";
            this.btn_jbr.BackColor = Color.Transparent;
            this.btn_jbr.Img = Resources.小箭头;
            this.btn_jbr.Location = new Point(0x160, 0x33);
            this.btn_jbr.Name = "btn_jbr";
            this.btn_jbr.Size = new Size(0x10, 0x10);
            this.btn_jbr.TabIndex = 0x25;
            this.btn_jbr.Text = "myButtonFlat2";
            this.txt_jbr.BackColor = Color.Transparent;
            this.txt_jbr.CancelValidateText = false;
            this.txt_jbr.DateTime = 0L;
            this.txt_jbr.Font = new Font("宋体", 9f);
            this.txt_jbr.Id = 0;
            this.txt_jbr.Location = new Point(0x4f, 0x36);
            this.txt_jbr.MinimumSize = new Size(0x16, 0x1a);
            this.txt_jbr.Name = "txt_jbr";
            this.txt_jbr.ObjectControl = null;
            this.txt_jbr.ReadOnly = false;
            this.txt_jbr.Size = new Size(0x11b, 0x1a);
            this.txt_jbr.TabIndex = 1;
            this.btn_xjzh.BackColor = Color.Transparent;
            this.btn_xjzh.Img = Resources.小箭头;
            this.btn_xjzh.Location = new Point(0x160, 0x6d);
            this.btn_xjzh.Name = "btn_xjzh";
            this.btn_xjzh.Size = new Size(0x10, 0x10);
            this.btn_xjzh.TabIndex = 0x1a;
            this.btn_xjzh.Text = "myButtonFlat2";
            this.btn_shck.BackColor = Color.Transparent;
            this.btn_shck.Img = Resources.小箭头;
            this.btn_shck.Location = new Point(0x160, 0x51);
            this.btn_shck.Name = "btn_shck";
            this.btn_shck.Size = new Size(0x10, 0x10);
            this.btn_shck.TabIndex = 0x22;
            this.txt_shck.BackColor = Color.Transparent;
            this.txt_shck.CancelValidateText = false;
            this.txt_shck.DateTime = 0L;
            this.txt_shck.Font = new Font("宋体", 9f);
            this.txt_shck.Id = 0;
            this.txt_shck.Location = new Point(0x4f, 0x54);
            this.txt_shck.MinimumSize = new Size(0x16, 0x1a);
            this.txt_shck.Name = "txt_shck";
            this.txt_shck.ObjectControl = null;
            this.txt_shck.ReadOnly = false;
            this.txt_shck.Size = new Size(0x11b, 0x1a);
            this.txt_shck.TabIndex = 2;
            this.btn_fkzh.BackColor = Color.Transparent;
            this.btn_fkzh.Img = Resources.小箭头;
            this.btn_fkzh.Location = new Point(0x160, 0x8a);
            this.btn_fkzh.Name = "btn_fkzh";
            this.btn_fkzh.Size = new Size(0x10, 0x10);
            this.btn_fkzh.TabIndex = 0x1c;
            this.btn_fkzh.Text = "myButtonFlat2";
            this.txt_fkzh.BackColor = Color.Transparent;
            this.txt_fkzh.CancelValidateText = false;
            this.txt_fkzh.DateTime = 0L;
            this.txt_fkzh.Font = new Font("宋体", 9f);
            this.txt_fkzh.Id = 0;
            this.txt_fkzh.Location = new Point(0x4f, 0x8e);
            this.txt_fkzh.MinimumSize = new Size(0x16, 0x1a);
            this.txt_fkzh.Name = "txt_fkzh";
            this.txt_fkzh.ObjectControl = null;
            this.txt_fkzh.ReadOnly = false;
            this.txt_fkzh.Size = new Size(0x11b, 0x1a);
            this.txt_fkzh.TabIndex = 4;
            this.txt_xjzh.BackColor = Color.Transparent;
            this.txt_xjzh.CancelValidateText = false;
            this.txt_xjzh.DateTime = 0L;
            this.txt_xjzh.Font = new Font("宋体", 9f);
            this.txt_xjzh.Id = 0;
            this.txt_xjzh.Location = new Point(0x4f, 0x71);
            this.txt_xjzh.MinimumSize = new Size(0x16, 0x1a);
            this.txt_xjzh.Name = "txt_xjzh";
            this.txt_xjzh.ObjectControl = null;
            this.txt_xjzh.ReadOnly = false;
            this.txt_xjzh.Size = new Size(0x11b, 0x1a);
            this.txt_xjzh.TabIndex = 3;
            this.ck_tz.AutoSize = true;
            this.ck_tz.BackColor = Color.Transparent;
            this.ck_tz.Location = new Point(0x4f, 0xae);
            this.ck_tz.Name = "ck_tz";
            this.ck_tz.Size = new Size(120, 0x10);
            this.ck_tz.TabIndex = 0x26;
            this.ck_tz.Text = "允许临时会员透支";
            this.ck_tz.UseVisualStyleBackColor = false;
            base.AcceptButton = this.btn_ok;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.btn_cancel;
            base.ClientSize = new Size(0x193, 0xf8);
            base.Controls.Add(this.ck_tz);
            base.Controls.Add(this.btn_jbr);
            base.Controls.Add(this.txt_jbr);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.btn_xjzh);
            base.Controls.Add(this.btn_shck);
            base.Controls.Add(this.txt_shck);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.btn_fkzh);
            base.Controls.Add(this.txt_fkzh);
            base.Controls.Add(this.txt_xjzh);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Location = new Point(0, 0);
            base.Name = "frm_收银设置";
            this.Text = "收银设置";
            this.Load += new EventHandler(this.frm_收银设置_Load);
            base.Controls.SetChildIndex(this.label1, 0);
            base.Controls.SetChildIndex(this.label2, 0);
            base.Controls.SetChildIndex(this.txt_xjzh, 0);
            base.Controls.SetChildIndex(this.txt_fkzh, 0);
            base.Controls.SetChildIndex(this.btn_fkzh, 0);
            base.Controls.SetChildIndex(this.label4, 0);
            base.Controls.SetChildIndex(this.txt_shck, 0);
            base.Controls.SetChildIndex(this.btn_shck, 0);
            base.Controls.SetChildIndex(this.btn_xjzh, 0);
            base.Controls.SetChildIndex(this.label5, 0);
            base.Controls.SetChildIndex(this.btn_ok, 0);
            base.Controls.SetChildIndex(this.txt_jbr, 0);
            base.Controls.SetChildIndex(this.btn_cancel, 0);
            base.Controls.SetChildIndex(this.btn_jbr, 0);
            base.Controls.SetChildIndex(this.ck_tz, 0);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// The click handlers read neither sender nor e, so passing nulls simply reopens the picker
        /// with the current text.
        /// </summary>
        private void txt_fkzh_TextChangedEvent(object sender, EventArgs e)
        {
            this.btn_fkzh_MouseClick(null, null);
        }

        private void txt_jbr_TextChangedEvent(object sender, EventArgs e)
        {
            this.btn_jbr_MouseClick(null, null);
        }

        private void txt_shck_TextChangedEvent(object sender, EventArgs e)
        {
            this.btn_shck_MouseClick(null, null);
        }

        private void txt_xjzh_TextChangedEvent(object sender, EventArgs e)
        {
            this.btn_xjzh_MouseClick(null, null);
        }

        private void txtFkzhInput_SelectItem(object sender, SelectEventArgs e)
        {
            // Only the first selected id is used.
            var selectedIds = e.SelectedIds;
            // Stt.cmd is shared across the program, so the text and parameter are set again on
            // every call.
            Stt.cmd.CommandText = "select zhmc from yhzhb where id = @sn";
            Stt.cmd.Parameters.AddWithValue("@sn", selectedIds[0]);
            Stt.reader = Stt.cmd.ExecuteReader();
            // Detaching the handler first means the Text assignment below doesn't reopen the
            // picker. Re-attaching it afterwards leaves later typing wired to the lookup.
            this.txt_fkzh.TextChangedEvent -= new MyTextBox.TextChangedEventHandler(this.txt_fkzh_TextChangedEvent);
            // If no row matches the id, both Text and Id keep their earlier values.
            if (Stt.reader.Read())
            {
                this.txt_fkzh.Text = Convert.ToString(Stt.reader.GetValue(0));
                this.txt_fkzh.Id = selectedIds[0];
            }
            // The shared reader is closed before returning so the next query can use Stt.cmd.
            Stt.reader.Close();
            this.txt_fkzh.TextChangedEvent += new MyTextBox.TextChangedEventHandler(this.txt_fkzh_TextChangedEvent);
        }

        private void txtJbrInput_SelectItem(object sender, SelectEventArgs e)
        {
            var selectedIds = e.SelectedIds;
            // Same flow as the account picker, but it reads the employee name column xm from
            // ygzlb.
            Stt.cmd.CommandText = "select xm from ygzlb where id = @sn";
            Stt.cmd.Parameters.AddWithValue("@sn", selectedIds[0]);
            Stt.reader = Stt.cmd.ExecuteReader();
            this.txt_jbr.TextChangedEvent -= new MyTextBox.TextChangedEventHandler(this.txt_jbr_TextChangedEvent);
            if (Stt.reader.Read())
            {
                this.txt_jbr.Text = Convert.ToString(Stt.reader.GetValue(0));
                this.txt_jbr.Id = selectedIds[0];
            }
            Stt.reader.Close();
            this.txt_jbr.TextChangedEvent += new MyTextBox.TextChangedEventHandler(this.txt_jbr_TextChangedEvent);
        }

        private void txtShckInput_SelectItem(object sender, SelectEventArgs e)
        {
            var selectedIds = e.SelectedIds;
            // Same flow, reading the warehouse name ckmc from ckzlb.
            Stt.cmd.CommandText = "select ckmc from ckzlb where id = @sn";
            Stt.cmd.Parameters.AddWithValue("@sn", selectedIds[0]);
            Stt.reader = Stt.cmd.ExecuteReader();
            this.txt_shck.TextChangedEvent -= new MyTextBox.TextChangedEventHandler(this.txt_shck_TextChangedEvent);
            if (Stt.reader.Read())
            {
                this.txt_shck.Text = Convert.ToString(Stt.reader.GetValue(0));
                this.txt_shck.Id = selectedIds[0];
            }
            Stt.reader.Close();
            this.txt_shck.TextChangedEvent += new MyTextBox.TextChangedEventHandler(this.txt_shck_TextChangedEvent);
        }

        private void txtXjzhInput_SelectItem(object sender, SelectEventArgs e)
        {
            var selectedIds = e.SelectedIds;
            // Reads from the same table and column as the other account picker; only the target
            // box differs.
            Stt.cmd.CommandText = "select zhmc from yhzhb where id = @sn";
            Stt.cmd.Parameters.AddWithValue("@sn", selectedIds[0]);
            Stt.reader = Stt.cmd.ExecuteReader();
            this.txt_xjzh.TextChangedEvent -= new MyTextBox.TextChangedEventHandler(this.txt_xjzh_TextChangedEvent);
            if (Stt.reader.Read())
            {
                this.txt_xjzh.Text = Convert.ToString(Stt.reader.GetValue(0));
                this.txt_xjzh.Id = selectedIds[0];
            }
            Stt.reader.Close();
            this.txt_xjzh.TextChangedEvent += new MyTextBox.TextChangedEventHandler(this.txt_xjzh_TextChangedEvent);
        }

        /// <summary>
        /// Builds the layout only. Saved values, button wiring and pickers are set up later, in the
        /// Load handler.
        /// </summary>
        public frm_收银设置()
        {
            this.InitializeComponent();
        }

        private void btn_fkzh_MouseClick(object sender, MouseEventArgs e)
        {
            // This picker is positioned differently from the other three. Y is lowered by the
            // picker's height in screen space and mapped into the picker's parent, X is reset to
            // the box's left edge (79), and Y drops again by the box height plus 10 (26 + 10 = 36
            // at designer size).
            Point lockLocation = this.txt_fkzh.PointToScreen(this.txt_fkzh.Location);
            lockLocation.Y -= this.txtFkzhInput.Height;
            lockLocation = this.txtFkzhInput.Parent.PointToClient(lockLocation);
            lockLocation.X = this.txt_fkzh.Location.X;
            lockLocation.Y -= this.txt_fkzh.Height + 10;
            this.txt_fkzh.Focus();
            string wordStr = this.txt_fkzh.Text;
            // LoadWord gets the column to search, the box's current text and the anchor point.
            this.txtFkzhInput.LoadWord("zhmc", wordStr, lockLocation);
        }

        private void btn_jbr_MouseClick(object sender, MouseEventArgs e)
        {
            this.txt_jbr.Focus();
            string wordStr = this.txt_jbr.Text;
            // Anchors at the box's left edge, 11 px above its bottom. At designer size txt_jbr's
            // top is 54 and its height 26, so Bottom is 80 and Y is 69.
            Point lockLocation = new Point(this.txt_jbr.Location.X, this.txt_jbr.Bounds.Bottom - 11);
            this.txtJbrInput.LoadWord("xm", wordStr, lockLocation);
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // Each lookup field saves the Id it last received, either from Load or from a picker
            // selection, not its visible text.
            Ins.WriteSettings("syjbrid", this.txt_jbr.Id);
            Ins.WriteSettings("syfhckid", this.txt_shck.Id);
            Ins.WriteSettings("syxjzhid", this.txt_xjzh.Id);
            Ins.WriteSettings("syskzhid", this.txt_fkzh.Id);
            // The flag is stored as 1 or 0. Load treats any value above 0 as checked.
            int val = this.ck_tz.Checked ? 1 : 0;
            Ins.WriteSettings("syyxlshytz", val);
            // btn_ok already has DialogResult.OK, but setting it here and closing keeps the result
            // explicit after the settings are written.
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void btn_shck_MouseClick(object sender, MouseEventArgs e)
        {
            this.txt_shck.Focus();
            string wordStr = this.txt_shck.Text;
            Point lockLocation = new Point(this.txt_shck.Location.X, this.txt_shck.Bounds.Bottom - 11);
            this.txtShckInput.LoadWord("ckmc", wordStr, lockLocation);
        }

        private void btn_xjzh_MouseClick(object sender, MouseEventArgs e)
        {
            this.txt_xjzh.Focus();
            string wordStr = this.txt_xjzh.Text;
            Point lockLocation = new Point(this.txt_xjzh.Location.X, this.txt_xjzh.Bounds.Bottom - 11);
            this.txtXjzhInput.LoadWord("zhmc", wordStr, lockLocation);
        }

        /// <summary>
        /// Each ResetField call takes header, width and column arrays aligned by index, e.g. "编号"
        /// is shown 30 px wide for column id, followed by the table to query.
        /// </summary>
        public void IntelliSense()
        {
            this.txtJbrInput = new MyGridInput();
            this.txtJbrInput.ResetField(this.txt_jbr, new string[] { "编号", "员工姓名", "职务" }, new short[] { 30, 80, 100 }, new string[] { "id", "xm", "zw" }, "ygzlb");
            // The picker is added to the form itself and brought to front, so it draws over the
            // other controls when shown.
            base.Controls.Add(this.txtJbrInput);
            this.txtJbrInput.SelectItem += new MyGridInput.SelectEventHandler(this.txtJbrInput_SelectItem);
            this.txtJbrInput.HiddenCheckBox();
            this.txtJbrInput.BringToFront();
            // ObjectControl links the text box to its picker.
            this.txt_jbr.ObjectControl = this.txtJbrInput;
            this.txtShckInput = new MyGridInput();
            this.txtShckInput.ResetField(this.txt_shck, new string[] { "编号", "仓库名称", "仓库负责人" }, new short[] { 30, 100, 80 }, new string[] { "id", "ckmc", "fzr" }, "ckzlb");
            base.Controls.Add(this.txtShckInput);
            this.txtShckInput.SelectItem += new MyGridInput.SelectEventHandler(this.txtShckInput_SelectItem);
            this.txtShckInput.HiddenCheckBox();
            this.txtShckInput.BringToFront();
            this.txt_shck.ObjectControl = this.txtShckInput;
            this.txtFkzhInput = new MyGridInput();
            this.txtFkzhInput.ResetField(this.txt_fkzh, new string[] { "编号", "账户名称" }, new short[] { 30, 180 }, new string[] { "id", "zhmc" }, "yhzhb");
            base.Controls.Add(this.txtFkzhInput);
            this.txtFkzhInput.SelectItem += new MyGridInput.SelectEventHandler(this.txtFkzhInput_SelectItem);
            this.txtFkzhInput.HiddenCheckBox();
            this.txtFkzhInput.BringToFront();
            this.txt_fkzh.ObjectControl = this.txtFkzhInput;
            this.txtXjzhInput = new MyGridInput();
            this.txtXjzhInput.ResetField(this.txt_xjzh, new string[] { "编号", "账户名称" }, new short[] { 30, 180 }, new string[] { "id", "zhmc" }, "yhzhb");
            base.Controls.Add(this.txtXjzhInput);
            this.txtXjzhInput.SelectItem += new MyGridInput.SelectEventHandler(this.txtXjzhInput_SelectItem);
            this.txtXjzhInput.HiddenCheckBox();
            this.txtXjzhInput.BringToFront();
            this.txt_xjzh.ObjectControl = this.txtXjzhInput;
        }
        private void frm_收银设置_Load(object sender, System.EventArgs e)
        {
            // Runs four lookups in the same way: read the saved id, show the matching name, and
            // keep the id in Id so OK can write it back unchanged.
            int num = Ins.ReadInt32("syjbrid");
            this.txt_jbr.Text = System.Convert.ToString(Ins.QueryFieldById("ygzlb", "xm", num));
            this.txt_jbr.Id = num;
            num = Ins.ReadInt32("syfhckid");
            this.txt_shck.Text = System.Convert.ToString(Ins.QueryFieldById("ckzlb", "ckmc", num));
            this.txt_shck.Id = num;
            num = Ins.ReadInt32("syxjzhid");
            this.txt_xjzh.Text = System.Convert.ToString(Ins.QueryFieldById("yhzhb", "zhmc", num));
            this.txt_xjzh.Id = num;
            num = Ins.ReadInt32("syskzhid");
            this.txt_fkzh.Text = System.Convert.ToString(Ins.QueryFieldById("yhzhb", "zhmc", num));
            this.txt_fkzh.Id = num;
            num = Ins.ReadInt32("syyxlshytz");
            this.ck_tz.Checked = num > 0;
            // The click handlers use the picker fields, so IntelliSense must have run before any
            // click is handled. Both happen within this handler, before the user can interact with
            // the form.
            this.btn_jbr.MouseClick += new MouseEventHandler(this.btn_jbr_MouseClick);
            this.btn_shck.MouseClick += new MouseEventHandler(this.btn_shck_MouseClick);
            this.btn_fkzh.MouseClick += new MouseEventHandler(this.btn_fkzh_MouseClick);
            this.btn_xjzh.MouseClick += new MouseEventHandler(this.btn_xjzh_MouseClick);
            this.IntelliSense();
        }
    }
}
