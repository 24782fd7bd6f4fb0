using Ins = ExcelPlus.Fun;
using System;
using System.Windows.Forms;
using ExcelPlus.UserControls;

namespace ExcelPlus
{
    /// <summary>
    /// 销售导航：销售出库单、收银
    /// </summary>
    public class frm_picSale : BaseForm, IAuthority
    {
        private ImageButton btn_xsckd;
        private ImageButton btn_sy;

        public frm_picSale()
            : base(FormEnum.nav销售)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.btn_xsckd = new ImageButton();
            this.btn_sy = new ImageButton();
            this.SuspendLayout();
            // 
            // btn_xsckd
            // 
            this.btn_xsckd.Anchor = AnchorStyles.None;
            this.btn_xsckd.BackColor = System.Drawing.Color.Transparent;
            this.btn_xsckd.ButtonState = System.Windows.Forms.ButtonState.Normal;
            this.btn_xsckd.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_xsckd.Img = ExcelPlus.Properties.Resources.cal128_销售;
            this.btn_xsckd.ImgMargin = 3;
            this.btn_xsckd.Location = new System.Drawing.Point(182, 106);
            this.btn_xsckd.Name = "btn_xsckd";
            this.btn_xsckd.Size = new System.Drawing.Size(134, 150);
            this.btn_xsckd.TabIndex = 0;
            this.btn_xsckd.Text = "销售出库单";
            this.btn_xsckd.Click += new EventHandler(this.btn_xsckd_Click);
            // 
            // btn_sy
            // 
            this.btn_sy.Anchor = AnchorStyles.None;
            this.btn_sy.BackColor = System.Drawing.Color.Transparent;
            this.btn_sy.ButtonState = System.Windows.Forms.ButtonState.Normal;
            this.btn_sy.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_sy.Img = ExcelPlus.Properties.Resources.visa2;
            this.btn_sy.ImgMargin = 3;
            this.btn_sy.Location = new System.Drawing.Point(462, 106);
            this.btn_sy.Name = "btn_sy";
            this.btn_sy.Size = new System.Drawing.Size(134, 150);
            this.btn_sy.TabIndex = 1;
            this.btn_sy.Text = "收银";
            this.btn_sy.Click += new EventHandler(this.btn_sy_Click);
            // 
            // frm_picSale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(778, 393);
            this.Controls.Add(this.btn_xsckd);
            this.Controls.Add(this.btn_sy);
            this.Name = "frm_picSale";
            this.Text = "frm_picSale";
            this.Load += new EventHandler(this.frm_picSale_Load);
            this.ResumeLayout(false);
        }

        private void frm_picSale_Load(object sender, EventArgs e)
        {
            SetAuthority();
        }

        public void SetAuthority()
        {
            int q;
            btn_xsckd.Enabled = AuthorityManage.GetOPAuthorityIndex("销售出库单", out q);
            btn_sy.Enabled = AuthorityManage.GetOPAuthorityIndex("POS销售", out q);
        }

        private void btn_xsckd_Click(object sender, EventArgs e)
        {
            if (!Ins.BringMdiFormToFront(FormEnum.pic销售出库单))
            {
                frm_销售出库单 r = new frm_销售出库单();
                r.Show();
            }
        }

        private void btn_sy_Click(object sender, EventArgs e)
        {
            if (!Ins.BringMdiFormToFront(FormEnum.pic收银))
            {
                frm_POS销售 r = new frm_POS销售();
                r.Show();
            }
        }
    }
}
