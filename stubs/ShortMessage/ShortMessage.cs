// Stand-in for the paid SMS-sending service (frm_____.2.cs 短信群发, frm_pos__.cs): sends only once registered, by
// appending to sms-outbox.txt in the current directory; CheckMessage finds words that carriers block.
using System;
using System.IO;

namespace ExcelPlus
{
    public static class ShortMessage
    {
        static readonly string[] BlockedWords = { "发票", "代开", "贷款", "中奖", "彩票", "赌博", "返利", "刷单", "股票", "色情" };
        static string registrationKey;

        public static bool Register(string key)
        {
            if (string.IsNullOrEmpty(key)) return false;
            registrationKey = key;
            return true;
        }

        // Returns the blocked word that appears earliest in the text, or null.
        public static string CheckMessage(string text)
        {
            string found = null;
            int first = int.MaxValue;
            foreach (string word in BlockedWords)
            {
                int index = (text ?? string.Empty).IndexOf(word, StringComparison.Ordinal);
                if (index >= 0 && index < first)
                {
                    first = index;
                    found = word;
                }
            }
            return found;
        }

        // The receiver given as a number (the POS test send passes 1).
        public static bool SendMessage(int number, string text, out string result)
        {
            return SendMessage(number.ToString(), text, out result);
        }

        public static bool SendMessage(string number, string text, out string result)
        {
            if (registrationKey == null)
            {
                result = "只有注册用户才能发送短信";
                return false;
            }
            number = (number ?? string.Empty).Trim();
            if (number.Length == 0)
            {
                result = "手机号码为空";
                return false;
            }
            lock (BlockedWords)
                File.AppendAllText("sms-outbox.txt", string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}\r\n", DateTime.Now, number, text));
            result = "发送成功";
            return true;
        }
    }
}
