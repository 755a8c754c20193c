/*
 * Constant strings the logon view reports through the statistics callback: names for the logon and
 * register flows, a button-click action, and labels for view load and unload, button clicks and
 * results. Only the value is reported, so renaming a field leaves the recorded text unchanged,
 * while editing a value changes what is recorded.
 */
namespace CommonRegister.Helpers
{
    /// <summary>
    /// 登录视图的统计分类、动作和标签
    /// </summary>
    internal static class Str
    {
        internal const string _logon = "Logon";
        internal const string _register = "Register";
        internal const string _btn_click = "btn_click";
        internal const string _view_viewload_logon = "view_viewload_logon";
        internal const string _view_viewunload_logon = "view_viewunload_logon";
        internal const string _logon_support_button = "logon_support_button";
        internal const string _logon_verify_buy = "logon_verify_buy";
        internal const string _view_click_logon_buy = "view_click_logon_buy";
        internal const string _view_click_logon_logonon = "view_click_logon_logonon";
        internal const string _logon_code_type = "logon_code_type";
        internal const string _logon_enter_email = "logon_enter_email";
        internal const string _logon_new_code = "logon_new_code";
        internal const string _view_click_register = "view_click_register";
        internal const string _logon_register_email = "logon_register_email";
        internal const string _view_showresult_success = "view_showresult_success";
    }
}
