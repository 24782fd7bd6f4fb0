/*
 * A settings menu form that lays out eight image buttons and, when it loads, enables or disables
 * six of them according to named operator permissions from AuthorityManage. Each click then does
 * one of three things: it opens a modal dialog owned by this form, it shows a message pointing the
 * user to the server, or, after confirmation, it sends a one-byte message to the server through
 * CMClient. The constructor runs InitializeComponent before Load can fire, because SetAuthority
 * reads the button fields it creates.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ExcelPlus.UserControls;
using DrameLio;
using CMClient = ExcelPlus.Net.CMClient;
namespace ExcelPlus
{
    public class frm_picConfig : BaseForm, IAuthority
    {
        /// <summary>
        /// Stays null unless designer components are added to it, which is why Dispose checks it
        /// first.
        /// </summary>
        private IContainer components = null;
        private ImageButton btn_gssz;
        private ImageButton btn_rjsz;
        private ImageButton btn_qxsz;
        private ImageButton btn_ycgj;
        private ImageButton btn_sjksz;
        private ImageButton btn_yjsz;
        private ImageButton btn_new;
        private ImageButton btn_about;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the buttons in two rows at y 94 and 309 and in columns at x 104, 301, 498 and
        /// 695, each 134 by 150. Each image is loaded from resources under the key "&lt;button
        /// name&gt;.Img". Anchor None lets the buttons keep their relative positions when the form
        /// is resized.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_picConfig));
            btn_gssz = new ImageButton();
            btn_rjsz = new ImageButton();
            btn_qxsz = new ImageButton();
            btn_ycgj = new ImageButton();
            btn_sjksz = new ImageButton();
            btn_new = new ImageButton();
            btn_about = new ImageButton();
            btn_yjsz = new ImageButton();
            SuspendLayout();
            // 
            // btn_gssz
            // 
            btn_gssz.Anchor = System.Windows.Forms.AnchorStyles.None;
            btn_gssz.BackColor = System.Drawing.Color.Transparent;
            btn_gssz.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            btn_gssz.ButtonState = 0;
            btn_gssz.Font = new System.Drawing.Font("新宋体", 11F);
            btn_gssz.Img = ((System.Drawing.Image)(resources.GetObject("btn_gssz.Img")));
            btn_gssz.ImgMargin = 3;
            btn_gssz.Location = new System.Drawing.Point(104, 309);
            btn_gssz.Name = "btn_gssz";
            btn_gssz.Size = new System.Drawing.Size(134, 150);
            btn_gssz.TabIndex = 0;
            btn_gssz.Text = "公司设置";
            btn_gssz.Click += new System.EventHandler(btn_gssz_Click);
            // 
            // btn_rjsz
            // 
            btn_rjsz.Anchor = System.Windows.Forms.AnchorStyles.None;
            btn_rjsz.BackColor = System.Drawing.Color.Transparent;
            btn_rjsz.ButtonState = 0;
            btn_rjsz.Font = new System.Drawing.Font("新宋体", 11F);
            btn_rjsz.Img = ((System.Drawing.Image)(resources.GetObject("btn_rjsz.Img")));
            btn_rjsz.ImgMargin = 3;
            btn_rjsz.Location = new System.Drawing.Point(498, 309);
            btn_rjsz.Name = "btn_rjsz";
            btn_rjsz.Size = new System.Drawing.Size(134, 150);
            btn_rjsz.TabIndex = 1;
            btn_rjsz.Text = "网络设置";
            btn_rjsz.Click += new System.EventHandler(btn_rjsz_Click);
            // 
            // btn_qxsz
            // 
            btn_qxsz.Anchor = System.Windows.Forms.AnchorStyles.None;
            btn_qxsz.BackColor = System.Drawing.Color.Transparent;
            btn_qxsz.ButtonState = 0;
            btn_qxsz.Font = new System.Drawing.Font("新宋体", 11F);
            btn_qxsz.Img = ((System.Drawing.Image)(resources.GetObject("btn_qxsz.Img")));
            btn_qxsz.ImgMargin = 3;
            btn_qxsz.Location = new System.Drawing.Point(104, 94);
            btn_qxsz.Name = "btn_qxsz";
            btn_qxsz.Size = new System.Drawing.Size(134, 150);
            btn_qxsz.TabIndex = 2;
            btn_qxsz.Text = "权限设置";
            btn_qxsz.Click += new System.EventHandler(btn_qxsz_Click);
            // 
            // btn_ycgj
            // 
            btn_ycgj.Anchor = System.Windows.Forms.AnchorStyles.None;
            btn_ycgj.BackColor = System.Drawing.Color.Transparent;
            btn_ycgj.ButtonState = 0;
            btn_ycgj.Font = new System.Drawing.Font("新宋体", 11F);
            btn_ycgj.Img = ((System.Drawing.Image)(resources.GetObject("btn_ycgj.Img")));
            btn_ycgj.ImgMargin = 3;
            btn_ycgj.Location = new System.Drawing.Point(301, 94);
            btn_ycgj.Name = "btn_ycgj";
            btn_ycgj.Size = new System.Drawing.Size(134, 150);
            btn_ycgj.TabIndex = 3;
            btn_ycgj.Text = "远程关机";
            btn_ycgj.Click += new System.EventHandler(btn_ghczy_Click);
            // 
            // btn_sjksz
            // 
            btn_sjksz.Anchor = System.Windows.Forms.AnchorStyles.None;
            btn_sjksz.BackColor = System.Drawing.Color.Transparent;
            btn_sjksz.ButtonState = 0;
            btn_sjksz.Font = new System.Drawing.Font("新宋体", 11F);
            btn_sjksz.Img = ((System.Drawing.Image)(resources.GetObject("btn_sjksz.Img")));
            btn_sjksz.ImgMargin = 3;
            btn_sjksz.Location = new System.Drawing.Point(695, 309);
            btn_sjksz.Name = "btn_sjksz";
            btn_sjksz.Size = new System.Drawing.Size(134, 150);
            btn_sjksz.TabIndex = 4;
            btn_sjksz.Text = "软件版本信息";
            btn_sjksz.Click += new System.EventHandler(btn_sjksz_Click);
            // 
            // btn_new
            // 
            btn_new.Anchor = System.Windows.Forms.AnchorStyles.None;
            btn_new.BackColor = System.Drawing.Color.Transparent;
            btn_new.ButtonState = 0;
            btn_new.Font = new System.Drawing.Font("新宋体", 11F);
            btn_new.Img = ((System.Drawing.Image)(resources.GetObject("btn_new.Img")));
            btn_new.ImgMargin = 3;
            btn_new.Location = new System.Drawing.Point(301, 309);
            btn_new.Name = "btn_new";
            btn_new.Size = new System.Drawing.Size(134, 150);
            btn_new.TabIndex = 6;
            btn_new.Text = "期初设置";
            btn_new.Click += new System.EventHandler(btn_new_Click);
            // 
            // btn_about
            // 
            btn_about.Anchor = System.Windows.Forms.AnchorStyles.None;
            btn_about.BackColor = System.Drawing.Color.Transparent;
            btn_about.ButtonState = 0;
            btn_about.Font = new System.Drawing.Font("新宋体", 11F);
            btn_about.Img = ((System.Drawing.Image)(resources.GetObject("btn_about.Img")));
            btn_about.ImgMargin = 3;
            btn_about.Location = new System.Drawing.Point(695, 94);
            btn_about.Name = "btn_about";
            btn_about.Size = new System.Drawing.Size(134, 150);
            btn_about.TabIndex = 7;
            btn_about.Text = "关于软件";
            btn_about.Click += new System.EventHandler(btn_about_Click);
            // 
            // btn_yjsz
            // 
            btn_yjsz.Anchor = System.Windows.Forms.AnchorStyles.None;
            btn_yjsz.BackColor = System.Drawing.Color.Transparent;
            btn_yjsz.ButtonState = 0;
            btn_yjsz.Font = new System.Drawing.Font("新宋体", 11F);
            btn_yjsz.Img = ((System.Drawing.Image)(resources.GetObject("btn_yjsz.Img")));
            btn_yjsz.ImgMargin = 3;
            btn_yjsz.Location = new System.Drawing.Point(498, 94);
            btn_yjsz.Name = "btn_yjsz";
            btn_yjsz.Size = new System.Drawing.Size(134, 150);
            btn_yjsz.TabIndex = 5;
            btn_yjsz.Text = "硬件设置";
            btn_yjsz.Click += new System.EventHandler(btn_yjsz_Click);
            // 
            // frm_picConfig
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Control;
            ClientSize = new System.Drawing.Size(944, 547);
            Controls.Add(btn_new);
            Controls.Add(btn_about);
            Controls.Add(btn_ycgj);
            Controls.Add(btn_yjsz);
            Controls.Add(btn_gssz);
            Controls.Add(btn_rjsz);
            Controls.Add(btn_qxsz);
            Controls.Add(btn_sjksz);
            Name = "frm_picConfig";
            Text = "frm_picConfig";
            Load += new System.EventHandler(frm_picPurchase_Load);
            ResumeLayout(false);

        }
        /// <summary>
        /// Passes FormEnum.nav设置 to BaseForm and then builds the controls.
        /// </summary>
        public frm_picConfig()
            : base(FormEnum.nav设置)
        {
            InitializeComponent();
        }
        /// <summary>
        /// Wired to this form's Load event, so permissions are reapplied every time the form loads.
        /// </summary>
        private void frm_picPurchase_Load(object sender, EventArgs e)
        {
            this.SetAuthority();
        }
        /// <summary>
        /// Each button is enabled only when its permission name is found; the row index output is
        /// ignored. btn_sjksz and btn_about are not gated here.
        /// </summary>
        public void SetAuthority()
        {
            #region 权限设置
            int rowIndex;
            //权限
            if (AuthorityManage.GetOPAuthorityIndex("最高权限", out rowIndex))
            {
                btn_qxsz.Enabled = true;
            }
            else
            {
                btn_qxsz.Enabled = false;
            }

            //关机
            if (AuthorityManage.GetOPAuthorityIndex("远程关机", out rowIndex))
            {
                btn_ycgj.Enabled = true;
            }
            else
            {
                btn_ycgj.Enabled = false;
            }

            //期初
            if (AuthorityManage.GetOPAuthorityIndex("期初设置", out rowIndex))
            {
                btn_new.Enabled = true;
            }
            else
            {
                btn_new.Enabled = false;
            }

            //公司
            if (AuthorityManage.GetOPAuthorityIndex("公司设置", out rowIndex))
            {
                btn_gssz.Enabled = true;
            }
            else
            {
                btn_gssz.Enabled = false;
            }

            //硬件
            if (AuthorityManage.GetOPAuthorityIndex("硬件设置", out rowIndex))
            {
                btn_yjsz.Enabled = true;
            }
            else
            {
                btn_yjsz.Enabled = false;
            }

            //网络
            if (AuthorityManage.GetOPAuthorityIndex("网络设置", out rowIndex))
            {
                btn_rjsz.Enabled = true;
            }
            else
            {
                btn_rjsz.Enabled = false;
            }
            #endregion
        }
        #region 设置
        /// <summary>
        /// 权限设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_qxsz_Click(object sender, EventArgs e)
        {
            // Permissions are not edited in the client; the button only shows this notice.
            MessageBox.Show("请在服务端设置权限。", "Excel进销存 V3.5旗舰版");
        }
        /// <summary>
        /// 远程关机
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_ghczy_Click(object sender, EventArgs e)
        {
            // Only OK sends the message; Cancel or closing the box does nothing.
            if (DialogResult.OK == MessageBox.Show("您确定要关闭远程服务端的计算机吗？", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OKCancel))
            {
                // Sends a single byte with TcpMessageType.Specified, and no reply is read here.
                CMClient.SendMessageToServe(TcpMessageType.Specified, new byte[] { 200 });
            }
        }
        /// <summary>
        /// 软件版本信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_sjksz_Click(object sender, EventArgs e)
        {
            // ShowDialog(this) blocks until the dialog closes and makes this form its owner; the
            // other dialog buttons follow the same pattern.
            frm软件版本信息 tmpfrom = new frm软件版本信息();
            tmpfrom.ShowDialog(this);
        }
        /// <summary>
        /// 公司设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_gssz_Click(object sender, EventArgs e)
        {
            frm_官方设置 tmpfrom = new frm_官方设置();
            tmpfrom.ShowDialog(this);

        }
        /// <summary>
        /// 硬件设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_yjsz_Click(object sender, EventArgs e)
        {
            frm_硬件设置 tmpfrom = new frm_硬件设置();
            tmpfrom.ShowDialog(this);
        }
        /// <summary>
        /// 网络设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_rjsz_Click(object sender, EventArgs e)
        {
            // Like the permission button, network settings are only pointed to the server and not
            // edited here.
            MessageBox.Show("请在服务端设置。", "Excel进销存 V3.5旗舰版");
        }
        /// <summary>
        /// 期初设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_new_Click(object sender, EventArgs e)
        {
            frm_期初 tmpfrom = new frm_期初();
            tmpfrom.ShowDialog(this);
        }
        /// <summary>
        /// 关于系统
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_about_Click(object sender, EventArgs e)
        {
            frm_帮助 tmpfrom = new frm_帮助();
            tmpfrom.ShowDialog(this);
        }
        #endregion
    }
}
