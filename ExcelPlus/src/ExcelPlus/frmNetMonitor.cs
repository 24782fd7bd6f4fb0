/*
 * Shows network messages in a list. It copies the existing Fun.Messages while holding a lock on
 * that list, subscribes to MessageAdded for later ones and unsubscribes when it closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExcelPlus
{
    /// <summary>
    /// 网络监视：列出 Fun.Message 报告的消息，新消息随到随加
    /// </summary>
    public class frmNetMonitor : Form
    {
        internal ListBox list = new ListBox();

        public frmNetMonitor()
        {
            Text = "网络监视";
            Size = new Size(420, 300);
            list.Dock = DockStyle.Fill;
            Controls.Add(list);
            lock (Fun.Messages)
            {
                list.Items.AddRange(Fun.Messages.ToArray());
            }
            Fun.MessageAdded += Fun_MessageAdded;
        }

        private void Fun_MessageAdded(string msg)
        {
            if (InvokeRequired)
            {
                // Messages can arrive on another thread, so the handler re-posts itself to the UI
                // thread before touching the list.
                BeginInvoke(new Action<string>(Fun_MessageAdded), msg);
                return;
            }
            list.Items.Add(msg);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Fun.MessageAdded -= Fun_MessageAdded;
            base.OnFormClosed(e);
        }
    }
}
