/*
 * A confirmation message box hosted in a parent window. The constructor fills the title, message
 * and optional tip. Loading turns off the parent window's ShowCloseWindow setting. Each button
 * closes the parent window, and the two choice buttons first record the answer in DialogResult.
 */
namespace CommonRegister.Views.ViewControls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    /// <summary>
    /// 确定消息框
    /// </summary>
    public partial class MessageBoxView : ViewControlBase
    {
        /// <summary>
        /// 是否确定
        /// </summary>
        public bool? DialogResult { get; private set; }

        public MessageBoxView(string title, string message, string tip)
        {
            InitializeComponent();
            txttitle.Text = title;
            txtmsg.Text = message;
            txttip.Text = tip;
            // A null or empty tip is collapsed, so it takes no layout space.
            txttip.Visibility = string.IsNullOrEmpty(tip) ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// 关闭按钮：不做选择
        /// </summary>
        private void Btn_close_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult stays null here, which tells callers that no choice was made.
            this.CloseParentWindow();
        }

        /// <summary>
        /// 视图控件加载
        /// </summary>
        protected override void OnViewLoad()
        {
            base.OnViewLoad();
            this.ParentWindow.ShowCloseWindow = false;
        }

        /// <summary>
        /// 取消按钮单击事件
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void Btn1_Click(object sender, RoutedEventArgs e)
        {
            // This is set before closing, so the value is in place when the parent window closes.
            this.DialogResult = false;
            this.CloseParentWindow();
        }

        /// <summary>
        /// 确定按钮单击事件
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void Btn2_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.CloseParentWindow();
        }
    }
}
