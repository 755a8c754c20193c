/*
 * States of the activation window: from idle, through registering, to success, no network, failure
 * or BlackOrWithOutAccount. None (0) is the default.
 */
namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 旧版激活窗口的状态
    /// </summary>
    internal enum RegisterState
    {
        None = 0,
        CanRegister,
        IsRegisting,
        RegisterSuccess,
        RegisterOutOffNetWork,
        RegisterFailed,
        BlackOrWithOutAccount,
    }
}
