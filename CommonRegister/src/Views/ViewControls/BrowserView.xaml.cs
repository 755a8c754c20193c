/*
 * Hosts an embedded browser inside a grid and switches between three panels: a navigating
 * placeholder, the loaded browser host and an error panel. OpenUrl records the start time, hides
 * the host and error panel, resets the browser, shows the placeholder and only then sets the Url.
 * The first completed or failed navigation reports the elapsed whole seconds through
 * CommonUrlAction.OnGACollect. After that, _gaUploadFlag blocks further reports, and nothing here
 * clears it. Script calls queued by the base class reach the loaded document through
 * BrowserInvokeScript.
 */
using CommonRegister.Helpers;
using CommonRegister.HelpersInternal;
using CommonRegister.Web;
using CommonRegister.Web.JSObj;
using System;
using System.Windows;
using System.Windows.Controls;
namespace CommonRegister.Views.ViewControls
{
    /// <summary>
    /// Interaction logic for BrowserView.xaml
    /// </summary>
    public partial class BrowserView : BrowserViewBase
    {
        /// <summary>
        /// Start time of the latest OpenUrl, used only for the one-time load report.
        /// </summary>
        protected DateTime _beginLoad;
        protected bool _gaUploadFlag;

        public BrowserView(BuyObjForScript buyObj, double webHeight)
        {
            InitializeComponent();
            // Page script can reach buyObj through the browser's ObjectForScripting.
            browser.ObjectForScripting = buyObj;
            gridWeb.Height = webHeight;
            btn_close.Click += (s, e) => CloseParentWindow();
            browser.NavigateSuccess += Browser_NavigateSuccess;
            browser.NavigateError += Browser_NavigateError;
        }
        public override void OpenUrl(string url)
        {
            _beginLoad = DateTime.Now;
            browserHost.Visibility = Visibility.Collapsed;
            gridNavigateError.Visibility = Visibility.Collapsed;
            browser.Reset();
            gridNavigating.Visibility = Visibility.Visible;

            // Kept so the base ButtonRefresh_Click can reopen the same address.
            _url = url;
            browser.Url = new Uri(url, UriKind.RelativeOrAbsolute);
        }
        protected override void BrowserInvokeScript(string scriptName, object[] param)
        {
            browser.Document.InvokeScript(scriptName, param);
        }
        private void Browser_NavigateSuccess(object sender, DocumentCompleteEventArgs e)
        {
            try
            {
                if (_gaUploadFlag == false)
                {
                    // Whole seconds are truncated, so a 3.9-second load is reported as "3S".
                    int loadSeconds = (int)(DateTime.Now - _beginLoad).TotalSeconds;
                    _gaUploadFlag = true;
                    // Any exception from reporting is swallowed, so the browser host is still
                    // shown.
                    CommonUrlAction.OnGACollect("URLSuccess", GoogleGAStatus.SUCCSS_URLLOAD, string.Format("{0}S", loadSeconds));
                }

            }
            catch
            {
            }


            Dispatcher.Invoke(ShowBrowserHost);
        }
        private void Browser_NavigateError(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            try
            {
                if (_gaUploadFlag == false)
                {
                    int loadSeconds = (int)(DateTime.Now - _beginLoad).TotalSeconds;
                    _gaUploadFlag = true;

                    // Uses the same "URLSuccess" action as the success path; only the FAIL_URLLOAD
                    // status tells them apart.
                    CommonUrlAction.OnGACollect("URLSuccess", GoogleGAStatus.FAIL_URLLOAD, string.Format("{0}S", loadSeconds));
                }
            }
            catch
            {
            }

            // Leaves only the error panel and its image visible.
            browserHost.Visibility = Visibility.Collapsed;
            gridNavigating.Visibility = Visibility.Collapsed;
            gridNavigateError.Visibility = Visibility.Visible;
            imgError.Visibility = Visibility.Visible;
        }

        private void ShowBrowserHost()
        {
            browserHost.Visibility = Visibility.Visible;
        }
    }
}
