/*
 * Holds the host program's callbacks and the statistics names as static, settable state, and gives
 * library code internal OnXxx wrappers that raise each callback. The host assigns the properties;
 * library code then calls the wrappers, which use null-conditional invocation, so an unset
 * callback is skipped without error. Callbacks run synchronously on the calling thread, so an
 * exception thrown by host code reaches the library caller. The GA names are properties rather
 * than constants, so the host can replace the category and action strings that later reach it
 * through GACollect.
 */
using System;
using System.Diagnostics;
using CommonRegister.ViewModels;
using DllWrapper.Register;

namespace CommonRegister.Helpers
{
    /// <summary>
    /// 宿主程序的回调：统计、购买、支持、查询、注册状态、日志压缩等，由宿主设置
    /// </summary>
    public static class CommonUrlAction
    {
        #region 统计名称

        /// <summary>内嵌购买页的统计分类</summary>
        public static string GACategory2 { get; set; } = "EmbeddedBuy";
        /// <summary>设备数量提示的统计分类</summary>
        public static string GACategory3 { get; set; } = "DeviceLimit";
        /// <summary>购买页中点击购买</summary>
        public static string GATrigger1 { get; set; } = "BuyClick";
        /// <summary>购买页中点击支持</summary>
        public static string GATrigger2 { get; set; } = "SupportClick";
        /// <summary>内嵌浏览器失败，改用外部浏览器</summary>
        public static string GATrigger5 { get; set; } = "ExternalBrowser";
        /// <summary>打开购买页</summary>
        public static string GATrigger10 { get; set; } = "BuyPageShow";
        /// <summary>关闭购买页</summary>
        public static string GATrigger11 { get; set; } = "BuyPageClose";
        /// <summary>设备上限提示中重新登录</summary>
        public static string GATrigger13 { get; set; } = "MaxDeviceDialogLogon";
        /// <summary>购买后注册成功</summary>
        public static string GATrigger22 { get; set; } = "BuyRegisterSuccess";

        #endregion

        #region 宿主回调

        /// <summary>统计事件（分类，动作，标签）</summary>
        public static Action<string, string, string> GACollect { get; set; }
        /// <summary>官网购买（点击购买的位置）</summary>
        public static Action<EnumBuyType> OfficalBuyProduct { get; set; }
        /// <summary>联系支持</summary>
        public static Action Support { get; set; }
        /// <summary>查询注册信息</summary>
        public static Action RegisterQuery { get; set; }
        /// <summary>订单问题</summary>
        public static Action OrderProblem { get; set; }
        /// <summary>打开网址；未设置时用系统默认浏览器打开</summary>
        public static Action<string> OpenBrowser { get; set; }
        /// <summary>注册状态改变</summary>
        public static Action<RegisterResult, RegisterInfoModel> RegisterStateChanged { get; set; }
        /// <summary>取消注册成功</summary>
        public static Action UnRegisterSuccess { get; set; }
        /// <summary>注册成功后打开网页</summary>
        public static Action RegisterSuccessNaviWebUrl { get; set; }
        /// <summary>压缩日志，返回存放日志压缩包的目录（反馈时使用，必须设置）</summary>
        public static Func<string> CompressLog { get; set; }

        #endregion

        /// <summary>
        /// Forwards one statistics event to the host; when GACollect is unset nothing is recorded
        /// and no error is raised.
        /// </summary>
        internal static void OnGACollect(string category, string action, string label)
        {
            GACollect?.Invoke(category, action, label);
        }

        internal static void OnOfficalBuyProduct(EnumBuyType buyType)
        {
            OfficalBuyProduct?.Invoke(buyType);
        }

        internal static void OnSupport()
        {
            Support?.Invoke();
        }

        internal static void OnRegisterQuery()
        {
            RegisterQuery?.Invoke();
        }

        internal static void OnOrderProblem()
        {
            OrderProblem?.Invoke();
        }

        /// <summary>
        /// A host-supplied OpenBrowser replaces the default completely: when it is set the system
        /// fallback is never tried, and exceptions from the host callback are not caught here.
        /// </summary>
        internal static void OnOpenBrowser(string url)
        {
            if (OpenBrowser != null)
            {
                OpenBrowser(url);
                return;
            }
            // The fallback hands the URL to Process.Start; any failure, such as no handler for the
            // URL, is logged and swallowed, so callers never get an exception from this path.
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog("打开浏览器失败", ex);
            }
        }

        /// <summary>
        /// Passes the register result and info object through unchanged; nothing happens when
        /// RegisterStateChanged is unset.
        /// </summary>
        internal static void OnRegisterStateChanged(RegisterResult result, RegisterInfoModel info)
        {
            RegisterStateChanged?.Invoke(result, info);
        }

        internal static void OnUnRegisterSuccess()
        {
            UnRegisterSuccess?.Invoke();
        }

        internal static void OnRegisterSuccessNaviWebUrl()
        {
            RegisterSuccessNaviWebUrl?.Invoke();
        }
    }
}
