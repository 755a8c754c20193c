/*
 * Progress of sending feedback: in progress first, then succeeded or failed.
 */
namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 反馈发送状态
    /// </summary>
    internal enum FeedBackState
    {
        IsSending,
        SendSuccess,
        SendFailed,
    }
}
