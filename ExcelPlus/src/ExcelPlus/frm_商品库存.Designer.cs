
namespace ExcelPlus
{
    partial class frm_商品库存
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_商品库存));
            this.splitContainer2 = new MySplitContainer();
            this.splitContainer1 = new MySplitContainer();
            this.splitContainer4 = new MySplitContainer();
            this.treeView1 = new ExcelPlus.UserControls.CategoryTreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.cmb_ck = new System.Windows.Forms.ComboBox();
            this.splitContainer3 = new MySplitContainer();
            this.grid1 = new ExcelPlus.UserControls.MyGrid();
            this.btn_menu1 = new MyButton();
            this.pictureBox1 = new MyPictureBox();
            this.btn_close = new MyButton();
            this.btn_return = new MyButton();
            this.btn_zncg = new MyButton();
            this.menu1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.导入IToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.导出EToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.布局LToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打印PToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打印预览VToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.输出图片OToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.计算CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.menu1.SuspendLayout();
            this.SuspendLayout();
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
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.btn_menu1);
            this.splitContainer2.Panel2.Controls.Add(this.pictureBox1);
            this.splitContainer2.Panel2.Controls.Add(this.btn_close);
            this.splitContainer2.Panel2.Controls.Add(this.btn_return);
            this.splitContainer2.Panel2.Controls.Add(this.btn_zncg);
            this.splitContainer2.Panel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.splitContainer2.Size = new System.Drawing.Size(1155, 679);
            this.splitContainer2.SplitterDistance = 993;
            this.splitContainer2.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer4);
            this.splitContainer1.Panel1MinSize = 0;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer1.Size = new System.Drawing.Size(993, 679);
            this.splitContainer1.SplitterDistance = 149;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.label1);
            this.splitContainer4.Panel2.Controls.Add(this.cmb_ck);
            this.splitContainer4.Size = new System.Drawing.Size(149, 679);
            this.splitContainer4.SplitterDistance = 562;
            this.splitContainer4.TabIndex = 2;
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(149, 562);
            this.treeView1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 22;
            this.label1.Text = "选择仓库";
            // 
            // cmb_ck
            // 
            this.cmb_ck.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_ck.FormattingEnabled = true;
            this.cmb_ck.Location = new System.Drawing.Point(4, 19);
            this.cmb_ck.Name = "cmb_ck";
            this.cmb_ck.Size = new System.Drawing.Size(141, 20);
            this.cmb_ck.TabIndex = 21;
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
            this.splitContainer3.Panel2MinSize = 0;
            this.splitContainer3.Size = new System.Drawing.Size(840, 679);
            this.splitContainer3.SplitterDistance = 675;
            this.splitContainer3.TabIndex = 0;
            // 
            // grid1
            // 
            this.grid1.AllowUserResizing = ((FlexCell.ResizeEnum)(2));
            this.grid1.AllowUserSort = true;
            this.grid1.BoldFixedCell = false;
            this.grid1.CanCopy = false;
            this.grid1.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid1.CheckedImage")));
            this.grid1.DefaultFont = new System.Drawing.Font("宋体", 9F);
            this.grid1.DisplayFocusRect = false;
            this.grid1.DisplayRowArrow = true;
            this.grid1.DisplayRowNumber = true;
            this.grid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid1.DrawMode = FlexCell.DrawModeEnum.OwnerDraw;
            this.grid1.ExtendLastCol = true;
            this.grid1.FixedRowColStyle = ((FlexCell.FixedRowColStyleEnum)(2));
            this.grid1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grid1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.grid1.Location = new System.Drawing.Point(0, 0);
            this.grid1.Name = "grid1";
            this.grid1.SelectedRows = ((System.Collections.Generic.List<int>)(resources.GetObject("grid1.SelectedRows")));
            this.grid1.SelectionMode = FlexCell.SelectionModeEnum.ByRow;
            this.grid1.ShowResizeTip = true;
            this.grid1.Size = new System.Drawing.Size(840, 675);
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
            this.btn_menu1.TabIndex = 39;
            this.btn_menu1.Text = "常规(U)   ";
            this.btn_menu1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_menu1.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Location = new System.Drawing.Point(1, 273);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(157, 406);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 37;
            this.pictureBox1.TabStop = false;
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
            this.btn_close.TabIndex = 36;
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
            this.btn_return.TabIndex = 35;
            this.btn_return.Text = "返回(R)   ";
            this.btn_return.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_return.UseVisualStyleBackColor = true;
            // 
            // btn_zncg
            // 
            this.btn_zncg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn_zncg.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btn_zncg.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_zncg.Image = global::ExcelPlus.Properties.Resources.chart48;
            this.btn_zncg.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_zncg.Location = new System.Drawing.Point(1, 197);
            this.btn_zncg.Name = "btn_zncg";
            this.btn_zncg.Size = new System.Drawing.Size(156, 56);
            this.btn_zncg.TabIndex = 34;
            this.btn_zncg.Text = "智能采购   ";
            this.btn_zncg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_zncg.UseVisualStyleBackColor = true;
            this.btn_zncg.Click += new System.EventHandler(this.btn_zncg_Click);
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
            this.menu1.Size = new System.Drawing.Size(159, 280);
            // 
            // 导入IToolStripMenuItem
            // 
            this.导入IToolStripMenuItem.Enabled = false;
            this.导入IToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.导入;
            this.导入IToolStripMenuItem.Name = "导入IToolStripMenuItem";
            this.导入IToolStripMenuItem.Size = new System.Drawing.Size(158, 46);
            this.导入IToolStripMenuItem.Text = "导入(&I)";
            this.导入IToolStripMenuItem.Visible = false;
            // 
            // 导出EToolStripMenuItem
            // 
            this.导出EToolStripMenuItem.Enabled = false;
            this.导出EToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.导出;
            this.导出EToolStripMenuItem.Name = "导出EToolStripMenuItem";
            this.导出EToolStripMenuItem.Size = new System.Drawing.Size(158, 46);
            this.导出EToolStripMenuItem.Text = "导出(&E)";
            // 
            // 布局LToolStripMenuItem
            // 
            this.布局LToolStripMenuItem.Enabled = false;
            this.布局LToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.布局;
            this.布局LToolStripMenuItem.Name = "布局LToolStripMenuItem";
            this.布局LToolStripMenuItem.Size = new System.Drawing.Size(158, 46);
            this.布局LToolStripMenuItem.Text = "布局(&L)";
            // 
            // 打印PToolStripMenuItem
            // 
            this.打印PToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.打印预览VToolStripMenuItem,
            this.输出图片OToolStripMenuItem});
            this.打印PToolStripMenuItem.Enabled = false;
            this.打印PToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.打印;
            this.打印PToolStripMenuItem.Name = "打印PToolStripMenuItem";
            this.打印PToolStripMenuItem.Size = new System.Drawing.Size(158, 46);
            this.打印PToolStripMenuItem.Text = "打印(&P)";
            this.打印PToolStripMenuItem.Visible = false;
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
            this.计算CToolStripMenuItem.Size = new System.Drawing.Size(158, 46);
            this.计算CToolStripMenuItem.Text = "计算(&C)";
            // 
            // 帮助HToolStripMenuItem
            // 
            this.帮助HToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.帮助;
            this.帮助HToolStripMenuItem.Name = "帮助HToolStripMenuItem";
            this.帮助HToolStripMenuItem.Size = new System.Drawing.Size(158, 46);
            this.帮助HToolStripMenuItem.Text = "帮助(&H)";
            // 
            // frm_商品库存
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1155, 679);
            this.Controls.Add(this.splitContainer2);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "frm_商品库存";
            this.Text = "frm__商品库存";
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.Panel2.PerformLayout();
            this.splitContainer4.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.menu1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private MySplitContainer splitContainer2;
        private MySplitContainer splitContainer1;
        private MySplitContainer splitContainer3;
        private ExcelPlus.UserControls.MyGrid grid1;
        private ExcelPlus.UserControls.CategoryTreeView treeView1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmb_ck;
        private MyButton btn_zncg;
        private MyButton btn_close;
        private MyButton btn_return;
        private MyPictureBox pictureBox1;
        private MyButton btn_menu1;
        private System.Windows.Forms.ContextMenuStrip menu1;
        private System.Windows.Forms.ToolStripMenuItem 导入IToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 导出EToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 布局LToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打印PToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打印预览VToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 输出图片OToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 计算CToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 帮助HToolStripMenuItem;
        private MySplitContainer splitContainer4;
    }
}
