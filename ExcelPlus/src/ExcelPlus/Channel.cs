/*
 * Holds the state of one TCP connection, runs its asynchronous sends, and picks the buffer each
 * incoming message is received into. Outgoing messages are framed as a 4-byte length, a 1-byte
 * type and then the payload. PostMessage either starts a send at once or queues it. Each completed
 * SendAsync goes to ProcessSend, which streams the rest of the message through this channel's
 * slice of the shared send buffer and then takes the next queued message. On the receive side,
 * BeginReceive reads the announced length and picks a pooled block or a new array, and
 * ReceiveReset gives the block back.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using HaierLib.SocketLib;
namespace ExcelPlus
{
    public class Channel
    {       
        #region variable
        /// <summary>
        /// Start of this channel's slice in the shared send buffer block; each chunk of up to
        /// SocketBufferSize bytes is copied here and sent from here.
        /// </summary>
        protected internal int sendBufferOffset;
        /// <summary>
        /// Set while a message is in flight; PostMessage queues instead of sending while it is
        /// true, and ProcessSend clears it only once the whole message has gone.
        /// </summary>
        protected internal bool isSendBusy;

       
        /// <summary>
        /// The message now being sent; ProcessSend uses sentMessageCount as the index of its next
        /// payload byte.
        /// </summary>
        private TcpMessage SendMessage;
        protected internal int sendMessageLength;
        protected internal int sentMessageCount;//已发送消息的长度
        protected internal TcpMessageType messageType;

        /// <summary>
        /// Payload bytes still to send; because the count starts at -5, the five header bytes are
        /// included until they have gone out.
        /// </summary>
        protected internal int RestSendMessageSize
        {
            get { return sendMessageLength - sentMessageCount; }
        }
        /// <summary>
        /// Starting at -5 makes the header count too: after the first 4096-byte chunk the count is
        /// 4091, which is exactly the next payload index.
        /// </summary>
        protected internal void SendReset()
        {
            sentMessageCount = -5;
            sendMessageLength = 0;
        }
        public TcpMessageType MessageType
        {
            get { return (TcpMessageType)messageType; }
        }

  
        protected internal int receiveBufferOffset;
        /// <summary>
        /// Pool the current receive buffer came from, or null when BeginReceive allocated a private
        /// array; ReceiveReset frees the slot through it.
        /// </summary>
        protected internal BlockManager receiveMessageBlock;
        private int receiveMessageOffset;//消息偏移编码
        protected internal int msgLengthOffset;//消息长度接收偏移编码
        /// <summary>
        /// Where this message starts inside ReceivedMessageBuffer: the slot GetBlock handed out, or
        /// 0 for a private array.
        /// </summary>
        protected internal int ReceiveMessageOffset
        {
            get { return receiveMessageOffset; }
            set { receiveMessageOffset = value; }
        }
        private int msgLengthCount;//接受消息的长度        
        public int MsgLengthCount
        {
            get { return msgLengthCount; }
            set { msgLengthCount = value; }
        }

        private byte[] receivedMessageBuffer;
        private int receiveMessageLength;//消息的总长度       
        public byte[] ReceivedMessageBuffer
        {
            get { return receivedMessageBuffer; }
            set { receivedMessageBuffer = value; }
        }

        public int ReceiveMessageLength
        {
            get { return receiveMessageLength; }
            set { receiveMessageLength = value; }
        }

        private int receivedMessageCount;//已经接收消息的长度      
        public int ReceivedMessageCount
        {
            get { return receivedMessageCount; }
            set { receivedMessageCount = value; }
        }

        public int RestReceiveMessageSize
        {
            get { return receiveMessageLength - receivedMessageCount; }
        }

        /// <summary>
        /// Reads the announced length at msgLengthOffset and always allocates a private array of
        /// that size; it leaves receiveMessageBlock and the offset as they were.
        /// </summary>
        internal void BeginReceive2()
        {
            ReceiveMessageLength = BitConverter.ToInt32(Channels.msgLengthBuffer.ReceiveBufferBlock, msgLengthOffset);
            receivedMessageBuffer = new byte[ReceiveMessageLength];
        }

        /// <summary>
        /// Tries the pools by tier: a length within messageSize1 tries blocks 1, 2 and 3 in turn;
        /// within messageSize2 it tries 2 then 3; within messageSize3 only 3. Longer messages, and
        /// tiers whose blocks are all taken, get a new array. A pooled ReceivedMessageBuffer is the
        /// whole shared buffer, so data belongs at ReceiveMessageOffset, not 0.
        /// </summary>
        internal void BeginReceive()
        {
            // BitConverter uses the machine's byte order, the same order Send and QuickSend use to
            // write the length.
            ReceiveMessageLength = BitConverter.ToInt32(Channels.msgLengthBuffer.ReceiveBufferBlock, msgLengthOffset);
            if (ReceiveMessageLength <= ExcelPlus.TcpClient.messageSize1)
            {
                if (ExcelPlus.TcpClient.receiveMessageBlock1.GetBlock(ref receiveMessageOffset))
                {
                    receivedMessageBuffer = ExcelPlus.TcpClient.receiveMessageBlock1.BufferBlock;
                    receiveMessageBlock = ExcelPlus.TcpClient.receiveMessageBlock1;
                    return;
                }
                if (ExcelPlus.TcpClient.receiveMessageBlock2.GetBlock(ref receiveMessageOffset))
                {
                    receivedMessageBuffer = ExcelPlus.TcpClient.receiveMessageBlock2.BufferBlock;
                    receiveMessageBlock = ExcelPlus.TcpClient.receiveMessageBlock2;
                    return;
                }
                if (ExcelPlus.TcpClient.receiveMessageBlock3.GetBlock(ref receiveMessageOffset))
                {
                    receivedMessageBuffer = ExcelPlus.TcpClient.receiveMessageBlock3.BufferBlock;
                    receiveMessageBlock = ExcelPlus.TcpClient.receiveMessageBlock3;
                    return;
                }
                // No fitting pool had a free slot; the null block tells ReceiveReset there is
                // nothing to free.
                receivedMessageBuffer = new byte[ReceiveMessageLength];
                receiveMessageOffset = 0;
                receiveMessageBlock = null;
            }
            else if (ReceiveMessageLength <= ExcelPlus.TcpClient.messageSize2)
            {
                if (ExcelPlus.TcpClient.receiveMessageBlock2.GetBlock(ref receiveMessageOffset))
                {
                    receivedMessageBuffer = ExcelPlus.TcpClient.receiveMessageBlock2.BufferBlock;
                    receiveMessageBlock = ExcelPlus.TcpClient.receiveMessageBlock2;
                    return;
                }
                if (ExcelPlus.TcpClient.receiveMessageBlock3.GetBlock(ref receiveMessageOffset))
                {
                    receivedMessageBuffer = ExcelPlus.TcpClient.receiveMessageBlock3.BufferBlock;
                    receiveMessageBlock = ExcelPlus.TcpClient.receiveMessageBlock3;
                    return;
                }
                receivedMessageBuffer = new byte[ReceiveMessageLength];
                receiveMessageOffset = 0;
                receiveMessageBlock = null;
            }
            else if (ReceiveMessageLength <= ExcelPlus.TcpClient.messageSize3)
            {
                if (ExcelPlus.TcpClient.receiveMessageBlock3.GetBlock(ref receiveMessageOffset))
                {
                    receivedMessageBuffer = ExcelPlus.TcpClient.receiveMessageBlock3.BufferBlock;
                    receiveMessageBlock = ExcelPlus.TcpClient.receiveMessageBlock3;
                    return;
                }
                receivedMessageBuffer = new byte[ReceiveMessageLength];
                receiveMessageOffset = 0;
                receiveMessageBlock = null;
            }
            else
            {
                receivedMessageBuffer = new byte[ReceiveMessageLength];
                receiveMessageOffset = 0;
                receiveMessageBlock = null;
            }
        }

        /// <summary>
        /// Clears the counters and returns any pooled slot. Call it after a message has been
        /// handled and before the next BeginReceive, or the slot stays taken. A second call does
        /// nothing more, because the block is set to null.
        /// </summary>
        public void ReceiveReset()
        {
            msgLengthCount = 0;        
            receivedMessageCount = 0;
            receiveMessageLength = 0;                
            if (receiveMessageBlock != null)
            {
                receiveMessageBlock.FreeBlock(receiveMessageOffset);
                receiveMessageBlock = null;
            }
        }
        #endregion


        public int ID { get; set; }//本客户端编号

        protected internal byte enumSystemMessageType { get; set; }

        

        /// <summary>
        /// Also used as the lock that guards isSendBusy and the hand-off between PostMessage and
        /// ProcessSend.
        /// </summary>
        protected internal Queue<TcpMessage> sendMessageQueue = new Queue<TcpMessage>();//发送消息队列

        public long Ticks { get; set; }
        public int ClientID { get; set; }
        public ClientDevice ClientDevice { get; set; }

        /// <summary>
        /// Creates separate event args for receiving and sending; the socket is bound later through
        /// AcceptSocket.
        /// </summary>
        public Channel(TcpClient tcpServer)
        {
            this.receiveChannel = new SocketAsyncEventArgs();//接收数据帮助类实例化   
            this.sendChannel = new SocketAsyncEventArgs();//发送数据帮助类实例化        
            // Putting the channel on both args lets completion callbacks in either direction find
            // it.
            this.UserToken = this;
        }
        /// <summary>
        /// Reads the 5-byte client identity at offset, a 4-byte id followed by a device byte, as
        /// written by GetClient.
        /// </summary>
        public void SetClient(byte[] client, int offset)
        {
            ClientID = BitConverter.ToInt32(client, offset);
            ClientDevice = (ClientDevice)client[offset + 4];
        }

        /// <summary>
        /// For clientId 1 on a little-endian machine the result is 01 00 00 00 followed by the
        /// device byte.
        /// </summary>
        public static byte[] GetClient(int clientId, ClientDevice clientDevice)
        {
            var client = new byte[5];
            Array.Copy(BitConverter.GetBytes(clientId), client, 4);
            client[4] = (byte)clientDevice;
            return client;

        }
        /// <summary>
        /// Handles each send completion. It advances the count by the bytes actually transferred,
        /// so a short send resumes from the right index. When nothing is left, it clears isSendBusy
        /// and starts the next queued message under the lock. Otherwise it copies the next chunk of
        /// at most SocketBufferSize bytes into the slice and sends again. A zero-byte or failed
        /// completion leaves every field as it is.
        /// </summary>
        protected internal void ProcessSend(SocketAsyncEventArgs args)
        {
            if (args.BytesTransferred > 0 && (int)args.SocketError == (int)SocketError.Success)
            {
                sentMessageCount += args.BytesTransferred;
                // Trace with SocketBufferSize 4096 and a 10000-byte payload: counts of 4091 and
                // 8187 each leave more than 4096 bytes, so two full chunks go; then 1813 bytes
                // remain, are sent, and the count reaches 10000.
                if (RestSendMessageSize == 0)
                {
                    lock (sendMessageQueue)
                    {
                        isSendBusy = false;
                        Send(0);
                    }
                    return;
                }
                if (RestSendMessageSize > ExcelPlus.TcpClient.SocketBufferSize)
                {
                    Array.Copy(SendMessage.Message, sentMessageCount, ExcelPlus.TcpClient.sendBufferBlock.BufferBlock, sendBufferOffset, ExcelPlus.TcpClient.SocketBufferSize);
                    sendChannel.SetBuffer(sendBufferOffset, ExcelPlus.TcpClient.SocketBufferSize);
                }
                else
                {
                    Array.Copy(SendMessage.Message, sentMessageCount, ExcelPlus.TcpClient.sendBufferBlock.BufferBlock, sendBufferOffset, RestSendMessageSize);
                    sendChannel.SetBuffer(sendBufferOffset, RestSendMessageSize);
                }
                // When SendAsync finishes at once no completion event fires, so the result is
                // handled here directly, by recursion.
                var willRaiseEvent = sendChannel.AcceptSocket.SendAsync(sendChannel);
                if (!willRaiseEvent)
                {
                    ProcessSend(sendChannel);
                }
            }
        }

        /// <summary>
        /// 快速发送消息
        /// </summary>
        private void QuickSend()
        {
            // Sends the SendMessage the caller has just set. It writes the header and as much
            // payload as fits in one chunk, and leaves the rest to ProcessSend.
            sentMessageCount = -5;
            sendMessageLength = SendMessage.Message.Length;
            // The header takes 5 bytes, so the message fits in one chunk only if its length plus 5
            // is within SocketBufferSize. Otherwise only SocketBufferSize - 5 payload bytes go
            // first.
            if (sendMessageLength + 5 > ExcelPlus.TcpClient.SocketBufferSize)
            {
                Array.Copy(BitConverter.GetBytes(sendMessageLength), 0, ExcelPlus.TcpClient.sendBufferBlock.BufferBlock, sendBufferOffset, 4);
                ExcelPlus.TcpClient.sendBufferBlock.BufferBlock[sendBufferOffset + 4] = SendMessage.MessageType;
                Array.Copy(SendMessage.Message, 0, ExcelPlus.TcpClient.sendBufferBlock.BufferBlock, sendBufferOffset + 5, ExcelPlus.TcpClient.SocketBufferSize - 5);
                isSendBusy = true;
                sendChannel.SetBuffer(sendBufferOffset, ExcelPlus.TcpClient.SocketBufferSize);
            }
            else
            {
                Array.Copy(BitConverter.GetBytes(sendMessageLength), 0, ExcelPlus.TcpClient.sendBufferBlock.BufferBlock, sendBufferOffset, 4);
                ExcelPlus.TcpClient.sendBufferBlock.BufferBlock[sendBufferOffset + 4] = SendMessage.MessageType;
                Array.Copy(SendMessage.Message, 0, ExcelPlus.TcpClient.sendBufferBlock.BufferBlock, sendBufferOffset + 5, sendMessageLength);
                isSendBusy = true;
                sendChannel.SetBuffer(sendBufferOffset, sendMessageLength + 5);
            }
            var willRaiseEvent = sendChannel.AcceptSocket.SendAsync(sendChannel);
            if (!willRaiseEvent)
            {
                ProcessSend(sendChannel);
            }
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="messageType"></param>
        private void Send(byte messageType)
        {
            // With nothing queued, the channel stays idle after ProcessSend cleared isSendBusy,
            // and the next PostMessage sends directly.
            if (sendMessageQueue.Count == 0)
            {
                return;
            }
            lock (sendMessageQueue)
            {
                SendMessage = sendMessageQueue.Dequeue();
            }
            // Same framing as QuickSend, applied to the message just dequeued.
            sentMessageCount = -5;
            sendMessageLength = SendMessage.Message.Length;

            if (sendMessageLength + 5 > ExcelPlus.TcpClient.SocketBufferSize)
            {
                Array.Copy(BitConverter.GetBytes(sendMessageLength), 0, ExcelPlus.TcpClient.sendBufferBlock.BufferBlock, sendBufferOffset, 4);
                ExcelPlus.TcpClient.sendBufferBlock.BufferBlock[sendBufferOffset + 4] = SendMessage.MessageType;
                Array.Copy(SendMessage.Message, 0, ExcelPlus.TcpClient.sendBufferBlock.BufferBlock, sendBufferOffset + 5, ExcelPlus.TcpClient.SocketBufferSize - 5);
                isSendBusy = true;
                sendChannel.SetBuffer(sendBufferOffset, ExcelPlus.TcpClient.SocketBufferSize);
            }
            else
            {
                Array.Copy(BitConverter.GetBytes(sendMessageLength), 0, ExcelPlus.TcpClient.sendBufferBlock.BufferBlock, sendBufferOffset, 4);
                ExcelPlus.TcpClient.sendBufferBlock.BufferBlock[sendBufferOffset + 4] = SendMessage.MessageType;
                Array.Copy(SendMessage.Message, 0, ExcelPlus.TcpClient.sendBufferBlock.BufferBlock, sendBufferOffset + 5, sendMessageLength);
                isSendBusy = true;
                sendChannel.SetBuffer(sendBufferOffset, sendMessageLength + 5);
            }
            var willRaiseEvent = sendChannel.AcceptSocket.SendAsync(sendChannel);
            if (!willRaiseEvent)
            {
                ProcessSend(sendChannel);
            }
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="messageType"></param>
        /// <param name="message"></param> 
        public void PostMessage(TcpMessageType messageType, byte[] message)
        {
            // under the lock ProcessSend frees the channel with: a message queued just as the last send completed would wait forever
            lock (sendMessageQueue)
            {
                // Sends directly only when idle with nothing waiting, so messages already queued
                // keep their order ahead of new ones.
                if (!isSendBusy && sendMessageQueue.Count == 0)
                {
                    SendMessage = new TcpMessage((byte)messageType, message);
                    QuickSend();
                }
                else
                {
                    sendMessageQueue.Enqueue(new TcpMessage((byte)messageType, message));
                }
            }
        }

        public System.Net.Sockets.SocketAsyncEventArgs ReceiveChannel
        {
            get { return receiveChannel; }
            set { receiveChannel = value; }
        }
        public System.Net.Sockets.SocketAsyncEventArgs SendChannel
        {
            get { return sendChannel; }
            set { sendChannel = value; }
        }

        /// <summary>
        /// The getter reads the send args. The setter stamps Ticks with the current time and binds
        /// both args to the same socket.
        /// </summary>
        public Socket AcceptSocket
        {
            get
            {
                return sendChannel.AcceptSocket;
            }
            set
            {
                Ticks = DateTime.Now.Ticks;
                sendChannel.AcceptSocket = value;
                receiveChannel.AcceptSocket = value;
            }
        }

        /// <summary>
        /// Reads from the send args; writes go to both args so they always carry the same token.
        /// </summary>
        public object UserToken
        {
            get
            {
                return sendChannel.UserToken;
            }
            set
            {
                sendChannel.UserToken = value;
                receiveChannel.UserToken = value;
            }
        }

        private System.Net.Sockets.SocketAsyncEventArgs receiveChannel;
        private System.Net.Sockets.SocketAsyncEventArgs sendChannel;
    }
}
