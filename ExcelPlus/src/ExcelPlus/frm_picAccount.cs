/*
 * Navigation page of image buttons that open ledger and report windows. The page is built with
 * FormEnum.nav总账. On Load, SetAuthority enables each button only when
 * AuthorityManage.GetOPAuthorityIndex grants the operation named by its key string. Each click
 * handler first asks Ins.BringMdiFormToFront for that window's FormEnum value. Only when that call
 * returns false does it create and show a new instance of the window class.
 */
using Ins = ExcelPlus.Fun;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;
using ExcelPlus.UserControls;
using ExcelPlus.Properties;

namespace ExcelPlus
{
    /// <summary>
    /// Implements IAuthority through SetAuthority, which can be called again to re-apply
    /// permissions to the buttons.
    /// </summary>
    public class frm_picAccount : BaseForm, IAuthority
    {
        private System.ComponentModel.IContainer components = null;
        private ImageButton btn_yskzz;
        private ImageButton btn_yfkzz;
        private ImageButton btn_yhjrkzz;
        private ImageButton btn_ysjckzz;
        private ImageButton btn_qtzczz;
        private ImageButton btn_jyyjb;
        private ImageButton btn_zcfzb;
        private ImageButton btn_qtsrzz;

        public frm_picAccount()
            : base(FormEnum.nav总账)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs after InitializeComponent has created every button, so SetAuthority can safely
        /// touch all eight.
        /// </summary>
        private void frm_picPurchase_Load(object sender, EventArgs e)
        {
            SetAuthority();
        }
        /// <summary>
        /// Each button is enabled or disabled purely from the boolean result; the out index is
        /// never consulted. Key strings can differ from captions: btn_yhjrkzz is gated by "借入款总账"
        /// while its text reads "应还借入款总账", and btn_ysjckzz uses "借出款总账".
        /// </summary>
        public void SetAuthority()
        {
            int index;
            if (AuthorityManage.GetOPAuthorityIndex("应收款总账", out index))
                btn_yskzz.Enabled = true;
            else
                btn_yskzz.Enabled = false;
            if (AuthorityManage.GetOPAuthorityIndex("应付款总账", out index))
                btn_yfkzz.Enabled = true;
            else
                btn_yfkzz.Enabled = false;
            if (AuthorityManage.GetOPAuthorityIndex("其他收入总账", out index))
                btn_qtsrzz.Enabled = true;
            else
                btn_qtsrzz.Enabled = false;
            if (AuthorityManage.GetOPAuthorityIndex("其他支出总账", out index))
                btn_qtzczz.Enabled = true;
            else
                btn_qtzczz.Enabled = false;
            if (AuthorityManage.GetOPAuthorityIndex("借出款总账", out index))
                btn_ysjckzz.Enabled = true;
            else
                btn_ysjckzz.Enabled = false;
            if (AuthorityManage.GetOPAuthorityIndex("借入款总账", out index))
                btn_yhjrkzz.Enabled = true;
            else
                btn_yhjrkzz.Enabled = false;
            if (AuthorityManage.GetOPAuthorityIndex("经营业绩表", out index))
                btn_jyyjb.Enabled = true;
            else
                btn_jyyjb.Enabled = false;
            if (AuthorityManage.GetOPAuthorityIndex("资产负债表", out index))
                btn_zcfzb.Enabled = true;
            else
                btn_zcfzb.Enabled = false;
        }

        /// <summary>
        /// Pattern shared by all click handlers: bring the window with this FormEnum key to the
        /// front, or construct and Show a fresh one.
        /// </summary>
        private void btn_yskzz_Click(object sender, EventArgs e)
        {
            if (!Ins.BringMdiFormToFront(FormEnum.pic应收款总账))
            {
                frm_应收款总账 frm = new frm_应收款总账();
                frm.Show();
            }
        }

        private void btn_yfkzz_Click(object sender, EventArgs e)
        {
            if (!Ins.BringMdiFormToFront(FormEnum.pic应付款总账))
            {
                frm_应付款总账 frm = new frm_应付款总账();
                frm.Show();
            }
        }

        /// <summary>
        /// The other-income ledger is served by frm_picOtherRevenue under FormEnum.pic其他收入总账.
        /// </summary>
        private void btn_qtsrzz_Click(object sender, EventArgs e)
        {
            if (!Ins.BringMdiFormToFront(FormEnum.pic其他收入总账))
            {
                frm_picOtherRevenue frm = new frm_picOtherRevenue();
                frm.Show();
            }
        }

        /// <summary>
        /// Wired to btn_qtzczz in InitializeComponent despite lacking the btn_ prefix; it opens
        /// frm_picOtherPayout.
        /// </summary>
        private void qtzczz_Click(object sender, EventArgs e)
        {
            if (!Ins.BringMdiFormToFront(FormEnum.pic其他支出总账))
            {
                frm_picOtherPayout frm = new frm_picOtherPayout();
                frm.Show();
            }
        }

        private void btn_ysjckzz_Click(object sender, EventArgs e)
        {
            if (!Ins.BringMdiFormToFront(FormEnum.pic借出款总账))
            {
                frm_借出款总账 frm = new frm_借出款总账();
                frm.Show();
            }
        }

        private void btn_yhjrkzz_Click(object sender, EventArgs e)
        {
            if (!Ins.BringMdiFormToFront(FormEnum.pic借入款总账))
            {
                frm_借入款总账 frm = new frm_借入款总账();
                frm.Show();
            }
        }

        /// <summary>
        /// The operating-results report maps to frm_picSYJY, not a frm_-named class.
        /// </summary>
        private void btn_jyyjb_Click(object sender, EventArgs e)
        {
            if (!Ins.BringMdiFormToFront(FormEnum.pic经营业绩表))
            {
                frm_picSYJY frm = new frm_picSYJY();
                frm.Show();
            }
        }

        private void btn_zcfzb_Click(object sender, EventArgs e)
        {
            if (!Ins.BringMdiFormToFront(FormEnum.pic资产负债表))
            {
                frm_资产负债表 frm = new frm_资产负债表();
                frm.Show();
            }
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when non-null; the image buttons are disposed through
            // the form's Controls collection by base.Dispose.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_picAccount));
            this.btn_yskzz = new ExcelPlus.UserControls.ImageButton();
            this.btn_yfkzz = new ExcelPlus.UserControls.ImageButton();
            this.btn_yhjrkzz = new ExcelPlus.UserControls.ImageButton();
            this.btn_qtzczz = new ExcelPlus.UserControls.ImageButton();
            this.btn_jyyjb = new ExcelPlus.UserControls.ImageButton();
            this.btn_zcfzb = new ExcelPlus.UserControls.ImageButton();
            this.btn_qtsrzz = new ExcelPlus.UserControls.ImageButton();
            this.btn_ysjckzz = new ExcelPlus.UserControls.ImageButton();
            this.SuspendLayout();
            // 
            // btn_yskzz
            // 
            this.btn_yskzz.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_yskzz.BackColor = System.Drawing.Color.Transparent;
            this.btn_yskzz.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_yskzz.ButtonState = ((byte)(0));
            this.btn_yskzz.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_yskzz.Img = ((System.Drawing.Image)(resources.GetObject("btn_yskzz.Img")));
            this.btn_yskzz.ImgMargin = 3;
            this.btn_yskzz.Location = new System.Drawing.Point(104, 94);
            this.btn_yskzz.Name = "btn_yskzz";
            this.btn_yskzz.Size = new System.Drawing.Size(134, 150);
            this.btn_yskzz.TabIndex = 0;
            this.btn_yskzz.Text = "应收款总账";
            this.btn_yskzz.Click += new System.EventHandler(this.btn_yskzz_Click);
            // 
            // btn_yfkzz
            // 
            this.btn_yfkzz.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_yfkzz.BackColor = System.Drawing.Color.Transparent;
            this.btn_yfkzz.ButtonState = ((byte)(0));
            this.btn_yfkzz.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_yfkzz.Img = ((System.Drawing.Image)(resources.GetObject("btn_yfkzz.Img")));
            this.btn_yfkzz.ImgMargin = 3;
            this.btn_yfkzz.Location = new System.Drawing.Point(301, 94);
            this.btn_yfkzz.Name = "btn_yfkzz";
            this.btn_yfkzz.Size = new System.Drawing.Size(134, 150);
            this.btn_yfkzz.TabIndex = 1;
            this.btn_yfkzz.Text = "应付款总账";
            this.btn_yfkzz.Click += new System.EventHandler(this.btn_yfkzz_Click);
            // 
            // btn_yhjrkzz
            // 
            this.btn_yhjrkzz.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_yhjrkzz.BackColor = System.Drawing.Color.Transparent;
            this.btn_yhjrkzz.ButtonState = ((byte)(0));
            this.btn_yhjrkzz.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_yhjrkzz.Img = ((System.Drawing.Image)(resources.GetObject("btn_yhjrkzz.Img")));
            this.btn_yhjrkzz.ImgMargin = 3;
            this.btn_yhjrkzz.Location = new System.Drawing.Point(695, 94);
            this.btn_yhjrkzz.Name = "btn_yhjrkzz";
            this.btn_yhjrkzz.Size = new System.Drawing.Size(134, 150);
            this.btn_yhjrkzz.TabIndex = 3;
            this.btn_yhjrkzz.Text = "应还借入款总账";
            this.btn_yhjrkzz.Click += new System.EventHandler(this.btn_yhjrkzz_Click);
            // 
            // btn_qtzczz
            // 
            this.btn_qtzczz.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_qtzczz.BackColor = System.Drawing.Color.Transparent;
            this.btn_qtzczz.ButtonState = ((byte)(0));
            this.btn_qtzczz.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_qtzczz.Img = ((System.Drawing.Image)(resources.GetObject("btn_qtzczz.Img")));
            this.btn_qtzczz.ImgMargin = 3;
            this.btn_qtzczz.Location = new System.Drawing.Point(301, 309);
            this.btn_qtzczz.Name = "btn_qtzczz";
            this.btn_qtzczz.Size = new System.Drawing.Size(134, 150);
            this.btn_qtzczz.TabIndex = 6;
            this.btn_qtzczz.Text = "其他支出总账";
            this.btn_qtzczz.Click += new System.EventHandler(this.qtzczz_Click);
            // 
            // btn_jyyjb
            // 
            this.btn_jyyjb.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_jyyjb.BackColor = System.Drawing.Color.Transparent;
            this.btn_jyyjb.ButtonState = ((byte)(0));
            this.btn_jyyjb.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_jyyjb.Img = ((System.Drawing.Image)(resources.GetObject("btn_jyyjb.Img")));
            this.btn_jyyjb.ImgMargin = 3;
            this.btn_jyyjb.Location = new System.Drawing.Point(498, 309);
            this.btn_jyyjb.Name = "btn_jyyjb";
            this.btn_jyyjb.Size = new System.Drawing.Size(134, 150);
            this.btn_jyyjb.TabIndex = 8;
            this.btn_jyyjb.Text = "经营业绩表";
            this.btn_jyyjb.Click += new System.EventHandler(this.btn_jyyjb_Click);
            // 
            // btn_zcfzb
            // 
            this.btn_zcfzb.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_zcfzb.BackColor = System.Drawing.Color.Transparent;
            this.btn_zcfzb.ButtonState = ((byte)(0));
            this.btn_zcfzb.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_zcfzb.Img = ((System.Drawing.Image)(resources.GetObject("btn_zcfzb.Img")));
            this.btn_zcfzb.ImgMargin = 3;
            this.btn_zcfzb.Location = new System.Drawing.Point(695, 309);
            this.btn_zcfzb.Name = "btn_zcfzb";
            this.btn_zcfzb.Size = new System.Drawing.Size(134, 150);
            this.btn_zcfzb.TabIndex = 7;
            this.btn_zcfzb.Text = "资产负债表";
            this.btn_zcfzb.Click += new System.EventHandler(this.btn_zcfzb_Click);
            // 
            // btn_qtsrzz
            // 
            this.btn_qtsrzz.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_qtsrzz.BackColor = System.Drawing.Color.Transparent;
            this.btn_qtsrzz.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_qtsrzz.ButtonState = ((byte)(0));
            this.btn_qtsrzz.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_qtsrzz.Img = ((System.Drawing.Image)(resources.GetObject("btn_qtsrzz.Img")));
            this.btn_qtsrzz.ImgMargin = 3;
            this.btn_qtsrzz.Location = new System.Drawing.Point(104, 309);
            this.btn_qtsrzz.Name = "btn_qtsrzz";
            this.btn_qtsrzz.Size = new System.Drawing.Size(134, 150);
            this.btn_qtsrzz.TabIndex = 5;
            this.btn_qtsrzz.Text = "其他收入总账";
            this.btn_qtsrzz.Click += new System.EventHandler(this.btn_qtsrzz_Click);
            // 
            // btn_ysjckzz
            // 
            this.btn_ysjckzz.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_ysjckzz.BackColor = System.Drawing.Color.Transparent;
            this.btn_ysjckzz.ButtonState = ((byte)(0));
            this.btn_ysjckzz.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_ysjckzz.Img = ((System.Drawing.Image)(resources.GetObject("btn_ysjckzz.Img")));
            this.btn_ysjckzz.ImgMargin = 3;
            this.btn_ysjckzz.Location = new System.Drawing.Point(498, 94);
            this.btn_ysjckzz.Name = "btn_ysjckzz";
            this.btn_ysjckzz.Size = new System.Drawing.Size(134, 150);
            this.btn_ysjckzz.TabIndex = 4;
            this.btn_ysjckzz.Text = "应收借出款总账";
            this.btn_ysjckzz.Click += new System.EventHandler(this.btn_ysjckzz_Click);
            // 
            // frm_picAccount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(944, 547);
            this.Controls.Add(this.btn_qtzczz);
            this.Controls.Add(this.btn_jyyjb);
            this.Controls.Add(this.btn_yskzz);
            this.Controls.Add(this.btn_zcfzb);
            this.Controls.Add(this.btn_yhjrkzz);
            this.Controls.Add(this.btn_qtsrzz);
            this.Controls.Add(this.btn_ysjckzz);
            this.Controls.Add(this.btn_yfkzz);
            this.Name = "frm_picPurchase";
            this.Text = "frm_picPurchase";
            this.Load += new System.EventHandler(this.frm_picPurchase_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion


    }

}
