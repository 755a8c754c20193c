/*
 * Code-behind for the price and order window. After font and banner set-up, it forwards each
 * focus, mouse and page-dot event to a command on the PriceAndOrderCreationViewModel in
 * DataContext. It keeps no state: every handler reads DataContext again, so an event that fires
 * before that view model is set does nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IxdeNia.Helpers;
using IxdeNia.ViewModels;

namespace IxdeNia.Views
{
    /// <summary>
    /// PriceAndOrderCreationView.xaml 的交互逻辑：焦点和页码事件交给视图模型的命令
    /// </summary>
    public partial class PriceAndOrderCreationView : Window
    {
        public PriceAndOrderCreationView()
        {
            InitializeComponent();
            TSResourceResetHelper.SetWinFontFamily(this);
            // The helper's banner is read once, here at construction.
            Banner.Content = TSResourceResetHelper.OrderPriceWinBanner;
            MouseLeftButtonDown += (s, e) => DragMove();
        }

        private PriceAndOrderCreationViewModel ViewModel => DataContext as PriceAndOrderCreationViewModel;

        private void PhoneBox_LostFocus(object sender, RoutedEventArgs e)
        {
            ViewModel?.PhoneBoxLostFocus.Execute(null);
        }

        private void VerifyCodeBox_LostFocus(object sender, RoutedEventArgs e)
        {
            ViewModel?.VerifyCodeBoxLostFocus.Execute(null);
        }

        private void DiscountCodeBox_GotFocus(object sender, RoutedEventArgs e)
        {
            ViewModel?.DiscountCodeBoxGotFocus.Execute(null);
        }

        private void DiscountCodeBox_LostFocus(object sender, RoutedEventArgs e)
        {
            ViewModel?.DiscountCodeBoxLostFocus.Execute(null);
        }

        private void TextBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Passes the clicked TextBox itself as the parameter, unlike the focus handlers, which
            // pass null.
            ViewModel?.MouseLeftBut.Execute(sender);
        }

        /// <summary>
        /// 页码选择（含打开时选中第一页）
        /// </summary>
        private void PageDots_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Passes the selected item, which is null when the selection is cleared.
            ViewModel?.OrderPageChoose.Execute(((ListBox)sender).SelectedItem);
        }
    }
}
