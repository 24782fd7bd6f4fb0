namespace ExcelPlus
{
    partial class frm_Main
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Main));
            this.panel_Bottom = new System.Windows.Forms.Panel();
            this.panel_main = new System.Windows.Forms.Panel();
            this.panel_detail = new System.Windows.Forms.Panel();
            this.buttonPanel1 = new ExcelPlus.UserControls.ButtonPanel();
            this.lbl_qq = new ExcelPlus.UserControls.BottomLabel();
            this.vLable1 = new ExcelPlus.VLable();
            this.lbl_input = new ExcelPlus.UserControls.BottomLabel();
            this.lbl_name = new ExcelPlus.UserControls.BottomLabel();
            this.lbl_lock = new ExcelPlus.UserControls.BottomLabel();
            this.lbl_date = new ExcelPlus.UserControls.BottomLabel();
            this.lbl_skin = new ExcelPlus.UserControls.BottomLabel();
            this.lbl_help = new ExcelPlus.UserControls.BottomLabel();
            this.lbl_login = new ExcelPlus.UserControls.BottomLabel();
            this.panel_Bottom.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.BackColor = System.Drawing.Color.RoyalBlue;
            this.panel_Bottom.Controls.Add(this.lbl_qq);
            this.panel_Bottom.Controls.Add(this.vLable1);
            this.panel_Bottom.Controls.Add(this.lbl_input);
            this.panel_Bottom.Controls.Add(this.lbl_name);
            this.panel_Bottom.Controls.Add(this.lbl_lock);
            this.panel_Bottom.Controls.Add(this.lbl_date);
            this.panel_Bottom.Controls.Add(this.lbl_skin);
            this.panel_Bottom.Controls.Add(this.lbl_help);
            this.panel_Bottom.Controls.Add(this.lbl_login);
            this.panel_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Bottom.Location = new System.Drawing.Point(0, 627);
            this.panel_Bottom.Name = "panel_Bottom";
            this.panel_Bottom.Size = new System.Drawing.Size(1200, 23);
            this.panel_Bottom.TabIndex = 5;
            // 
            // panel_main
            // 
            this.panel_main.BackColor = System.Drawing.Color.RoyalBlue;
            this.panel_main.Controls.Add(this.buttonPanel1);
            this.panel_main.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel_main.Location = new System.Drawing.Point(0, 0);
            this.panel_main.Name = "panel_main";
            this.panel_main.Size = new System.Drawing.Size(179, 627);
            this.panel_main.TabIndex = 6;
            // 
            // panel_detail
            // 
            this.panel_detail.BackColor = System.Drawing.Color.RoyalBlue;
            this.panel_detail.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel_detail.Location = new System.Drawing.Point(1012, 0);
            this.panel_detail.Name = "panel_detail";
            this.panel_detail.Size = new System.Drawing.Size(188, 627);
            this.panel_detail.TabIndex = 8;
            this.panel_detail.Visible = false;
            // 
            // buttonPanel1
            // 
            this.buttonPanel1.BackColor = System.Drawing.Color.RoyalBlue;
            this.buttonPanel1.Location = new System.Drawing.Point(2, 69);
            this.buttonPanel1.Name = "buttonPanel1";
            this.buttonPanel1.Size = new System.Drawing.Size(178, 483);
            this.buttonPanel1.TabIndex = 7;
            // 
            // lbl_qq
            // 
            this.lbl_qq.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_qq.Location = new System.Drawing.Point(689, 6);
            this.lbl_qq.Name = "lbl_qq";
            this.lbl_qq.Size = new System.Drawing.Size(230, 18);
            this.lbl_qq.TabIndex = 30;
            this.lbl_qq.Text = "客服QQ(一)10000 00001(二)10000 00002";
            // 
            // vLable1
            // 
            this.vLable1.Location = new System.Drawing.Point(30, 6);
            this.vLable1.Name = "vLable1";
            this.vLable1.Size = new System.Drawing.Size(5, 18);
            this.vLable1.TabIndex = 29;
            this.vLable1.Text = "vLable1";
            // 
            // lbl_input
            // 
            this.lbl_input.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_input.Location = new System.Drawing.Point(1017, 6);
            this.lbl_input.Name = "lbl_input";
            this.lbl_input.Size = new System.Drawing.Size(105, 18);
            this.lbl_input.TabIndex = 26;
            this.lbl_input.Text = "快速输入商品(F9)";
            // 
            // lbl_name
            // 
            this.lbl_name.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_name.Location = new System.Drawing.Point(519, 6);
            this.lbl_name.Name = "lbl_name";
            this.lbl_name.Size = new System.Drawing.Size(109, 18);
            this.lbl_name.TabIndex = 25;
            this.lbl_name.Text = "示例软件官网";
            this.lbl_name.Click += new System.EventHandler(this.lbl_name_Click);
            // 
            // lbl_lock
            // 
            this.lbl_lock.Location = new System.Drawing.Point(35, 6);
            this.lbl_lock.Name = "lbl_lock";
            this.lbl_lock.Size = new System.Drawing.Size(57, 18);
            this.lbl_lock.TabIndex = 24;
            this.lbl_lock.Text = "锁屏(F4)";
            // 
            // lbl_date
            // 
            this.lbl_date.Location = new System.Drawing.Point(101, 6);
            this.lbl_date.Name = "lbl_date";
            this.lbl_date.Size = new System.Drawing.Size(213, 18);
            this.lbl_date.TabIndex = 23;
            this.lbl_date.Text = "登录日期：2013-06-12";
            // 
            // lbl_skin
            // 
            this.lbl_skin.Location = new System.Drawing.Point(1, 6);
            this.lbl_skin.Name = "lbl_skin";
            this.lbl_skin.Size = new System.Drawing.Size(34, 18);
            this.lbl_skin.TabIndex = 22;
            this.lbl_skin.Text = "皮肤";
            // 
            // lbl_help
            // 
            this.lbl_help.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_help.Location = new System.Drawing.Point(1134, 6);
            this.lbl_help.Name = "lbl_help";
            this.lbl_help.Size = new System.Drawing.Size(56, 18);
            this.lbl_help.TabIndex = 21;
            this.lbl_help.Text = "帮助(F1)";
            // 
            // lbl_login
            // 
            this.lbl_login.Location = new System.Drawing.Point(316, 6);
            this.lbl_login.Name = "lbl_login";
            this.lbl_login.Size = new System.Drawing.Size(137, 18);
            this.lbl_login.TabIndex = 20;
            this.lbl_login.Text = "操作员：系统管理员";
            // 
            // frm_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 650);
            this.Controls.Add(this.panel_detail);
            this.Controls.Add(this.panel_main);
            this.Controls.Add(this.panel_Bottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimumSize = new System.Drawing.Size(600, 189);
            this.Name = "frm_Main";
            this.Text = "Excel进销存 V3.5旗舰版";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_main.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_Bottom;
        private System.Windows.Forms.Panel panel_main;
        private ExcelPlus.UserControls.ButtonPanel buttonPanel1;
        private System.Windows.Forms.Panel panel_detail;
        private ExcelPlus.UserControls.BottomLabel lbl_input;
        private ExcelPlus.UserControls.BottomLabel lbl_name;
        private ExcelPlus.UserControls.BottomLabel lbl_lock;
        private ExcelPlus.UserControls.BottomLabel lbl_date;
        private ExcelPlus.UserControls.BottomLabel lbl_skin;
        private ExcelPlus.UserControls.BottomLabel lbl_help;
        public ExcelPlus.UserControls.BottomLabel lbl_login;
        private ExcelPlus.VLable vLable1;
        private ExcelPlus.UserControls.BottomLabel lbl_qq;
    }
}
