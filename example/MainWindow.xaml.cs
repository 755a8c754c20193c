/*
 * Test window for the example: each button click calls one public entry point of CommonRegister or
 * IxdeNia. Where a call takes them, it passes this window as owner and the UI culture and product
 * from App.
 */
using System.Configuration;
using System.Globalization;
using System.Windows;
using CommonRegister.Helpers;
using IxdeNia.Helpers;

namespace Example
{
    /// <summary>
    /// One button for each public job of the two libraries.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void SignIn_Click(object sender, RoutedEventArgs e) => NewRegisterBuyHelper.ShowRegister();

        private void RestoreSignIn_Click(object sender, RoutedEventArgs e) => NewRegisterBuyHelper.AutoLogon();

        private void DeviceCheck_Click(object sender, RoutedEventArgs e)
        {
            // The device limit dialog opens only when the check, given a single fixed device id,
            // reports the limit as exceeded.
            if (NewRegisterBuyHelper.IsExceedDeviceLimit(new[] { "example-device" }))
            {
                NewRegisterBuyHelper.ShowDeviceLimitDialog();
            }
        }

        /// <summary>
        /// The page address comes from appSettings, and a missing key passes null.
        /// </summary>
        private void PurchasePage_Click(object sender, RoutedEventArgs e) =>
            NewRegisterBuyHelper.ShowCNBuy(ConfigurationManager.AppSettings["BuyPageUrl"], this, true);

        private void OldActivation_Click(object sender, RoutedEventArgs e) =>
            RegisterHelper.ShowReigster(CultureInfo.CurrentUICulture, App.ProductName, this);

        private void LicenceCheck_Click(object sender, RoutedEventArgs e) =>
            RegisterHelper.AutoCheckRegisterState(CultureInfo.CurrentUICulture, App.ProductName, this);

        private void Feedback_Click(object sender, RoutedEventArgs e) =>
            FeedBackHelper.ShowFeedBackWin(CultureInfo.CurrentUICulture, App.ProductId, "example", this);

        private void PurchaseDialog_Click(object sender, RoutedEventArgs e) => TSChinesePurchaseBaseHelper.ShowPurchaseDialog();
    }
}
