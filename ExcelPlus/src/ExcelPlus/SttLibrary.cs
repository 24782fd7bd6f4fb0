/*
 * Static helper that runs SQL for stock, account and lookup tables by building statement text in
 * one shared StringBuilder and executing it through one shared SQLiteCommand. That command does
 * not talk to a local database: each Execute call serializes its ListParameters, which carries a
 * copy of the command text, and sends it with CMClient.SendMessageToServe. It then deserializes
 * the byte reply into a scalar, an affected-row count, or a RawData that SQLiteDataReader walks
 * row by row. The stock methods read a spkcb row, compute new sl and je values in memory and write
 * them back. SPCK may first call UnBoxing to move units from another spzlb product into the row
 * being reduced. Because the command, reader and builder are static and every method overwrites
 * them, calls must run one at a time.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Collections.Generic;
namespace ExcelPlus
{    
    /// <summary>
    /// Holds the one connection, command, reader, transaction and text buffer that every method
    /// below shares. One method's statement text is only valid until the next method runs.
    /// </summary>
    public class Stt
    {
        /// <summary>
        /// Created once in the static constructor and exposed only through the read-only conn
        /// property.
        /// </summary>
        private static SQLiteConnection sqlConnection;
        /// <summary>
        /// The single command every method writes CommandText into. The cmd setter can replace it
        /// for all callers at once.
        /// </summary>
        private static SQLiteCommand sqlCommand;
        /// <summary>
        /// Holds the reader from the latest ExecuteReader call. Methods copy the values they need
        /// into locals before closing it.
        /// </summary>
        private static SQLiteDataReader sqlReader;
        private static SQLiteTransaction sqlTransaction;

        /// <summary>
        /// Scratch buffer for SQL text, cleared before each statement is built.
        /// </summary>
        private static StringBuilder stringBuilder;
        /// <summary>
        /// Creates the connection, command and buffer before first use. The reader and transaction
        /// stay null until a query or BeginTransaction assigns them.
        /// </summary>
        static Stt()
        {
            sqlConnection = new SQLiteConnection();
            sqlCommand = new SQLiteCommand();
            stringBuilder = new System.Text.StringBuilder();
        }
        /// <summary>
        /// Methods that use the field and methods that use this property share the same object, so
        /// replacing it here affects both.
        /// </summary>
        public static StringBuilder StringBuilder
        {
            set { stringBuilder = value; }
            get { return stringBuilder; }
        }
        /// <summary>
        /// Removes every character but keeps the buffer, so text from an earlier statement cannot
        /// leak into the next one.
        /// </summary>
        public static void ClearStringBuider()
        {
            stringBuilder.Remove(0, stringBuilder.Length);
        }

        public static SQLiteCommand cmd
        {
            set { sqlCommand = value; }
            get { return sqlCommand; }
        }

        public static SQLiteDataReader reader
        {
            set { sqlReader = value; }
            get { return sqlReader; }
        }

        /// <summary>
        /// Only Create_NameValue and Create_Layout assign the transaction, through the field.
        /// </summary>
        public static SQLiteTransaction trans
        {
            set { sqlTransaction = value; }
            get { return sqlTransaction; }
        }
        public static SQLiteConnection conn
        {
            get { return sqlConnection; }
        }
        /// <summary>
        /// Only stored and returned here.
        /// </summary>
        private static string dataBaseFile;
        public static string DataBaseFile
        {
            set { dataBaseFile = value; }
            get { return dataBaseFile; }
        }

        public static bool ConnectDB()//连接数据库
        {
            return false;
        }

        /// <summary>
        /// Runs two statements. The first deletes every row of the table. The second resets that
        /// table's counter in sqlite_sequence so AUTOINCREMENT ids start again at 1. If the table
        /// has no sqlite_sequence entry, the update matches no rows.
        /// </summary>
        public static void ClearTable(string tbName)
        {
            ClearStringBuider();
            stringBuilder.Append("delete from ");
            stringBuilder.Append(tbName);
            cmd.CommandText = stringBuilder.ToString();
            cmd.ExecuteNonQuery();
            ClearStringBuider();
            stringBuilder.Append("update sqlite_sequence set seq = 0 where name = '");
            stringBuilder.Append(tbName);
            stringBuilder.Append("'");
            cmd.CommandText = stringBuilder.ToString();
            cmd.ExecuteNonQuery();
        }

        public static void UpdateBank(int zhid, double change)
        {
            ClearStringBuider();
            stringBuilder.Append("select zhye from yhzhb where id = ");
            stringBuilder.Append(zhid);
            cmd.CommandText = stringBuilder.ToString();
            double money = ToDouble(cmd.ExecuteScalar());
            money += change;
            ClearStringBuider();
            stringBuilder.Append("update yhzhb set zhye = ");
            stringBuilder.Append(money);
            stringBuilder.Append(" where id = ");
            stringBuilder.Append(zhid);
            cmd.CommandText = stringBuilder.ToString();
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Same read-add-write pattern as UpdateBank, applied to jyk in hyzlb.
        /// </summary>
        public static void UpdateHYJYK(int hyid, double change)
        {
            ClearStringBuider();
            stringBuilder.Append("select jyk from hyzlb where id = ");
            stringBuilder.Append(hyid);
            cmd.CommandText = stringBuilder.ToString();
            double jyk = ToDouble(cmd.ExecuteScalar());
            jyk += change;
            ClearStringBuider();
            stringBuilder.Append("update hyzlb set jyk = ");
            stringBuilder.Append(jyk);
            stringBuilder.Append(" where id = ");
            stringBuilder.Append(hyid);
            cmd.CommandText = stringBuilder.ToString();
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Overwrites jyk outright instead of adding to the stored value.
        /// </summary>
        public static void SetHYJYK(int hyid, double jyk)
        {
            ClearStringBuider();
            stringBuilder.Append("update hyzlb set jyk = ");
            stringBuilder.Append(jyk);
            stringBuilder.Append(" where id = ");
            stringBuilder.Append(hyid);
            cmd.CommandText = stringBuilder.ToString();
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Same read-add-write pattern, applied to jyk in dwhzb.
        /// </summary>
        public static void UpdateJYK(int dwid, double change)
        {
            ClearStringBuider();
            stringBuilder.Append("select jyk from dwhzb where id = ");
            stringBuilder.Append(dwid);
            cmd.CommandText = stringBuilder.ToString();
            double jyk = ToDouble(cmd.ExecuteScalar());
            jyk += change;
            ClearStringBuider();
            stringBuilder.Append("update dwhzb set jyk = ");
            stringBuilder.Append(jyk);
            stringBuilder.Append(" where id = ");
            stringBuilder.Append(dwid);
            cmd.CommandText = stringBuilder.ToString();
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Overwrites dwhzb.jyk with the given value.
        /// </summary>
        public static void SetJYK(int dwid, double jyk)
        {
            ClearStringBuider();
            stringBuilder.Append("update dwhzb set jyk = ");
            stringBuilder.Append(jyk);
            stringBuilder.Append(" where id = ");
            stringBuilder.Append(dwid);
            cmd.CommandText = stringBuilder.ToString();
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes at most the rows whose id matches; the table name goes straight into the text.
        /// </summary>
        public static void DeleteFromTable(string tbName, int id)
        {
            ClearStringBuider();
            stringBuilder.Append("delete from ");
            stringBuilder.Append(tbName);
            stringBuilder.Append(" where id = ");
            stringBuilder.Append(id);
            cmd.CommandText = stringBuilder.ToString();
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Adds quantity and amount to the spkcb row for (ckid, spid), or inserts a new row when
        /// none exists. For example, a stored sl 5 and je 50, receiving sl 2 and je 24, becomes sl
        /// 7 and je 74. It returns true on every path.
        /// </summary>
        public static bool SPRK(int ckid, int spid, double sl, double je)
        {
            ClearStringBuider();
            stringBuilder.Append("select id,sl,je from spkcb where ckid = ");
            stringBuilder.Append(ckid);
            stringBuilder.Append(" and spid = ");
            stringBuilder.Append(spid);
            cmd.CommandText = stringBuilder.ToString();
            reader = cmd.ExecuteReader();
            if (reader.Read())
            {
                int id = Convert.ToInt32(reader.GetValue(0));
                double oldsl = Stt.ToDouble(reader.GetValue(1));
                double oldje = Stt.ToDouble(reader.GetValue(2));
                // The values are copied out first because Close discards the reader's rows.
                reader.Close();
                ClearStringBuider();
                // When sl is 0, nothing is written, even if je is nonzero.
                if (sl != 0)
                {
                    stringBuilder.Append("update spkcb set sl = ");
                    stringBuilder.Append(oldsl + sl);
                    stringBuilder.Append(",je = ");
                    stringBuilder.Append(oldje + je);
                    stringBuilder.Append(" where id = ");
                    stringBuilder.Append(id);
                    cmd.CommandText = stringBuilder.ToString();
                    cmd.ExecuteNonQuery();
                    return true;
                }
                reader.Close();
                return true;
            }
            // No matching row exists. The insert is positional: a null id lets SQLite assign one,
            // followed by spid, ckid, sl and je in that column order.
            reader.Close();
            ClearStringBuider();
            stringBuilder.Append("insert into spkcb values(null,");
            stringBuilder.Append(spid);
            stringBuilder.Append(",");
            stringBuilder.Append(ckid);
            stringBuilder.Append(",");
            stringBuilder.Append(sl);
            stringBuilder.Append(",");
            stringBuilder.Append(je);
            stringBuilder.Append(")");
            cmd.CommandText = stringBuilder.ToString();
            cmd.ExecuteNonQuery();
            return true;
        }

        /// <summary>
        /// Removes sl units from the (ckid, spid) row and revalues je at a unit cost. It first
        /// ensures the row exists, then tops up a shortfall via UnBoxing. It returns false only
        /// when the spzlb price cannot be converted.
        /// </summary>
        public static bool SPCK(int ckid, int spid, double sl)
        {
            ClearStringBuider();
            stringBuilder.Append("select count(*) from spkcb where ckid = ");
            stringBuilder.Append(ckid);
            stringBuilder.Append(" and spid = ");
            stringBuilder.Append(spid);
            cmd.CommandText = stringBuilder.ToString();
            object obj = cmd.ExecuteScalar();
            // ToInt32 already maps null and DBNull to 0, so the first test covers all three cases.
            // A zero row is inserted so that the later reads and UnBoxing can rely on it existing.
            if (ToInt32(obj) == 0 || obj == null || obj == DBNull.Value)
            {
                ClearStringBuider();
                stringBuilder.Append("insert into spkcb values(null,");
                stringBuilder.Append(spid);
                stringBuilder.Append(",");
                stringBuilder.Append(ckid);
                stringBuilder.Append(",");
                stringBuilder.Append(0);
                stringBuilder.Append(",");
                stringBuilder.Append(0);
                stringBuilder.Append(")");
                cmd.CommandText = stringBuilder.ToString();
                cmd.ExecuteNonQuery();
            }

            ClearStringBuider();
            stringBuilder.Append("select id,sl,je from spkcb where ckid = ");
            stringBuilder.Append(ckid);
            stringBuilder.Append(" and spid = ");
            stringBuilder.Append(spid);
            stringBuilder.Append(" limit 1");
            cmd.CommandText = stringBuilder.ToString();
            reader = cmd.ExecuteReader();
            reader.Read();
            int id = Convert.ToInt32(reader.GetValue(0));
            double oldsl = Stt.ToDouble(reader.GetValue(1));
            double oldje = Stt.ToDouble(reader.GetValue(2));
            reader.Close();
            // The number of units UnBoxing reports is not used. The row is re-read afterwards
            // instead, because UnBoxing may have changed both sl and je.
            if (oldsl < sl)
            {
                double taken = UnBoxing(ckid, spid, sl - oldsl);
            }
            ClearStringBuider();
            stringBuilder.Append("select id,sl,je from spkcb where ckid = ");
            stringBuilder.Append(ckid);
            stringBuilder.Append(" and spid = ");
            stringBuilder.Append(spid);
            stringBuilder.Append(" limit 1");
            cmd.CommandText = stringBuilder.ToString();
            reader = cmd.ExecuteReader();
            reader.Read();
            id = Convert.ToInt32(reader.GetValue(0));
            oldsl = Stt.ToDouble(reader.GetValue(1));
            oldje = Stt.ToDouble(reader.GetValue(2));
            reader.Close();
            // Sets the unit cost. With stock at 0, it uses spzlb.jj; otherwise it uses je/sl. For
            // example, sl 10 and je 50 give a cost of 5, so removing 4 leaves sl 6 and je 30.
            double oldjj = 0;
            if (oldsl == 0)
            {
                ClearStringBuider();
                stringBuilder.Append("select jj from spzlb where id = ");
                stringBuilder.Append(spid);
                cmd.CommandText = stringBuilder.ToString();
                obj = cmd.ExecuteScalar();
                try
                {
                    oldjj = Convert.ToDouble(obj);
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                oldjj = oldje / oldsl;
            }
            // sl can go below 0 when unboxing could not cover the shortfall, and je follows the
            // sign. For example, sl 2 minus 5 at a cost of 3 gives sl -3 and je -9.
            ClearStringBuider();
            stringBuilder.Append("update spkcb set sl = ");
            stringBuilder.Append(oldsl - sl);
            stringBuilder.Append(",je = ");
            stringBuilder.Append((oldsl - sl) * oldjj);
            stringBuilder.Append(" where id = ");
            stringBuilder.Append(id);
            cmd.CommandText = stringBuilder.ToString();
            cmd.ExecuteNonQuery();
            return true;
        }

        /// <summary>
        /// Reads sl for the pair; when it is below num, it asks UnBoxing for the difference. For
        /// example, sl 3 and num 10 call UnBoxing for 7; if 6 come back, it returns 9. When stock
        /// already covers num, it returns num unchanged.
        /// </summary>
        private static double RequestGoods(int ckid, int spid, double num)//不修改je！
        {
            cmd.CommandText = "select sl from spkcb where spid = @spid and ckid = @ckid limit 1";
            cmd.Parameters.AddWithValue("@spid", spid);
            cmd.Parameters.AddWithValue("@ckid", ckid);
            double sl = ToDouble(cmd.ExecuteScalar());
            if (sl < num)
            {
                return sl + UnBoxing(ckid, spid, num - sl);
            }
            return num;
        }

        /// <summary>
        /// Finds the spzlb row whose chid equals chspid, which gives an id and chsl units per piece
        /// of that id. It opens just enough pieces of that id in the same ckid to cover num units.
        /// Opened pieces leave that row with their proportional je and are added to the chspid row.
        /// It returns 0 when there is no spzlb match, no spkcb row for that id, or its sl is not
        /// positive.
        /// </summary>
        private static double UnBoxing(int ckid, int chspid, double num)
        {
            cmd.CommandText = "select id,chsl from spzlb where chid = @spid limit 1";
            cmd.Parameters.AddWithValue("@spid", chspid);
            reader = cmd.ExecuteReader();
            if (reader.Read())
            {
                int id = Convert.ToInt32(reader.GetValue(0));
                double chsl = Stt.ToDouble(reader.GetValue(1));
                reader.Close();
                // Ceiling counts a partly needed piece as a whole one. For example, num 7 with
                // chsl 6 needs 2 pieces.
                double requiredMantissa = Math.Ceiling(num / chsl);
                cmd.CommandText = "select sl,je from spkcb where spid = @spid and ckid = @ckid limit 1";
                cmd.Parameters.AddWithValue("@spid", id);
                cmd.Parameters.AddWithValue("@ckid", ckid);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    double mantisa = Stt.ToDouble(reader.GetValue(0));
                    double moneyma = Stt.ToDouble(reader.GetValue(1));
                    reader.Close();
                    if (mantisa > 0)
                    {
                        // Takes the smaller of the stock held and the pieces needed. With 5 held
                        // and 2 needed, 2 are opened.
                        double modifyMantissa = mantisa < requiredMantissa ? mantisa : requiredMantissa;
                        cmd.CommandText = "update spkcb set sl = @sl,je = @je where spid = @spid and ckid = @ckid";
                        cmd.Parameters.AddWithValue("@sl", mantisa - modifyMantissa);
                        // Keeps the per-piece cost unchanged. For example, 5 pieces worth 100
                        // minus 2 leaves sl 3 and je 60.
                        cmd.Parameters.AddWithValue("@je", moneyma / mantisa * (mantisa - modifyMantissa));
                        cmd.Parameters.AddWithValue("@spid", id);
                        cmd.Parameters.AddWithValue("@ckid", ckid);
                        cmd.ExecuteNonQuery();


                        // This read assumes the chspid row exists; SPCK inserts it beforehand when
                        // it was missing.
                        cmd.CommandText = "select sl,je from spkcb where spid = @spid and ckid = @ckid limit 1";
                        cmd.Parameters.AddWithValue("@spid", chspid);
                        cmd.Parameters.AddWithValue("@ckid", ckid);
                        reader = cmd.ExecuteReader();
                        reader.Read();
                        double chmantisa = Stt.ToDouble(reader.GetValue(0));
                        double chmoneyma = Stt.ToDouble(reader.GetValue(1));
                        reader.Close();
                        cmd.CommandText = "update spkcb set sl = @sl,je = @je where spid = @spid and ckid = @ckid";
                        // Adds the opened units and the je removed above. Continuing the example,
                        // sl rises by 12 and je rises by 40.
                        cmd.Parameters.AddWithValue("@sl", chmantisa + modifyMantissa * chsl);
                        cmd.Parameters.AddWithValue("@je", chmoneyma + moneyma / mantisa * modifyMantissa);
                        cmd.Parameters.AddWithValue("@spid", chspid);
                        cmd.Parameters.AddWithValue("@ckid", ckid);
                        cmd.ExecuteNonQuery();

                        // Returns the units gained, capped at num and truncated toward zero. In
                        // the example, 12 units gained against num 7 returns 7.
                        return modifyMantissa * chsl < num ? (int)(modifyMantissa * chsl) : (int)num;
                    }
                    else
                    {
                        reader.Close();
                        return 0;
                    }
                }
                else
                {
                    reader.Close();
                    return 0;
                }
            }
            else
            {
                reader.Close();
                return 0;
            }
        }

        /// <summary>
        /// Adds change to sl and rescales je. For example, sl 4 and je 20 with change 6 becomes sl
        /// 10 and je 50. It returns false when the (ckid, spid) row does not exist.
        /// </summary>
        public static bool UpdateStore(int ckid, int spid, double change)
        {
            ClearStringBuider();
            stringBuilder.Append("select id,sl,je from spkcb where ckid = ");
            stringBuilder.Append(ckid);
            stringBuilder.Append(" and spid = ");
            stringBuilder.Append(spid);
            cmd.CommandText = stringBuilder.ToString();
            reader = cmd.ExecuteReader();
            if (reader.Read())
            {
                int id = Convert.ToInt32(reader.GetValue(0));
                double oldmantisa = Stt.ToDouble(reader.GetValue(1));
                double oldmoneyma = Stt.ToDouble(reader.GetValue(2));
                ClearStringBuider();
                if (oldmantisa != 0)
                {
                    stringBuilder.Append("update spkcb set sl = ");
                    stringBuilder.Append(oldmantisa + change);
                    stringBuilder.Append(",je = ");
                    stringBuilder.Append(oldmoneyma / oldmantisa * (oldmantisa + change));
                    stringBuilder.Append(" where id = ");
                    stringBuilder.Append(id);
                    cmd.CommandText = stringBuilder.ToString();
                    cmd.ExecuteNonQuery();
                    return true;
                }
                else
                {
                    // With no stock, je/sl has no base. The price is read from spzlb.jj instead,
                    // and sl is set to change. For example, jj 3 and change 5 give sl 5 and je 15.
                    reader.Close();
                    stringBuilder.Append("select jj from spzlb where id = ");
                    stringBuilder.Append(spid);
                    cmd.CommandText = stringBuilder.ToString();
                    double jj = ToDouble(cmd.ExecuteScalar());
                    ClearStringBuider();
                    stringBuilder.Append("update spkcb set sl = ");
                    stringBuilder.Append(change);
                    stringBuilder.Append(",je = ");
                    stringBuilder.Append(change * jj);
                    stringBuilder.Append(" where id = ");
                    stringBuilder.Append(id);
                    cmd.CommandText = stringBuilder.ToString();
                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            else
            {
                reader.Close();
                return false;
            }
        }

        /// <summary>
        /// Returns one column of the row with the given id as text. A missing row gives an empty
        /// string, because Convert.ToString of null returns String.Empty. Any exception gives null.
        /// </summary>
        public static string GetStringFieldById(string tbName, string fieldName, int id)
        {
            Stt.StringBuilder.Remove(0, Stt.StringBuilder.Length);
            Stt.StringBuilder.Append("select ");
            Stt.StringBuilder.Append(fieldName);
            Stt.StringBuilder.Append(" from ");
            Stt.StringBuilder.Append(tbName);
            Stt.StringBuilder.Append(" where id=");
            Stt.StringBuilder.Append(id);
            Stt.cmd.CommandText = Stt.StringBuilder.ToString();
            string s;
            try
            {
                s = Convert.ToString(Stt.cmd.ExecuteScalar());
            }
            catch
            {
                s = null;
            }
            return s;
        }

        /// <summary>
        /// Returns 0 for a missing row (Convert.ToInt32 of null is 0), for a DBNull value, and for
        /// any exception.
        /// </summary>
        public static int GetInt32FieldById(string tbName, string fieldName, int id)
        {
            Stt.StringBuilder.Remove(0, Stt.StringBuilder.Length);
            Stt.StringBuilder.Append("select ");
            Stt.StringBuilder.Append(fieldName);
            Stt.StringBuilder.Append(" from ");
            Stt.StringBuilder.Append(tbName);
            Stt.StringBuilder.Append(" where id=");
            Stt.StringBuilder.Append(id);
            Stt.cmd.CommandText = Stt.StringBuilder.ToString();
            int n;
            try
            {
                n = Convert.ToInt32(Stt.cmd.ExecuteScalar());
            }
            catch
            {
                n = 0;
            }
            return n;
        }

        /// <summary>
        /// Creates nv with an untyped name column and a blob value column, plus an index. The table
        /// statement has no IF NOT EXISTS, so a second call fails there, while the index statement
        /// tolerates an existing index.
        /// </summary>
        public static void Create_NameValue()
        {
            //new table 名称内容表
            sqlTransaction = conn.BeginTransaction();
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            string sqlString;
            sqlString = "create table nv(id INTEGER PRIMARY KEY AUTOINCREMENT,name,value blob)";
            cmd.CommandText = sqlString;
            cmd.ExecuteNonQuery();
            sqlString = "create index if not exists index_nv on nv(id,name)";
            cmd.CommandText = sqlString;
            cmd.ExecuteNonQuery();
            sqlTransaction.Commit();
        }

        /// <summary>
        /// Creates zdbjb and its index in the same way as Create_NameValue, with the same failure
        /// on a repeated call.
        /// </summary>
        public static void Create_Layout()
        {
            //new table layout
            sqlTransaction = conn.BeginTransaction();
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            string sqlString;
            sqlString = "create table zdbjb(id INTEGER PRIMARY KEY AUTOINCREMENT,bmc,yhcpljh blob,yhxsljh blob,yhlkjh blob,mrljh blob,mrxsljh blob,mrlkjh blob)";
            cmd.CommandText = sqlString;
            cmd.ExecuteNonQuery();
            sqlString = "create index if not exists index_zdbjb on zdbjb(id,bmc,yhcpljh,yhxsljh,yhlkjh)";
            cmd.CommandText = sqlString;
            cmd.ExecuteNonQuery();
            sqlTransaction.Commit();
        }

        public static double ToDouble(object obj)//转换物体为双精度浮点数
        {
            if (obj == null) return 0;
            if (obj == DBNull.Value) return 0;
            if (obj is string)
            {
                double n;
                double.TryParse(obj as string, out n);
                return n;
            }
            return Convert.ToDouble(obj);
        }
        /// <summary>
        /// Trims before parsing, so s must not be null. Unparseable text gives 0.
        /// </summary>
        public static double ToDouble(String s)//转换字符串为双精度浮点数
        {
            double n;
            double.TryParse(s.Trim(), out n);
            return n;
        }
        public static int ToInt32(object obj)//转换物体为32格式的整型
        {
            if (obj == null) return 0;
            if (obj == DBNull.Value) return 0;
            if (obj is string)
            {
                int n;
                int.TryParse(obj as string, out n);
                return n;
            }
            return Convert.ToInt32(obj);
        }
        /// <summary>
        /// Same null, DBNull and string rules, returning a long.
        /// </summary>
        public static long ToInt64(object obj)//转换物体为64格式的整型
        {
            if (obj == null) return 0L;
            if (obj == DBNull.Value) return 0L;
            if (obj is string)
            {
                long n;
                long.TryParse(obj as string, out n);
                return n;
            }
            return Convert.ToInt64(obj);
        }
        /// <summary>
        /// Trims and parses; s must not be null, and failure yields 0.
        /// </summary>
        public static int ToInt32(String s)//转换字符串为32格式的整型
        {
            int n;
            int.TryParse(s.Trim(), out n);
            return n;
        }
    }

    /// <summary>
    /// Commit has an empty body, so committing sends nothing to the server.
    /// </summary>
    public class SQLiteTransaction
    {
        public void Commit()
        {
        }
    }

    /// <summary>
    /// Cursor over rows already received in a RawData; no further network call happens while
    /// reading.
    /// </summary>
    public class SQLiteDataReader
    {
        /// <summary>
        /// Rows of column values, indexed as values[row][column].
        /// </summary>
        private List<List<object>> values;
        /*得到值 values[当前行][列索引],values是查询结果，
        得到查询结果后将其赋给values; currentRow为当前行，初始为-1*/
        private int currentRow = -1;
        /// <summary>
        /// A null RawData leaves values null, so Read and HasRows both return false.
        /// </summary>
        public SQLiteDataReader(RawData rawData)
        {
            if (rawData == null) return;
            values = rawData.Values;
        }
        /// <summary>
        /// Advances the cursor before checking it. With two rows, the first two calls return true
        /// for rows 0 and 1, and the third returns false.
        /// </summary>
        public bool Read()
        {
            if (values == null)
                return false;
            currentRow++;
            if (currentRow < values.Count)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Has no bounds check of its own, so calling it before a successful Read indexes row -1
        /// and throws.
        /// </summary>
        public object GetValue(int j)
        {
            return values[currentRow][j];
        }
        /// <summary>
        /// Discards the rows and resets the cursor, so a later Read returns false.
        /// </summary>
        public void Close()
        {
            currentRow = -1;
            values = null;
        }

        /// <summary>
        /// 获取一个值，该值指示查询返回的记录集中
        /// 是否至少有一行记录．  
        /// </summary>
        public bool HasRows
        {
            // Counts all received rows, regardless of where the cursor is.
            get
            {
                if (values == null)
                {
                    return false;
                }
                if (values.Count > 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 获取当前行中的列数．如果源数据为
        /// null或者当前行查询返回的行
        /// 为空，则规定返回值为０．  
        /// </summary>
        public int FieldCount
        {
            // Column count is taken from the first row, whichever row the cursor is on.
            get
            {
                if (values == null || values.Count == 0)
                {
                    return 0;
                }

                if (values[0] == null)
                {
                    return 0;
                }

                return values[0].Count;
            }
        }

    }

    /// <summary>
    /// BeginTransaction returns a new SQLiteTransaction each time; Open and Close have empty
    /// bodies.
    /// </summary>
    public class SQLiteConnection
    {
        public System.Data.ConnectionState state;
        public SQLiteTransaction BeginTransaction()
        {
            return new SQLiteTransaction();
        }
        public void Close()
        {
        }

        /// <summary>
        /// Returns the public state field. Its default is ConnectionState.Closed, so the Create
        /// methods call Open unless that field was set elsewhere.
        /// </summary>
        public System.Data.ConnectionState State
        {
            get
            {
                return state;
            }
        }


        public string ConnectionString { get; set; }

        public void Open()
        {
        }
    }


    //EXCEL+网络端
    public class SQLiteCommand
    {
        /// <summary>
        /// One formatter per command, used to serialize parameters and deserialize every reply in
        /// the three Execute methods.
        /// </summary>
        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter { Binder = new ReplyBinder() };

        /// <summary>
        /// The only object sent to the server, so the statement text and any AddWithValue values
        /// must be in it.
        /// </summary>
        private ListParameters parameters = new ListParameters();
        private String commandText;


        public ListParameters Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }
        public String CommandText
        {
            get { return commandText; }
            // Copies the text into parameters because only parameters is serialized. A Parameters
            // object assigned after this lacks the text until CommandText is set again.
            set
            {
                commandText = value;
                parameters.CommandText = value;
            }
        }


        public object ExecuteScalar()//查询第一列第一个值
        {

            ExcelPlus.Net.Datagram res = new ExcelPlus.Net.Datagram();
            res.DatagramType = ExcelPlus.Net.DatagramTypeEnum.DataComing;
            res.UnknownType = ExcelPlus.Net.UnknownTypeEnum.SqlCommand_ExecuteScalar;
            using (MemoryStream ms = new MemoryStream())
            {
                bf.Serialize(ms, parameters);
                res.Data = ms.ToArray();
            }
            object SyncCallResult = ExcelPlus.Net.CMClient.SendMessageToServe(res);
            byte[] dataBytes = SyncCallResult as byte[];
            if (dataBytes == null || dataBytes.Length <= 0) return null;

            ObjectValue result;
            using (MemoryStream ms =
                new MemoryStream(SyncCallResult as byte[]))
            {
                //ｆｏｒｍａｔｔｅｒ.Deserializeはobj型なので、ObjectValueに変換します。
                result = bf.Deserialize(ms) as ObjectValue;
                // A reply that deserializes to something other than ObjectValue also yields null.
                return result == null ? null : result.Value;
            }
        }


        /// <summary>
        /// Sends the same kind of message tagged for a non-query. An empty or non-byte reply
        /// returns -1.
        /// </summary>
        public int ExecuteNonQuery()//有影响到多少行
        {
            ExcelPlus.Net.Datagram res = new ExcelPlus.Net.Datagram();
            res.DatagramType = ExcelPlus.Net.DatagramTypeEnum.DataComing;
            res.UnknownType = ExcelPlus.Net.UnknownTypeEnum.SqlCommand_ExecuteNonQuery;
            using (MemoryStream ms = new MemoryStream())
            {
                bf.Serialize(ms, parameters);
                res.Data = ms.ToArray();
            }
            object SyncCallResult = ExcelPlus.Net.CMClient.SendMessageToServe(res);
            byte[] dataBytes = SyncCallResult as byte[];
            if (dataBytes == null || dataBytes.Length <= 0) return -1;

            // Reads the first four bytes in the machine's byte order; a reply shorter than four
            // bytes makes BitConverter throw.
            int n = BitConverter.ToInt32(SyncCallResult as byte[], 0);
            return n;
        }


        /// <summary>
        /// Sends a reader request. An empty reply, or one that does not deserialize to RawData,
        /// yields a reader with no rows rather than null, so callers' Read returns false instead of
        /// throwing.
        /// </summary>
        public SQLiteDataReader ExecuteReader()
        {

            ExcelPlus.Net.Datagram res = new ExcelPlus.Net.Datagram();
            res.DatagramType = ExcelPlus.Net.DatagramTypeEnum.DataComing;
            res.UnknownType = ExcelPlus.Net.UnknownTypeEnum.SqlCommand_ExecuteReader;
            using (MemoryStream ms = new MemoryStream())
            {
                bf.Serialize(ms, parameters);
                res.Data = ms.ToArray();
            }
            object SyncCallResult = ExcelPlus.Net.CMClient.SendMessageToServe(res);
            byte[] dataBytes = SyncCallResult as byte[];
            if (dataBytes == null || dataBytes.Length <= 0)
            {
                return new SQLiteDataReader(null);
            }

            RawData result;
            using (MemoryStream ms =
                new MemoryStream(dataBytes))
            {
                result = bf.Deserialize(ms) as RawData;
            }

            SQLiteDataReader read = new SQLiteDataReader(result);
            return read;
        }

    }


}
