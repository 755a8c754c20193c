/*
 * Host logger and GA sink for the example: every call becomes one Trace line, so it reaches the
 * configured trace listeners, which by default means the debugger output.
 */
using System;
using System.Diagnostics;
using TS.Base;

namespace Example
{
    /// <summary>
    /// The host's logger and analytics: both write to the debug output.
    /// </summary>
    internal class HostLog : ILogBase, IGABase
    {
        public void Log(object message) => Trace.WriteLine(message);

        public void Info(string message) => Trace.WriteLine(message);

        public void Info(string message, params object[] args) => Trace.WriteLine(message + " " + string.Join(", ", args));

        public void Error(string message, Exception ex) => Trace.WriteLine(message + " " + ex);

        /// <summary>
        /// Writes only category, action and label, and always returns true.
        /// </summary>
        public bool SendGAReport(int type, string transactionId, string source, string category, string action, string label, bool isEvent)
        {
            Trace.WriteLine($"GA {category}/{action}/{label}");
            return true;
        }
    }
}
