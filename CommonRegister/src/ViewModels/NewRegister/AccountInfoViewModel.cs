/*
 * Loads an account's product permissions and its orders on background workers and stores each
 * result in the shared view data. Each load has its own busy flag, which is set before its worker
 * is queued and cleared when that worker ends, so the two loads never overlap with themselves. A
 * load that yields no data is held open until at least two seconds have passed.
 */
using CommonRegister.Enums;
using CommonRegister.HelpersInternal;
using CommonRegister.Models;
using CommonRegister.Models.HttpJsons;
using System.Linq;
using System.Windows;

namespace CommonRegister.ViewModels.NewRegister
{
    internal class AccountInfoViewModel : RegisterViewModelBase<AccountInfoViewData>
    {
        public AccountInfoViewModel()
        {
            this.BindPropChange();
        }
        /// <summary>
        /// Returns at once; the worker sends the token to the permissions endpoint and hands the
        /// helper's returned code back to MultiThreadRun.
        /// </summary>
        public void GetAccountPermissions(string token)
        {
            if (this.ViewData.IsGettingPermission)
            {
                return;
            }
            // The busy flag is set before the worker is queued, so a second call made before the
            // worker starts is ignored too.
            this.ViewData.IsGettingPermission = true;
            MultiThreadRun(EnumCommonRegisterOperateType.GetPermissions, () =>
            {
                var sw = new System.Diagnostics.Stopwatch();
                sw.Start();
                int code = HttpClientHelper.GetInfo<AccountPermissionsResponseData>(token, AccountApi.ProductsPermissionsApi, null,
                    (responsejson) =>
                    {
                        // A missing response clears any permissions from an earlier load.
                        if (responsejson != null)
                        {
                            this.ViewData.PermissionsData = responsejson.products;
                        }
                        else
                        {
                            this.ViewData.PermissionsData = null;
                        }
                    });
                sw.Stop();
                // Only a failed load waits. For example, a null result after 300 ms sleeps 1700
                // ms, so the busy flag stays set for two seconds in all.
                if (this.ViewData.PermissionsData == null && sw.ElapsedMilliseconds < 2000)
                {
                    System.Threading.Thread.Sleep((int)(2000 - sw.ElapsedMilliseconds));
                }
                // Cleared on the worker thread after the data is written, so a new call is
                // accepted only once this load has finished.
                this.ViewData.IsGettingPermission = false;
                return code;
            }, null);
        }

        /// <summary>
        /// Follows the same flow as the permissions load, but targets the orders endpoint.
        /// </summary>
        public void GetAccountOrders(string token)
        {
            if (ViewData.IsGettingOrders)
            {
                return;
            }
            this.ViewData.IsGettingOrders = true;
            MultiThreadRun(EnumCommonRegisterOperateType.GetOrders, () =>
            {
                var sw = new System.Diagnostics.Stopwatch();
                sw.Start();
                int code = HttpClientHelper.GetInfo<AccountOrdersResponseData>(token, AccountApi.OrdersApi, null,
                    (responsejson) =>
                    {
                        if (responsejson != null)
                        {
                            // Newest orders come first. A response with a null orders list gives
                            // no orders.
                            ViewData.OrdersData = responsejson.orders?.OrderByDescending(x => x.create_time).ToArray();
                        }
                        else
                        {
                            ViewData.OrdersData = null;
                        }
                    });
                sw.Stop();
                // A response without an orders list leaves null here, so it waits just like a
                // failed request.
                if (this.ViewData.OrdersData == null)
                {
                    if (sw.ElapsedMilliseconds < 2000)
                    {
                        System.Threading.Thread.Sleep((int)(2000 - sw.ElapsedMilliseconds));
                    }
                }
                this.ViewData.IsGettingOrders = false;
                return code;
            }, null);
        }
    }
}
