using Ins = ExcelPlus.Fun;
using System;
using System.Windows.Forms;
using ExcelPlus.UserControls;

namespace ExcelPlus
{
    /// <summary>
    /// 财务导航页(FormEnum.nav财务)：借款借出、借款借入，按权限启用
    /// </summary>
    public class frm_picCaiwu : BaseForm, IAuthority
    {
        private ImageButton btn_jkjc;
        private ImageButton btn_jkjr;

        public frm_picCaiwu()
            : base(FormEnum.nav财务)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.btn_jkjc = new ImageButton();
            this.btn_jkjr = new ImageButton();
            this.SuspendLayout();
            // 
            // btn_jkjc
            // 
            this.btn_jkjc.Anchor = AnchorStyles.None;
            this.btn_jkjc.BackColor = System.Drawing.Color.Transparent;
            this.btn_jkjc.ButtonState = System.Windows.Forms.ButtonState.Normal;
            this.btn_jkjc.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_jkjc.Img = Properties.Resources.price1;
            this.btn_jkjc.ImgMargin = 3;
            this.btn_jkjc.Location = new System.Drawing.Point(182, 106);
            this.btn_jkjc.Name = "btn_jkjc";
            this.btn_jkjc.Size = new System.Drawing.Size(134, 150);
            this.btn_jkjc.TabIndex = 0;
            this.btn_jkjc.Text = "借款借出";
            this.btn_jkjc.Click += new EventHandler(this.btn_jkjc_Click);
            // 
            // btn_jkjr
            // 
            this.btn_jkjr.Anchor = AnchorStyles.None;
            this.btn_jkjr.BackColor = System.Drawing.Color.Transparent;
            this.btn_jkjr.ButtonState = System.Windows.Forms.ButtonState.Normal;
            this.btn_jkjr.Font = new System.Drawing.Font("新宋体", 11F);
            this.btn_jkjr.Img = Properties.Resources.visa2;
            this.btn_jkjr.ImgMargin = 3;
            this.btn_jkjr.Location = new System.Drawing.Point(462, 106);
            this.btn_jkjr.Name = "btn_jkjr";
            this.btn_jkjr.Size = new System.Drawing.Size(134, 150);
            this.btn_jkjr.TabIndex = 1;
            this.btn_jkjr.Text = "借款借入";
            this.btn_jkjr.Click += new EventHandler(this.btn_jkjr_Click);
            // 
            // frm_picCaiwu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(778, 393);
            this.Controls.Add(this.btn_jkjc);
            this.Controls.Add(this.btn_jkjr);
            this.Name = "frm_picCaiwu";
            this.Text = "frm_picCaiwu";
            this.Load += new EventHandler(this.frm_picCaiwu_Load);
            this.ResumeLayout(false);
        }

        private void frm_picCaiwu_Load(object sender, EventArgs e)
        {
            SetAuthority();
        }

        public void SetAuthority()
        {
            int q;
            btn_jkjc.Enabled = AuthorityManage.GetOPAuthorityIndex("借款借出", out q);
            btn_jkjr.Enabled = AuthorityManage.GetOPAuthorityIndex("借款借入", out q);
        }

        private void btn_jkjc_Click(object sender, EventArgs e)
        {
            if (!Ins.BringMdiFormToFront(FormEnum.pic借款借出))
            {
                qwerqwo r = new qwerqwo();
                r.Show();
            }
        }

        private void btn_jkjr_Click(object sender, EventArgs e)
        {
            if (!Ins.BringMdiFormToFront(FormEnum.pic借款借入))
            {
                qwerqwp r = new qwerqwp();
                r.Show();
            }
        }
    }
}
