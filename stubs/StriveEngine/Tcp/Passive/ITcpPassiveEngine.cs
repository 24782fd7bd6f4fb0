// Stand-in for StriveEngine.Tcp.Passive.ITcpPassiveEngine (Net/CMClient.cs): the client end of a stream TCP link.
using System.Net;
using StriveEngine.Core;

namespace StriveEngine.Tcp.Passive
{
    public interface ITcpPassiveEngine : INetworkEngine
    {
        event CbDelegate<IPEndPoint, byte[]> MessageReceived;
        event CbDelegate ConnectionInterrupted;
        event CbDelegate ConnectionRebuildSucceed;
        bool AutoReconnect { get; set; }
        bool Connected { get; }
        void PostMessageToServer(byte[] message);
        void PostMessageToServer(byte[] message, ActionTypeOnChannelIsBusy action);
        void Reconnect(int count, int spanMs);
    }
}
