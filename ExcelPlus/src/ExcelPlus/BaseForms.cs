/*
 * Supplies the window base classes. BaseForm joins the main window's MDI area as a borderless
 * child that fills it, and keeps Fun.TopForm pointing at itself while it is active. FormBase
 * paints its own 28-pixel caption bar with minimize, maximize and close buttons, and handles
 * dragging and double-click maximize through its mouse overrides. FixedDialog and FixedDialogBlack
 * set a fixed-size dialog style centred on the parent. FixedDialog also creates OK and Cancel
 * buttons that subclasses place. The shared state is Fun.FMain, read at construction, and
 * Fun.TopForm, set on activation and cleared on close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExcelPlus
{
    /// <summary>
    /// 主窗体中的MDI子窗体，以FormEnum区分种类；无边框，填满MDI区
    /// (不用最大化：mono 会为最大化的子窗体在主窗体顶上加一条菜单栏)
    /// </summary>
    public class BaseForm : Form
    {
        /// <summary>
        /// Kind of window. Fun.BringMdiFormToFront matches open children by this value, so an
        /// already open window of that kind is reused.
        /// </summary>
        public FormEnum EnumForm { get; private set; }

        public BaseForm(FormEnum formEnum)
            : this(formEnum, true)
        {
        }

        /// <summary>
        /// mdiChild为false时不进主窗体，可作对话框打开(ShowDialog)
        /// </summary>
        public BaseForm(FormEnum formEnum, bool mdiChild)
        {
            EnumForm = formEnum;
            FormBorderStyle = FormBorderStyle.None;
            ShowIcon = false;
            // When there is no main window yet, or mdiChild is false, the form stays top-level and
            // undocked, so it can be shown with ShowDialog.
            if (Fun.FMain != null && mdiChild)
            {
                MdiParent = Fun.FMain;
                Dock = DockStyle.Fill;
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            // Fun.TopForm names the last activated BaseForm. The bill window's 返回 button also
            // clears it.
            Fun.TopForm = this;
            base.OnActivated(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The shared reference is cleared only if it still points here, so closing a
            // background child does not erase the active one.
            if (Fun.TopForm == this)
            {
                Fun.TopForm = null;
            }
            base.OnFormClosed(e);
        }
    }

    /// <summary>
    /// 无边框窗体，自绘标题栏(高28)：拖动移动，双击最大化，右上角最小化、最大化、关闭
    /// </summary>
    public class FormBase : Form
    {
        const int captionHeight = 28;
        /// <summary>
        /// These are defaults until SetTheme replaces them. OnPaint reads them on every repaint.
        /// </summary>
        Color captionColor = Color.RoyalBlue, buttonColor = Color.LightSteelBlue, borderColor = Color.Silver;
        /// <summary>
        /// Client point where a caption drag began. Point.Empty means no drag is in progress, and
        /// every mouse-up resets it to that.
        /// </summary>
        Point dragStart;

        public FormBase()
        {
            FormBorderStyle = FormBorderStyle.None;
            DoubleBuffered = true;
        }

        public void SetTheme(Color caption, Color button, Color buttonHot, Color border)
        {
            captionColor = caption;
            buttonColor = button;
            borderColor = border;
            // The form background takes the caption colour as well. Invalidate then repaints the
            // bar with the new colours.
            BackColor = caption;
            Invalidate();
        }

        Rectangle CaptionButton(int i)
        {
            // Buttons are 30 pixels wide on a 32-pixel pitch, right-aligned with a 4-pixel margin,
            // with i = 0, 1, 2 for minimize, maximize and close. With Width 400, i=0 starts at x
            // 400-96-4 = 300 and i=2 at x 364, ending at 394. Each is 28-6 = 22 pixels high from y
            // 2.
            return new Rectangle(Width - 32 * (3 - i) - 4, 2, 30, captionHeight - 6);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            using (SolidBrush b = new SolidBrush(captionColor))
            {
                g.FillRectangle(b, 0, 0, Width, captionHeight);
            }
            if (Icon != null)
            {
                g.DrawIcon(Icon, new Rectangle(6, 5, 18, 18));
            }
            // The title starts at x 30, to the right of the 18-pixel icon drawn at x 6.
            g.DrawString(Text, Font, Brushes.White, 30, 8);
            // The order of marks matches the CaptionButton indexes tested in OnMouseDown.
            string[] marks = { "—", "□", "×" };
            using (SolidBrush b = new SolidBrush(buttonColor))
            {
                for (int i = 0; i < 3; i++)
                {
                    Rectangle r = CaptionButton(i);
                    g.FillRectangle(b, r);
                    TextRenderer.DrawText(g, marks[i], Font, r, Color.Black);
                }
            }
            using (Pen p = new Pen(borderColor))
            {
                // Width-1 and Height-1 keep the one-pixel border inside the client area.
                g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only left clicks inside the caption strip are handled here. Clicks below it pass
            // through untouched.
            if (e.Button != MouseButtons.Left || e.Y >= captionHeight)
            {
                return;
            }
            if (CaptionButton(0).Contains(e.Location))
            {
                WindowState = FormWindowState.Minimized;
            }
            else if (CaptionButton(1).Contains(e.Location))
            {
                ToggleMaximize();
            }
            else if (CaptionButton(2).Contains(e.Location))
            {
                Close();
            }
            else
            {
                // Any other caption click begins a drag. OnMouseMove then moves the window by the
                // cursor's offset from this point.
                dragStart = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Dragging is ignored while the window is maximized or minimized.
            if (e.Button == MouseButtons.Left && dragStart != Point.Empty && WindowState == FormWindowState.Normal)
            {
                // The window follows the cursor, so the cursor stays near dragStart and each move
                // applies only the latest offset. For example, with dragStart (50,10) and the
                // cursor at (55,12), the form moves by (5,2).
                Location = new Point(Location.X + e.X - dragStart.X, Location.Y + e.Y - dragStart.Y);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragStart = Point.Empty;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // Only double-clicks left of the minimize button toggle maximize, so double-clicking a
            // caption button does not also toggle.
            if (e.Y < captionHeight && e.X < CaptionButton(0).Left)
            {
                ToggleMaximize();
            }
        }

        void ToggleMaximize()
        {
            WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The whole window is repainted because the caption buttons are placed relative to
            // Width.
            Invalidate();
        }

        /// <summary>
        /// 按字体缩放后可能大于屏幕：限制在工作区内并居中
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Rectangle r = Screen.PrimaryScreen.WorkingArea;
            // For example, a 1400×900 form on a 1366×728 working area is cut to 1366×728, and the
            // next line then places it at the area's origin.
            Size = new Size(Math.Min(Width, r.Width), Math.Min(Height, r.Height));
            Location = new Point(r.X + (r.Width - Width) / 2, r.Y + (r.Height - Height) / 2);
        }

        /// <summary>
        /// mono 在 Load 中 Application.Exit() 关闭窗体后仍引发 Shown：已关闭的窗体不再引发
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            if (!IsDisposed)
            {
                base.OnShown(e);
            }
        }
    }

    /// <summary>
    /// 固定大小的对话框，带“确定”“取消”按钮
    /// </summary>
    public class FixedDialog : Form
    {
        protected Button btn_ok;
        protected Button btn_cancel;

        public FixedDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            // The two buttons are only sized and labelled here. Each subclass sets their
            // positions.
            btn_ok = new Button();
            btn_ok.Size = new Size(75, 23);
            btn_ok.Text = "确定";
            btn_cancel = new Button();
            btn_cancel.Size = new Size(75, 23);
            btn_cancel.Text = "取消";
            Controls.Add(btn_ok);
            Controls.Add(btn_cancel);
        }
    }

    /// <summary>
    /// 固定大小的对话框，不带按钮
    /// </summary>
    public class FixedDialogBlack : Form
    {
        public FixedDialogBlack()
        {
            // Unlike FixedDialog, this leaves MinimizeBox at its default and adds no buttons.
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            ShowInTaskbar = false;
        }
    }
}
