/*
 * Navigation-error data for handlers: URL and frame as text, StatusCode 0 when the browser's value
 * was not an int, and a settable Cancel that WebBrowserExtendedEvents copies back to the browser.
 */
using System;

namespace CommonRegister.Web
{
    /// <summary>
    /// 网页加载错误
    /// </summary>
    public class WebBrowserNavigateErrorEventArgs : EventArgs
    {
        public WebBrowserNavigateErrorEventArgs(string url, string frame, int statusCode, bool cancel)
        {
            Url = url;
            Frame = frame;
            StatusCode = statusCode;
            Cancel = cancel;
        }

        public string Url { get; }

        public string Frame { get; }

        public int StatusCode { get; }

        public bool Cancel { get; set; }
    }
}
