/*
 * Startup for the example host: it sets up CommonRegister first, then IxdeNia. Both libraries get
 * the same HostLog as their logger, and IxdeNia also gets it as its GA sink. Every host hook only
 * logs its call, except compress-log, which returns a temp folder path, and feedback, which opens
 * the feedback window.
 */
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Windows;
using CommonRegister.Helpers;
using CommonRegister.Models;
using IxdeNia.Helpers;

namespace Example
{
    /// <summary>
    /// Does the host's part: sets both libraries up the way a host program does.
    /// </summary>
    public partial class App : Application
    {
        internal const string ProductName = "Example";
        internal const int ProductId = 1;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            var log = new HostLog();

            // CommonRegister: product, logger, language, host hooks, account service.
            ResourceDictionaryHelper.InitProductInfo(new ProductInfo { Brand = "ExampleBrand", Product = "Example", ProductID = ProductId, ProductName = ProductName });
            ResourceDictionaryHelper.InitLogger(log);
            ResourceDictionaryHelper.InitLanguageResource(CultureInfo.CurrentUICulture);
            // Every report gets type 0 and an empty transaction id and source, and is marked as an
            // event.
            CommonUrlAction.GACollect = (category, action, label) => log.SendGAReport(0, "", "", category, action, label, true);
            CommonUrlAction.OfficalBuyProduct = where => log.Info("buy: " + where);
            CommonUrlAction.Support = () => log.Info("support");
            CommonUrlAction.RegisterQuery = () => log.Info("register query");
            CommonUrlAction.OrderProblem = () => log.Info("order problem");
            CommonUrlAction.RegisterStateChanged = (result, info) => log.Info("register state: " + result);
            CommonUrlAction.UnRegisterSuccess = () => log.Info("unregistered");
            CommonUrlAction.RegisterSuccessNaviWebUrl = () => log.Info("registered");
            // Creates the folder if it is missing and returns its full path; an existing folder is
            // left as it is.
            CommonUrlAction.CompressLog = () => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ExampleLogs")).FullName;
            // Both addresses come from the appSettings section, and a missing key passes null on
            // as is.
            NewRegisterBuyHelper.AccountDomain = ConfigurationManager.AppSettings["AccountDomain"];
            DllWrapper.FeedBack.FeedBack.ServerAddress = ConfigurationManager.AppSettings["FeedbackServer"];

            // IxdeNia: logger, analytics, activation through CommonRegister, purchase service, events.
            TSChinesePurchaseInitHelper.InitLogger(log);
            TSChinesePurchaseInitHelper.InitGABase(log);
            TSChinesePurchaseInitHelper.InitRegisters(new HostRegisters());
            TSResourceResetHelper.SetPurchaseServiceAddress(ConfigurationManager.AppSettings["PurchaseService"]);
            // This is the same ProductId that was given to CommonRegister above.
            TSResourceResetHelper.SetProductMinPid(ProductId);
            // MainWindow is read when the hook runs, not now, so the feedback window is owned by
            // whichever window is main at that time.
            TSChinesePurchaseInitHelper.FeedBackFunc += () => FeedBackHelper.ShowFeedBackWin(CultureInfo.CurrentUICulture, ProductId, "purchase", MainWindow);
            TSChinesePurchaseInitHelper.JumpWebBuyFunc += () => log.Info("website purchase");
            TSChinesePurchaseInitHelper.PrivacyPolicyFunc += () => log.Info("privacy policy");
            TSChinesePurchaseInitHelper.UserAgreementFunc += () => log.Info("user agreement");
            TSChinesePurchaseInitHelper.UserRegisterSuccesFunc += () => log.Info("registered after purchase");
        }
    }
}
