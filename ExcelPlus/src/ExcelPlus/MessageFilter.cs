/*
 * Forwards every Windows message the application pumps to MessageEvent subscribers, then raises
 * MouseDown when the message is a left, right or middle button press. The message is never
 * swallowed. It takes effect only after it is registered with Application.AddMessageFilter, and
 * its handlers then run on the UI thread before the message is dispatched.
 */
using System.Windows.Forms;

namespace ExcelPlus
{
    #region
    /// <summary>
    /// 消息过滤器类
    /// </summary>
    public class MessageFilter : IMessageFilter
    {      
        #region 委托与事件
        //声明委托
        public delegate void MessageHandler(Message msg);
        /// <summary>
        /// Takes no arguments, so subscribers learn only that a button went down, not which button
        /// or where.
        /// </summary>
        public delegate void LeftButtonDown();
        public event MessageHandler MessageEvent;
        public event LeftButtonDown MouseDown;
        #endregion

        #region IMessageFilter 成员
        /// <summary>
        /// 收集并过滤Windows窗口消息
        /// </summary>
        /// <param name="m">消息参数</param>
        /// <returns>始终返回false，不拦截消息</returns>
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            //如果消息模块已绑定,则启动消息模块
            if (MessageEvent != null )
            {
                // Runs before the button check, so a handler sees every message, including button
                // presses that also raise MouseDown.
                this.MessageEvent(m); //鼠标抓手
            }     
            switch (m.Msg)
            {
                case 0x0201:  //左键按下
                case 0x0204:  //右键按下
                case 0x0207:  //中键按下
                    if (MouseDown != null)
                    {
                        this.MouseDown();
                    }                                       
                    break;                 
                default:
                    break;

            }
            // Returning false lets the message go on to its target control.
            return false;
        }
        #endregion        
    }
    #endregion
}
