/*
 * Custom control that draws its Text left-aligned and vertically centred, double-buffered, with a
 * reused brush that follows ForeColor. Text changes trigger a repaint, and size changes recompute
 * the drawing rectangle. A separate tick count is stored and can be read back formatted as a short
 * date.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ExcelPlus.UserControls
{
    public class MyDateTimePicker : Control
    {
        private System.ComponentModel.IContainer components = null;

        StringFormat sf;
        RectangleF rect;
        SolidBrush Brush;

        /// <summary>
        /// Tick count in the form the System.DateTime constructor takes; painting never shows it,
        /// since only Text is drawn.
        /// </summary>
        private long dateTime;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        public MyDateTimePicker()
            : base()
        {
            InitializeComponent();
            sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;
            sf.FormatFlags = StringFormatFlags.FitBlackBox;
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SizeChanged += new EventHandler(DateTimeLabel_SizeChanged);
            this.TextChanged += new EventHandler(DateTimeLabel_TextChanged);
            Brush = new SolidBrush(Color.Black);
        }

        private void DateTimeLabel_TextChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void DateTimeLabel_SizeChanged(object sender, EventArgs e)
        {
            // Offset one pixel from the top-left but keeping the full control size; rect is set
            // only here, so painting uses the last size seen.
            rect = new Rectangle(1, 1, Width, Height);
        }

        public long DateTime
        {
            get
            {
                return dateTime;
            }

            set
            {
                dateTime = value;
            }
        }
        public string StringDateTime
        {
            get
            {
                // Example: 0 ticks formats as 1 January of year 1 in the current culture's short
                // date pattern; out-of-range tick counts throw.
                return new System.DateTime(dateTime).ToShortDateString();
            }
        }
        protected override void OnForeColorChanged(EventArgs e)
        {
            // The single brush is reused for every paint, so its colour is changed in place
            // instead of being recreated.
            Brush.Color = ForeColor;
            base.OnForeColorChanged(e);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // Drawn before base.OnPaint, so Paint event handlers draw on top of the text.
            pe.Graphics.DrawString(this.Text, Font, Brush, rect, sf);
            base.OnPaint(pe);
        }
    }
}
