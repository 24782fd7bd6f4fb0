/*
 * Split container whose empty OnPaint override skips base painting, so Paint handlers attached to
 * it never run.
 */
using System.Windows.Forms;

namespace ExcelPlus
{
    class MySplitContainer : SplitContainer
    {
        public MySplitContainer()
            : base()
        {
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
        }
    }
}
