using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FlexCell;

namespace ExcelPlus
{
    partial class frm_应收款总账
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_应收款总账));
            this.grid2 = new ExcelPlus.UserControls.MyGrid();
            this.splitContainer1 = new MySplitContainer();
            this.grid1 = new ExcelPlus.UserControls.MyGrid();
            this.splitContainer2 = new MySplitContainer();
            this.btn_menu2 = new MyButton();
            this.btn_menu1 = new MyButton();
            this.btn_next = new MyButton();
            this.btn_forward = new MyButton();
            this.btn_save = new MyButton();
            this.btn_audit = new MyButton();
            this.btn_close = new MyButton();
            this.btn_return = new MyButton();
            this.导出EToolStripMenuItem = new ToolStripMenuItem();
            this.帮助HToolStripMenuItem = new ToolStripMenuItem();
            this.导入IToolStripMenuItem = new ToolStripMenuItem();
            this.menu1 = new ContextMenuStrip(this.components);
            this.布局LToolStripMenuItem = new ToolStripMenuItem();
            this.打印PToolStripMenuItem = new ToolStripMenuItem();
            this.打印预览VToolStripMenuItem = new ToolStripMenuItem();
            this.输出图片OToolStripMenuItem = new ToolStripMenuItem();
            this.计算CToolStripMenuItem = new ToolStripMenuItem();
            this.删除单据DToolStripMenuItem = new ToolStripMenuItem();
            this.查看单据VToolStripMenuItem = new ToolStripMenuItem();
            this.反向审核KToolStripMenuItem = new ToolStripMenuItem();
            this.menu2 = new ContextMenuStrip(this.components);
            this.添加行AToolStripMenuItem = new ToolStripMenuItem();
            this.删除行RToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.menu1.SuspendLayout();
            this.menu2.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid2
            // 
            this.grid2.AllowUserResizing = ResizeEnum.Rows;
            this.grid2.BoldFixedCell = false;
            this.grid2.CheckedImage = ((Bitmap)(resources.GetObject("grid2.CheckedImage")));
            this.grid2.Cols = 13;
            this.grid2.DefaultFont = new Font("宋体", 9F);
            this.grid2.DisplayFocusRect = false;
            this.grid2.DisplayRowArrow = true;
            this.grid2.DisplayRowNumber = true;
            ((Control)this.grid2).Dock = DockStyle.Fill;
            this.grid2.DrawMode = DrawModeEnum.OwnerDraw;
            this.grid2.ExtendLastCol = true;
            this.grid2.FixedRowColStyle = FixedRowColStyleEnum.XPStyle;
            this.grid2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.grid2.GridColor = Color.FromArgb(192, 192, 192);
            ((Control)this.grid2).Location = new Point(0, 0);
            ((Control)this.grid2).Name = "grid2";
            this.grid2.OpCount = 0;
            this.grid2.OpCountSaved = 0;
            this.grid2.SelectedRows = ((List<int>)(resources.GetObject("grid2.SelectedRows")));
            this.grid2.ShowResizeTip = true;
            ((Control)this.grid2).Size = new Size(900, 311);
            ((Control)this.grid2).TabIndex = 0;
            this.grid2.UncheckedImage = ((Bitmap)(resources.GetObject("grid2.UncheckedImage")));
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.grid1);
            this.splitContainer1.Panel1.RightToLeft = RightToLeft.No;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.grid2);
            this.splitContainer1.Panel2.RightToLeft = RightToLeft.No;
            this.splitContainer1.Size = new Size(900, 629);
            this.splitContainer1.SplitterDistance = 314;
            this.splitContainer1.TabIndex = 0;
            // 
            // grid1
            // 
            this.grid1.AllowUserResizing = ResizeEnum.Rows;
            this.grid1.BoldFixedCell = false;
            this.grid1.CheckedImage = ((Bitmap)(resources.GetObject("grid1.CheckedImage")));
            this.grid1.Cols = 13;
            this.grid1.DefaultFont = new Font("宋体", 9F);
            this.grid1.DisplayFocusRect = false;
            this.grid1.DisplayRowArrow = true;
            this.grid1.DisplayRowNumber = true;
            ((Control)this.grid1).Dock = DockStyle.Fill;
            this.grid1.DrawMode = DrawModeEnum.OwnerDraw;
            this.grid1.ExtendLastCol = true;
            this.grid1.FixedRowColStyle = FixedRowColStyleEnum.XPStyle;
            this.grid1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.grid1.GridColor = Color.FromArgb(192, 192, 192);
            ((Control)this.grid1).Location = new Point(0, 0);
            ((Control)this.grid1).Name = "grid1";
            this.grid1.OpCount = 0;
            this.grid1.OpCountSaved = 0;
            this.grid1.SelectedRows = ((List<int>)(resources.GetObject("grid1.SelectedRows")));
            this.grid1.ShowResizeTip = true;
            ((Control)this.grid1).Size = new Size(900, 314);
            ((Control)this.grid1).TabIndex = 1;
            this.grid1.UncheckedImage = ((Bitmap)(resources.GetObject("grid1.UncheckedImage")));
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.FixedPanel = FixedPanel.Panel2;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer1);
            this.splitContainer2.Panel1.RightToLeft = RightToLeft.No;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.btn_menu2);
            this.splitContainer2.Panel2.Controls.Add(this.btn_menu1);
            this.splitContainer2.Panel2.Controls.Add(this.btn_next);
            this.splitContainer2.Panel2.Controls.Add(this.btn_forward);
            this.splitContainer2.Panel2.Controls.Add(this.btn_save);
            this.splitContainer2.Panel2.Controls.Add(this.btn_audit);
            this.splitContainer2.Panel2.Controls.Add(this.btn_close);
            this.splitContainer2.Panel2.Controls.Add(this.btn_return);
            this.splitContainer2.Panel2.RightToLeft = RightToLeft.No;
            this.splitContainer2.Size = new Size(1062, 629);
            this.splitContainer2.SplitterDistance = 900;
            this.splitContainer2.TabIndex = 3;
            // 
            // btn_menu2
            // 
            this.btn_menu2.BackgroundImageLayout = ImageLayout.None;
            this.btn_menu2.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_menu2.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_menu2.Image = global::ExcelPlus.Properties.Resources.更多;
            this.btn_menu2.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_menu2.Location = new Point(1, 436);
            this.btn_menu2.Name = "btn_menu2";
            this.btn_menu2.Size = new Size(156, 56);
            this.btn_menu2.TabIndex = 27;
            this.btn_menu2.Text = "更多(M)   ";
            this.btn_menu2.TextAlign = ContentAlignment.MiddleRight;
            this.btn_menu2.UseVisualStyleBackColor = true;
            this.btn_menu2.Visible = false;
            // 
            // btn_menu1
            // 
            this.btn_menu1.BackgroundImageLayout = ImageLayout.None;
            this.btn_menu1.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_menu1.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_menu1.Image = global::ExcelPlus.Properties.Resources.常规;
            this.btn_menu1.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_menu1.Location = new Point(1, 116);
            this.btn_menu1.Name = "btn_menu1";
            this.btn_menu1.Size = new Size(156, 56);
            this.btn_menu1.TabIndex = 26;
            this.btn_menu1.Text = "常规(U)   ";
            this.btn_menu1.TextAlign = ContentAlignment.MiddleRight;
            this.btn_menu1.UseVisualStyleBackColor = true;
            this.btn_menu1.Visible = false;
            // 
            // btn_next
            // 
            this.btn_next.BackgroundImageLayout = ImageLayout.None;
            this.btn_next.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_next.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_next.Image = global::ExcelPlus.Properties.Resources.后单;
            this.btn_next.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_next.Location = new Point(1, 265);
            this.btn_next.Name = "btn_next";
            this.btn_next.Size = new Size(156, 56);
            this.btn_next.TabIndex = 24;
            this.btn_next.Text = "后单(B)   ";
            this.btn_next.TextAlign = ContentAlignment.MiddleRight;
            this.btn_next.UseVisualStyleBackColor = true;
            this.btn_next.Visible = false;
            // 
            // btn_forward
            // 
            this.btn_forward.BackgroundImageLayout = ImageLayout.None;
            this.btn_forward.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_forward.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_forward.Image = global::ExcelPlus.Properties.Resources.前单;
            this.btn_forward.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_forward.Location = new Point(1, 208);
            this.btn_forward.Name = "btn_forward";
            this.btn_forward.Size = new Size(156, 56);
            this.btn_forward.TabIndex = 23;
            this.btn_forward.Text = "前单(F)   ";
            this.btn_forward.TextAlign = ContentAlignment.MiddleRight;
            this.btn_forward.UseVisualStyleBackColor = true;
            this.btn_forward.Visible = false;
            // 
            // btn_save
            // 
            this.btn_save.BackgroundImageLayout = ImageLayout.None;
            this.btn_save.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_save.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_save.Image = global::ExcelPlus.Properties.Resources.保存;
            this.btn_save.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_save.Location = new Point(1, 322);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new Size(156, 56);
            this.btn_save.TabIndex = 22;
            this.btn_save.Text = "保存(S)   ";
            this.btn_save.TextAlign = ContentAlignment.MiddleRight;
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Visible = false;
            // 
            // btn_audit
            // 
            this.btn_audit.BackgroundImageLayout = ImageLayout.None;
            this.btn_audit.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_audit.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_audit.Image = global::ExcelPlus.Properties.Resources.审核;
            this.btn_audit.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_audit.Location = new Point(1, 379);
            this.btn_audit.Name = "btn_audit";
            this.btn_audit.Size = new Size(156, 56);
            this.btn_audit.TabIndex = 19;
            this.btn_audit.Text = "审核(A)   ";
            this.btn_audit.TextAlign = ContentAlignment.MiddleRight;
            this.btn_audit.UseVisualStyleBackColor = true;
            this.btn_audit.Visible = false;
            // 
            // btn_close
            // 
            this.btn_close.BackgroundImageLayout = ImageLayout.None;
            this.btn_close.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_close.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_close.Image = global::ExcelPlus.Properties.Resources.关闭;
            this.btn_close.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_close.Location = new Point(1, 2);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new Size(156, 56);
            this.btn_close.TabIndex = 18;
            this.btn_close.Text = "关闭(Q)   ";
            this.btn_close.TextAlign = ContentAlignment.MiddleRight;
            this.btn_close.UseMnemonic = false;
            this.btn_close.UseVisualStyleBackColor = true;
            // 
            // btn_return
            // 
            this.btn_return.BackgroundImageLayout = ImageLayout.None;
            this.btn_return.DialogResult = DialogResult.Cancel;
            this.btn_return.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_return.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_return.Image = global::ExcelPlus.Properties.Resources.返回;
            this.btn_return.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_return.Location = new Point(1, 59);
            this.btn_return.Name = "btn_return";
            this.btn_return.Size = new Size(156, 56);
            this.btn_return.TabIndex = 11;
            this.btn_return.Text = "返回(R)   ";
            this.btn_return.TextAlign = ContentAlignment.MiddleRight;
            this.btn_return.UseVisualStyleBackColor = true;
            // 
            // 导出EToolStripMenuItem
            // 
            this.导出EToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.导出;
            this.导出EToolStripMenuItem.Name = "导出EToolStripMenuItem";
            this.导出EToolStripMenuItem.Size = new Size(158, 46);
            this.导出EToolStripMenuItem.Text = "导出(&E)";
            // 
            // 帮助HToolStripMenuItem
            // 
            this.帮助HToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.帮助;
            this.帮助HToolStripMenuItem.Name = "帮助HToolStripMenuItem";
            this.帮助HToolStripMenuItem.Size = new Size(158, 46);
            this.帮助HToolStripMenuItem.Text = "帮助(&H)";
            // 
            // 导入IToolStripMenuItem
            // 
            this.导入IToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.导入;
            this.导入IToolStripMenuItem.Name = "导入IToolStripMenuItem";
            this.导入IToolStripMenuItem.Size = new Size(158, 46);
            this.导入IToolStripMenuItem.Text = "导入(&I)";
            this.导入IToolStripMenuItem.Visible = false;
            // 
            // menu1
            // 
            this.menu1.Font = new Font("微软雅黑", 12F);
            this.menu1.ImageScalingSize = new Size(40, 40);
            this.menu1.Items.AddRange(new ToolStripItem[] {
            this.导入IToolStripMenuItem,
            this.导出EToolStripMenuItem,
            this.布局LToolStripMenuItem,
            this.打印PToolStripMenuItem,
            this.计算CToolStripMenuItem,
            this.帮助HToolStripMenuItem});
            this.menu1.Name = "contextMenuStrip2";
            this.menu1.Size = new Size(159, 280);
            // 
            // 布局LToolStripMenuItem
            // 
            this.布局LToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.布局;
            this.布局LToolStripMenuItem.Name = "布局LToolStripMenuItem";
            this.布局LToolStripMenuItem.Size = new Size(158, 46);
            this.布局LToolStripMenuItem.Text = "布局(&L)";
            // 
            // 打印PToolStripMenuItem
            // 
            this.打印PToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.打印预览VToolStripMenuItem,
            this.输出图片OToolStripMenuItem});
            this.打印PToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.打印;
            this.打印PToolStripMenuItem.Name = "打印PToolStripMenuItem";
            this.打印PToolStripMenuItem.Size = new Size(158, 46);
            this.打印PToolStripMenuItem.Text = "打印(&P)";
            // 
            // 打印预览VToolStripMenuItem
            // 
            this.打印预览VToolStripMenuItem.Name = "打印预览VToolStripMenuItem";
            this.打印预览VToolStripMenuItem.Size = new Size(167, 26);
            this.打印预览VToolStripMenuItem.Text = "打印预览(&V)";
            // 
            // 输出图片OToolStripMenuItem
            // 
            this.输出图片OToolStripMenuItem.Name = "输出图片OToolStripMenuItem";
            this.输出图片OToolStripMenuItem.Size = new Size(167, 26);
            this.输出图片OToolStripMenuItem.Text = "输出图片(&O)";
            // 
            // 计算CToolStripMenuItem
            // 
            this.计算CToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.计算;
            this.计算CToolStripMenuItem.Name = "计算CToolStripMenuItem";
            this.计算CToolStripMenuItem.Size = new Size(158, 46);
            this.计算CToolStripMenuItem.Text = "计算(&C)";
            // 
            // 删除单据DToolStripMenuItem
            // 
            this.删除单据DToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.删除单据;
            this.删除单据DToolStripMenuItem.Name = "删除单据DToolStripMenuItem";
            this.删除单据DToolStripMenuItem.Size = new Size(190, 46);
            this.删除单据DToolStripMenuItem.Text = "删除单据(&D)";
            // 
            // 查看单据VToolStripMenuItem
            // 
            this.查看单据VToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.查看单据;
            this.查看单据VToolStripMenuItem.Name = "查看单据VToolStripMenuItem";
            this.查看单据VToolStripMenuItem.Size = new Size(190, 46);
            this.查看单据VToolStripMenuItem.Text = "查看单据(&V)";
            // 
            // 反向审核KToolStripMenuItem
            // 
            this.反向审核KToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.反向审核;
            this.反向审核KToolStripMenuItem.Name = "反向审核KToolStripMenuItem";
            this.反向审核KToolStripMenuItem.Size = new Size(190, 46);
            this.反向审核KToolStripMenuItem.Text = "反向审核(&K)";
            // 
            // menu2
            // 
            this.menu2.Font = new Font("微软雅黑", 12F);
            this.menu2.ImageScalingSize = new Size(40, 40);
            this.menu2.Items.AddRange(new ToolStripItem[] {
            this.添加行AToolStripMenuItem,
            this.删除行RToolStripMenuItem,
            this.toolStripMenuItem1,
            this.反向审核KToolStripMenuItem,
            this.查看单据VToolStripMenuItem,
            this.删除单据DToolStripMenuItem});
            this.menu2.Name = "contextMenuStrip1";
            this.menu2.Size = new Size(191, 262);
            // 
            // 添加行AToolStripMenuItem
            // 
            this.添加行AToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.添加行;
            this.添加行AToolStripMenuItem.Name = "添加行AToolStripMenuItem";
            this.添加行AToolStripMenuItem.Size = new Size(190, 46);
            this.添加行AToolStripMenuItem.Text = "添加行(&A)";
            // 
            // 删除行RToolStripMenuItem
            // 
            this.删除行RToolStripMenuItem.Image = global::ExcelPlus.Properties.Resources.删除行;
            this.删除行RToolStripMenuItem.Name = "删除行RToolStripMenuItem";
            this.删除行RToolStripMenuItem.Size = new Size(190, 46);
            this.删除行RToolStripMenuItem.Text = "删除行(&R)";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(187, 6);
            // 
            // frm_应收款总账
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1062, 629);
            this.Controls.Add(this.splitContainer2);
            this.Name = "frm_应收款总账";
            this.Text = "frm_应收款总账";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.menu1.ResumeLayout(false);
            this.menu2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private ExcelPlus.UserControls.MyGrid grid2;
        private MySplitContainer splitContainer1;
        private MySplitContainer splitContainer2;
        private MyButton btn_forward;
        private MyButton btn_close;
        private MyButton btn_return;
        private ToolStripMenuItem 导出EToolStripMenuItem;
        private ToolStripMenuItem 帮助HToolStripMenuItem;
        private ToolStripMenuItem 导入IToolStripMenuItem;
        private ContextMenuStrip menu1;
        private ToolStripMenuItem 布局LToolStripMenuItem;
        private ToolStripMenuItem 打印PToolStripMenuItem;
        private ToolStripMenuItem 打印预览VToolStripMenuItem;
        private ToolStripMenuItem 输出图片OToolStripMenuItem;
        private ToolStripMenuItem 计算CToolStripMenuItem;
        private ToolStripMenuItem 删除单据DToolStripMenuItem;
        private ToolStripMenuItem 查看单据VToolStripMenuItem;
        private ToolStripMenuItem 反向审核KToolStripMenuItem;
        private ContextMenuStrip menu2;
        private ToolStripMenuItem 添加行AToolStripMenuItem;
        private ToolStripMenuItem 删除行RToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ExcelPlus.UserControls.MyGrid grid1;
        private MyButton btn_menu2;
        private MyButton btn_menu1;
        private MyButton btn_next;
        private MyButton btn_save;
        private MyButton btn_audit;
    }
}
