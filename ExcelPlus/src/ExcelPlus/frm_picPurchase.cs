/*
 * A purchasing navigation panel: five image buttons each open one document or stock window, and
 * three picture boxes sit between them. On load, SetAuthority enables each button only when
 * AuthorityManage.GetOPAuthorityIndex returns true for the operation whose name matches that
 * button's text. Each click handler first calls Ins.BringMdiFormToFront with that window's
 * FormEnum key. It creates and shows a new form only when that call returns false.
 */
using Ins = ExcelPlus.Fun;
using System;
using System.Windows.Forms;
using ExcelPlus.UserControls;


namespace ExcelPlus
{
    public class frm_picPurchase : BaseForm, IAuthority
    {
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose passes straight to
        /// the base.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ImageButton btn_cgdhd;
        private ImageButton btn_cgrkd;
        private ImageButton btn_cgthd;
        private ImageButton btn_cgfkd;
        private ImageButton btn_spkc;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;

        public frm_picPurchase()
            : base(FormEnum.nav采购)
        {
            // This creates the buttons that SetAuthority reads, so no permission check can run
            // before this call.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_picPurchase));
            this.btn_cgdhd = new ImageButton();
            this.btn_cgrkd = new ImageButton();
            this.btn_cgthd = new ImageButton();
            this.btn_cgfkd = new ImageButton();
            this.btn_spkc = new ImageButton();
            this.pictureBox1 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.pictureBox3 = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_cgdhd
            // 
            this.btn_cgdhd.Anchor = AnchorStyles.None;
            this.btn_cgdhd.BackColor = System.Drawing.Color.Transparent;
            this.btn_cgdhd.BackgroundImageLayout = ImageLayout.Center;
            this.btn_cgdhd.ButtonState = System.Windows.Forms.ButtonState.Normal;
            this.btn_cgdhd.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_cgdhd.Img = ((System.Drawing.Image)(resources.GetObject("btn_cgdhd.Img")));
            this.btn_cgdhd.ImgMargin = 3;
            this.btn_cgdhd.Location = new System.Drawing.Point(0, 106);
            this.btn_cgdhd.Name = "btn_cgdhd";
            this.btn_cgdhd.Size = new System.Drawing.Size(134, 150);
            this.btn_cgdhd.TabIndex = 0;
            this.btn_cgdhd.Text = "采购订货单";
            this.btn_cgdhd.Click += new EventHandler(this.btn_cgdhd_Click);
            // 
            // btn_cgrkd
            // 
            this.btn_cgrkd.Anchor = AnchorStyles.None;
            this.btn_cgrkd.BackColor = System.Drawing.Color.Transparent;
            this.btn_cgrkd.ButtonState = System.Windows.Forms.ButtonState.Normal;
            this.btn_cgrkd.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_cgrkd.Img = ((System.Drawing.Image)(resources.GetObject("btn_cgrkd.Img")));
            this.btn_cgrkd.ImgMargin = 3;
            this.btn_cgrkd.Location = new System.Drawing.Point(182, 106);
            this.btn_cgrkd.Name = "btn_cgrkd";
            this.btn_cgrkd.Size = new System.Drawing.Size(134, 150);
            this.btn_cgrkd.TabIndex = 1;
            this.btn_cgrkd.Text = "采购入库单";
            this.btn_cgrkd.Click += new EventHandler(this.btn_cgrkd_Click);
            // 
            // btn_cgthd
            // 
            this.btn_cgthd.Anchor = AnchorStyles.None;
            this.btn_cgthd.BackColor = System.Drawing.Color.Transparent;
            this.btn_cgthd.ButtonState = System.Windows.Forms.ButtonState.Normal;
            this.btn_cgthd.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_cgthd.Img = ((System.Drawing.Image)(resources.GetObject("btn_cgthd.Img")));
            this.btn_cgthd.ImgMargin = 3;
            this.btn_cgthd.Location = new System.Drawing.Point(653, 28);
            this.btn_cgthd.Name = "btn_cgthd";
            this.btn_cgthd.Size = new System.Drawing.Size(102, 118);
            this.btn_cgthd.TabIndex = 2;
            this.btn_cgthd.Text = "采购退货单";
            this.btn_cgthd.Click += new EventHandler(this.btn_cgthd_Click);
            // 
            // btn_cgfkd
            // 
            this.btn_cgfkd.Anchor = AnchorStyles.None;
            this.btn_cgfkd.BackColor = System.Drawing.Color.Transparent;
            this.btn_cgfkd.ButtonState = System.Windows.Forms.ButtonState.Normal;
            this.btn_cgfkd.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_cgfkd.Img = ((System.Drawing.Image)(resources.GetObject("btn_cgfkd.Img")));
            this.btn_cgfkd.ImgMargin = 3;
            this.btn_cgfkd.Location = new System.Drawing.Point(641, 231);
            this.btn_cgfkd.Name = "btn_cgfkd";
            this.btn_cgfkd.Size = new System.Drawing.Size(134, 150);
            this.btn_cgfkd.TabIndex = 3;
            this.btn_cgfkd.Text = "采购付款单";
            this.btn_cgfkd.Click += new EventHandler(this.btn_cgfkd_Click);
            // 
            // btn_spkc
            // 
            this.btn_spkc.Anchor = AnchorStyles.None;
            this.btn_spkc.BackColor = System.Drawing.Color.Transparent;
            this.btn_spkc.ButtonState = System.Windows.Forms.ButtonState.Normal;
            this.btn_spkc.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_spkc.Img = ((System.Drawing.Image)(resources.GetObject("btn_spkc.Img")));
            this.btn_spkc.ImgMargin = 3;
            this.btn_spkc.Location = new System.Drawing.Point(399, 106);
            this.btn_spkc.Name = "btn_spkc";
            this.btn_spkc.Size = new System.Drawing.Size(134, 150);
            this.btn_spkc.TabIndex = 4;
            this.btn_spkc.Text = "商品库存";
            this.btn_spkc.Click += new EventHandler(this.btn_spkc_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = AnchorStyles.None;
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(309, 169);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 50);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = AnchorStyles.None;
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(524, 83);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(100, 50);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 6;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Anchor = AnchorStyles.None;
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(524, 231);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(100, 50);
            this.pictureBox3.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 7;
            this.pictureBox3.TabStop = false;
            // 
            // frm_picPurchase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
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
            this.Load += new EventHandler(this.frm_picPurchase_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);
        }

        private void frm_picPurchase_Load(object sender, EventArgs e)
        {
            // Permissions are applied here, once the form and its buttons exist.
            SetAuthority();
        }

        #region IAuthority 成员

        /// <summary>
        /// Each button is set both ways, enabled or disabled, so calling this again through
        /// IAuthority brings every button in line with current rights.
        /// </summary>
        public void SetAuthority()
        {
            // Only the boolean result decides a button's state. The index written to q is
            // overwritten by each check.
            int q;

            if (AuthorityManage.GetOPAuthorityIndex("采购订货单", out q))
            {
                btn_cgdhd.Enabled = true;
            }
            else
            {
                btn_cgdhd.Enabled = false;
            }

            if (AuthorityManage.GetOPAuthorityIndex("采购入库单", out q))
            {
                btn_cgrkd.Enabled = true;
            }
            else
            {
                btn_cgrkd.Enabled = false;
            }

            if (AuthorityManage.GetOPAuthorityIndex("商品库存", out q))
            {
                btn_spkc.Enabled = true;
            }
            else
            {
                btn_spkc.Enabled = false;
            }

            if (AuthorityManage.GetOPAuthorityIndex("采购退货单", out q))
            {
                btn_cgthd.Enabled = true;
            }
            else
            {
                btn_cgthd.Enabled = false;
            }

            if (AuthorityManage.GetOPAuthorityIndex("采购付款单", out q))
            {
                btn_cgfkd.Enabled = true;
            }
            else
            {
                btn_cgfkd.Enabled = false;
            }
        }

        #endregion IAuthority 成员

        private void btn_cgdhd_Click(object sender, EventArgs e)
        {
            // A true result means the call handled an existing window, so no second instance is
            // created.
            if (!Ins.BringMdiFormToFront(FormEnum.pic采购订货单))
            {
                frm_picPurchaseQuote r = new frm_picPurchaseQuote();
                r.Show();
            }
        }

        private void btn_cgrkd_Click(object sender, EventArgs e)
        {
            if (!Ins.BringMdiFormToFront(FormEnum.pic采购入库单))
            {
                frm_picPurchaseInStock r = new frm_picPurchaseInStock();
                r.Show();
            }
        }

        private void btn_cgthd_Click(object sender, EventArgs e)
        {
            if (!Ins.BringMdiFormToFront(FormEnum.pic采购退货单))
            {
                frm_picPurchaseReturn r = new frm_picPurchaseReturn();
                r.Show();
            }
        }

        private void btn_cgfkd_Click(object sender, EventArgs e)
        {
            if (!Ins.BringMdiFormToFront(FormEnum.pic采购付款单))
            {
                frm_picPurchasePayment r = new frm_picPurchasePayment();
                r.Show();
            }
        }

        private void btn_spkc_Click(object sender, EventArgs e)
        {
            if (!Ins.BringMdiFormToFront(FormEnum.pic商品库存))
            {
                // This follows the same reuse-or-create pattern as the other buttons, keyed by
                // FormEnum.pic商品库存.
                frm_商品库存 r = new frm_商品库存();
                r.Show();
            }
        }
    }
}
