/*
 * Hosts a WinForms WebBrowser that also writes per-process browser emulation settings into the
 * current user's registry and exposes extra events from the underlying ActiveX control. The static
 * path starts at SetBrowserEmulation(): GetBrowserVersion reads an installed version,
 * GetEmulationMode maps it to a mode, and SetBrowserFeatureControlKey writes three feature values
 * named after the running executable. Per instance, CreateSink attaches an extra event sink and
 * DetachSink removes it, while the On* methods turn notifications into the public events. A
 * navigate-error flag shared by OnNavigateError, OnDocumentComplete and Reset holds back success
 * events until it is cleared.
 */
using CommonRegister.Helpers;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CommonRegister.Web;
using Microsoft.Win32;
using System.Security.AccessControl;
using Security;

namespace CommonRegister.Web
{
    public class ExtendedWebBrowser : WebBrowser, IWebBrowserEvent
    {
        //web browser
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ExtendedWebBrowser()
        {

        }

        /// <summary>
        /// Written only by GetBrowserVersion, so it reads false until that method has run at least
        /// once. It then stays true unless the detected version is below 7.
        /// </summary>
        public static bool IsInstalledIE { [MethodImplAttribute(MethodImplOptions.NoInlining)]get; [MethodImplAttribute(MethodImplOptions.NoInlining)]private set; }

        /// <summary>
        /// 设置浏览器版本
        /// </summary>
        /// <param name="feature"></param>
        /// <param name="appName"></param>
        /// <param name="value"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void SetBrowserFeatureControlKey(string feature, string appName, uint value)
        {
            // CreateSubKey opens the key, or creates it if missing, under HKEY_CURRENT_USER. The
            // path is a decrypted prefix followed directly by the feature name, so the feature
            // string must carry any separator it needs.
            using (var key = Registry.CurrentUser.CreateSubKey(
                String.Concat(XXTEA.Decrypt("kq4+ZaV8rFagQWC6kw=="), feature),
                RegistryKeyPermissionCheck.ReadWriteSubTree))
            {
                // Stores one DWORD named after the executable, replacing any existing value for
                // that name.
                key.SetValue(appName, value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// 获取浏览器版本
        /// </summary>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static int GetBrowserVersion()
        {
            // The flag starts out true on every call and is cleared below only when the version
            // turns out too low.
            IsInstalledIE = true;
            // Default that is returned if the registry read throws before anything is parsed.
            int clientVersion = 11;

            #region 通过注册表获取浏览器版本
            // Any exception, including a missing key that leaves key null, is swallowed, and the
            // method carries on with whatever clientVersion holds.
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(
                    XXTEA.Decrypt("PqGF+LvC7qzsyknlr1FM+7y+vEbzLs4yrbOHRXfPXzIcl2n5lgRj1semeA=="),
                    RegistryKeyPermissionCheck.ReadSubTree,
                    RegistryRights.QueryValues))
                    {
                    //获取Internet Explorer在本机的版本
                    object ieversionnumber = key.GetValue(XXTEA.Decrypt("KX0HrYNeBpt1E1+nYJ/YtQ=="));
                    if (ieversionnumber != null)
                    {
                        // Only the major part is used: "11.0.9600" splits on '.' to "11", giving
                        // 11. If parsing fails, TryParse writes 0 into clientVersion.
                        int.TryParse((ieversionnumber.ToString()).Split('.')[0], out clientVersion);
                    }
                    else
                    {
                        // Fallback to a second value name when the first one is absent.
                        ieversionnumber = key.GetValue(
                            XXTEA.Decrypt("KX0HrYNeW31BNU/9T/HnnQ=="));
                        if (ieversionnumber != null)
                            int.TryParse(ieversionnumber.ToString().Split('.')[0], out clientVersion);
                        // This error is logged whenever the first value is missing, even if the
                        // fallback value supplies a version.
                        LogHelper.WriteErrorLog(XXTEA.Decrypt("Yil9D19NZ9r4htVlR134V8jMNIf76lAOrsy7xlPW4+wl9u92o2UXgb4GJKGrb72lR1Q0SiEszqq+uFhpxCaB1rRYPjhBt7JUpSLRfB4ThhWqAzsh/b6Nbyb89Q=="));
                    }
                }
            }
            catch { }
            #endregion

            #region 未获取到浏览器版本
            // Catches both a real old version and the 0 left by a failed parse, e.g. "abc" gives
            // 0, so IsInstalledIE becomes false.
            if (clientVersion < 7) //ie浏览器
            {
                IsInstalledIE = false;
            }
            #endregion

            return clientVersion;
        }

        /// <summary>
        /// 获取浏览器模式
        /// </summary>
        /// <param name="browserVersion"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static uint GetEmulationMode(int browserVersion)
        {
            // Used for any version without a case below, such as 0, 6 or 12.
            uint mode = 6000;

            // Each listed major version maps to version × 1000, e.g. 9 gives 9000.
            switch (browserVersion)
            {
                case 7:
                    mode = 7000;
                    break;
                case 8:
                    mode = 8000;
                    break;
                case 9:
                    mode = 9000;
                    break;
                case 10:
                    mode = 10000; //该浏览器模式标志位表示IE10 standards.
                    break;
                case 11:
                    mode = 11000;
                    break;
            }

            return mode;
        }

        /// <summary>
        /// 设置浏览器模式
        /// </summary>
        /// <param name="ieVersion"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void SetBrowserEmulation(int ieVersion)
        {
            uint mode = default(uint);
            string appName = default(string);
            try
            {
                // In the designer the method only logs and returns, so the registry is left
                // untouched.
                if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                {
                    LogHelper.WriteErrorLog(XXTEA.Decrypt("LXmallX8Ql4lAr6PFONM7+XSFfKSp+T2wVZs5twqOtAVOKH0/avvPpeSnzTX+AqxQu9/V1JtzeGlgOYZr6FsieCNWN+T33vwLoQOVsaSAsU="));
                    return;
                }
                else
                {
                    //获取浏览器模式
                    mode = GetEmulationMode(ieVersion);
                    //获取程序名
                    appName = Path.GetFileName(
                        Process.GetCurrentProcess().MainModule.FileName);
                }
                // The first feature gets the computed mode; the two after it are always set to 1,
                // whatever the version.
                SetBrowserFeatureControlKey(XXTEA.Decrypt("kq4+ZaV8rFagQWC6lFOP9M62Ekk9XBBR037ua6MTUPS+p0NZWgKX8+7wvuZ2ck9/rCrw"), appName, mode);
                //ie 11
                SetBrowserFeatureControlKey(XXTEA.Decrypt("kq4+ZaV8rFagQWC6lFOP9M62Ekk9XBBR037ua6MTUPS+p0NZWgKX8+7wvuZ2ck9/rCrxHetlgI1BOVg=="), appName, 1);
                //webOC
                SetBrowserFeatureControlKey(XXTEA.Decrypt("kq4+ZaV8rFagQWC6lFOP9M62Ekk9XBBR037ua6MTUPS+p0NZWgKX8+7wvuZ2ck9/rCrxHetlgI1BOVkcuZG6viBxy15UpFoXz"), appName, 1);
            }
            catch (Exception ex)
            {
                // Failures from MainModule access or the registry writes end up here and are only
                // logged, so the caller never sees an exception.
                LogHelper.WriteExceptionLog(XXTEA.Decrypt("kq4+ZaV8rFagQWC6kw/xBQ=="), ex);
            }
        }

        /// <summary>
        /// IE数字
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void SetBrowserEmulation()
        {
            // Combines detection and writing; as a side effect it also refreshes IsInstalledIE.
            SetBrowserEmulation(GetBrowserVersion());
        }

        #region 事件

        #region EventHandler事件
        /// <summary>
        /// Handle for the extra connection point. It stays null until CreateSink runs and is reset
        /// to null after detaching.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        private WebBrowserExtendedEvents events;
        /// <summary>
        /// Set by OnNavigateError and cleared only by Reset, so it lasts across later navigations
        /// until Reset is called.
        /// </summary>
        private bool isNavigateError;

        /// <summary>
        /// 网页加载错误触发事件
        /// </summary>
        public event EventHandler<WebBrowserNavigateErrorEventArgs> NavigateError;
        /// <summary>
        /// 网页加载完成时触发事件, 获取需要加载链接
        /// </summary>
        public event EventHandler<DocumentCompleteEventArgs> NavigateSuccess;
        /// <summary>
        /// 打开新窗口拦截
        /// </summary>
        public event EventHandler<NewWindow2EventArgs> NewWindow2;
        /// <summary>
        /// 打开新窗口拦截
        /// </summary>
        public event EventHandler<NewWindow3EventArgs> NewWindow3;
        /// <summary>
        /// open.and.close
        /// </summary>
        public event EventHandler<WindowClosingEventArgs> WindowClosing;
        /// <summary>
        /// 网页中的操作触发(open.and.close)
        /// </summary>
        public event EventHandler<CommandStateChangeEventArgs> CommandStateChange;
        #endregion

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void CreateSink()
        {
            // The base sink is created first, and the extra DWebBrowserEvents2 sink is then
            // attached to the same ActiveX instance.
            base.CreateSink();

            events = new WebBrowserExtendedEvents(this);
            cookie = new AxHost.ConnectionPointCookie(ActiveXInstance, events, typeof(DWebBrowserEvents2));
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void DetachSink()
        {
            // The null check and the reset below mean a second detach skips Disconnect instead of
            // disconnecting twice.
            if (cookie != null)
            {
                cookie.Disconnect();
                cookie = null;
            }

            // The extra sink is disconnected before the base sink is torn down, the reverse of the
            // order in CreateSink.
            base.DetachSink();
        }

        public object Application
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                // The result is null when the ActiveX instance is absent or does not implement
                // IWebBrowser2.
                var target = ActiveXInstance as IWebBrowser2;
                return target?.Application;
            }
        }

        #region WebBrowserExtendedEvents in charge of internal events
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            // Must be called before a navigation whose NavigateSuccess should fire after an
            // earlier error.
            this.isNavigateError = false;
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void OnNavigateError(WebBrowserNavigateErrorEventArgs e)
        {
            // The flag is set even when nobody subscribes, so success events are still suppressed.
            this.isNavigateError = true;
            if (NavigateError == null)
            {
                return;
            }
            NavigateError(this, e);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void OnDocumentComplete(object ppDisp, object url)
        {
            url.ToString();
            DocumentCompleteEventArgs docCompleteEvent
                = new DocumentCompleteEventArgs(ppDisp, url);

            // No success event fires while an error is recorded, e.g. an error followed by a
            // completed document raises nothing until Reset.
            if (NavigateSuccess != null && !this.isNavigateError)
            {
                NavigateSuccess(this, docCompleteEvent);
            }
            ppDisp = docCompleteEvent.PPDisp;
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void OnNewWindow2(ref object ppDisp, ref bool cancel)
        {
            // Handlers may change PPDisp or Cancel on the args; both are copied back into the ref
            // parameters afterwards.
            NewWindow2EventArgs newWinEvent = new NewWindow2EventArgs(ref ppDisp, ref cancel);

            if (NewWindow2 != null)
            {
                NewWindow2(this, newWinEvent);
            }
            ppDisp = newWinEvent.PPDisp;
            cancel = newWinEvent.Cancel;
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void OnNewWindow3(ref object ppDisp, ref bool Cancel,
            uint dwFlags, string bstrUrlContext, string bstrUrl)
        {
            // Note the argument order: the URL comes before the URL context, and dwFlags is not
            // passed on.
            NewWindow3EventArgs newWinEvent = new NewWindow3EventArgs(ref ppDisp, ref Cancel, bstrUrl, bstrUrlContext);

            if (NewWindow3 != null)
            {
                NewWindow3(this, newWinEvent);
            }
            // Copied back so that a handler can supply a window object or cancel the new window.
            ppDisp = newWinEvent.PPDisp;
            Cancel = newWinEvent.Cancel;
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void OnWindowClosing(bool isChildWindow, bool cancel)
        {
            // The flags are passed into the args by value, and nothing is read back from the args
            // after the handlers run.
            WindowClosingEventArgs closeEvent = new WindowClosingEventArgs(isChildWindow, cancel);

            if (WindowClosing != null)
            {
                WindowClosing(this, closeEvent);
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void OnCommandStateChange(long command, ref bool enable)
        {
            // The enable flag is passed by ref into the args constructor, and no value is copied
            // back here after the handlers run.
            CommandStateChangeEventArgs command_event = new CommandStateChangeEventArgs(command, ref enable);

            if (CommandStateChange != null)
            {
                CommandStateChange(this, command_event);
            }
        }

        #endregion
        #endregion

    }
}
