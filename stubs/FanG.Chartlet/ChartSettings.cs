// Stand-in for the FanG.Chartlet settings objects set by frm_采购报表 (frm_____.3.cs): title, labels, legend, tips, fill, stroke,
// background, glass, shadow, limit lines and trend range.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace FanG
{
    public class TextStyle
    {
        public Color BackColor { get; set; } = Color.White;
        public Font Font { get; set; } = new Font("Arial", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
        public Color ForeColor { get; set; } = Color.Black;
        public bool Show { get; set; } = true;
    }

    public class TitleStyle : TextStyle
    {
        public string Text { get; set; }
        public int OffsetY { get; set; }
    }

    public class LabelStyle : TextStyle
    {
        public string UnitText { get; set; }
        public Font UnitFont { get; set; } = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
        public int LabelCount { get; set; } = 5;
        public float RotateAngle { get; set; }
        public int SampleSize { get; set; } = 1;
        public string ValueFormat { get; set; } = "0.0";
    }

    public class BackgroundStyle
    {
        public Color Highlight { get; set; } = Color.White;
        public Color Lowlight { get; set; } = Color.Gainsboro;
        public Color Paper { get; set; } = Color.White;
    }

    public class FillStyle
    {
        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
        public Color Color3 { get; set; }
        public Chartlet.ColorStyles ColorStyle { get; set; }
        public int ShiftStep { get; set; }
        public bool TextureEnable { get; set; }
        public HatchStyle TextureStyle { get; set; }
    }

    public class StrokeStyle : FillStyle
    {
        public int Width { get; set; }
    }

    public class CrystalStyle
    {
        public int Contraction { get; set; }
        public bool CoverFull { get; set; }
        public Chartlet.Direction Direction { get; set; }
        public bool Enable { get; set; }
    }

    public class ShadowStyle
    {
        public int Alpha { get; set; } = 255;
        public float Angle { get; set; } = 60F;
        public Color Color { get; set; } = Color.Black;
        public int Distance { get; set; }
        public bool Enable { get; set; }
        public bool Hollow { get; set; }
        public int Radius { get; set; }
    }

    public class SpecLineStyle
    {
        public Color Color { get; set; } = Color.Black;
        public bool EnableTexture { get; set; }
        public double HighLimit { get; set; }
        public double LowLimit { get; set; }
        public bool Show { get; set; }
        public HatchStyle TextureStyle { get; set; }
        public int Width { get; set; } = 1;
    }

    public class TrendStyle
    {
        public DateTime Start { get; set; }
        public string StartString { get; set; }
        public DateTime End { get; set; }
        public string EndString { get; set; }
        public Chartlet.TimeSpanTypes TimeSpan { get; set; }
        public string ValueFormat { get; set; }
    }
}
