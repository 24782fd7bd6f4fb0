/*
 * A panel that hides itself when the mouse is pressed outside its screen bounds. It listens to the
 * MouseDown event of the shared Ins.MsgFilter, which it subscribes to in its constructor.
 */
using Ins = ExcelPlus.Fun;
using System;
using System.Linq;
using System.Windows.Forms;

namespace ExcelPlus
{
    class qwerm : System.Windows.Forms.Panel
    {
        public qwerm()
        {
            Ins.MsgFilter.MouseDown += new MessageFilter.LeftButtonDown(Mf_MouseDown);
        }
        bool PanelVisible
        {
            get
            {
                return Visible;
            }
        }
        private void Mf_MouseDown()
        {
            if (PanelVisible)
            {
                // ClientRectangle is converted to screen coordinates to compare with
                // Cursor.Position; the panel is visible here, so TogglePanel hides it.
                if (!this.RectangleToScreen(this.ClientRectangle).Contains(Cursor.Position))
                {
                    TogglePanel();
                }
            }
        }
        private void TogglePanel()
        {
            if (PanelVisible == true)
                Visible = false;
            else
                Visible = true;
        }

    }
}
