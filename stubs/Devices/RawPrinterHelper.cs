// Stand-in for the receipt printer: instead of sending raw text to the spooler, appends it to a
// file named after the printer (<name>.prn) in the program's folder.
using System;
using System.IO;
using System.Text;

namespace ExcelPlus
{
    public static class RawPrinterHelper
    {
        /// <summary>
        /// ESC ! n：打印模式(字号)，写在其后的文字之前
        /// </summary>
        public static void SetFont(int mode)
        {
            pending = new byte[] { 0x1B, 0x21, (byte)mode };
        }

        static byte[] pending = new byte[0];

        public static bool Print(string printer, string text)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, (string.IsNullOrEmpty(printer) ? "printer" : printer) + ".prn");
            using (FileStream f = new FileStream(file, FileMode.Append))
            {
                f.Write(pending, 0, pending.Length);
                byte[] data = Encoding.UTF8.GetBytes(text ?? "");
                f.Write(data, 0, data.Length);
            }
            pending = new byte[0];
            return true;
        }
    }
}
