/*
 * Holds the registration details a view displays: the account, version and expiry text, the device
 * and computer limit and used text, and the flags that choose which of these parts appear. Each
 * settable property stores its value in a backing field and then passes its own name to
 * RaisePropertyChanged from BindBase. No property reads another, so they can be set in any order.
 * The device-info flag is the one exception to this pattern: it is computed from a shared setting
 * rather than stored here.
 */
using TS.MvvmLight;
using CommonRegister.Enums;
using CommonRegister.Models;

using CommonRegister.Helpers;

namespace CommonRegister.ViewModels
{
    /// <summary>
    /// Notification fires on every assignment, even when the new value equals the old one, because
    /// no setter compares values before raising.
    /// </summary>
    public class RegisterInfoModel : BindBase
    {
        #region 属性变量

        #region 注册账户

        /// <summary>
        /// Stored exactly as given; nothing here checks its format or emptiness.
        /// </summary>
        private string _registerEmail;

        public string RegisterEmail
        {
            get { return _registerEmail; }
            set
            {
                _registerEmail = value;
                RaisePropertyChanged("RegisterEmail");
            }
        }

        #endregion

        #region 注册版本

        private string _registerVersion;

        public string RegisterVersion
        {
            get { return _registerVersion; }
            set
            {
                _registerVersion = value;
                RaisePropertyChanged("RegisterVersion");
            }
        }

        #endregion

        #region 注册截至日期

        /// <summary>
        /// The expiry date is held as text, so the caller formats it before assigning it, and no
        /// date parsing or comparison happens in this class.
        /// </summary>
        private string _registerExpDate;

        public string RegisterExpDate
        {
            get { return _registerExpDate; }
            set
            {
                _registerExpDate = value;
                RaisePropertyChanged("RegisterExpDate");
            }
        }

        #endregion

        #region 注册设备信息

        /// <summary>
        /// Read-only and read again on every get from ResourceDictionaryHelper.IsShowDeviceLimit;
        /// no notification is raised for it, so this class never signals a change of that setting
        /// to bindings.
        /// </summary>
        public bool IsRegisterDeviceInfoVisible
        {
            get { return ResourceDictionaryHelper.IsShowDeviceLimit; }
        }

        #endregion

        #region 注册计算机信息显示

        private bool _isRegisterPCInfoVisible;

        public bool IsRegisterPCInfoVisible
        {
            get { return _isRegisterPCInfoVisible; }
            set
            {
                _isRegisterPCInfoVisible = value;
                RaisePropertyChanged("IsRegisterPCInfoVisible");
            }
        }

        #endregion

        #region 注册设备显示不限制

        /// <summary>
        /// Set independently of RegisterDeviceLimitInfo; nothing here keeps the unlimited flag and
        /// the limit text consistent, so the caller must set both together.
        /// </summary>
        private bool _isRegisterDeviceUnlimitedVisible;

        public bool IsRegisterDeviceUnlimitedVisible
        {
            get { return _isRegisterDeviceUnlimitedVisible; }
            set
            {
                _isRegisterDeviceUnlimitedVisible = value;
                RaisePropertyChanged("IsRegisterDeviceUnlimitedVisible");
            }
        }

        #endregion

        #region 注册计算机显示不限制

        private bool _isRegisterPCUnlimitedVisible;

        public bool IsRegisterPCUnlimitedVisible
        {
            get { return _isRegisterPCUnlimitedVisible; }
            set
            {
                _isRegisterPCUnlimitedVisible = value;
                RaisePropertyChanged("IsRegisterPCUnlimitedVisible");
            }
        }

        #endregion

        #region 注册设备限制信息

        /// <summary>
        /// Limit and used values are strings, so any counts are formatted by the caller, and
        /// setting one does not refresh the other.
        /// </summary>
        private string _registerDeviceLimitInfo;

        public string RegisterDeviceLimitInfo
        {
            get { return _registerDeviceLimitInfo; }
            set
            {
                _registerDeviceLimitInfo = value;
                RaisePropertyChanged("RegisterDeviceLimitInfo");
            }
        }

        #endregion

        #region 注册设备已使用信息

        private string _registerDeviceUsedInfo;

        public string RegisterDeviceUsedInfo
        {
            get { return _registerDeviceUsedInfo; }
            set
            {
                _registerDeviceUsedInfo = value;
                RaisePropertyChanged("RegisterDeviceUsedInfo");
            }
        }

        #endregion

        #region 注册计算机限制信息

        /// <summary>
        /// Same pattern as the device pair: computer limit and used text are set separately from
        /// IsRegisterPCUnlimitedVisible and IsRegisterPCInfoVisible.
        /// </summary>
        private string _registerPCLimitInfo;

        public string RegisterPCLimitInfo
        {
            get { return _registerPCLimitInfo; }
            set
            {
                _registerPCLimitInfo = value;
                RaisePropertyChanged("RegisterPCLimitInfo");
            }
        }

        #endregion

        #region 注册计算机已使用信息

        private string _registerPCUsedInfo;

        public string RegisterPCUsedInfo
        {
            get { return _registerPCUsedInfo; }
            set
            {
                _registerPCUsedInfo = value;
                RaisePropertyChanged("RegisterPCUsedInfo");
            }
        }

        #endregion

        #endregion
    }
}
