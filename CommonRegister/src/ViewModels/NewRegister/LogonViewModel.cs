/*
 * Signs a user in with an account in serial format and a licence code, then keeps the result in
 * ViewData.UserInfo and in an encrypted registry value. ViewData.UserInfo is the shared state:
 * every method reads it, and null means logged out. AutoLogon loads the stored record and replays
 * it through LogonOn in the background. LogonOn validates the input and posts the login; its
 * callback sets UserInfo, persists it and reconciles the device list between server and registry.
 * RegisterDevices and device queries use the access token and uid from UserInfo, so they only work
 * after a successful logon.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using CommonRegister.Enums;
using CommonRegister.Helpers;
using CommonRegister.HelpersInternal;
using CommonRegister.Models;
using CommonRegister.Models.HttpJsons;
using CommonRegister.Views.ViewControls;
using DllWrapper.Register;
using DllWrapper.Weblog;

namespace CommonRegister.ViewModels.NewRegister
{
    /// <summary>
    /// 登录视图模型
    /// </summary>
    class LogonViewModel: RegisterViewModelBase<LogonViewData>
    {
        public LogonViewModel()
        {
            this.BindPropChange();
        }

        /// <summary>
        /// Registry key under which this account's device ids are kept: the Base64 of the current
        /// uid. It follows UserInfo, so SaveDevices and the device queries must run after UserInfo
        /// has been set.
        /// </summary>
        private string NewRegisterCodeKey
        {
            get
            {
                return ConvertHelper.ToBase64String(ViewData?.UserInfo?.uid);
            }
        }

        #region 自动登录
        /// <summary>
        /// 自动登录
        /// </summary>
        public void AutoLogon()
        {
            // Thrown outside the try below, so it reaches the caller. Failures inside the try only
            // clear UserInfo.
            if (string.IsNullOrEmpty(NewRegisterBuyHelper.AccountDomain))
            {
                throw new Exception("未配置域名服务");
            }
            //序列化本地 RegEdit.ProductInfoPath Reginfo 节点数据
            try
            {
                LogonResponseData userinfo;
                var reginfo = RegEditHelper.GetRegistryData(RegEditHelper.ProductInfoPath, RegEditHelper.ReginfoKey);
                // No stored record: return without touching UserInfo and without any logon
                // attempt.
                if (string.IsNullOrEmpty(reginfo))
                {
                    return;
                }
                // Decrypt returning its input unchanged is taken as an older plain record. Its
                // values are then read from Weblog instead of from the string.
                if (ConvertHelper.Decrypt(reginfo) == reginfo)
                {
                    // 未加密的旧版注册信息，从旧接口读取
                    ViewData.UserInfo = new LogonResponseData { auth = new LogonAuthData() };
                    ViewData.UserInfo.email = Weblog.Instance().GetRegEmail();
                    ViewData.UserInfo.Password = Weblog.Instance().GetRegCode();
                    ViewData.UserInfo.auth.expire_time = Weblog.Instance().GetExpiresTime();
                }
                else
                {
                    userinfo = ConvertHelper.DecrypteObject<LogonResponseData>(reginfo);
                    // A record whose stored machine id differs from this computer's UUID is
                    // deleted from the registry and discarded, so it is never replayed here.
                    if (userinfo != null && userinfo.RegisterPCID != ConvertHelper.GetComputerUUID())
                    {
                        RegEditHelper.DeleteRegistryData(RegEditHelper.ProductInfoPath, new List<string> { RegEditHelper.ReginfoKey }, string.Empty);
                        userinfo = null;
                    }
                    ViewData.UserInfo = userinfo;
                }
                // Fills the display fields from the stored record before the request runs.
                // FormatInfos returns at once when UserInfo is null.
                FormatInfos();
                if (ViewData.UserInfo != null)
                {
                    CommonUrlAction.OnGACollect("Logon", "AutoLogon", "Start");
                    // Copied before the background run because LogonOn may null UserInfo. The
                    // preloaded UserInfo is also what lets LogonOn fall back to local data on a
                    // network error.
                    var email = ViewData.UserInfo.email;
                    var code = ViewData.UserInfo.Password;
                    //自动登录
                    MultiThreadRun(EnumCommonRegisterOperateType.LogOnBackground, () =>
                    {
                        var result = LogonOn(email, code);
                        if (result == 0)
                        {
                            CommonUrlAction.OnRegisterStateChanged(RegisterResult.Success, null);
                        }
                        else if (ViewData.UserInfo == null)
                        {
                            CommonUrlAction.OnRegisterStateChanged(RegisterResult.LogonFail, null);
                        }
                        return result;
                    }, null);
                }
            }
            catch (Exception)
            {
                // Any read or decrypt failure leaves the user silently logged out.
                ViewData.UserInfo = null;
            }
        }
        #endregion


        #region 登录
        /// <summary>
        /// 登录并通知注册状态
        /// </summary>
        public void LogonOnByEmail(string email, string code)
        {
            // Unlike AutoLogon, a success here also navigates to the post-register web page before
            // raising Success.
            RunSingleStepMethod(EnumCommonRegisterOperateType.LogOn, () =>
            {
                var result = LogonOn(email, code);
                if (result == 0)
                {
                    CommonUrlAction.OnRegisterSuccessNaviWebUrl();
                    CommonUrlAction.OnRegisterStateChanged(RegisterResult.Success, null);
                }
                else if (ViewData.UserInfo == null)
                {
                    CommonUrlAction.OnRegisterStateChanged(RegisterResult.LogonFail, null);
                }
                return result;
            });
        }
        #region 登录处理 LogonOn
        /// <summary>
        /// 登录
        /// </summary>
        protected int LogonOn(string email, string code)
        {
            // Returns 0 on success, otherwise an EnumResultType value. Old-format codes are
            // converted once through Weblog and their devices uploaded with the login; new-format
            // codes must pass format and quick checks first.
            var postjson = new LogonRequestJson();
            //新序列号格式 MC-XXXX-XXX-XXX-XXX-XX
            if (!new Regex(@"^MC-\w{4}\-\w{3}\-\w{3}\-\w{3}\-\w{2}$", RegexOptions.IgnoreCase).IsMatch(email))
            {
                return (int)EnumResultType.InputEmailIllegal;
            }
            var oldcodeVerify = CodeHelper.IsOldVertifyCode(code); //是否老序列号
            // Old codes kept their device list under the Base64 of the code. The "_Uploaded" value
            // marks that this list has already been sent once.
            var regDevicesKey = ConvertHelper.ToBase64String(code);
            var uploadedRegKey = regDevicesKey + "_Uploaded";
            var devicesUploading = false;
            if (oldcodeVerify)
            {
                // Only the first login with a given old code attaches the licence id and devices.
                // Later logins with it post like a new code, leave devicesUploading false and are
                // counted as "NewCode".
                if (string.IsNullOrWhiteSpace(RegEditHelper.GetRegistryData(RegEditHelper.ProductInfoPath, uploadedRegKey)))
                {
                    if (Weblog.Instance().RegisterForNewModel(email, code) == false)
                    {
                        return (int)EnumResultType.LogicCodeRequestError;
                    }
                    var lic = Weblog.Instance().GetLicenceInfo();
                    postjson.license_id = lic.Key;
                    postjson.devices = RegEditHelper.GetRegistryDevices(RegEditHelper.ProductInfoPath, regDevicesKey, false);
                    devicesUploading = true;
                }
            }
            else if (CodeHelper.IsNewVertifyCode(code) == false)
            {
                // Each rejected new-format code waits one second before the error is returned.
                Thread.Sleep(1000);
                return (int)EnumResultType.InputVertifyCodeIllegal;
            }
            else if (!CodeHelper.QuickCheckSN(code))
            {
                Thread.Sleep(1000);
                return (int)EnumResultType.LogicCodeRequestError;
            }

            var pcid = ConvertHelper.GetComputerUUID();//上传唯一码
            postjson.username = email;
            // The request sends the code upper-cased, while the stored Password keeps the code as
            // entered. That stored value is what AutoLogon replays.
            postjson.password = code.ToUpper();
            postjson.pid = ResourceDictionaryHelper.ProductInfo.ProductID;
            postjson.uuid = pcid;
            postjson.equipment = GetSystemInfo();

            var stopWatch = new Stopwatch();
            stopWatch.Start();
            // UserInfo is set before UpdateRegisterInfo and the sync because both read it: the
            // registry key comes from the uid, and the device query uses the access token. The
            // sync issues a second request.
            var registerResult = HttpClientHelper.Post(AccountApi.LoginApi, postjson, (LogonResponseData responseData) =>
            {
                if (responseData == null)
                {
                    LogHelper.WriteLog("登录返回数据为空");
                    return;
                }
                responseData.Password = code;
                responseData.RegisterPCID = pcid;
                if (string.IsNullOrWhiteSpace(responseData.email))
                {
                    responseData.email = email;
                }
                ViewData.UserInfo = responseData;
                if (oldcodeVerify)
                {//旧序列号要重新处理
                    // The marker is written and the uploaded devices are copied under the
                    // uid-based key before the legacy values are deleted.
                    RegEditHelper.SetRegistryData(RegEditHelper.ProductInfoPath, uploadedRegKey, "1", string.Empty);
                    SaveDevices(postjson.devices);
                    CleanOldRegisterInfo();
                }
                UpdateRegisterInfo();
                SyncDevicesInfoRemoteAndLocal();
            }, null, true);
            stopWatch.Stop();
            CommonUrlAction.OnGACollect("Logon", "LogonElapsed", stopWatch.Elapsed.TotalMilliseconds.ToString());
            LogHelper.WriteLog(string.Format("登录结果：{0}({1})", registerResult, (EnumResultType)registerResult));

            if (devicesUploading)
            {
                if (registerResult == 0)
                {
                    CommonUrlAction.OnGACollect("Logon", "LogonResult", "OldCodeSuccess");
                }
                else
                {
                    CommonUrlAction.OnGACollect("Logon", "LogonResult", "OldCodeFail");
                }
            }
            else
            {
                CommonUrlAction.OnGACollect("Logon", "LogonResult", "NewCode");
            }

            // Token errors also delete the stored record, so the next AutoLogon does not replay
            // it.
            if (registerResult == (int)EnumResultType.LogicUserTokenError
                || registerResult == (int)EnumResultType.LogicUserTokenExpired)
            {
                ViewData.UserInfo = null;
                RegEditHelper.DeleteRegistryData(RegEditHelper.ProductInfoPath, new List<string> { RegEditHelper.ReginfoKey }, string.Empty);
                return registerResult;
            }
            // Network fallback: only when a record for the same email is already in memory, for
            // example one loaded by AutoLogon. It counts as success unless its auth has expired.
            if (registerResult == (int)EnumResultType.NetworkError
                && ViewData.UserInfo != null
                && ViewData.UserInfo.email == email)
            {
                // 网络异常时使用本地保存的授权信息
                if (ViewData.UserInfo.auth.IsExpired)
                {
                    LogHelper.WriteLog("本地授权已过期");
                    ViewData.UserInfo = null;
                    return (int)EnumResultType.LocalAuthExpired;
                }
                LogHelper.WriteLog("登录成功");
                return 0;
            }
            // Other failures clear memory but keep the registry record, so a later AutoLogon tries
            // again.
            if (registerResult != 0)
            {
                ViewData.UserInfo = null;
            }

            return registerResult;
        }
        #endregion
        #endregion

        #region 登录 LONG_ON_BUY
        /// <summary>
        /// 登录并通知注册状态
        /// </summary>
        internal int LogonOnBuyCN(string email, string code)
        {
            // LogonOn runs synchronously on the caller's thread. Only the notification goes
            // through RunSingleStepMethod with the already known result, and that same result is
            // returned. There is no navigation on success.
            var result = LogonOn(email, code);
            RunSingleStepMethod(EnumCommonRegisterOperateType.LogOn, () =>
            {
                if (result == 0)
                {
                    CommonUrlAction.OnRegisterStateChanged(RegisterResult.Success, null);
                }
                else if (ViewData.UserInfo == null)
                {
                    CommonUrlAction.OnRegisterStateChanged(RegisterResult.LogonFail, null);
                }
                return result;
            });
            return result;
        }
        #endregion

        #region 保存已上传设备信息
        /// <summary>
        /// 写入已上传设备
        /// </summary>
        /// <param name="devices"></param>
        private void SaveDevices(string[] devices)
        {
            // Null or empty is a no-op. Each id is added under the uid-based key, not the
            // code-based key used by old codes.
            if (null == devices || devices.Length == 0) return;
            foreach (var device in devices)
            {
                RegEditHelper.AddRegisteryDevice(RegEditHelper.ProductInfoPath, NewRegisterCodeKey, device);
            }
        }
        #endregion

        #region Token验证
        /// <summary>
        /// Token验证
        /// 异常和登录略有不同，不会清空登录信息
        /// 注意修改 IsGettingAuth 的值
        /// </summary>
        public void GetAuth(string token)
        {
            // The flag is set inside the background work and reset after GetInfo returns. While it
            // is true, further calls do nothing.
            if (!ViewData.IsGettingAuth)
            {
                MultiThreadRun(EnumCommonRegisterOperateType.GetAuth, () =>
                {
                    ViewData.IsGettingAuth = true;
                    var status_code = HttpClientHelper.GetInfo(token, AccountApi.RefreshAuthApi, null, (LogonResponseData responsejson) =>
                    {
                        if (responsejson != null)
                        {
                            // Only the in-memory auth is replaced and reformatted; the registry
                            // copy is left as is. A null response logs out in memory only, with no
                            // state event and no registry change.
                            if (!ViewData.UserInfo.auth.Equals(responsejson.auth))
                            {
                                //更新内存里的 auth 值
                                ViewData.UserInfo.auth = responsejson.auth;
                                FormatInfos();
                            }
                        }
                        else
                        {
                            ViewData.UserInfo = null;
                            return;
                        }
                    });
                    ViewData.IsGettingAuth = false;
                    return status_code;
                }, null);
            }
        }
        #endregion

        #region 更新本地数据
        /// <summary>
        /// 更新本地数据绑定
        /// </summary>
        private void UpdateRegisterInfo()
        {
            try
            {
                // The whole UserInfo is encrypted, including Password and RegisterPCID, and
                // AutoLogon later checks both. A write failure is only logged.
                FormatInfos();
                var userStr = ConvertHelper.EncryptObject(ViewData.UserInfo);
                RegEditHelper.SetRegistryData(RegEditHelper.ProductInfoPath, RegEditHelper.ReginfoKey, userStr, string.Empty);
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog("写注册表失败", ex);
            }
        }
        #region 格式化屏幕信息 logon.xaml 对应的数据结构 LogonViewData.cs，和 LogonResponseData 结构有区别
        /// <summary>
        /// 格式化屏幕信息
        /// </summary>
        public void FormatInfos()
        {
            // The account shown is the first three characters before "@" of the email, or of the
            // phone when the email is blank. A local part "abcdef" shows "abc"; "ab" shows "ab".
            var userinfo = ViewData.UserInfo;
            if (userinfo == null) return;
            try
            {
                string email = userinfo.email;
                // 名字如果没有则用手机号
                if (string.IsNullOrWhiteSpace(email))
                {
                    email = userinfo.phone;
                }
                email = email.Split('@')[0];
                {// PC端兼容：PC端邮箱显示 邮箱前3位
                    ViewData.Account = email.Length >= 3 ? email.Substring(0, 3) : email;
                }
                var auth = userinfo.auth;
                // A total of -1 selects the fixed resource text. Otherwise used and total are
                // formatted in, for example 2 and 5.
                if (auth.total_devices == -1)
                {
                    ViewData.UsedDeviceInfo = ViewHelper.GetResource("PrivateModel");
                }
                else
                {
                    ViewData.UsedDeviceInfo = string.Format(ViewHelper.GetResource("TotalDevicesModelAlreadyReg"), auth.used_devices, auth.total_devices);// 已注册
                }
                if (auth.total_pcs == -1)
                {
                    ViewData.UsedPCInfo = ViewHelper.GetResource("无限台类型剩余台类型显示");
                }
                else
                {
                    ViewData.UsedPCInfo = string.Format(ViewHelper.GetResource("UnlimitedDevicesModelAlreadyReg"), auth.used_pcs, auth.total_pcs);// 已注册
                }
                // On any exception, such as a null auth, the fields not yet set keep their earlier
                // values and the error is only logged.
                ViewData.ExpireTime = new Converters.ExpiredTimeConverter().Convert(auth.expire_time, null, null, null).ToString();
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog("格式化屏幕信息", ex);
            }
        }
        #endregion
        #endregion

        #region 注册并保存授权设备信息
        /// <summary>
        /// 注册授权设备
        /// </summary>
        internal int RegisterDevices(string[] deviceids)
        {
            // An empty array returns 0 with no request; a null array throws. UserInfo must hold an
            // access token.
            if (deviceids.Length == 0)
            {
                return 0;
            }
            var access_token = ViewData.UserInfo.access_token;
            var postjson = new DeviceRegisterRequestJson();
            postjson.devices = deviceids;
            var customData = new Dictionary<string, string>();
            customData.Add("PlaceHolder", "1");
            // The token is passed through customData as "Token " followed by the access token.
            customData.Add("TokenHeader", "Token " + access_token);
            CommonUrlAction.OnGACollect(GAEventKeys.Category.Account, GAEventKeys.Action.NotRegisterDevices, string.Empty);
            var stopWatch = new Stopwatch();
            stopWatch.Start();
            var registerResult = 
                HttpClientHelper.Post(AccountApi.DeviceRegisterApi, postjson, (DeviceRegisterResponseData responseData) =>
                    {
                        // On success the returned auth replaces the stored one and is written to
                        // the registry at once.
                        ViewData.UserInfo.auth = responseData.auth;
                        UpdateRegisterInfo();
                    }, customData, false);
            stopWatch.Stop();
            CommonUrlAction.OnGACollect(GAEventKeys.Category.Account, "RegisterDevicesElapsed", stopWatch.Elapsed.TotalMilliseconds.ToString());

            if (registerResult == 0)
            {
                CommonUrlAction.OnGACollect(GAEventKeys.Category.Account, "RegisterDevicesResult", GAEventKeys.Label.RegistedDevicesSuccess);
                SaveDevices(deviceids);
            }
            else
            {
                CommonUrlAction.OnGACollect(GAEventKeys.Category.Account, "RegisterDevicesResult", GAEventKeys.Label.RegistedDevicesFail);
                // A network error or NoDeviceOperate keeps the user logged in. Any other error
                // logs out in memory.
                if (registerResult == (int)EnumResultType.NetworkError)
                {
                    CommonUrlAction.OnGACollect(GAEventKeys.Category.Account, "RegisterDevicesError", "NetworkError");
                }
                else if (registerResult == (int)EnumResultType.NoDeviceOperate)
                {
                    CommonUrlAction.OnGACollect(GAEventKeys.Category.Account, "RegisterDevicesError", GAEventKeys.Label.RegistedSameDevices);
                }
                else
                {
                    ViewData.UserInfo = null;
                    if (registerResult == (int)EnumResultType.LogicUserTokenError
                        || registerResult == (int)EnumResultType.LogicUserTokenExpired)
                    {
                        RegEditHelper.DeleteRegistryData(RegEditHelper.ProductInfoPath, new List<string> { RegEditHelper.ReginfoKey }, string.Empty);
                        RunSingleStepMethod(EnumCommonRegisterOperateType.None, () => registerResult);
                        Application.Current?.Dispatcher?.Invoke(() =>
                        {
                            var message = ViewHelper.GetResource("AccountExceptionMessage");
                            DialogHelper.ShowSingtonDialog(new MessageBoxView(ViewHelper.GetResource("MessageTitle"), message, string.Empty), 422d, string.Empty, null);
                        });
                    }
                }
            }
            // Set on failure as well, so the view always sees the last result.
            ViewData.RegisterDeviceResult = registerResult;
            return registerResult;
        }
        #endregion

        #region 查询已授权设备
        /// <summary>
        /// 查询已授权设备
        /// </summary>
        /// <returns></returns>
        internal string[] QueryDevices()
        {
            // Reads only the registry list for the current uid; no request is made.
            return RegEditHelper.GetRegistryDevices(RegEditHelper.ProductInfoPath, NewRegisterCodeKey, true);
        }
        /// <summary>
        /// 从服务器查询已授权设备
        /// </summary>
        /// <returns></returns>
        private string[] QueryDevicesFromService()
        {
            var access_token = ViewData.UserInfo.access_token;
            // Stays empty unless the response callback runs and assigns it.
            string[] devices = new string[0];
            var customData = new Dictionary<string, string>();
            customData.Add("PlaceHolder", "1");
            customData.Add("TokenHeader", "Token " + access_token);
            var stopWatch = new Stopwatch();
            stopWatch.Start();
            HttpClientHelper.Get(AccountApi.DeviceQueryApi, null, (DeviceQueryRequestData responseData) =>
            {
                devices = responseData.devices;
            }, customData, false);
            stopWatch.Stop();
            return devices;
        }
        /// <summary>
        /// 从服务器查询已授权设备和本地信息综合处理
        /// </summary>
        /// <returns></returns>
        private bool SyncDevicesInfoRemoteAndLocal()
        {
            var remoteDevices = QueryDevicesFromService();
            var localDevices = RegEditHelper.GetRegistryDevices(RegEditHelper.ProductInfoPath, NewRegisterCodeKey, true);//本地查询
            // Example: remote {A,B} and local {B,C} add A and remove C. An empty remote list
            // removes every local entry. The method always returns true.
            var addSyncDevices = remoteDevices.Except(localDevices).ToArray();//远程比本地多出来的
            if (addSyncDevices.Count() > 0)
            {
                //添加缺少的本地设备记录
                SaveDevices(addSyncDevices);
            }
            var needDevices = localDevices.Except(remoteDevices).ToArray();//本地比远程多出来的
            foreach (var device in needDevices)
            {
                RegEditHelper.RemoveRegistryDevices(RegEditHelper.ProductInfoPath, NewRegisterCodeKey, device);
            }
            return true;
        }
        #endregion

        /// <summary>
        /// 兼容临时方案，清空权限
        /// </summary>
        private void CleanOldRegisterInfo()
        {
            // Removes the legacy "Reg" value and the RegAll value from the product path. It is
            // called only after an old code's upload succeeded.
            List<string> deleteNames = new List<string>();
            deleteNames.Add("Reg");
            deleteNames.Add(RegEditHelper.RegAll);
            RegEditHelper.DeleteRegistryData(RegEditHelper.ProductInfoPath, deleteNames, string.Empty);
        }

        #region GetSystemInfo 获取系统信息
        /// <summary>
        /// Joins the BIOS serial, "(x64)" or "(x86)", and the manufacturer with dots, for example
        /// "SN1.(x64).Maker". A null property formats as empty, and any WMI failure gives
        /// "[Unknown]".
        /// </summary>
        private string GetSystemInfo()
        {
            var equipment = string.Empty;
            try
            {
                object oSerialNumber =
                    (from o in new System.Management.ManagementObjectSearcher("SELECT * FROM Win32_BIOS").Get().Cast<System.Management.ManagementObject>() select o.GetPropertyValue("SerialNumber")).FirstOrDefault();
                object oManufacturer =
                    (from o in new System.Management.ManagementObjectSearcher("SELECT * FROM  Win32_ComputerSystem").Get().Cast<System.Management.ManagementObject>() select o.GetPropertyValue("Manufacturer")).FirstOrDefault();
                var is64BitOs = Environment.Is64BitOperatingSystem ? "(x64)" : "(x86)";
                equipment = string.Format("{0}.{1}.{2}", oSerialNumber, is64BitOs, oManufacturer);

            }
            catch
            {
                equipment = "[Unknown]";
            }
            return equipment;
        }
        #endregion
    }
}
