/*
 * Static entry point for the licence registration UI, built on the RegisterWrapper singleton and
 * the MainViewModel singleton. Each public Show method first calls SetInfos to load language
 * resources and the product name. It then opens an OldRegisterWindow modally on the dispatcher,
 * with a RegisterState that selects what the window shows. AutoCheckRegisterState works
 * differently: it subscribes to CheckRegisterValidEvent, starts a check, and the handler maps the
 * RegisterResult to a prompt text, shows a non-modal window, then removes stored registration info
 * for any result other than None. The static fields pass the auto-check culture and owner to that
 * handler, gate its prompt through IsAutoCheck, and keep the last opened window for
 * CloseRegisterWin.
 */
using CommonRegister.HelpersInternal;
using CommonRegister.Models;
using CommonRegister.Views;
using DllWrapper.Register;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows;

namespace CommonRegister.Helpers
{
    public class RegisterHelper
    {
        /// <summary>
        /// Culture saved by AutoCheckRegisterState, because the event handler may run later and
        /// needs it for the prompt window's language and flow direction.
        /// </summary>
        private static CultureInfo _languageTP;
        /// <summary>
        /// Owner for the auto-check prompt window; when it is not null, the handler also turns off
        /// hit testing on it while the non-modal prompt is open.
        /// </summary>
        private static Window _owner;
        /// <summary>
        /// Only AutoCheckRegisterState sets this to true, and every explicit Show path resets it to
        /// false; the check-event handler opens its prompt only while it is still true.
        /// </summary>
        private static bool IsAutoCheck;
        /// <summary>
        /// Every Show path stores the window it opens here, so CloseRegisterWin can close whichever
        /// window was opened last.
        /// </summary>
        protected static Window _registerWindow;

        /// <summary>
        /// Runs before any static member is first used, so ResourceDictionaryHelper.Init has loaded
        /// resources before any TryFindResource lookup below; zh-CN is the culture used until
        /// AutoCheckRegisterState replaces it.
        /// </summary>
        static RegisterHelper()
        {
            _languageTP = new CultureInfo("zh-CN");
            _owner = null;
            IsAutoCheck = false;
            _registerWindow = null;

            ResourceDictionaryHelper.Init();
        }

        /// <summary>
        /// Reads and writes the view model singleton directly; this class keeps no copy of the
        /// value.
        /// </summary>
        public static bool LocalModel
        {
            get { return CommonRegister.ViewModels.MainViewModel.Instance.LocalModel; }
            set { CommonRegister.ViewModels.MainViewModel.Instance.LocalModel = value; }
        }

        /// <summary>
        /// 写入日志
        /// </summary>
        internal static void WriteLog(string log)
        {
            LogHelper.WriteLog("[Product]" + log);
        }

        /// <summary>
        /// 产品超过设备限制
        /// </summary>
        /// <param name="deviceids"></param>
        public static void ShowDeviceLimitDialog(string[] deviceids, string productName, CultureInfo culture, Window owner)
        {
            // SetInfos runs first so that ProductName and the language resources used to build the
            // message already match the arguments.
            SetInfos(culture, productName);
            // The message is the NotInNetWork text, a line break, then the Register resource used
            // as a format string whose {0} is filled with the ProductName resource.
            CommonRegister.ViewModels.MainViewModel.Instance.RegisterErrorInfo =
                Application.Current.TryFindResource("NotInNetWork").ToString() + "\r\n" + string.Format(Application.Current.TryFindResource("Register").ToString(), Application.Current.Resources["ProductName"]);
            ShowRegisterWin(culture, productName, owner, RegisterState.BlackOrWithOutAccount);
        }

        /// <summary>
        /// 显示错误对话框
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="errorMsg"></param>
        public static void ShowErrorDialog(Window owner, string errorMsg = "")
        {
            // An empty or whitespace-only message falls back to the default network text; the
            // culture and product name come from what ResourceDictionaryHelper currently holds,
            // not from arguments.
            if (!string.IsNullOrWhiteSpace(errorMsg))
            {
                CommonRegister.ViewModels.MainViewModel.Instance.RegisterErrorInfo = errorMsg;
            }
            else
            {
                CommonRegister.ViewModels.MainViewModel.Instance.RegisterErrorInfo =
                    Application.Current.TryFindResource("NotInNetWork").ToString() + "\r\n" + string.Format(Application.Current.TryFindResource("Register").ToString(), Application.Current.Resources["ProductName"]);
            }
            ShowRegisterWin(ResourceDictionaryHelper.CurrentCulture, ResourceDictionaryHelper.ProductInfo.ProductName, owner, RegisterState.BlackOrWithOutAccount);
        }

        /// <summary>
        /// 是否超过产品注册数量的限制
        /// </summary>
        /// <param name="deviceids"></param>
        public static bool IsExceedDeviceLimit(string[] deviceids)
        {
            var regWrapper = RegisterWrapper.Instance();
            // A DeviceLimit of 0 means no limit, so the check passes at once.
            var deviceLimit = regWrapper.GetLicenceInfo().DeviceLimit;
            if (deviceLimit == 0)
            {
                return false;
            }
            // 当前授权的设备数量
            var currentCount = regWrapper.GetUsedDeviceCount();
            WriteLog(string.Format("DeviceLimit:{0},已使用设备总数量:{1};", deviceLimit, currentCount));
            //授权设备检测 
            int waitPreDeviceAdd = 0;
            // Ids the wrapper already knows are skipped; each new id raises the pending count, and
            // the method fails as soon as used + pending passes the limit. Example: limit 3, used
            // 2, ids [A new, B known, C new]: A gives 2+1=3, which is allowed; B is skipped; C
            // gives 2+2=4, which is over the limit, so it returns true. An empty array returns
            // false, and a new id listed twice is counted twice.
            for (int i = 0; i < deviceids.Length; i++)
            {
                var device = deviceids[i];
                if (regWrapper.ExistDeviceID(device))
                {
                    continue;
                }
                waitPreDeviceAdd++;
                // Logs the current device id and the running count of new devices.
                WriteLog(string.Format("当前授权设备数:{0},需要验证的所有设备数：{1}", device, waitPreDeviceAdd));
                if (currentCount + waitPreDeviceAdd <= deviceLimit)
                {
                    continue;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检测机器是否已经授权
        /// </summary>
        /// <returns></returns>
        public static bool IsRegsitered()
        {
            return RegisterWrapper.Instance().IsRegsitered();
        }

        /// <summary>
        /// 获取当前注册的邮箱和注册码
        /// </summary>
        /// <returns></returns>
        public static void GetRegisterInfo(out string email, out string code)
        {
            RegisterWrapper regWrapper = RegisterWrapper.Instance();
            email = regWrapper.GetRegEmail();

            code = regWrapper.GetRegCode();

        }

        /// <summary>
        /// 添加注册设备，注意，该设备在注册时自动添加，可以不调用改方法；
        /// </summary>
        /// <param name="deviceid"></param>
        public static void AddRegisterDevice(string deviceid)
        {
            RegisterWrapper regWrapper = RegisterWrapper.Instance();
            // Adds only unknown ids, so repeated calls do not add the same device twice.
            if (regWrapper.ExistDeviceID(deviceid)) return;
            regWrapper.AddDeviceID(deviceid);
        }

        /// <summary>
        /// 设置注册码相关信息
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="productName"></param>
        internal static void SetInfos(CultureInfo culture, string productName)
        {
            // Loads language resources before ProductName is written; a blank productName keeps
            // the previous ProductName resource.
            ResourceDictionaryHelper.InitLanguageResource(culture);

            if (!string.IsNullOrWhiteSpace(productName))
            {
                Application.Current.Resources["ProductName"] = productName;
            }
            CommonRegister.ViewModels.MainViewModel.Instance.CurrentLanguage = culture;
        }

        /// <summary>
        /// 弹出注册窗口
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="productName"></param>
        public static void ShowReigster(CultureInfo culture, string productName, Window owner)
        {
            ShowReigster(culture, productName, string.Empty, string.Empty, owner);
        }

        /// <summary>
        /// 弹出注册窗口
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="productName"></param>
        /// <param name="mail"></param>
        /// <param name="code"></param>
        public static void ShowReigster(CultureInfo culture, string productName, string mail, string code, Window owner)
        {
            // A machine that is already registered gets the info window in the success state; mail
            // and code are ignored on that path.
            if (RegisterWrapper.Instance().IsRegsitered())
            {
                ShowRegisterInfoWin(culture, productName, owner);
                return;
            }
            ShowRegisterWin(culture, productName, mail, code, owner, RegisterState.CanRegister);
        }

        /// <summary>
        /// Shows the registered-state window with the welcome text and the current registration
        /// info loaded into the view model; any exception, including one raised by the dialog, is
        /// swallowed by the outer catch.
        /// </summary>
        private static void ShowRegisterInfoWin(CultureInfo culture, string productName, Window owner)
        {
            try
            {
                //设置相关信息
                SetInfos(culture, productName);
                // Clearing the flag stops an auto-check result that arrives later from opening a
                // second prompt over this window.
                IsAutoCheck = false;
                //开始安静的显示启动窗口
                Application.Current.Dispatcher.Invoke(() =>
                {

                    OldRegisterWindow registerWindow = new OldRegisterWindow();
                    registerWindow.DataContext = CommonRegister.ViewModels.MainViewModel.Instance;
                    var view = registerWindow;
                    CommonRegister.ViewModels.MainViewModel.Instance.RgState = RegisterState.RegisterSuccess;
                    CommonRegister.ViewModels.MainViewModel.Instance.InitImages();
                    // WelcomeString is a format resource whose {0} is filled with the ProductName
                    // resource set by SetInfos.
                    CommonRegister.ViewModels.MainViewModel.Instance.WelcomeString = string.Format(Application.Current.TryFindResource("WelcomeString").ToString(), Application.Current.TryFindResource("ProductName").ToString());
                    CommonRegister.ViewModels.MainViewModel.Instance.GetRegisterInfo();
                    // Arabic gets a right-to-left layout for the whole window.
                    if (culture.TwoLetterISOLanguageName == "ar") //阿拉伯
                    {
                        view.FlowDirection = FlowDirection.RightToLeft;
                    }
                    if (owner != null)
                    {
                        view.Owner = owner;
                    }
                    RegisterHelper._registerWindow = view;
                    // ShowDialog runs inside Dispatcher.Invoke, so the calling thread stays
                    // blocked until the user closes the window.
                    view.ShowDialog();
                });

            }
            catch { }
        }

        private static void ShowRegisterWin(CultureInfo culture, string productName, Window owner, RegisterState state = RegisterState.CanRegister)
        {
            ShowRegisterWin(culture, productName, string.Empty, string.Empty, owner, state);
        }

        /// <summary>
        /// Prefills email and code into the view model so the form opens with them; state decides
        /// which panel the window shows. Exceptions are swallowed inside the dispatcher call.
        /// </summary>
        private static void ShowRegisterWin(CultureInfo culture, string productName, string mail, string code, Window owner, RegisterState state = RegisterState.CanRegister)
        {
            //设置相关信息
            SetInfos(culture, productName);
            IsAutoCheck = false;
            //开始安静的显示启动窗口
            Application.Current.Dispatcher.Invoke(() =>
            {
                try
                {
                    OldRegisterWindow registerWindow = new OldRegisterWindow();
                    registerWindow.DataContext = CommonRegister.ViewModels.MainViewModel.Instance;
                    var view = registerWindow;
                    CommonRegister.ViewModels.MainViewModel.Instance.RgState = state;
                    CommonRegister.ViewModels.MainViewModel.Instance.InitImages();
                    CommonRegister.ViewModels.MainViewModel.Instance.EmailAddress = mail;
                    CommonRegister.ViewModels.MainViewModel.Instance.RegisterCode = code;
                    if (culture.TwoLetterISOLanguageName == "ar") //阿拉伯
                    {
                        view.FlowDirection = FlowDirection.RightToLeft;
                    }
                    if (owner != null)
                    {
                        view.Owner = owner;
                    }
                    RegisterHelper._registerWindow = view;
                    view.ShowDialog();
                }
                catch { }
            });
        }

        /// <summary>
        /// 程序启动时主动检测授权状态
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="productName"></param>
        /// <param name="winOwner">非主窗体</param>
        public static void AutoCheckRegisterState(CultureInfo culture, string productName, Window winOwner)
        {
            SetInfos(culture, productName);
            // The flag, culture and owner are set before the check is started, so a result raised
            // synchronously inside CheckRegisterInfoValid still opens the prompt window.
            IsAutoCheck = true;
            _languageTP = culture;
            _owner = winOwner;
            var regWrapper = RegisterWrapper.Instance();
            // Removing before adding keeps exactly one subscription when this is called more than
            // once, since delegates to the same static method compare equal.
            regWrapper.CheckRegisterValidEvent -= new CheckRegisterValidEventHandler(RegisterHelper_CheckRegisterValidEvent);
            regWrapper.CheckRegisterValidEvent += new CheckRegisterValidEventHandler(RegisterHelper_CheckRegisterValidEvent);
            regWrapper.CheckRegisterInfoValid(false);
        }

        /// <summary>
        /// Handles one check result: it refreshes the view model's registration info, builds the
        /// prompt on the UI thread, and then clears local registration and raises notifications.
        /// </summary>
        private static void RegisterHelper_CheckRegisterValidEvent(object sender, RegisterResult state)
        {
            try
            {
                CommonRegister.ViewModels.MainViewModel.Instance.GetRegisterInfo();

                Application.Current.Dispatcher.Invoke(() =>
                {
                    try
                    {
                        string str = string.Empty;

                        var regState = state;

                        // None shows nothing. OffNetWorkOutRegisterDay only sets RgState.
                        // CheckWait and ReRegister show a prompt but leave RgState unchanged. The
                        // remaining listed results set BlackOrWithOutAccount with their own
                        // message. Any other value leaves str empty and AutoRgState as it was.
                        switch (regState)
                        {
                            case RegisterResult.None:
                                // This return leaves only the dispatcher lambda; the code after
                                // Invoke still runs.
                                return;
                            case RegisterResult.CheckWait:
                            case RegisterResult.ReRegister:
                                CommonRegister.ViewModels.MainViewModel.Instance.AutoRgState = AutoCheckRgState.ShowPrompt;
                                str = ((Application)Application.Current).TryFindResource("AutoCheck").ToString();
                                break;
                            case RegisterResult.CanRegister://当没有注册验证时
                                CommonRegister.ViewModels.MainViewModel.Instance.AutoRgState = AutoCheckRgState.ShowPrompt;
                                CommonRegister.ViewModels.MainViewModel.Instance.RgState = RegisterState.BlackOrWithOutAccount;
                                str = ((Application)Application.Current).TryFindResource("NeedAuth").ToString();
                                break;
                            case RegisterResult.CodeBalckList://当为黑名单时
                                CommonRegister.ViewModels.MainViewModel.Instance.AutoRgState = AutoCheckRgState.ShowPrompt;
                                CommonRegister.ViewModels.MainViewModel.Instance.RgState = RegisterState.BlackOrWithOutAccount;
                                str = ((Application)Application.Current).TryFindResource("RegisterCodeBlackList").ToString();
                                break;
                            case RegisterResult.CheckFailed:
                                CommonRegister.ViewModels.MainViewModel.Instance.AutoRgState = AutoCheckRgState.ShowPrompt;
                                CommonRegister.ViewModels.MainViewModel.Instance.RgState = RegisterState.BlackOrWithOutAccount;
                                str = ((Application)Application.Current).TryFindResource("AutoCheck").ToString();
                                break;
                            case RegisterResult.ServerResponseValid:
                                CommonRegister.ViewModels.MainViewModel.Instance.AutoRgState = AutoCheckRgState.ShowPrompt;
                                CommonRegister.ViewModels.MainViewModel.Instance.RgState = RegisterState.BlackOrWithOutAccount;
                                str = ((Application)Application.Current).TryFindResource("ServerResponseValid").ToString();
                                break;
                            case RegisterResult.CheckNetError:
                                CommonRegister.ViewModels.MainViewModel.Instance.AutoRgState = AutoCheckRgState.ShowPrompt;
                                CommonRegister.ViewModels.MainViewModel.Instance.RgState = RegisterState.BlackOrWithOutAccount;
                                str = ((Application)Application.Current).TryFindResource("NotInNetWork").ToString();
                                break;
                            case RegisterResult.OffNetWorkOutRegisterDay://当授权码过期时
                                CommonRegister.ViewModels.MainViewModel.Instance.RgState = RegisterState.RegisterOutOffNetWork;
                                // Also leaves only the lambda, so this result still reaches the
                                // removal and notifications after Invoke.
                                return;
                        }

                        // Appends the Register line with the product name, in the same form as the
                        // dialog messages above.
                        str = str + "\r\n" + string.Format(((Application)Application.Current).TryFindResource("Register".ToString()).ToString(), ((System.Windows.ResourceDictionary)((Application)Application.Current).Resources)["ProductName"]);
                        if (CommonRegister.ViewModels.MainViewModel.Instance.AutoRgState != AutoCheckRgState.ShowPrompt)
                        {
                            return;
                        }
                        // If a register window was opened explicitly after the check started, the
                        // flag is false and no second prompt appears.
                        if (!IsAutoCheck)
                        {
                            return;
                        }
                        CommonRegister.ViewModels.MainViewModel.Instance.RegisterErrorInfo = str;

                        OldRegisterWindow registerWindow = new OldRegisterWindow();
                        registerWindow.DataContext = CommonRegister.ViewModels.MainViewModel.Instance;
                        var view = registerWindow;
                        CommonRegister.ViewModels.MainViewModel.Instance.InitImages();

                        // Uses the culture saved when the check started, because SetInfos may have
                        // changed the current language since then.
                        CommonRegister.ViewModels.MainViewModel.Instance.CurrentLanguage = _languageTP;
                        if (_languageTP.TwoLetterISOLanguageName == "ar") //阿拉伯
                        {
                            view.FlowDirection = FlowDirection.RightToLeft;
                        }
                        if (_owner != null)
                        {
                            view.Owner = _owner;
                            // The owner stops taking mouse input while the prompt is open, since
                            // Show, unlike ShowDialog, does not block the owner.
                            _owner.IsHitTestVisible = false;
                        }
                        RegisterHelper._registerWindow = view;
                        // The window is not modal, so Invoke returns at once and the cleanup below
                        // runs while the prompt is still visible.
                        view.Show();
                    }
                    catch (Exception ex)
                    {
                        WriteLog("CheckRegisterValid error:" + ex.Message + "\r\n");
                    }
                });

                // Any result other than None removes the stored registration and raises the
                // unregister and state-changed notifications, including for results that show no
                // window.
                if (state != RegisterResult.None)
                {
                    var regWrapper = RegisterWrapper.Instance();
                    regWrapper.RemoveRegisterInfo();//删除注册信息

                    CommonUrlAction.OnUnRegisterSuccess();

                    CommonUrlAction.OnRegisterStateChanged(state, null);
                }
                var regWrap = RegisterWrapper.Instance();
                // Unsubscribes after the first result, so each AutoCheckRegisterState call handles
                // at most one event; the outer catch swallows any failure here.
                regWrap.CheckRegisterValidEvent -= RegisterHelper_CheckRegisterValidEvent;
            }
            catch { }

        }

        /// <summary>
        /// 将启动时的授权信息页面检测注册是否有效的接口暴露；
        /// </summary>
        /// <returns></returns>
        public static WebPage CheckWebPageUrlOnStart()
        {
            var regWrap = RegisterWrapper.Instance();
            return regWrap.CheckWebPageUrlOnStart();
        }

        /// <summary>
        /// 代码注册
        /// </summary>
        /// <param name="email"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public static bool AutoRegister(string email, string code)
        {
            //注册
            bool result = false;


            // Register decides the return value. Only on success does a background task subscribe
            // the view model's RegisterEvent, using the same remove-then-add pattern, and start
            // CheckRegisterInfoValid(true); the method does not wait for that check.
            result = RegisterWrapper.Instance().Register(email, code);
            if (result)
            {
                Task.Factory.StartNew(() =>
                {
                    var regWrap = RegisterWrapper.Instance();
                    regWrap.CheckRegisterValidEvent -= new CheckRegisterValidEventHandler(CommonRegister.ViewModels.MainViewModel.Instance.RegisterEvent);
                    regWrap.CheckRegisterValidEvent += new CheckRegisterValidEventHandler(CommonRegister.ViewModels.MainViewModel.Instance.RegisterEvent);
                    regWrap.CheckRegisterInfoValid(true);

                });
            }
            return result;
        }

        /// <summary>
        /// 关闭注册窗口
        /// </summary>
        public static void CloseRegisterWin()
        {
            try
            {
                // The field is not cleared after closing, so later calls reach the same window
                // again; any exception from Close is swallowed.
                var canCloseRegisterWin = _registerWindow;
                if (canCloseRegisterWin != null)
                {
                    canCloseRegisterWin.Close();
                }
            }
            catch
            {

            }

        }
    }
}
