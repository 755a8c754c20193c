/*
 * Carries the frame's dispatch object and URL as received; Url is an object, so callers convert it
 * to text themselves.
 */
using System;

namespace CommonRegister.Web
{
    /// <summary>
    /// 网页加载完成
    /// </summary>
    public class DocumentCompleteEventArgs : EventArgs
    {
        public DocumentCompleteEventArgs(object ppDisp, object url)
        {
            PPDisp = ppDisp;
            Url = url;
        }

        public object PPDisp { get; set; }

        public object Url { get; }
    }
}
