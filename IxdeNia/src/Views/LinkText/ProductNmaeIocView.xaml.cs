/*
 * Shows or collapses the WinIoc image on load, depending on whether
 * TSResourceResetHelper.WinBannerIoc is set.
 */
using System.Windows;
using System.Windows.Controls;
using IxdeNia.Helpers;

namespace IxdeNia.Views.LinkText
{
    /// <summary>
    /// ProductNmaeIocView.xaml 的交互逻辑
    /// </summary>
    public partial class ProductNmaeIocView : UserControl
    {
        public ProductNmaeIocView()
        {
            InitializeComponent();
        }

        private void ProductNmaeIoc_Loaded(object sender, RoutedEventArgs e)
        {
            var bannerIoc = TSResourceResetHelper.WinBannerIoc;
            switch (bannerIoc)
            {
                // With no image, WinIoc is hidden and sized 0 by 0, so it also takes no layout
                // space.
                case null:
                {
                    WinIoc.Visibility = Visibility.Hidden;
                    WinIoc.Width = 0;
                    WinIoc.Height = 0;
                    break;
                }
                default:
                {
                    // Otherwise, WinIoc is shown at a fixed 17 by 17 with WinBannerIoc as its
                    // source.
                    WinIoc.Visibility = Visibility.Visible;
                    WinIoc.Width = 17;
                    WinIoc.Height = 17;
                    WinIoc.Source = bannerIoc;
                    break;
                }
            }
        }
 
    }
}
