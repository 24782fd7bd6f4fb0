/*
 * Holds small shared helpers and types. They cover byte and int array conversion, process lookup
 * by name, the text form of bill states and the bill-number digit count. They also include the
 * permission flags, a selection event argument, a lenient string-to-decimal extension, and a
 * converter that maps GB2312 characters to pinyin initials by range.
 */
using System;
using System.Diagnostics;
using System.Text;

namespace ExcelPlus
{
    /// <summary>
    /// 常用转换
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// 每4字节(小端)一个Int32，不足4字节的尾部舍去
        /// </summary>
        public static int[] GetInt32Array(byte[] buffer)
        {
            // For example, 10 bytes give 2 ints and the last 2 bytes are dropped.
            int[] ints = new int[buffer.Length / 4];
            Buffer.BlockCopy(buffer, 0, ints, 0, ints.Length * 4);
            return ints;
        }

        public static byte[] GetByteArray(int[] ints)
        {
            byte[] buffer = new byte[ints.Length * 4];
            Buffer.BlockCopy(ints, 0, buffer, 0, buffer.Length);
            return buffer;
        }

        public static bool CheckProcess(string name)
        {
            // Process.GetProcessesByName expects the name without its .exe extension.
            return Process.GetProcessesByName(name).Length > 0;
        }

        /// <summary>
        /// Indexed by the BillState value, so 0, 1, 2, 4 and 8 have names.
        /// </summary>
        static string[] djStates = { "无", "草稿", "审核", "", "执行", "", "", "", "结束" };

        /// <summary>
        /// 单据状态文字，如 BillState.Saved → "1-草稿"
        /// </summary>
        public static string GetDjState(BillState state)
        {
            return (int)state + "-" + djStates[(int)state];
        }

        public static BillState GetDjState(string text)
        {
            // Reverses the other overload by reading the number before the first '-', e.g. "2-审核"
            // gives state 2.
            return (BillState)int.Parse(text.Substring(0, text.IndexOf('-')));
        }
    }

    public static class Const
    {
        /// <summary>
        /// 单据编号的数字位数
        /// </summary>
        public static int djNumLenght = 6;
    }

    [Flags]
    public enum AuthorityEnum
    {
        None = 0,
        Read = 1,
        Write = 2,
        Copy = 4,
        Audit = 8,
        ReAudit = 16,
        Exe = 32,
        Layout = 1024,
    }

    /// <summary>
    /// 随权限一起禁用的控件
    /// </summary>
    public interface IDisable
    {
    }

    public class SelectEventArgs : EventArgs
    {
        /// <summary>
        /// Ids picked in the lookup list. BillForm uses only the first.
        /// </summary>
        public int[] SelectedIds;

        public SelectEventArgs(int[] selectedIds)
        {
            SelectedIds = selectedIds;
        }
    }

    class GoodsInfo
    {
        public decimal sl, je, zke;
    }

    class NameValue
    {
        public string Name, Value;

        public NameValue(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }

    class DWInfo
    {
    }

    delegate void deg();

    enum SpecialDJZT
    {
        期初 = 4,
    }

    static class ThreadSync
    {
        public static bool ApplicationExit;
    }

    static class StringExtension
    {
        public static decimal ToDecimal(this string s)
        {
            decimal d;
            // Unparsable or null text gives 0, because TryParse leaves d at 0 on failure.
            decimal.TryParse(s, out d);
            return d;
        }
    }

    /// <summary>
    /// 汉字拼音首字母
    /// </summary>
    static class Pinyin
    {
        /// <summary>
        /// Ascending boundaries. A code gets the letter at the index of the last boundary not above
        /// it, and codes at or past the final boundary keep their original character.
        /// </summary>
        static readonly int[] areaCodes = { 0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7, 0xBFA6,
            0xC0AC, 0xC2E8, 0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6, 0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1, 0xD7FA };
        const string letters = "ABCDEFGHJKLMNOPQRSTWXYZ";
        static Encoding gb2312 = Encoding.GetEncoding(936);

        /// <summary>
        /// 一级汉字按GB2312区位取拼音首字母，其他字符原样保留
        /// </summary>
        public static string GetInitials(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text ?? "")
            {
                // ASCII is not encoded. Other characters are encoded with code page 936, and a
                // two-byte result is read as one big-endian code.
                byte[] b = c < 0x80 ? null : gb2312.GetBytes(c.ToString());
                int code = b != null && b.Length == 2 ? (b[0] << 8) + b[1] : 0;
                int i = Array.FindLastIndex(areaCodes, a => a <= code);
                // code stays below the last of the 24 boundaries, so i is at most 22, the last
                // index of the 23 letters. Characters outside the range, including ASCII with code
                // 0, are appended unchanged.
                sb.Append(code >= areaCodes[0] && code < areaCodes[areaCodes.Length - 1] ? letters[i] : c);
            }
            return sb.ToString();
        }
    }
}
