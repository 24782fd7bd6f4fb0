/*
 * A panel that hides itself when the left mouse button is pressed outside its screen bounds,
 * reacting to the MouseDown event of Ins.MsgFilter, which it subscribes to on construction.
 */
using Ins = ExcelPlus.Fun;
using System;
using System.Windows.Forms;

namespace ExcelPlus
{
    class AutoHidePanel:Panel
    {
        public AutoHidePanel()
        {
            Ins.MsgFilter.MouseDown += new MessageFilter.LeftButtonDown(mf_MouseDown);
        }

        bool PanelVisible
        {
            get { return this.Visible; }
        }

        void mf_MouseDown()
        {
            if (PanelVisible)
            {
                // ClientRectangle is converted to screen coordinates because Cursor.Position is in
                // screen coordinates.
                if (!this.RectangleToScreen(this.ClientRectangle).Contains(Cursor.Position))
                {
                    TogglePanel();
                }
            }
        }

        /// <summary>
        /// Called only while the panel is visible, so in practice it hides the panel.
        /// </summary>
        void TogglePanel()
        {
            if (PanelVisible)
            {
                this.Visible = false;
            }
            else
            {
                this.Visible = true;
            }
        }
    }
}
