/*
 * Posts the collected name/value pairs as an HTML form to the URL in setting yfwq and returns the
 * UTF-8 reply split on commas. The pairs live in one static collection, so callers Clear, Add,
 * then Post, and the pairs stay until the next Clear. Null means either no URL is set or a
 * WebException occurred.
 */
using System.Collections.Specialized;
using System.Net;
using System.Text;

namespace ExcelPlus
{
    /// <summary>
    /// 云端登记服务：按公司帐号查询服务端地址。网址取自设置 yfwq，未设置时不查询。
    /// 回复为逗号分隔的文字，[1]为"0"时[2]为IP，[3]为端口。
    /// </summary>
    static class HttpCloudServer
    {
        static NameValueCollection values = new NameValueCollection();

        public static void Clear()
        {
            values.Clear();
        }

        public static void Add(string name, string value)
        {
            values.Add(name, value);
        }

        public static string[] Post()
        {
            string url = Fun.ReadString("yfwq");
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }
            try
            {
                using (WebClient client = new WebClient())
                {
                    return Encoding.UTF8.GetString(client.UploadValues(url, values)).Split(',');
                }
            }
            catch (WebException)
            {
                return null;
            }
        }
    }
}
