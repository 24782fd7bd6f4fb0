/*
 * Decodes a received datagram into a Packet and applies each of its commands. Commands either
 * write rows through the shared connection, command and transaction held on Stt, or pass a POS
 * command to the main form. LoadPacket skips a 32-byte prefix, lets Packet parse the rest, and
 * hands every command in order to RunCommand, which picks Insert or InsertPOS by CommandType. Both
 * handlers wrap their work in a delegate and run it synchronously on the Ins.FMain UI thread
 * through Invoke. RunInsert and Add build a header row in cgrkdhzb and its detail rows in cgrkdmxb
 * inside one transaction.
 */
using Stt = DrameLio.Stt;
using Ins = ExcelPlus.Fun;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO;
using System.Windows.Forms;

namespace ExcelPlus.Net
{
    class DBCommandRunner 
    {
        public static void LoadPacket(byte[] datagram)
        {
            Packet packet = new Packet();
            using (MemoryStream ms = new MemoryStream(datagram))
            {
                using (BinaryReader br = new BinaryReader(ms))
                {
                    // Packet.ReadFromStream starts at byte 32 of the datagram; the bytes before
                    // that offset are not read here.
                    br.BaseStream.Seek(32, SeekOrigin.Begin);
                    packet.ReadFromStream(br);
                }
            }
            // Commands run one after another in packet order, and each Insert or InsertPOS blocks
            // on Invoke until the UI thread has finished it.
            foreach (var item in packet.Commands)
            {
                DBCommandRunner.RunCommand(item);
            }
        }
        /// <summary>
        /// 保存依照语句保存数据到数据库
        /// </summary>
        /// <param name="cmd"></param>
        private static void RunCommand(IDBCommand cmd)
        {
            // Only Insert and InsertPOS are acted on; any other CommandType falls through the
            // switch and is ignored.
            switch (cmd.CommandType)
            {
                case DBCommandType.Insert:
                    Insert(cmd as AddCommand);
                    break;
                case DBCommandType.InsertPOS:
                    InsertPOS(cmd as AddPOSCommand);
                    break;
            }
        }

        /// <summary>
        /// The table name is pasted into the SQL text because it cannot be bound as a parameter, so
        /// a name passes only if it is made entirely of letters, digits and underscores.
        /// char.IsLetterOrDigit also accepts non-Latin letters, so 销售_2 passes, while "a b", "t;x",
        /// null and empty all fail.
        /// </summary>
        private static bool IsSafeTableName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            foreach (char ch in name)
            {
                if (!char.IsLetterOrDigit(ch) && ch != '_')
                {
                    return false;
                }
            }
            return true;
        }

        private static void Insert(AddCommand cmd)
        {
            // A rejected name ends the command silently, and nothing is cleared or written.
            if (!IsSafeTableName(cmd.TableName))
            {
                return;
            }
            MethodInvoker inv = new MethodInvoker
                (
                    delegate()
                    {
                        // The transaction begins before the table is cleared and is committed only
                        // after the last row, so the clear and every insert sit between
                        // BeginTransaction and Commit.
                        Stt.trans = Stt.conn.BeginTransaction();
                        Stt.ClearTable(cmd.TableName);
                        // Values is a rows-by-columns array, and column 0 of every row is never
                        // read, because the first column of the insert is always given null.
                        int r = cmd.Values.GetLength(0);
                        int c = cmd.Values.GetLength(1);
                        for (int i = 0; i < r; i++)
                        {
                            Stt.ClearStringBuider();
                            Stt.StringBuilder.Append("insert into " + cmd.TableName + " values(null,");
                            for (int j = 1; j < c; j++)
                            {
                                Stt.StringBuilder.Append("@fdValues");
                                Stt.StringBuilder.Append(j);
                                Stt.StringBuilder.Append(",");
                            }
                            // Each placeholder is followed by a comma and the final comma is
                            // removed here. For c = 3 the text becomes "insert into T
                            // values(null,@fdValues1,@fdValues2)". When c is 1 the loop adds
                            // nothing, so this removes the comma after null and gives
                            // "values(null)".
                            Stt.StringBuilder.Remove(Stt.StringBuilder.Length - 1, 1);
                            Stt.StringBuilder.Append(")");
                            Stt.cmd.CommandText = Stt.StringBuilder.ToString();
                            // Parameter names match the placeholders by column index j, so row i
                            // binds Values[i, 1] through Values[i, c-1].
                            for (int j = 1; j < c; j++)
                            {
                                Stt.cmd.Parameters.AddWithValue("@fdValues" + j, cmd.Values[i, j]);
                            }
                            Stt.cmd.ExecuteNonQuery();
                        }
                        Stt.trans.Commit();
                    }
                );
            // If the main form is already disposed, the current thread is aborted before Invoke is
            // reached, so no call is marshalled to a disposed form.
            if (Ins.FMain.IsDisposed)
            {
                Thread.CurrentThread.Abort();
            }
            // Invoke runs the delegate on the form's UI thread and returns only after it
            // completes.
            Ins.FMain.Invoke(inv);
        }

        private static void InsertPOS(AddPOSCommand cmd)
        {
            MethodInvoker inv = new MethodInvoker
                (
                    delegate()
                    {
                        // The whole AddPOSCommand is handed unchanged to the POS form's POS销售命令
                        // method on the UI thread.
                        Ins.FMain.frm_POS销售.POS销售命令(cmd);
                    }
                );
            if (Ins.FMain.IsDisposed)
            {
                Thread.CurrentThread.Abort();
            }
            Ins.FMain.Invoke(inv);
        }

        /// <summary>
        /// Writes one header row and all its detail rows in a single transaction and returns 1. If
        /// the newest header has no detail rows, it is updated in place. Otherwise, or when the
        /// header table is empty, a new header is added through Add.
        /// </summary>
        private int RunInsert(AddZKCommand c)
        {
            Stt.trans = Stt.conn.BeginTransaction();//开始创建事务进入数据库
            object o;
            int n = 0;//明细表记录数变量
            //获取主表的rowid
            int hid = 0;
            // max over an empty table yields DBNull, which leaves hid at 0.
            Stt.cmd.CommandText = "select max(rowid)from cgrkdhzb";
            o = Stt.cmd.ExecuteScalar();
            if (o != null && o != DBNull.Value)
            {
                hid = Convert.ToInt32(o);
            }
            // hid stays 0 both for a null result and for DBNull, so an empty header table falls to
            // Add.
            if (o == null || hid == 0)
            {
                //直接插入记录(特例情况)
                hid = Add(c);
            }
            else
            {
                //计算记录条数
                Stt.cmd.CommandText = "select count(*) from cgrkdmxb where hid = @n";
                Stt.cmd.Parameters.AddWithValue("@n", hid);
                o = Stt.cmd.ExecuteScalar();
                if (o != null && o != DBNull.Value)
                {
                    n = Convert.ToInt32(o);
                }

                // A newest header with zero detail rows is overwritten with the new values instead
                // of another header being added.
                if (o == null || o == DBNull.Value || n == 0)
                {
                    //更新记录
                    Stt.cmd.CommandText = "update cgrkdhzb set fsrq = @fsrq,djzt = @djzt,jbrid = @jbrid,dwid = @dwid,ckid = @ckid,yhe = @yhe,ywje = @ywje,wcje = @wcje,bz = @bz where id = @sn";
                    Stt.cmd.Parameters.AddWithValue("@fsrq", DateTime.Now.Ticks);//本地时间戳
                    Stt.cmd.Parameters.AddWithValue("@djzt", BillState.Finished);//单据状态 结束
                    Stt.cmd.Parameters.AddWithValue("@jbrid", c.jbrid);//经办人
                    Stt.cmd.Parameters.AddWithValue("@dwid", c.dwid);//单位
                    Stt.cmd.Parameters.AddWithValue("@ckid", c.ckid);//仓库
                    Stt.cmd.Parameters.AddWithValue("@yhe", c.yhje);//优惠金额
                    Stt.cmd.Parameters.AddWithValue("@ywje", c.ywje);//业务金额
                    Stt.cmd.Parameters.AddWithValue("@wcje", 0); ;//完成金额
                    Stt.cmd.Parameters.AddWithValue("@bz", c.bz);//备注
                    Stt.cmd.Parameters.AddWithValue("@sn", hid);
                    Stt.cmd.ExecuteNonQuery();
                }
                else
                {
                    hid = Add(c);
                }
                Stt.reader.Close();//关闭读取器
            }
            // Each row of Values becomes one detail row linked by hid; only columns 2 to 7 are
            // read, so every row needs at least 8 columns.
            for (int i = 0; i < c.Values.GetLength(0); i++)
            {
                //插入明细表
                Stt.cmd.CommandText = "insert into cgrkdmxb values(null,@hid,@spid,@dj,@sl,@je,@zke,@bz)";
                Stt.cmd.Parameters.AddWithValue("@hid", hid);//主表ID
                Stt.cmd.Parameters.AddWithValue("@spid", c.Values[i, 2]);//商品id
                Stt.cmd.Parameters.AddWithValue("@dj", c.Values[i, 3]);//单价
                Stt.cmd.Parameters.AddWithValue("@sl", c.Values[i, 4]);//数量
                Stt.cmd.Parameters.AddWithValue("@je", c.Values[i, 5]);//金额
                Stt.cmd.Parameters.AddWithValue("@zke", c.Values[i, 6]);//折扣额
                Stt.cmd.Parameters.AddWithValue("@bz", c.Values[i, 7]);//备注文本
                Stt.cmd.ExecuteNonQuery();
            }
            Stt.trans.Commit();//提交事务
            return 1;
        }

        /// <summary>
        /// Inserts a new header stamped with DateTime.Now.Ticks, state Finished and a completed
        /// amount of 0, then returns max(rowid) as the id of the row just added. It runs inside the
        /// transaction that RunInsert has begun.
        /// </summary>
        private int Add(AddZKCommand c)
        {
            //直接插入记录
            Stt.cmd.CommandText = "insert into cgrkdhzb values(null,@fsrq,@djzt,@jbrid,@dwid,@ckid,@yhe,@ywje,@wcje,@bz)";
            Stt.cmd.Parameters.AddWithValue("@fsrq", DateTime.Now.Ticks);//本地时间戳
            Stt.cmd.Parameters.AddWithValue("@djzt", BillState.Finished);//单据状态 结束
            Stt.cmd.Parameters.AddWithValue("@jbrid", c.jbrid);//经办人
            Stt.cmd.Parameters.AddWithValue("@dwid", c.dwid);//单位
            Stt.cmd.Parameters.AddWithValue("@ckid", c.ckid);//仓库
            Stt.cmd.Parameters.AddWithValue("@yhe", c.yhje);//优惠金额
            Stt.cmd.Parameters.AddWithValue("@ywje", c.ywje);//业务金额
            Stt.cmd.Parameters.AddWithValue("@wcje", 0);//完成金额
            Stt.cmd.Parameters.AddWithValue("@bz", c.bz);//备注
            Stt.cmd.ExecuteNonQuery();
            //获取主表的ID
            Stt.cmd.CommandText = "select max(rowid)from cgrkdhzb";
            return Convert.ToInt32(Stt.cmd.ExecuteScalar());
        }
    }
}
