using IxdeNia.Helpers;

namespace IxdeNia.ViewModels.LinkText
{
    /// <summary>
    /// 消息窗口：默认模式显示用户协议和隐私政策（确定/取消），否则显示传入的消息（取消/确定）
    /// </summary>
    public class WinMessageFormModel : ContextBase
    {
        /// <summary> 默认模式：用户协议和隐私政策 </summary>
        internal const string UserDealPrivacyPolicy = "UserDealPrivacyPolicy";

        /// <param name="select">默认模式键 "UserDealPrivacyPolicy" 或要显示的消息</param>
        public WinMessageFormModel(string select)
        {
            IsUserDealPrivacyPolicy = select == UserDealPrivacyPolicy;
            MassageText = IsUserDealPrivacyPolicy ? "" : select;
        }

        public double _titleHeight => TSResourceResetHelper.TitleHeight;

        /// <summary> 是否为用户协议和隐私政策模式（使用 ConfirmCancelTemplate） </summary>
        public bool IsUserDealPrivacyPolicy { get; }

        /// <summary> 消息文字 </summary>
        public string MassageText { get; }
    }
}
