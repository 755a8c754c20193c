/*
 * Window code-behind that loads its XAML, applies the shared font family, and drags the window on
 * a left-button press anywhere in it.
 */
using System.Windows;
using IxdeNia.Helpers;

namespace IxdeNia.Views
{
    /// <summary>
    /// ActivationAndOrderDetailView.xaml 的交互逻辑
    /// </summary>
    public partial class ActivationAndOrderDetailView : Window
    {
        public ActivationAndOrderDetailView()
        {
            InitializeComponent();
            TSResourceResetHelper.SetWinFontFamily(this);
            MouseLeftButtonDown += (s, e) => DragMove();
        }
    }
}
