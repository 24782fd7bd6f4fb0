// Stand-in for StriveEngine's NetworkEngineFactory (Net/CMClient.cs).
using StriveEngine.Core;
using StriveEngine.Tcp.ClientObj;
using StriveEngine.Tcp.Passive;

namespace StriveEngine
{
    public static class NetworkEngineFactory
    {
        public static ITcpPassiveEngine CreateStreamTcpPassivEngine(string ip, int port, IStreamContractHelper helper)
        {
            return new StreamTcpPassiveEngine(ip, port, helper);
        }
    }
}
