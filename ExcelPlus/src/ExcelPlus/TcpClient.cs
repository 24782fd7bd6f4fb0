/*
 * Keeps one pooled, asynchronous TCP connection to a server and puts blocking request/reply calls
 * on top of it for login, account application and password change. Initialize must run first,
 * because it builds the channel pool and the static buffer pools that every connection uses.
 * ConnectServer finds the server endpoint, either from a local process check or from an HTTP
 * lookup, then connects and starts the receive loop. ProcessReceive rebuilds framed messages, each
 * a 5-byte header plus a body, and passes every complete one to OnReceiveMessage. OnReceiveMessage
 * either wakes the waiting request through waitObject and waitAResetEvent, runs a remote command,
 * or raises MessageReceived.
 */
using Ins = ExcelPlus.Fun;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using ExcelPlus;
using DrameLio;
using HaierLib.SocketLib;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace ExcelPlus
{
    /// <summary>
    /// The buffer pools are static, so every instance shares them, and each Initialize call
    /// replaces them.
    /// </summary>
    public class TcpClient
    {
        /// <summary>
        /// Handshake between a requesting thread and the receive thread: the caller resets it,
        /// posts, and waits up to waitTime, and OnReceiveMessage sets it after filling waitObject.
        /// Every request method shares this event and waitObject, so a reply wakes whichever call
        /// is waiting and only one request can be matched at a time.
        /// </summary>
        private AutoResetEvent waitAResetEvent = new AutoResetEvent(false);

        /// <summary>
        /// Reply bytes passed from the receive thread to the waiting caller, marked volatile so the
        /// waiting thread sees the array the I/O thread wrote. For result messages the leading type
        /// byte is left out; for DataBase messages the whole body is kept.
        /// </summary>
        private volatile byte[] waitObject;
        private Socket serverSocket;
        private string serverIP;
        private string serverWanIP;
        private ushort serverWanPort;
        private string serverLanIP;
        private ushort serverLanPort;


        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException when serverChannelID is not a key of
        /// WorkingChannels.
        /// </summary>
        public Channel ServerChannel
        {
            get
            {
                return channels.WorkingChannels[serverChannelID];
            }

        }

        /// <summary>
        /// Set in ConnectServer from the popped channel; channel IDs are the loop indexes 0 to
        /// maxConnectionNum-1 assigned in Initialize.
        /// </summary>
        private int serverChannelID;

        /// <summary>
        /// Sends grid and both passwords on the current server channel and blocks for the reply. It
        /// returns the reply's first Int32, or 0 if nothing arrives within waitTime, so a timeout
        /// and a server result of 0 look the same. It does not call ConnectServer, so a connection
        /// must already exist.
        /// </summary>
        public int ChangeLoginPassword(int grid, string oldPassword, string newPassword)
        {
            using (MemoryStream loginStream = new MemoryStream())
            {
                using (BinaryWriter ms = new BinaryWriter(loginStream))
                {
                    // Request layout: one SystemMessageType byte, an Int32, then two strings, each
                    // written by BinaryWriter with a 7-bit encoded length prefix followed by UTF-8
                    // bytes.
                    ms.Write((byte)SystemMessageType.ClientChangePassword);
                    ms.Write(grid);
                    ms.Write(oldPassword);
                    ms.Write(newPassword);

                    // The reset comes before the post so that a Set left over from an earlier
                    // reply cannot end this wait early; resetting after the post could throw away
                    // a fast reply.
                    waitAResetEvent.Reset();
                    this.PostMessage(channels.WorkingChannels[serverChannelID], TcpMessageType.Unspecified, loginStream.ToArray());
                    ms.Close();

                    if (waitAResetEvent.WaitOne(waitTime))
                    {
                        var readStream = new BitReader(waitObject, 0);
                        var hr = readStream.ReadInt32();

                        return hr;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }

        /// <summary>
        /// Opens a fresh connection for gszhm, sends the four strings and waits for the reply. gsid
        /// and grid stay -1 unless the reply's first Int32 is positive; in that case the next two
        /// Int32 values fill them and the result is true. A failed connection, a timeout or a
        /// non-positive result all give false.
        /// </summary>
        public bool ApplyClientAccount(out int gsid, string gszhm, out int grid, string grzhm, string mm, string bz)
        {
            gsid = -1;
            grid = -1;

            if (ConnectServer(gszhm))
            {
                using (MemoryStream loginStream = new MemoryStream())
                {
                    using (BinaryWriter ms = new BinaryWriter(loginStream))
                    {
                        ms.Write((byte)SystemMessageType.ClientApplyAccount);
                        ms.Write(gszhm);
                        ms.Write(grzhm);
                        ms.Write(mm);
                        ms.Write(bz);

                        waitAResetEvent.Reset();
                        this.PostMessage(channels.WorkingChannels[serverChannelID], TcpMessageType.Unspecified, loginStream.ToArray());
                        ms.Close();

                        if (waitAResetEvent.WaitOne(waitTime))
                        {
                            var readStream = new BitReader(waitObject, 0);
                            var hr = readStream.ReadInt32();
                            if (hr > 0)
                            {
                                gsid = readStream.ReadInt32();
                                grid = readStream.ReadInt32();

                                return true;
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
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Milliseconds that each blocking request waits for its reply.
        /// </summary>
        private const int waitTime = 5000;

        /// <summary>
        /// If any running process has the given name, the loopback address and a fixed port are
        /// returned with no network lookup. Otherwise an HTTP post with
        /// SystemMessageType=ClientRegister and serverName=gszhm asks for the address, and null
        /// means no endpoint was found.
        /// </summary>
        private IPEndPoint GetServerAddress(string gszhm)
        {
            foreach (var p in System.Diagnostics.Process.GetProcesses())
            {
                if (p.ProcessName.Equals("Excel服务端"))
                {
                    return new IPEndPoint(IPAddress.Parse("127.0.0.1"), 16860);
                }
            }


            HttpCloudServer.Clear();
            HttpCloudServer.Add("SystemMessageType", "ClientRegister");
            HttpCloudServer.Add("serverName", gszhm);
            var bb3 = HttpCloudServer.Post();
            if (bb3 == null)
            {
                return null;
            }
            else
            {
                // The reply is read as an array: element 1 equal to "0" means success, and
                // elements 2 and 3 hold the IP text and the port. IPAddress.Parse and Int32.Parse
                // throw on malformed text, and ConnectServer calls this method outside its try
                // block, so that exception reaches the caller.
                if (bb3[1] == "0")
                {
                    return new IPEndPoint(IPAddress.Parse(bb3[2]), Int32.Parse(bb3[3]));
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Connects, sends the login strings and waits for the reply. It returns -5 when the
        /// connection fails, -4 on timeout, and otherwise the server's first Int32; only a value of
        /// 1 leads to authority being filled. gsid and grid are read from the reply whatever that
        /// value is.
        /// </summary>
        public int Login(string gszhm, string grzhm, string grmm, out int gsid, out int grid, ref byte[] authority)
        {
            gsid = 0;
            grid = 0;
            if (ConnectServer(gszhm))
            {
                // Unlike the other requests, these objects are not in using blocks; ms.Close()
                // also closes loginStream, and ToArray was already called before that.
                MemoryStream loginStream = new MemoryStream();
                BinaryWriter ms = new BinaryWriter(loginStream);
                ms.Write((byte)SystemMessageType.ClientLogin);
                ms.Write(gszhm);
                ms.Write(grzhm);
                ms.Write(grmm);
                Channel channel = channels.WorkingChannels[serverChannelID];
                waitAResetEvent.Reset();
                channel.PostMessage(TcpMessageType.Unspecified, loginStream.ToArray());
                ms.Close();
                if (waitAResetEvent.WaitOne(waitTime))
                {
                    var readStream = new BitReader(waitObject, 0);
                    var hr = readStream.ReadInt32();

                    gsid = readStream.ReadInt32();
                    grid = readStream.ReadInt32();

                    if (hr.Equals(1))
                    {
                        // A successful reply holds hr, gsid, grid and authorityLength as four
                        // Int32 values (16 bytes), followed by the authority bytes. The copy
                        // starts at byte 16 and takes the rest of waitObject, so a 40-byte reply
                        // gives 24 authority bytes; authorityLength only decides whether the copy
                        // happens.
                        int authorityLength = readStream.ReadInt32();
                        if (authorityLength > 0)
                        {
                            authority = new byte[waitObject.Length - 16];
                            Array.Copy(waitObject, 16, authority, 0, authority.Length);
                        }

                        return hr;
                    }
                    else
                    {
                        return hr;
                    }
                }
                else
                {
                    return -4;
                }
            }
            else
            {
                return -5;
            }
        }

        /// <summary>
        /// Replaces any current server connection: the old channel is closed first, which returns
        /// it to the pool and raises ClientDisconnected. It returns false when no endpoint is found
        /// or when Connect or the first receive throws. On success, serverChannelID points at the
        /// new channel and its receive loop is running.
        /// </summary>
        private bool ConnectServer(string gszhm)
        {
            if (channels.WorkingChannels.ContainsKey(serverChannelID))
            {
                this.CloseClientSocket(channels.WorkingChannels[serverChannelID]);
            }
            serverSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            serverSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            IPEndPoint ipep = GetServerAddress(gszhm);
            if (ipep == null)
            {
                return false;
            }

            try
            {
                serverSocket.Connect(ipep);
                // Pop supplies a pooled channel whose AcceptSocket is used next. channels only
                // exists after Initialize.
                Channel channel = channels.Pop(serverSocket);
                serverChannelID = channel.ID;

                
                channel.isSendBusy = false;

                // ReceiveAsync returns false when it finished synchronously; in that case no
                // Completed event is raised, so the data has to be handled here. The lock matches
                // the one on the accept path.
                bool willRaiseEvent = channel.AcceptSocket.ReceiveAsync(channel.ReceiveChannel);
                if (!willRaiseEvent)
                {
                    lock (channel)
                    {
                        this.ProcessReceive(channel.ReceiveChannel);
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
        private int serverID;
        public int ServerID
        {
            get { return serverID; }
            set { serverID = value; }
        }

        private int clientID;

        public int ClientID
        {
            get { return clientID; }
            set { clientID = value; }
        }


        /// <summary>
        /// The 5 bytes are a 4-byte Int32 body length, read with BitConverter, and one
        /// TcpMessageType byte at offset 4.
        /// </summary>
        internal protected const int messageHeadSize = 5;//规定发送TcpMessage的长度字段占5个字节
        internal protected const int messageTagSize = 4;//规定发送TcpMessage的小标志字段占4个字节

        /// <summary>
        /// Each size is paired with a count: Initialize reserves (maxClientCount / count) * size
        /// bytes in blocks of that size. With 100 clients, integer division gives 12 blocks of 64
        /// KB, 3 blocks of 256 KB and 0 bytes for the 1 MB pool.
        /// </summary>
        internal protected static int messageSize1 = 64 * 1024;
        private int messageCount1 = 8;

        internal protected static int messageSize2 = 256 * 1024;
        private int messageCount2 = 32;

        internal protected static int messageSize3 = 1024 * 1024;
        private int messageCount3 = 512;

        /// <summary>
        /// Each channel owns one fixed slice of every pool, found by the offsets that Initialize
        /// stores in the channel.
        /// </summary>
        internal protected static BlockManager receiveBufferBlock;
        internal protected static BlockManager sendBufferBlock;
        internal protected static BlockManager receiveMessageLengthBlock;

        internal protected static BlockManager receiveMessageBlock1;
        internal protected static BlockManager receiveMessageBlock2;
        internal protected static BlockManager receiveMessageBlock3;

        /// <summary>
        /// Initialize reads this value to size the pools and each channel's SocketAsyncEventArgs
        /// buffer, so a change through SocketBufferSize only affects later Initialize calls.
        /// </summary>
        private static int socketBufferSize = 8 * 1024;

        public static int SocketBufferSize
        {
            get { return socketBufferSize; }
            set { socketBufferSize = value; }
        }

        private Socket listenSocket;
        private Channels channels;

        internal Channels Channels
        {
            get { return channels; }
            set { channels = value; }
        }


        private int maxClientCount;

        public int MaxClientCount
        {
            get { return maxClientCount; }
        }

        public delegate void CbDelegate<T>(T obj);
        public delegate void CbDelegate<T1, T2>(T1 obj1, T2 obj2);
        public delegate void CbDelegate<T1, T2, T3>(T1 ob1, T2 obj2, T3 obj3);
        public delegate void CbDelegate<T1, T2, T3, T4>(T1 ob1, T2 obj2, T3 obj3, T4 obj4);

        private CbDelegate<Channel, byte[], int, int> messageReceived;

        /// <summary>
        /// Raised on the receive thread for any message whose type byte is not Specified,
        /// Unspecified or DataBase. Handlers get the channel's buffer with the body's offset and
        /// length and should read the data during the call, because ReceiveReset runs on the
        /// channel as soon as they return.
        /// </summary>
        public event CbDelegate<Channel, byte[], int, int> MessageReceived
        {
            add
            {
                messageReceived += value;
            }
            remove
            {
                messageReceived -= value;
            }
        }

        private CbDelegate<Channel> messageSent;
        public event CbDelegate<Channel> MessageSent
        {
            add
            {
                messageSent += value;
            }
            remove
            {
                messageSent -= value;
            }
        }

        private CbDelegate<Channel> clientConnected;
        public event CbDelegate<Channel> ClientConnected
        {
            add
            {
                clientConnected += value;
            }
            remove
            {
                clientConnected -= value;
            }
        }

        /// <summary>
        /// Raised by CloseClientSocket after the channel has been returned to the pool and reset.
        /// </summary>
        private CbDelegate<Channel> clientDisconnected;
        public event CbDelegate<Channel> ClientDisconnected
        {
            add
            {
                clientDisconnected += value;
            }
            remove
            {
                clientDisconnected -= value;
            }
        }

        /// <summary>
        /// Counts handled messages for the forced collection at the end of OnReceiveMessage.
        /// </summary>
        int collect = 0;


        /// <summary>
        /// Must run before any connection call, because it creates channels and the static pools.
        /// Each channel gets a fixed slice of the send, receive and header pools, and its two
        /// SocketAsyncEventArgs are wired to the completion handlers here, once, so they are reused
        /// across connections. Example: 10 connections at the 8 KB default give 80 KB send and
        /// receive pools and a 50-byte header pool cut into 5-byte slices.
        /// </summary>
        public void Initialize(int maxConnectionNum)
        {
            this.maxClientCount = maxConnectionNum;
            channels = new Channels(this);

            receiveBufferBlock = new BlockManager(maxConnectionNum * socketBufferSize, socketBufferSize);
            sendBufferBlock = new BlockManager(maxConnectionNum * socketBufferSize, socketBufferSize);

            receiveMessageBlock1 = new BlockManager((maxClientCount / messageCount1) * messageSize1, messageSize1);
            receiveMessageBlock2 = new BlockManager((maxClientCount / messageCount2) * messageSize2, messageSize2);
            receiveMessageBlock3 = new BlockManager((maxClientCount / messageCount3) * messageSize3, messageSize3);

            receiveMessageLengthBlock = new BlockManager(maxConnectionNum * messageHeadSize, messageHeadSize);

            channels.ReceiveBufferManager = receiveBufferBlock;
            channels.SendBufferManager = sendBufferBlock;
            channels.MsgLengthBuffer = receiveMessageLengthBlock;



            channels.WorkingChannels = new Dictionary<int, Channel>(maxConnectionNum);
            channels.FreeChannels = new Queue<Channel>(maxConnectionNum);

            for (int i = 0; i < maxConnectionNum; i++)
            {
                Channel channel = new Channel(this);
                channel.ID = i;
                channels.FreeChannels.Enqueue(channel);
                // GetBlock writes each slice's start into the channel's offset field through ref.
                // SetBuffer and ProcessReceive's copies then use that same offset.
                sendBufferBlock.GetBlock(ref channel.sendBufferOffset);
                receiveBufferBlock.GetBlock(ref channel.receiveBufferOffset);


                receiveMessageLengthBlock.GetBlock(ref channel.msgLengthOffset);

                channel.SendChannel.Completed += new EventHandler<SocketAsyncEventArgs>(SendChannel_Completed);
                channel.ReceiveChannel.Completed += new EventHandler<SocketAsyncEventArgs>(ReceiveChannel_Completed);
                channel.SendChannel.SetBuffer(sendBufferBlock.BufferBlock, channel.sendBufferOffset, socketBufferSize);
                channel.ReceiveChannel.SetBuffer(receiveBufferBlock.BufferBlock, channel.receiveBufferOffset, socketBufferSize);
            }
        }

        /// <summary>
        /// Arms one accept. A null argument builds and wires new event args. Reused args have
        /// AcceptSocket cleared so that the next accept gets a fresh socket. When AcceptAsync
        /// completes synchronously no Completed event fires, so ProcessAccept is called directly.
        /// </summary>
        private void StartAccept(SocketAsyncEventArgs acceptEventArgs)
        {
            if (acceptEventArgs == null)
            {
                acceptEventArgs = new SocketAsyncEventArgs();
                acceptEventArgs.Completed += new EventHandler<SocketAsyncEventArgs>(AcceptEventArg_Completed);
            }
            else
            {
                acceptEventArgs.AcceptSocket = null;
            }

            bool willRaiseEvent = listenSocket.AcceptAsync(acceptEventArgs);
            if (!willRaiseEvent)
            {
                this.ProcessAccept(acceptEventArgs);
            }
        }

        private void AcceptEventArg_Completed(object sender, SocketAsyncEventArgs acceptEventArgs)
        {
            this.ProcessAccept(acceptEventArgs);
        }

        /// <summary>
        /// Binds the accepted socket to a pooled channel, starts its receive loop, and then re-arms
        /// the accept with the same event args.
        /// </summary>
        private void ProcessAccept(SocketAsyncEventArgs acceptEventArgs)
        {
            Channel channel = channels.Pop(acceptEventArgs.AcceptSocket);



            channel.isSendBusy = false;
            bool willRaiseEvent = channel.AcceptSocket.ReceiveAsync(channel.ReceiveChannel);
            if (!willRaiseEvent)
            {
                lock (channel)
                {
                    this.ProcessReceive(channel.ReceiveChannel);
                }
            }

            this.StartAccept(acceptEventArgs);
        }

        /// <summary>
        /// Completion handler for every channel's receive args. Any operation other than Receive is
        /// acted on only when it reports ConnectionReset; other results are ignored.
        /// </summary>
        public void ReceiveChannel_Completed(object sender, SocketAsyncEventArgs e)
        {
            if (e.LastOperation == SocketAsyncOperation.Receive)
            {
                this.ProcessReceive(e);
            }
            else if (e.SocketError == SocketError.ConnectionReset)
            {
                Channel channel = e.UserToken as Channel;
                this.CloseClientSocket(channel);
            }
        }

        /// <summary>
        /// AcceptSocket is null after CloseClientSocket, so a send that completes after the channel
        /// was closed is dropped instead of reaching a reset channel.
        /// </summary>
        public void SendChannel_Completed(object sender, SocketAsyncEventArgs e)
        {
            if (e.LastOperation == SocketAsyncOperation.Send)
            {
                Channel channel = e.UserToken as Channel;
                if (channel.AcceptSocket == null)
                {
                    return;
                }
                channel.ProcessSend(e);
            }
            else
            {
                throw new Exception("不是send操作");
            }
        }

        /// <summary>
        /// Splits the byte stream into messages, each a 5-byte header followed by a body of the
        /// stated length. State carries over between calls in the channel: MsgLengthCount counts
        /// the header bytes gathered so far (below 5 means the header is unfinished), and
        /// ReceivedMessageCount counts the body bytes. One chunk can finish a message, hold several
        /// messages, or end partway through a header or a body, so the loops keep consuming until
        /// the chunk is used up.
        /// </summary>
        private void ProcessReceive(SocketAsyncEventArgs receiveEventArgs)
        {
            Channel channel = receiveEventArgs.UserToken as Channel;
            // Completions can still arrive after CloseClientSocket; a cleared AcceptSocket stops
            // the loop for that channel.
            if (channel.AcceptSocket == null) return;
            // Zero bytes means the peer closed the connection; that case, like any socket error,
            // closes the channel.
            if (receiveEventArgs.BytesTransferred > 0 && receiveEventArgs.SocketError == SocketError.Success)
            {
                int OriginalOffset = receiveEventArgs.Offset;
                int OriginalCount = receiveEventArgs.BytesTransferred;

                int receiveBufferOffset = OriginalOffset;
                int count = OriginalCount;


                // Example: MsgLengthCount is 0 and a 12-byte chunk holds a message with a 3-byte
                // body plus 4 bytes of the next header. The 5 header bytes are copied (count 7),
                // the 3 body bytes complete the message (count 4) and OnReceiveMessage fires. The
                // 4 leftover bytes go into the header slot, giving MsgLengthCount 4, so the next
                // chunk needs 1 more byte.
                if (channel.MsgLengthCount < messageHeadSize)
                {//原消息长度未读完，此消息有长度字段
                    do
                    {
                        // Enough bytes to finish the header: only the missing 5 - MsgLengthCount
                        // bytes are copied, at msgLengthOffset + MsgLengthCount, which rejoins a
                        // header that was split across reads.
                        if (count + channel.MsgLengthCount >= messageHeadSize)//
                        {
                            Array.Copy(receiveBufferBlock.ReceiveBufferBlock, receiveBufferOffset, receiveMessageLengthBlock.ReceiveBufferBlock, channel.msgLengthOffset + channel.MsgLengthCount, messageHeadSize - channel.MsgLengthCount);
                            receiveBufferOffset += messageHeadSize - channel.MsgLengthCount;
                            count -= messageHeadSize - channel.MsgLengthCount;

                            // A negative length fails in BeginReceive or the copies below and would end the program from the socket thread; the connection is closed instead.
                            if (BitConverter.ToInt32(receiveMessageLengthBlock.ReceiveBufferBlock, channel.msgLengthOffset) < 0)
                            {
                                this.CloseClientSocket(channel);
                                return;
                            }
                            channel.BeginReceive(); //设置一条消息的初始化状态
                            channel.MsgLengthCount = messageHeadSize; //补上经代码判断需要再次调用的关键一步

                            // If the whole body is in this chunk, the rest is copied, the message
                            // is delivered, and the loop moves on to the next header. Otherwise
                            // the partial body is kept until more data arrives.
                            if (count >= channel.ReceiveMessageLength)
                            {
                                Array.Copy(receiveBufferBlock.ReceiveBufferBlock, receiveBufferOffset, channel.ReceivedMessageBuffer, channel.ReceivedMessageCount + channel.ReceiveMessageOffset, channel.RestReceiveMessageSize);
                                receiveBufferOffset += channel.RestReceiveMessageSize;
                                count -= channel.RestReceiveMessageSize;
                                this.OnReceiveMessage(channel);
                            }
                            else
                            {
                                Array.Copy(receiveBufferBlock.ReceiveBufferBlock, receiveBufferOffset, channel.ReceivedMessageBuffer, channel.ReceivedMessageCount + channel.ReceiveMessageOffset, count);
                                channel.ReceivedMessageCount += count;
                                break;
                            }
                        }
                        else
                        {
                            // Fewer bytes than the header still needs: they are stored and
                            // MsgLengthCount records the position for the next receive.
                            Array.Copy(receiveBufferBlock.ReceiveBufferBlock, receiveBufferOffset, receiveMessageLengthBlock.ReceiveBufferBlock, channel.msgLengthOffset + channel.MsgLengthCount, count);
                            channel.MsgLengthCount += count;
                            break;
                        }
                    } while (receiveBufferOffset < OriginalOffset + OriginalCount);
                }
                else
                {
                    // The header was completed by earlier reads, so this chunk first continues the
                    // body. If it finishes the body, the message is delivered and the same
                    // header/body loop as above handles whatever follows.
                    if (count >= channel.RestReceiveMessageSize)
                    {
                        Array.Copy(receiveBufferBlock.ReceiveBufferBlock, receiveBufferOffset, channel.ReceivedMessageBuffer, channel.ReceivedMessageCount + channel.ReceiveMessageOffset, channel.RestReceiveMessageSize);
                        receiveBufferOffset += channel.RestReceiveMessageSize;
                        count -= channel.RestReceiveMessageSize;
                        this.OnReceiveMessage(channel);
                        do
                        {
                            if (count + channel.MsgLengthCount >= messageHeadSize)
                            {//消息长度字段读完
                                Array.Copy(receiveBufferBlock.ReceiveBufferBlock, receiveBufferOffset, receiveMessageLengthBlock.ReceiveBufferBlock, channel.msgLengthOffset + channel.MsgLengthCount, messageHeadSize - channel.MsgLengthCount);
                                receiveBufferOffset += messageHeadSize - channel.MsgLengthCount;
                                count -= messageHeadSize - channel.MsgLengthCount;

                                if (BitConverter.ToInt32(receiveMessageLengthBlock.ReceiveBufferBlock, channel.msgLengthOffset) < 0)
                                {
                                    this.CloseClientSocket(channel);
                                    return;
                                }
                                channel.BeginReceive(); //设置一条消息的初始化状态
                                channel.MsgLengthCount = messageHeadSize; //补上经代码判断需要再次调用的关键一步
                                if (count >= channel.ReceiveMessageLength)
                                {
                                    Array.Copy(receiveBufferBlock.ReceiveBufferBlock, receiveBufferOffset, channel.ReceivedMessageBuffer, channel.ReceivedMessageCount + channel.ReceiveMessageOffset, channel.RestReceiveMessageSize);
                                    receiveBufferOffset += channel.RestReceiveMessageSize;
                                    count -= channel.RestReceiveMessageSize;
                                    this.OnReceiveMessage(channel);
                                }
                                else
                                {
                                    Array.Copy(receiveBufferBlock.ReceiveBufferBlock, receiveBufferOffset, channel.ReceivedMessageBuffer, channel.ReceivedMessageCount + channel.ReceiveMessageOffset, count);
                                    channel.ReceivedMessageCount += count;
                                    break;
                                }
                            }
                            else
                            {//小于消息头长度  继续读取 
                                Array.Copy(receiveBufferBlock.ReceiveBufferBlock, receiveBufferOffset, receiveMessageLengthBlock.ReceiveBufferBlock, channel.msgLengthOffset + channel.MsgLengthCount, count);
                                channel.MsgLengthCount += count;
                                break;
                            }
                        } while (receiveBufferOffset < OriginalOffset + OriginalCount);
                    }
                    else
                    {
                        // The body is still unfinished: the whole chunk is appended, and the next
                        // receive continues from ReceivedMessageCount.
                        Array.Copy(receiveBufferBlock.ReceiveBufferBlock, receiveBufferOffset, channel.ReceivedMessageBuffer, channel.ReceivedMessageCount + channel.ReceiveMessageOffset, count);
                        channel.ReceivedMessageCount += count;
                    }
                }

                //处理完receiveEventArgs中从Offset开始的Count个字节，重新开始接收


                bool willRaiseEvent = channel.AcceptSocket.ReceiveAsync(receiveEventArgs);
                // Same synchronous-completion rule as in ConnectServer: no Completed event will
                // fire, so ProcessReceive is called again directly.
                if (!willRaiseEvent)
                {
                    this.ProcessReceive(receiveEventArgs);
                }
            }
            else
            {
                this.CloseClientSocket(channel);
            }
        }

        /// <summary>
        /// Dispatches one complete message by the type byte at header offset 4; the body starts at
        /// ReceiveMessageOffset in ReceivedMessageBuffer. Reply types wake the blocked request;
        /// other types are handled here or passed to MessageReceived. ProcessReceive carries on
        /// with the next header after this returns and relies on the ReceiveReset call below.
        /// </summary>
        protected virtual void OnReceiveMessage(Channel channel)
        {
            TcpMessageType msgType = (TcpMessageType)receiveMessageLengthBlock.ReceiveBufferBlock[channel.msgLengthOffset + 4];

            switch (msgType)
            {
                case TcpMessageType.Specified:
                    // Only the first body byte is checked. Value 200 starts a shutdown through
                    // ShutDownComputer and shows an OK/Cancel box on the main form, where Cancel
                    // calls CancelShutDown.
                    byte func = channel.ReceivedMessageBuffer[channel.ReceiveMessageOffset];
                    if (func == 200)
                    {
                        ShutDownComputer.ShutDown();
                        // BeginInvoke moves the message box onto the UI thread, because this code
                        // runs on a socket completion thread, and it returns at once, so receiving
                        // continues while the box is open.
                        Ins.FMain.BeginInvoke((MethodInvoker)delegate
                        {
                            if (System.Windows.Forms.DialogResult.Cancel == System.Windows.Forms.MessageBox.Show(
                                Ins.FMain,
                                "收到远程关机指令，正在执行30秒后关机，要取消关机请点击“取消”按钮。",
                                "Excel进销存 V3.5旗舰版",
                                MessageBoxButtons.OKCancel))
                            {
                                ShutDownComputer.CancelShutDown();
                            }
                        });
                    }
                    break;
                case TcpMessageType.Unspecified:
                    switch ((SystemMessageType)channel.ReceivedMessageBuffer[channel.ReceiveMessageOffset])
                    {
                        // A ClientChangePassword request arriving on this side is ignored.
                        case SystemMessageType.ClientChangePassword:
                            break;
                        case SystemMessageType.ClientApplyAccountResult:
                        case SystemMessageType.ClientLoginResult:
                        case SystemMessageType.ClientChangePasswordResult:
                            {
                                // The leading SystemMessageType byte is dropped, so the waiting
                                // method's BitReader starts at the result Int32; for example, a
                                // 13-byte result body gives a 12-byte waitObject.
                                waitObject = new byte[channel.ReceiveMessageLength - 1];
                                Array.Copy(channel.ReceivedMessageBuffer, channel.ReceiveMessageOffset + 1, waitObject, 0, waitObject.Length);
                                waitAResetEvent.Set();
                            }
                            break;
                    }
                    break;
                case TcpMessageType.DataBase:
                    // DataBase replies keep the full body for the caller of PostMessageToServer.
                    this.waitObject = new byte[channel.ReceiveMessageLength];
                    Array.Copy(channel.ReceivedMessageBuffer, channel.ReceiveMessageOffset, this.waitObject, 0, this.waitObject.Length);
                    waitAResetEvent.Set();
                    break;
                default:
                    if (messageReceived != null)
                    {
                        messageReceived(channel, channel.ReceivedMessageBuffer, channel.ReceiveMessageOffset, channel.ReceiveMessageLength);

                        // messageType is recorded only when at least one handler is attached.
                        channel.messageType = (TcpMessageType)receiveMessageLengthBlock.ReceiveBufferBlock[channel.msgLengthOffset + 4];
                    }
                    break;
            }

            channel.ReceiveReset();

            // collect counts 1 to 11 and passes 10 on the 11th message since its last reset, so an
            // optimized generation 2 collection is requested once every 11 messages.
            collect++;
            if (collect > 10)
            {
                collect = 0;
                GC.Collect(2, GCCollectionMode.Optimized);
            }
        }

        public void PostMessage(Channel channel, TcpMessageType messageType, byte[] message)
        {
            channel.PostMessage(messageType, message);
        }

        /// <summary>
        /// Blocking round trip on the server channel: it returns the waitObject filled by the
        /// reply, or null after waitTime. Any reply that sets the event ends the wait, result
        /// messages included, so the returned bytes follow whichever layout that reply used.
        /// </summary>
        public object PostMessageToServer(TcpMessageType messageType, byte[] message)
        {
            waitAResetEvent.Reset();
            this.channels.WorkingChannels[serverChannelID].PostMessage(messageType, message);
            if (waitAResetEvent.WaitOne(waitTime))
            {
                return waitObject;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Repeated calls return at once because the first call clears AcceptSocket. Close(3000)
        /// gives queued data up to 3 seconds to be sent before the socket closes. The channel then
        /// goes back to the pool, both its receive and send state are reset, its queued outgoing
        /// messages are dropped, and ClientDisconnected is raised.
        /// </summary>
        public void CloseClientSocket(Channel channel)
        {
            if (channel.AcceptSocket == null)
            {
                return;
            }
            channel.AcceptSocket.Close(3000);
            // The completion handlers and ProcessReceive check this null to ignore the channel
            // from now on.
            channel.AcceptSocket = null;
            channels.Push(channel);
            channel.ReceiveReset();
            channel.SendReset();
            channel.sendMessageQueue.Clear();
            if (clientDisconnected != null)
            {
                clientDisconnected(channel);
            }
        }
    }
}
