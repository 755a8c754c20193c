/*
 * Minimal late-bound view of the browser object that exposes only Application, returned as an
 * IDispatch reference and read through its DispId.
 */
using System.Runtime.InteropServices;

namespace CommonRegister.Web
{
    /// <summary>
    /// IE 浏览器对象接口（只声明用到的成员）
    /// </summary>
    [ComImport]
    [Guid("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IWebBrowser2
    {
        [DispId(200)]
        object Application { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }
}
