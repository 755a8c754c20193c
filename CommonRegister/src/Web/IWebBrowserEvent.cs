/*
 * Callbacks to which WebBrowserExtendedEvents forwards each browser event; in the new-window
 * methods, the ref parameters let the implementer change cancel or the new-window object that the
 * browser sees.
 */
namespace CommonRegister.Web
{
    /// <summary>
    /// 浏览器控件接收的 DWebBrowserEvents2 事件
    /// </summary>
    public interface IWebBrowserEvent
    {
        void OnNavigateError(WebBrowserNavigateErrorEventArgs e);

        void OnDocumentComplete(object ppDisp, object url);

        void OnNewWindow2(ref object ppDisp, ref bool cancel);

        void OnNewWindow3(ref object ppDisp, ref bool cancel, uint dwFlags, string bstrUrlContext, string bstrUrl);

        void OnWindowClosing(bool isChildWindow, bool cancel);

        void OnCommandStateChange(long command, ref bool enable);
    }
}
