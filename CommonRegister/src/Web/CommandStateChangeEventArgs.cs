/*
 * Event data for a browser command-state change; enable is passed by reference but only copied, so
 * the args are a read-only snapshot.
 */
using System;

namespace CommonRegister.Web
{
    /// <summary>
    /// 网页命令状态改变
    /// </summary>
    public class CommandStateChangeEventArgs : EventArgs
    {
        public CommandStateChangeEventArgs(long command, ref bool enable)
        {
            Command = command;
            Enable = enable;
        }

        public long Command { get; }

        public bool Enable { get; }
    }
}
