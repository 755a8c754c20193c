/*
 * New-window event data carrying the target URL and the requesting context; PPDisp and Cancel are
 * copies of the caller's values.
 */
using System;

namespace CommonRegister.Web
{
    /// <summary>
    /// 打开新窗口（带网址）
    /// </summary>
    public class NewWindow3EventArgs : EventArgs
    {
        /// <summary>
        /// Takes url before urlContext, the reverse of the COM NewWindow3 parameter order, so the
        /// arguments must be swapped when forwarding.
        /// </summary>
        public NewWindow3EventArgs(ref object ppDisp, ref bool cancel, string url, string urlContext)
        {
            PPDisp = ppDisp;
            Cancel = cancel;
            Url = url;
            UrlContext = urlContext;
        }

        public object PPDisp { get; set; }

        public bool Cancel { get; set; }

        public string Url { get; }

        public string UrlContext { get; }
    }
}
