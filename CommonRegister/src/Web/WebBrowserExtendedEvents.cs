/*
 * Event sink that the browser calls through DWebBrowserEvents2; each method forwards to the
 * IWebBrowserEvent given at construction. Deriving from StandardOleMarshalObject makes COM route
 * calls to it through standard OLE marshaling rather than calling it directly from any thread.
 */
using System.Runtime.InteropServices;

namespace CommonRegister.Web
{
    /// <summary>
    /// DWebBrowserEvents2 的接收者，把事件转给浏览器控件
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class WebBrowserExtendedEvents : StandardOleMarshalObject, DWebBrowserEvents2
    {
        private readonly IWebBrowserEvent _browser;

        /// <summary>
        /// Passing null makes the first forwarded event throw NullReferenceException, since every
        /// method dereferences it.
        /// </summary>
        public WebBrowserExtendedEvents(IWebBrowserEvent browser)
        {
            _browser = browser;
        }

        public void CommandStateChange(int command, bool enable)
        {
            _browser.OnCommandStateChange(command, ref enable);
        }

        public void NewWindow2(ref object ppDisp, ref bool cancel)
        {
            _browser.OnNewWindow2(ref ppDisp, ref cancel);
        }

        public void DocumentComplete(object pDisp, ref object url)
        {
            _browser.OnDocumentComplete(pDisp, url);
        }

        public void WindowClosing(bool isChildWindow, ref bool cancel)
        {
            _browser.OnWindowClosing(isChildWindow, cancel);
        }

        public void NavigateError(object pDisp, ref object url, ref object frame, ref object statusCode, ref bool cancel)
        {
            // statusCode arrives boxed, and a non-int value becomes 0; after the handler runs,
            // e.Cancel is written back to the browser's cancel flag.
            var e = new WebBrowserNavigateErrorEventArgs(url?.ToString(), frame?.ToString(), statusCode is int code ? code : 0, cancel);
            _browser.OnNavigateError(e);
            cancel = e.Cancel;
        }

        public void NewWindow3(ref object ppDisp, ref bool cancel, uint dwFlags, string bstrUrlContext, string bstrUrl)
        {
            _browser.OnNewWindow3(ref ppDisp, ref cancel, dwFlags, bstrUrlContext, bstrUrl);
        }
    }
}
