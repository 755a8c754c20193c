namespace CommonRegister.Properties
{
    /// <summary>
    /// 日志中使用的固定文本
    /// </summary>
    internal static class Language
    {
        /// <summary>订单返回为空或错误</summary>
        internal static string StrHttpGetAccountOrderResponseError => "获取账户订单：返回数据为空或错误";
    }
}
