/*
 * Two commands that log a click and pass the opening of the user agreement or privacy policy to
 * TSChinesePurchaseInitHelper; each property read builds a fresh command.
 */
using IxdeNia.Helpers;
using IxdeNia.Helpers.Context;

namespace IxdeNia.ViewModels.LinkText
{
    /// <summary>
    /// 用户协议和隐私政策链接
    /// </summary>
    public class WinUserProtocolTextModel : ContextBase
    {
        /// <summary> 打开用户协议（交给宿主） </summary>
        public RelayCommand UserAgreement => new RelayCommand(() =>
        {
            // Logging is skipped when no logger is set, but the call below still runs.
            AidedBase.LogProt?.Info("点击用户协议");
            TSChinesePurchaseInitHelper.UserAgreement();
        });

        /// <summary> 打开隐私政策（交给宿主） </summary>
        public RelayCommand PrivacyPolicy => new RelayCommand(() =>
        {
            AidedBase.LogProt?.Info("点击隐私政策");
            TSChinesePurchaseInitHelper.PrivacyPolicy();
        });
    }
}
