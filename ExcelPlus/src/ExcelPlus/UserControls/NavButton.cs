using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace ExcelPlus.UserControls
{
	/// <summary>
	/// 带图片和文本的导航按钮控件。
	/// </summary>
	public class NavButton : System.Windows.Forms.Control
	{
		//状态：0-默认，1-按下，2－鼠标进入和在控件上移动
		private int buttonState;

		//按钮控件上显示的图片，用户不用设置，在编程设置的就是 new 图片
		private System.Drawing.Image img;
		//图片绘制边界，文本绘制边界
		private System.Drawing.Rectangle imgBound;
		private System.Drawing.Rectangle imgBound2;
		private System.Drawing.Rectangle txtBound;
		private System.Drawing.Rectangle txtBound2;

		private int buttonWidth;
		private int buttonHeight;
		private int imgLeft;
		private int imgWidth;
		private int imgRight;
		private int txtRight;

		private int imgTop;
		private int imgHeight;

		private int txtTop;
		private int txtHeight;
		private int txtWidth;


		//普通状态下的按钮字体
		private Font buttonFont;
		//粗体字体
		private Font buttonFontBold;
		//图片属性（灰度颜色矩阵）
		private ImageAttributes imgAttr;
		//颜色矩阵数组
		private float[][] floatColorMatrix = new float[6][]{
														new float[5]{0.299f,0.299f,0.299f,0,    0},
														new float[5]{0.587f,0.587f,0.587f,0,    0},
														new float[5]{0.114f,0.114f,0.114f,0,    0},
														new float[5]{0,     0,     1,     0,    0},
														new float[5]{0,     0,     0,     1,    0},
														new float[6]{0,     0,     0,     0,    0,   1}
																											};
		//颜色矩阵
		private ColorMatrix colorMatrix;
		//鼠标移入时控制按钮控件的绘制区域
		private Region region;

		//用于记录鼠标移动次数
		private int mouseMoveCount;

		/// <summary>
		/// 重载 Text 属性
		/// </summary>
		override public string Text
		{
			get {return base.Text;}
			set {base.Text = value;}
		}
		/// <summary>
		/// 图像描述
		/// </summary>
		public Image Image
		{
			set{img = value;}
			get{return img;}
		}
		/// <summary>
		/// 按钮状态
		/// </summary>
		public int ButtonState
		{
			set{buttonState = value;}
			get{return buttonState;}
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		public NavButton()
		{
			imgAttr = new ImageAttributes();
			colorMatrix = new ColorMatrix(floatColorMatrix);
			imgAttr.SetColorMatrix(colorMatrix,
						ColorMatrixFlag.Default,
								ColorAdjustType.Default);

			buttonFont     = new System.Drawing.Font("宋体", 12,  FontStyle.Regular);
			buttonFontBold = new System.Drawing.Font("宋体", 12,  FontStyle.Bold);

			buttonWidth       = 175;
			buttonHeight      = 54;
			imgLeft           = 5;
			imgWidth          = 48;
			imgHeight         = 48;
			imgRight          = 12;
			txtRight          = 12;

			// Width left for the caption after the image and both gaps: 175 - 5 - 48 - 12 - 12 =
			// 98 pixels.
			txtWidth          = buttonWidth - imgLeft - imgWidth - imgRight - txtRight;
			// Centres the image vertically: (54 - 48) / 2 = 3, so the image sits 3 pixels from the
			// top.
			imgTop            = (buttonHeight - imgHeight)/2;
			txtHeight         = 20;
			// Centres the caption the same way: (54 - 20) / 2 = 17.
			txtTop            = (buttonHeight - txtHeight)/2;
			//构造图片和文本绘制范围
			imgBound  = new Rectangle(imgLeft,imgTop,imgWidth,imgHeight);
			// The caption starts after the image and its right gap: 5 + 48 + 12 = 65.
			txtBound  = new Rectangle(imgLeft+imgWidth+imgRight,txtTop,txtWidth,txtHeight);
			imgBound2 = imgBound;
			txtBound2 = txtBound;
			//偏移图片和文本绘制范围
			imgBound2.Offset(0,0);
			// Offsetting by zero leaves the second pair of bounds equal to the first, so every
			// state draws the image and caption in the same place.
			txtBound2.Offset(0,0);

			// This rectangle is shrunk by 4 on each side below, so the Xor that follows leaves
			// only a 4-pixel ring around the edge.
			Rectangle outerBounds  = new Rectangle(1,1,buttonWidth,buttonHeight);
			//内框
			outerBounds.Inflate(-4,-4);
			//外框
			Rectangle innerBounds = new Rectangle(1,1,buttonWidth,buttonHeight);
			//获取布尔区（大矩形减去小矩形）
			region = new Region(innerBounds);
			//异域：结果为矩形的几何交集或并集（但不是二者）。
			//  A Xor B = AB'+A'B
			region.Xor(outerBounds);

			//双缓冲技术，提高性能
			this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer,true);
		}

		/// <summary>
		/// 当鼠标离开控件时触发
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseLeave(EventArgs e)
		{
			if(buttonState == 2)
			{
				//更改状态为默认 
				buttonState = 0;
				//产生重绘事件
				this.Invalidate(region);
				// Only the ring and the caption change between the default and hover states, so
				// those two areas are repainted instead of the whole control.
				this.Invalidate(txtBound);

				//设置鼠标移动次数为0
				mouseMoveCount = 0;
			}

			//调用基类的 OnMouseLeave，使别的注册该事件的其他对象和调用者都可以得到响应
			base.OnMouseLeave(e);
		}

		/// <summary>
		/// 鼠标移入时触发
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseEnter(EventArgs e)
		{
			// A selected tile is in state 1, so it keeps its selected look while the pointer
			// passes over it.
			if(buttonState == 0)
			{
				//更改状态为鼠标移动
				buttonState = 2;
				//产生重绘事件
				this.Invalidate(region);
				this.Invalidate(txtBound);
			}


			//调用基类的 OnMouseEnter，使别的注册该事件的其他对象和调用者都可以得到响应
			base.OnMouseEnter(e);
		}

		/// <summary>
		/// 鼠标单击时触发
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			// Repeated clicks on a tile that is already selected do nothing. Otherwise the parent
			// is told and can redraw its tiles. The cast expects the parent to be a ButtonPanel.
			if(buttonState != 1)
			{
				//更改状态为点击
				buttonState = 1;
				//产生重绘事件
				this.Invalidate();
				(this.Parent as ButtonPanel).DrawButton(this);
			}


			//调用基类的 OnMouseClick，使别的注册该事件的其他对象和调用者都可以得到响应
			base.OnMouseClick(e);
		}

		/// <summary>
		/// 鼠标移动时触发
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			//鼠标移动量+1
			mouseMoveCount++;

			//调用基类的 OnMouseMove，使别的注册该事件的其他对象和调用者都可以得到响应
			base.OnMouseMove(e);
		}

		/// <summary>
		/// 重绘函数
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			switch(this.buttonState)
			{
				case 0:
					//绘制按钮控件上的图片和文本
					if(img!=null)
					{
						//图片（直接绘制）
						e.Graphics.DrawImage(img,imgBound);
					}
					//文本
					e.Graphics.DrawString(this.Text,buttonFont,Brushes.White,txtBound);
					break;

				case 1:
					// The fill is one pixel short on the right and bottom because the rectangle is
					// sized Width-1 by Height-1.
					e.Graphics.FillRectangle(Theme.SelectedBgBrush,new Rectangle(0,0,this.Width-1,this.Height-1));

					//绘制图片
					if(img!=null)
					{
						e.Graphics.DrawImage(img,imgBound2);
					}

					e.Graphics.DrawString(this.Text,buttonFont,Brushes.Chartreuse,txtBound2);
					break;

				case 2:
					if(img!=null)
					{
						// The image is drawn only until the second move event. Later hover
						// repaints that reach the image area leave it out.
						if(mouseMoveCount < 2)
						{
							//绘制彩色图片
							e.Graphics.DrawImage(this.img,imgBound2);
						}
					}

					e.Graphics.DrawString(this.Text,buttonFont,Brushes.Chartreuse,txtBound2);
					// The outline is drawn last, so it sits on top of the caption and image.
					e.Graphics.DrawRectangle(Pens.Beige,new Rectangle(1,1,this.Width-3,this.Height-3));
					break;

			}

			//调用基类的 OnPaint，使别的注册该方法的其他对象或者调用者都可以得到响应，进入重绘事件
			base.OnPaint(e);
		}
	}
}
