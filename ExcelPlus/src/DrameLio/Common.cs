using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Data.OleDb;
using System.IO.Compression;
using ExcelPlus;
using CMClient = ExcelPlus.Net.CMClient;
using Ins = ExcelPlus.Fun;

namespace DrameLio
{
    public class Stt
    {
        static Stt()
        {
            sqlConnection = new SQLiteConnection();
            sqlCommand = new SQLiteCommand();
            stringBuilder = new StringBuilder();
        }

        private static SQLiteConnection sqlConnection;
        private static SQLiteCommand sqlCommand;
        private static SQLiteDataReader sqlReader;
        private static SQLiteTransaction sqlTransaction;
        private static StringBuilder stringBuilder;
        private static string dataBaseFile;

        public static StringBuilder StringBuilder
        {
            get
            {
                return Stt.stringBuilder;
            }
            set
            {
                Stt.stringBuilder = value;
            }
        }
        public static void ClearStringBuider()
        {
            Stt.stringBuilder.Remove(0, Stt.stringBuilder.Length);
        }
        public static SQLiteCommand cmd
        {
            get
            {
                return Stt.sqlCommand;
            }
            set
            {
                Stt.sqlCommand = value;
            }
        }
        public static SQLiteDataReader reader
        {
            get
            {
                return Stt.sqlReader;
            }
            set
            {
                Stt.sqlReader = value;
            }
        }
        public static SQLiteTransaction trans
        {
            get
            {
                return Stt.sqlTransaction;
            }
            set
            {
                Stt.sqlTransaction = value;
            }
        }
        public static SQLiteConnection conn
        {
            get
            {
                return Stt.sqlConnection;
            }
        }
        public static string DataBaseFile
        {
            get
            {
                return Stt.dataBaseFile;
            }
            set
            {
                Stt.dataBaseFile = value;
            }
        }
        public static bool ConnectDB()
        {

            return false;
        }
        public static int Last_Insert_RowID()
        {
            cmd.CommandText = "select last_insert_rowid()";
            return Convert.ToInt32(cmd.ExecuteScalar());
        }
        public static object Max_RowID(string tbName)
        {
            Stt.ClearStringBuider();
            Stt.stringBuilder.Append("select max(rowid) from ");
            Stt.stringBuilder.Append(tbName);
            Stt.cmd.CommandText = Stt.stringBuilder.ToString();
            return Stt.cmd.ExecuteScalar();
        }
        public static void ClearTable(string tbName)
        {
            Stt.ClearStringBuider();
            Stt.stringBuilder.Append("delete from ");
            Stt.stringBuilder.Append(tbName);
            Stt.cmd.CommandText = Stt.stringBuilder.ToString();
            Stt.cmd.ExecuteNonQuery();
            
            Stt.ClearStringBuider();
            Stt.stringBuilder.Append("update sqlite_sequence set seq = 0 where name = @name");
            Stt.cmd.CommandText = Stt.stringBuilder.ToString();
            Stt.cmd.Parameters.AddWithValue("@name", tbName);
            Stt.cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// 更新银行账户余额，不过此方法不内含事务
        /// </summary>
        /// <param name="zhid">银行账户ID</param>
        /// <param name="change">需要修改的值(增加或减少)</param>
        public static void UpdateBank(int zhid, decimal change)
        {
            Stt.ClearStringBuider();
            Stt.stringBuilder.Append("select zhye from yhzhb where id = ");
            Stt.stringBuilder.Append(zhid);
            Stt.cmd.CommandText = Stt.stringBuilder.ToString();
            decimal money = Ins.ToDecimal(Stt.cmd.ExecuteScalar());
            money += change;
            Stt.ClearStringBuider();
            Stt.stringBuilder.Append("update yhzhb set zhye = ");
            Stt.stringBuilder.Append(money);
            Stt.stringBuilder.Append(" where id = ");
            Stt.stringBuilder.Append(zhid);
            Stt.cmd.CommandText = Stt.stringBuilder.ToString();
            Stt.cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// 更新会员累计消费金额
        /// </summary>
        /// <param name="hyid">会员ID</param>
        /// <param name="change">需要修改的值(增加或减少)</param>
        public static void UpdateHYJYK(int hyid, decimal change)
        {
            Stt.ClearStringBuider();
            Stt.stringBuilder.Append("select jyk from hyzlb where id = ");
            Stt.stringBuilder.Append(hyid);
            Stt.cmd.CommandText = Stt.stringBuilder.ToString();
            decimal jyk = Ins.ToDecimal(Stt.cmd.ExecuteScalar());
            jyk += change;
            Stt.ClearStringBuider();
            Stt.stringBuilder.Append("update hyzlb set jyk = ");
            Stt.stringBuilder.Append(jyk);
            Stt.stringBuilder.Append(" where id = ");
            Stt.stringBuilder.Append(hyid);
            Stt.cmd.CommandText = Stt.stringBuilder.ToString();
            Stt.cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// 设定会员累计消费金额
        /// </summary>
        /// <param name="hyid">会员ID</param>
        /// <param name="jyk">交易款</param>
        public static void SetHYJYK(int hyid, decimal jyk)
        {
            Stt.ClearStringBuider();
            Stt.stringBuilder.Append("update hyzlb set jyk = ");
            Stt.stringBuilder.Append(jyk);
            Stt.stringBuilder.Append(" where id = ");
            Stt.stringBuilder.Append(hyid);
            Stt.cmd.CommandText = Stt.stringBuilder.ToString();
            Stt.cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// 更新单位累计交易金额
        /// </summary>
        /// <param name="dwid">单位ID</param>
        /// <param name="change">需要修改的值(增加或减少)</param>
        public static void UpdateJYK(int dwid, decimal change)
        {
            Stt.ClearStringBuider();
            Stt.stringBuilder.Append("select jyk from dwhzb where id = ");
            Stt.stringBuilder.Append(dwid);
            Stt.cmd.CommandText = Stt.stringBuilder.ToString();
            decimal jyk = Ins.ToDecimal(Stt.cmd.ExecuteScalar());
            jyk += change;
            Stt.ClearStringBuider();
            Stt.stringBuilder.Append("update dwhzb set jyk = ");
            Stt.stringBuilder.Append(jyk);
            Stt.stringBuilder.Append(" where id = ");
            Stt.stringBuilder.Append(dwid);
            Stt.cmd.CommandText = Stt.stringBuilder.ToString();
            Stt.cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// 设定单位累计交易金额
        /// </summary>
        /// <param name="dwid">单位ID</param>
        /// <param name="jyk">交易款</param>
        public static void SetJYK(int dwid, decimal jyk)
        {
            Stt.ClearStringBuider();
            Stt.stringBuilder.Append("update dwhzb set jyk = ");
            Stt.stringBuilder.Append(jyk);
            Stt.stringBuilder.Append(" where id = ");
            Stt.stringBuilder.Append(dwid);
            Stt.cmd.CommandText = Stt.stringBuilder.ToString();
            Stt.cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// 从数据库中删除一行
        /// </summary>
        /// <param name="tbName">表名</param>
        /// <param name="id">ID pk 行</param>
        public static void DeleteFromTable(string tbName, int id)
        {
            Stt.ClearStringBuider();
            Stt.stringBuilder.Append("delete from ");
            Stt.stringBuilder.Append(tbName);
            Stt.stringBuilder.Append(" where id = ");
            Stt.stringBuilder.Append(id);
            Stt.cmd.CommandText = Stt.stringBuilder.ToString();
            Stt.cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// 商品入库
        /// </summary>
        /// <param name="ckid">仓库ID</param>
        /// <param name="spid">商品ID</param>
        /// <param name="sl">库存的改变数量,可以是负数,但不能为0</param>
        /// <returns>是否成功</returns>
        public static bool SPRK(int ckid, int spid, decimal sl, decimal je)
        {
            //思路为先查询，若是查询到了，更新；若是未查询到，则插入
            Stt.ClearStringBuider();
            Stt.stringBuilder.Append("select id,sl,je from spkcb where ckid = ");
            Stt.stringBuilder.Append(ckid);
            Stt.stringBuilder.Append(" and spid = ");
            Stt.stringBuilder.Append(spid);
            Stt.cmd.CommandText = Stt.stringBuilder.ToString();
            reader = Stt.cmd.ExecuteReader();
            if (reader.Read())
            {
                int id = Convert.ToInt32(reader.GetValue(0));
                decimal oldsl = Ins.ToDecimal(reader.GetValue(1));
                decimal olje = Ins.ToDecimal(reader.GetValue(2));
                reader.Close();
                Stt.ClearStringBuider();
                if (sl != 0)
                {
                    Stt.stringBuilder.Append("update spkcb set sl = ");
                    Stt.stringBuilder.Append(oldsl + sl);
                    Stt.stringBuilder.Append(",je = ");
                    Stt.stringBuilder.Append(olje + je);
                    Stt.stringBuilder.Append(" where id = ");
                    Stt.stringBuilder.Append(id);
                    Stt.cmd.CommandText = Stt.stringBuilder.ToString();
                    Stt.cmd.ExecuteNonQuery();
                    return true;
                }
                else
                {
                    reader.Close();
                    return true;
                }
            }
            reader.Close();
            Stt.ClearStringBuider();
            Stt.stringBuilder.Append("insert into spkcb values(null,");
            Stt.stringBuilder.Append(spid);
            Stt.stringBuilder.Append(",");
            Stt.stringBuilder.Append(ckid);
            Stt.stringBuilder.Append(",");
            Stt.stringBuilder.Append(sl);
            Stt.stringBuilder.Append(",");
            Stt.stringBuilder.Append(je);
            Stt.stringBuilder.Append(")");
            Stt.cmd.CommandText = Stt.stringBuilder.ToString();
            Stt.cmd.ExecuteNonQuery();
            return true;
        }

        /// <summary>
        /// 商品出库
        /// </summary>
        /// <param name="ckid">仓库ID</param>
        /// <param name="spid">商品ID</param>
        /// <param name="sl">库存的改变数量,可以是负数,但不能为0</param>
        /// <returns>商品是否成功</returns>
        public static bool SPCK(int ckid, int spid, decimal sl)
        {
            Stt.ClearStringBuider();
            Stt.stringBuilder.Append("select count(*) from spkcb where ckid = ");
            Stt.stringBuilder.Append(ckid);
            Stt.stringBuilder.Append(" and spid = ");
            Stt.stringBuilder.Append(spid);
            Stt.cmd.CommandText = Stt.stringBuilder.ToString();
            object obj = Stt.cmd.ExecuteScalar();
            if (Ins.ToInt32(obj) == 0 || obj == null || obj == DBNull.Value)
            {
                Stt.ClearStringBuider();
                Stt.stringBuilder.Append("insert into spkcb values(null,");
                Stt.stringBuilder.Append(spid);
                Stt.stringBuilder.Append(",");
                Stt.stringBuilder.Append(ckid);
                Stt.stringBuilder.Append(",");
                Stt.stringBuilder.Append(0);
                Stt.stringBuilder.Append(",");
                Stt.stringBuilder.Append(0);
                Stt.stringBuilder.Append(")");
                Stt.cmd.CommandText = Stt.stringBuilder.ToString();
                Stt.cmd.ExecuteNonQuery();
            }

            Stt.ClearStringBuider();
            Stt.stringBuilder.Append("select id,sl,je from spkcb where ckid = ");
            Stt.stringBuilder.Append(ckid);
            Stt.stringBuilder.Append(" and spid = ");
            Stt.stringBuilder.Append(spid);
            Stt.stringBuilder.Append(" limit 1");
            Stt.cmd.CommandText = Stt.stringBuilder.ToString();
            reader = Stt.cmd.ExecuteReader();
            reader.Read();
            int id = Convert.ToInt32(reader.GetValue(0));
            decimal oldsl = Ins.ToDecimal(reader.GetValue(1));
            decimal olje = Ins.ToDecimal(reader.GetValue(2));
            reader.Close();
            if (oldsl < sl)
            {
                UnBoxing(ckid, spid, sl - oldsl);
            }

            Stt.ClearStringBuider();
            Stt.stringBuilder.Append("select id,sl,je from spkcb where ckid = ");
            Stt.stringBuilder.Append(ckid);
            Stt.stringBuilder.Append(" and spid = ");
            Stt.stringBuilder.Append(spid);
            Stt.stringBuilder.Append(" limit 1");
            Stt.cmd.CommandText = Stt.stringBuilder.ToString();
            reader = Stt.cmd.ExecuteReader();
            reader.Read();
            id = Convert.ToInt32(reader.GetValue(0));
            oldsl = Ins.ToDecimal(reader.GetValue(1));
            olje = Ins.ToDecimal(reader.GetValue(2));
            reader.Close();

            decimal newdj;
            if (oldsl == 0)
            {
                Stt.ClearStringBuider();
                Stt.stringBuilder.Append("select jj from spzlb where id = ");
                Stt.stringBuilder.Append(spid);
                Stt.cmd.CommandText = Stt.stringBuilder.ToString();
                obj = Stt.cmd.ExecuteScalar();
                try
                {
                    newdj = Convert.ToDecimal(obj);
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                newdj = olje / oldsl;
            }

            Stt.ClearStringBuider();
            Stt.stringBuilder.Append("update spkcb set sl = ");
            Stt.stringBuilder.Append(oldsl - sl);
            Stt.stringBuilder.Append(",je = ");
            Stt.stringBuilder.Append((oldsl - sl) * newdj);
            Stt.stringBuilder.Append(" where id = ");
            Stt.stringBuilder.Append(id);
            Stt.cmd.CommandText = Stt.stringBuilder.ToString();
            Stt.cmd.ExecuteNonQuery();
            return true;
        }

        private static decimal RequestGoods(int ckid, int spid, decimal num)
        {
            cmd.CommandText = "select sl from spkcb where spid = @spid and ckid = @ckid limit 1";
            cmd.Parameters.AddWithValue("@spid", spid);
            cmd.Parameters.AddWithValue("@ckid", ckid);
            decimal sl = Ins.ToDecimal(cmd.ExecuteScalar());
            if (sl < num)
            {
                return sl + UnBoxing(ckid, spid, (num - sl));
            }
            return num;
        }

        private static decimal UnBoxing(int ckid, int chspid, decimal num)
        {
            cmd.CommandText = "select id,chsl from spzlb where chid = @spid limit 1";
            cmd.Parameters.AddWithValue("@spid", chspid);
            reader = cmd.ExecuteReader();

            decimal chsl;
            decimal chslChange;
            if (reader.Read())
            {
                int spid = Convert.ToInt32(reader.GetValue(0));
                chsl = Ins.ToDecimal(reader.GetValue(1));
                reader.Close();
                chslChange = Math.Ceiling(num / chsl);

                cmd.CommandText = "select sl,je from spkcb where spid = @spid and ckid = @ckid limit 1";
                cmd.Parameters.AddWithValue("@spid", spid);
                cmd.Parameters.AddWithValue("@ckid", ckid);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    decimal sl = Ins.ToDecimal(reader.GetValue(0));
                    decimal je = Ins.ToDecimal(reader.GetValue(1));
                    reader.Close();
                    if (sl > 0)
                    {
                        decimal slchange = sl >= chslChange ? chslChange : sl;

                        cmd.CommandText = "update spkcb set sl = @sl,je = @je where spid = @spid and ckid = @ckid";
                        cmd.Parameters.AddWithValue("@sl", sl - slchange);
                        cmd.Parameters.AddWithValue("@je", je / sl * (sl - slchange));
                        cmd.Parameters.AddWithValue("@spid", spid);
                        cmd.Parameters.AddWithValue("@ckid", ckid);
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "select sl,je from spkcb where spid = @spid and ckid = @ckid limit 1";
                        cmd.Parameters.AddWithValue("@spid", chspid);
                        cmd.Parameters.AddWithValue("@ckid", ckid);
                        reader = cmd.ExecuteReader();
                        reader.Read();
                        decimal osl = Ins.ToDecimal(reader.GetValue(0));
                        decimal oje = Ins.ToDecimal(reader.GetValue(1));
                        reader.Close();

                        cmd.CommandText = "update spkcb set sl = @sl,je = @je where spid = @spid and ckid = @ckid";
                        cmd.Parameters.AddWithValue("@sl", osl + slchange * chsl);
                        cmd.Parameters.AddWithValue("@je", oje + je / sl * slchange);
                        cmd.Parameters.AddWithValue("@spid", chspid);
                        cmd.Parameters.AddWithValue("@ckid", ckid);
                        cmd.ExecuteNonQuery();
                        return (int)(slchange * chsl < num ? slchange * chsl : num);
                    }
                    else
                    {
                        reader.Close();
                        return 0;
                    }
                }
                reader.Close();
                return 0;
            }
            reader.Close();
            return 0;
        }

        /// <summary>
        /// 更新库存中的商品数量(不发生金额变更)
        /// </summary>
        /// <param name="ckid">仓库ID</param>
        /// <param name="spid">商品ID</param>
        /// <param name="change">需要修改的值(增加或减少)</param>
        /// <returns>库存中是否存在指定条件的商品</returns>
        public static bool UpdateStore(int ckid, int spid, decimal change)
        {
            Stt.ClearStringBuider();
            Stt.stringBuilder.Append("select id,sl,je from spkcb where ckid = ");
            Stt.stringBuilder.Append(ckid);
            Stt.stringBuilder.Append(" and spid = ");
            Stt.stringBuilder.Append(spid);
            Stt.cmd.CommandText = Stt.stringBuilder.ToString();
            reader = Stt.cmd.ExecuteReader();
            if (reader.Read())
            {
                int pk = Convert.ToInt32(reader.GetValue(0));
                decimal oldmantisa = Ins.ToDecimal(reader.GetValue(1));
                decimal olje = Ins.ToDecimal(reader.GetValue(2));
                Stt.ClearStringBuider();
                if (change != 0)
                {
                    Stt.stringBuilder.Append("update spkcb set sl = ");
                    Stt.stringBuilder.Append(oldmantisa + change);
                    Stt.stringBuilder.Append(",je = ");        //总价不变
                    Stt.stringBuilder.Append(olje);
                    Stt.stringBuilder.Append(" where id = ");
                    Stt.stringBuilder.Append(pk);
                    Stt.cmd.CommandText = Stt.stringBuilder.ToString();
                    Stt.cmd.ExecuteNonQuery();
                    return true;
                }
                else
                {
                    reader.Close();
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
        /// 根据数据库中的一个表的一行的字段来取数据
        /// </summary>
        /// <param name="tbName">表名</param>
        /// <param name="fieldName">要取的字段名</param>
        /// <param name="id">ID pk 行</param>
        /// <returns>字段内容</returns>
        public static string GetStringFieldById(string tbName, string fieldName, int id)
        {
            StringBuilder.Remove(0, StringBuilder.Length);
            StringBuilder.Append("select ");
            StringBuilder.Append(fieldName);
            StringBuilder.Append(" from ");
            StringBuilder.Append(tbName);
            StringBuilder.Append(" where id=");
            StringBuilder.Append(id);
            cmd.CommandText = StringBuilder.ToString();

            try
            {
                return Convert.ToString(cmd.ExecuteScalar());
            }
            catch
            {
                return null;
            }
        }

        public static int GetInt32FieldById(string tbName, string fieldName, int id)
        {
            StringBuilder.Remove(0, StringBuilder.Length);
            StringBuilder.Append("select ");
            StringBuilder.Append(fieldName);
            StringBuilder.Append(" from ");
            StringBuilder.Append(tbName);
            StringBuilder.Append(" where id=");
            StringBuilder.Append(id);
            cmd.CommandText = StringBuilder.ToString();

            try
            {
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch
            {
                return 0;
            }
        }


        /// <summary>
        /// 创建表,然后会自动提交事务
        /// </summary>
        public static void Create_NameValue()
        {
            sqlTransaction = conn.BeginTransaction();
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            string sql = "create table nv(id INTEGER PRIMARY KEY AUTOINCREMENT,name,value blob)";
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();

            sql = "create index if not exists index_nv on nv(id,name)";
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();

            sqlTransaction.Commit();
        }

        /// <summary>
        /// 创建表,然后会自动提交事务
        /// </summary>
        public static void Create_Layout()
        {
            sqlTransaction = conn.BeginTransaction();
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            string sql = "create table zdbjb(id INTEGER PRIMARY KEY AUTOINCREMENT,bmc,yhcpljh blob,yhxsljh blob,yhlkjh blob,mrljh blob,mrxsljh blob,mrlkjh blob)";
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();

            sql = "create index if not exists index_zdbjb on zdbjb(id,bmc,yhcpljh,yhxsljh,yhlkjh)";
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();

            sqlTransaction.Commit();
        }
    }

    public class SQLiteTransaction
    {
        /// <summary>
        /// 提交事务
        /// </summary>
        public void Commit()
        {
            CMClient.SendMessageToServe(TcpMessageType.DataBase,
                Datagram.SetData((DBTypeEnum)UnknownTypeEnum.CommitTransaction,Encoding.UTF8.GetBytes("提交事务")));
        }
    }

    public class SQLiteDataReader
    {
        private List<List<object>> values = null;
        private int currentRow = -1;

        public SQLiteDataReader(RawData rawData)
        {
            if (rawData == null)
            {
                return;
            }
            values = rawData.Values;
        }

        public bool Read()
        {
            if (values == null)
            {
                return false;
            }
            currentRow++;
            if (currentRow < values.Count)
            {
                return true;
            }
            return false;
        }

        public object GetValue(int j)
        {
            return values[currentRow][j];
        }

        public void Close()
        {
            currentRow = -1;
            values = null;
        }

        public bool HasRows
        {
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
                else
                {
                    return false;
                }
            }
        }

        public int FieldCount
        {
            get
            {
                if (values == null)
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

    public class SQLiteConnection
    {
        public System.Data.ConnectionState state;
        public SQLiteTransaction BeginTransaction()
        {
            //发送 开始事务的命令
            CMClient.SendMessageToServe(TcpMessageType.DataBase, 
                Datagram.SetData((DBTypeEnum)UnknownTypeEnum.BeginTransaction, Encoding.UTF8.GetBytes("开始事务")));
            return new SQLiteTransaction();
        }

        public void Close()
        {

        }
        public System.Data.ConnectionState State
        {
            get
            {
                return this.state;
            }
        }
        public void Open()
        {

        }

        public string ConnectionString
        {
            get;
            set;
        }
    }

    public class SQLiteCommand
    {
        private BinaryFormatter bf = new BinaryFormatter { Binder = new ReplyBinder() };
        private ListParameters parameters = new ListParameters();
        private MemoryStream ms = new MemoryStream();
        private byte[] readBuffer = new byte[1024];
        private string commandText;
        public ListParameters Parameters
        {
            get
            {
                return parameters;
            }
            set
            {
                parameters = value;
            }
        }

        public string CommandText
        {
            get
            {
                return commandText;
            }
            set
            {
                commandText = value;
                parameters.CommandText = value;
            }
        }

        /// <summary>
        /// 执行Command，返回查询到的数据第一行第一列的数据。若数据为null则返回，路线结果为 DBNull。
        /// </summary>
        /// <returns></returns>
        public object ExecuteScalar()
        {
            ms.SetLength(0);
            bf.Serialize(ms, parameters);
            parameters.Clear();
            object value = CMClient.SendMessageToServe(TcpMessageType.DataBase,
                Datagram.SetData((DBTypeEnum)UnknownTypeEnum.ExecuteScalar, ms.ToArray()));
            byte[] data;
            data = value as byte[];
            if (data == null || data.Length == 0)
            {
                return null;
            }
            ms.SetLength(0);
            ms.Write(data, 0, data.Length);
            ms.Position = 0;
            ObjectValue ov = bf.Deserialize(ms) as ObjectValue;
            return ov == null ? null : ov.Value;
        }

        /// <summary>
        /// 执行Command，返回查询数据条数
        /// </summary>
        /// <returns></returns>
        public int ExecuteNonQuery()
        {
            ms.SetLength(0);
            bf.Serialize(ms, parameters);
            parameters.Clear();
            object value = CMClient.SendMessageToServe(TcpMessageType.DataBase,
                Datagram.SetData((DBTypeEnum)UnknownTypeEnum.ExecuteNonQuery, ms.ToArray()));
            byte[] data;
            data = value as byte[];
            if (data == null || data.Length == 0)
            {
                return -1;
            }
            int iValue = BitConverter.ToInt32(value as byte[], 0);
            return iValue;
        }

        /// <summary>
        /// 执行Command，获取查询到的数据，返回一个DataReader，在其中可以指向相应的行 和 取出相应的列数据
        /// </summary>
        /// <returns></returns>
        public SQLiteDataReader ExecuteReader()
        {
            ms.SetLength(0);
            bf.Serialize(ms, parameters);
            parameters.Clear();
            object value = CMClient.SendMessageToServe(TcpMessageType.DataBase,
                Datagram.SetData((DBTypeEnum)UnknownTypeEnum.ExecuteReader, ms.ToArray()));
            byte[] data;
            data = value as byte[];
            if (data == null || data.Length == 0)
            {
                return new SQLiteDataReader(null);
            }
            MemoryStream sms = new MemoryStream(data, 0, data.Length);
            sms.Position = 0;
            int iRead = 0;
            GZipStream dgzs = new GZipStream(sms, System.IO.Compression.CompressionMode.Decompress);
            ms.SetLength(0);
            while ((iRead = dgzs.Read(readBuffer, 0, readBuffer.Length)) != 0)
            {
                ms.Write(readBuffer, 0, iRead);
            }
            ms.Position = 0;
            RawData rd = bf.Deserialize(ms) as RawData;
            SQLiteDataReader dr = new SQLiteDataReader(rd);
            return dr;
        }

    }

    public class frm软件版本信息 : FixedDialogBlack
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.grid1 = new FlexCell.Grid();

            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            this.grid1.CheckedImage = null;
            this.grid1.DefaultFont = new System.Drawing.Font("宋体", 9F);
            this.grid1.DisplayRowNumber = true;
            this.grid1.ExtendLastCol = true;
            this.grid1.FixedRowColStyle = FlexCell.FixedRowColStyleEnum.FocusAreaColor;

            this.grid1.GridColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.grid1.Font = new System.Drawing.Font("宋体", 9.0f, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grid1.Location = new System.Drawing.Point(4, 40);
            this.grid1.Name = "grid1";
            this.grid1.Size = new System.Drawing.Size(660, 360);
            this.grid1.TabIndex = 3;
            this.grid1.UncheckedImage = null;
            // 
            // 窗体
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(676, 407);
            this.Controls.Add(this.grid1);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm软件版本信息";
            this.ShowInTaskbar = false;
            this.Text = "软件版本信息";
            this.ResumeLayout(false);
        }
        private FlexCell.Grid grid1;
        public frm软件版本信息()
        {
            InitializeComponent();
            this.Load += new System.EventHandler(frm版本信息详情_Load);
        }

        #region 载入
        private void frm版本信息详情_Load(object sender, System.EventArgs e)
        {
            //初始化表头
            string[] strHeader = { "文件名称", "版本号", "升级日期", "升级原因" };
            grid1.Cols = strHeader.Length + 1;
            for (int i = 0; i < strHeader.Length; i++)
            {
                grid1.Cell(0, i + 1).Text = strHeader[i];
            }
            grid1.Column(0).Width = 30;
            grid1.Rows = Ins.settingsFiles.Count + 1;
            int iRow = 0;
            grid1.AutoRedraw = false;
            foreach (string fileName in Ins.settingsFiles.Keys)
            {
                iRow++;
                grid1.Cell(iRow, 1).Text = fileName;
                grid1.Cell(iRow, 2).Text = Ins.settingsFiles[fileName].ToString();
            }
            for (int i = 0; i < strHeader.Length; i++)
            {
                grid1.Column(i + 1).AutoFit();
            }
            grid1.AutoRedraw = true;
            grid1.Refresh();
        }
        #endregion
    }
}
