/*
 * Wraps string.IsNullOrEmpty as an extension; because extension calls are static, it can be called
 * on a null receiver and returns true.
 */
namespace CommonRegister.Helpers
{
    /// <summary>
    /// 字符串扩展
    /// </summary>
    internal static class StringExtensions
    {
        internal static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
