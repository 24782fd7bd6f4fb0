/*
 * Shows a grid of eight image buttons, each of which opens one data-maintenance child form. When
 * the form loads, SetAuthority enables each button only if AuthorityManage grants its permission
 * name. Each click handler first calls Ins.BringMdiFormToFront with that form's FormEnum. It
 * creates and shows a new form only when that call returns false.
 */
using Ins = ExcelPlus.Fun;
using System;
using System.Drawing;
using System.Data.OleDb;
using System.Windows.Forms;
using System.ComponentModel;
using ExcelPlus.UserControls;
using FlexCell;

namespace ExcelPlus {
    public class frm_picZiliao : BaseForm, IAuthority {
        private System.ComponentModel.IContainer components;
        private UserControls.ImageButton btn_khzl;
        private UserControls.ImageButton btn_ygzl;
        private UserControls.ImageButton btn_ckzl;
        private UserControls.ImageButton btn_spzl;
        private UserControls.ImageButton btn_srxm;
        private UserControls.ImageButton btn_zcxm;
        private UserControls.ImageButton btn_fzzl;
        private UserControls.ImageButton btn_hyzl;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Lays the buttons out in two rows of four, at y 94 and 309 and x 104, 301, 498 and 695,
        /// each 134 by 150. With Anchor None they keep their relative place when the form is
        /// resized. Layout is suspended until every control is added and the Click and Load
        /// handlers are wired.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_picZiliao));
            this.btn_khzl = new ExcelPlus.UserControls.ImageButton();
            this.btn_ygzl = new ExcelPlus.UserControls.ImageButton();
            this.btn_ckzl = new ExcelPlus.UserControls.ImageButton();
            this.btn_hyzl = new ExcelPlus.UserControls.ImageButton();
            this.btn_fzzl = new ExcelPlus.UserControls.ImageButton();
            this.btn_srxm = new ExcelPlus.UserControls.ImageButton();
            this.btn_zcxm = new ExcelPlus.UserControls.ImageButton();
            this.btn_spzl = new ExcelPlus.UserControls.ImageButton();
            this.SuspendLayout();
            // 
            // btn_khzl
            // 
            this.btn_khzl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_khzl.BackColor = System.Drawing.Color.Transparent;
            this.btn_khzl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_khzl.ButtonState = 0;
            this.btn_khzl.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_khzl.Img = ((System.Drawing.Image)(resources.GetObject("btn_khzl.Img")));
            this.btn_khzl.ImgMargin = 3;
            this.btn_khzl.Location = new System.Drawing.Point(695, 94);
            this.btn_khzl.Name = "btn_khzl";
            this.btn_khzl.Size = new System.Drawing.Size(134, 150);
            this.btn_khzl.TabIndex = 0;
            this.btn_khzl.Text = "供应商资料";
            this.btn_khzl.Click += new System.EventHandler(this.btn_custom_Click);
            // 
            // btn_ygzl
            // 
            this.btn_ygzl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_ygzl.BackColor = System.Drawing.Color.Transparent;
            this.btn_ygzl.ButtonState = 0;
            this.btn_ygzl.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_ygzl.Img = ((System.Drawing.Image)(resources.GetObject("btn_ygzl.Img")));
            this.btn_ygzl.ImgMargin = 3;
            this.btn_ygzl.Location = new System.Drawing.Point(104, 309);
            this.btn_ygzl.Name = "btn_ygzl";
            this.btn_ygzl.Size = new System.Drawing.Size(134, 150);
            this.btn_ygzl.TabIndex = 1;
            this.btn_ygzl.Text = "员工资料";
            this.btn_ygzl.Click += new System.EventHandler(this.btn_employee_Click);
            // 
            // btn_ckzl
            // 
            this.btn_ckzl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_ckzl.BackColor = System.Drawing.Color.Transparent;
            this.btn_ckzl.ButtonState = 0;
            this.btn_ckzl.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_ckzl.Img = ((System.Drawing.Image)(resources.GetObject("btn_ckzl.Img")));
            this.btn_ckzl.ImgMargin = 3;
            this.btn_ckzl.Location = new System.Drawing.Point(301, 309);
            this.btn_ckzl.Name = "btn_ckzl";
            this.btn_ckzl.Size = new System.Drawing.Size(134, 150);
            this.btn_ckzl.TabIndex = 4;
            this.btn_ckzl.Text = "仓库资料";
            this.btn_ckzl.Click += new System.EventHandler(this.btn_depot_Click);
            // 
            // btn_hyzl
            // 
            this.btn_hyzl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_hyzl.BackColor = System.Drawing.Color.Transparent;
            this.btn_hyzl.ButtonState = 0;
            this.btn_hyzl.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_hyzl.Img = global::ExcelPlus.Properties.Resources.visa2;
            this.btn_hyzl.ImgMargin = 3;
            this.btn_hyzl.Location = new System.Drawing.Point(498, 94);
            this.btn_hyzl.Name = "btn_hyzl";
            this.btn_hyzl.Size = new System.Drawing.Size(134, 150);
            this.btn_hyzl.TabIndex = 10;
            this.btn_hyzl.Text = "会员资料";
            this.btn_hyzl.Click += new System.EventHandler(this.btn_hyzl_Click);
            // 
            // btn_fzzl
            // 
            this.btn_fzzl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_fzzl.BackColor = System.Drawing.Color.Transparent;
            this.btn_fzzl.ButtonState = 0;
            this.btn_fzzl.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_fzzl.Img = global::ExcelPlus.Properties.Resources.price1;
            this.btn_fzzl.ImgMargin = 3;
            this.btn_fzzl.Location = new System.Drawing.Point(301, 94);
            this.btn_fzzl.Name = "btn_fzzl";
            this.btn_fzzl.Size = new System.Drawing.Size(134, 150);
            this.btn_fzzl.TabIndex = 9;
            this.btn_fzzl.Text = "辅助资料";
            this.btn_fzzl.Click += new System.EventHandler(this.btn_fzzl_Click);
            // 
            // btn_srxm
            // 
            this.btn_srxm.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_srxm.BackColor = System.Drawing.Color.Transparent;
            this.btn_srxm.ButtonState = 0;
            this.btn_srxm.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_srxm.Img = ((System.Drawing.Image)(resources.GetObject("btn_srxm.Img")));
            this.btn_srxm.ImgMargin = 3;
            this.btn_srxm.Location = new System.Drawing.Point(695, 309);
            this.btn_srxm.Name = "btn_srxm";
            this.btn_srxm.Size = new System.Drawing.Size(134, 150);
            this.btn_srxm.TabIndex = 8;
            this.btn_srxm.Text = "收入项目";
            this.btn_srxm.Click += new System.EventHandler(this.btn_srxm_Click);
            // 
            // btn_zcxm
            // 
            this.btn_zcxm.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_zcxm.BackColor = System.Drawing.Color.Transparent;
            this.btn_zcxm.ButtonState = 0;
            this.btn_zcxm.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_zcxm.Img = ((System.Drawing.Image)(resources.GetObject("btn_zcxm.Img")));
            this.btn_zcxm.ImgMargin = 3;
            this.btn_zcxm.Location = new System.Drawing.Point(498, 309);
            this.btn_zcxm.Name = "btn_zcxm";
            this.btn_zcxm.Size = new System.Drawing.Size(134, 150);
            this.btn_zcxm.TabIndex = 7;
            this.btn_zcxm.Text = "支出项目";
            this.btn_zcxm.Click += new System.EventHandler(this.btn_zcxm_Click);
            // 
            // btn_spzl
            // 
            this.btn_spzl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_spzl.BackColor = System.Drawing.Color.Transparent;
            this.btn_spzl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_spzl.ButtonState = 0;
            this.btn_spzl.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_spzl.Img = ((System.Drawing.Image)(resources.GetObject("btn_spzl.Img")));
            this.btn_spzl.ImgMargin = 3;
            this.btn_spzl.Location = new System.Drawing.Point(104, 94);
            this.btn_spzl.Name = "btn_spzl";
            this.btn_spzl.Size = new System.Drawing.Size(134, 150);
            this.btn_spzl.TabIndex = 6;
            this.btn_spzl.Text = "商品资料";
            this.btn_spzl.Click += new System.EventHandler(this.btn_goods_Click);
            // 
            // frm_picZiliao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(944, 547);
            this.Controls.Add(this.btn_hyzl);
            this.Controls.Add(this.btn_fzzl);
            this.Controls.Add(this.btn_srxm);
            this.Controls.Add(this.btn_khzl);
            this.Controls.Add(this.btn_zcxm);
            this.Controls.Add(this.btn_ckzl);
            this.Controls.Add(this.btn_spzl);
            this.Controls.Add(this.btn_ygzl);
            this.Name = "frm_picZiliao";
            this.Text = "frm_picPurchase";
            this.Load += new System.EventHandler(this.frm_picPurchase_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The base constructor receives FormEnum.nav资料 before the controls are built.
        /// </summary>
        public frm_picZiliao()
            : base(FormEnum.nav资料) {
            InitializeComponent();
        }
        /// <summary>
        /// Permissions are applied once per load; SetAuthority is public through IAuthority, so it
        /// can be called again to refresh the buttons.
        /// </summary>
        private void frm_picPurchase_Load(object sender, EventArgs e) {
            this.SetAuthority();
        }
        /// <summary>
        /// Each check sets one button's Enabled to the boolean result for its permission name, and
        /// the index output is not used. Every one of the eight buttons has its own check. A button
        /// added to the form needs a matching check here, or it stays at the default Enabled true.
        /// </summary>
        public void SetAuthority() {
            int index;
            if (AuthorityManage.GetOPAuthorityIndex("商品资料", out index)) {
                this.btn_spzl.Enabled = true;
            } else {
                this.btn_spzl.Enabled = false;
            }
            if (AuthorityManage.GetOPAuthorityIndex("辅助资料", out index)) {
                this.btn_fzzl.Enabled = true;
            } else {
                this.btn_fzzl.Enabled = false;
            }
            if (AuthorityManage.GetOPAuthorityIndex("会员资料", out index)) {
                this.btn_hyzl.Enabled = true;
            } else {
                this.btn_hyzl.Enabled = false;
            }
            // btn_khzl maps to the 供应商资料 permission and opens frm_供应商资料.
            if (AuthorityManage.GetOPAuthorityIndex("供应商资料", out index)) {
                this.btn_khzl.Enabled = true;
            } else {
                this.btn_khzl.Enabled = false;
            }
            if (AuthorityManage.GetOPAuthorityIndex("仓库资料", out index)) {
                this.btn_ckzl.Enabled = true;
            } else {
                this.btn_ckzl.Enabled = false;
            }
            if (AuthorityManage.GetOPAuthorityIndex("员工资料", out index)) {
                this.btn_ygzl.Enabled = true;
            } else {
                this.btn_ygzl.Enabled = false;
            }
            if (AuthorityManage.GetOPAuthorityIndex("支出项目", out index)) {
                this.btn_zcxm.Enabled = true;
            } else {
                this.btn_zcxm.Enabled = false;
            }
            if (AuthorityManage.GetOPAuthorityIndex("收入项目", out index)) {
                this.btn_srxm.Enabled = true;
            } else {
                this.btn_srxm.Enabled = false;
            }
        }
        #region 资料管理
        /// <summary>
        /// If an open form for pic商品资料 is brought forward, nothing new is created. The other
        /// handlers follow the same pattern with their own FormEnum and form class.
        /// </summary>
        private void btn_goods_Click(object sender, EventArgs e) {
            if (!Ins.BringMdiFormToFront(FormEnum.pic商品资料)) {
                frm_商品资料 FRM = new frm_商品资料();
                FRM.Show();
            }
        }
        private void btn_custom_Click(object sender, EventArgs e) {
            if (!Ins.BringMdiFormToFront(FormEnum.pic供应商资料)) {
                frm_供应商资料 FRM = new frm_供应商资料();
                FRM.Show();
            }
        }
        private void btn_depot_Click(object sender, EventArgs e) {
            if (!Ins.BringMdiFormToFront(FormEnum.pic仓库资料)) {
                frm_仓库资料 FRM = new frm_仓库资料();
                FRM.Show();
            }
        }
        private void btn_employee_Click(object sender, EventArgs e) {
            if (!Ins.BringMdiFormToFront(FormEnum.pic员工资料)) {
                frm_员工资料 FRM = new frm_员工资料();
                FRM.Show();
            }
        }
        private void btn_zcxm_Click(object sender, EventArgs e) {
            if (!Ins.BringMdiFormToFront(FormEnum.pic支出项目)) {
                frm_支出项目 FRM = new frm_支出项目();
                FRM.Show();
            }
        }
        private void btn_srxm_Click(object sender, EventArgs e) {
            if (!Ins.BringMdiFormToFront(FormEnum.pic收入项目)) {
                frm_收入项目 FRM = new frm_收入项目();
                FRM.Show();
            }
        }
        #endregion

        /// <summary>
        /// Outside the region but wired the same way, this opens frm_辅助资料 for btn_fzzl.
        /// </summary>
        private void btn_fzzl_Click(object sender, EventArgs e) {
            if (!Ins.BringMdiFormToFront(FormEnum.pic辅助资料)) {
                frm_辅助资料 FRM = new frm_辅助资料();
                FRM.Show();
            }
        }

        private void btn_hyzl_Click(object sender, EventArgs e) {
            if (!Ins.BringMdiFormToFront(FormEnum.pic会员资料)) {
                frm_会员资料 FRM = new frm_会员资料();
                FRM.Show();
            }
        }
    }
}
