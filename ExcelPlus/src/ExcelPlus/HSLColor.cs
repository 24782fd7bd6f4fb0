/*
 * Converts between RGB colors and a hue/saturation/lightness form using decimal arithmetic. The
 * Color constructor normalizes the channels to 0..1, then computes hue in degrees and saturation
 * and brightness as 0..1 fractions. ToRGB reverses this through HueToRGB, which evaluates one
 * channel from a hue position. The other constructors store values unchecked, and ToRGB clamps
 * each channel to 0..255, so shifted or out-of-range components still give a valid Color.
 */
using System;
using System.Drawing;

namespace ExcelPlus
{
    /// <summary>
    /// 色彩空间
    /// </summary>
    public struct HSLColor
    {
        /// <summary>
        /// Four-place approximations of one third and two thirds, used as channel offsets in both
        /// conversion directions.
        /// </summary>
        private const decimal d33 = 0.3333m, d66 = 0.6666m;

        /// <summary>
        /// 色调
        /// </summary>
        private decimal hue;
        /// <summary>
        /// 色调
        /// </summary>
        public decimal Hue
        {
            get { return hue; }
            set { hue = value; }
        }
        /// <summary>
        /// 饱和度
        /// </summary>
        private decimal saturation;
        /// <summary>
        /// 饱和度
        /// </summary>
        public decimal Saturation
        {
            get { return saturation; }
            set { saturation = value; }
        }
        /// <summary>
        /// 明度
        /// </summary>
        private decimal brightness;
        /// <summary>
        /// 明度
        /// </summary>
        public decimal Brightness
        {
            get { return brightness; }
            set { brightness = value; }
        }
        /// <summary>
        /// RGB色彩空间转换为HSL色彩空间
        /// </summary>
        /// <param name="color">位图颜色</param>
        public HSLColor(System.Drawing.Color color)
        {
            decimal r = (decimal)color.R / 255;
            decimal g = (decimal)color.G / 255;
            decimal b = (decimal)color.B / 255;
            decimal fmin = System.Math.Min(System.Math.Min(r, g), b);
            decimal fmax = System.Math.Max(System.Math.Max(r, g), b);
            // fC is the chroma, the spread between the largest and smallest channel.
            decimal fC = fmax - fmin;
            //亮度
            brightness = (fmax + fmin) / 2m;
            //色调
            if (fC == 0)
            {
                //灰色
                hue = 0;
                // Gray needs the early return because t1 to t3 below divide by fC.
                saturation = 0;
                return;
            }
            //饱和度
            saturation = brightness < 0.5m ? fC / (fmax + fmin) : fC / (2m - fmax - fmin);
            //色调
            decimal fHue;
            decimal t1, t2, t3;
            // Each t measures how far a channel is below the maximum, scaled so that differences
            // between them give the hue fraction. For pure red (255,0,0): fC = 1, brightness 0.5,
            // saturation 1, t2 = t3 = 0.6667, and fHue = t3 - t2 = 0, so hue is 0.
            t1 = ((fmax - r) / 6m + fC / 2m) / fC;
            t2 = ((fmax - g) / 6m + fC / 2m) / fC;
            t3 = ((fmax - b) / 6m + fC / 2m) / fC;
            if (r == fmax)
                fHue = t3 - t2;
            else if (g == fmax)
                fHue = d33 + t1 - t3;
            else
                fHue = d66 + t2 - t1;
            // The sector formulas can land just outside 0..1, so the fraction is wrapped before it
            // is scaled to degrees.
            if (fHue < 0)
                fHue = fHue + 1;
            if (fHue > 1)
                fHue = fHue - 1;
            hue = fHue * 360;
        }

        /// <summary>
        /// HSL色彩空间字符串
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Writes hue, saturation and brightness in that order, using the current culture's
            // number format.
            return hue.ToString() + "," + saturation.ToString() + "," + brightness.ToString();
        }

        /// <summary>
        /// 复制HSL色彩空间类
        /// </summary>
        /// <param name="c">待复制类</param>
        public HSLColor(HSLColor c)
        {
            this.hue = c.hue;
            this.saturation = c.saturation;
            this.brightness = c.brightness;
        }

        /// <summary>
        /// 构造一个HSL色彩空间
        /// </summary>
        /// <param name="h">色调</param>
        /// <param name="s">饱和度</param>
        /// <param name="b">明度</param>
        public HSLColor(decimal h, decimal s, decimal b)
        {
            hue = h;
            saturation = s;
            brightness = b;
        }

        /// <summary>
        /// HSL颜色转换为RGB
        /// </summary>
        /// <returns>RGB色彩空间</returns>
        public System.Drawing.Color ToRGB()
        {
            decimal r, g, b;
            // Zero saturation is gray: every channel equals brightness times 255, truncated rather
            // than rounded by the int cast, so brightness 0.5 gives 127.
            if (saturation == 0)
            {
                r = brightness * 255;
                g = r;
                b = r;
            }
            else
            {
                decimal h = hue / (decimal)360;
                decimal v1, v2;
                // v2 and v1 are the upper and lower channel levels, and red, green and blue sample
                // the hue a third apart. For hue 0, saturation 1, brightness 0.5: v2 = 1 and v1 =
                // 0, giving (255, 0, 0).
                v2 = brightness < 0.5m ? brightness * (1 + saturation) : (brightness + saturation -
                    brightness * saturation);
                v1 = 2 * brightness - v2;
                r = System.Math.Round((255 * HueToRGB(v1, v2, h + 0.3333m)), 0);
                g = System.Math.Round((255 * HueToRGB(v1, v2, h)), 0);
                b = System.Math.Round((255 * HueToRGB(v1, v2, h - 0.3333m)), 0);
            }
            // Color.FromArgb throws for channels outside 0..255, which saturation or brightness
            // beyond 0..1 can produce, so each channel is clamped.
            if (r > 255)
                r = 255;
            else if (r < 0)
                r = 0;
            if (g > 255)
                g = 255;
            else if (g < 0)
                g = 0;
            if (b > 255)
                b = 255;
            else if (b < 0)
                b = 0;
            return System.Drawing.Color.FromArgb((int)r, (int)g, (int)b);
        }

        /// <summary>
        /// HSL颜色相对值转RGB
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <param name="vH"></param>
        /// <returns></returns>
        private static decimal HueToRGB(decimal v1, decimal v2, decimal vH)
        {
            // Wraps the position into 0..1 once, so inputs from -1 to 2 are handled. The result
            // then rises from v1 over the first sixth, holds at v2 until one half, falls until two
            // thirds, and stays at v1 after that.
            if (vH < 0)
                vH += 1;
            if (vH > 1)
                vH -= 1;
            if (6 * vH < 1)
                return v1 + (v2 - v1) * 6 * vH;
            if (2 * vH < 1)
                return v2;
            if (3 * vH < 2)
                return v1 + (v2 - v1) * (d66 - vH) * 6;
            return v1;
        }
    }
}
