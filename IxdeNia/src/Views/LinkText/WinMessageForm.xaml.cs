using System.Windows;
using IxdeNia.Helpers;

namespace IxdeNia.Views.LinkText
{
    /// <summary>
    /// WinMessageForm.xaml 的交互逻辑
    /// </summary>
    public partial class WinMessageForm : Window
    {
        public WinMessageForm()
        {
            InitializeComponent();
            TSResourceResetHelper.SetWinFontFamily(this);
            MouseLeftButtonDown += (s, e) => DragMove();
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseWin_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window shown with ShowDialog closes it and makes
            // ShowDialog return this value; on a window shown with Show it throws
            // InvalidOperationException.
            DialogResult = false;
            Close();
        }


        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The two templates place cancel and confirm in opposite orders, but cancel always
            // yields false and confirm true.
            DialogResult = false;
            Close();
        }


        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// 返回false
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReturnFalse_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// 返回true
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReturnTrue_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }
    }
}
