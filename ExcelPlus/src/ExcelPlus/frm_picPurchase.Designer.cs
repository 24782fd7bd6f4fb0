namespace ExcelPlus
{
    partial class frm_picPurchase
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_picPurchase));
            this.btn_cgdhd = new ExcelPlus.UserControls.qwerf();
            this.btn_cgrkd = new ExcelPlus.UserControls.qwerf();
            this.btn_cgthd = new ExcelPlus.UserControls.qwerf();
            this.btn_cgfkd = new ExcelPlus.UserControls.qwerf();
            this.btn_spkc = new ExcelPlus.UserControls.qwerf();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_cgdhd
            // 
            this.btn_cgdhd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_cgdhd.BackColor = System.Drawing.Color.Transparent;
            this.btn_cgdhd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_cgdhd.ButtonState = 0;
            this.btn_cgdhd.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_cgdhd.Img = ((System.Drawing.Image)(resources.GetObject("btn_cgdhd.Img")));
            this.btn_cgdhd.ImgMargin = 3;
            this.btn_cgdhd.Location = new System.Drawing.Point(0, 106);
            this.btn_cgdhd.Name = "btn_cgdhd";
            this.btn_cgdhd.Size = new System.Drawing.Size(134, 150);
            this.btn_cgdhd.TabIndex = 0;
            this.btn_cgdhd.Text = "采购订货单";
            this.btn_cgdhd.Click += new System.EventHandler(this.btn_cgdhd_Click);
            // 
            // btn_cgrkd
            // 
            this.btn_cgrkd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_cgrkd.BackColor = System.Drawing.Color.Transparent;
            this.btn_cgrkd.ButtonState = 0;
            this.btn_cgrkd.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_cgrkd.Img = ((System.Drawing.Image)(resources.GetObject("btn_cgrkd.Img")));
            this.btn_cgrkd.ImgMargin = 3;
            this.btn_cgrkd.Location = new System.Drawing.Point(182, 106);
            this.btn_cgrkd.Name = "btn_cgrkd";
            this.btn_cgrkd.Size = new System.Drawing.Size(134, 150);
            this.btn_cgrkd.TabIndex = 1;
            this.btn_cgrkd.Text = "采购入库单";
            this.btn_cgrkd.Click += new System.EventHandler(this.btn_cgrkd_Click);
            // 
            // btn_cgthd
            // 
            this.btn_cgthd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_cgthd.BackColor = System.Drawing.Color.Transparent;
            this.btn_cgthd.ButtonState = 0;
            this.btn_cgthd.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_cgthd.Img = ((System.Drawing.Image)(resources.GetObject("btn_cgthd.Img")));
            this.btn_cgthd.ImgMargin = 3;
            this.btn_cgthd.Location = new System.Drawing.Point(653, 28);
            this.btn_cgthd.Name = "btn_cgthd";
            this.btn_cgthd.Size = new System.Drawing.Size(102, 118);
            this.btn_cgthd.TabIndex = 2;
            this.btn_cgthd.Text = "采购退货单";
            this.btn_cgthd.Click += new System.EventHandler(this.btn_cgthd_Click);
            // 
            // btn_cgfkd
            // 
            this.btn_cgfkd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_cgfkd.BackColor = System.Drawing.Color.Transparent;
            this.btn_cgfkd.ButtonState = 0;
            this.btn_cgfkd.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_cgfkd.Img = ((System.Drawing.Image)(resources.GetObject("btn_cgfkd.Img")));
            this.btn_cgfkd.ImgMargin = 3;
            this.btn_cgfkd.Location = new System.Drawing.Point(641, 231);
            this.btn_cgfkd.Name = "btn_cgfkd";
            this.btn_cgfkd.Size = new System.Drawing.Size(134, 150);
            this.btn_cgfkd.TabIndex = 3;
            this.btn_cgfkd.Text = "采购付款单";
            this.btn_cgfkd.Click += new System.EventHandler(this.btn_cgfkd_Click);
            // 
            // btn_spkc
            // 
            this.btn_spkc.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_spkc.BackColor = System.Drawing.Color.Transparent;
            this.btn_spkc.ButtonState = 0;
            this.btn_spkc.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_spkc.Img = ((System.Drawing.Image)(resources.GetObject("btn_spkc.Img")));
            this.btn_spkc.ImgMargin = 3;
            this.btn_spkc.Location = new System.Drawing.Point(399, 106);
            this.btn_spkc.Name = "btn_spkc";
            this.btn_spkc.Size = new System.Drawing.Size(134, 150);
            this.btn_spkc.TabIndex = 4;
            this.btn_spkc.Text = "商品库存";
            this.btn_spkc.Click += new System.EventHandler(this.btn_spkc_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(309, 169);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(524, 83);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(100, 50);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 6;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(524, 231);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(100, 50);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 7;
            this.pictureBox3.TabStop = false;
            // 
            // frm_picPurchase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(778, 393);
            this.Controls.Add(this.btn_cgrkd);
            this.Controls.Add(this.btn_spkc);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btn_cgdhd);
            this.Controls.Add(this.btn_cgfkd);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.btn_cgthd);
            this.Name = "frm_picPurchase";
            this.Text = "frm_picPurchase";
            this.Load += new System.EventHandler(this.frm_picPurchase_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private ExcelPlus.UserControls.qwerf btn_cgdhd;
        private ExcelPlus.UserControls.qwerf btn_cgrkd;
        private ExcelPlus.UserControls.qwerf btn_cgthd;
        private ExcelPlus.UserControls.qwerf btn_cgfkd;
        private ExcelPlus.UserControls.qwerf btn_spkc;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
    }
}
