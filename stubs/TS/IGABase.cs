// Stand-in for TS.Base.IGABase of the maker's TS.Base library: the analytics port a host program hands in.
namespace TS.Base
{
    public interface IGABase
    {
        bool SendGAReport(int type, string transactionId, string source, string category, string action, string label, bool isEvent);
    }
}
