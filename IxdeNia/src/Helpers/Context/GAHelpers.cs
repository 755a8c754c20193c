/*
 * Turns named UI and timing events of a purchase flow into GA reports. Each public wrapper fixes a
 * category from the static fields and an action text, then forwards an optional label to
 * SendGAReport. SendGAReport passes the event to the GA port exposed by AidedBase when one is set.
 * While a marker file Log\LogReportDis exists under the application base directory, it also
 * appends a fixed-width text record through WriteGALogFile. Shared state is the category strings
 * and log path set once in the static constructor, plus the _isFirstStrat flag that lets the
 * dialog-open event report once, and exceptions raised while sending or writing are caught and
 * handed to AidedBase.LogProt when a logger exists.
 */
using System;
using System.IO;
using System.Text;
using TS.Base;

namespace IxdeNia.Helpers.Context
{
    /// <summary>
    /// Every member is static, so all callers in the application domain share one first-start flag
    /// and one log file path.
    /// </summary>
    class GAHelpers
    {
        /// <summary>
        /// Category for the buy-dialog events; the five readonly category fields are assigned once
        /// in the static constructor and passed verbatim as the GA category argument.
        /// </summary>
        private static readonly string _buyModule;
        /// <summary>
        /// Category for the goods-info page events, the largest group of wrappers below.
        /// </summary>
        private static readonly string _goodsInfoPageCollect;
        /// <summary>
        /// Category for the payment-page events such as QR refresh, payment success and timeout.
        /// </summary>
        private static readonly string _paymentPageCollect;
        /// <summary>
        /// Category used by the order-page wrappers for auto-registration results, copy and
        /// activate clicks.
        /// </summary>
        private static readonly string _orderPageCollect;
        /// <summary>
        /// Category shared by the five elapsed-time wrappers at the end, whose labels carry whole
        /// seconds.
        /// </summary>
        private static readonly string _productPerformance;
        /// <summary>
        /// Full path of the local record file; it is not readonly, but in the shown code only the
        /// static constructor assigns it.
        /// </summary>
        private static string gaLogFile;
        /// <summary>
        /// Starts true and is cleared by the first GAOpenBuyDialog call, so that event reports
        /// once; being internal, other code in the assembly can set it back to true to allow
        /// another report.
        /// </summary>
        internal static bool _isFirstStrat;

        /// <summary>
        /// Runs once before the first access to any member, so every wrapper already sees the
        /// categories, the log path and _isFirstStrat set to true.
        /// </summary>
        static GAHelpers()
        {
            _buyModule = "购买弹框";
            _goodsInfoPageCollect = "商品确认页";
            _paymentPageCollect = "支付页";
            _orderPageCollect = "等待激活页";
            _productPerformance = "各环节页面的加载时间";
            // Path.Combine joins the parts into BaseDirectory\GALog\GALOG.txt; the GALog folder
            // itself is created later by WriteGALogFile, not here.
            gaLogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GALog\\", "GALOG.txt");
            _isFirstStrat = true;
        }

        /// <summary>
        /// 发送GA埋点.
        /// </summary>
        /// <param name="category"></param>
        /// <param name="action"></param>
        /// <param name="label"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SendGAReport(string category, string action, string label = "")
        {
            try
            {
                // The transaction id and source passed to the GA port are the same fixed values on
                // every call, so only category, action and label vary per event.
                string transactionId = "GAReaport";
                string gaSource = "";
                // The port is read from AidedBase on each call rather than cached, so a port
                // assigned after startup is used from the next report on, and a null port just
                // skips the remote send.
                TS.Base.IGABase gaReport = AidedBase.GABasePort;
                if (gaReport != null)
                {
                    gaReport.SendGAReport(0, transactionId, gaSource, category, action, label, true);
                }
                // The marker file is checked on every report, so creating or deleting
                // Log\LogReportDis switches local recording on or off at run time without a
                // restart; its content is never read.
                if (File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "LogReportDis")))
                {
                    WriteGALogFile(category, action, label);
                }
            }
            catch (Exception ex)
            {
                // Exceptions reaching this catch come from the GA port or the path checks, since
                // WriteGALogFile catches its own; with no logger set the failure is dropped
                // silently.
                AidedBase.LogProt?.Error("【Helper In GAHelpers.SendGAReport】" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Appends the GA record to the local log file.
        /// </summary>
        /// <param name="category"></param>
        /// <param name="action"></param>
        /// <param name="label"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteGALogFile(string category, string action, string label = "")
        {
            // Both locals are declared outside the try so the catch block can inspect the stream.
            byte[] logBuffer = null;
            FileStream fileStream = null;
            try
            {
                StringBuilder sbLog = new StringBuilder();
                // The timestamp goes on its own line first; in a custom format string "/" is
                // replaced by the current culture's date separator, so the separator can differ
                // between machines.
                sbLog.Append(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\n");
                // Each field is padded to 32 characters after its prefix: category "abc" gives
                // "Category:abc" followed by 29 spaces, so "Action:" begins 41 characters into the
                // line.
                sbLog.Append("Category:" + category);
                sbLog.Append(' ', 32 - (category.Length));
                sbLog.Append("Action:" + action);
                sbLog.Append(' ', 32 - (action.Length));
                sbLog.Append("Label:" + label);
                // The label padding is clamped at zero, so a label longer than 32 characters is
                // written in full with no trailing spaces.
                sbLog.Append(' ', Math.Max(0, 32 - (label.Length)));
                // The record ends with a bare "\n" rather than Environment.NewLine, so each event
                // takes two lines: the timestamp, then the padded fields.
                sbLog.Append("\n");
                // The folder must exist before the stream opens, because FileMode.OpenOrCreate
                // creates a missing file but not a missing directory, which raises
                // DirectoryNotFoundException.
                if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "GALog\\"))
                {
                    Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "GALog\\");
                }
                // OpenOrCreate creates the file on first use, and FileShare.ReadWrite lets other
                // handles read or write it while this one is open.
                using (fileStream = new FileStream(gaLogFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    // Moving to the end turns the write into an append so earlier records are
                    // kept; after OpenOrCreate the position would otherwise be 0 and the new bytes
                    // would overwrite the start.
                    fileStream.Position = fileStream.Length;
                    // Encoding.UTF8.GetBytes emits no byte-order mark, so only the encoded record
                    // text is appended.
                    logBuffer = Encoding.UTF8.GetBytes(sbLog.ToString());
                    fileStream.Write(logBuffer, 0, logBuffer.Length);
                }
            }
            catch (Exception ex)
            {
                // The using block has already closed the stream by the time an exception from
                // inside it lands here, so only a stream still open is flushed and closed.
                if (fileStream != null && fileStream.CanWrite)
                {
                    fileStream.Flush();
                    fileStream.Close();
                    fileStream = null;
                }
                // With no logger set the error is dropped and the method returns, so a failed
                // local write never reaches the caller.
                ILogBase logger = AidedBase.LogProt;
                if (logger == null)
                {
                    return;
                }
                logger.Error("【Helper In GAHelpers.WriteGaLogFile】" + ex.Message, ex);
            }
        }

        /// <summary>
        /// GA2.1.1监听购买弹框打开
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAOpenBuyDialog()
        {
            // The flag is checked and cleared before the report is sent, so even a failed send
            // uses up the single allowed report until the flag is reset.
            if (_isFirstStrat)
            {
                _isFirstStrat = false;
                SendGAReport(_buyModule, "购买弹框打开", "");
            }
        }

        /// <summary>
        /// GA2.1.1监听购买弹框关闭.
        /// </summary>
        /// <param name="label"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GACloseBuyDialog(string label)
        {
            // Unlike opening, closing reports on every call; the label is forwarded unchanged and
            // may be empty.
            SendGAReport(_buyModule, "购买弹框关闭", label);
        }

        /// <summary>
        /// GA2.1.1监听在线客服点击数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAOnlineServiceClicks()
        {
            // Same category as the dialog open and close events with an empty label, so these
            // clicks are told apart only by the action text.
            SendGAReport(_buyModule, "在线客服点击数", "");
        }

        /// <summary>
        /// GA2.1.1监听官方网址点击数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAWebSiteUrlClicks()
        {
            SendGAReport(_buyModule, "官方网址点击数", "");
        }

        /// <summary>
        /// GA2.1.1监听单次获取验证码点击数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAVerificationCodeClickCount()
        {
            // From here the wrappers report under _goodsInfoPageCollect; click, success and
            // failure are separate actions, each sent only when its own wrapper is called.
            SendGAReport(_goodsInfoPageCollect, "单次获取验证码点击数", "");
        }

        /// <summary>
        /// GA2.1.1监听单次获取验证码成功数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAGetVerificationCodeSuc()
        {
            SendGAReport(_goodsInfoPageCollect, "单次获取验证码成功数", "");
        }

        /// <summary>
        /// GA2.1.1监听单次获取验证码失败数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAGetVerificationCodeFailed()
        {
            SendGAReport(_goodsInfoPageCollect, "单次获取验证码失败数", "");
        }

        /// <summary>
        /// GA2.1.1监听获取验证码失败原因分类
        /// </summary>
        /// <param name="label"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAReasonOfGetVerifCodeFailed(string label)
        {
            // The failure reason travels in the label exactly as the caller passes it, while the
            // action text stays fixed.
            SendGAReport(_goodsInfoPageCollect, "获取验证码失败原因分类", label);
        }

        /// <summary>
        /// GA2.1.1监听优惠码获取点击次数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GADiscountCodeClicks()
        {
            SendGAReport(_goodsInfoPageCollect, "优惠码获取点击次数", "");
        }

        /// <summary>
        /// GA2.1.1监听支付金额与支付方式
        /// </summary>
        /// <param name="label"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAPayButtonClicks(string label)
        {
            // Amount and payment method arrive together in one caller-built label; this method
            // neither formats nor checks it.
            SendGAReport(_goodsInfoPageCollect, "支付金额与支付方式", label);
        }

        /// <summary>
        /// GA2.1.1监听提交成功数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAPaySubmitSuc()
        {
            SendGAReport(_goodsInfoPageCollect, "提交成功数", "");
        }

        /// <summary>
        /// GA2.1.1监听提交失败数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAPaySubmitFailed()
        {
            SendGAReport(_goodsInfoPageCollect, "提交失败数", "");
        }

        /// <summary>
        /// GA2.1.1监听提交失败原因
        /// </summary>
        /// <param name="label"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAPaySubmitFailedReason(string label)
        {
            SendGAReport(_goodsInfoPageCollect, "提交失败原因", label);
        }

        /// <summary>
        /// GA2.3.1监听商品确认页向左轮播文字图标点击数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAScrollLeftClicks()
        {
            // The three carousel wrappers share one category and differ only in action text, which
            // gives one counter per control.
            SendGAReport(_goodsInfoPageCollect, "左箭头(轮播点击数)", "");
        }

        /// <summary>
        /// GA2.3.1监听商品确认页向右轮播文字图标点击数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAScrollRightClicks()
        {
            SendGAReport(_goodsInfoPageCollect, "右箭头(轮播点击数)", "");
        }

        /// <summary>
        /// GA2.3.1监听商品确认页轮播原点点击数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAScrollDotsClicks()
        {
            SendGAReport(_goodsInfoPageCollect, "原点(轮播点击数)", "");
        }

        /// <summary>
        /// GA2.3.1监听商品确认页阅读并同意隐私政策条款数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GASelectPrivacy()
        {
            // Selecting and deselecting the privacy option are separate actions, so each direction
            // of the toggle is counted on its own.
            SendGAReport(_goodsInfoPageCollect, "选择隐私政策条款", "");
        }

        /// <summary>
        /// GA2.3.1监听商品确认页取消阅读并同意隐私政策条款数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GADeselectPrivacy()
        {
            SendGAReport(_goodsInfoPageCollect, "取消阅读隐私政策", "");

        }

        /// <summary>
        /// GA2.3.1监听商品确认页隐私政策条款点击数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAPrivacyClicks()
        {
            SendGAReport(_goodsInfoPageCollect, "查看隐私政策条款数", "");
        }

        /// <summary>
        /// GA2.3.1监听商品确认页使用条款点击数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GATermsConditionsClicks()
        {
            SendGAReport(_goodsInfoPageCollect, "查看使用条款数", "");
        }

        /// <summary>
        /// GA2.3.1监听商品确认页HTTP安全提醒参数出现次数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAHttpSecurityToastTimes()
        {
            // Reported each time the caller invokes it; unlike GAOpenBuyDialog, nothing here
            // limits it to one report.
            SendGAReport(_goodsInfoPageCollect, "HTTP安全提示", "");
        }

        /// <summary>
        /// GA2.3.1监听商品确认页HTTP安全提醒中官方网址链接点击数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAWebSiteUrlClicksFromToast()
        {
            SendGAReport(_goodsInfoPageCollect, "HTTP安全提醒-官方网址链接点击数", "");
        }

        /// <summary>
        /// GA2.4.1监听支付页刷新二维码点击按钮数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GARefreshQRCode()
        {
            // Payment-page events start here and use _paymentPageCollect as their category.
            SendGAReport(_paymentPageCollect, "刷新二维码", "");
        }

        /// <summary>
        /// GA2.4.1监听支付成功数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAPaymentSuccessful()
        {
            SendGAReport(_paymentPageCollect, "支付成功数", "");
        }

        /// <summary>
        /// GA2.4.1监听支付超时数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAPaymentTimeOut()
        {
            SendGAReport(_paymentPageCollect, "支付超时数", "");
        }

        /// <summary>
        /// GA2.4.1监听支付成功的所用支付方式
        /// </summary>
        /// <param name="label"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAPaymentMethodOfSuc(string label)
        {
            // The payment method name is the caller's label text, forwarded as is.
            SendGAReport(_paymentPageCollect, "支付成功的所用支付方式", label);
        }

        /// <summary>
        /// GA2.4.1监听支付成功时购买的商品信息
        /// </summary>
        /// <param name="label"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAPayGoodsInfo(string label)
        {
            SendGAReport(_paymentPageCollect, "支付成功时购买的商品信息", label);
        }

        /// <summary>
        /// GA2.4.1监听返回按钮点击数
        /// </summary>
        /// <param name="label"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAReturnButtonClicks(string label)
        {
            SendGAReport(_paymentPageCollect, "返回确认页", label);
        }

        /// <summary>
        /// GA2.4.1监听支付失败的原因
        /// </summary>
        /// <param name="label"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAPayFailedReason(string label)
        {
            SendGAReport(_paymentPageCollect, "支付失败原因", label);
        }

        /// <summary>
        /// GA2.5.1监听自动注册结果成功数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAAutoRegisteResultSuc()
        {
            // Order-page events start here and use _orderPageCollect as their category.
            SendGAReport(_orderPageCollect, "自动注册结果成功数", "");
        }

        /// <summary>
        /// GA2.5.1监听自动注册结果失败原因状态值
        /// </summary>
        /// <param name="label"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAAutoRegisteFailedReason(string label)
        {
            SendGAReport(_orderPageCollect, "自动注册结果失败原因", label);
        }

        /// <summary>
        /// GA2.5.1监听系统版本及兼容性显示当前软件成功环境及异常环境系统版本
        /// </summary>
        /// <param name="label"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GASysVersionForRegisteFailed(string label)
        {
            // The system-version text is supplied by the caller in the label; this helper gathers
            // nothing about the system itself.
            SendGAReport(_orderPageCollect, "系统版本及兼容性", label);
        }

        /// <summary>
        /// GA2.5.1监听再次注册数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GARegistAgainTimes()
        {
            SendGAReport(_orderPageCollect, "再次注册数", "");
        }

        /// <summary>
        /// GA2.5.1监听复制注册邮箱及激活码按钮点击数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GACopyButtonClicks()
        {
            SendGAReport(_orderPageCollect, "复制注册邮箱及激活码", "");
        }

        /// <summary>
        /// GA2.5.1监听激活随心换点击数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAActivateClicks()
        {
            // A plain click counter that sends an empty label.
            SendGAReport(_orderPageCollect, "激活随心换", "");
        }

        /// <summary>
        /// GA2.6.1监听商品确认页获取商品数据的时间
        /// </summary>
        /// <param name="dateTime"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAGoodsDataLoadTime(DateTime dateTime)
        {
            DateTime now = DateTime.Now;
            // Elapsed time from the caller's start moment to now, in seconds rounded up:
            // TicksPerMillisecond * 1000.0 is 10,000,000 ticks per second, so 23,000,000 ticks
            // (2.3 s) gives 2.3 and Math.Ceiling turns it into 3, while exactly 2 s stays 2.
            double seconds = Math.Ceiling((now.Ticks - dateTime.Ticks) * 1.0 / (TimeSpan.TicksPerMillisecond * 1000.0));
            SendGAReport(_productPerformance, "商品确认页获取商品数据的时间", seconds.ToString());
        }

        /// <summary>
        /// GA2.6.1监听支付页提交的时间
        /// </summary>
        /// <param name="dateTime"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAPaySubmitTime(DateTime dateTime)
        {
            DateTime now = DateTime.Now;
            // The same formula applies here, and any positive fraction counts as a full second, so
            // 0.1 s is reported as "1".
            double seconds = Math.Ceiling((now.Ticks - dateTime.Ticks) * 1.0 / (TimeSpan.TicksPerMillisecond * 1000.0));
            SendGAReport(_productPerformance, "支付页提交的时间", seconds.ToString());
        }

        /// <summary>
        /// GA2.6.1监听支付页二维码刷新的时间
        /// </summary>
        /// <param name="dateTime"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAReloadQRCodeTime(DateTime dateTime)
        {
            DateTime now = DateTime.Now;
            // Same rounded-up seconds formula. The label carries the seconds as text, not a date.
            double seconds = Math.Ceiling((now.Ticks - dateTime.Ticks) * 1.0 / (TimeSpan.TicksPerMillisecond * 1000.0));
            SendGAReport(_productPerformance, "支付页二维码刷新的时间", seconds.ToString());
        }

        /// <summary>
        /// GA2.6.1监听支付成功的时间
        /// </summary>
        /// <param name="dateTime"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAPaySucTime(DateTime dateTime)
        {
            DateTime now = DateTime.Now;
            // The tick subtraction ignores DateTime.Kind, so the start moment must also come from
            // DateTime.Now; a start taken with DateTime.UtcNow would be off by the local UTC
            // offset.
            double seconds = Math.Ceiling((now.Ticks - dateTime.Ticks) * 1.0 / (TimeSpan.TicksPerMillisecond * 1000.0));
            SendGAReport(_productPerformance, "支付成功的时间", seconds.ToString());
        }

        /// <summary>
        /// GA2.6.1监听自动注册的时间
        /// </summary>
        /// <param name="dateTime"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAAutoRegistTime(DateTime dateTime)
        {
            DateTime now = DateTime.Now;
            double seconds = Math.Ceiling((now.Ticks - dateTime.Ticks) * 1.0 / (TimeSpan.TicksPerMillisecond * 1000.0));
            // As in the other timing wrappers, the rounded double is sent through ToString(), and
            // a whole number prints without decimals, so 3.0 becomes the label "3".
            SendGAReport(_productPerformance, "自动注册的时间", seconds.ToString());
        }
    }
}
