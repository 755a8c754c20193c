/*
 * The constructor copies its ref arguments, so changing PPDisp or Cancel here affects the caller
 * only if the caller reads them back.
 */
using System;

namespace CommonRegister.Web
{
    /// <summary>
    /// 打开新窗口
    /// </summary>
    public class NewWindow2EventArgs : EventArgs
    {
        public NewWindow2EventArgs(ref object ppDisp, ref bool cancel)
        {
            PPDisp = ppDisp;
            Cancel = cancel;
        }

        public object PPDisp { get; set; }

        public bool Cancel { get; set; }
    }
}
