/*
 * Keeps a static palette derived from one main color, both as Color fields and as SolidBrush
 * objects painted with them. Setting the main color converts it to HSL, derives each other shade
 * by fixed offsets or a fixed brightness, and converts back to RGB. It then recolors the existing
 * brushes in place and raises ColorChanged. Because brushes are recolored rather than replaced,
 * code holding a brush reference sees the new color without fetching it again.
 */
using System;
using System.Drawing;

namespace ExcelPlus
{
    /// <summary>
    /// 色彩风格
    /// </summary>
    internal class ThemeColor
    {
        /// <summary>
        /// 颜色改变事件
        /// </summary>
        public static event EventHandler ColorChanged;

        /// <summary>
        /// 主色调
        /// </summary>
        static Color c_主色调;
        /// <summary>
        /// 深色调
        /// </summary>
        static Color c_深色调;
        /// <summary>
        /// A区域背景色调，C区背景色调
        /// </summary>
        static Color c_A区;
        /// <summary>
        /// B区背景色调
        /// </summary>
        static Color c_B区;
        /// <summary>
        /// 过度色调
        /// </summary>
        static Color c_渐变色;
        /// <summary>
        /// 次色调，窗体标题背景色调和边框色调
        /// </summary>
        static Color c_次色调;
        /// <summary>
        /// 浅色调
        /// </summary>
        static Color c_浅色调;

        /// <summary>
        /// Returns bgBrush. SetColor resets it to white at alpha 80 on each theme change, so it
        /// does not follow the main color.
        /// </summary>
        public static SolidBrush SelectedBgBrush
        {
            get { return ThemeColor.bgBrush; }
            set { ThemeColor.bgBrush = value; }
        }

        /// <summary>
        /// 深色调
        /// </summary>
        static SolidBrush b_深色调;
        /// <summary>
        /// 深色调
        /// </summary>
        public static SolidBrush B_深色调
        {
            get { return b_深色调; }
            set { b_深色调 = value; }
        }

        /// <summary>
        /// 主色调
        /// </summary>
        static SolidBrush b_主色调;
        /// <summary>
        /// 主色调
        /// </summary>
        public static SolidBrush B_主色调
        {
            get { return b_主色调; }
            set { b_主色调 = value; }
        }

        /// <summary>
        /// B区域背景色调
        /// </summary>
        static SolidBrush b_B区;
        /// <summary>
        /// B区域背景色调
        /// </summary>
        public static SolidBrush B_B区
        {
            get { return b_B区; }
            set { b_B区 = value; }
        }

        /// <summary>
        /// A区域背景色调
        /// </summary>
        static SolidBrush b_A区;
        /// <summary>
        /// A区域背景色调
        /// </summary>
        public static SolidBrush B_A区
        {
            get { return b_A区; }
            set { b_A区 = value; }
        }

        /// <summary>
        /// 过度色调
        /// </summary>
        static SolidBrush b_渐变色;
        /// <summary>
        /// 过度色调
        /// </summary>
        public static SolidBrush B_渐变色
        {
            get { return b_渐变色; }
            set { b_渐变色 = value; }
        }

        /// <summary>
        /// 浅色调
        /// </summary>
        static SolidBrush b_浅色调;
        /// <summary>
        /// 浅色调
        /// </summary>
        public static SolidBrush B_浅色调
        {
            get { return b_浅色调; }
            set { b_浅色调 = value; }
        }

        /// <summary>
        /// 次色调，窗体标题背景色调和边框色调
        /// </summary>
        static SolidBrush b_次色调;
        /// <summary>
        /// 次色调，窗体标题背景色调和边框色调
        /// </summary>
        public static SolidBrush B_次色调
        {
            get { return b_次色调; }
            set { b_次色调 = value; }
        }
        /// <summary>
        /// 鼠标选择背景
        /// </summary>
        static SolidBrush bgBrush;

        /// <summary>
        /// Runs before the main color is first set, so every c_ field still holds Color.Empty and
        /// the brushes start with that color until SetThemeColor recolors them.
        /// </summary>
        static ThemeColor()
        {
            b_主色调 = new SolidBrush(c_主色调);
            b_深色调 = new SolidBrush(c_深色调);
            b_次色调 = new SolidBrush(c_次色调);
            b_浅色调 = new SolidBrush(c_浅色调);
            b_渐变色 = new SolidBrush(c_渐变色);
            b_A区 = new SolidBrush(c_A区);
            b_B区 = new SolidBrush(c_B区);
            // White at alpha 80 out of 255, so the brush is partly transparent.
            bgBrush = new SolidBrush(Color.FromArgb((int)80, Color.White));
        }

        /// <summary>
        /// 设置主题色调
        /// </summary>
        /// <param name="c"></param>
        public static void SetThemeColor(Color c)
        {
            SetThemcolorValue(c);
        }

        /// <summary>
        /// 设置主题色调
        /// </summary>
        /// <param name="c"></param>
        public static void SetThemeColor(KnownColor c)
        {
            // Converts the known color first. Color equality compares the name as well as the ARGB
            // value, so a known color and the same ARGB built by FromArgb count as different, and
            // each triggers a recompute.
            SetThemcolorValue(Color.FromKnownColor(c));
        }

        /// <summary>
        /// 设置主题色值
        /// </summary>
        /// <param name="c"></param>
        private static void SetThemcolorValue(Color value)
        {
            // Setting the same main color again does nothing and raises no event.
            if (c_主色调 == value)
            {
                return;
            }
            c_主色调 = value;
            SetColor();
            // Subscribers get a null sender and null arguments, so they must read the new colors
            // from this class.
            if (ColorChanged != null)
                ColorChanged(null, null);
        }

        /// <summary>
        /// 主色调
        /// </summary>
        public static Color C_主色调
        {
            // Read-only: the main color changes only through SetThemeColor, which keeps the
            // derived shades in step.
            get { return ThemeColor.c_主色调; }
        }

        /// <summary>
        /// 深色调
        /// </summary>
        public static Color C_深色调
        {
            // Setting a derived color here changes only the stored Color. The matching brush is
            // not updated, no event is raised, and the next SetThemeColor overwrites the value.
            get { return ThemeColor.c_深色调; }
            set { ThemeColor.c_深色调 = value; }
        }

        /// <summary>
        /// A区域背景色调
        /// </summary>
        public static Color C_A区
        {
            get { return ThemeColor.c_A区; }
            set { ThemeColor.c_A区 = value; }
        }

        /// <summary>
        /// B区域背景色调
        /// </summary>
        public static Color C_B区
        {
            get { return ThemeColor.c_B区; }
            set { ThemeColor.c_B区 = value; }
        }

        /// <summary>
        /// 过度色调
        /// </summary>
        public static Color C_渐变色
        {
            get { return ThemeColor.c_渐变色; }
            set { ThemeColor.c_渐变色 = value; }
        }

        /// <summary>
        /// 次色调，窗体标题背景色调和边框色调
        /// </summary>
        public static Color C_次色调
        {
            get { return ThemeColor.c_次色调; }
            set { ThemeColor.c_次色调 = value; }
        }

        /// <summary>
        /// 浅色调
        /// </summary>
        public static Color C_浅色调
        {
            get { return ThemeColor.c_浅色调; }
            set { ThemeColor.c_浅色调 = value; }
        }

        private static void SetColor()
        {
            // Every derived shade comes from the main color's HSL components, with hue in degrees
            // and the others as 0..1 fractions.
            HSLColor hsl = new HSLColor(c_主色调);
            // Offsets are added or subtracted directly. A result outside 0..1, or a hue below 0,
            // is absorbed by the clamping and wrapping in HSLColor.ToRGB.
            c_深色调 = new HSLColor(hsl.Hue - 0.226607496931024m, hsl.Saturation - 0.000698080279232m, hsl.Brightness - 0.125490196078431m).ToRGB();

            c_A区 = new HSLColor(hsl.Hue - 1.10112359550499m, hsl.Saturation + 0.002781413612565m, hsl.Brightness + 0.249019607843137m).ToRGB();
            c_B区 = new HSLColor(hsl.Hue - 0.351123595505982m, hsl.Saturation + 0.004619648906683m, hsl.Brightness + 0.174509803921569m).ToRGB();
            c_渐变色 = new HSLColor(hsl.Hue - 1.170089112746980m, hsl.Saturation - 0.000727944676205m, hsl.Brightness + 0.007843137254902m).ToRGB();
            // Keeps hue and saturation but fixes brightness at 0.7. For a red main color (hue 0,
            // saturation 1, brightness 0.5), this gives v2 = 1, v1 = 0.4 and the color (255, 102,
            // 102).
            c_次色调 = new HSLColor(hsl.Hue, hsl.Saturation, 0.7m).ToRGB();
            // Uses two thirds of the saturation and a brightness of 0.9, giving a paler shade of
            // the same hue.
            c_浅色调 = new HSLColor(hsl.Hue, hsl.Saturation * 2m / 3m, 0.9m).ToRGB();

            // Recolors the brushes created in the static constructor; a brush replaced through a
            // B_ setter is recolored the same way.
            b_主色调.Color = c_主色调;
            b_深色调.Color = c_深色调;
            b_次色调.Color = c_次色调;
            b_浅色调.Color = c_浅色调;
            b_渐变色.Color = c_渐变色;
            b_A区.Color = c_A区;
            b_B区.Color = c_B区;
            bgBrush.Color = Color.FromArgb((int)80, Color.White);
        }
    }
}
