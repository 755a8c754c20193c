/*
 * Outcome of the start-up authorization check: None means no prompt, and ShowPrompt means show
 * one.
 */
namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 启动时授权检查的结果：是否需要弹出提示窗口
    /// </summary>
    internal enum AutoCheckRgState
    {
        None = 0,
        ShowPrompt,
    }
}
