namespace ExcelPlus
{
    partial class frm_库存盘点单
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_库存盘点单));
            this.grid1 = new ExcelPlus.UserControls.MyGrid();
            this.btn_menu1 = new ExcelPlus.MyButton();
            this.btn_forward = new ExcelPlus.MyButton();
            this.menu2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.添加行AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除行RToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.反向审核KToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.查看单据VToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除单据DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_menu2 = new ExcelPlus.MyButton();
            this.btn_next = new ExcelPlus.MyButton();
            this.lbl_num = new ExcelPlus.MyLabel();
            this.btn_save = new ExcelPlus.MyButton();
            this.lbl_type = new ExcelPlus.MyLabel();
            this.btn_audit = new ExcelPlus.MyButton();
            this.btn_close = new ExcelPlus.MyButton();
            this.btn_return = new ExcelPlus.MyButton();
            this.打印PToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打印预览VToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.输出图片OToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.计算CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.布局LToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.导出EToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.导入IToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.帮助HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer2 = new ExcelPlus.MySplitContainer();
            this.splitContainer1 = new ExcelPlus.MySplitContainer();
            this.lbl_fsrq = new ExcelPlus.UserControls.MyDateTimePicker();
            this.lbl_djbh = new ExcelPlus.UserControls.MyDateTimePicker();
            this.lbl_djzt = new ExcelPlus.UserControls.MyDateTimePicker();
            this.btn_pdck = new ExcelPlus.UserControls.MyButtonFlat();
            this.btn_jbr = new ExcelPlus.UserControls.MyButtonFlat();
            this.label8 = new System.Windows.Forms.Label();
            this.txt_zy = new ExcelPlus.UserControls.MyTextBox();
            this.txt_pdck = new ExcelPlus.UserControls.MyTextBox();
            this.txt_jbr = new ExcelPlus.UserControls.MyTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.splitContainer3 = new ExcelPlus.MySplitContainer();
            this.myLabel3 = new ExcelPlus.MyLabel();
            this.btn_exe = new ExcelPlus.MyButton();
            this.btn_pay = new ExcelPlus.MyButton();
            this.menu2.SuspendLayout();
            this.menu1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.AllowUserResizing = FlexCell.ResizeEnum.Rows;
            this.grid1.BoldFixedCell = false;
            this.grid1.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid1.CheckedImage")));
            this.grid1.Cols = 13;
            this.grid1.DefaultFont = new System.Drawing.Font("宋体", 9F);
            this.grid1.DisplayFocusRect = false;
            this.grid1.DisplayRowArrow = true;
            this.grid1.DisplayRowNumber = true;
            this.grid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid1.DrawMode = FlexCell.DrawModeEnum.GDIPlus;
            this.grid1.ExtendLastCol = true;
            this.grid1.FixedRowColStyle = FlexCell.FixedRowColStyleEnum.XP;
            this.grid1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grid1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.grid1.Location = new System.Drawing.Point(0, 0);
            this.grid1.Name = "grid1";
            this.grid1.OpCount = 0;
            this.grid1.OpCountSaved = 0;
            this.grid1.SelectedRows = ((System.Collections.Generic.List<int>)(resources.GetObject("grid1.SelectedRows")));
            this.grid1.ShowResizeTip = true;
            this.grid1.Size = new System.Drawing.Size(993, 549);
            this.grid1.TabIndex = 0;
            this.grid1.UncheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid1.UncheckedImage")));
            // 
            // btn_menu1
            // 
            this.btn_menu1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn_menu1.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btn_menu1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_menu1.Image = global::ExcelPlus.Properties.Resources.常规;
            this.btn_menu1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_menu1.Location = new System.Drawing.Point(1, 116);
            this.btn_menu1.Name = "btn_menu1";
            this.btn_menu1.Size = new System.Drawing.Size(156, 56);
            this.btn_menu1.TabIndex = 26;
            this.btn_menu1.Text = "常规(U)   ";
            this.btn_menu1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_menu1.UseVisualStyleBackColor = true;
            // 
            // btn_forward
            // 
            this.btn_forward.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn_forward.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btn_forward.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_forward.Image = global::ExcelPlus.Properties.Resources.前单;
            this.btn_forward.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_forward.Location = new System.Drawing.Point(1, 208);
            this.btn_forward.Name = "btn_forward";
            this.btn_forward.Size = new System.Drawing.Size(156, 56);
            this.btn_forward.TabIndex = 23;
            this.btn_forward.Text = "前单(F)   ";
            this.btn_forward.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_forward.UseVisualStyleBackColor = true;
            // 
            // menu2
            // 
            this.menu2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.menu2.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.menu2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.添加行AToolStripMenuItem,
            this.删除行RToolStripMenuItem,
            this.toolStripMenuItem1,
            this.反向审核KToolStripMenuItem,
            this.查看单据VToolStripMenuItem,
            this.删除单据DToolStripMenuItem});
            this.menu2.Name = "contextMenuStrip1";
            this.menu2.Size = new System.Drawing.Size(191, 240);
            // 
            // 添加行AToolStripMenuItem
            // 
            this.添加行AToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.添加行;
            this.添加行AToolStripMenuItem.Name = "添加行AToolStripMenuItem";
            this.添加行AToolStripMenuItem.Size = new System.Drawing.Size(190, 46);
            this.添加行AToolStripMenuItem.Text = "添加行(&A)";
            // 
            // 删除行RToolStripMenuItem
            // 
            this.删除行RToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.删除行;
            this.删除行RToolStripMenuItem.Name = "删除行RToolStripMenuItem";
            this.删除行RToolStripMenuItem.Size = new System.Drawing.Size(190, 46);
            this.删除行RToolStripMenuItem.Text = "删除行(&R)";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(187, 6);
            // 
            // 反向审核KToolStripMenuItem
            // 
            this.反向审核KToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.反向审核;
            this.反向审核KToolStripMenuItem.Name = "反向审核KToolStripMenuItem";
            this.反向审核KToolStripMenuItem.Size = new System.Drawing.Size(190, 46);
            this.反向审核KToolStripMenuItem.Text = "反向审核(&K)";
            // 
            // 查看单据VToolStripMenuItem
            // 
            this.查看单据VToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.查看单据;
            this.查看单据VToolStripMenuItem.Name = "查看单据VToolStripMenuItem";
            this.查看单据VToolStripMenuItem.Size = new System.Drawing.Size(190, 46);
            this.查看单据VToolStripMenuItem.Text = "查看单据(&V)";
            // 
            // 删除单据DToolStripMenuItem
            // 
            this.删除单据DToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.删除单据;
            this.删除单据DToolStripMenuItem.Name = "删除单据DToolStripMenuItem";
            this.删除单据DToolStripMenuItem.Size = new System.Drawing.Size(190, 46);
            this.删除单据DToolStripMenuItem.Text = "删除单据(&D)";
            // 
            // btn_menu2
            // 
            this.btn_menu2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn_menu2.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btn_menu2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_menu2.Image = global::ExcelPlus.Properties.Resources.更多;
            this.btn_menu2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_menu2.Location = new System.Drawing.Point(1, 493);
            this.btn_menu2.Name = "btn_menu2";
            this.btn_menu2.Size = new System.Drawing.Size(156, 56);
            this.btn_menu2.TabIndex = 27;
            this.btn_menu2.Text = "更多(M)   ";
            this.btn_menu2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_menu2.UseVisualStyleBackColor = true;
            // 
            // btn_next
            // 
            this.btn_next.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn_next.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btn_next.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_next.Image = global::ExcelPlus.Properties.Resources.后单;
            this.btn_next.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_next.Location = new System.Drawing.Point(1, 265);
            this.btn_next.Name = "btn_next";
            this.btn_next.Size = new System.Drawing.Size(156, 56);
            this.btn_next.TabIndex = 24;
            this.btn_next.Text = "后单(B)   ";
            this.btn_next.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_next.UseVisualStyleBackColor = true;
            // 
            // lbl_num
            // 
            this.lbl_num.Location = new System.Drawing.Point(116, -1);
            this.lbl_num.Name = "lbl_num";
            this.lbl_num.Size = new System.Drawing.Size(90, 21);
            this.lbl_num.TabIndex = 26;
            this.lbl_num.Text = "数量 35";
            // 
            // btn_save
            // 
            this.btn_save.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn_save.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btn_save.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_save.Image = global::ExcelPlus.Properties.Resources.保存;
            this.btn_save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_save.Location = new System.Drawing.Point(1, 322);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(156, 56);
            this.btn_save.TabIndex = 22;
            this.btn_save.Text = "保存(S)   ";
            this.btn_save.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_save.UseVisualStyleBackColor = true;
            // 
            // lbl_type
            // 
            this.lbl_type.Location = new System.Drawing.Point(57, -1);
            this.lbl_type.Name = "lbl_type";
            this.lbl_type.Size = new System.Drawing.Size(59, 21);
            this.lbl_type.TabIndex = 25;
            this.lbl_type.Text = "品种 555";
            // 
            // btn_audit
            // 
            this.btn_audit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn_audit.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btn_audit.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_audit.Image = global::ExcelPlus.Properties.Resources.审核;
            this.btn_audit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_audit.Location = new System.Drawing.Point(1, 379);
            this.btn_audit.Name = "btn_audit";
            this.btn_audit.Size = new System.Drawing.Size(156, 56);
            this.btn_audit.TabIndex = 19;
            this.btn_audit.Text = "审核(A)   ";
            this.btn_audit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_audit.UseVisualStyleBackColor = true;
            // 
            // btn_close
            // 
            this.btn_close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn_close.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btn_close.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_close.Image = global::ExcelPlus.Properties.Resources.关闭;
            this.btn_close.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_close.Location = new System.Drawing.Point(1, 2);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(156, 56);
            this.btn_close.TabIndex = 18;
            this.btn_close.Text = "关闭(Q)   ";
            this.btn_close.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_close.UseMnemonic = false;
            this.btn_close.UseVisualStyleBackColor = true;
            // 
            // btn_return
            // 
            this.btn_return.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn_return.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_return.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btn_return.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_return.Image = global::ExcelPlus.Properties.Resources.返回;
            this.btn_return.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_return.Location = new System.Drawing.Point(1, 59);
            this.btn_return.Name = "btn_return";
            this.btn_return.Size = new System.Drawing.Size(156, 56);
            this.btn_return.TabIndex = 11;
            this.btn_return.Text = "返回(R)   ";
            this.btn_return.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_return.UseVisualStyleBackColor = true;
            // 
            // 打印PToolStripMenuItem
            // 
            this.打印PToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.打印预览VToolStripMenuItem,
            this.输出图片OToolStripMenuItem});
            this.打印PToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.打印;
            this.打印PToolStripMenuItem.Name = "打印PToolStripMenuItem";
            this.打印PToolStripMenuItem.Size = new System.Drawing.Size(176, 46);
            this.打印PToolStripMenuItem.Text = "打印(&P)";
            // 
            // 打印预览VToolStripMenuItem
            // 
            this.打印预览VToolStripMenuItem.Name = "打印预览VToolStripMenuItem";
            this.打印预览VToolStripMenuItem.Size = new System.Drawing.Size(167, 26);
            this.打印预览VToolStripMenuItem.Text = "打印预览(&V)";
            // 
            // 输出图片OToolStripMenuItem
            // 
            this.输出图片OToolStripMenuItem.Name = "输出图片OToolStripMenuItem";
            this.输出图片OToolStripMenuItem.Size = new System.Drawing.Size(167, 26);
            this.输出图片OToolStripMenuItem.Text = "输出图片(&O)";
            // 
            // 计算CToolStripMenuItem
            // 
            this.计算CToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.计算;
            this.计算CToolStripMenuItem.Name = "计算CToolStripMenuItem";
            this.计算CToolStripMenuItem.Size = new System.Drawing.Size(176, 46);
            this.计算CToolStripMenuItem.Text = "计算(&C)";
            // 
            // 布局LToolStripMenuItem
            // 
            this.布局LToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.布局;
            this.布局LToolStripMenuItem.Name = "布局LToolStripMenuItem";
            this.布局LToolStripMenuItem.Size = new System.Drawing.Size(176, 46);
            this.布局LToolStripMenuItem.Text = "布局(&L)";
            // 
            // 导出EToolStripMenuItem
            // 
            this.导出EToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.导出;
            this.导出EToolStripMenuItem.Name = "导出EToolStripMenuItem";
            this.导出EToolStripMenuItem.Size = new System.Drawing.Size(176, 46);
            this.导出EToolStripMenuItem.Text = "导出(&E)";
            // 
            // 导入IToolStripMenuItem
            // 
            this.导入IToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.导入;
            this.导入IToolStripMenuItem.Name = "导入IToolStripMenuItem";
            this.导入IToolStripMenuItem.Size = new System.Drawing.Size(176, 46);
            this.导入IToolStripMenuItem.Text = "导入(&I)";
            this.导入IToolStripMenuItem.Visible = false;
            // 
            // menu1
            // 
            this.menu1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.menu1.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.menu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.导入IToolStripMenuItem,
            this.导出EToolStripMenuItem,
            this.布局LToolStripMenuItem,
            this.打印PToolStripMenuItem,
            this.计算CToolStripMenuItem,
            this.帮助HToolStripMenuItem});
            this.menu1.Name = "contextMenuStrip2";
            this.menu1.Size = new System.Drawing.Size(177, 302);
            // 
            // 帮助HToolStripMenuItem
            // 
            this.帮助HToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.帮助;
            this.帮助HToolStripMenuItem.Name = "帮助HToolStripMenuItem";
            this.帮助HToolStripMenuItem.Size = new System.Drawing.Size(176, 46);
            this.帮助HToolStripMenuItem.Text = "帮助(&H)";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer1);
            this.splitContainer2.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.btn_exe);
            this.splitContainer2.Panel2.Controls.Add(this.btn_menu2);
            this.splitContainer2.Panel2.Controls.Add(this.btn_menu1);
            this.splitContainer2.Panel2.Controls.Add(this.btn_next);
            this.splitContainer2.Panel2.Controls.Add(this.btn_forward);
            this.splitContainer2.Panel2.Controls.Add(this.btn_save);
            this.splitContainer2.Panel2.Controls.Add(this.btn_audit);
            this.splitContainer2.Panel2.Controls.Add(this.btn_close);
            this.splitContainer2.Panel2.Controls.Add(this.btn_return);
            this.splitContainer2.Panel2.Controls.Add(this.btn_pay);
            this.splitContainer2.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainer2.Size = new System.Drawing.Size(1155, 679);
            this.splitContainer2.SplitterDistance = 993;
            this.splitContainer2.TabIndex = 2;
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
            this.splitContainer1.Panel1.Controls.Add(this.lbl_fsrq);
            this.splitContainer1.Panel1.Controls.Add(this.lbl_djbh);
            this.splitContainer1.Panel1.Controls.Add(this.lbl_djzt);
            this.splitContainer1.Panel1.Controls.Add(this.btn_pdck);
            this.splitContainer1.Panel1.Controls.Add(this.btn_jbr);
            this.splitContainer1.Panel1.Controls.Add(this.label8);
            this.splitContainer1.Panel1.Controls.Add(this.txt_zy);
            this.splitContainer1.Panel1.Controls.Add(this.txt_pdck);
            this.splitContainer1.Panel1.Controls.Add(this.txt_jbr);
            this.splitContainer1.Panel1.Controls.Add(this.label7);
            this.splitContainer1.Panel1.Controls.Add(this.label6);
            this.splitContainer1.Panel1.Controls.Add(this.label5);
            this.splitContainer1.Panel1.Controls.Add(this.label4);
            this.splitContainer1.Panel1.Controls.Add(this.label3);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.label9);
            this.splitContainer1.Panel1.Controls.Add(this.label10);
            this.splitContainer1.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer1.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainer1.Size = new System.Drawing.Size(993, 679);
            this.splitContainer1.SplitterDistance = 105;
            this.splitContainer1.TabIndex = 0;
            // 
            // lbl_fsrq
            // 
            this.lbl_fsrq.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_fsrq.DateTime = 0L;
            this.lbl_fsrq.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_fsrq.Location = new System.Drawing.Point(859, 45);
            this.lbl_fsrq.Name = "lbl_fsrq";
            this.lbl_fsrq.Size = new System.Drawing.Size(131, 20);
            this.lbl_fsrq.TabIndex = 59;
            this.lbl_fsrq.Text = "2012-06-12";
            // 
            // lbl_djbh
            // 
            this.lbl_djbh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_djbh.DateTime = 0L;
            this.lbl_djbh.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_djbh.Location = new System.Drawing.Point(859, 12);
            this.lbl_djbh.Name = "lbl_djbh";
            this.lbl_djbh.Size = new System.Drawing.Size(131, 20);
            this.lbl_djbh.TabIndex = 58;
            this.lbl_djbh.Text = "No123456789";
            // 
            // lbl_djzt
            // 
            this.lbl_djzt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_djzt.DateTime = 0L;
            this.lbl_djzt.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Italic);
            this.lbl_djzt.Location = new System.Drawing.Point(859, 78);
            this.lbl_djzt.Name = "lbl_djzt";
            this.lbl_djzt.Size = new System.Drawing.Size(131, 20);
            this.lbl_djzt.TabIndex = 57;
            this.lbl_djzt.Text = "1-草稿";
            // 
            // btn_pdck
            // 
            this.btn_pdck.Img = global::ExcelPlus.Properties.Resources.小箭头;
            this.btn_pdck.Location = new System.Drawing.Point(274, 48);
            this.btn_pdck.Name = "btn_pdck";
            this.btn_pdck.Size = new System.Drawing.Size(16, 16);
            this.btn_pdck.TabIndex = 21;
            // 
            // btn_jbr
            // 
            this.btn_jbr.Img = global::ExcelPlus.Properties.Resources.小箭头;
            this.btn_jbr.Location = new System.Drawing.Point(122, 48);
            this.btn_jbr.Name = "btn_jbr";
            this.btn_jbr.Size = new System.Drawing.Size(16, 16);
            this.btn_jbr.TabIndex = 20;
            this.btn_jbr.Text = "myButtonFlat2";
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Italic);
            this.label8.Location = new System.Drawing.Point(778, 78);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(79, 20);
            this.label8.TabIndex = 12;
            this.label8.Text = "单据状态：";
            // 
            // txt_zy
            // 
            this.txt_zy.BackColor = System.Drawing.Color.Transparent;
            this.txt_zy.CancelValidateText = true;
            this.txt_zy.DateTime = 0L;
            this.txt_zy.Font = new System.Drawing.Font("宋体", 9F);
            this.txt_zy.Id = 0;
            this.txt_zy.Location = new System.Drawing.Point(51, 77);
            this.txt_zy.MinimumSize = new System.Drawing.Size(22, 26);
            this.txt_zy.Name = "txt_zy";
            this.txt_zy.ObjectControl = null;
            this.txt_zy.ReadOnly = false;
            this.txt_zy.Size = new System.Drawing.Size(251, 26);
            this.txt_zy.TabIndex = 9;
            // 
            // txt_pdck
            // 
            this.txt_pdck.BackColor = System.Drawing.Color.Transparent;
            this.txt_pdck.CancelValidateText = false;
            this.txt_pdck.DateTime = 0L;
            this.txt_pdck.Font = new System.Drawing.Font("宋体", 9F);
            this.txt_pdck.Id = 0;
            this.txt_pdck.Location = new System.Drawing.Point(200, 50);
            this.txt_pdck.MinimumSize = new System.Drawing.Size(22, 26);
            this.txt_pdck.Name = "txt_pdck";
            this.txt_pdck.ObjectControl = null;
            this.txt_pdck.ReadOnly = false;
            this.txt_pdck.Size = new System.Drawing.Size(83, 26);
            this.txt_pdck.TabIndex = 8;
            // 
            // txt_jbr
            // 
            this.txt_jbr.BackColor = System.Drawing.Color.Transparent;
            this.txt_jbr.CancelValidateText = false;
            this.txt_jbr.DateTime = 0L;
            this.txt_jbr.Font = new System.Drawing.Font("宋体", 9F);
            this.txt_jbr.Id = 0;
            this.txt_jbr.Location = new System.Drawing.Point(50, 50);
            this.txt_jbr.MinimumSize = new System.Drawing.Size(22, 26);
            this.txt_jbr.Name = "txt_jbr";
            this.txt_jbr.ObjectControl = null;
            this.txt_jbr.ReadOnly = false;
            this.txt_jbr.Size = new System.Drawing.Size(81, 26);
            this.txt_jbr.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(425, 9);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(114, 20);
            this.label7.TabIndex = 6;
            this.label7.Text = "库存盘点单";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(778, 45);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(79, 20);
            this.label6.TabIndex = 5;
            this.label6.Text = "发生日期：";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(778, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(79, 20);
            this.label5.TabIndex = 4;
            this.label5.Text = "单据编号：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "摘  要：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "经办人：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(142, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "盘点仓库：";
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Red;
            this.label9.Location = new System.Drawing.Point(411, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(143, 12);
            this.label9.TabIndex = 14;
            this.label9.Text = "_______________________";
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Red;
            this.label10.Location = new System.Drawing.Point(406, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(155, 12);
            this.label10.TabIndex = 15;
            this.label10.Text = "_________________________";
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
            this.splitContainer3.Panel2.Controls.Add(this.lbl_num);
            this.splitContainer3.Panel2.Controls.Add(this.lbl_type);
            this.splitContainer3.Panel2.Controls.Add(this.myLabel3);
            this.splitContainer3.Panel2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.splitContainer3.Panel2MinSize = 15;
            this.splitContainer3.Size = new System.Drawing.Size(993, 570);
            this.splitContainer3.SplitterDistance = 549;
            this.splitContainer3.TabIndex = 1;
            // 
            // myLabel3
            // 
            this.myLabel3.Location = new System.Drawing.Point(1, -1);
            this.myLabel3.Name = "myLabel3";
            this.myLabel3.Size = new System.Drawing.Size(56, 21);
            this.myLabel3.TabIndex = 23;
            this.myLabel3.Text = "合 计：";
            // 
            // btn_exe
            // 
            this.btn_exe.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn_exe.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btn_exe.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_exe.Image = global::ExcelPlus.Properties.Resources.执行;
            this.btn_exe.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_exe.Location = new System.Drawing.Point(1, 436);
            this.btn_exe.Name = "btn_exe";
            this.btn_exe.Size = new System.Drawing.Size(156, 56);
            this.btn_exe.TabIndex = 29;
            this.btn_exe.Text = "执行(Z)   ";
            this.btn_exe.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_exe.UseVisualStyleBackColor = true;
            // 
            // btn_pay
            // 
            this.btn_pay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn_pay.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btn_pay.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_pay.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_pay.Location = new System.Drawing.Point(1, 380);
            this.btn_pay.Name = "btn_pay";
            this.btn_pay.Size = new System.Drawing.Size(156, 56);
            this.btn_pay.TabIndex = 28;
            this.btn_pay.Text = "付款(P)   ";
            this.btn_pay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_pay.UseVisualStyleBackColor = true;
            this.btn_pay.Visible = false;
            // 
            // frm_库存盘点单
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1155, 679);
            this.Controls.Add(this.splitContainer2);
            this.Name = "frm_库存盘点单";
            this.Text = "frm_库存盘点单";
            this.menu2.ResumeLayout(false);
            this.menu1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ExcelPlus.UserControls.MyGrid grid1;
        private MyButton btn_menu1;
        private MyButton btn_forward;
        private System.Windows.Forms.ContextMenuStrip menu2;
        private System.Windows.Forms.ToolStripMenuItem 添加行AToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除行RToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 反向审核KToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 查看单据VToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除单据DToolStripMenuItem;
        private MyButton btn_menu2;
        private MyButton btn_next;
        private MyLabel lbl_num;
        private MyButton btn_save;
        private MyLabel lbl_type;
        private MyButton btn_audit;
        private MyButton btn_close;
        private MyButton btn_return;
        private System.Windows.Forms.ToolStripMenuItem 打印PToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打印预览VToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 输出图片OToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 计算CToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 布局LToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 导出EToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 导入IToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip menu1;
        private System.Windows.Forms.ToolStripMenuItem 帮助HToolStripMenuItem;
        private MySplitContainer splitContainer2;
        private MySplitContainer splitContainer1;
        private ExcelPlus.UserControls.MyButtonFlat btn_jbr;
        private System.Windows.Forms.Label label8;
        private ExcelPlus.UserControls.MyTextBox txt_zy;
        private ExcelPlus.UserControls.MyTextBox txt_pdck;
        private ExcelPlus.UserControls.MyTextBox txt_jbr;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private MySplitContainer splitContainer3;
        private ExcelPlus.MyLabel myLabel3;
        private ExcelPlus.UserControls.MyButtonFlat btn_pdck;
        private MyButton btn_pay;
        private UserControls.MyDateTimePicker lbl_fsrq;
        private UserControls.MyDateTimePicker lbl_djbh;
        private UserControls.MyDateTimePicker lbl_djzt;
        private MyButton btn_exe;
    }
}
