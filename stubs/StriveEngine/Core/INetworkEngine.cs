// Stand-in for StriveEngine.Core.INetworkEngine (Net/CMClient.cs).
namespace StriveEngine.Core
{
    public interface INetworkEngine
    {
        event CbDelegate<INetworkEngine> EngineDisposed;
        int MaxMessageSize { get; set; }
        void Initialize();
        void DisposeAsyn();
    }
}
