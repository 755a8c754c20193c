namespace IxdeNia.Helpers.Context
{
    /// <summary>
    /// 购买服务公共常量
    /// </summary>
    internal static class CommonConstBase
    {
        /// <summary>
        /// 获取验证码接口的成功状态（验证码已发送）
        /// </summary>
        internal const string ServerStatus_Success = "200";
    }
}
