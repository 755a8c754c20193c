/*
 * Data for a page asking to close its window; IsChildWindow is fixed, and handlers can set Cancel.
 */
using System;

namespace CommonRegister.Web
{
    /// <summary>
    /// 网页关闭窗口
    /// </summary>
    public class WindowClosingEventArgs : EventArgs
    {
        public WindowClosingEventArgs(bool isChildWindow, bool cancel)
        {
            IsChildWindow = isChildWindow;
            Cancel = cancel;
        }

        public bool IsChildWindow { get; }

        public bool Cancel { get; set; }
    }
}
