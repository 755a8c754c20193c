namespace CommonRegister.Properties
{
    /// <summary>
    /// 库内使用的固定文本
    /// </summary>
    internal static class Resources
    {
        /// <summary>日志前缀</summary>
        internal static string Log_ => "FeedBack:";

        /// <summary>默认的日志压缩包名（以 \ 开头，直接接在目标目录后）</summary>
        internal static string Log_Pack => @"\Log_Pack.zip";

        /// <summary>写日志压缩包失败</summary>
        internal static string WriteLogEx => "Write log zip failed";
    }
}
