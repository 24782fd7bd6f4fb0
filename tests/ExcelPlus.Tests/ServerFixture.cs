using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ExcelPlus;
using ExcelPlus.Net;
using Xunit;

namespace ExcelPlus.Tests
{
    /// <summary>
    /// Starts the server stand-in on a fresh database, starts the client as Program.Main does (main window and client.ini in
    /// a fresh folder, not shown) and signs in with the seeded account as the login dialog does. Under mono another process
    /// sees the server by its host binary's name, so a copy of mono named Excel服务端 runs it.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public const string Company = "demo", User = "admin", Password = "123456";
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "excelplus-tests-" + Guid.NewGuid().ToString("N"));
        public readonly frm_Main Main;
        Process server;

        public ServerFixture()
        {
            Directory.CreateDirectory(Dir);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string host = Path.Combine(bin, "Excel服务端");
            if (!File.Exists(host))
            {
                File.Copy("/usr/bin/mono-sgen", host);
            }
            server = Process.Start(new ProcessStartInfo(host, "Excel服务端.exe \"" + Path.Combine(Dir, "excelplus.db") + "\"")
            {
                WorkingDirectory = bin,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            server.OutputDataReceived += (s, e) => { };
            server.BeginOutputReadLine();
            WaitForPort();
            Directory.SetCurrentDirectory(Dir);
            Main = Program.Start();
            byte[] authority = null;
            int gsid, grid;
            Assert.Equal(1, CMClient.TcpClient.Login(Company, User, Password, out gsid, out grid, ref authority));
            AuthorityManage.Authorities = AuthorityManage.TranslateToAuts(authority);
        }

        static void WaitForPort()
        {
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new System.Net.Sockets.TcpClient("127.0.0.1", 16860)) return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("server stand-in did not start");
        }

        public void Dispose()
        {
            Main.Dispose();
            server.Kill();
            server.WaitForExit();
            Directory.SetCurrentDirectory(Path.GetTempPath());
            Directory.Delete(Dir, true);
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
