/*
 * Builds a purchase-count request URL from the configured base address, the caller's pid and the
 * running executable's product version, then sends it through HttpHelperBase.GetBuyShowCount.
 * BuyCountuRL must be assigned before InitServer is called, and no request is made while it or the
 * version is empty. Errors while building or sending are logged and swallowed, so callers get no
 * failure signal.
 */
using System;
using IxdeNia.Helpers.Context;
using IxdeNia.Models;

namespace IxdeNia.Services
{
    public class BuyShowCountServer
    {
        internal static string ProducterNmae { get; set; }
        /// <summary>
        /// Base address that the query string is appended to; if it is null or empty, InitServer
        /// does nothing.
        /// </summary>
        internal static string BuyCountuRL { get; set; }

        internal static void InitServer(int pid)
        {
            try
            {
                string buyUrl = GetServerUrl(pid);

                // An empty result from GetServerUrl means the base address or the version was
                // missing, so no request is sent.
                if (!string.IsNullOrEmpty(buyUrl))
                {
                    //创建请求对象http请求,并传递参数
                    var httpHelper = new HttpHelperBase();

                    httpHelper.GetBuyShowCount(buyUrl);
                }
            }
            catch (Exception e)
            {
                AidedBase.LogProt?.Error("BuyShowCountServer InitServer失败", e);
            }
        }

        private static string GetServerUrl(int pid)
        {
            var retValue = string.Empty;
            try
            {
                var appVersion = GetAppVersion();
                if (!string.IsNullOrEmpty(appVersion) && !string.IsNullOrEmpty(BuyCountuRL))
                    retValue = $"{BuyCountuRL}?aid={pid}&cv={appVersion}";
                AidedBase.LogProt?.Info(string.Format("获取的appVersion:{0},BuyCountuRL:{1},pid:{2}", appVersion, BuyCountuRL, pid));
            }
            catch (Exception ex)
            {
                AidedBase.LogProt?.Error("tsembeded 时调用", ex);
            }
            return retValue;
        }

        /// <summary>
        /// 获取应用程序的版本
        /// </summary>
        private static string GetAppVersion()
        {
            var appPath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
            var appVersion = string.Empty;
            try
            {
                if (System.IO.File.Exists(appPath))
                {
                    System.Diagnostics.FileVersionInfo versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(appPath);
                    // ProductVersion comes from the executable's version resource and may be null
                    // or empty, which GetServerUrl treats as having no version.
                    appVersion = versionInfo?.ProductVersion;
                }
            }
            catch (Exception ex)
            {
                AidedBase.LogProt?.Error("GetAppVersion失败:", ex);
            }
            return appVersion;
        }
    }
}
