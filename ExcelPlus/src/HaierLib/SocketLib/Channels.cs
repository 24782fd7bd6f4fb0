using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using ExcelPlus;
using TcpClient = ExcelPlus.TcpClient;
namespace HaierLib.SocketLib
{
    /// <summary>
    /// Pool of channels.
    /// </summary>
    internal class Channels
    {

        
        #region Constructors
        /// <summary>
        /// Constructs a pool of channels.
        /// </summary>
        /// <param name="tcpServer">The TCP endpoint that owns the pool.</param>
        public Channels(TcpClient tcpServer)
        {
            this.tcpServer = tcpServer;
        }
        #endregion
        #region Properties

        TcpClient tcpServer;
        int channelID;
        public BlockManager ReceiveBufferManager;
        public BlockManager SendBufferManager;

        public static BlockManager msgLengthBuffer;

      
        internal BlockManager MsgLengthBuffer
        {
            get { return msgLengthBuffer; }
            set { msgLengthBuffer = value; }
        }

        internal Queue<Channel> FreeChannels { get; set; }
        internal Dictionary<int, Channel> WorkingChannels { get; set; }
        #endregion
        #region Methods
        /// <summary>
        /// Pop a channel out of the pool.
        /// </summary>
        /// <returns>The channel, or null if no free channel is left.</returns>
        public Channel Pop(Socket acceptSocket)
        {
            lock (this.FreeChannels)
            {
                if (FreeChannels.Count <= 0)
                {
                    return null;
                }
                Channel channel =  FreeChannels.Dequeue();
                channel.AcceptSocket = acceptSocket;
                WorkingChannels.Add(channel.ID, channel);
                return channel;
            }
        }
        /// <summary>
        /// Return a channel onto the pool.
        /// </summary>
        /// <param name="channel"></param>
        public void Push(Channel channel)
        {
            lock (this.FreeChannels)
            {
                WorkingChannels.Remove(channel.ID);
                FreeChannels.Enqueue(channel);
            }
        }
        #endregion
    }
}
