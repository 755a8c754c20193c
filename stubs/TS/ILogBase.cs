// Stand-in for TS.Base.ILogBase of the maker's TS.Base library: the logger a host program hands in.
// Only the members the two libraries call.
using System;

namespace TS.Base
{
    public interface ILogBase
    {
        void Log(object message);

        void Info(string message);

        void Info(string message, params object[] args);

        void Error(string message, Exception ex);
    }
}
