// Stand-in for StriveEngine's ActionTypeOnChannelIsBusy (Net/CMClient.cs): Continue waits for the channel and sends.
namespace StriveEngine
{
    public enum ActionTypeOnChannelIsBusy
    {
        Continue
    }
}
