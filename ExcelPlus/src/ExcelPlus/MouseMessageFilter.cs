/*
 * Watches every Windows message before dispatch: each one goes to MessageEvent subscribers, and
 * three specific message codes also raise MouseDown.
 */
using System.Windows.Forms;

namespace ExcelPlus
{
    //截获消息时发生，将发生的消息信息传给Form类

    public class MouseMessageFilter : IMessageFilter //System.Windows.Forms.IMessageFilter消息过滤接口
    {
        public delegate void MessageHandler(Message msg);
        public delegate void LeftButtonDown();
        public event MessageHandler MessageEvent;
        public event LeftButtonDown MouseDown;
        #region IMessageFilter 成员
        public bool PreFilterMessage(ref Message m)
        {
            if (MessageEvent != null)
            {
                MessageEvent(m);
            }
            switch (m.Msg)
            {
                case 0x201:
                case 0x204:
                case 0x207:
                    if (MouseDown != null)
                    {
                        MouseDown();
                    }
                    break;
            }
            // Returning false lets every message continue to its normal target, so the filter only
            // observes and never consumes.
            return false;
        }
        #endregion
    }
}
