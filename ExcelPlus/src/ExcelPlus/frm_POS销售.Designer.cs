namespace ExcelPlus {
    partial class frm_POS销售 {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        ExcelPlus.UserControls.MyDateTimePicker lbl_djbh;
        MySplitContainer splitContainer3;
        MySplitContainer splitContainer1;
        private ExcelPlus.UserControls.MyTextBox txt_zy;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txt_sptm;
        private System.Windows.Forms.Label lbl_je;
        private System.Windows.Forms.Label lbl_sl;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btn_sptm;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbl_ysk;
        private ExcelPlus.UserControls.MyButtonFlat btn_jbr;
        private ExcelPlus.UserControls.MyTextBox txt_jbr;
        private ExcelPlus.UserControls.MyGrid grid1;
        private System.Windows.Forms.Panel panel_ysk;
        private System.Windows.Forms.Panel panel_hz;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox txt_hytm;
        private System.Windows.Forms.Button btn_hytm;
        private System.Windows.Forms.Panel pan_hyxx;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label8;
        private MyPictureBox pic_hyzp;
        private System.Windows.Forms.Label lbl_hylx;
        private System.Windows.Forms.Label lbl_hyjf;
        private System.Windows.Forms.Label lbl_hydz;
        private System.Windows.Forms.Label lbl_hykh;
        private System.Windows.Forms.Label lbl_hymc;
        private System.Windows.Forms.Button btn_clearHY;
        private System.Windows.Forms.Label lbl_yhe;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lbl_bcjf;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lbl_bcyh;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton添加会员;
        private System.Windows.Forms.ToolStripButton toolStripButton设为赠品;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButton全部清除;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButton开始结算;
        private System.Windows.Forms.ToolStripButton toolStripButton整单优惠;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton删除行;
        private System.Windows.Forms.ToolStripButton toolStripButton收银设置;
        private System.Windows.Forms.ToolStripButton toolStripButton改数量;
        private System.Windows.Forms.ToolStripButton toolStripButton改单价;
        private System.Windows.Forms.ToolStripButton toolStripButton会员充值;
        private System.Windows.Forms.ToolStripButton toolStripButton重打小票;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 设为赠品ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 删除行ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 全部清除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem 修改数量ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改单价ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton换发新卡;
        private System.Windows.Forms.ToolStripButton toolStripButton卡解冻;
        private System.Windows.Forms.ToolStripButton toolStripButton冻结;
        private System.Windows.Forms.Label lbl_hyjyk;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lbl_overdraft;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ToolStripMenuItem 取消赠品ToolStripMenuItem;
        private System.Windows.Forms.Label lbl_frozen;
        private System.Windows.Forms.ToolStripButton toolStripButton退出;


        protected void SetTheme() {
            splitContainer1.Panel1.BackColor = Theme.C_浅色调;
            this.splitContainer3.Panel2.BackColor = Theme.C_次色调;
            this.txt_jbr.BackColor = Theme.C_浅色调;
            this.txt_zy.BackColor = Theme.C_浅色调;
            this.grid1.BackColorFixed = Theme.C_次色调;
            this.grid1.BackColor1 = Theme.C_浅色调;
            this.grid1.BackColor2 = Theme.C_次色调;
            this.grid1.BackColorFixedSel = Theme.C_B区;
            this.grid1.BackColorSel = Theme.C_浅色调;
            this.grid1.BackColorBkg = Theme.C_浅色调;//数据区底色
            this.grid1.SelectionBorderColor = Theme.C_主色调;
            panel_ysk.BackColor = Theme.C_主色调;

            panel_hz.BackColor = Theme.C_A区;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 必需的设计器方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_POS销售));
            this.lbl_djbh = new ExcelPlus.UserControls.MyDateTimePicker();
            this.splitContainer3 = new ExcelPlus.MySplitContainer();
            this.grid1 = new ExcelPlus.UserControls.MyGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.设为赠品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.取消赠品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.修改数量ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改单价ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.删除行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全部清除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_clearHY = new System.Windows.Forms.Button();
            this.pan_hyxx = new System.Windows.Forms.Panel();
            this.lbl_frozen = new System.Windows.Forms.Label();
            this.lbl_overdraft = new System.Windows.Forms.Label();
            this.lbl_hyjyk = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.lbl_bcyh = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.lbl_bcjf = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.pic_hyzp = new ExcelPlus.MyPictureBox();
            this.lbl_hylx = new System.Windows.Forms.Label();
            this.lbl_hyjf = new System.Windows.Forms.Label();
            this.lbl_hydz = new System.Windows.Forms.Label();
            this.lbl_hykh = new System.Windows.Forms.Label();
            this.lbl_hymc = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btn_hytm = new System.Windows.Forms.Button();
            this.txt_hytm = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel_ysk = new System.Windows.Forms.Panel();
            this.lbl_ysk = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel_hz = new System.Windows.Forms.Panel();
            this.lbl_sl = new System.Windows.Forms.Label();
            this.lbl_yhe = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lbl_je = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.btn_sptm = new System.Windows.Forms.Button();
            this.txt_sptm = new System.Windows.Forms.TextBox();
            this.splitContainer1 = new ExcelPlus.MySplitContainer();
            this.label5 = new System.Windows.Forms.Label();
            this.btn_jbr = new ExcelPlus.UserControls.MyButtonFlat();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton添加会员 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton设为赠品 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton会员充值 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton冻结 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton卡解冻 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton换发新卡 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton删除行 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton全部清除 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton改数量 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton改单价 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton整单优惠 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton开始结算 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton重打小票 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton收银设置 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton退出 = new System.Windows.Forms.ToolStripButton();
            this.txt_jbr = new ExcelPlus.UserControls.MyTextBox();
            this.txt_zy = new ExcelPlus.UserControls.MyTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.pan_hyxx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_hyzp)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel_ysk.SuspendLayout();
            this.panel_hz.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_djbh
            // 
            this.lbl_djbh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_djbh.DateTime = ((long)(0));
            this.lbl_djbh.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_djbh.Location = new System.Drawing.Point(803, 56);
            this.lbl_djbh.Name = "lbl_djbh";
            this.lbl_djbh.Size = new System.Drawing.Size(112, 20);
            this.lbl_djbh.TabIndex = 58;
            this.lbl_djbh.Text = "No123456789";
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.grid1);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.splitContainer3.Panel2.Controls.Add(this.btn_clearHY);
            this.splitContainer3.Panel2.Controls.Add(this.pan_hyxx);
            this.splitContainer3.Panel2.Controls.Add(this.btn_hytm);
            this.splitContainer3.Panel2.Controls.Add(this.txt_hytm);
            this.splitContainer3.Panel2.Controls.Add(this.panel3);
            this.splitContainer3.Panel2.Controls.Add(this.btn_sptm);
            this.splitContainer3.Panel2.Controls.Add(this.txt_sptm);
            this.splitContainer3.Panel2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.splitContainer3.Panel2MinSize = 15;
            this.splitContainer3.Size = new System.Drawing.Size(1019, 440);
            this.splitContainer3.SplitterDistance = 308;
            this.splitContainer3.TabIndex = 1;
            // 
            // grid1
            // 
            this.grid1.AllowUserResizing = FlexCell.ResizeEnum.Both;
            this.grid1.BoldFixedCell = false;
            this.grid1.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid1.CheckedImage")));
            this.grid1.ContextMenuStrip = this.contextMenuStrip1;
            this.grid1.DefaultFont = new System.Drawing.Font("宋体", 12F);
            this.grid1.DisplayFocusRect = false;
            this.grid1.DisplayRowArrow = true;
            this.grid1.DisplayRowNumber = true;
            this.grid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid1.DrawMode = FlexCell.DrawModeEnum.Optimized;
            this.grid1.ExtendLastCol = true;
            this.grid1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grid1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.grid1.Location = new System.Drawing.Point(0, 0);
            this.grid1.Margin = new System.Windows.Forms.Padding(2);
            this.grid1.Name = "grid1";
            this.grid1.OpCount = 0;
            this.grid1.OpCountSaved = 0;
            this.grid1.SelectedRows = ((System.Collections.Generic.List<int>)(resources.GetObject("grid1.SelectedRows")));
            this.grid1.SelectionMode = FlexCell.SelectionModeEnum.Free;
            this.grid1.ShowResizeTip = true;
            this.grid1.Size = new System.Drawing.Size(1019, 308);
            this.grid1.TabIndex = 0;
            this.grid1.UncheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid1.UncheckedImage")));
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.设为赠品ToolStripMenuItem,
            this.取消赠品ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.修改数量ToolStripMenuItem,
            this.修改单价ToolStripMenuItem,
            this.toolStripMenuItem2,
            this.删除行ToolStripMenuItem,
            this.全部清除ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(194, 148);
            // 
            // 设为赠品ToolStripMenuItem
            // 
            this.设为赠品ToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.liping;
            this.设为赠品ToolStripMenuItem.Name = "设为赠品ToolStripMenuItem";
            this.设为赠品ToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.设为赠品ToolStripMenuItem.Text = "设为赠品";
            this.设为赠品ToolStripMenuItem.Click += new System.EventHandler(this.赠送礼品ToolStripMenuItem_Click);
            // 
            // 取消赠品ToolStripMenuItem
            // 
            this.取消赠品ToolStripMenuItem.Name = "取消赠品ToolStripMenuItem";
            this.取消赠品ToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.取消赠品ToolStripMenuItem.Text = "取消赠品";
            this.取消赠品ToolStripMenuItem.Click += new System.EventHandler(this.取消赠品ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(190, 6);
            // 
            // 修改数量ToolStripMenuItem
            // 
            this.修改数量ToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.filesaveas;
            this.修改数量ToolStripMenuItem.Name = "修改数量ToolStripMenuItem";
            this.修改数量ToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.修改数量ToolStripMenuItem.Text = "修改数量           +";
            this.修改数量ToolStripMenuItem.Click += new System.EventHandler(this.修改数量ToolStripMenuItem_Click);
            // 
            // 修改单价ToolStripMenuItem
            // 
            this.修改单价ToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.gdj;
            this.修改单价ToolStripMenuItem.Name = "修改单价ToolStripMenuItem";
            this.修改单价ToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.修改单价ToolStripMenuItem.Text = "修改单价";
            this.修改单价ToolStripMenuItem.Click += new System.EventHandler(this.修改单价ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(190, 6);
            // 
            // 删除行ToolStripMenuItem
            // 
            this.删除行ToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.editdelete;
            this.删除行ToolStripMenuItem.Name = "删除行ToolStripMenuItem";
            this.删除行ToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.删除行ToolStripMenuItem.Text = "删除行           Delete";
            this.删除行ToolStripMenuItem.Click += new System.EventHandler(this.删除行ToolStripMenuItem_Click);
            // 
            // 全部清除ToolStripMenuItem
            // 
            this.全部清除ToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.delete;
            this.全部清除ToolStripMenuItem.Name = "全部清除ToolStripMenuItem";
            this.全部清除ToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.全部清除ToolStripMenuItem.Text = "全部清除           /";
            this.全部清除ToolStripMenuItem.Click += new System.EventHandler(this.全部清除ToolStripMenuItem_Click);
            // 
            // btn_clearHY
            // 
            this.btn_clearHY.BackColor = System.Drawing.Color.Transparent;
            this.btn_clearHY.FlatAppearance.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.btn_clearHY.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_clearHY.Image = global::ExcelPlus.Properties.Resources.undo24;
            this.btn_clearHY.Location = new System.Drawing.Point(213, 82);
            this.btn_clearHY.Margin = new System.Windows.Forms.Padding(2);
            this.btn_clearHY.Name = "btn_clearHY";
            this.btn_clearHY.Size = new System.Drawing.Size(20, 20);
            this.btn_clearHY.TabIndex = 52;
            this.btn_clearHY.UseVisualStyleBackColor = false;
            this.btn_clearHY.Visible = false;
            this.btn_clearHY.Click += new System.EventHandler(this.btn_clearHY_Click);
            // 
            // pan_hyxx
            // 
            this.pan_hyxx.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pan_hyxx.Controls.Add(this.lbl_frozen);
            this.pan_hyxx.Controls.Add(this.lbl_overdraft);
            this.pan_hyxx.Controls.Add(this.lbl_hyjyk);
            this.pan_hyxx.Controls.Add(this.label13);
            this.pan_hyxx.Controls.Add(this.label21);
            this.pan_hyxx.Controls.Add(this.lbl_bcyh);
            this.pan_hyxx.Controls.Add(this.label20);
            this.pan_hyxx.Controls.Add(this.lbl_bcjf);
            this.pan_hyxx.Controls.Add(this.label19);
            this.pan_hyxx.Controls.Add(this.pic_hyzp);
            this.pan_hyxx.Controls.Add(this.lbl_hylx);
            this.pan_hyxx.Controls.Add(this.lbl_hyjf);
            this.pan_hyxx.Controls.Add(this.lbl_hydz);
            this.pan_hyxx.Controls.Add(this.lbl_hykh);
            this.pan_hyxx.Controls.Add(this.lbl_hymc);
            this.pan_hyxx.Controls.Add(this.label18);
            this.pan_hyxx.Controls.Add(this.label1);
            this.pan_hyxx.Controls.Add(this.label16);
            this.pan_hyxx.Controls.Add(this.label15);
            this.pan_hyxx.Controls.Add(this.label11);
            this.pan_hyxx.Controls.Add(this.label10);
            this.pan_hyxx.Controls.Add(this.label8);
            this.pan_hyxx.Location = new System.Drawing.Point(250, 17);
            this.pan_hyxx.Margin = new System.Windows.Forms.Padding(2);
            this.pan_hyxx.Name = "pan_hyxx";
            this.pan_hyxx.Size = new System.Drawing.Size(356, 107);
            this.pan_hyxx.TabIndex = 51;
            this.pan_hyxx.Visible = false;
            // 
            // lbl_frozen
            // 
            this.lbl_frozen.AutoSize = true;
            this.lbl_frozen.BackColor = System.Drawing.Color.Transparent;
            this.lbl_frozen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_frozen.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_frozen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_frozen.Location = new System.Drawing.Point(2, 2);
            this.lbl_frozen.Name = "lbl_frozen";
            this.lbl_frozen.Size = new System.Drawing.Size(42, 18);
            this.lbl_frozen.TabIndex = 24;
            this.lbl_frozen.Text = "冻结";
            this.lbl_frozen.Visible = false;
            // 
            // lbl_overdraft
            // 
            this.lbl_overdraft.AutoSize = true;
            this.lbl_overdraft.Font = new System.Drawing.Font("仿宋", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_overdraft.Location = new System.Drawing.Point(58, 88);
            this.lbl_overdraft.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_overdraft.Name = "lbl_overdraft";
            this.lbl_overdraft.Size = new System.Drawing.Size(35, 14);
            this.lbl_overdraft.TabIndex = 23;
            this.lbl_overdraft.Text = "0.00";
            // 
            // lbl_hyjyk
            // 
            this.lbl_hyjyk.AutoSize = true;
            this.lbl_hyjyk.Font = new System.Drawing.Font("仿宋", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_hyjyk.Location = new System.Drawing.Point(58, 72);
            this.lbl_hyjyk.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_hyjyk.Name = "lbl_hyjyk";
            this.lbl_hyjyk.Size = new System.Drawing.Size(35, 14);
            this.lbl_hyjyk.TabIndex = 21;
            this.lbl_hyjyk.Text = "0.00";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(1, 73);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 20;
            this.label13.Text = "可用余额：";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(1, 89);
            this.label21.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(65, 12);
            this.label21.TabIndex = 22;
            this.label21.Text = "欠款金额：";
            // 
            // lbl_bcyh
            // 
            this.lbl_bcyh.AutoSize = true;
            this.lbl_bcyh.Font = new System.Drawing.Font("仿宋", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_bcyh.ForeColor = System.Drawing.Color.DarkGreen;
            this.lbl_bcyh.Location = new System.Drawing.Point(216, 72);
            this.lbl_bcyh.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_bcyh.Name = "lbl_bcyh";
            this.lbl_bcyh.Size = new System.Drawing.Size(35, 14);
            this.lbl_bcyh.TabIndex = 19;
            this.lbl_bcyh.Text = "0.00";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(159, 73);
            this.label20.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(65, 12);
            this.label20.TabIndex = 18;
            this.label20.Text = "会员优惠：";
            // 
            // lbl_bcjf
            // 
            this.lbl_bcjf.AutoSize = true;
            this.lbl_bcjf.Font = new System.Drawing.Font("仿宋", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_bcjf.ForeColor = System.Drawing.Color.DarkGreen;
            this.lbl_bcjf.Location = new System.Drawing.Point(216, 56);
            this.lbl_bcjf.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_bcjf.Name = "lbl_bcjf";
            this.lbl_bcjf.Size = new System.Drawing.Size(14, 14);
            this.lbl_bcjf.TabIndex = 17;
            this.lbl_bcjf.Text = "0";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(159, 57);
            this.label19.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(65, 12);
            this.label19.TabIndex = 16;
            this.label19.Text = "本次积分：";
            // 
            // pic_hyzp
            // 
            this.pic_hyzp.Location = new System.Drawing.Point(276, 15);
            this.pic_hyzp.Margin = new System.Windows.Forms.Padding(2);
            this.pic_hyzp.Name = "pic_hyzp";
            this.pic_hyzp.Size = new System.Drawing.Size(75, 87);
            this.pic_hyzp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_hyzp.TabIndex = 8;
            this.pic_hyzp.TabStop = false;
            // 
            // lbl_hylx
            // 
            this.lbl_hylx.AutoSize = true;
            this.lbl_hylx.Font = new System.Drawing.Font("仿宋", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_hylx.Location = new System.Drawing.Point(58, 40);
            this.lbl_hylx.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_hylx.Name = "lbl_hylx";
            this.lbl_hylx.Size = new System.Drawing.Size(63, 14);
            this.lbl_hylx.TabIndex = 14;
            this.lbl_hylx.Text = "普通会员";
            // 
            // lbl_hyjf
            // 
            this.lbl_hyjf.AutoSize = true;
            this.lbl_hyjf.Font = new System.Drawing.Font("仿宋", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_hyjf.Location = new System.Drawing.Point(216, 40);
            this.lbl_hyjf.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_hyjf.Name = "lbl_hyjf";
            this.lbl_hyjf.Size = new System.Drawing.Size(14, 14);
            this.lbl_hyjf.TabIndex = 13;
            this.lbl_hyjf.Text = "0";
            // 
            // lbl_hydz
            // 
            this.lbl_hydz.AutoSize = true;
            this.lbl_hydz.Font = new System.Drawing.Font("仿宋", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_hydz.Location = new System.Drawing.Point(58, 56);
            this.lbl_hydz.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_hydz.Name = "lbl_hydz";
            this.lbl_hydz.Size = new System.Drawing.Size(28, 14);
            this.lbl_hydz.TabIndex = 12;
            this.lbl_hydz.Text = "9折";
            // 
            // lbl_hykh
            // 
            this.lbl_hykh.AutoSize = true;
            this.lbl_hykh.Font = new System.Drawing.Font("仿宋", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_hykh.Location = new System.Drawing.Point(58, 24);
            this.lbl_hykh.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_hykh.Name = "lbl_hykh";
            this.lbl_hykh.Size = new System.Drawing.Size(98, 14);
            this.lbl_hykh.TabIndex = 11;
            this.lbl_hykh.Text = "1234567891234";
            // 
            // lbl_hymc
            // 
            this.lbl_hymc.AutoSize = true;
            this.lbl_hymc.Font = new System.Drawing.Font("仿宋", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_hymc.Location = new System.Drawing.Point(216, 24);
            this.lbl_hymc.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_hymc.Name = "lbl_hymc";
            this.lbl_hymc.Size = new System.Drawing.Size(49, 14);
            this.lbl_hymc.TabIndex = 9;
            this.lbl_hymc.Text = "王小姐";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(159, 89);
            this.label18.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(65, 12);
            this.label18.TabIndex = 7;
            this.label18.Text = "会员照片：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(129, 2);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "会员信息";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(1, 25);
            this.label16.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(65, 12);
            this.label16.TabIndex = 5;
            this.label16.Text = "会员卡号：";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(1, 57);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(65, 12);
            this.label15.TabIndex = 4;
            this.label15.Text = "享受折扣：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(159, 41);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 3;
            this.label11.Text = "可用积分：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(1, 41);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 2;
            this.label10.Text = "会员类型：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(159, 25);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 1;
            this.label8.Text = "会员名称：";
            // 
            // btn_hytm
            // 
            this.btn_hytm.BackColor = System.Drawing.Color.Transparent;
            this.btn_hytm.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_hytm.Image = global::ExcelPlus.Properties.Resources.visa21;
            this.btn_hytm.Location = new System.Drawing.Point(170, 75);
            this.btn_hytm.Margin = new System.Windows.Forms.Padding(2);
            this.btn_hytm.Name = "btn_hytm";
            this.btn_hytm.Size = new System.Drawing.Size(35, 35);
            this.btn_hytm.TabIndex = 6;
            this.btn_hytm.UseVisualStyleBackColor = false;
            this.btn_hytm.Click += new System.EventHandler(this.btn_hytm_Click);
            // 
            // txt_hytm
            // 
            this.txt_hytm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_hytm.Font = new System.Drawing.Font("宋体", 18F);
            this.txt_hytm.Location = new System.Drawing.Point(3, 75);
            this.txt_hytm.Margin = new System.Windows.Forms.Padding(2);
            this.txt_hytm.Name = "txt_hytm";
            this.txt_hytm.Size = new System.Drawing.Size(202, 35);
            this.txt_hytm.TabIndex = 1;
            this.txt_hytm.Click += new System.EventHandler(this.txt_hytm_Click);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.panel_ysk);
            this.panel3.Controls.Add(this.panel_hz);
            this.panel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel3.Location = new System.Drawing.Point(619, 3);
            this.panel3.Margin = new System.Windows.Forms.Padding(2);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(397, 122);
            this.panel3.TabIndex = 48;
            // 
            // panel_ysk
            // 
            this.panel_ysk.BackColor = System.Drawing.Color.RoyalBlue;
            this.panel_ysk.Controls.Add(this.lbl_ysk);
            this.panel_ysk.Controls.Add(this.label2);
            this.panel_ysk.ForeColor = System.Drawing.Color.Yellow;
            this.panel_ysk.Location = new System.Drawing.Point(4, 4);
            this.panel_ysk.Margin = new System.Windows.Forms.Padding(2);
            this.panel_ysk.Name = "panel_ysk";
            this.panel_ysk.Size = new System.Drawing.Size(389, 69);
            this.panel_ysk.TabIndex = 47;
            // 
            // lbl_ysk
            // 
            this.lbl_ysk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_ysk.AutoSize = true;
            this.lbl_ysk.Font = new System.Drawing.Font("微软雅黑", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_ysk.ForeColor = System.Drawing.Color.Yellow;
            this.lbl_ysk.Location = new System.Drawing.Point(161, 15);
            this.lbl_ysk.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_ysk.Name = "lbl_ysk";
            this.lbl_ysk.Size = new System.Drawing.Size(95, 48);
            this.lbl_ysk.TabIndex = 45;
            this.lbl_ysk.Text = "0.00";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Yellow;
            this.label2.Location = new System.Drawing.Point(26, 15);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(131, 48);
            this.label2.TabIndex = 44;
            this.label2.Text = "应收款";
            // 
            // panel_hz
            // 
            this.panel_hz.BackColor = System.Drawing.Color.CornflowerBlue;
            this.panel_hz.Controls.Add(this.lbl_sl);
            this.panel_hz.Controls.Add(this.lbl_yhe);
            this.panel_hz.Controls.Add(this.label17);
            this.panel_hz.Controls.Add(this.lbl_je);
            this.panel_hz.Controls.Add(this.label7);
            this.panel_hz.Controls.Add(this.label9);
            this.panel_hz.ForeColor = System.Drawing.Color.SlateGray;
            this.panel_hz.Location = new System.Drawing.Point(4, 76);
            this.panel_hz.Margin = new System.Windows.Forms.Padding(2);
            this.panel_hz.Name = "panel_hz";
            this.panel_hz.Size = new System.Drawing.Size(389, 42);
            this.panel_hz.TabIndex = 46;
            // 
            // lbl_sl
            // 
            this.lbl_sl.AutoSize = true;
            this.lbl_sl.Font = new System.Drawing.Font("仿宋", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_sl.ForeColor = System.Drawing.Color.Black;
            this.lbl_sl.Location = new System.Drawing.Point(43, 12);
            this.lbl_sl.Name = "lbl_sl";
            this.lbl_sl.Size = new System.Drawing.Size(19, 19);
            this.lbl_sl.TabIndex = 39;
            this.lbl_sl.Text = "0";
            // 
            // lbl_yhe
            // 
            this.lbl_yhe.AutoSize = true;
            this.lbl_yhe.Font = new System.Drawing.Font("仿宋", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_yhe.ForeColor = System.Drawing.Color.DarkGreen;
            this.lbl_yhe.Location = new System.Drawing.Point(311, 12);
            this.lbl_yhe.Name = "lbl_yhe";
            this.lbl_yhe.Size = new System.Drawing.Size(49, 19);
            this.lbl_yhe.TabIndex = 42;
            this.lbl_yhe.Text = "0.00";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("仿宋", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(230, 12);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(89, 19);
            this.label17.TabIndex = 41;
            this.label17.Text = "全场优惠";
            // 
            // lbl_je
            // 
            this.lbl_je.AutoSize = true;
            this.lbl_je.Font = new System.Drawing.Font("仿宋", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_je.ForeColor = System.Drawing.Color.Black;
            this.lbl_je.Location = new System.Drawing.Point(128, 12);
            this.lbl_je.Name = "lbl_je";
            this.lbl_je.Size = new System.Drawing.Size(49, 19);
            this.lbl_je.TabIndex = 40;
            this.lbl_je.Text = "0.00";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("仿宋", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(2, 12);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(49, 19);
            this.label7.TabIndex = 37;
            this.label7.Text = "数量";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("仿宋", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(86, 12);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(49, 19);
            this.label9.TabIndex = 38;
            this.label9.Text = "原价";
            // 
            // btn_sptm
            // 
            this.btn_sptm.BackColor = System.Drawing.Color.Transparent;
            this.btn_sptm.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_sptm.Image = ((System.Drawing.Image)(resources.GetObject("btn_sptm.Image")));
            this.btn_sptm.Location = new System.Drawing.Point(170, 38);
            this.btn_sptm.Margin = new System.Windows.Forms.Padding(2);
            this.btn_sptm.Name = "btn_sptm";
            this.btn_sptm.Size = new System.Drawing.Size(35, 35);
            this.btn_sptm.TabIndex = 5;
            this.btn_sptm.UseVisualStyleBackColor = false;
            this.btn_sptm.Click += new System.EventHandler(this.btn_sptm_Click);
            // 
            // txt_sptm
            // 
            this.txt_sptm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_sptm.Font = new System.Drawing.Font("宋体", 18F);
            this.txt_sptm.Location = new System.Drawing.Point(3, 38);
            this.txt_sptm.Margin = new System.Windows.Forms.Padding(2);
            this.txt_sptm.Name = "txt_sptm";
            this.txt_sptm.Size = new System.Drawing.Size(202, 35);
            this.txt_sptm.TabIndex = 0;
            this.txt_sptm.WordWrap = false;
            this.txt_sptm.Click += new System.EventHandler(this.txt_sptm_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lbl_djbh);
            this.splitContainer1.Panel1.Controls.Add(this.label5);
            this.splitContainer1.Panel1.Controls.Add(this.btn_jbr);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
            this.splitContainer1.Panel1.Controls.Add(this.txt_jbr);
            this.splitContainer1.Panel1.Controls.Add(this.txt_zy);
            this.splitContainer1.Panel1.Controls.Add(this.label4);
            this.splitContainer1.Panel1.Controls.Add(this.label3);
            this.splitContainer1.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer1.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainer1.Size = new System.Drawing.Size(1019, 562);
            this.splitContainer1.SplitterDistance = 118;
            this.splitContainer1.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(721, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(79, 20);
            this.label5.TabIndex = 4;
            this.label5.Text = "单据编号：";
            // 
            // btn_jbr
            // 
            this.btn_jbr.Img = global::ExcelPlus.Properties.Resources.小箭头;
            this.btn_jbr.Location = new System.Drawing.Point(121, 87);
            this.btn_jbr.Margin = new System.Windows.Forms.Padding(2);
            this.btn_jbr.Name = "btn_jbr";
            this.btn_jbr.Size = new System.Drawing.Size(16, 16);
            this.btn_jbr.TabIndex = 62;
            this.btn_jbr.Text = "myButtonFlat2";
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton添加会员,
            this.toolStripButton设为赠品,
            this.toolStripButton会员充值,
            this.toolStripButton冻结,
            this.toolStripButton卡解冻,
            this.toolStripButton换发新卡,
            this.toolStripSeparator3,
            this.toolStripButton删除行,
            this.toolStripButton全部清除,
            this.toolStripSeparator4,
            this.toolStripButton改数量,
            this.toolStripButton改单价,
            this.toolStripButton整单优惠,
            this.toolStripButton开始结算,
            this.toolStripSeparator1,
            this.toolStripButton重打小票,
            this.toolStripButton收银设置,
            this.toolStripButton退出});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(8, 0, 1, 0);
            this.toolStrip1.Size = new System.Drawing.Size(1019, 56);
            this.toolStrip1.TabIndex = 63;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton添加会员
            // 
            this.toolStripButton添加会员.AutoToolTip = false;
            this.toolStripButton添加会员.Image = global::ExcelPlus.Properties.Resources.visa32;
            this.toolStripButton添加会员.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolStripButton添加会员.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton添加会员.Name = "toolStripButton添加会员";
            this.toolStripButton添加会员.Size = new System.Drawing.Size(60, 53);
            this.toolStripButton添加会员.Text = "添加会员";
            this.toolStripButton添加会员.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButton添加会员.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton添加会员.Click += new System.EventHandler(this.toolStripButton添加会员_Click);
            // 
            // toolStripButton设为赠品
            // 
            this.toolStripButton设为赠品.AutoToolTip = false;
            this.toolStripButton设为赠品.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton设为赠品.Image")));
            this.toolStripButton设为赠品.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolStripButton设为赠品.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton设为赠品.Name = "toolStripButton设为赠品";
            this.toolStripButton设为赠品.Size = new System.Drawing.Size(60, 53);
            this.toolStripButton设为赠品.Text = "设为赠品";
            this.toolStripButton设为赠品.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButton设为赠品.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton设为赠品.Click += new System.EventHandler(this.toolStripButton设为赠品_Click);
            // 
            // toolStripButton会员充值
            // 
            this.toolStripButton会员充值.AutoToolTip = false;
            this.toolStripButton会员充值.Image = global::ExcelPlus.Properties.Resources.euro32;
            this.toolStripButton会员充值.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolStripButton会员充值.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton会员充值.Name = "toolStripButton会员充值";
            this.toolStripButton会员充值.Size = new System.Drawing.Size(60, 53);
            this.toolStripButton会员充值.Text = "会员充值";
            this.toolStripButton会员充值.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButton会员充值.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton会员充值.Click += new System.EventHandler(this.toolStripButton会员充值_Click);
            // 
            // toolStripButton冻结
            // 
            this.toolStripButton冻结.AutoToolTip = false;
            this.toolStripButton冻结.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton冻结.Image")));
            this.toolStripButton冻结.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolStripButton冻结.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton冻结.Name = "toolStripButton冻结";
            this.toolStripButton冻结.Size = new System.Drawing.Size(48, 53);
            this.toolStripButton冻结.Text = "卡冻结";
            this.toolStripButton冻结.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButton冻结.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton冻结.Click += new System.EventHandler(this.toolStripButton冻结_Click);
            // 
            // toolStripButton卡解冻
            // 
            this.toolStripButton卡解冻.AutoToolTip = false;
            this.toolStripButton卡解冻.Image = global::ExcelPlus.Properties.Resources.unlock321;
            this.toolStripButton卡解冻.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolStripButton卡解冻.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton卡解冻.Name = "toolStripButton卡解冻";
            this.toolStripButton卡解冻.Size = new System.Drawing.Size(48, 53);
            this.toolStripButton卡解冻.Text = "卡解冻";
            this.toolStripButton卡解冻.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButton卡解冻.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton卡解冻.Click += new System.EventHandler(this.toolStripButton卡解冻_Click);
            // 
            // toolStripButton换发新卡
            // 
            this.toolStripButton换发新卡.AutoToolTip = false;
            this.toolStripButton换发新卡.Image = global::ExcelPlus.Properties.Resources.visa32_32;
            this.toolStripButton换发新卡.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolStripButton换发新卡.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton换发新卡.Name = "toolStripButton换发新卡";
            this.toolStripButton换发新卡.Size = new System.Drawing.Size(60, 53);
            this.toolStripButton换发新卡.Text = "换发新卡";
            this.toolStripButton换发新卡.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButton换发新卡.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton换发新卡.Click += new System.EventHandler(this.toolStripButton换发新卡_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 56);
            // 
            // toolStripButton删除行
            // 
            this.toolStripButton删除行.Image = global::ExcelPlus.Properties.Resources.editdelete;
            this.toolStripButton删除行.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolStripButton删除行.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton删除行.Name = "toolStripButton删除行";
            this.toolStripButton删除行.Size = new System.Drawing.Size(71, 53);
            this.toolStripButton删除行.Text = "删除行 Del";
            this.toolStripButton删除行.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButton删除行.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton删除行.ToolTipText = "快捷键 Del";
            this.toolStripButton删除行.Click += new System.EventHandler(this.toolStripButton删除行_Click);
            // 
            // toolStripButton全部清除
            // 
            this.toolStripButton全部清除.Image = global::ExcelPlus.Properties.Resources.delete;
            this.toolStripButton全部清除.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolStripButton全部清除.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton全部清除.Name = "toolStripButton全部清除";
            this.toolStripButton全部清除.Size = new System.Drawing.Size(69, 53);
            this.toolStripButton全部清除.Text = "全部清除 /";
            this.toolStripButton全部清除.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButton全部清除.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton全部清除.ToolTipText = "快捷键 /";
            this.toolStripButton全部清除.Click += new System.EventHandler(this.toolStripButton全部清除_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 56);
            // 
            // toolStripButton改数量
            // 
            this.toolStripButton改数量.AutoSize = false;
            this.toolStripButton改数量.Image = global::ExcelPlus.Properties.Resources.filesaveas;
            this.toolStripButton改数量.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolStripButton改数量.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton改数量.Name = "toolStripButton改数量";
            this.toolStripButton改数量.Size = new System.Drawing.Size(60, 53);
            this.toolStripButton改数量.Text = "改数量 +";
            this.toolStripButton改数量.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButton改数量.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton改数量.ToolTipText = "快捷键 +";
            this.toolStripButton改数量.Click += new System.EventHandler(this.toolStripButton修改数量_Click);
            // 
            // toolStripButton改单价
            // 
            this.toolStripButton改单价.AutoToolTip = false;
            this.toolStripButton改单价.Image = global::ExcelPlus.Properties.Resources.gdj;
            this.toolStripButton改单价.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolStripButton改单价.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton改单价.Name = "toolStripButton改单价";
            this.toolStripButton改单价.Size = new System.Drawing.Size(48, 53);
            this.toolStripButton改单价.Text = "改单价";
            this.toolStripButton改单价.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButton改单价.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton改单价.Click += new System.EventHandler(this.toolStripButton修改单价_Click);
            // 
            // toolStripButton整单优惠
            // 
            this.toolStripButton整单优惠.AutoToolTip = false;
            this.toolStripButton整单优惠.Image = global::ExcelPlus.Properties.Resources.bookmark_add_ico;
            this.toolStripButton整单优惠.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolStripButton整单优惠.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton整单优惠.Name = "toolStripButton整单优惠";
            this.toolStripButton整单优惠.Size = new System.Drawing.Size(77, 53);
            this.toolStripButton整单优惠.Text = "整单优惠 F8";
            this.toolStripButton整单优惠.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButton整单优惠.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton整单优惠.ToolTipText = "快捷键 F8";
            this.toolStripButton整单优惠.Click += new System.EventHandler(this.toolStripButton整单优惠_Click);
            // 
            // toolStripButton开始结算
            // 
            this.toolStripButton开始结算.Image = global::ExcelPlus.Properties.Resources._47_ico;
            this.toolStripButton开始结算.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolStripButton开始结算.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton开始结算.Name = "toolStripButton开始结算";
            this.toolStripButton开始结算.Size = new System.Drawing.Size(69, 53);
            this.toolStripButton开始结算.Text = "开始结算 *";
            this.toolStripButton开始结算.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButton开始结算.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton开始结算.ToolTipText = "快捷键 *";
            this.toolStripButton开始结算.Click += new System.EventHandler(this.toolStripButton开始结算_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 56);
            // 
            // toolStripButton重打小票
            // 
            this.toolStripButton重打小票.AutoToolTip = false;
            this.toolStripButton重打小票.Image = global::ExcelPlus.Properties.Resources.print32;
            this.toolStripButton重打小票.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolStripButton重打小票.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton重打小票.Name = "toolStripButton重打小票";
            this.toolStripButton重打小票.Size = new System.Drawing.Size(60, 53);
            this.toolStripButton重打小票.Text = "重打小票";
            this.toolStripButton重打小票.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButton重打小票.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton重打小票.Click += new System.EventHandler(this.toolStripButton重打小票_Click);
            // 
            // toolStripButton收银设置
            // 
            this.toolStripButton收银设置.AutoToolTip = false;
            this.toolStripButton收银设置.Image = global::ExcelPlus.Properties.Resources.config32;
            this.toolStripButton收银设置.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolStripButton收银设置.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton收银设置.Name = "toolStripButton收银设置";
            this.toolStripButton收银设置.Size = new System.Drawing.Size(60, 53);
            this.toolStripButton收银设置.Text = "收银设置";
            this.toolStripButton收银设置.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButton收银设置.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton收银设置.Click += new System.EventHandler(this.toolStripButton收银设置_Click);
            // 
            // toolStripButton退出
            // 
            this.toolStripButton退出.AutoToolTip = false;
            this.toolStripButton退出.Image = global::ExcelPlus.Properties.Resources.exit;
            this.toolStripButton退出.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolStripButton退出.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton退出.Name = "toolStripButton退出";
            this.toolStripButton退出.Size = new System.Drawing.Size(40, 53);
            this.toolStripButton退出.Text = "退 出";
            this.toolStripButton退出.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButton退出.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton退出.Click += new System.EventHandler(this.toolStripButton退出_Click);
            // 
            // txt_jbr
            // 
            this.txt_jbr.BackColor = System.Drawing.Color.Transparent;
            this.txt_jbr.CancelValidateText = false;
            this.txt_jbr.DateTime = ((long)(0));
            this.txt_jbr.Font = new System.Drawing.Font("宋体", 9F);
            this.txt_jbr.Id = 0;
            this.txt_jbr.Location = new System.Drawing.Point(58, 89);
            this.txt_jbr.Margin = new System.Windows.Forms.Padding(2);
            this.txt_jbr.MinimumSize = new System.Drawing.Size(16, 20);
            this.txt_jbr.Name = "txt_jbr";
            this.txt_jbr.ObjectControl = null;
            this.txt_jbr.ReadOnly = false;
            this.txt_jbr.Size = new System.Drawing.Size(71, 20);
            this.txt_jbr.TabIndex = 61;
            // 
            // txt_zy
            // 
            this.txt_zy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_zy.BackColor = System.Drawing.Color.Transparent;
            this.txt_zy.CancelValidateText = true;
            this.txt_zy.DateTime = ((long)(0));
            this.txt_zy.Font = new System.Drawing.Font("宋体", 9F);
            this.txt_zy.Id = 0;
            this.txt_zy.Location = new System.Drawing.Point(203, 87);
            this.txt_zy.MinimumSize = new System.Drawing.Size(22, 26);
            this.txt_zy.Name = "txt_zy";
            this.txt_zy.ObjectControl = null;
            this.txt_zy.ReadOnly = false;
            this.txt_zy.Size = new System.Drawing.Size(300, 26);
            this.txt_zy.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(157, 89);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "备  注：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "营业员：";
            // 
            // frm_POS销售
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1019, 562);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "frm_POS销售";
            this.Text = "frm_销售单";
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.Panel2.PerformLayout();
            this.splitContainer3.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.pan_hyxx.ResumeLayout(false);
            this.pan_hyxx.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_hyzp)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel_ysk.ResumeLayout(false);
            this.panel_ysk.PerformLayout();
            this.panel_hz.ResumeLayout(false);
            this.panel_hz.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
