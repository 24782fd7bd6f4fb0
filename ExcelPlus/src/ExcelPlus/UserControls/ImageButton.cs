/*
 * A WinForms control that draws a picture with a caption below it and changes how it looks with
 * hover, press and enabled state. Mouse handlers set a hover flag and call Invalidate, and OnPaint
 * reads that flag together with Enabled. When the control is disabled, every paint builds a fresh
 * grey copy of the picture through GrayImage and disposes it afterwards. Without a picture, only
 * the text is drawn.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace ExcelPlus.UserControls
{
    internal class ImageButton : Control,IDisable
    {
        private Image img;

        private bool MouseOver;//鼠标停在控件上

        private ImageAttributes imgAttr;//创建 ImageAttributes 来存储图像特性信息
        private ColorMatrix colorMatrix;//创建 ColorMatrix 来设置RGBA值
        /// <summary>
        /// 图片
        /// </summary>
        public Image Img
        {
            get {
                return this.img;
            }
            set
            {
                this.img = value;
            }
        }
        private Color backColor;

        public ButtonState ButtonState { get; set; }

        public int ImgMargin { get; set; }

        public ImageButton()
            : base()
        {
            // Double buffering stops flicker when each mouse event repaints the whole control.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            imgAttr = new ImageAttributes();
            colorMatrix = new ColorMatrix();
            // The control's default colour; GrayImage gives it to palette index 0, so pure black
            // pixels take on this colour in the disabled picture.
            backColor = Color.FromKnownColor(KnownColor.Control);
        }

        /// <summary>
        /// Returns a new 8-bit indexed bitmap. The caller owns it and must dispose it.
        /// </summary>
        private Image GrayImage(Bitmap img)
        {
            Bitmap grayBmp = new Bitmap
                (
                img.Width,
                img.Height,
                System.Drawing.Imaging.PixelFormat.Format8bppIndexed
                );
            // Locking as Format24bppRgb turns any source format into 3 bytes per pixel, which the
            // loop reads in blue, green, red memory order.
            System.Drawing.Imaging.BitmapData src = img.LockBits
                (
                new Rectangle(
                0,
                0,
                img.Width,
                img.Height),
                ImageLockMode.ReadOnly,
                System.Drawing.Imaging.PixelFormat.Format24bppRgb
                );
            unsafe
            {
                byte* PtrSo = (byte*)src.Scan0.ToPointer();
                System.Drawing.Imaging.BitmapData grayBmpData = grayBmp.LockBits
                    (
                        new Rectangle
                        (
                        0,
                        0,
                        grayBmp.Width,
                        grayBmp.Height), 
                        System.Drawing.Imaging.ImageLockMode.ReadWrite,
                        System.Drawing.Imaging.PixelFormat.Format8bppIndexed
                    );
                byte* PtrDe = (byte*)grayBmpData.Scan0.ToPointer();
                // Rows are addressed through Stride, not Width, because each row can be padded
                // past its pixel bytes.
                for (int i = 0; i < src.Height; i++)
                {
                    for (int j = 0; j < src.Width; j++)
                    {
                        float fVal;
                        // Weights are 0.1 blue, 0.6 green and 0.3 red, which sum to 1, so the top
                        // value is 255 and the byte cast can't overflow. For example, B=100, G=150
                        // and R=200 give 10+90+60=160.
                        fVal =
                            (float)(0.1f * PtrSo[i * src.Stride + j * 3]
                            + 0.6f * PtrSo[i * src.Stride + j * 3 + 1]
                            + 0.3f * PtrSo[i * src.Stride + j * 3 + 2]);
                        PtrDe[i * grayBmpData.Stride + j] = (byte)fVal;
                    }
                }
                // Both bitmaps must be unlocked before the palette is read or set.
                img.UnlockBits(src);
                grayBmp.UnlockBits(grayBmpData);
                ColorPalette Palette = grayBmp.Palette;
                // Only the palette sets the grey that is shown. The stored indices stay as they
                // are.
                for (int i = 0; i < Palette.Entries.Length; i++)
                {
                    if (i == 0)
                    {
                        Palette.Entries[i] = Color.FromArgb(
                            255,
                            (int)backColor.R,
                            (int)backColor.G,
                            (int)backColor.B
                            );
                        continue;
                    }
                    // Indices 1–199 all show as grey 200, so the pixel from the example above
                    // (index 160) comes out at 200.
                    if (i < 200)
                    {
                        Palette.Entries[i] = Color.FromArgb(
                            255,
                            200,
                            200,
                            200
                            );
                        continue;
                    }
                    // Indices 236–255 are capped at grey 235, which keeps the bright end a little
                    // below white.
                    if (i > 235)
                    {
                        Palette.Entries[i] = Color.FromArgb(
                            255,
                            235,
                            235,
                            235
                            );
                        continue;
                    }
                    // Only indices 200–235 keep their own grey level.
                    Palette.Entries[i] = Color.FromArgb(i, i, i);
                }
                grayBmp.Palette = Palette;
                return grayBmp;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            MouseOver = true;
            this.Invalidate();
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            MouseOver = false;
            this.Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Pressing clears the hover state, so the picture drops back to the (2,2) offset
                // with no highlight, which reads as pushed in.
                MouseOver = false;
                this.Invalidate();
            }
            base.OnMouseDown(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Left)
            {
                // Releasing the button restores hover, since the pointer is still over the
                // control.
                MouseOver = true;
                this.Invalidate();
            }
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (img != null)
            {
               
                if (this.Enabled)
                {
                    // While hovering, a light yellow fill sits behind the picture, and the picture
                    // moves up and left by one pixel.
                    if (MouseOver)
                    {
                        e.Graphics.FillRectangle(Brushes.LightYellow, this.ClientRectangle);
                        e.Graphics.DrawImage(img, new Point(1, 1));
                    }
                    else
                    {
                        e.Graphics.DrawImage(img, new Point(2, 2));
                    }
                }
                else
                {
                    // GrayImage needs a Bitmap, so the picture is copied first. Both images are
                    // disposed after this paint.
                    using (Bitmap srcBmp = new Bitmap(img))
                    using (Image grayImg = GrayImage(srcBmp))
                    {
                        e.Graphics.DrawImage(grayImg, new Rectangle(2, 2, img.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imgAttr);
                    }
                }
                // The caption sits under the picture, ImgMargin below it.
                TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(0, img.Height + 2 * ImgMargin, Width, Height - img.Height - 2 * ImgMargin), Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.HorizontalCenter);
            }
            else
            {
                // Without a picture, the text is drawn at (2,2) in the default font, and Font and
                // ForeColor are not used.
                e.Graphics.DrawString(Text, Control.DefaultFont, Brushes.Blue, 2f, 2f);
            }
            base.OnPaint(e);
        }
    }
}
