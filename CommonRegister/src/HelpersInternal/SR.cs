/*
 * Resource key names for the expiry-time tips; the string value, not the field name, is what gets
 * looked up.
 */
namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 资源键
    /// </summary>
    internal static class SR
    {
        internal const string EXPIRED_TIME_TIP_RESET = "ExpiredTimeTipReset";
        internal const string EXPIRED_TIME_TIP_EXPIRED = "ExpiredTimeTipExpired";
    }
}
