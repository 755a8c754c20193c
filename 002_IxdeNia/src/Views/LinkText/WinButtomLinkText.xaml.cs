using System.Windows.Controls;

namespace IxdeNia.Views.LinkText
{
    /// <summary>
    /// WinButtomLinkText.xaml 的交互逻辑
    /// </summary>
    public partial class WinButtomLinkText : UserControl
    {
    }
}
