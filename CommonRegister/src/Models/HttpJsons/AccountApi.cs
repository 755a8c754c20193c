/*
 * Holds the relative request paths for the admin account endpoints as static read-only strings,
 * set once and read wherever account requests are built.
 */
using System.Runtime.CompilerServices;

namespace CommonRegister.Models.HttpJsons
{
    internal static class AccountApi
    {
        internal static readonly string LoginApi;
        internal static readonly string RefreshAuthApi;
        internal static readonly string DeviceQueryApi;
        internal static readonly string DeviceRegisterApi;
        internal static readonly string OrdersApi;
        internal static readonly string ProductsPermissionsApi;

        /// <summary>
        /// The static constructor assigns all six paths before any member is first read, so callers
        /// never see null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static AccountApi()
        {
            LoginApi = "/api/v1/admins/login";
            RefreshAuthApi = "/api/v1/admins/refresh-auth";
            DeviceQueryApi = "/api/v1/admins/devices/query";
            DeviceRegisterApi = "/api/v1/admins/devices";
            OrdersApi = "/api/v1/admins/orders";
            ProductsPermissionsApi = "/api/v1/admins/account/products-permissions";
        }
    }
}
