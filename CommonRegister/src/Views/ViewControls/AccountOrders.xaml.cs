/*
 * Loads and shows the signed-in user's orders. On view load or on a Retry from the no-data panel,
 * Refresh asks the shared account view model for orders using the access token. When a GetOrders
 * operation ends, OnViewProcessEnded fills the list from the model's ViewData and records the
 * outcome as ok or error.
 */
using CommonRegister.Helpers;
using CommonRegister.Models.HttpJsons;
using CommonRegister.ViewModels.NewRegister;
using RegisterBuyMvvmLightLibs;
using System.Windows;
using System.Windows.Controls;

namespace CommonRegister.Views.ViewControls
{
    /// <summary>
    /// AccountOrders.xaml 的交互逻辑
    /// </summary>
    public partial class AccountOrders : ViewControlBase
    {
        /// <summary>
        /// Taken from the helper property that the permissions view also reads; LoadData reads the
        /// results from its ViewData.
        /// </summary>
        AccountInfoViewModel vm;

        public AccountOrders()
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
            CommonUrlAction.OnGACollect("userOrders", "account", "");

            // With no signed-in user nothing is requested, but the account event above is still
            // recorded.
            if (NewRegisterBuyHelper.UserInfo != null)
            {
                string access_token = NewRegisterBuyHelper.UserInfo.access_token;

                CommonUrlAction.OnGACollect("userOrders", BusinessEventCodeActionName.LoadDataAction_Start, "");

                //加载数据
                vm.GetAccountOrders(access_token);
            }
        }

        internal override void OnViewProcessEnded(Enums.EnumCommonRegisterOperateType operatetype, Models.ViewDataBase viewData)
        {
            //界面更新显示
            base.OnViewProcessEnded(operatetype, viewData);

            // Other operation types only pass through to the base.
            if (operatetype == Enums.EnumCommonRegisterOperateType.GetOrders)
            {
                ctlNoData.IsEnabled = true;

                LoadData();

                if (viewData.ResultType == Enums.EnumResultType.Success)
                    CommonUrlAction.OnGACollect("userOrders", BusinessEventCodeActionName.LoadDataAction_End, "ok");
                else
                    CommonUrlAction.OnGACollect("userOrders", BusinessEventCodeActionName.LoadDataAction_End, "error");
            }
        }

        void LoadData()
        {
            //显示订单信息
            if (vm.ViewData.ResultValue == 0)
            {
                // A zero ResultValue counts as success, so the panel stays hidden even when the
                // orders turn out null or empty.
                ctlNoData.Visibility = Visibility.Collapsed;

                var orders = vm.ViewData.OrdersData;
                if (orders != null && orders.Length > 0)
                    ic.ItemsSource = orders;
                else
                {
                    LogHelper.WriteLog(Properties.Language.StrHttpGetAccountOrderResponseError);

                    ic.ItemsSource = null;
                }
            }
            else
            {
                // On a nonzero result the previously bound items stay in place and the panel with
                // its retry is shown.
                ctlNoData.Visibility = Visibility.Visible;
            }
        }
    }
}
