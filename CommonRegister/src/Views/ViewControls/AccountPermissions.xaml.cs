/*
 * Loads and shows the signed-in user's permissions and offers a buy-again button. Refresh runs on
 * view load and on the no-data panel's Retry, and asks the shared account view model for
 * permissions using the access token. When a GetPermissions operation ends, LoadData binds the
 * model's PermissionsData and the outcome is recorded as ok or error.
 */
using CommonRegister.Helpers;
using CommonRegister.Models;
using CommonRegister.Models.HttpJsons;
using CommonRegister.ViewModels.NewRegister;
using RegisterBuyMvvmLightLibs;
using System.Windows;
using System.Windows.Controls;

namespace CommonRegister.Views.ViewControls
{
    /// <summary>
    /// AccountPermissions.xaml 的交互逻辑
    /// </summary>
    public partial class AccountPermissions : ViewControlBase
    {
        /// <summary>
        /// This is the same helper property the orders view uses; LoadData reads PermissionsData
        /// from its ViewData.
        /// </summary>
        AccountInfoViewModel vm;

        public AccountPermissions()
        {
            InitializeComponent();
            vm = NewRegisterBuyHelper.AccountInfoViewModel;
            ctlNoData.Retry += Refresh;
        }

        protected override void OnViewLoad()
        {
            base.OnViewLoad();
            Refresh();
        }

        void Refresh()
        {
            CommonUrlAction.OnGACollect("userPermission", "account", "");

            // A missing user skips both the request and the start event, but the permission event
            // above is still recorded.
            if (NewRegisterBuyHelper.UserInfo != null)
            {
                string access_token = NewRegisterBuyHelper.UserInfo.access_token;

                CommonUrlAction.OnGACollect("userPermission", BusinessEventCodeActionName.LoadDataAction_Start, "");

                //加载会员卡信息
                vm.GetAccountPermissions(access_token);
            }
        }

        internal override void OnViewProcessEnded(Enums.EnumCommonRegisterOperateType operatetype, Models.ViewDataBase viewData)
        {
            //UI界面刷新
            base.OnViewProcessEnded(operatetype, viewData);

            if (operatetype == Enums.EnumCommonRegisterOperateType.GetPermissions)
            {
                // Re-enabled each time the permissions load ends, before the list is bound again.
                ctlNoData.IsEnabled = true;

                LoadData();

                if (viewData.ResultType == Enums.EnumResultType.Success)
                    CommonUrlAction.OnGACollect("userPermission", BusinessEventCodeActionName.LoadDataAction_End, "ok");
                else
                    CommonUrlAction.OnGACollect("userPermission", BusinessEventCodeActionName.LoadDataAction_End, "error");
            }
        }

        /// <summary>
        /// Unlike the orders view, this checks no ResultValue, so the panel depends only on whether
        /// the list has items.
        /// </summary>
        void LoadData()
        {
            //显示会员卡信息
            var permission = vm.ViewData.PermissionsData;
            // Null and empty lists both clear the items and show the no-data panel with its retry.
            ctlNoData.Visibility = permission != null && permission.Length > 0 ? Visibility.Collapsed : Visibility.Visible;
            if (permission != null)
            {
                if (permission.Length > 0)
                    ic.ItemsSource = permission;
                else
                    ic.ItemsSource = null;
            }
            else
                ic.ItemsSource = null;
        }

        /// <summary>
        /// Starts the purchase through CommonUrlAction with the AccountCenter buy type and does not
        /// use the loaded permissions.
        /// </summary>
        private void Button_BuyAgain_Click(object sender, RoutedEventArgs e)
        {
            CommonUrlAction.OnOfficalBuyProduct(EnumBuyType.AccountCenter);
        }
    }
}
