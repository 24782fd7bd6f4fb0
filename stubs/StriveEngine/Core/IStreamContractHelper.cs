// Stand-in for StriveEngine.Core.IStreamContractHelper (Net/Datagram.cs StreamContractHelper): message header length and body length.
namespace StriveEngine.Core
{
    public interface IStreamContractHelper
    {
        int MessageHeaderLength { get; }
        int ParseMessageBodyLength(byte[] header);
    }
}
