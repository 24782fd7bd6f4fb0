/*
 * Keeps this client in touch with a relay server: an HTTP login returns the server's host and
 * port, then a TCP passive engine connects and sends a Connection datagram carrying account,
 * password and client ID. Outgoing datagrams are stored in table fsc by QueueDatagram.
 * StartSendDatagram sends them one at a time and deletes a row only after a Confirm whose ticks
 * and size match the static ResultTicks and ResultSize. Incoming Message, Instruction and Packet
 * datagrams are confirmed and checked against table rzb for repeats. New ones go into
 * ReceivedDatagram, and StartReceiveDatagram passes them to DBCommandRunner. Three static
 * ManualResetEvents wake the sender, the receiver and a caller waiting on SendMessageToServe, and
 * database work on the shared Ins.cmd is mostly marshalled onto the main form's thread with
 * Invoke.
 */
using Ins = ExcelPlus.Fun;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Net;
using System.Collections.Specialized;
using System.Windows.Forms;
using StriveEngine;
using StriveEngine.Core;
using StriveEngine.Tcp.Passive;
using StriveEngine.Tcp.ClientObj;

namespace ExcelPlus.Net
{
    public class CMClient
    {
        #region CMClient

        /// <summary>
        /// Inbound datagrams that passed the repeat check, waiting for StartReceiveDatagram.
        /// Enqueue and Dequeue lock on the queue itself.
        /// </summary>
        public static Queue<byte[]> ReceivedDatagram = new Queue<byte[]>();
        /// <summary>
        /// Wakes the send loop. A matching Confirm sets it while IsWaitConfirm is true. A
        /// Connection reply or QueueDatagram sets it while IsWaitConfirm is false. Engine disposal
        /// also sets it.
        /// </summary>
        public static ManualResetEvent manualEventSend = new ManualResetEvent(false);
        public static ManualResetEvent manualEventReceive = new ManualResetEvent(false);
        /// <summary>
        /// Set when a RawDBCommand reply has been stored in realDatagram, releasing
        /// SendMessageToServe.
        /// </summary>
        public static ManualResetEvent manualEventReal = new ManualResetEvent(false);
        private static byte[] realDatagram;

        private static bool isLocalServer;
        public static bool IsLocalServer
        {
            get { return isLocalServer; }
            set { isLocalServer = value; }
        }
        /// <summary>
        /// True only while StartSendDatagram waits for a confirmation, so new work or a Connection
        /// reply cannot end that wait early; only the matching Confirm can.
        /// </summary>
        public static bool IsWaitConfirm;

        bool isConnected;
        private bool IsConnected
        {
            get
            {
                return isConnected;
            }
            set
            {
                // Each assignment updates the main form's online indicator. Each assignment of
                // false queues another AutoReconnect loop on the thread pool.
                isConnected = value;
                Ins.FMain.SetOnline(isConnected);
                if (!isConnected) System.Threading.ThreadPool.QueueUserWorkItem(AutoReconnect);
            }
        }

        public string ServerIP;
        public int Port;
        public Thread ThreadCM;
        public Thread ThreadSend;
        public Thread ThreadReceive;

        /// <summary>
        /// Login may show dialogs and make an HTTP request, so it runs on ThreadCM instead of
        /// blocking the caller.
        /// </summary>
        public CMClient()
        {
            ThreadCM = new Thread(StartWork);
            ThreadCM.Start();
        }

        /// <summary>
        /// The TCP engine is opened only if ConnectWeb returns true. A cancelled or rejected login
        /// ends the thread here.
        /// </summary>
        public void StartWork()
        {
            Ins.Message("正在登录");
            if (!ConnectWeb())
            {
                Ins.Message("登录失败");
                return;
            }
            else
            {
                Ins.Message("登录成功");
            }
            StartStriveServer();
        }

        /// <summary>
        /// Disposal is asynchronous; the shutdown steps run later in
        /// TcpPassiveEngine_EngineDisposed.
        /// </summary>
        public void StopWork()
        {
            if (TcpPassiveEngine != null) TcpPassiveEngine.DisposeAsyn();
        }

        private void StartStriveServer()
        {
            try
            {
                // When a process with this name runs on this machine, the host from login is
                // replaced with loopback and the port from login is kept.
                if (Common.CheckProcess("Excel服务器"))
                {
                    ServerIP = "127.0.0.1";
                }

                TcpPassiveEngine = NetworkEngineFactory.CreateStreamTcpPassivEngine(ServerIP, Port, new StreamContractHelper());
                TcpPassiveEngine.MessageReceived += new CbDelegate<IPEndPoint, byte[]>(tcpPassiveEngine_MessageReceived);
                TcpPassiveEngine.AutoReconnect = true;
                TcpPassiveEngine.ConnectionInterrupted += new CbDelegate(tcpPassiveEngine_ConnectionInterrupted);
                TcpPassiveEngine.ConnectionRebuildSucceed += new CbDelegate(tcpPassiveEngine_ConnectionRebuildSucceed);
                TcpPassiveEngine.EngineDisposed += new CbDelegate<INetworkEngine>(TcpPassiveEngine_EngineDisposed);
                TcpPassiveEngine.MaxMessageSize = int.MaxValue;
                TcpPassiveEngine.Initialize();

                // The payload is account, password and client ID joined with dots. IsConnected
                // turns true only when the server answers with its own Connection datagram.
                Datagram datagram = new Datagram(Ins.IPAccount + "." + Ins.IPPassword + "." + Ins.ClientID);
                datagram.DatagramType = DatagramTypeEnum.Connection;
                TcpPassiveEngine.PostMessageToServer(datagram.GetBytes());
            }
            catch
            {
                // A failure anywhere in setup, including engine creation, falls back to the
                // reconnect loop.
                System.Threading.ThreadPool.QueueUserWorkItem(AutoReconnect);
            }
        }

        /// <summary>
        /// Sets the global exit flag, then releases both loops so they wake, see the flag and abort
        /// their threads.
        /// </summary>
        void TcpPassiveEngine_EngineDisposed(INetworkEngine obj)
        {
            ThreadSync.ApplicationExit = true;
            manualEventSend.Set();
            manualEventReceive.Set();
            this.ThreadCM.Abort();
        }

        void tcpPassiveEngine_ConnectionInterrupted()
        {
            this.IsConnected = false;
        }

        /// <summary>
        /// After the engine restores the socket, the same Connection datagram is sent again so the
        /// server registers this client anew.
        /// </summary>
        void tcpPassiveEngine_ConnectionRebuildSucceed()
        {
            Datagram datagram = new Datagram(Ins.IPAccount + "." + Ins.IPPassword + "." + Ins.ClientID);
            datagram.DatagramType = DatagramTypeEnum.Connection;
            TcpPassiveEngine.PostMessageToServer(datagram.GetBytes());
        }

        void tcpPassiveEngine_MessageReceived(System.Net.IPEndPoint serverIPE, byte[] receivedDatagram)
        {
            DatagramTypeEnum datagramType = Datagram.GetDatagramType(receivedDatagram);
            long ticks = Datagram.GetTicks(receivedDatagram);
            // The destination is read but its value is not used.
            Datagram.GetDestPoint(receivedDatagram);
            var srcPoint = Datagram.GetSrcPoint(receivedDatagram);
            int size = 0;

            switch (datagramType)
            {
                case DatagramTypeEnum.Confirm:
                    // The length that the Confirm acknowledges is read as an Int32 at byte offset
                    // 32.
                    size = BitConverter.ToInt32(receivedDatagram, 32);
                    // Only a confirmation matching both the ticks and the byte length of the
                    // datagram in flight counts. Example: a 1200-byte datagram sent with ticks T
                    // succeeds on Confirm(T, 1200). Both fields are zeroed, and StartSendDatagram
                    // reads zero as success. Any other Confirm is ignored, so the row stays in
                    // fsc.
                    if (ResultTicks == ticks && ResultSize == size)
                    {
                        Interlocked.Exchange(ref ResultTicks, 0);
                        Interlocked.Exchange(ref ResultSize, 0);
                        if (IsWaitConfirm) manualEventSend.Set();
                    }
                    break;
                case DatagramTypeEnum.Connection:
                    IsConnected = true;
                    if (!IsWaitConfirm) manualEventSend.Set();
                    break;
                case DatagramTypeEnum.Message:
                case DatagramTypeEnum.Instruction:
                case DatagramTypeEnum.Packet:
                    size = Datagram.GetSize(receivedDatagram);
                    // A datagram whose header size differs from its real length is dropped without
                    // a confirmation, so the sender's wait fails and it may send again.
                    if (size != receivedDatagram.Length) break;
                    Datagram datagram = new Datagram();
                    // The Confirm carries the received length and the original ticks, the pair the
                    // sending side matches in its Confirm case.
                    datagram.Data = BitConverter.GetBytes(receivedDatagram.Length);
                    datagram.DatagramType = DatagramTypeEnum.Confirm;
                    datagram.RespondType = RespondTypeEnum.Received;
                    datagram.SrcPoint = Ins.ClientID;
                    datagram.Ticks = Datagram.GetTicks(receivedDatagram);
                    TcpPassiveEngine.PostMessageToServer(datagram.GetBytes(), ActionTypeOnChannelIsBusy.Continue);

                    // The Confirm has already been sent before this check, so a resent copy of a
                    // stored datagram is acknowledged but not queued twice.
                    if (CheckReceiveRecord(srcPoint, ticks))
                    {
                        lock (ReceivedDatagram)
                        {
                            ReceivedDatagram.Enqueue(receivedDatagram);
                        }
                        manualEventReceive.Set();

                        Ins.Message(string.Format("{0} 发来1条消息", serverIPE));
                    }
                    else
                    {
                        Ins.Message(string.Format("{0} 重复消息，已被丢弃", serverIPE));
                    }
                    break;
                case DatagramTypeEnum.RawDBCommand:
                    // Only the latest RawDBCommand reply is kept; a later one overwrites an unread
                    // earlier one.
                    realDatagram = receivedDatagram;
                    manualEventReal.Set();
                    break;
            }
        }

        #region 清除过期的日志记录

        /// <summary>
        /// Deletes rzb records whose jssj, stored as DateTime ticks, is more than 30 days old.
        /// </summary>
        public void ClearReceiveRecord()
        {
            int num = 0;
            MethodInvoker action = () =>
            {
                Ins.cmd.CommandText = "delete from rzb where jssj < @v1";
                Ins.cmd.Parameters.Clear();
                Ins.cmd.Parameters.AddWithValue("@v1", DateTime.Now.AddDays(-30).Ticks);
                num = Ins.cmd.ExecuteNonQuery();
            };
            // Ins.cmd is shared, so the query runs on the main form's thread via Invoke. If the
            // form is gone, the calling thread aborts instead.
            if (Ins.FMain.IsDisposed) Thread.CurrentThread.Abort();
            else Ins.FMain.Invoke(action);
            if (num > 0) Ins.Message("清除过期的日志记录 " + num);
        }

        /// <summary>
        /// Returns true and records (userid, ticks) when that pair is new, false when it is already
        /// in rzb. The check and the insert run in one Invoke, so other Invoke'd database work
        /// cannot run between them.
        /// </summary>
        public bool CheckReceiveRecord(short userid, long ticks)
        {
            int num = 0;
            MethodInvoker action = () =>
                {
                    Ins.cmd.CommandText = "select count(*) from rzb where userid = @v1 and ticks = @v2 limit 1";
                    Ins.cmd.Parameters.Clear();
                    Ins.cmd.Parameters.AddWithValue("@v1", userid);
                    Ins.cmd.Parameters.AddWithValue("@v2", ticks);
                    num = Convert.ToInt32(Ins.cmd.ExecuteScalar());
                    if (num == 0)
                    {
                        Ins.cmd.CommandText = "insert into rzb values(@v1,@v2,@v3)";
                        Ins.cmd.Parameters.Clear();
                        Ins.cmd.Parameters.AddWithValue("@v1", userid);
                        Ins.cmd.Parameters.AddWithValue("@v2", ticks);
                        Ins.cmd.Parameters.AddWithValue("@v3", DateTime.Now.Ticks);
                        Ins.cmd.ExecuteNonQuery();
                    }
                };
            if (Ins.FMain.IsDisposed) Thread.CurrentThread.Abort();
            else Ins.FMain.Invoke(action);
            if (num == 0) return true;
            return false;
        }

        #endregion

        /// <summary>
        /// Runs forever. It counts the rows in fsc and sends that many, oldest first, each waiting
        /// for its Confirm. It then recounts after a second, or sleeps on manualEventSend when the
        /// table is empty.
        /// </summary>
        public void StartSendDatagram()
        {
            long ticks = 0;
            int size = 0;
            // Suppresses the start message on passes that follow a restart.
            bool announce = true;
            while (true)
            {
                if (announce) Ins.Message("开始上传");
                announce = true;
                if (ThreadSync.ApplicationExit)
                {
                    ThreadSend.Abort();
                    return;
                }

                int count = 0;
                MethodInvoker countAction = () =>
                {
                    Ins.cmd.CommandText = "select count(*) from fsc";
                    count = Convert.ToInt32(Ins.cmd.ExecuteScalar());
                };
                if (Ins.FMain.IsDisposed) Thread.CurrentThread.Abort();
                else Ins.FMain.Invoke(countAction);

                bool restart = false;
                while (count > 0)
                {
                    int id = 0;
                    byte[] datagram = null;
                    MethodInvoker readAction = () =>
                        {
                            // Oldest by the time column, which QueueDatagram fills with
                            // DateTime.Now.Ticks.
                            Ins.cmd.CommandText = "select id,value from fsc order by time limit 1";
                            Ins.reader = Ins.cmd.ExecuteReader();
                            Ins.reader.Read();
                            id = Convert.ToInt32(Ins.reader.GetValue(0));
                            datagram = Ins.reader.GetValue(1) as byte[];
                            Ins.reader.Close();
                        };
                    if (Ins.FMain.IsDisposed) Thread.CurrentThread.Abort();
                    else Ins.FMain.Invoke(readAction);

                    ticks = Datagram.GetTicks(datagram);
                    size = datagram.Length;

                    // When offline, the row stays, two reconnect attempts are made, and the outer
                    // loop restarts and recounts.
                    if (!TcpPassiveEngine.Connected)
                    {
                        IsConnected = false;
                        TcpPassiveEngine.Reconnect(2, 200);
                        Thread.Sleep(1000);
                        restart = true;
                        break;
                    }

                    // Published before posting so the MessageReceived handler can match the
                    // Confirm as soon as it arrives.
                    Interlocked.Exchange(ref ResultTicks, ticks);
                    Interlocked.Exchange(ref ResultSize, size);

                    IsWaitConfirm = true;
                    // Reset before posting so only a signal raised after this point can end the
                    // wait.
                    manualEventSend.Reset();
                    TcpPassiveEngine.PostMessageToServer(datagram, ActionTypeOnChannelIsBusy.Continue);
                    // Waits at most 10 s. Without a match, ResultTicks and ResultSize stay nonzero
                    // and the row is kept. It is still the oldest, so the next read returns it
                    // again.
                    manualEventSend.WaitOne(10000);
                    Thread.Sleep(500);
                    IsWaitConfirm = false;

                    if (ResultTicks == 0 && ResultSize == 0)
                    {
                        Ins.Message("上传成功");
                        MethodInvoker deleteAction = () =>
                            {
                                Ins.cmd.CommandText = "delete from fsc where id = @v1";
                                Ins.cmd.Parameters.Clear();
                                Ins.cmd.Parameters.AddWithValue("@v1", id);
                                Ins.cmd.ExecuteNonQuery();
                            };
                        if (Ins.FMain.IsDisposed) Thread.CurrentThread.Abort();
                        else Ins.FMain.Invoke(deleteAction);
                    }
                    // count is a snapshot. Example: with 3 rows, three sends are made, then after
                    // 1 s the outer loop recounts and picks up rows added meanwhile.
                    count--;
                    if (count == 0)
                    {
                        Thread.Sleep(1000);
                        restart = true;
                        break;
                    }
                }
                if (restart)
                {
                    announce = false;
                    continue;
                }
                // Reached only when the count was 0. Blocks until QueueDatagram, a Connection
                // reply or disposal sets the event.
                Ins.Message("等待任务");
                manualEventSend.Reset();
                manualEventSend.WaitOne();
            }
        }

        /// <summary>
        /// Drains ReceivedDatagram into DBCommandRunner.LoadPacket with a 500 ms pause between
        /// packets, then blocks until the MessageReceived handler signals new data.
        /// </summary>
        public void StartReceiveDatagram()
        {
            while (true)
            {
                if (ThreadSync.ApplicationExit)
                {
                    this.ThreadReceive.Abort();
                    return;
                }
                while (ReceivedDatagram.Count > 0)
                {
                    byte[] datagram = null;
                    lock (ReceivedDatagram)
                    {
                        datagram = ReceivedDatagram.Dequeue();
                    }
                    DBCommandRunner.LoadPacket(datagram);
                    Thread.Sleep(500);
                }
                manualEventReceive.Reset();
                manualEventReceive.WaitOne();
            }
        }

        //登录获取Excel服务器的信息
        bool ConnectWeb()
        {
            // With no saved account, the user may enter one, which is written to the ipzh and ipmm
            // settings. Cancelling either dialog returns false.
            if (string.IsNullOrEmpty(Ins.IPAccount))
            {
                if (DialogResult.OK == MessageBox.Show(Ins.FMain, "按“确定”用已有的IP帐号登录，按“取消”稍后申请新的IP帐号（选择 设置-网络设置）", "Excel进销存", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                {
                    frm_输入IP帐号 frm = new frm_输入IP帐号();
                    if (DialogResult.OK == frm.ShowDialog(Ins.FMain))
                    {
                        Ins.IPAccount = frm.Account;
                        Ins.IPPassword = frm.Pwd;
                        Ins.WriteSettings("ipzh", Ins.IPAccount);
                        Ins.WriteSettings("ipmm", Ins.IPPassword);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            WebClient client = new WebClient();
            NameValueCollection postVars = new NameValueCollection();
            postVars.Add("type", "client");
            postVars.Add("account", Ins.IPAccount);
            postVars.Add("password", Ins.IPPassword);
            byte[] data;
            try
            {
                // The form fields are type, account and password. The reply is either "fail" or
                // host:port.
                data = client.UploadValues("https://www.inventory-server.example/admin/cs.php", "POST", postVars);
            }
            catch
            {
                // A failed HTTP request still counts as a login, using loopback and port 8686.
                Ins.Message("连接失败！");
                ServerIP = "127.0.0.1";
                Port = 8686;
                return true;
            }
            string str = System.Text.Encoding.UTF8.GetString(data);
            if (str.Equals("fail"))
            {
                // Rejected credentials are cleared in memory and in settings, so the next start
                // prompts again.
                Ins.IPAccount = string.Empty;
                Ins.IPPassword = string.Empty;
                Ins.WriteSettings("ipzh", Ins.IPAccount);
                Ins.WriteSettings("ipmm", Ins.IPPassword);
                Ins.MessageBox("帐号或密码错误！");
                return false;
            }
            try
            {
                // Splits at the first colon; for example, a reply of h:9000 gives ServerIP h and
                // Port 9000. A reply without a colon makes IndexOf return -1, Substring throws,
                // and the catch falls back to loopback and port 8686.
                ServerIP = str.Substring(0, str.IndexOf(':'));
                Port = int.Parse(str.Substring(str.IndexOf(':') + 1));
            }
            catch
            {
                ServerIP = "127.0.0.1";
                Port = 8686;
                Ins.MessageBox("连接不到Excel服务器，创建或修改帐号密码后，请用新的帐号密码登陆Excel服务器。");
            }
            return true;
        }

        /// <summary>
        /// Stores the datagram in fsc with the current ticks as its sort time, then wakes the
        /// sender unless it is waiting for a confirmation; that row is then found on the next
        /// count. Ins.cmd runs here on the calling thread, not through Invoke.
        /// </summary>
        public static void QueueDatagram(Datagram datagram)
        {
            Ins.cmd.CommandText = "insert into fsc values(null,@v1,@v2)";
            Ins.cmd.Parameters.Clear();
            Ins.cmd.Parameters.AddWithValue("@v1", datagram.GetBytes());
            Ins.cmd.Parameters.AddWithValue("@v2", DateTime.Now.Ticks);
            Ins.cmd.ExecuteNonQuery();
            if (!IsWaitConfirm) manualEventSend.Set();
        }

        /// <summary>
        /// Tries once a second until the engine reports a connection or the application is exiting.
        /// </summary>
        public void AutoReconnect(object obj)
        {
            while (!ThreadSync.ApplicationExit && !TcpPassiveEngine.Connected)
            {
                System.Threading.Thread.Sleep(1000);
                TcpPassiveEngine.Reconnect(1, 200);
            }
        }

        #endregion

        #region Static

        public static ITcpPassiveEngine TcpPassiveEngine;

        /// <summary>
        /// 与服务端的连接，Program.Main创建
        /// </summary>
        public static TcpClient TcpClient;

        /// <summary>
        /// 发送消息并等待服务端的回复，5秒内无回复返回null
        /// </summary>
        public static object SendMessageToServe(TcpMessageType type, byte[] message)
        {
            return TcpClient.PostMessageToServer(type, message);
        }

        /// <summary>
        /// Ticks and size of the datagram awaiting confirmation; both are zero once it is
        /// confirmed.
        /// </summary>
        public static long ResultTicks;
        private static int ResultSize;
        /// <summary>
        /// Posts the datagram and waits up to 5 s for a RawDBCommand reply. Returns the reply's
        /// Data, or null if there is no engine or no reply arrives. Any RawDBCommand received in
        /// that window is taken as the reply.
        /// </summary>
        public static object SendMessageToServe(Datagram datagram)
        {
            realDatagram = null;
            if (TcpPassiveEngine == null) return null;
            manualEventReal.Reset();
            TcpPassiveEngine.PostMessageToServer(datagram.GetBytes(), ActionTypeOnChannelIsBusy.Continue);
            manualEventReal.WaitOne(5000, false);
            manualEventReal.Reset();
            if (realDatagram == null) return null;
            return new Datagram(realDatagram).Data;
        }
        /// <summary>
        /// Posts without waiting for any reply. Returns false only when the engine has not been
        /// created.
        /// </summary>
        public static bool PostMessageToServer(Datagram datagram)
        {
            if (TcpPassiveEngine == null) return false;
            TcpPassiveEngine.PostMessageToServer(datagram.GetBytes(), ActionTypeOnChannelIsBusy.Continue);
            return true;
        }

        #endregion
    }
}
