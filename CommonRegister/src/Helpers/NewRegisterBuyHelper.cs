/*
 * Gathers the client's registration, sign-in and purchase entry points around one LogonViewModel
 * and one AccountInfoViewModel, both created in the static constructor, so every member reads and
 * updates the same login state. Purchases go from ShowCNBuy to ShowBrowser. There an embedded page
 * reports order details through a script bridge, a register function chosen by the caller runs in
 * the background, and the outcome is sent back to the page. A file beside the executable, checked
 * against the file version, sets the test and pre-release flags that pick the account domain. The
 * device, token, order and permission helpers work through the shared view model's signed-in user.
 */
using CommonRegister.HelpersInternal;
using CommonRegister.Enums;
using CommonRegister.Models;
using CommonRegister.Models.HttpJsons;
using CommonRegister.Views.ViewControls;
using CommonRegister.ViewModels.NewRegister;
using CommonRegister.Web;
using CommonRegister.Web.JSObj;
using DllWrapper.Register;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using CommonRegister.ViewModels;
using DllWrapper.Weblog;

namespace CommonRegister.Helpers
{
    /// <summary>
    /// 注册购买封装类
    /// </summary>
    public class NewRegisterBuyHelper
    {// 和注册有关的部分采用新的账号系统

        /// <summary>
        /// 登录/注册 ViewModel
        /// </summary>
        internal readonly static LogonViewModel LogonViewModel;
        /// <summary>
        /// 账户信息 ViewModel
        /// </summary>
        internal readonly static AccountInfoViewModel AccountInfoViewModel;

        /// <summary>
        /// Builds the shared view models and initialises resources the first time any member of the
        /// class is touched. Reading RegisterInteractivHelper.Instance and discarding the result
        /// only forces that singleton to be created here.
        /// </summary>
        static NewRegisterBuyHelper()
        {
            LogonViewModel = new LogonViewModel();
            AccountInfoViewModel = new AccountInfoViewModel();
            ResourceDictionaryHelper.Init();
            _ = RegisterInteractivHelper.Instance;
        }

        /// <summary>
        /// 登录 ViewModel
        /// </summary>
        internal static LogonViewModel FactoryLogonViewModel()
        {
            // Hands out the one shared instance rather than a new one, so callers see the same
            // ViewData as every helper below.
            return LogonViewModel;
        }

        /// <summary>
        /// Volatile so that a window stored from one thread is seen by CloseRegisterWin on another.
        /// </summary>
        volatile static Window _currentRegisterWin = null;
        /// <summary>
        /// 当前注册窗口
        /// </summary>
        internal static Window CurrentRegisterWin
        {
            get => _currentRegisterWin;
            set => _currentRegisterWin = value;
        }

        /// <summary>
        /// 是否已经注册过
        /// </summary>
        public static bool IsRegisted
        {
            get
            {
                // Reflects the shared view model's current state on each read; nothing is cached
                // here.
                return LogonViewModel.ViewData.IsRegisted;
            }
        }
        /// <summary>
        /// Null means not checked yet. After the first read it holds the cached answer for the rest
        /// of the process.
        /// </summary>
        protected static bool? _isTestEnv = null;
        /// <summary>
        /// 是否为测试环境
        /// 检查当前程序目录下的 AccountTest 文件内容是否与程序文件版本号的加密值一致，以此判断是否处于测试环境
        /// </summary>
        public static bool IsTestEnv
        {
            get
            {
                if (_isTestEnv != null)
                {
                    return _isTestEnv.Value;
                }
                else
                {
                    // The cache is set to false before the file check. If reading the file or the
                    // version throws, the swallowed exception leaves false in place and the check
                    // is not retried.
                    _isTestEnv = false;
                }
                try
                {
                    var testFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AccountTest");
                    if (File.Exists(testFile))
                    {
                        var content = File.ReadAllText(testFile);
                        var versionFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VersionFile.exe");
                        // The marker file counts only if its full text equals the encrypted
                        // FileVersion of VersionFile.exe. A file written for a different build
                        // therefore stops matching after an upgrade.
                        var encrypted = ConvertHelper.AesEncrypt(FileVersionInfo.GetVersionInfo(versionFile).FileVersion, "YOUR_AES_KEY", "YOUR_AES_IV");
                        if (content == encrypted)
                        {
                            _isTestEnv = true;
                        }
                    }
                }
                catch { }
                return _isTestEnv.Value;
            }
        }

        /// <summary>
        /// 外网环境域名地址
        /// </summary>
        public static readonly string OutsideDomain = "buy.drarara.gg";
        /// <summary>
        /// CN环境域名地址
        /// </summary>
        public static readonly string CnDomain = "drarara.cn";

        /// <summary>
        /// Cached the same way as _isTestEnv: null until first read, then fixed.
        /// </summary>
        protected static bool? _isStageEnv = null;
        /// <summary>
        /// 是否为预发环境
        /// 检查当前程序目录下的 AccountTest 文件内容是否与程序文件版本号的加密值加上预发标记一致，以此判断是否处于预发环境
        /// </summary>
        internal static bool IsStageEnv
        {
            get
            {
                if (_isStageEnv != null)
                {
                    return _isStageEnv.Value;
                }
                else
                {
                    _isStageEnv = false;
                }
                try
                {
                    var stageFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AccountTest");
                    if (File.Exists(stageFile))
                    {
                        var content = File.ReadAllText(stageFile);
                        var versionFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VersionFile.exe");
                        // The same encrypted version as the test check, with the literal STAGE
                        // suffix. One file's content can equal only one of the two strings, so at
                        // most one of the flags turns true from a given file.
                        var encrypted = string.Concat(ConvertHelper.AesEncrypt(FileVersionInfo.GetVersionInfo(versionFile).FileVersion, "YOUR_AES_KEY", "YOUR_AES_IV"), "STAGE");
                        if (content == encrypted)
                        {
                            _isStageEnv = true;
                        }
                    }
                }
                catch { }
                return _isStageEnv.Value;
            }
        }

        protected static string _accountDomain = string.Empty;
        /// <summary>
        /// 账户系统域名
        /// </summary>
        public static string AccountDomain
        {
            get
            {
                // The test environment is checked first, then pre-release. A value assigned
                // through the setter is returned only when neither flag is set; until then it is
                // the empty default.
                if (IsTestEnv)
                {
                    return "account-test.dev.example";
                }
                if (IsStageEnv)
                {
                    return $"account-stage.dev.cn";
                }
                return _accountDomain;
            }
            set => _accountDomain = value;
        }

        /// <summary>
        /// 用户信息
        /// </summary>
        public static LogonResponseData UserInfo { get => LogonViewModel.ViewData.UserInfo; }
        /// <summary>
        /// 自动登录
        /// </summary>
        public static void AutoLogon()
        {
            // Delegates to the shared view model, so a successful auto login fills the UserInfo
            // and IsRegisted seen by the rest of this class.
            LogonViewModel.AutoLogon();
        }

        /// <summary>
        /// 打开购买页面
        /// </summary>
        /// <param name="url">注册码和课程参数目前包含在url中</param>
        /// <param name="owner">指定窗口的属主窗口</param>
        /// <param name="webHeight">内嵌网页高度</param>
        /// <param name="checkRegister">检查注册的操作</param>
        /// <param name="registerFun">注册软件客户端的方法</param >
        private static void ShowBrowser(string url, Window owner, double webHeight, Func<string, string, bool> registerFun, Action<Window> checkRegister = null)
        {
            // Stays true unless the embedded-browser path throws. In that case the
            // external-browser fallback at the end runs instead.
            bool isbrowser = true;
            try
            {
                // Sets browser emulation before the BrowserView is created, so the page loads in
                // the embedded control.
                ExtendedWebBrowser.SetBrowserEmulation();
                LogHelper.WriteLog("ShowBrowser start:" + url);
                var buyObj = new BuyObjForScript();

                var win = new BrowserView(buyObj, webHeight);
                // Called by the page script with a JSON order payload. Deserialization happens on
                // the calling thread, while registration runs on a task so the page is not
                // blocked. The payload's Email and Code go to registerFun. On success the
                // register-state and navigation events and the analytics event are raised, and
                // then checkRegister receives the owner window. On failure only a failure
                // analytics event is sent. Either way, the boolean is returned to the page through
                // orderInfoCallBack.
                buyObj.ActionGetOrderInfo = (s) =>
                {
                    var orderinfo = ConvertHelper.DeserializeObject<OrderInfoJson>(s);
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            LogHelper.WriteLog("获取订单信息");
                            var result = registerFun.Invoke(orderinfo.Email, orderinfo.Code);
                            LogHelper.WriteLog($"注册结果：{result}");
                            if (result)
                            {
                                CommonUrlAction.OnRegisterStateChanged(RegisterResult.Success, null);
                                CommonUrlAction.OnRegisterSuccessNaviWebUrl();
                                CommonUrlAction.OnGACollect(CommonUrlAction.GACategory2, CommonUrlAction.GATrigger22, "");
                                checkRegister?.Invoke(owner);
                            }
                            else
                            {
                                CommonUrlAction.OnGACollect(CommonUrlAction.GACategory2, "BuyRegisterFailed", "RegisterFailed");
                            }
                            win.InvokeScript("orderInfoCallBack", result);
                        }
                        catch (Exception ex)
                        {
                            // Any exception inside the task stops here and is only logged,
                            // including a null order payload or a failing script call. The page
                            // then receives no callback.
                            LogHelper.WriteExceptionLog("回调js注册结果失败ActionGetOrderInfo", ex);
                        }
                    });
                };
                buyObj.ActionGetAgreementUrl = (agreementUrl) =>
                {
                    CommonUrlAction.OnOpenBrowser(agreementUrl);
                };
                win.ActionGABuy = () =>
                {
                    CommonUrlAction.OnGACollect(CommonUrlAction.GACategory2, CommonUrlAction.GATrigger1, "");
                };
                win.ActionGASupport = () =>
                {
                    CommonUrlAction.OnGACollect(CommonUrlAction.GACategory2, CommonUrlAction.GATrigger2, "");
                };
                // The URL is loaded before the dialog is shown. The analytics events on either
                // side of ShowNoTransparencyDialog mark the dialog opening and returning.
                win.OpenUrl(url);

                CommonUrlAction.OnGACollect(CommonUrlAction.GACategory2, CommonUrlAction.GATrigger10, "");
                CommonRegister.HelpersInternal.DialogHelper.ShowNoTransparencyDialog(win, 675, "", null);
                CommonUrlAction.OnGACollect(CommonUrlAction.GACategory2, CommonUrlAction.GATrigger11, "");
            }
            catch (Exception ex)
            {
                // Any exception while setting up or showing the embedded browser switches to the
                // fallback below. Failures inside the background registration task do not reach
                // this catch.
                LogHelper.WriteExceptionLog("ShowBrowser failed", ex);
                isbrowser = false;
            }
            if (!isbrowser)
            {
                try
                {
                    // Before the fallback opens the URL, the OS caption and bitness are reported,
                    // for example a caption followed by " 64Bit". If several instances are
                    // returned, the last one's caption wins. If WMI fails, an empty label is
                    // reported instead.
                    using (ManagementClass cimobject = new ManagementClass("Win32_OperatingSystem"))
                    {
                        ManagementObjectCollection moc = cimobject.GetInstances();
                        string osv = string.Empty;
                        foreach (ManagementObject ms in moc)
                        {
                            osv = ms["Caption"]?.ToString();
                        }
                        if (Environment.Is64BitOperatingSystem)
                        {
                            osv += " 64Bit";
                        }
                        else
                        {
                            osv += " 32Bit";
                        }

                        CommonUrlAction.OnGACollect(CommonUrlAction.GACategory2, CommonUrlAction.GATrigger5, osv);
                    }
                }
                catch { CommonUrlAction.OnGACollect(CommonUrlAction.GACategory2, CommonUrlAction.GATrigger5, ""); }

                // The fallback opens the same URL, with any appended host, in the external
                // browser.
                CommonUrlAction.OnOpenBrowser(url);
            }
        }

        /// <summary>
        /// 自动注册账户体系并登录
        /// </summary>
        /// <param name="email"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public static bool AotoRegisterAccountSystem(string email, string code)
        {
            // LogonOnBuyCN returns 0 on success; any other code counts as a failed registration
            // for ShowBrowser.
            return LogonViewModel.LogonOnBuyCN(email, code) == 0;
        }

        /// <summary>
        /// 打开国内版购买页面
        /// </summary>
        /// <param name="url"></param>
        /// <param name="owner"></param>
        /// <param name="isNewAccountSystem"></param>
        public static void ShowCNBuy(string url, Window owner, bool isNewAccountSystem = false, double webHeight = 477)
        {
            // If ini_version.txt exists, it is scanned for a host to append to the URL. Only the
            // first line that yields a non-blank host is used, because of the break.
            var versionFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ini_version.txt");
            if (File.Exists(versionFilePath))
            {
                string[] hostArray = File.ReadAllLines(versionFilePath, Encoding.UTF8);
                foreach (var item in hostArray)
                {
                    //注意用的是等号作为分隔符
                    var equalsIndex = item.LastIndexOf("=");
                    var slashIndex = item.LastIndexOf("/");
                    // A line is skipped unless it has both '=' and '/' with the last '/' after the
                    // last '='. The host is the text between them. For example, "key=host1/" has
                    // '=' at 3 and '/' at 9, so Substring(4, 5) gives "host1".
                    if (equalsIndex == -1 || slashIndex == -1 || slashIndex <= equalsIndex)
                    {
                        continue;
                    }
                    var host = item.Substring(equalsIndex + 1, slashIndex - equalsIndex - 1);
                    if (string.IsNullOrWhiteSpace(host))
                    {
                        continue;
                    }
                    if (url.IndexOf("〜") == -1)
                    {
                        // The host is appended after a 〜 separator, so "url" becomes "url〜host1".
                        url = $"{url}〜{host}";
                    }
                    else
                    {
                        url = $"{url}〜{host}";
                    }
                    break;
                }
            }
            // Account-system purchases register through LogonOnBuyCN and need no follow-up check.
            // The legacy path registers through Weblog and then re-checks the register state, with
            // the browser window as owner.
            if (isNewAccountSystem)
            {
                //账户体系
                ShowBrowser(url, owner, webHeight, AotoRegisterAccountSystem);
                return;
            }
            //旧体系
            ShowBrowser(url, owner, webHeight, Weblog.Instance().Register, (win) =>
            {
                RegisterHelper.AutoCheckRegisterState(ResourceDictionaryHelper.CurrentCulture, ResourceDictionaryHelper.ProductInfo.ProductName, win);
            });
        }

        /// <summary>
        /// 如果没有注册则弹出注册窗口
        /// </summary>
        public static void ShowRegister()
        {
            // A registered user gets the account center. If a custom one has been supplied, it
            // receives ShowLogonView as its callback instead of the built-in AccountView being
            // shown. An unregistered user gets the logon view.
            if (IsRegisted)
            {
                if (CustomAccountCenter != null)
                {
                    CustomAccountCenter.Invoke(ShowLogonView);
                    return;
                }
                ShowAccountCenterView();
                return;
            }
            ShowLogonView();
        }

        /// <summary>
        /// 预填邮箱和验证码
        /// </summary>
        /// <param name="mail"></param>
        /// <param name="code"></param>
        public static void ShowRegister(string mail, string code)
        {
            // Unlike the parameterless overload, CustomAccountCenter is not consulted here.
            if (IsRegisted)
            {
                ShowAccountCenterView();
                return;
            }
            // The dialog is 700 wide when a logon banner resource exists and 500 without one.
            // ShowLogonView uses the same rule.
            var width = ResourceDictionaryHelper.LogonBanner == null ? 500 : 700;
            DialogHelper.ShowSingtonDialog(new LogonView(mail, code), width, "");
        }

        internal static void ShowLogonView()
        {
            double width = (ResourceDictionaryHelper.LogonBanner == null) ? 500 : 700;
            DialogHelper.ShowSingtonDialog(new LogonView(), width, "");
        }

        /// <summary>
        /// 显示账户中心
        /// </summary>
        internal static void ShowAccountCenterView()
        {
            DialogHelper.ShowSingtonDialog(new AccountView(), 700, "");
        }

        /// <summary>
        /// 关闭所有注册窗口
        /// </summary>
        public static void CloseRegisterWin()
        {
            try
            {
                // The volatile field is read once into a local, so a concurrent change after the
                // null check does not affect the Close call. Errors from Close are swallowed.
                var win = CurrentRegisterWin;
                if (win == null)
                {
                    return;
                }
                win.Close();
            }
            catch { }
        }

        /// <summary>
        /// 是否超过设备数量限制
        /// </summary>
        /// <param name="deviceids"></param>
        /// <returns></returns>
        public static bool IsExceedDeviceLimit(string[] deviceids)
        {
            // With no signed-in user, the limit is treated as exceeded.
            if (UserInfo == null)
            {
                return true;
            }
            var queryDevices = LogonViewModel.QueryDevices();
            // Only IDs the account does not already hold are registered; Except also drops
            // duplicates. For example, passing {A, B} when {A} is already registered sends only
            // {B}. Passing only known IDs returns false without a server call.
            var array = deviceids.Except(queryDevices).ToArray();
            if (array.Length == 0)
            {
                return false;
            }
            // Any non-zero code from RegisterDevices counts as exceeding the limit.
            // ShowDeviceLimitDialog later reads that code from ViewData.RegisterDeviceResult.
            return LogonViewModel.RegisterDevices(array) != 0;
        }

        /// <summary>
        /// 查找指定的设备ID是否已激活账户
        /// </summary>
        /// <param name="deviceid"></param>
        /// <returns></returns>
        public static bool ExistDeviceID(string deviceid)
        {
            // A fresh query is made on every call, and nothing is cached between calls.
            var devices = LogonViewModel.QueryDevices();
            bool tag = false;
            if (devices.Contains(deviceid))
            {
                tag = true;
            }
            return tag;
        }

        /// <summary>
        /// 查找属于我的设备是否全部包含在devices数组之中
        /// </summary>
        /// <param name="devices"></param>
        /// <returns></returns>
        public static bool ExistDevicesID(string[] devices)
        {
            bool tag = false;
            string[] queryDevices = LogonViewModel.QueryDevices();
            // An empty query result returns false, whatever array is passed.
            if (queryDevices.Count() == 0)
            {
                // 未查询到设备，那么就认为 devices 没有被激活
                return false;
            }
            // The result is true only when every queried device appears in the argument; extra
            // entries in the argument do not matter. For example, queried {A} with argument {A, B}
            // gives true, while queried {A, C} gives false.
            if (queryDevices.Except(devices).ToArray().Count() == 0)
            {
                tag = true;
            }
            return tag;
        }

        /// <summary>
        /// 设备数量超过或者其它验证失败的提示
        /// </summary>
        public static void ShowDeviceLimitDialog()
        {
            // This is the code stored by the last RegisterDevices call. It is logged as both an
            // enum name and a number before any remapping.
            var regResult = LogonViewModel.ViewData.RegisterDeviceResult;
            LogHelper.WriteLog($"RegisterDevice返回的错误代码：{(EnumResultType)regResult}（{regResult}）");
            // A zero code is handled as 200016, so it shows the maximum-devices texts and follows
            // that branch's buttons.
            if (regResult == 0)
            {
                regResult = 200016;
            }
            string title = "";
            string desc = CommonRegister.HelpersInternal.ViewHelper.GetResource("KnowledgeDesc");
            string descPreDeviceID = "";
            // 200016 uses its own title and two description texts. 200006 keeps the default
            // description with its own title. Any other code gets the generic device-error title.
            if (regResult == 200016)
            {
                title = CommonRegister.HelpersInternal.ViewHelper.GetResource("MaxDidTitle");
                descPreDeviceID = CommonRegister.HelpersInternal.ViewHelper.GetResource("MaxDidDesc");
                desc = CommonRegister.HelpersInternal.ViewHelper.GetResource("MaxDidDesc2");
            }
            else if (regResult == 200006)
            {
                title = CommonRegister.HelpersInternal.ViewHelper.GetResource("DidTitle");
            }
            else
            {
                title = CommonRegister.HelpersInternal.ViewHelper.GetResource("DeviceErrorTitle");
            }

            MessageBoxView view = new MessageBoxView(title, desc, descPreDeviceID);
            DialogHelper.ShowDialog(view, 522, "", null);
            // For 200016, false reopens the logon view and true opens the purchase page; any other
            // result only returns. For 200006, only analytics are sent. For any other code, true
            // reopens the logon view.
            if (regResult == 200016)
            {
                CommonUrlAction.OnGACollect(CommonUrlAction.GACategory3, "MaxDeviceDialogShow", "");
                if (view.DialogResult == false)
                {
                    CommonUrlAction.OnGACollect(CommonUrlAction.GACategory3, CommonUrlAction.GATrigger13, "");
                    ShowLogonView();
                }
                else if (view.DialogResult == true)
                {
                    CommonUrlAction.OnGACollect(CommonUrlAction.GACategory3, "MaxDeviceDialogBuy", "");
                    CommonUrlAction.OnOfficalBuyProduct(EnumBuyType.Logon);
                }
                return;
            }
            if (regResult == 200006)
            {
                CommonUrlAction.OnGACollect("DeviceDialog", "DidDialogShow", "");
                if (view.DialogResult == true)
                {
                    CommonUrlAction.OnGACollect("DeviceDialog", "DidDialogConfirm", "");
                }
                return;
            }
            if (view.DialogResult == true)
            {
                ShowLogonView();
            }
        }

        /// <summary>
        /// 桌面启动时检查登录提示页面
        /// </summary>
        /// <returns></returns>
        public static DllWrapper.Register.WebPage CheckWebPageUrlOnStart()
        {
            // Passes the legacy Weblog start-page check result through unchanged.
            return Weblog.Instance().CheckWebPageUrlOnStart();
        }

        /// <summary>
        /// 使用自定义的帐户中心
        /// </summary>
        static volatile Action<Action> _customAccountCenter = null;
        /// <summary>
        /// When set, ShowRegister calls it for a registered user and passes ShowLogonView as an
        /// action the custom center can invoke.
        /// </summary>
        public static Action<Action> CustomAccountCenter
        {
            get => _customAccountCenter;
            set => _customAccountCenter = value;
        }

        /// <summary>
        /// 刷新Token;
        /// </summary>
        /// <param name="token">登录的Token</param>
        /// <returns></returns>
        public static LogonResponseData RefreshAuth(string token)
        {
            // Without view data or a signed-in user, null is returned and no request is made.
            if (LogonViewModel?.ViewData is null)
            {
                return null;
            }
            var res = LogonViewModel.ViewData.UserInfo;
            if (res == null)
            {
                return null;
            }
            // res is cleared so the method returns only what the callback assigns. That is null if
            // the callback has not run by the time GetInfo returns, or if it delivered null.
            res = null;
            HttpClientHelper.GetInfo<LogonResponseData>(token, AccountApi.RefreshAuthApi, null, (responsejson) =>
             {
                 res = responsejson;
                 if (responsejson != null)
                 {
                     try
                     {
                         // Only the stored auth value is updated, and only when it differs. Errors
                         // here, such as a null auth, are swallowed, while res still keeps the
                         // response.
                         if (!LogonViewModel.ViewData.UserInfo.auth.Equals(responsejson.auth))
                         {
                             LogonViewModel.ViewData.UserInfo.auth = responsejson.auth;
                         }
                     }
                     catch
                     {
                     }
                 }
             });
            return res;
        }
        /// <summary>
        /// 获取订单信息
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public static AccountOrdersResponseData Orders(string token)
        {
            // A signed-in user is required, but the request uses the token argument, not the
            // stored one.
            if (LogonViewModel?.ViewData is null)
            {
                return null;
            }
            var userInfo = LogonViewModel.ViewData.UserInfo;
            if (userInfo == null)
            {
                return null;
            }
            AccountOrdersResponseData res = null;
            // The result is whatever the callback has set by the time GetInfo returns; otherwise
            // it is null.
            HttpClientHelper.GetInfo<AccountOrdersResponseData>(token, AccountApi.OrdersApi, null, (responsejson) =>
             {
                 res = responsejson;
             });
            return res;
        }
        /// <summary>
        /// 获取产品权限
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public static AccountPermissionsResponseData ProductsPermissions(string token)
        {
            // Follows the same rules as Orders: null without a signed-in user, and the result is
            // whatever the callback assigned by the time GetInfo returns.
            if (LogonViewModel?.ViewData is null)
            {
                return null;
            }
            var userInfo = LogonViewModel.ViewData.UserInfo;
            if (userInfo == null)
            {
                return null;
            }
            AccountPermissionsResponseData res = null;
            HttpClientHelper.GetInfo<AccountPermissionsResponseData>(token, AccountApi.ProductsPermissionsApi, null, (responsejson) =>
             {
                 res = responsejson;
             });
            return res;
        }
    }
}
