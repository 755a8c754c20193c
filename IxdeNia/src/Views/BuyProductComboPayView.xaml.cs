/*
 * Window code-behind that loads its XAML, applies the shared font family, and drags the window on
 * a left-button press.
 */
using System.Windows;
using IxdeNia.Helpers;

namespace IxdeNia.Views
{
    /// <summary>
    /// BuyProductComboPayView.xaml 的交互逻辑
    /// </summary>
    public partial class BuyProductComboPayView : Window
    {
        public BuyProductComboPayView()
        {
            InitializeComponent();
            TSResourceResetHelper.SetWinFontFamily(this);
            MouseLeftButtonDown += (s, e) => DragMove();
        }
    }
}
