// Stand-in for the FanG.Chartlet chart control of frm_采购报表 (frm_____.3.cs): BindChartData(项, 值) then draws one bar or one
// pie slice per row with GDI+, with title, axis labels and units, legend (ColorGuider) and value tips.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace FanG
{
    public class Chartlet : Control
    {
        public enum AppearanceStyles { Bar_2D_Aurora_GlassCrystal_Glow_NoBorder, Pie_3D_Aurora_FlatCrystal_NoGlow_NoBorder }
        public enum ChartTypes { Bar }
        public enum ChartDimensions { Chart2D }
        public enum ColorStyles { Aurora, None }
        public enum Direction { LeftRight }
        public enum LineConnectionTypes { Round }
        public enum TimeSpanTypes { Hour }

        static readonly Color[] Palette = { Color.RoyalBlue, Color.DarkOrange, Color.SeaGreen, Color.Crimson, Color.MediumPurple,
            Color.DarkCyan, Color.Goldenrod, Color.SaddleBrown, Color.HotPink, Color.SlateGray };
        readonly List<KeyValuePair<string, double>> items = new List<KeyValuePair<string, double>>();
        AppearanceStyles appearanceStyle;

        public Chartlet()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public AppearanceStyles AppearanceStyle
        {
            get { return appearanceStyle; }
            set { appearanceStyle = value; Invalidate(); }
        }
        public ChartTypes ChartType { get; set; }
        public ChartDimensions Dimension { get; set; }
        public LineConnectionTypes LineConnectionType { get; set; }
        public int Alpha3D { get; set; } = 255;
        public bool AutoBarWidth { get; set; } = true;
        public double BaseLineX { get; set; }
        public bool Colorful { get; set; } = true;
        public string CopyrightText { get; set; }
        public bool ShowCopyright { get; set; }
        public bool ShowErrorInfo { get; set; } = true;
        public int Depth3D { get; set; } = 10;
        public int GroupSize { get; set; }
        public int ImageBorder { get; set; }
        public string ImageFolder { get; set; }
        public string ImageStyle { get; set; }
        public int InflateTop { get; set; }
        public int InflateBottom { get; set; }
        public int InflateLeft { get; set; }
        public int InflateRight { get; set; }
        public int LineConnectionRadius { get; set; }
        public double MaxValueY { get; set; }
        public double MinValueY { get; set; }
        public ImageFormat OutputFormat { get; set; }
        public string RootPath { get; set; }
        public int RoundRadius { get; set; }
        public bool RoundRectangle { get; set; }
        public string ClientClick { get; set; }
        public string ClientMouseMove { get; set; }
        public string ClientMouseOut { get; set; }
        public string ClientMouseOver { get; set; }
        public string ClientUseMap { get; set; }
        public TitleStyle ChartTitle { get; } = new TitleStyle { Font = new Font("Arial", 16F, FontStyle.Bold, GraphicsUnit.Pixel) };
        public LabelStyle XLabels { get; } = new LabelStyle();
        public LabelStyle YLabels { get; } = new LabelStyle();
        public TextStyle ColorGuider { get; } = new TextStyle();
        public TextStyle Tips { get; } = new TextStyle();
        public BackgroundStyle Background { get; } = new BackgroundStyle();
        public CrystalStyle Crystal { get; } = new CrystalStyle();
        public FillStyle Fill { get; } = new FillStyle();
        public StrokeStyle Stroke { get; } = new StrokeStyle();
        public ShadowStyle Shadow { get; } = new ShadowStyle();
        public SpecLineStyle SpecLine { get; } = new SpecLineStyle();
        public TrendStyle Trend { get; } = new TrendStyle();

        // Column 0 (项) names the item, column 1 (值) is its value.
        public void BindChartData(DataTable table)
        {
            items.Clear();
            foreach (DataRow row in table.Rows)
                items.Add(new KeyValuePair<string, double>(Convert.ToString(row[0]), row.IsNull(1) ? 0 : Convert.ToDouble(row[1])));
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(Background.Paper);
            RectangleF area = new RectangleF(InflateLeft + 10, InflateTop + 10, Width - InflateLeft - InflateRight - 20, Height - InflateTop - InflateBottom - 20);
            if (ChartTitle.Show && !string.IsNullOrEmpty(ChartTitle.Text))
            {
                SizeF size = g.MeasureString(ChartTitle.Text, ChartTitle.Font);
                DrawText(g, ChartTitle.Text, ChartTitle, ChartTitle.Font, area.Left + (area.Width - size.Width) / 2, area.Top + ChartTitle.OffsetY);
                float h = size.Height + ChartTitle.OffsetY + 10;
                area.Y += h;
                area.Height -= h;
            }
            if (ShowCopyright && !string.IsNullOrEmpty(CopyrightText))
            {
                SizeF size = g.MeasureString(CopyrightText, Font);
                g.DrawString(CopyrightText, Font, Brushes.Gray, area.Right - size.Width, area.Bottom - size.Height);
                area.Height -= size.Height;
            }
            if (items.Count == 0)
            {
                if (ShowErrorInfo) g.DrawString("没有数据", Font, Brushes.Gray, area.Left, area.Top);
                return;
            }
            if (ColorGuider.Show) area.Width -= DrawLegend(g, area);
            if (AppearanceStyle.ToString().StartsWith("Pie")) DrawPie(g, area);
            else DrawBars(g, area);
        }

        float DrawLegend(Graphics g, RectangleF area)
        {
            float lineHeight = ColorGuider.Font.Height + 4;
            float width = items.Max(i => g.MeasureString(i.Key, ColorGuider.Font).Width) + 28;
            RectangleF box = new RectangleF(area.Right - width, area.Top, width, lineHeight * items.Count + 4);
            using (Brush b = new SolidBrush(ColorGuider.BackColor)) g.FillRectangle(b, box);
            g.DrawRectangle(Pens.Silver, box.X, box.Y, box.Width, box.Height);
            for (int i = 0; i < items.Count; i++)
            {
                float y = box.Top + 2 + lineHeight * i;
                using (Brush b = new SolidBrush(ItemColor(i))) g.FillRectangle(b, box.Left + 6, y + (lineHeight - 12) / 2, 12, 12);
                using (Brush b = new SolidBrush(ColorGuider.ForeColor)) g.DrawString(items[i].Key, ColorGuider.Font, b, box.Left + 22, y + 2);
            }
            return width + 10;
        }

        void DrawBars(Graphics g, RectangleF area)
        {
            double min = Math.Min(0, items.Min(i => i.Value)), max = Math.Max(0, items.Max(i => i.Value));
            if (MaxValueY > MinValueY)
            {
                min = MinValueY;
                max = MaxValueY;
            }
            int count = Math.Max(1, YLabels.LabelCount);
            if (!(MaxValueY > MinValueY))
            {
                // Round the axis out to a step of 1, 2, 2.5 or 5 times a power of ten.
                double raw = Math.Max((max - min) / count, 1e-9), power = Math.Pow(10, Math.Floor(Math.Log10(raw))), step = raw / power;
                step = (step <= 1 ? 1 : step <= 2 ? 2 : step <= 2.5 ? 2.5 : step <= 5 ? 5 : 10) * power;
                min = Math.Floor(min / step) * step;
                max = Math.Max(min + step * count, Math.Ceiling(max / step) * step);
                count = (int)Math.Round((max - min) / step);
            }
            if (max == min) max = min + 1;
            float yWidth = YLabels.Show ? Math.Max(g.MeasureString(max.ToString(YLabels.ValueFormat), YLabels.Font).Width,
                g.MeasureString(min.ToString(YLabels.ValueFormat), YLabels.Font).Width) + 6 : 0;
            double angle = XLabels.RotateAngle * Math.PI / 180;
            float xHeight = 0;
            if (XLabels.Show)
                foreach (var item in items)
                {
                    SizeF s = g.MeasureString(item.Key, XLabels.Font);
                    xHeight = Math.Max(xHeight, (float)(s.Width * Math.Abs(Math.Sin(angle)) + s.Height * Math.Abs(Math.Cos(angle))));
                }
            float xUnit = XLabels.Show && !string.IsNullOrEmpty(XLabels.UnitText) ? g.MeasureString(XLabels.UnitText, XLabels.UnitFont).Width + 6 : 0;
            float top = YLabels.UnitFont.Height + 6;
            RectangleF plot = new RectangleF(area.Left + yWidth, area.Top + top, area.Width - yWidth - xUnit, area.Height - top - xHeight - 6);
            if (plot.Width < 10 || plot.Height < 10) return;
            using (Brush b = new LinearGradientBrush(plot, Background.Highlight, Background.Lowlight, 90F)) g.FillRectangle(b, plot);
            Func<double, float> Y = v => plot.Bottom - (float)((Math.Max(min, Math.Min(max, v)) - min) / (max - min) * plot.Height);
            for (int i = 0; i <= count; i++)
            {
                double v = min + (max - min) * i / count;
                g.DrawLine(Pens.Silver, plot.Left, Y(v), plot.Right, Y(v));
                if (!YLabels.Show) continue;
                string text = v.ToString(YLabels.ValueFormat);
                SizeF s = g.MeasureString(text, YLabels.Font);
                DrawText(g, text, YLabels, YLabels.Font, plot.Left - s.Width - 3, Y(v) - s.Height / 2);
            }
            if (YLabels.Show && !string.IsNullOrEmpty(YLabels.UnitText))
                DrawText(g, YLabels.UnitText, YLabels, YLabels.UnitFont, area.Left, area.Top);
            if (xUnit > 0)
                DrawText(g, XLabels.UnitText, XLabels, XLabels.UnitFont, plot.Right + 4, plot.Bottom - XLabels.UnitFont.Height / 2);
            g.DrawLine(Pens.Gray, plot.Left, plot.Top, plot.Left, plot.Bottom);
            g.DrawLine(Pens.Gray, plot.Left, Y(0), plot.Right, Y(0));
            float slot = plot.Width / items.Count;
            float barWidth = AutoBarWidth ? slot * 0.6F : Math.Min(slot * 0.9F, 24F);
            for (int i = 0; i < items.Count; i++)
            {
                float x = plot.Left + slot * i + (slot - barWidth) / 2;
                float y0 = Y(0), y1 = Y(items[i].Value);
                RectangleF r = RectangleF.FromLTRB(x, Math.Min(y0, y1), x + barWidth, Math.Max(y0, y1) + 0.5F);
                if (Shadow.Enable && Shadow.Distance > 0)
                    using (Brush b = new SolidBrush(Color.FromArgb(Shadow.Alpha / 3, Shadow.Color)))
                        g.FillRectangle(b, r.X + Shadow.Distance * (float)Math.Cos(Shadow.Angle * Math.PI / 180),
                            r.Y + Shadow.Distance * (float)Math.Sin(Shadow.Angle * Math.PI / 180), r.Width, r.Height);
                using (Brush b = ItemBrush(i, r)) g.FillRectangle(b, r);
                if (Crystal.Enable)
                {
                    RectangleF glass = new RectangleF(r.X, r.Y, r.Width / 2, r.Height);
                    using (Brush b = new LinearGradientBrush(glass, Color.FromArgb(130, Color.White), Color.FromArgb(10, Color.White), 0F))
                        g.FillRectangle(b, glass);
                }
                if (Stroke.Width > 0)
                    using (Pen p = new Pen(Stroke.Color1.IsEmpty ? ControlPaint.Dark(ItemColor(i)) : Stroke.Color1, Stroke.Width))
                        g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
                if (Tips.Show)
                {
                    string text = items[i].Value.ToString(YLabels.ValueFormat);
                    SizeF s = g.MeasureString(text, Tips.Font);
                    DrawText(g, text, Tips, Tips.Font, x + (barWidth - s.Width) / 2, items[i].Value >= 0 ? r.Top - s.Height - 2 : r.Bottom + 2);
                }
                if (XLabels.Show && i % Math.Max(1, XLabels.SampleSize) == 0)
                {
                    g.TranslateTransform(x + barWidth / 2, plot.Bottom + 4);
                    g.RotateTransform(XLabels.RotateAngle);
                    using (Brush b = new SolidBrush(XLabels.ForeColor)) g.DrawString(items[i].Key, XLabels.Font, b, 0, 0);
                    g.ResetTransform();
                }
            }
            if (SpecLine.Show)
                using (Pen p = SpecLine.EnableTexture ? new Pen(new HatchBrush(SpecLine.TextureStyle, SpecLine.Color, Color.Transparent), SpecLine.Width)
                    : new Pen(SpecLine.Color, SpecLine.Width))
                    foreach (double limit in new[] { SpecLine.HighLimit, SpecLine.LowLimit })
                        if (limit >= min && limit <= max) g.DrawLine(p, plot.Left, Y(limit), plot.Right, Y(limit));
        }

        void DrawPie(Graphics g, RectangleF area)
        {
            double total = items.Sum(i => Math.Max(0, i.Value));
            int depth = AppearanceStyle.ToString().Contains("_3D_") ? Math.Max(0, Depth3D) : 0;
            float width = Math.Min(area.Width * 0.6F, (area.Height - depth) * (depth > 0 ? 1.2F : 0.75F));
            float height = depth > 0 ? width * 0.6F : width;
            if (total <= 0 || width < 10) return;
            RectangleF r = new RectangleF(area.Left + (area.Width - width) / 2, area.Top + (area.Height - height - depth) / 2, width, height);
            if (Shadow.Enable && Shadow.Distance > 0)
                using (Brush b = new SolidBrush(Color.FromArgb(Shadow.Alpha / 3, Shadow.Color)))
                    g.FillEllipse(b, r.X + Shadow.Distance, r.Y + depth + Shadow.Distance, r.Width, r.Height);
            for (int d = depth; d >= 0; d--)
            {
                float start = -90;
                for (int i = 0; i < items.Count; i++)
                {
                    float sweep = (float)(Math.Max(0, items[i].Value) / total * 360);
                    RectangleF slice = new RectangleF(r.X, r.Y + d, r.Width, r.Height);
                    using (Brush b = d > 0 ? new SolidBrush(ControlPaint.Dark(ItemColor(i))) : ItemBrush(i, slice))
                        g.FillPie(b, slice.X, slice.Y, slice.Width, slice.Height, start, sweep);
                    if (d == 0 && Stroke.Width > 0)
                        using (Pen p = new Pen(Stroke.Color1.IsEmpty ? Color.White : Stroke.Color1, Stroke.Width))
                            g.DrawPie(p, slice.X, slice.Y, slice.Width, slice.Height, start, sweep);
                    if (d == 0 && Tips.Show && sweep > 0)
                    {
                        double mid = (start + sweep / 2) * Math.PI / 180;
                        string text = string.Format("{0} {1} ({2:0.0}%)", items[i].Key, items[i].Value.ToString(YLabels.ValueFormat), items[i].Value / total * 100);
                        SizeF s = g.MeasureString(text, Tips.Font);
                        float x = r.X + r.Width / 2 + (float)Math.Cos(mid) * (r.Width / 2 + 8);
                        float y = r.Y + r.Height / 2 + (float)Math.Sin(mid) * (r.Height / 2 + 8) + (Math.Sin(mid) > 0 ? depth : 0);
                        DrawText(g, text, Tips, Tips.Font, Math.Cos(mid) < 0 ? x - s.Width : x, y - s.Height / 2);
                    }
                    start += sweep;
                }
            }
        }

        Color ItemColor(int i)
        {
            Color[] colors = new[] { Fill.Color1, Fill.Color2, Fill.Color3 }.Where(c => !c.IsEmpty).ToArray();
            if (colors.Length == 0) colors = Palette;
            return Color.FromArgb(Math.Max(0, Math.Min(255, Alpha3D)), colors[(Colorful ? i : 0) % colors.Length]);
        }

        Brush ItemBrush(int i, RectangleF r)
        {
            Color c = ItemColor(i);
            if (Fill.TextureEnable) return new HatchBrush(Fill.TextureStyle, ControlPaint.Light(c), c);
            if (Fill.ColorStyle == ColorStyles.Aurora)
                return new LinearGradientBrush(new RectangleF(r.X, r.Y - 1, r.Width + 1, r.Height + 2), Color.FromArgb(c.A, ControlPaint.LightLight(c)), c, 90F);
            return new SolidBrush(c);
        }

        static void DrawText(Graphics g, string text, TextStyle style, Font font, float x, float y)
        {
            SizeF size = g.MeasureString(text, font);
            using (Brush b = new SolidBrush(style.BackColor)) g.FillRectangle(b, x, y, size.Width, size.Height);
            using (Brush b = new SolidBrush(style.ForeColor)) g.DrawString(text, font, b, x, y);
        }
    }
}
