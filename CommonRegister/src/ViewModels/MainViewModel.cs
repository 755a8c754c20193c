/*
 * Runs the registration dialog's state: it checks the typed email and code, asks the shared
 * RegisterWrapper to register them, and turns the RegisterResult it gets back into bound
 * properties such as RgState, WelcomeString, RegisterErrorInfo and InfoModel. Register starts the
 * work and hands the validity check to a background task. The check ends in RegisterEvent, either
 * directly in LocalModel or through the wrapper's CheckRegisterValidEvent. RegisterEvent logs and
 * refreshes the licence details through GetRegisterInfo on the calling thread, then applies UI
 * state through the dispatcher. The dialog's visible outcome changes only when IsHasClickRegister
 * was set by a Register call.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Action = System.Action;
using Application = System.Windows.Application;
using ReSourceDic = CommonRegister.Helpers.ResourceDictionaryHelper;
using CommandHelper = CommonRegister.Helpers.CommonUrlAction;
using RegisterHelper = CommonRegister.Helpers.RegisterHelper;
using RegisterState = CommonRegister.HelpersInternal.RegisterState;
using WrapperEvent = DllWrapper.Register.CheckRegisterValidEventHandler;
using RegisterResult = DllWrapper.Register.RegisterResult;
using RegisterWrapper = DllWrapper.Register.RegisterWrapper;
using TS.MvvmLight;
using System.Threading;

namespace CommonRegister.ViewModels
{
    /// <summary>
    /// One shared instance, reached through Instance, holds all dialog state; the commands and the
    /// wrapper event handler both read and write its fields.
    /// </summary>
    internal class MainViewModel : BindBase
    {
        /// <summary>
        /// Lock object that guards only the lazy creation of _instance.
        /// </summary>
        private static object _lockObj = new object();
        private static MainViewModel _instance;

        /// <summary>
        /// Lazily creates the shared view model with double-checked locking: the outer null test
        /// skips the lock once the instance exists, and the inner test stops two threads that both
        /// passed the outer test from each creating an instance.
        /// </summary>
        public static MainViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    // The Monitor.Exit in the finally block releases the lock even when the
                    // constructor throws, so later callers can retry.
                    Monitor.Enter(_lockObj);
                    try
                    {
                        if (_instance == null)
                        {
                            _instance = new MainViewModel();
                        }
                    }
                    finally
                    {
                        Monitor.Exit(_lockObj);
                    }
                }

                return _instance;
            }
        }

        private Visibility _rgErrorVisible;

        private bool _isEmailAddressError;

        private bool _isRegisterCodeError;

        private ImageSource _imgSource;
        /// <summary>
        /// When true, Register reports success right away instead of asking the wrapper to check
        /// the licence, and RegisterEvent skips opening the success web page.
        /// </summary>
        private bool _localModel = false;

        public ImageSource ImgSource
        {
            get { return _imgSource; }
            set
            {
                _imgSource = value;
                RaisePropertyChanged("ImgSource");
            }
        }

        public bool LocalModel
        {
            get { return _localModel; }
            set
            {
                _localModel = value;
                RaisePropertyChanged("LocalModel");
            }
        }

        private ImageSource _imgErrorSource;

        private ImageSource _imgSmallErrorSource;

        private Visibility _isUnRgVisible = Visibility.Collapsed;

        private Visibility _isRgBtnVisible;

        private string _productName;

        private string _emailAddress;

        private string _registerCode;

        private CultureInfo _currentLanguage;

        private RegisterState _rgState;

        private HelpersInternal.AutoCheckRgState _autoRgState;

        /// <summary>
        /// Clears both error flags, re-enables the two input fields and drops the pending-click
        /// flag; the entered text, RgErrorVisible and RgState are left as they are.
        /// </summary>
        internal void Reset()
        {
            IsEmailAddressError = false;
            IsRegisterCodeError = false;
            IsRgCodeEnable = true;
            IsEmailAddressEnable = true;
            IsHasClickRegister = false;
        }

        public ImageSource ImgErrorSource
        {
            get { return _imgErrorSource; }
            set
            {
                _imgErrorSource = value;
                RaisePropertyChanged("ImgErrorSource");
            }
        }

        public ImageSource ImgSmallErrorSource
        {
            get { return _imgSmallErrorSource; }
            set
            {
                _imgSmallErrorSource = value;
                RaisePropertyChanged("ImgSmallErrorSource");
            }
        }

        private ImageSource _imgSuccessSource;

        public ImageSource ImgSuccessSource
        {
            get { return _imgSuccessSource; }
            set
            {
                _imgSuccessSource = value;
                RaisePropertyChanged("ImgSuccessSource");
            }
        }

        public string ProductName
        {
            get { return _productName; }
            set
            {
                _productName = value;
                RaisePropertyChanged("ProductName");
            }
        }

        public string EmailAddress
        {
            get { return _emailAddress; }
            set
            {
                _emailAddress = value;
                RaisePropertyChanged("EmailAddress");
            }
        }

        public string RegisterCode
        {
            get { return _registerCode; }
            set
            {
                _registerCode = value;
                RaisePropertyChanged("RegisterCode");
            }
        }

        public Visibility RgErrorVisible
        {
            get { return _rgErrorVisible; }
            set
            {
                _rgErrorVisible = value;
                RaisePropertyChanged("RgErrorVisible");
            }
        }

        public bool IsEmailAddressError
        {
            get { return _isEmailAddressError; }
            set
            {
                _isEmailAddressError = value;
                RaisePropertyChanged("IsEmailAddressError");
            }
        }

        public bool IsRegisterCodeError
        {
            get { return _isRegisterCodeError; }
            set
            {
                _isRegisterCodeError = value;
                RaisePropertyChanged("IsRegisterCodeError");
            }
        }

        public Visibility IsUnRgVisible
        {
            get { return _isUnRgVisible; }
            set
            {
                _isUnRgVisible = value;
                RaisePropertyChanged("IsUnRgVisible");
            }
        }

        public Visibility IsRgBtnVisible
        {
            get { return _isRgBtnVisible; }
            set
            {
                _isRgBtnVisible = value;
                RaisePropertyChanged("IsRgBtnVisible");
            }
        }

        public CultureInfo CurrentLanguage
        {
            get { return _currentLanguage; }
            set
            {
                _currentLanguage = value;
                RaisePropertyChanged("CurrentLanguage");
            }
        }

        /// <summary>
        /// CloseBtnVisibility is computed from _rgState, so each assignment also raises its change
        /// notification; without it the close button would keep its old visibility.
        /// </summary>
        public RegisterState RgState
        {
            get { return _rgState; }
            set
            {
                _rgState = value;
                RaisePropertyChanged("RgState");
                RaisePropertyChanged("CloseBtnVisibility");
            }
        }

        public HelpersInternal.AutoCheckRgState AutoRgState
        {
            get { return _autoRgState; }
            set
            {
                _autoRgState = value;
                RaisePropertyChanged("AutoRgState");
            }
        }

        private bool _isEmailAddressEnable = true;

        private bool _isRgCodeEnable = true;

        public bool IsEmailAddressEnable
        {
            get { return _isEmailAddressEnable; }
            set
            {
                _isEmailAddressEnable = value;
                RaisePropertyChanged("IsEmailAddressEnable");
            }
        }

        public bool IsRgCodeEnable
        {
            get { return _isRgCodeEnable; }
            set
            {
                _isRgCodeEnable = value;
                RaisePropertyChanged("IsRgCodeEnable");
            }
        }

        private RegisterInfoModel _infoModel = new RegisterInfoModel();

        public RegisterInfoModel InfoModel
        {
            get { return _infoModel; }
            set
            {
                _infoModel = value;
                RaisePropertyChanged("InfoModel");
            }
        }

        private string _registerErrorInfo;

        public string RegisterErrorInfo
        {
            get { return _registerErrorInfo; }
            set
            {
                _registerErrorInfo = value;
                RaisePropertyChanged("RegisterErrorInfo");
            }
        }

        private string _welcomeString;

        public string WelcomeString
        {
            get
            {
                return _welcomeString;
            }
            set
            {
                _welcomeString = value;
                RaisePropertyChanged("WelcomeString");
            }
        }

        /// <summary>
        /// Hides the close button only while a registration is in progress (IsRegisting); every
        /// other state shows it.
        /// </summary>
        public Visibility CloseBtnVisibility
        {
            get { return _rgState == RegisterState.IsRegisting ? Visibility.Collapsed : Visibility.Visible; }
        }

        /// <summary>
        /// Set by Register right before the background check and cleared at the end of
        /// RegisterEvent's dispatcher block; RegisterEvent changes RgState and the messages only
        /// while it is true, so results that arrive without a click leave the dialog as it is. Its
        /// setter raises no change notification.
        /// </summary>
        private bool _isHasClickRegister;

        public bool IsHasClickRegister
        {
            get { return _isHasClickRegister; }
            set
            {
                _isHasClickRegister = value;
            }
        }

        /// <summary>
        /// Email and code from the last call where the wrapper accepted Register; the EmailNotFound
        /// branch shows this saved email rather than the current text box value.
        /// </summary>
        private string _initEmailAddress;

        public string InitEmailAddress
        {
            get { return _initEmailAddress; }
            set { _initEmailAddress = value; }
        }

        private string _initRegisterCode;

        public string InitRegisterCode
        {
            get { return _initRegisterCode; }
            set { _initRegisterCode = value; }
        }

        private VMCommand _registerCommand;

        /// <summary>
        /// Each command property creates its VMCommand on first read and returns the same object
        /// afterwards, so bindings keep one command instance.
        /// </summary>
        public VMCommand RegisterCommand
        {
            get
            {
                if (_registerCommand == null)
                {
                    _registerCommand = new VMCommand(Register);
                }
                return _registerCommand;
            }
        }

        /// <summary>
        /// Checks the email, then the code, stopping at the first failure with RgErrorVisible
        /// shown. When the wrapper accepts both, it marks the dialog as registering and runs the
        /// validity check off the UI thread. Because the method returns early, an email error
        /// leaves IsRegisterCodeError at its previous value.
        /// </summary>
        private void Register(object para)
        {
            var emailAddress = this.EmailAddress.TrimStart("".ToCharArray()).TrimEnd("".ToCharArray());
            if (Regex.IsMatch(emailAddress, @"^\s*\w+(?:(\.\w+)|(-\w+)|(\+\w+))*@[A-Za-z0-9]+((\.|-)[A-Za-z0-9]+)*(\.com)\s*$", RegexOptions.IgnoreCase))
            {
                IsEmailAddressError = false;
                RgErrorVisible = Visibility.Collapsed;
            }
            else
            {
                IsEmailAddressError = true;
                RgErrorVisible = Visibility.Visible;
                return;
            }

            var registerCode = this.RegisterCode.TrimStart("".ToCharArray()).TrimEnd("".ToCharArray());
            // Needs exactly 16 letters or digits; with IgnoreCase, lower-case letters pass too, so
            // "abcd1234efgh5678" is accepted.
            if (Regex.IsMatch(registerCode, @"^\s*[0-9A-Z]{16}\s*$", RegexOptions.IgnoreCase))
            {
                IsRegisterCodeError = false;
            }
            else
            {
                IsRegisterCodeError = true;
                RgErrorVisible = Visibility.Visible;
                return;
            }

            // Both fields passed, so any error message left from an earlier attempt is hidden
            // before the wrapper call.
            RgErrorVisible = Visibility.Collapsed;

            // A false result from the wrapper only shows the error area; no state change or
            // background check follows.
            if (RegisterWrapper.Instance().Register(emailAddress, registerCode))
            {
                InitEmailAddress = emailAddress;
                InitRegisterCode = registerCode;
                // Setting IsRegisting also collapses the close button through CloseBtnVisibility
                // until RegisterEvent moves RgState on.
                RgState = RegisterState.IsRegisting;
                IsHasClickRegister = true;
                // The check runs on a pool thread, so RegisterEvent may be entered off the UI
                // thread; that is why it sends its UI updates through the dispatcher.
                Task.Factory.StartNew(() =>
                {
                    if (LocalModel)
                    {
                        RegisterEvent(this, RegisterResult.Success);
                    }
                    else
                    {
                        // Removing the handler before adding it keeps exactly one subscription
                        // even after repeated clicks; delegates built from the same method on the
                        // same instance compare equal, so the removal matches an earlier addition.
                        RegisterWrapper.Instance().CheckRegisterValidEvent -= new WrapperEvent(this.RegisterEvent);
                        RegisterWrapper.Instance().CheckRegisterValidEvent += new WrapperEvent(this.RegisterEvent);
                        RegisterWrapper.Instance().CheckRegisterInfoValid(true);
                    }
                });
            }
            else
            {
                RgErrorVisible = Visibility.Visible;
            }
        }

        private VMCommand _unRgCommand;

        public VMCommand UnRgCommand
        {
            get
            {
                if (_unRgCommand == null)
                {
                    _unRgCommand = new VMCommand(UnRegister);
                }
                return _unRgCommand;
            }
        }

        /// <summary>
        /// Removes the stored licence through the wrapper, clears and re-enables the input fields,
        /// then tells the helper that unregistration happened, in that order.
        /// </summary>
        private void UnRegister(object para)
        {
            RegisterWrapper.Instance().RemoveRegisterInfo();
            SetUnRegisterState();
            CommandHelper.OnUnRegisterSuccess();
        }

        private VMCommand _purchaseCommand;

        public VMCommand PurchaseCommand
        {
            get
            {
                if (_purchaseCommand == null)
                {
                    _purchaseCommand = new VMCommand(PurChase);
                }
                return _purchaseCommand;
            }
        }

        private void PurChase(object para)
        {
            CommandHelper.OnOfficalBuyProduct(Helpers.EnumBuyType.Logon);
        }

        private VMCommand _winUnLoadedCommand;

        public VMCommand WinUnLoadedCommand
        {
            get
            {
                if (_winUnLoadedCommand == null)
                {
                    _winUnLoadedCommand = new VMCommand(UnRegisterEvent);
                }
                return _winUnLoadedCommand;
            }
        }

        /// <summary>
        /// Bound to the window's unload; it detaches RegisterEvent so the long-lived wrapper stops
        /// calling back into this view model after the dialog closes.
        /// </summary>
        private void UnRegisterEvent(object para)
        {
            RegisterWrapper.Instance().CheckRegisterValidEvent -= new WrapperEvent(this.RegisterEvent);
        }

        private VMCommand _closeCommand;

        public VMCommand CloseCommand
        {
            get
            {
                if (_closeCommand == null)
                {
                    _closeCommand = new VMCommand(CloseWin, null);
                }
                return _closeCommand;
            }
        }

        /// <summary>
        /// Expects the window itself as the command parameter. A missing window, or one without an
        /// Owner, is left open.
        /// </summary>
        private void CloseWin(object para)
        {
            Window window = para as Window;
            if (window == null)
            {
                return;
            }

            if (window.Owner != null)
            {
                // Switching the owner's Topmost on and then off brings the owner to the front
                // without leaving it pinned above other windows, before the dialog closes.
                window.Owner.Topmost = true;
                window.Owner.Topmost = false;
                window.Close();
            }
        }

        private VMCommand _helpCommand;

        public VMCommand HelpCommand
        {
            get
            {
                if (_helpCommand == null)
                {
                    _helpCommand = new VMCommand(OpenHelpUrl);
                }
                return _helpCommand;
            }
        }

        private void OpenHelpUrl(object para)
        {
            CommandHelper.OnSupport();
        }

        private VMCommand _queryAccountCommand;

        public VMCommand QueryAccountCommand
        {
            get
            {
                if (_queryAccountCommand == null)
                {
                    _queryAccountCommand = new VMCommand(QueryAccount);
                }
                return _queryAccountCommand;
            }
        }

        private void QueryAccount(object para)
        {
            CommandHelper.OnRegisterQuery();
        }

        private VMCommand _ProductSupportCommand;

        public VMCommand ProductSupportCommand
        {
            get
            {
                if (_ProductSupportCommand == null)
                {
                    _ProductSupportCommand = new VMCommand(ProductSupport);
                }
                return _ProductSupportCommand;
            }
        }

        private void ProductSupport(object para)
        {
            CommandHelper.OnSupport();
        }

        private VMCommand _OrderProblemCommand;

        public VMCommand OrderProblemCommand
        {
            get
            {
                if (_OrderProblemCommand == null)
                {
                    _OrderProblemCommand = new VMCommand(OrderProblem);
                }
                return _OrderProblemCommand;
            }
        }

        private void OrderProblem(object para)
        {
            CommandHelper.OnOrderProblem();
        }


        private VMCommand _changeAccountCommand;

        public VMCommand ChangeAccountCommand
        {
            get
            {
                if (_changeAccountCommand == null)
                {
                    _changeAccountCommand = new VMCommand(ChangeAccount);
                }
                return _changeAccountCommand;
            }
        }

        /// <summary>
        /// Returns the dialog to the input state for a different account: RgState goes to
        /// CanRegister, the install welcome text is formatted with the ProductName resource, and
        /// SetUnRegisterState clears and unlocks the fields.
        /// </summary>
        private void ChangeAccount(object para)
        {
            RgState = RegisterState.CanRegister;
            WelcomeString = string.Format(Application.Current.TryFindResource("Product_Install_Welcome").ToString(),Application.Current.TryFindResource("ProductName").ToString());
            SetUnRegisterState();
        }

        /// <summary>
        /// Fills the form from the licence the wrapper already holds, then locks both fields and
        /// swaps the register button for the unregister one. The log line carries the email and
        /// only the masked code.
        /// </summary>
        internal void SetRegisterState()
        {
            RegisterCode = RegisterWrapper.Instance().GetRegCode();
            IsRgBtnVisible = Visibility.Collapsed;
            IsUnRgVisible = Visibility.Visible;
            IsEmailAddressEnable = false;
            IsRgCodeEnable = false;
            EmailAddress = RegisterWrapper.Instance().GetRegEmail();
            RegisterHelper.WriteLog("设置用户信息：EmailAddress->" + EmailAddress + ";RegisterCode->" + MaskRegisterCode(RegisterCode));
        }

        /// <summary>
        /// Reverse of SetRegisterState: unlocks the fields, shows the register button, hides
        /// unregister, and empties both text values.
        /// </summary>
        internal void SetUnRegisterState()
        {
            IsRgCodeEnable = true;
            IsEmailAddressEnable = true;
            IsRgBtnVisible = Visibility.Visible;
            IsUnRgVisible = Visibility.Collapsed;
            EmailAddress = string.Empty;
            RegisterCode = string.Empty;
        }

        /// <summary>
        /// Reads licence, device and PC counts from the wrapper, logs them, and fills InfoModel
        /// with localized display text. Any exception is logged and stops the method, so InfoModel
        /// may keep a mix of new and old values.
        /// </summary>
        internal void GetRegisterInfo()
        {
            try
            {
                var licenceInfo = RegisterWrapper.Instance().GetLicenceInfo();
                var usedDeviceCount = RegisterWrapper.Instance().GetUsedDeviceCount();
                //已使用的PC数量
                var usedPCCount = RegisterWrapper.Instance().GetRecordPCCount();
                InfoModel.RegisterEmail = RegisterWrapper.Instance().GetRegEmail();
                InfoModel.RegisterVersion = licenceInfo.Key;
                var regVersion = RegisterWrapper.Instance().GetRegCode();

                var sb = new StringBuilder(Environment.NewLine);
                // Only the masked code reaches the log; MaskRegisterCode keeps the last four
                // characters.
                sb.Append("设置用户信息：EmailAddress->" + InfoModel.RegisterEmail + ";RegisterCode->" + MaskRegisterCode(regVersion) + Environment.NewLine);

                sb.Append(string.Format("已绑定设备:{0} 已使用PC:{1}", usedDeviceCount, usedPCCount));
                sb.Append(string.Format("授权设备/PC最大数量:{0}/{1} 时间到期{2} 授权类型{3}", licenceInfo.DeviceLimit, licenceInfo.PCLimit, licenceInfo.ExpireTime, licenceInfo.TimeLimit));

                RegisterHelper.WriteLog(sb.ToString());

                // Clamps the PC count shown to the user into 1..PCLimit. With PCLimit 3, a used
                // count of 5 becomes 3 and a count of 0 becomes 1. The log above still holds the
                // raw count.
                if (usedPCCount > licenceInfo.PCLimit)
                {
                    usedPCCount = licenceInfo.PCLimit;
                }
                else if (usedPCCount == 0)
                {
                    usedPCCount = 1;
                }

                // A DeviceLimit of 0 is treated as no limit: the unlimited text goes into the
                // limit field, the flag is set to false, and the used-device text is not updated.
                if (licenceInfo.DeviceLimit==0)
                {
                    InfoModel.RegisterDeviceLimitInfo = Application.Current.TryFindResource("Product_Register_DeviceUnLimit").ToString();
                    InfoModel.IsRegisterDeviceUnlimitedVisible = false;
                }
                else
                {
                    InfoModel.RegisterDeviceUsedInfo = string.Format(Application.Current.TryFindResource("Product_Register_DeviceUsed").ToString(), usedDeviceCount);
                    InfoModel.RegisterDeviceLimitInfo = string.Format(Application.Current.TryFindResource("Product_Register_DeviceLimit").ToString(), licenceInfo.DeviceLimit);
                    InfoModel.IsRegisterDeviceUnlimitedVisible = true;
                }

                // A PCLimit of 0 gets the same no-limit handling as devices, with the same
                // resource text, and the used-PC text is left unchanged.
                if (licenceInfo.PCLimit != 0)
                {
                    InfoModel.RegisterPCUsedInfo = string.Format(Application.Current.TryFindResource("Product_Register_UsedPC").ToString(), usedPCCount);
                    InfoModel.RegisterPCLimitInfo = string.Format(Application.Current.TryFindResource("Product_Register_PCLimit").ToString(), licenceInfo.PCLimit);
                    InfoModel.IsRegisterPCUnlimitedVisible = true;
                }
                else
                {
                    InfoModel.RegisterPCLimitInfo = Application.Current.TryFindResource("Product_Register_DeviceUnLimit").ToString();
                    InfoModel.IsRegisterPCUnlimitedVisible = false;
                }

                // A non-zero value is read as seconds since 1970-01-01; zero shows the
                // cannot-get-info resource text instead of a date.
                var expiresTime = RegisterWrapper.Instance().GetExpiresTime();
                if (expiresTime != 0)
                {
                    // The epoch is moved into the local time zone before the seconds are added, so
                    // the date is local. For example, 86400 gives the calendar day after the local
                    // epoch date, formatted as yyyy-MM-dd.
                    var time = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
                    InfoModel.RegisterExpDate = time.AddSeconds(expiresTime).ToString("yyyy-MM-dd");
                }
                else
                {
                    InfoModel.RegisterExpDate = Application.Current.TryFindResource("Product_CanNotGetInfo").ToString();
                }
            }
            catch (Exception ex)
            {

                RegisterHelper.WriteLog("获取注册成功信息失败:" + ex.Message + Environment.NewLine);
            }
        }

        /// <summary>
        /// Handles one result from the wrapper or from LocalModel. Any non-success result first
        /// removes the stored licence and reports unregistration. Licence details are then
        /// refreshed and the state change is published on the calling thread. The switch that
        /// updates the dialog runs synchronously on the UI dispatcher.
        /// </summary>
        internal void RegisterEvent(object p, RegisterResult q)
        {
            var result = q;
            RegisterHelper.WriteLog(string.Format("授权链接状态码：{0}", result));
            if (result != RegisterResult.Success)
            {
                RegisterWrapper.Instance().RemoveRegisterInfo();
                CommandHelper.OnUnRegisterSuccess();
            }

            // Runs before the dispatcher block, so OnRegisterStateChanged receives the InfoModel
            // as refreshed after any removal above.
            GetRegisterInfo();
            CommandHelper.OnRegisterStateChanged(result, InfoModel);

            // Dispatcher.Invoke blocks this thread until the UI thread has run the block, so the
            // bound properties are set on the thread that owns the window.
            Application.Current.Dispatcher.Invoke(() => {
                try
                {
                    switch (result)
                    {
                        case RegisterResult.Success:
                            Helpers.LogHelper.WriteLog(string.Format("注册成功，IsHasClickRegister:{0}", IsHasClickRegister));
                            // Only a result that follows a Register click changes the dialog.
                            // Success sets the registered welcome text, opens the success page
                            // unless LocalModel is on, refreshes InfoModel again on the UI thread
                            // and switches RgState to RegisterSuccess.
                            if (IsHasClickRegister)
                            {
                                WelcomeString = Application.Current.TryFindResource("Product_Register_Welcome").ToString();
                                if (!LocalModel)
                                {
                                    CommandHelper.OnRegisterSuccessNaviWebUrl();
                                }
                                GetRegisterInfo();
                                RgState = RegisterState.RegisterSuccess;
                            }
                            break;
                        case RegisterResult.OutOfNetwork:
                            if (IsHasClickRegister)
                            {
                                RgState = RegisterState.RegisterOutOffNetWork;
                            }
                            break;
                        case RegisterResult.LicenceExpired:
                            // LicenceExpired uses the network-break text followed by the support
                            // line built from the SupportEmail resource, and shows the same
                            // BlackOrWithOutAccount state as the account errors below.
                            if (IsHasClickRegister)
                            {
                                RgState = RegisterState.BlackOrWithOutAccount;
                                RegisterErrorInfo = Application.Current.TryFindResource("Product_Register_NetWorkBreak").ToString();
                                RegisterErrorInfo = RegisterErrorInfo + Environment.NewLine + string.Format(Application.Current.TryFindResource("Product_Register_Support").ToString(), Application.Current.Resources["SupportEmail"]);
                            }
                            break;
                        case RegisterResult.AccountBlack:
                            if (IsHasClickRegister)
                            {
                                RgState = RegisterState.BlackOrWithOutAccount;
                                RegisterErrorInfo = Application.Current.TryFindResource("Product_Register_AccountBlack").ToString();
                                RegisterErrorInfo = RegisterErrorInfo + Environment.NewLine + string.Format(Application.Current.TryFindResource("Product_Register_Support").ToString(), Application.Current.Resources["SupportEmail"]);
                            }
                            break;
                        case RegisterResult.EmailNotFound:
                            if (IsHasClickRegister)
                            {
                                RgState = RegisterState.BlackOrWithOutAccount;
                                // Shows the email that was submitted with the failed attempt
                                // instead of the value GetRegisterInfo read from the wrapper.
                                InfoModel.RegisterEmail = MainViewModel.Instance.InitEmailAddress;
                                RegisterErrorInfo = Application.Current.TryFindResource("Product_Register_EmailNotFound").ToString();
                                RegisterErrorInfo = RegisterErrorInfo + Environment.NewLine + string.Format(Application.Current.TryFindResource("Product_Register_Support").ToString(), Application.Current.Resources["SupportEmail"]);
                            }
                            break;
                        case RegisterResult.CodeInvalid:
                            if (IsHasClickRegister)
                            {
                                RgState = RegisterState.BlackOrWithOutAccount;
                                RegisterErrorInfo = Application.Current.TryFindResource("Product_Register_InvalRgInfo").ToString();
                                RegisterErrorInfo = RegisterErrorInfo + Environment.NewLine + string.Format(Application.Current.TryFindResource("Product_Register_Support").ToString(), Application.Current.Resources["SupportEmail"]);
                            }
                            break;
                        // Failed and NetworkError share the RegisterFailed state and the
                        // network-break text, with no support line added.
                        case RegisterResult.Failed:
                        case RegisterResult.NetworkError:
                            if (IsHasClickRegister)
                            {
                                RgState = RegisterState.RegisterFailed;
                                RegisterErrorInfo = Application.Current.TryFindResource("Product_Register_NetWorkBreak").ToString();
                            }
                            break;
                        case RegisterResult.CanNotFindEmail:
                            if (IsHasClickRegister)
                            {
                                RgState = RegisterState.BlackOrWithOutAccount;
                                // Unlike EmailNotFound, this branch shows the text box's current
                                // email rather than the one saved at submission.
                                InfoModel.RegisterEmail = MainViewModel.Instance.EmailAddress;
                                RegisterErrorInfo = Application.Current.TryFindResource("Product_Register_CanNotFindEmail").ToString();
                                RegisterErrorInfo = RegisterErrorInfo + Environment.NewLine + string.Format(Application.Current.TryFindResource("Product_Register_Support").ToString(), Application.Current.Resources["SupportEmail"]);
                            }
                            break;
                    }
                    // Clearing the flag after the switch means later wrapper events, with no new
                    // click, no longer change RgState or the messages.
                    IsHasClickRegister = false;
                }
                catch (Exception ex)
                {
                    RegisterHelper.WriteLog("RegisterEvent失败:" + ex.Message + Environment.NewLine);
                }
            });
        }

        /// <summary>
        /// Loads the four images bound by the dialog; any that fail to load are set to null.
        /// </summary>
        internal void InitImages()
        {
            ImgSource = NewBitmapImage(ReSourceDic.IconPath);
            ImgErrorSource = NewBitmapImage(ReSourceDic.ErrorImagePath);
            ImgSmallErrorSource = NewBitmapImage(ReSourceDic.SmallErrorImagePath);
            ImgSuccessSource = NewBitmapImage(ReSourceDic.SuccessImagePath);
        }

        /// <summary>
        /// Resolves an image path in three ways: a path starting with '/' is used directly as a
        /// relative URI, an existing file next to the entry assembly is loaded from disk, and any
        /// other path falls back to being used as given. Errors are written to the console and the
        /// method returns null.
        /// </summary>
        private ImageSource NewBitmapImage(string iconPath)
        {
            BitmapImage img = null;
            try
            {
                if (iconPath.StartsWith("/"))
                {
                    img = new BitmapImage(new Uri(iconPath, UriKind.RelativeOrAbsolute));
                    return img;
                }

                // Combines the entry assembly's directory with the path, so a relative file name
                // is looked up beside the running executable.
                var imageFile = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), iconPath);
                if (File.Exists(imageFile))
                {
                    img = new BitmapImage(new Uri(imageFile, UriKind.RelativeOrAbsolute));
                }
                else
                {
                    img = new BitmapImage(new Uri(iconPath, UriKind.RelativeOrAbsolute));
                }
            }
            catch (Exception ex)
            {
                // The exception is only printed, so the caller receives null and the bound image
                // stays empty.
                Console.WriteLine(string.Format("RegisterWindow_ImageUriError_Info {0}", ex));
            }

            return img;
        }

        /// <summary>
        /// Hides all but the last four characters of a code before it goes into a log line.
        /// </summary>
        private static string MaskRegisterCode(string code)
        {
            // Null, empty or short codes of up to four characters give a fixed "****", so a short
            // code is never shown in full.
            if (string.IsNullOrEmpty(code) || code.Length <= 4)
            {
                return "****";
            }
            // A 16-character code becomes 12 asterisks followed by its last four characters,
            // keeping the original length.
            return new string('*', code.Length - 4) + code.Substring(code.Length - 4);
        }
    }
}
