/*
 * Declares the browser's event dispatch interface for COM interop. ComImport with the Guid
 * identifies the interface that a sink implements. Because it is an IDispatch interface, calls
 * arrive by the DispId on each method, so those numbers, not method order or names, decide which
 * method runs.
 */
using System.Runtime.InteropServices;

namespace CommonRegister.Web
{
    /// <summary>
    /// IE 浏览器事件接口（只声明用到的事件）
    /// </summary>
    [ComImport]
    [Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface DWebBrowserEvents2
    {
        [DispId(105)]
        void CommandStateChange(int command, [In] bool enable);

        [DispId(251)]
        void NewWindow2([In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object ppDisp, [In, Out] ref bool cancel);

        [DispId(259)]
        void DocumentComplete([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In] ref object url);

        [DispId(263)]
        void WindowClosing([In] bool isChildWindow, [In, Out] ref bool cancel);

        /// <summary>
        /// Ref parameters marked In and Out let the sink write cancel back to the browser; ref
        /// parameters marked only In are input only.
        /// </summary>
        [DispId(271)]
        void NavigateError([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In] ref object url, [In] ref object frame, [In] ref object statusCode, [In, Out] ref bool cancel);

        [DispId(273)]
        void NewWindow3([In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object ppDisp, [In, Out] ref bool cancel, [In] uint dwFlags, [In, MarshalAs(UnmanagedType.BStr)] string bstrUrlContext, [In, MarshalAs(UnmanagedType.BStr)] string bstrUrl);
    }
}
