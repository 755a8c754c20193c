/*
 * Groups the account statistics strings by role (category, action, label) so that each GACollect
 * call can take one value from each nested class; only the values reach the reports, so changing
 * one changes the recorded name.
 */
namespace CommonRegister.Helpers
{
    /// <summary>
    /// 账户相关的统计分类、动作和标签
    /// </summary>
    internal static class GAEventKeys
    {
        internal static class Category
        {
            internal const string Account = "Account";
        }

        internal static class Action
        {
            internal const string NotRegisterDevices = "NotRegisterDevices";
        }

        internal static class Label
        {
            internal const string RegistedDevicesSuccess = "RegistedDevicesSuccess";
            internal const string RegistedDevicesFail = "RegistedDevicesFail";
            internal const string RegistedSameDevices = "RegistedSameDevices";
        }
    }
}
