namespace CommonRegister.Helpers
{
    /// <summary>
    /// 日志文件类型
    /// </summary>
    internal static class LogType
    {
        /// <summary>所有文件</summary>
        internal const string ALL = "*";
    }
}
