/*
 * Account-center view inside a register/buy window. On load it selects the account tab, hides the
 * parent window's close button and binds the info grid to the logon view model's data. It then
 * requests auth, orders and permissions with the stored access token. The outcome of the GetAuth
 * request comes back through OnViewProcessEnded, which hides the loading overlay and logs success
 * or failure. Buttons switch account, buy or close the window, and the tab and button handlers
 * other than close each log an analytics event.
 */
using CommonRegister.Enums;
using CommonRegister.Helpers;
using CommonRegister.Models;
using CommonRegister.Models.HttpJsons;
using CommonRegister.ViewModels.NewRegister;
using System.Windows;
using System.Windows.Controls;

namespace CommonRegister.Views.ViewControls
{
    /// <summary>
    /// Interaction logic for AccountView.xaml
    /// </summary>
    public partial class AccountView : ViewControlBase
    {
        public AccountView()
        {
            InitializeComponent();
        }

        protected override void OnViewLoad()
        {
            base.OnViewLoad();
            radAccount.IsChecked = true;
            // The parent window's close button is hidden while this view is shown, so
            // Btn_close_Click is the way to close it.
            ParentWindow.ShowCloseWindow = false;
            gdinfo.DataContext = NewRegisterBuyHelper.LogonViewModel.ViewData;
            GetAccountInfos();
            // The test-environment label is shown only for test or stage; otherwise its visibility
            // stays as the markup sets it.
            if (NewRegisterBuyHelper.IsTestEnv || NewRegisterBuyHelper.IsStageEnv)
            {
                tb_testenv.Visibility = Visibility.Visible;
            }
            CommonUrlAction.OnGACollect("RegisterBuy", "NormalAccountLogin", string.Empty);
        }

        protected override void OnviewUnloaded()
        {
            base.OnviewUnloaded();
            CommonUrlAction.OnGACollect("RegisterBuy", "LoginAction", string.Empty);
        }

        internal void GetAccountInfos()
        {
            NewRegisterBuyHelper.LogonViewModel.FormatInfos();
            // This requires a logged-in user: a UserInfo of another type makes the cast throw, and
            // a null UserInfo makes reading access_token throw.
            string token = ((LogonResponseData)NewRegisterBuyHelper.UserInfo).access_token;
            CommonUrlAction.OnGACollect("RegisterBusy", "GetUserInfoBegin", string.Empty);
            NewRegisterBuyHelper.LogonViewModel.GetAuth(token);
            CommonUrlAction.OnGACollect("NormalAccountLogin", "GetUserInfoAction", string.Empty);
            AccountInfoViewModel accountInfoViewModel = NewRegisterBuyHelper.AccountInfoViewModel;
            // Orders and permissions are requested with the same token straight after GetAuth,
            // without waiting for its result.
            accountInfoViewModel.GetAccountOrders(token);
            CommonUrlAction.OnGACollect("RLoginAction", "GetPermissions", string.Empty);
            accountInfoViewModel.GetAccountPermissions(token);
        }

        /// <summary>
        /// 关闭账户中心（窗口自己的关闭按钮在加载时隐藏）
        /// </summary>
        private void Btn_close_Click(object sender, RoutedEventArgs e)
        {
            CloseParentWindow();
        }

        private void Button_ChangeAccount_Click(object sender, RoutedEventArgs e)
        {
            CommonUrlAction.OnGACollect("RegisterBusy", "SignOut", string.Empty);
            NewRegisterBuyHelper.ShowLogonView();
        }

        private void Button_Buy_Click(object sender, RoutedEventArgs e)
        {
            CommonUrlAction.OnGACollect("RegisterBusy", "Buy", string.Empty);
            CommonUrlAction.OnOfficalBuyProduct(EnumBuyType.AccountCenter);
        }

        internal override void OnViewProcessEnded(EnumCommonRegisterOperateType operatetype, ViewDataBase viewData)
        {
            base.OnViewProcessEnded(operatetype, viewData);
            // Only the GetAuth completion is handled here, so the loading overlay is dismissed by
            // auth alone, not by the orders or permissions requests.
            if (operatetype != EnumCommonRegisterOperateType.GetAuth)
            {
                return;
            }
            // The overlay is hidden on both success and failure, so a failed request still leaves
            // the view usable.
            gridLoading.Visibility = Visibility.Collapsed;
            if (viewData.ResultType == EnumResultType.Success)
            {
                CommonUrlAction.OnGACollect("RegisterBusy", "GetAccountInfosResult:", "Success");
            }
            else
            {
                CommonUrlAction.OnGACollect("RegisterBusy", "GetAccountInfosResult:", "Failed");
            }
        }

        private void RadAccount_Checked(object sender, RoutedEventArgs e)
        {
            CommonUrlAction.OnGACollect("RegisterBusy", "ClickAccountRadio", string.Empty);
        }

        private void RadPermite_Checked(object sender, RoutedEventArgs e)
        {
            CommonUrlAction.OnGACollect("RLoginAction", "ClickPermiteRadio", string.Empty);
        }

        private void RadOrder_Checked(object sender, RoutedEventArgs e)
        {
            CommonUrlAction.OnGACollect("NormalAccountLogin", "ClickOrderRadio", string.Empty);
        }
    }
}
