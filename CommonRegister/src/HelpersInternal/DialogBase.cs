/*
 * Builds a borderless WPF dialog in code: a white bordered panel whose grid places a close button
 * in an auto-height top row and the hosted view in the remaining row. The window sizes its height
 * to the content while callers set the width. View swaps only the presenter's content and leaves
 * the frame intact.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CommonRegister.Helpers;

namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 承载视图控件的对话框窗口：无边框，带关闭按钮，可拖动
    /// </summary>
    public class DialogBase : Window
    {
        private readonly Button _closeButton;
        private readonly ContentPresenter _presenter;

        internal DialogBase(bool allowsTransparency)
        {
            // WPF throws if a window with AllowsTransparency set has any style other than
            // WindowStyle.None, so the style is set here, before the window is shown.
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            SizeToContent = SizeToContent.Height;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            AllowsTransparency = allowsTransparency;
            // A transparent window lets the border's rounded corners and shadow show through; an
            // opaque window paints white behind the border instead.
            Background = allowsTransparency ? Brushes.Transparent : Brushes.White;

            _closeButton = new Button { Content = "×", Width = 28, Height = 28, HorizontalAlignment = HorizontalAlignment.Right, Background = Brushes.Transparent, BorderThickness = new Thickness(0) };
            _closeButton.Click += (s, e) => Close();
            _presenter = new ContentPresenter();
            var grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition());
            Grid.SetRow(_presenter, 1);
            grid.Children.Add(_closeButton);
            grid.Children.Add(_presenter);
            var border = new Border
            {
                Child = grid,
                Background = Brushes.White,
                BorderThickness = new Thickness(1),
                BorderBrush = ResourceDictionaryHelper.WindowBorderBrush ?? Brushes.Gray,
            };
            if (allowsTransparency)
            {
                border.CornerRadius = ResourceDictionaryHelper.WindowCorner;
                border.Effect = ResourceDictionaryHelper.WindowShadow;
                // The 10-unit margin leaves room inside the window for the shadow to draw; with no
                // shadow effect, the border fills the window.
                border.Margin = new Thickness(ResourceDictionaryHelper.WindowShadow == null ? 0 : 10);
            }
            base.Content = border;
            // DragMove throws unless the left button is down, hence the state check before calling
            // it.
            MouseLeftButtonDown += (s, e) => { if (e.ButtonState == MouseButtonState.Pressed) DragMove(); };
            ResourceDictionaryHelper.SetFontFamilyForWindow(this);
        }

        /// <summary>
        /// 对话框中显示的视图
        /// </summary>
        internal object View
        {
            get => _presenter.Content;
            set => _presenter.Content = value;
        }

        /// <summary>
        /// 是否显示窗口自己的关闭按钮
        /// </summary>
        public bool ShowCloseWindow
        {
            get => _closeButton.Visibility == Visibility.Visible;
            // Collapsed, unlike Hidden, takes no space, so the auto-height top row shrinks to
            // nothing when the button is hidden.
            set => _closeButton.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
