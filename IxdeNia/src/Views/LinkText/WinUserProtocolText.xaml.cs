/*
 * Binds this view to a new WinUserProtocolTextModel, created for each instance once its XAML
 * components load.
 */
using System.Windows.Controls;
using IxdeNia.ViewModels.LinkText;

namespace IxdeNia.Views.LinkText
{
    /// <summary>
    /// WinUserProtocolText.xaml 的交互逻辑
    /// </summary>
    public partial class WinUserProtocolText : UserControl
    {
        public WinUserProtocolText()
        {
            InitializeComponent();
            this.DataContext = new WinUserProtocolTextModel();
        }
    }
}
