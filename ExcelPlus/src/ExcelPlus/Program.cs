/*
 * Starts the client. Start installs the message filter, sets up the connection client, builds the
 * main form and applies the saved theme colour, and Main then runs that form unless it is already
 * disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ExcelPlus.Net;

namespace ExcelPlus
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Both rendering calls must come before any form is created, which is why they precede
            // Start.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            frm_Main main = Start();
            if (!main.IsDisposed) // 升级后主窗体已关闭，由AutoUpdate.exe接手
            {
                Application.Run(main);
            }
        }

        /// <summary>
        /// 消息过滤器、与服务端的连接、主窗体(读取client.ini)与主题色
        /// </summary>
        internal static frm_Main Start()
        {
            Fun.MsgFilter = new MessageFilter();
            Application.AddMessageFilter(Fun.MsgFilter);
            CMClient.TcpClient = new TcpClient();
            CMClient.TcpClient.Initialize(4);
            frm_Main main = new frm_Main();
            int color = Fun.ReadInt32("ztys");
            Theme.SetThemeColor(color == 0 ? Color.RoyalBlue : Color.FromArgb(color));
            return main;
        }
    }
}
