// Stand-in for the ExcelPlus server "Excel服务端" (stack B, TcpClient.cs): answers login, account and password frames from
// its own accounts table and runs the client's SQL (DrameLio/Common.cs) on one SQLite database, one connection per client.
// A remote shutdown request is only logged. Arguments: [database path, default excelplus.db] [port, default 16860].
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using ExcelPlus;

namespace ExcelServer
{
    static class Program
    {
        // Right codes of AuthorityManage.cs as first..last ranges; the seeded account holds them all with every flag bit.
        static readonly int[] Codes = { 0, 0, 1, 4, 101, 105, 201, 205, 301, 306, 401, 404, 501, 508, 601, 608, 701, 705 };
        const int AllFlags = 1 | 2 | 4 | 8 | 16 | 32 | 1024;
        static string connStr, logFile;

        static void Main(string[] args)
        {
            string db = Path.GetFullPath(args.Length > 0 ? args[0] : "excelplus.db");
            int port = args.Length > 1 ? int.Parse(args[1]) : 16860;
            connStr = "Data Source=" + db + ";Default Timeout=2";
            logFile = Path.Combine(Path.GetDirectoryName(db), "shutdown-requests.log");
            if (!File.Exists(db)) Create();
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine(Now() + " Excel服务端 listening on 127.0.0.1:" + port + ", database " + db);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Create()
        {
            using (var conn = Open())
            {
                Exec(conn, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
                string sql = "pragma journal_mode=wal;create table accounts(id INTEGER PRIMARY KEY, gsid INTEGER, company TEXT, name TEXT, password TEXT, remark TEXT, unique(company, name));" +
                    "create table rights(zhid INTEGER, code INTEGER, flags INTEGER);insert into accounts values(1, 1, 'demo', 'admin', '123456', '');insert into rights values";
                for (int i = 0; i < Codes.Length; i += 2)
                    for (int c = Codes[i]; c <= Codes[i + 1]; c++)
                        sql += (c > 0 ? "," : "") + "(1," + c + "," + AllFlags + ")";
                Exec(conn, sql);
            }
        }

        static void Serve(TcpClient client)
        {
            string who = client.Client.RemoteEndPoint.ToString();
            Console.WriteLine(Now() + " connected " + who);
            try
            {
                using (client)
                using (var conn = Open())
                {
                    var stream = client.GetStream();
                    var head = new byte[5];
                    while (ReadFull(stream, head))
                    {
                        var body = new byte[BitConverter.ToInt32(head, 0)];
                        if (!ReadFull(stream, body)) break;
                        if (head[4] == 5) Send(stream, 5, Sql(conn, body));
                        else if (head[4] == 255 && body.Length > 0)
                        {
                            var reply = Account(conn, body);
                            if (reply != null) Send(stream, 255, reply);
                        }
                        else if (head[4] == 0 && body.Length > 0 && body[0] == 200) Shutdown(who);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(Now() + " " + who + ": " + e.Message);
            }
            Console.WriteLine(Now() + " disconnected " + who);
        }

        // 202 NonQuery, 203 Scalar, 204 Reader, 205 Begin, 206 Commit. An error is logged and answered with an empty body.
        static byte[] Sql(SQLiteConnection conn, byte[] body)
        {
            string text = null;
            try
            {
                byte op = body[0];
                if (op == 205 || op == 206)
                {
                    // A Begin inside an open transaction commits it first: the client already had replies for its statements.
                    if (!conn.AutoCommit) Exec(conn, "commit");
                    if (op == 205) Exec(conn, "begin immediate");
                    return new byte[0];
                }
                var list = (ListParameters)new BinaryFormatter().Deserialize(new MemoryStream(body, 1, body.Length - 1));
                text = list.CommandText;
                using (var cmd = new SQLiteCommand(text, conn))
                {
                    foreach (var p in list)
                    {
                        object v = p.Value;
                        if (v is Enum) v = Convert.ToInt32(v);
                        else if (v is decimal) v = (double)(decimal)v;
                        cmd.Parameters.AddWithValue(p.Name, v ?? DBNull.Value);
                    }
                    if (op == 202) return BitConverter.GetBytes(cmd.ExecuteNonQuery());
                    if (op == 203)
                    {
                        object v = cmd.ExecuteScalar();
                        return v == null ? new byte[0] : Serialize(new ObjectValue { Value = v }, false);
                    }
                    if (op != 204) return new byte[0];
                    var raw = new RawData();
                    using (var r = cmd.ExecuteReader())
                        while (r.Read())
                        {
                            var row = new List<object>(r.FieldCount);
                            for (int i = 0; i < r.FieldCount; i++) row.Add(r.GetValue(i));
                            raw.Values.Add(row);
                        }
                    return Serialize(raw, true);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(Now() + " SQL error: " + e.Message.Replace('\n', ' ') + " | " + text);
                return new byte[0];
            }
        }

        // 105 login -> 106, 101 apply account -> 102, 107 change password -> 108; hr 1 = done, -1 = refused.
        static byte[] Account(SQLiteConnection conn, byte[] body)
        {
            var r = new BinaryReader(new MemoryStream(body));
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            switch (r.ReadByte())
            {
                case 105:
                    {
                        string company = r.ReadString(), name = r.ReadString(), password = r.ReadString();
                        object id = Scalar(conn, "select id from accounts where company = ? and name = ? and password = ?", company, name, password);
                        w.Write((byte)106);
                        if (id == null)
                        {
                            Console.WriteLine(Now() + " login refused: " + company + "/" + name);
                            w.Write(-1); w.Write(0); w.Write(0); w.Write(0);
                            break;
                        }
                        var rights = new MemoryStream();
                        var rw = new BinaryWriter(rights);
                        using (var cmd = Cmd(conn, "select code, flags from rights where zhid = ? order by code", id))
                        using (var rd = cmd.ExecuteReader())
                            while (rd.Read())
                            {
                                rw.Write(Convert.ToInt32(rd.GetValue(0)));
                                rw.Write(Convert.ToInt32(rd.GetValue(1)));
                            }
                        w.Write(1);
                        w.Write(Convert.ToInt32(Scalar(conn, "select gsid from accounts where id = ?", id)));
                        w.Write(Convert.ToInt32(id));
                        w.Write((int)rights.Length);
                        w.Write(rights.ToArray());
                        Console.WriteLine(Now() + " login " + company + "/" + name);
                        break;
                    }
                case 101:
                    {
                        string company = r.ReadString(), name = r.ReadString(), password = r.ReadString(), remark = r.ReadString();
                        w.Write((byte)102);
                        if (Scalar(conn, "select id from accounts where company = ? and name = ?", company, name) != null)
                        {
                            w.Write(-1); w.Write(0); w.Write(0);
                            break;
                        }
                        object gsid = Scalar(conn, "select coalesce((select gsid from accounts where company = ?), (select max(gsid) + 1 from accounts), 1)", company);
                        Exec(conn, "insert into accounts values(null, ?, ?, ?, ?, ?)", gsid, company, name, password, remark);
                        w.Write(1);
                        w.Write(Convert.ToInt32(gsid));
                        w.Write((int)conn.LastInsertRowId);
                        break;
                    }
                case 107:
                    {
                        int grid = r.ReadInt32();
                        string old = r.ReadString(), password = r.ReadString();
                        w.Write((byte)108);
                        w.Write(Exec(conn, "update accounts set password = ? where id = ? and password = ?", password, grid, old) == 1 ? 1 : -1);
                        break;
                    }
                default:
                    return null;
            }
            return ms.ToArray();
        }

        static void Shutdown(string who)
        {
            string line = Now() + " shutdown requested by " + who + " (not done)";
            Console.WriteLine(line);
            lock (logFile) File.AppendAllText(logFile, line + Environment.NewLine);
        }

        static SQLiteConnection Open()
        {
            var conn = new SQLiteConnection(connStr);
            conn.Open();
            return conn;
        }

        static SQLiteCommand Cmd(SQLiteConnection conn, string sql, params object[] args)
        {
            var cmd = new SQLiteCommand(sql, conn);
            foreach (var a in args) cmd.Parameters.AddWithValue(null, a);
            return cmd;
        }

        static int Exec(SQLiteConnection conn, string sql, params object[] args)
        {
            using (var cmd = Cmd(conn, sql, args)) return cmd.ExecuteNonQuery();
        }

        static object Scalar(SQLiteConnection conn, string sql, params object[] args)
        {
            using (var cmd = Cmd(conn, sql, args)) return cmd.ExecuteScalar();
        }

        static byte[] Serialize(object o, bool gzip)
        {
            var ms = new MemoryStream();
            using (Stream s = gzip ? new GZipStream(ms, CompressionMode.Compress) : (Stream)ms) new BinaryFormatter().Serialize(s, o);
            return ms.ToArray();
        }

        static bool ReadFull(Stream s, byte[] buf)
        {
            for (int n = 0, k; n < buf.Length; n += k)
                if ((k = s.Read(buf, n, buf.Length - n)) <= 0) return false;
            return true;
        }

        static void Send(Stream s, byte type, byte[] body)
        {
            var frame = new byte[body.Length + 5];
            BitConverter.GetBytes(body.Length).CopyTo(frame, 0);
            frame[4] = type;
            body.CopyTo(frame, 5);
            s.Write(frame, 0, frame.Length);
        }

        static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
