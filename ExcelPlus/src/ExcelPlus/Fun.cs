/*
 * Keeps the application's global state and helpers. It holds the main window and top form
 * references, a locked message log with an event, and the SQLite connection, command, transaction
 * and reader. It also reads and writes settings stored as key/value rows in table pzb. ConnectDB
 * must run before ReadSettings or any settings read or write, because they all reuse the one
 * shared command. The conversions treat null, DBNull and the empty string as zero.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ExcelPlus
{
    /// <summary>
    /// 全局状态、本地设置(client.ini)与常用转换。其他文件以 Ins 之名调用。
    /// </summary>
    public static class Fun
    {
        #region 主窗体
        public static frm_Main FMain { get; set; }
        public static Form TopForm { get; set; }
        public static MessageFilter MsgFilter { get; set; }
        public static bool IsHookControl { get; set; }
        public static Rectangle WorkingArea
        {
            get { return Screen.PrimaryScreen.WorkingArea; }
        }

        /// <summary>
        /// 已打开同类窗体时激活它并返回true
        /// </summary>
        public static bool BringMdiFormToFront(FormEnum formEnum)
        {
            // Children are matched by EnumForm, and the first match is activated.
            foreach (Form f in FMain.MdiChildren)
            {
                BaseForm b = f as BaseForm;
                if (b != null && b.EnumForm == formEnum)
                {
                    b.Activate();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 已打开同类单据窗体时激活它并载入该单据
        /// </summary>
        public static bool BringMdiFormToFront(FormEnum formEnum, int billId)
        {
            if (!BringMdiFormToFront(formEnum))
            {
                return false;
            }
            ISelectBill bill = FMain.ActiveMdiChild as ISelectBill;
            // A matched form that does not implement ISelectBill is still activated but keeps its
            // contents.
            if (bill != null)
            {
                bill.LoadDataTable(billId);
            }
            return true;
        }
        #endregion

        #region 登录与消息
        public static string client_gszh;
        public static string client_zhm;
        public static short ClientID;
        public static List<string> Messages = new List<string>();
        public static event Action<string> MessageAdded;

        public static bool CheckNetWork()
        {
            return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
        }

        public static void Message(string msg)
        {
            // Each entry gets a time prefix, e.g. "9:05:07 ".
            msg = DateTime.Now.ToString("H:mm:ss ") + msg;
            // The add is done under lock(Messages). Other readers of the list need the same lock.
            lock (Messages)
            {
                Messages.Add(msg);
            }
            // The event is raised on the calling thread after the add, and only when there are
            // handlers.
            if (MessageAdded != null)
            {
                MessageAdded(msg);
            }
        }

        public static void MessageBox(string msg)
        {
            System.Windows.Forms.MessageBox.Show(FMain, msg, "Excel进销存 V3.5旗舰版");
        }
        #endregion

        #region client.ini
        public static string DataBaseFile { get; set; }
        public static SQLiteConnection conn;
        public static SQLiteCommand cmd;
        public static SQLiteTransaction trans;
        public static SQLiteDataReader reader;

        public static void ConnectDB()
        {
            // One connection and one command serve the whole program.
            conn = new SQLiteConnection("Data Source=" + DataBaseFile);
            conn.Open();
            cmd = conn.CreateCommand();
        }

        public static int InputHelperLocation;
        /// <summary>
        /// Name-to-number map stored as one blob under key wjbb. TranslateToByte produces the
        /// matching bytes.
        /// </summary>
        public static Dictionary<string, float> settingsFiles = new Dictionary<string, float>();
        public static string IPAccount, IPPassword;
        public static int NavigatePos, UpdateMode, BackupMode;
        public static int PosPrinterPortType, PosPrinterPortIndex;
        public static string PosPrinterName, PosPrinterFooter, ShopName, ShopAddress;
        internal static Company MyCompany = new Company();

        public static void ReadSettings()
        {
            InputHelperLocation = ReadInt32("srxbswz");
            // A missing or non-blob value gives an empty map, because the as-cast yields null.
            settingsFiles = TranslateToDictionary(ReadValue("wjbb") as byte[]);
            IPAccount = ReadString("ipzh");
            IPPassword = ReadString("ipmm");
            NavigatePos = ReadInt32("zdhwz");
            UpdateMode = ReadInt32("sjms");
            BackupMode = ReadInt32("bfms");
            PosPrinterPortType = ReadInt32("dkl");
            PosPrinterPortIndex = ReadInt32("dkh");
            PosPrinterName = ReadString("dyjmc");
            PosPrinterFooter = ReadString("xpjw");
            ShopName = ReadString("dpmc");
            ShopAddress = ReadString("dpdz");
            // The company record is read only when a blob is stored. Otherwise MyCompany keeps its
            // defaults.
            byte[] company = ReadValue("gsxx") as byte[];
            if (company != null)
            {
                MyCompany.Read(company);
            }
        }

        /// <summary>
        /// 上次登录的公司帐号与个人帐号
        /// </summary>
        public static void ReadClientAccount()
        {
            client_gszh = ReadString("gszh");
            client_zhm = ReadString("grzh");
        }

        public static string GetDownloadUrl()
        {
            return ReadString("sjwz");
        }

        static object ReadValue(string key)
        {
            // value is declared blob, which System.Data.SQLite returns as byte[]; "+value" has no declared type,
            // so ints and strings come back as stored
            cmd.CommandText = "select +value from pzb where key=@key";
            // cmd is shared, so earlier parameters are removed before @key is added.
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@key", key);
            object o = cmd.ExecuteScalar();
            // A missing key and a NULL value both give null. ReadInt32 then returns 0 and
            // ReadString returns an empty string.
            return o == DBNull.Value ? null : o;
        }

        public static int ReadInt32(string key)
        {
            return ToInt32(ReadValue(key));
        }

        public static string ReadString(string key)
        {
            return Convert.ToString(ReadValue(key));
        }

        static void WriteValue(string key, object value)
        {
            // Inserts new keys and replaces existing ones with the new value.
            cmd.CommandText = "insert or replace into pzb(key,value) values(@key,@value)";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@key", key);
            cmd.Parameters.AddWithValue("@value", value);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// These typed overloads limit stored values to int, string or byte[].
        /// </summary>
        public static void WriteSettings(string key, int value)
        {
            WriteValue(key, value);
        }

        public static void WriteSettings(string key, string value)
        {
            WriteValue(key, value);
        }

        public static void WriteSettings(string key, byte[] value)
        {
            WriteValue(key, value);
        }

        public static byte[] TranslateToByte(Dictionary<string, float> files)
        {
            MemoryStream m = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(m);
            // Layout: the count as Int32, then for each entry a length-prefixed string and a
            // 4-byte float. One entry "a" → 0.5 takes 4 + 2 + 4 = 10 bytes, and
            // TranslateToDictionary reads it back in the same order.
            bw.Write(files.Count);
            foreach (var item in files)
            {
                bw.Write(item.Key);
                bw.Write(item.Value);
            }
            return m.ToArray();
        }

        static Dictionary<string, float> TranslateToDictionary(byte[] buffer)
        {
            Dictionary<string, float> files = new Dictionary<string, float>();
            if (buffer == null)
            {
                return files;
            }
            BinaryReader br = new BinaryReader(new MemoryStream(buffer));
            for (int i = br.ReadInt32(); i > 0; i--)
            {
                // A repeated name overwrites the earlier entry through the indexer.
                files[br.ReadString()] = br.ReadSingle();
            }
            return files;
        }
        #endregion

        #region 转换
        public static decimal ToDecimal(object o)
        {
            // null, DBNull and "" become 0. Any other text must parse, or Convert throws.
            return o == null || o == DBNull.Value || o as string == "" ? 0 : Convert.ToDecimal(o);
        }

        public static int ToInt32(object o)
        {
            return o == null || o == DBNull.Value || o as string == "" ? 0 : Convert.ToInt32(o);
        }

        public static long ToInt64(object o)
        {
            return o == null || o == DBNull.Value || o as string == "" ? 0 : Convert.ToInt64(o);
        }

        public static double ToDouble(object o)
        {
            return o == null || o == DBNull.Value || o as string == "" ? 0 : Convert.ToDouble(o);
        }

        /// <summary>
        /// 千分位格式，如 12345.6 → 12,345.60
        /// </summary>
        public static string GetSeperateString(decimal d)
        {
            // Rounds to two decimals and keeps the sign, e.g. -1234 gives -1,234.00.
            return d.ToString("#,##0.00");
        }

        public static string GetSeperateString(double d)
        {
            return d.ToString("#,##0.00");
        }

        /// <summary>
        /// 单据编号前缀：单据名第3、4字的拼音首字母，如 销售出库单 → CK
        /// </summary>
        public static string GetDJCaps(string billName)
        {
            // Takes exactly the third and fourth characters, so billName needs at least 4
            // characters. Characters outside the pinyin range pass through and are upper-cased.
            return Pinyin.GetInitials(billName.Substring(2, 2)).ToUpper();
        }

        public static void GridAutoWidth(FlexCell.Grid grid)
        {
            // Starts at column 1, so column 0 keeps its width.
            for (int i = 1; i < grid.Cols; i++)
            {
                grid.Column(i).AutoFit();
            }
        }

        public static object QueryFieldById(string table, string field, int id)
        {
            // This is the same lookup that AddLookup uses to fill in the chosen name.
            return DrameLio.Stt.GetStringFieldById(table, field, id);
        }
        #endregion
    }
}
