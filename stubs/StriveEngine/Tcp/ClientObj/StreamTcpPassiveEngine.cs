// Stand-in for StriveEngine's stream TCP client engine (Net/CMClient.cs): connects to ip:port, cuts the byte stream into whole
// messages (header + body) with the IStreamContractHelper, reports loss and reconnects.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using StriveEngine.Core;
using StriveEngine.Tcp.Passive;

namespace StriveEngine.Tcp.ClientObj
{
    public class StreamTcpPassiveEngine : ITcpPassiveEngine
    {
        readonly string ip;
        readonly int port;
        readonly IStreamContractHelper helper;
        readonly object connectLock = new object();
        readonly object sendLock = new object();
        volatile TcpClient client;
        volatile bool disposed;

        public StreamTcpPassiveEngine(string ip, int port, IStreamContractHelper helper)
        {
            this.ip = ip;
            this.port = port;
            this.helper = helper;
            MaxMessageSize = 1024 * 1024;
        }

        public event CbDelegate<IPEndPoint, byte[]> MessageReceived;
        public event CbDelegate ConnectionInterrupted;
        public event CbDelegate ConnectionRebuildSucceed;
        public event CbDelegate<INetworkEngine> EngineDisposed;

        public bool AutoReconnect { get; set; }
        public int MaxMessageSize { get; set; }
        public bool Connected { get { return client != null; } }

        public void Initialize()
        {
            if (disposed) throw new ObjectDisposedException(GetType().Name);
            Connect();
        }

        // Opens a new connection unless one is open; true when this call opened it.
        bool Connect()
        {
            lock (connectLock)
            {
                if (disposed || client != null) return false;
                TcpClient c = new TcpClient();
                try
                {
                    c.Connect(ip, port);
                }
                catch
                {
                    c.Close();
                    throw;
                }
                client = c;
                new Thread(() => Receive(c)) { IsBackground = true }.Start();
                return true;
            }
        }

        void Receive(TcpClient c)
        {
            IPEndPoint server = (IPEndPoint)c.Client.RemoteEndPoint;
            NetworkStream stream = c.GetStream();
            try
            {
                while (true)
                {
                    byte[] header = new byte[helper.MessageHeaderLength];
                    if (!ReadAll(stream, header, 0)) break;
                    long size = (long)header.Length + helper.ParseMessageBodyLength(header);
                    if (size < header.Length || size > MaxMessageSize) break;
                    byte[] message = new byte[size];
                    Buffer.BlockCopy(header, 0, message, 0, header.Length);
                    if (!ReadAll(stream, message, header.Length)) break;
                    CbDelegate<IPEndPoint, byte[]> handler = MessageReceived;
                    if (handler != null) handler(server, message);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            Lost(c);
        }

        static bool ReadAll(NetworkStream stream, byte[] buffer, int offset)
        {
            while (offset < buffer.Length)
            {
                int n = stream.Read(buffer, offset, buffer.Length - offset);
                if (n == 0) return false;
                offset += n;
            }
            return true;
        }

        void Lost(TcpClient c)
        {
            c.Close();
            lock (connectLock)
            {
                if (client != c || disposed) return;
                client = null;
            }
            CbDelegate handler = ConnectionInterrupted;
            if (handler != null) handler();
            if (AutoReconnect) new Thread(() =>
            {
                while (!disposed && client == null)
                {
                    Thread.Sleep(1000);
                    if (AutoReconnect) Rebuild();
                }
            }) { IsBackground = true }.Start();
        }

        bool Rebuild()
        {
            try
            {
                if (!Connect()) return false;
            }
            catch (SocketException)
            {
                return false;
            }
            CbDelegate handler = ConnectionRebuildSucceed;
            if (handler != null) handler();
            return true;
        }

        public void Reconnect(int count, int spanMs)
        {
            for (int i = 0; i < count && !disposed && client == null; i++)
            {
                if (i > 0) Thread.Sleep(spanMs);
                if (Rebuild()) return;
            }
        }

        public void PostMessageToServer(byte[] message)
        {
            PostMessageToServer(message, ActionTypeOnChannelIsBusy.Continue);
        }

        // Sends whole messages one at a time; with no connection the message is dropped (loss is reported by ConnectionInterrupted).
        public void PostMessageToServer(byte[] message, ActionTypeOnChannelIsBusy action)
        {
            TcpClient c = client;
            if (c == null) return;
            try
            {
                lock (sendLock) c.GetStream().Write(message, 0, message.Length);
            }
            catch (IOException) { Lost(c); }
            catch (InvalidOperationException) { Lost(c); }
        }

        public void DisposeAsyn()
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                TcpClient c;
                lock (connectLock)
                {
                    if (disposed) return;
                    disposed = true;
                    c = client;
                    client = null;
                }
                if (c != null) c.Close();
                CbDelegate<INetworkEngine> handler = EngineDisposed;
                if (handler != null) handler(this);
            });
        }
    }
}
