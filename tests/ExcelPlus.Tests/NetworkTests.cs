/*
 * Exercises the client's network layer directly: signing in over CMClient.TcpClient, running
 * inserts, scalars, readers and a transaction through the shared Stt command and connection, and
 * round-tripping a raw Packet. The assembly attribute turns off parallel runs, so these tests
 * never overlap the window tests that use the same static command.
 */
using System;
using System.IO;
using System.Linq;
using ExcelPlus.Net;
using Xunit;
using Stt = DrameLio.Stt;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ExcelPlus.Tests
{
    [Collection("server")]
    public class NetworkTests
    {
        [Fact]
        public void SignInGrantsSortedRightsAndRefusesAWrongPassword()
        {
            int gsid, grid;
            byte[] authority = null;
            // Login returns 1 on success and fills the rights bytes. TranslateToAuts turns them
            // into Authority entries, which must already be in name order.
            Assert.Equal(1, CMClient.TcpClient.Login(ServerFixture.Company, ServerFixture.User, ServerFixture.Password, out gsid, out grid, ref authority));
            Authority[] rights = AuthorityManage.TranslateToAuts(authority);
            Assert.Equal(rights.Select(a => a.Name).OrderBy(n => n), rights.Select(a => a.Name));
            int index;
            Assert.True(AuthorityManage.GetOPAuthorityIndex("远程关机", out index));

            authority = null;
            // A wrong password must return something other than 1 and leave the rights bytes null.
            // The correct sign-in is then repeated and must succeed again.
            Assert.NotEqual(1, CMClient.TcpClient.Login(ServerFixture.Company, ServerFixture.User, "wrong", out gsid, out grid, ref authority));
            Assert.Null(authority);
            Assert.Equal(1, CMClient.TcpClient.Login(ServerFixture.Company, ServerFixture.User, ServerFixture.Password, out gsid, out grid, ref authority));
        }

        [Fact]
        public void InsertScalarAndReaderRunOnTheServer()
        {
            Stt.cmd.CommandText = "insert into ckzlb(ckmc, fzr) values(@mc, @fzr)";
            Stt.cmd.Parameters.AddWithValue("@mc", "二号仓");
            Stt.cmd.Parameters.AddWithValue("@fzr", "张三");
            // ExecuteNonQuery reports one affected row, and Last_Insert_RowID gives that row's id
            // for the three reads below.
            Assert.Equal(1, Stt.cmd.ExecuteNonQuery());
            int id = Stt.Last_Insert_RowID();

            Assert.Equal("二号仓", Stt.GetStringFieldById("ckzlb", "ckmc", id));
            Stt.cmd.CommandText = "select count(*) from ckzlb where id = @id";
            Stt.cmd.Parameters.AddWithValue("@id", id);
            Assert.Equal(1, Convert.ToInt32(Stt.cmd.ExecuteScalar()));

            Stt.cmd.CommandText = "select id, ckmc, fzr from ckzlb where id = @id";
            Stt.cmd.Parameters.AddWithValue("@id", id);
            Stt.reader = Stt.cmd.ExecuteReader();
            Assert.True(Stt.reader.Read());
            Assert.Equal(id, Convert.ToInt32(Stt.reader.GetValue(0)));
            Assert.Equal("张三", Stt.reader.GetValue(2));
            // Exactly one row matches, so a second Read returns false.
            Assert.False(Stt.reader.Read());
            Stt.reader.Close();
        }

        [Fact]
        public void ATransactionKeepsItsConnectionForLastInsertRowId()
        {
            // The insert, the id lookup and UpdateBank run inside one transaction. After commit
            // the balance is 100 + 25.5 = 125.5, so UpdateBank adds to the stored value.
            Stt.trans = Stt.conn.BeginTransaction();
            Stt.cmd.CommandText = "insert into yhzhb(zhmc, zh, zhye) values('测试账户', '6222', 100)";
            Stt.cmd.ExecuteNonQuery();
            int id = Stt.Last_Insert_RowID();
            Stt.UpdateBank(id, 25.5m);
            Stt.trans.Commit();
            Stt.cmd.CommandText = "select zhye from yhzhb where id = @id";
            Stt.cmd.Parameters.AddWithValue("@id", id);
            Assert.Equal(125.5m, Fun.ToDecimal(Stt.cmd.ExecuteScalar()));
        }

        [Fact]
        public void APaymentCommandIsWrittenBackAsItWasRead()
        {
            // The bytes are laid out as an InsertFK command. Packet must read them and write back
            // the identical sequence.
            var sent = new MemoryStream();
            var bw = new BinaryWriter(sent);
            bw.Write(1);
            bw.Write((int)DBCommandType.InsertFK);
            bw.Write(0); bw.Write(0); bw.Write(0);                      // database, table, tag
            bw.Write(0); bw.Write(0);                                   // rows, columns
            bw.Write(7); bw.Write(3); bw.Write(1); bw.Write(4); bw.Write(0); // dwid, jbrid, zhid, ywlx, xt
            bw.Write(12.5); bw.Write(0.0); bw.Write(0);                 // je, syjyk, bz
            var packet = new Packet();
            packet.ReadFromStream(new BinaryReader(new MemoryStream(sent.ToArray())));
            var back = new MemoryStream();
            packet.WriteToStream(new BinaryWriter(back));
            Assert.Equal(sent.ToArray(), back.ToArray());
        }
    }
}
