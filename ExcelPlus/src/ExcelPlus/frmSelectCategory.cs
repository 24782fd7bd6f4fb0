/*
 * Shows a caller-supplied CategoryTreeView inside a dialog, fully expanded, and on OK reads the
 * selected node's Tag as an integer that callers read through SelectNodeTag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FlexCell;
using ExcelPlus.UserControls;

namespace ExcelPlus
{
    public class frmSelectCategory : FixedDialog
    {
        private int n;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private CategoryTreeView tv;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // btn_ok
            // 
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_ok.Location = new System.Drawing.Point(396, 335);
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Location = new System.Drawing.Point(492, 335);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Location = new System.Drawing.Point(0, 29);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(606, 300);
            this.panel1.TabIndex = 8;
            // 
            // frmSelectCategory
            // 
            this.AcceptButton = this.btn_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(606, 366);
            this.Controls.Add(this.panel1);
            this.Name = "frmSelectCategory";
            this.Text = "设置分类";
            this.Controls.SetChildIndex(this.btn_cancel, 0);
            this.Controls.SetChildIndex(this.btn_ok, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.ResumeLayout(false);

        }
        #endregion

        public CategoryTreeView Tv
        {
            get { return tv; }
        }
        public frmSelectCategory(CategoryTreeView tv)
        {
            InitializeComponent();
            this.tv = tv;
            // Setting Parent moves the caller's tree out of any earlier container into panel1, so
            // Tv returns that same instance.
            this.tv.Parent = panel1;
            this.tv.Dock = DockStyle.Fill;
            this.tv.ExpandTree();
        }

        public int SelectNodeTag { get { return n; } }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // Convert.ToInt32 turns a null Tag, or no selection, into 0. A Tag that is not numeric
            // throws here before the dialog closes.
            n = Convert.ToInt32(tv.SelectedNode == null ? null : tv.SelectedNode.Tag);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
