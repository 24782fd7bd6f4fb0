namespace ExcelPlus
{
    partial class pic_Report
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.btn_cgbb = new ExcelPlus.UserControls.ImageButton();
            this.btn_xsbb = new ExcelPlus.UserControls.ImageButton();
            this.btn_yyybb = new ExcelPlus.UserControls.ImageButton();
            this.btn_cxpbb = new ExcelPlus.UserControls.ImageButton();
            this.SuspendLayout();
            // 
            // btn_cgbb
            // 
            this.btn_cgbb.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_cgbb.BackColor = System.Drawing.Color.Transparent;
            this.btn_cgbb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_cgbb.ButtonState = ((byte)(0));
            this.btn_cgbb.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_cgbb.Img = global::ExcelPlus.Properties.Resources.cal128_采购;
            this.btn_cgbb.ImgMargin = 3;
            this.btn_cgbb.Location = new System.Drawing.Point(100, 182);
            this.btn_cgbb.Name = "btn_cgbb";
            this.btn_cgbb.Size = new System.Drawing.Size(134, 150);
            this.btn_cgbb.TabIndex = 0;
            this.btn_cgbb.Text = "采购报表";
            this.btn_cgbb.Click += new System.EventHandler(this.btn_cgbb_Click);
            // 
            // btn_xsbb
            // 
            this.btn_xsbb.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_xsbb.BackColor = System.Drawing.Color.Transparent;
            this.btn_xsbb.ButtonState = ((byte)(0));
            this.btn_xsbb.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_xsbb.Img = global::ExcelPlus.Properties.Resources.cal128_销售;
            this.btn_xsbb.ImgMargin = 3;
            this.btn_xsbb.Location = new System.Drawing.Point(300, 182);
            this.btn_xsbb.Name = "btn_xsbb";
            this.btn_xsbb.Size = new System.Drawing.Size(134, 150);
            this.btn_xsbb.TabIndex = 1;
            this.btn_xsbb.Text = "销售报表";
            this.btn_xsbb.Click += new System.EventHandler(this.btn_xsbb_Click);
            // 
            // btn_yyybb
            // 
            this.btn_yyybb.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_yyybb.BackColor = System.Drawing.Color.Transparent;
            this.btn_yyybb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_yyybb.ButtonState = ((byte)(0));
            this.btn_yyybb.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_yyybb.Img = global::ExcelPlus.Properties.Resources.cal128_营业员;
            this.btn_yyybb.ImgMargin = 3;
            this.btn_yyybb.Location = new System.Drawing.Point(500, 182);
            this.btn_yyybb.Name = "btn_yyybb";
            this.btn_yyybb.Size = new System.Drawing.Size(134, 150);
            this.btn_yyybb.TabIndex = 2;
            this.btn_yyybb.Text = "营业员报表";
            this.btn_yyybb.Click += new System.EventHandler(this.btn_yyybb_Click);
            // 
            // btn_cxpbb
            // 
            this.btn_cxpbb.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_cxpbb.BackColor = System.Drawing.Color.Transparent;
            this.btn_cxpbb.ButtonState = ((byte)(0));
            this.btn_cxpbb.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_cxpbb.Img = global::ExcelPlus.Properties.Resources.cal128_利润;
            this.btn_cxpbb.ImgMargin = 3;
            this.btn_cxpbb.Location = new System.Drawing.Point(700, 182);
            this.btn_cxpbb.Name = "btn_cxpbb";
            this.btn_cxpbb.Size = new System.Drawing.Size(134, 150);
            this.btn_cxpbb.TabIndex = 3;
            this.btn_cxpbb.Text = "利润报表";
            this.btn_cxpbb.Click += new System.EventHandler(this.btn_cxpbb_Click);
            // 
            // pic_Report
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(944, 547);
            this.Controls.Add(this.btn_yyybb);
            this.Controls.Add(this.btn_cxpbb);
            this.Controls.Add(this.btn_cgbb);
            this.Controls.Add(this.btn_xsbb);
            this.Name = "pic_Report";
            this.Text = "frm_picPurchase";
            this.Load += new System.EventHandler(this.frm_picPurchase_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private ExcelPlus.UserControls.ImageButton btn_cgbb;
        private ExcelPlus.UserControls.ImageButton btn_xsbb;
        private ExcelPlus.UserControls.ImageButton btn_yyybb;
        private ExcelPlus.UserControls.ImageButton btn_cxpbb;
    }
}
