/*
 * Action strings reported for page-load success or failure; the values are the recorded text.
 */
namespace CommonRegister.Web
{
    /// <summary>
    /// 网页加载结果的统计动作
    /// </summary>
    internal static class GoogleGAStatus
    {
        internal const string SUCCSS_URLLOAD = "SuccessUrlLoad";
        internal const string FAIL_URLLOAD = "FailUrlLoad";
    }
}
