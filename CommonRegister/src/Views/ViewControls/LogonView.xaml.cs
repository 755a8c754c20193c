/*
 * Code-behind for a WPF logon/activation view. It reads an email and a code, passes them to a
 * shared LogonViewModel, and reacts to the result that the base class routes into
 * OnViewShowResult. Prefill values sit in static fields: a constructor or the register click
 * stores them, and OnViewLoad fills them in once. The inputs are locked while a request runs and
 * unlocked when a result is shown. The banner height follows the content grid, and OnGACollect
 * events are sent on load, unload and each click.
 */
using CommonRegister.Enums;
using CommonRegister.Helpers;
using CommonRegister.HelpersInternal;
using CommonRegister.Models;
using CommonRegister.ViewModels.NewRegister;
using CommonRegister.Views.ViewControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;

namespace CommonRegister.Views.ViewControls
{
    /// <summary>
    /// 激活/登录视图
    /// </summary>
    public partial class LogonView : ViewControlBase
    {
        /// <summary>
        /// Assigned in the constructor; every handler here dereferences it.
        /// </summary>
        private LogonViewModel vm = null;
        /// <summary>
        /// 由于购买激活时，需要自动填入邮箱和验证码
        /// </summary>
        private bool _viewLoadAtAutoFill = false;
        /// <summary>
        /// 由于购买激活时，需要自动填入邮箱和验证码，这两个变量在 OnViewLoad 后读取，并消费掉
        /// </summary>
        private static string _mail;
        /// <summary>
        /// Because _mail and _code are static, values stored by one instance are what any later
        /// instance fills in when its auto-fill flag is set.
        /// </summary>
        private static string _code;
        static LogonView()
        {
            _mail = string.Empty;
            _code = string.Empty;
        }

        public LogonView()
        {
            InitializeComponent();
            // The view model comes from NewRegisterBuyHelper, so its ViewData, including
            // IsRunning, outlives any single instance of this view.
            vm = NewRegisterBuyHelper.LogonViewModel;
        }

        /// <summary>
        /// 预填邮箱和注册码，在视图加载时填入
        /// </summary>
        public LogonView(string mail, string code) : this()
        {
            // The constructor chains to this(), so InitializeComponent and vm are set first. A
            // null mail or code becomes empty, so the text boxes never receive null.
            _mail = mail ?? string.Empty;
            _code = code ?? string.Empty;
            _viewLoadAtAutoFill = true;
        }

        protected override void OnViewLoad()
        {
            base.OnViewLoad();

            // Records the hosting window in NewRegisterBuyHelper each time the view loads.
            NewRegisterBuyHelper.CurrentRegisterWin = this.ParentWindow;
            this.ParentWindow.ShowCloseWindow = true;
            this.vm.ViewData.ResultValue = 0;

            this.contentPrensent.Content = ResourceDictionaryHelper.LogonBanner;

            // If a logon request is still running when the view loads again, the inputs stay
            // locked. The fields are refilled from the static values the register click stored, so
            // they show what was submitted.
            if (this.vm.ViewData.IsRunning)
            {
                this._viewLoadAtAutoFill = true;
                this.EnableUI(false);
            }

            if (this._viewLoadAtAutoFill)
            {
                this.txtEmail.Text = _mail;
                this.txtCode.Text = _code;
                // Clearing the flag means the staged values fill the fields once per load request.
                this._viewLoadAtAutoFill = false;
            }

            CommonUrlAction.OnGACollect(Str._logon, Str._view_viewload_logon, "");

            // The test marker appears only in the test or stage environment.
            if (NewRegisterBuyHelper.IsTestEnv || NewRegisterBuyHelper.IsStageEnv)
                tb_testenv.Visibility = Visibility.Visible;
        }

        protected override void OnviewUnloaded()
        {
            base.OnviewUnloaded();
            CommonUrlAction.OnGACollect(Str._logon, Str._view_viewunload_logon, "");
        }

        #region 联系我 / 人工客服
        private void Contactus_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //访问人工客服
            CommonUrlAction.OnSupport();
            CommonUrlAction.OnGACollect(Str._logon, Str._btn_click, Str._logon_support_button);
        }
        #endregion

        #region 点击密码框后面的确认
        private void ClickToCheck_MouseDown(object sender, MouseButtonEventArgs e)
        {
            CommonUrlAction.OnRegisterQuery();
            CommonUrlAction.OnGACollect(Str._logon, Str._btn_click, Str._logon_verify_buy);
        }
        #endregion
        #region 购买产品
        private void Btn_buy_Click(object sender, RoutedEventArgs e)
        {
            // EnumBuyType.Logon identifies this view as the place the purchase was started from.
            CommonUrlAction.OnOfficalBuyProduct(EnumBuyType.Logon);
            CommonUrlAction.OnGACollect(Str._logon, Str._view_click_logon_buy, "");
        }
        #endregion
        #region 点击注册
        private void Btn_register_Click(object sender, RoutedEventArgs e)
        {
            // EnableUI(true) is called only in OnViewShowResult, so the inputs stay locked until a
            // result is shown.
            this.EnableUI(false);
            // Clears the error marks and the failure text before a new attempt; OnViewShowResult sets
            // them again on failure.
            CommonAttachedHelper.SetBoolValue(txtEmail, false);
            CommonAttachedHelper.SetBoolValue(txtCode, false);
            this.tbTips.Text = string.Empty;
            CommonUrlAction.OnGACollect(Str._logon, Str._view_click_logon_logonon, string.Empty);
            // The trimmed code is also kept in static _code. A code that is neither old nor new
            // format sends no code-type event but is still submitted.
            _code = ((string)txtCode.Text).Trim();
            if (CodeHelper.IsOldVertifyCode(_code))
            {
                CommonUrlAction.OnGACollect(Str._logon, Str._logon_code_type, Str._logon_enter_email);
            }
            else if (CodeHelper.IsNewVertifyCode(_code))
            {
                CommonUrlAction.OnGACollect(Str._logon, Str._logon_code_type, Str._logon_new_code);
            }
            CommonUrlAction.OnGACollect(Str._register, Str._view_click_register, Str._logon_register_email);
            _mail = txtEmail.Text.Trim();
            // Passes the trimmed values that were stored in the statics, so a reload during the
            // request refills exactly these.
            vm.LogonOnByEmail(_mail, _code);
        }
        private void EnableUI(bool isEnable)
        {
            this.txtEmail.IsEnabled = isEnable;
            // Disabling the whole button panel blocks a second submit while a request runs.
            this.dpButtons.IsEnabled = isEnable;
            this.txtCode.IsEnabled = isEnable;
        }
        #endregion
        #region 验证结果
        internal override void OnViewShowResult(EnumResultType resultType, ViewDataBase operateResultInfo)
        {
            base.OnViewShowResult(resultType, operateResultInfo);
            // Unlocking before the switch lets every result type, including the default, re-enable
            // the inputs.
            this.EnableUI(true);
            switch (resultType)
            {
                case EnumResultType.LogonSuccess:
                    //通知客户端，可以允许AI登录了
                    if (ResourceDictionaryHelper.IsShowDefaultViewAtLogonSuccess)
                    {
                        this.panelSuccess.Visibility = Visibility.Visible;
                        this.panelSuccess.DataContext = NewRegisterBuyHelper.LogonViewModel.ViewData;
                        CommonUrlAction.OnGACollect(Str._logon, Str._view_showresult_success, "");
                    }
                    else
                    {
                        // The window closes before LogonSuccessAction runs. If no action is
                        // configured, closing is the only effect.
                        this.CloseParentWindow();

                        // Copying to a local means the null check and the call use the same
                        // delegate.
                        var logonSuccessAction = ResourceDictionaryHelper.LogonSuccessAction;
                        if (logonSuccessAction != null)
                            logonSuccessAction();
                    }
                    break;
                case EnumResultType.EmailError:
                    this.txtEmail.Focus();
                    CommonAttachedHelper.SetBoolValue(this.txtEmail, true);
                    break;
                case EnumResultType.VertifyCodeError:
                    this.txtCode.Focus();
                    CommonAttachedHelper.SetBoolValue(this.txtCode, true);
                    break;
                default:
                    // This covers every result other than the three above. If the resource is
                    // missing, the as-cast gives null and the tips text is cleared.
                    this.tbTips.Text = this.TryFindResource("LogonFailedInfo") as string;
                    break;
            }
        }
        #endregion
        #region OK按钮
        private void Btn_registerOK_Click(object sender, RoutedEventArgs e)
        {
            // Only closes the window; LogonSuccessAction runs only on the success path without the
            // panel.
            this.CloseParentWindow();
        }
        #endregion
        #region GridContent自动适应弹出框大小
        private void GridContent_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Once the grid has a height, the banner copies every new height. Before that, a zero
            // height is ignored so the banner does not collapse.
            if (this.gridContent.ActualHeight > 0)
            {
                this._gridContentBanner.Height = e.NewSize.Height;
            }
            else
            {
                if (e.NewSize.Height > 0)
                    this._gridContentBanner.Height = e.NewSize.Height;
            }
        }

        private void GridContent_Loaded(object sender, RoutedEventArgs e)
        {
            // Sets the banner's first height from the grid at Loaded dispatcher priority; later
            // changes come through GridContent_SizeChanged.
            this.Dispatcher.Invoke(() =>
            {
                this._gridContentBanner.Height = gridContent.ActualHeight;
            }, DispatcherPriority.Loaded);
        }
        #endregion
    }
}
