/*
 * Paints a static, ruled form onto a custom WinForms control: a blue title band, then four
 * sections of product field labels in a two-column grid with light-blue label cells.
 * OnCreateControl sets the drawing area (xRect) and the left edge of the right column (xCenter)
 * from the client size when the control is created. OnPaint then moves a vertical cursor y down
 * from the top, drawing each heading, divider line and label row in turn. The cursor, the current
 * section's row count and one StringFormat are fields shared by all paint steps, so each step
 * depends on the values the step before it left behind.
 */
using System;
using System.Drawing;

namespace ExcelPlus
{
    /// <summary>
    /// The control paints labels and grid lines only and adds no child controls of its own.
    /// </summary>
    internal class StylePanel : System.Windows.Forms.Control
    {
        private System.Drawing.SolidBrush redBrush = null;
        private System.Drawing.SolidBrush lineBrush = null;
        private System.Drawing.SolidBrush stringBrush = null;
        private System.Drawing.SolidBrush bgBrush = null;
        private System.Drawing.Font titleFont = null;
        /// <summary>
        /// Left margin of the drawing area, and also the x of the left label column and the left
        /// outer border.
        /// </summary>
        private int xOffset;
        private int yOffset;
        private int xWidth;
        /// <summary>
        /// Every heading and label in OnPaint uses this and changes it along the way: headings use
        /// Near (left) alignment, labels use Far (right), and the vertical alignment is set to
        /// Center for the image cell only, then put back to Far.
        /// </summary>
        private System.Drawing.StringFormat sformat;
        /// <summary>
        /// Drawing area set in OnCreateControl: left 18, top 8, width is client width minus 36 and
        /// height is client height minus 8, so Right is client width minus 18 and Bottom equals the
        /// client height.
        /// </summary>
        private System.Drawing.Rectangle xRect;
        /// <summary>
        /// x and y are the paint cursor; y moves down one row height after each heading and row,
        /// and is reset at the start of every paint.
        /// </summary>
        private int x;
        private int y;

        /// <summary>
        /// Left edge of the right-hand column, 55% of the way across xRect.
        /// </summary>
        private int xCenter = 0;
        /// <summary>
        /// Height of every heading and label row; each section's row count is multiplied by it to
        /// size the column dividers.
        /// </summary>
        private int lineHeight = 23;
        /// <summary>
        /// Height of the title band, and also the amount y moves to get below it; the side borders
        /// start at this y.
        /// </summary>
        private int titleHeight = 30;
        /// <summary>
        /// Width of each label cell in both columns; column dividers are drawn at xOffset +
        /// itemWidth and xCenter + itemWidth.
        /// </summary>
        private int itemWidth = 88;
        /// <summary>
        /// Added to the height of every label rectangle in OnPaint; at 0 the rectangle is exactly
        /// one row tall.
        /// </summary>
        private int mx = 0;
        /// <summary>
        /// Number of label rows in the section being drawn. It is set before each section so that
        /// section's three column dividers end exactly at its last row.
        /// </summary>
        private int fact = 0;

        public StylePanel()
        {
            // Together these styles make the control do all its painting in OnPaint into an
            // off-screen buffer, with no separate background erase that could flicker, and allow a
            // transparent BackColor.
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);

            // Bold 12-point font used only for the title text; the section headings and labels use
            // the control's own Font.
            this.titleFont = new System.Drawing.Font("宋体", 12, System.Drawing.FontStyle.Bold);
            this.xOffset = 18;
            this.yOffset = 8;

            this.sformat = new System.Drawing.StringFormat();

            // Starts as bottom-right alignment. OnPaint changes the horizontal part for each
            // element but leaves both parts at Far when it finishes, so every paint begins from
            // the same state.
            this.sformat.LineAlignment = System.Drawing.StringAlignment.Far;
            this.sformat.Alignment = System.Drawing.StringAlignment.Far;
        }

        protected override void OnCreateControl()
        {
            // The handler is empty, so a later resize does not recompute xRect or xCenter; the
            // grid keeps the geometry measured here.
            this.SizeChanged += new System.EventHandler(this.StylePanel_SizeChanged);
            // Example: a 636 by 500 client area gives xRect = (18, 8, 600, 492), with Right at 618
            // and Bottom at 500.
            this.xRect = new Rectangle(this.xOffset, this.yOffset, this.ClientRectangle.Width - 2 * this.xOffset, this.ClientRectangle.Height - this.yOffset);
            // With that 600-pixel width, xCenter = 18 + 330 = 348, so the right column starts a
            // little past the middle.
            this.xCenter = this.xRect.Left + (int)((this.xRect.Width) * 0.55);
            // Requests a repaint so the first OnPaint uses the geometry just computed.
            this.Invalidate();
            base.OnCreateControl();
        }

        private void StylePanel_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Draws from top to bottom by moving y. Each section follows the same pattern: set fact to
        /// its row count, draw the heading left-aligned in one row, rule a line under it, draw the
        /// column dividers for fact rows, then draw each row's shaded label cells and bottom line.
        /// With the default sizes the content ends 452 pixels down (8 + 30 + 4 heading rows + 14
        /// label rows, each 23 high), whatever the control's height.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // 画竖线
            this.x = this.xOffset;
            // y has to be reset here because it is a field that still holds the end position from
            // the previous paint.
            this.y = this.yOffset;
            // The outer side borders start at titleHeight (30), inside the title band. The band is
            // filled after them and covers their top 8 pixels, so they appear to start under the
            // band.
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.x, this.titleHeight), new System.Drawing.Point(this.x, this.xRect.Bottom));
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xRect.Right, this.titleHeight), new System.Drawing.Point(this.xRect.Right, this.xRect.Bottom));

            // Title band from y 8 to 38, across the full drawing width.
            e.Graphics.FillRectangle(System.Drawing.Brushes.SteelBlue, this.xOffset, this.y, this.xRect.Width, this.titleHeight);
            // White title text ("items marked * below are required"), drawn in the title font 10
            // pixels into the band with the default top-left layout instead of sformat.
            e.Graphics.DrawString("以下项目带*的为必填项", this.titleFont, System.Drawing.Brushes.White, this.x, this.y + 10);
            
            // 第一部分
            this.y += this.titleHeight;
            // The first section has four label rows, so its dividers run 4 × 23 = 92 pixels down
            // from the line under the heading.
            this.fact = 4;
            // Headings are left-aligned. LineAlignment is still Far, so each heading sits at the
            // bottom of its row, just above the rule.
            this.sformat.Alignment = StringAlignment.Near;
            // 绘制字体
            e.Graphics.DrawString("基础项目", this.Font, System.Drawing.Brushes.OliveDrab, new Rectangle(this.x, this.y, this.itemWidth, this.lineHeight), this.sformat);
            // Moves y below the heading; with the defaults y goes from 38 to 61 here.
            this.y += this.lineHeight;
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset, this.y), new System.Drawing.Point(this.xRect.Right, this.y)); 
            
            // 画右对齐的小字
            this.sformat.Alignment = StringAlignment.Far;
            // Three vertical dividers: the right edge of the left label cell, the left edge of the
            // right column and the right edge of the right label cell. The value areas between
            // them are left unshaded.
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset + this.itemWidth, this.y), new System.Drawing.Point(this.xOffset + this.itemWidth, this.fact * this.lineHeight + this.y));
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xCenter, this.y), new System.Drawing.Point(this.xCenter, this.fact * this.lineHeight + this.y));
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xCenter + this.itemWidth, this.y), new System.Drawing.Point(this.xCenter + this.itemWidth, this.fact * this.lineHeight + this.y));

            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset, this.y), new System.Drawing.Point(this.xRect.Right, this.y));
            
            // 左列画线
            e.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, this.xOffset + 1, this.y + 1, this.itemWidth - 1, lineHeight - 1);
            // The fill before this is inset one pixel from the top and left and is one pixel
            // smaller, so the grid lines around it stay visible. The label is then drawn right-
            // and bottom-aligned in the cell.
            e.Graphics.DrawString("品名：", this.Font, System.Drawing.Brushes.Black, new Rectangle(this.x, this.y, this.itemWidth, lineHeight + this.mx), this.sformat);
            // The right column repeats the same cell at xCenter instead of xOffset.
            e.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, this.xCenter + 1, this.y + 1, this.itemWidth - 1, lineHeight - 1);
            e.Graphics.DrawString("商品条码：", this.Font, System.Drawing.Brushes.Black, new Rectangle(this.xCenter, this.y, this.itemWidth, lineHeight + this.mx), this.sformat);
            // Rules the bottom of the row across the full width before y moves, so the next row's
            // fill starts just below this line.
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset, this.y + lineHeight), new System.Drawing.Point(this.xRect.Right, this.y + lineHeight));
            this.y += lineHeight;

            e.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, this.xOffset + 1, this.y + 1, this.itemWidth - 1, lineHeight - 1);
            e.Graphics.DrawString("规格型号：", this.Font, System.Drawing.Brushes.Black, new Rectangle(this.x, this.y, this.itemWidth, lineHeight + this.mx), this.sformat);
            e.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, this.xCenter + 1, this.y + 1, this.itemWidth - 1, lineHeight - 1);
            e.Graphics.DrawString("商品分类：", this.Font, System.Drawing.Brushes.Black, new Rectangle(this.xCenter, this.y, this.itemWidth, lineHeight + this.mx), this.sformat);
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset, this.y + lineHeight), new System.Drawing.Point(this.xRect.Right, this.y + lineHeight));
            this.y += lineHeight;

            e.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, this.xOffset + 1, this.y + 1, this.itemWidth - 1, lineHeight - 1);
            e.Graphics.DrawString("品牌：", this.Font, System.Drawing.Brushes.Black, new Rectangle(this.x, this.y, this.itemWidth, lineHeight + this.mx), this.sformat);
            e.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, this.xCenter + 1, this.y + 1, this.itemWidth - 1, lineHeight - 1);
            e.Graphics.DrawString("拼音编码：", this.Font, System.Drawing.Brushes.Black, new Rectangle(this.xCenter, this.y, this.itemWidth, lineHeight + this.mx), this.sformat);
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset, this.y + lineHeight), new System.Drawing.Point(this.xRect.Right, this.y + lineHeight));
            this.y += lineHeight;

            e.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, this.xOffset + 1, this.y + 1, this.itemWidth - 1, lineHeight - 1);
            e.Graphics.DrawString("单位：", this.Font, System.Drawing.Brushes.Black, new Rectangle(this.x, this.y, this.itemWidth, lineHeight + this.mx), this.sformat);
            e.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, this.xCenter + 1, this.y + 1, this.itemWidth - 1, lineHeight - 1);
            e.Graphics.DrawString("供应商：", this.Font, System.Drawing.Brushes.Black, new Rectangle(this.xCenter, this.y, this.itemWidth, lineHeight + this.mx), this.sformat);
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset, this.y + lineHeight), new System.Drawing.Point(this.xRect.Right, this.y + lineHeight));
            this.y += lineHeight;

            // 第二部分
            this.fact = 4;
            // Second section: four price-related rows with the same layout and row count as the
            // first, so fact stays 4.
            this.sformat.Alignment = StringAlignment.Near;
            // 绘制字体
            e.Graphics.DrawString("参考价格", this.Font, System.Drawing.Brushes.OliveDrab, new Rectangle(this.x, this.y, this.itemWidth, this.lineHeight), this.sformat);
            this.y += this.lineHeight;
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset, this.y), new System.Drawing.Point(this.xRect.Right, this.y));
            
            // 画右对齐的小字
            this.sformat.Alignment = StringAlignment.Far;
            // These dividers start at y 176 with the defaults and, like the first section's, reach
            // 92 pixels down.
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset + this.itemWidth, this.y), new System.Drawing.Point(this.xOffset + this.itemWidth, this.fact * this.lineHeight + this.y));
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xCenter, this.y), new System.Drawing.Point(this.xCenter, this.fact * this.lineHeight + this.y));
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xCenter + this.itemWidth, this.y), new System.Drawing.Point(this.xCenter + this.itemWidth, this.fact * this.lineHeight + this.y));

            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset, this.y), new System.Drawing.Point(this.xRect.Right, this.y));
            
            // 左列画线
            e.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, this.xOffset + 1, this.y + 1, this.itemWidth - 1, lineHeight - 1);
            e.Graphics.DrawString("进价：", this.Font, System.Drawing.Brushes.Black, new Rectangle(this.x, this.y, this.itemWidth, lineHeight + this.mx), this.sformat);
            e.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, this.xCenter + 1, this.y + 1, this.itemWidth - 1, lineHeight - 1);
            e.Graphics.DrawString("特价商品：", this.Font, System.Drawing.Brushes.Black, new Rectangle(this.xCenter, this.y, this.itemWidth, lineHeight + this.mx), this.sformat);
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset, this.y + lineHeight), new System.Drawing.Point(this.xRect.Right, this.y + lineHeight));
            this.y += lineHeight;

            e.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, this.xOffset + 1, this.y + 1, this.itemWidth - 1, lineHeight - 1);
            e.Graphics.DrawString("售价：", this.Font, System.Drawing.Brushes.Black, new Rectangle(this.x, this.y, this.itemWidth, lineHeight + this.mx), this.sformat);
            e.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, this.xCenter + 1, this.y + 1, this.itemWidth - 1, lineHeight - 1);
            e.Graphics.DrawString("所需积分：", this.Font, System.Drawing.Brushes.Black, new Rectangle(this.xCenter, this.y, this.itemWidth, lineHeight + this.mx), this.sformat);
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset, this.y + lineHeight), new System.Drawing.Point(this.xRect.Right, this.y + lineHeight));
            this.y += lineHeight;

            e.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, this.xOffset + 1, this.y + 1, this.itemWidth - 1, lineHeight - 1);
            e.Graphics.DrawString("参与打折：", this.Font, System.Drawing.Brushes.Black, new Rectangle(this.x, this.y, this.itemWidth, lineHeight + this.mx), this.sformat);
            e.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, this.xCenter + 1, this.y + 1, this.itemWidth - 1, lineHeight - 1);
            e.Graphics.DrawString("最高进价：", this.Font, System.Drawing.Brushes.Black, new Rectangle(this.xCenter, this.y, this.itemWidth, lineHeight + this.mx), this.sformat);
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset, this.y + lineHeight), new System.Drawing.Point(this.xRect.Right, this.y + lineHeight));
            this.y += lineHeight;

            e.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, this.xOffset + 1, this.y + 1, this.itemWidth - 1, lineHeight - 1);
            e.Graphics.DrawString("参与积分：", this.Font, System.Drawing.Brushes.Black, new Rectangle(this.x, this.y, this.itemWidth, lineHeight + this.mx), this.sformat);
            e.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, this.xCenter + 1, this.y + 1, this.itemWidth - 1, lineHeight - 1);
            e.Graphics.DrawString("最低售价：", this.Font, System.Drawing.Brushes.Black, new Rectangle(this.xCenter, this.y, this.itemWidth, lineHeight + this.mx), this.sformat);
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset, this.y + lineHeight), new System.Drawing.Point(this.xRect.Right, this.y + lineHeight));
            // With the defaults y is now 268, where the stock section heading starts.
            this.y += lineHeight;

            // 第三部分
            this.fact = 1;
            // The third section has one row (lower and upper stock limits), so fact is 1 and the
            // dividers are only 23 pixels long.
            this.sformat.Alignment = StringAlignment.Near;
            // 绘制字体
            e.Graphics.DrawString("库存量项目", this.Font, System.Drawing.Brushes.OliveDrab, new Rectangle(this.x, this.y, this.itemWidth, this.lineHeight), this.sformat);
            this.y += this.lineHeight;
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset, this.y), new System.Drawing.Point(this.xRect.Right, this.y));
            
            // 画右对齐的小字
            this.sformat.Alignment = StringAlignment.Far;
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset + this.itemWidth, this.y), new System.Drawing.Point(this.xOffset + this.itemWidth, this.fact * this.lineHeight + this.y));
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xCenter, this.y), new System.Drawing.Point(this.xCenter, this.fact * this.lineHeight + this.y));
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xCenter + this.itemWidth, this.y), new System.Drawing.Point(this.xCenter + this.itemWidth, this.fact * this.lineHeight + this.y));

            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset, this.y), new System.Drawing.Point(this.xRect.Right, this.y));
            
            // 左列画线
            e.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, this.xOffset + 1, this.y + 1, this.itemWidth - 1, lineHeight - 1);
            e.Graphics.DrawString("库存下限：", this.Font, System.Drawing.Brushes.Black, new Rectangle(this.x, this.y, this.itemWidth, lineHeight + this.mx), this.sformat);
            e.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, this.xCenter + 1, this.y + 1, this.itemWidth - 1, lineHeight - 1);
            e.Graphics.DrawString("库存上限：", this.Font, System.Drawing.Brushes.Black, new Rectangle(this.xCenter, this.y, this.itemWidth, lineHeight + this.mx), this.sformat);
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset, this.y + lineHeight), new System.Drawing.Point(this.xRect.Right, this.y + lineHeight));
            // With the defaults y ends at 314 after this single row.
            this.y += lineHeight;

            // 第四部分
            this.fact = 5;
            // The fourth section has five rows; instead of five separate cells, the right column
            // holds one cell spanning all five.
            this.sformat.Alignment = StringAlignment.Near;
            // 绘制字体
            e.Graphics.DrawString("其他项目", this.Font, System.Drawing.Brushes.OliveDrab, new Rectangle(this.x, this.y, this.itemWidth, this.lineHeight), this.sformat);
            this.y += this.lineHeight;
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset, this.y), new System.Drawing.Point(this.xRect.Right, this.y));

            // 画右对齐的小字
            this.sformat.Alignment = StringAlignment.Far;
            // These dividers run the full 5 × 23 = 115 pixels and form the left and right edges of
            // the tall right-hand cell.
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset + this.itemWidth, this.y), new System.Drawing.Point(this.xOffset + this.itemWidth, this.fact * this.lineHeight + this.y));
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xCenter, this.y), new System.Drawing.Point(this.xCenter, this.fact * this.lineHeight + this.y));
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xCenter + this.itemWidth, this.y), new System.Drawing.Point(this.xCenter + this.itemWidth, this.fact * this.lineHeight + this.y));

            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset, this.y), new System.Drawing.Point(this.xRect.Right, this.y));
            
            // 左列画线
            this.sformat.LineAlignment = StringAlignment.Center;
            // The image label cell is five rows tall and is filled once. Vertical centering is
            // turned on just before it so the label sits in the middle of the cell, not at the
            // bottom.
            e.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, this.xCenter + 1, this.y + 1, this.itemWidth - 1, lineHeight * 5);
            // Alignment is still Far, so the label is right-aligned at the middle height of the
            // tall cell.
            e.Graphics.DrawString("商品图片：", this.Font, System.Drawing.Brushes.Black, new Rectangle(this.xCenter + 1, this.y + 1, this.itemWidth - 1, lineHeight * 5), this.sformat);
            
            // LineAlignment has to go back to Far before the remaining labels. Otherwise they, and
            // the next paint's headings, would be vertically centered.
            this.sformat.LineAlignment = StringAlignment.Far;
            e.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, this.xOffset + 1, this.y + 1, this.itemWidth - 1, lineHeight - 1);
            e.Graphics.DrawString("拆箱后商品：", this.Font, System.Drawing.Brushes.Black, new Rectangle(this.x, this.y, this.itemWidth, lineHeight + this.mx), this.sformat);
            // These row lines stop at xCenter so they do not cut through the tall image cell on
            // the right.
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset, this.y + lineHeight), new System.Drawing.Point(this.xCenter, this.y + lineHeight));
            this.y += lineHeight;

            e.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, this.xOffset + 1, this.y + 1, this.itemWidth - 1, lineHeight - 1);
            e.Graphics.DrawString("包装数量：", this.Font, System.Drawing.Brushes.Black, new Rectangle(this.x, this.y, this.itemWidth, lineHeight + this.mx), this.sformat);
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset, this.y + lineHeight), new System.Drawing.Point(this.xCenter, this.y + lineHeight));
            this.y += lineHeight;

            e.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, this.xOffset + 1, this.y + 1, this.itemWidth - 1, lineHeight - 1);
            e.Graphics.DrawString("停止采购：", this.Font, System.Drawing.Brushes.Black, new Rectangle(this.x, this.y, this.itemWidth, lineHeight + this.mx), this.sformat);
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset, this.y + lineHeight), new System.Drawing.Point(this.xCenter, this.y + lineHeight));
            this.y += lineHeight;

            e.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, this.xOffset + 1, this.y + 1, this.itemWidth - 1, lineHeight - 1);
            e.Graphics.DrawString("停止销售：", this.Font, System.Drawing.Brushes.Black, new Rectangle(this.x, this.y, this.itemWidth, lineHeight + this.mx), this.sformat);
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset, this.y + lineHeight), new System.Drawing.Point(this.xCenter, this.y + lineHeight));
            this.y += lineHeight;

            e.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, this.xOffset + 1, this.y + 1, this.itemWidth - 1, lineHeight - 1);
            e.Graphics.DrawString("备注：", this.Font, System.Drawing.Brushes.Black, new Rectangle(this.x, this.y, this.itemWidth, lineHeight + this.mx), this.sformat);
            // The last row's line runs the full width again, which closes the bottom of the image
            // cell.
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset, this.y + lineHeight), new System.Drawing.Point(this.xRect.Right, this.y + lineHeight));
            this.y += lineHeight;
            // Final rule one pixel above the client bottom, where the side borders end; any space
            // between the last row and this line is left blank.
            e.Graphics.DrawLine(System.Drawing.Pens.OliveDrab, new System.Drawing.Point(this.xOffset, this.xRect.Bottom - 1), new System.Drawing.Point(this.xRect.Right, this.xRect.Bottom - 1));
            
            // Called last so Paint event handlers draw on top of the layout.
            base.OnPaint(e);
        }
    }
}
