/*
 * Dialog for three persisted preferences: main navigation bar side, update mode and backup mode.
 * Load copies the values held in Ins into the combo boxes. OK copies the combo indexes back into
 * Ins, saves them through WriteSettings, and closes. Cancel closes without saving.
 */
using Ins = ExcelPlus.Fun;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FlexCell;

namespace ExcelPlus
{
    public class frm_软件设置 : FixedDialogBlack
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cm_nav;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cm_update;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cm_backup;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_cancel;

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
            this.label1 = new System.Windows.Forms.Label();
            this.cm_nav = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cm_update = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cm_backup = new System.Windows.Forms.ComboBox();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(7, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "主导航栏位置：";
            // 
            // cm_nav
            // 
            this.cm_nav.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cm_nav.FormattingEnabled = true;
            this.cm_nav.Items.AddRange(new object[] {
            "左",
            "右"});
            this.cm_nav.Location = new System.Drawing.Point(93, 45);
            this.cm_nav.Name = "cm_nav";
            this.cm_nav.Size = new System.Drawing.Size(250, 20);
            this.cm_nav.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(7, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "软件升级模式：";
            // 
            // cm_update
            // 
            this.cm_update.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cm_update.FormattingEnabled = true;
            this.cm_update.Items.AddRange(new object[] {
            "自动",
            "提示"});
            this.cm_update.Location = new System.Drawing.Point(93, 72);
            this.cm_update.Name = "cm_update";
            this.cm_update.Size = new System.Drawing.Size(250, 20);
            this.cm_update.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(7, 102);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "数据备份模式：";
            // 
            // cm_backup
            // 
            this.cm_backup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cm_backup.FormattingEnabled = true;
            this.cm_backup.Items.AddRange(new object[] {
            "自动",
            "提示"});
            this.cm_backup.Location = new System.Drawing.Point(93, 99);
            this.cm_backup.Name = "cm_backup";
            this.cm_backup.Size = new System.Drawing.Size(250, 20);
            this.cm_backup.TabIndex = 5;
            // 
            // btn_ok
            // 
            this.btn_ok.Location = new System.Drawing.Point(149, 138);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.TabIndex = 6;
            this.btn_ok.Text = "确定";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Location = new System.Drawing.Point(259, 138);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 7;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.UseVisualStyleBackColor = true;
            // 
            // frm_软件设置
            // 
            this.AcceptButton = this.btn_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(360, 173);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.cm_backup);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cm_update);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cm_nav);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_软件设置";
            this.ShowInTaskbar = false;
            this.Text = "软件设置";
            this.Load += new System.EventHandler(this.frm_软件设置_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public frm_软件设置()
        {
            InitializeComponent();
        }

        private void frm_软件设置_Load(object sender, EventArgs e)
        {
            // Indexes map to list order: nav 0 = 左, 1 = 右; update and backup 0 = 自动, 1 = 提示. A
            // stored value outside -1..1 makes SelectedIndex throw.
            cm_nav.SelectedIndex = Ins.NavigatePos;
            cm_update.SelectedIndex = Ins.UpdateMode;
            cm_backup.SelectedIndex = Ins.BackupMode;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            Ins.NavigatePos = cm_nav.SelectedIndex;
            Ins.UpdateMode = cm_update.SelectedIndex;
            Ins.BackupMode = cm_backup.SelectedIndex;
            // Each value is persisted under its own short key, after the matching Ins property has
            // been updated.
            Ins.WriteSettings("zdhwz", Ins.NavigatePos);
            Ins.WriteSettings("sjms", Ins.UpdateMode);
            Ins.WriteSettings("bfms", Ins.BackupMode);
            this.Close();
        }

    }
}
