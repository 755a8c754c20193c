/*
 * Retry panel shown when loading returns nothing or fails; it only raises Retry and leaves the
 * reload to the subscriber.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CommonRegister.Views.ViewControls
{
    /// <summary>
    /// 无数据/加载失败，点击重试
    /// </summary>
    public partial class CtlNoData : UserControl
    {
        /// <summary>
        /// 点击重试；面板在结果返回前保持禁用
        /// </summary>
        public event Action Retry;

        public CtlNoData()
        {
            InitializeComponent();
        }

        private void Retry_Click(object sender, RoutedEventArgs e)
        {
            // The panel is disabled before raising Retry so repeated clicks cannot start
            // overlapping retries; with no subscriber, the panel stays disabled.
            IsEnabled = false;
            Retry?.Invoke();
        }
    }
}
