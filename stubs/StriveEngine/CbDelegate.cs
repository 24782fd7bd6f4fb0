// Stand-in for StriveEngine's callback delegates (Net/CMClient.cs).
namespace StriveEngine
{
    public delegate void CbDelegate();
    public delegate void CbDelegate<T>(T arg);
    public delegate void CbDelegate<T1, T2>(T1 arg1, T2 arg2);
}
