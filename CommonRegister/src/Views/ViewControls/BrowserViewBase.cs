/*
 * Shared base for browser views. OpenUrl and BrowserInvokeScript are empty virtual methods that
 * subclasses fill in. InvokeScript runs the script call on the view's dispatcher, and the refresh,
 * buy and support handlers live here.
 */
using CommonRegister.Helpers;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;

namespace CommonRegister.Views.ViewControls
{
    public class BrowserViewBase : ViewControlBase
    {
        public Action ActionGABuy { get; set; }
        public Action ActionGASupport { get; set; }
        /// <summary>
        /// Set by subclasses in OpenUrl; stays null until a URL has been opened.
        /// </summary>
        protected string _url;



        protected override void OnViewLoad()
        {
            base.OnViewLoad();
            ParentWindow.ShowCloseWindow = false;
        }

        public virtual void OpenUrl(string url)
        {

        }
        /// <summary>
        /// Dispatcher.Invoke blocks the caller until the script call has finished on the dispatcher
        /// thread. The params array is passed through unchanged.
        /// </summary>
        public void InvokeScript(string scriptName, params object[] param)
        {
            Dispatcher.Invoke(() =>
            {
                BrowserInvokeScript(scriptName, param);
            });
        }
        protected virtual void BrowserInvokeScript(string scriptName, object[] param)
        {

        }
        protected void ButtonRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Before any OpenUrl call this passes null.
            OpenUrl(_url);
        }

        protected void TextBlock_Buy_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The purchase action runs first; the optional callback is skipped when it is null.
            CommonUrlAction.OnOfficalBuyProduct(EnumBuyType.WebBrowser);
            if (ActionGABuy != null)
            {
                ActionGABuy();
            }
        }

        protected void TextBlock_Support_MouseDown(object sender, MouseButtonEventArgs e)
        {
            CommonUrlAction.OnSupport();
            if (ActionGASupport != null)
            {
                ActionGASupport();
            }
        }





    }
}
