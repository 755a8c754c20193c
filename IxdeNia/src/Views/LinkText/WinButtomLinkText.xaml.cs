/*
 * Forwards each of its two click handlers to a static method on TSChinesePurchaseInitHelper; the
 * control keeps no state, so what a click does is decided wholly by that helper.
 */
using System.Windows;
using System.Windows.Controls;
using IxdeNia.Helpers;

namespace IxdeNia.Views.LinkText
{
    /// <summary>
    /// WinButtomLinkText.xaml 的交互逻辑
    /// </summary>
    public partial class WinButtomLinkText : UserControl
    {
        public WinButtomLinkText()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 在线客服
        /// </summary>
        private void FeedBack_Click(object sender, RoutedEventArgs e)
        {
            // Sender and event arguments are ignored, so any element wired to this handler makes
            // the same call.
            TSChinesePurchaseInitHelper.FeedBack();
        }

        /// <summary>
        /// 官网购买
        /// </summary>
        private void JumpWebBuy_Click(object sender, RoutedEventArgs e)
        {
            TSChinesePurchaseInitHelper.JumpWebBuy();
        }
    }
}
