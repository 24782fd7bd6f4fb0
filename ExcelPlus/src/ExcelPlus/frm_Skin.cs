/*
 * Lets the user pick a theme colour. Each button carries its colour as BackColor; a click applies
 * that colour, stores it under ztys (the key Program.Start reads) and closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExcelPlus
{
    /// <summary>
    /// 皮肤：点选一种主题色，立即生效并保存(ztys)
    /// </summary>
    public class frm_Skin : FixedDialogBlack
    {
        static readonly Color[] colors = { Color.RoyalBlue, Color.SteelBlue, Color.Teal, Color.SeaGreen, Color.OliveDrab,
            Color.Chocolate, Color.Firebrick, Color.MediumVioletRed, Color.DarkOrchid, Color.SlateGray };

        public frm_Skin()
        {
            Text = "皮肤";
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            for (int i = 0; i < colors.Length; i++)
            {
                Button b = new Button();
                b.FlatStyle = FlatStyle.Flat;
                b.BackColor = colors[i];
                // Ten colours fill two rows of five on a 52-pixel pitch; the eighth (i = 7) lands
                // at x 116, y 64.
                b.Bounds = new Rectangle(12 + 52 * (i % 5), 12 + 52 * (i / 5), 46, 46);
                b.Click += color_Click;
                Controls.Add(b);
            }
            ClientSize = new Size(270, 118);
        }

        private void color_Click(object sender, EventArgs e)
        {
            Color c = ((Button)sender).BackColor;
            Theme.SetThemeColor(c);
            Fun.WriteSettings("ztys", c.ToArgb());
            Close();
        }
    }
}
