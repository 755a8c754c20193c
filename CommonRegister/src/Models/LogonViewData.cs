/*
 * Holds logon state for a view: the logon response, account text, expiry and usage strings, a busy
 * flag and a device registration result code. Setters store the value and call
 * RaisePropertyChanged. Some setters also raise the computed properties tied to them. The UserInfo
 * setter raises IsRegisted, and each usage string setter raises its brush. Both brushes and
 * IsRegisted are computed from UserInfo on every read rather than stored.
 */
using System.Windows.Media;

namespace CommonRegister.Models
{
	class LogonViewData : ViewDataBase
	{
        HttpJsons.LogonResponseData _userInfo;
        string _account;
        string _ExpireTime;
        string _UsedPCInfo;
        string _UsedDeviceInfo;
        bool _isGettingAuth;
        int _registerDeviceResult;
		public HttpJsons.LogonResponseData UserInfo
        {
            get { return _userInfo; }
            set
            {
                _userInfo = value;
                RaisePropertyChanged(nameof(UserInfo));
                // IsRegisted has no field of its own and is computed from UserInfo, so its change
                // is raised along with UserInfo's.
                RaisePropertyChanged(nameof(IsRegisted));
            }
        }
        public string Account
        {
            get { return _account; }
            set
            {
                _account = value;
                RaisePropertyChanged(nameof(Account));
            }
        }

		public string ExpireTime
        {
            get { return _ExpireTime; }
            set
            {
                _ExpireTime = value;
                RaisePropertyChanged(nameof(ExpireTime));
            }
        }
        public string UsedPCInfo
        {
            get { return _UsedPCInfo; }
            set
            {
                _UsedPCInfo = value;
                RaisePropertyChanged(nameof(UsedPCInfo));
                // The brush reads UserInfo's auth counts, not this string, so raising it here only
                // prompts a re-read. Setting UserInfo alone does not raise either brush.
                RaisePropertyChanged(nameof(UsedpcInfoBrush));
            }
        }
        public string UsedDeviceInfo
        {
            get { return _UsedDeviceInfo; }
            set
            {
                _UsedDeviceInfo = value;
                RaisePropertyChanged(nameof(UsedDeviceInfo));
                RaisePropertyChanged(nameof(UsedDeviceInfoBrush));
            }
        }

        public Brush UsedpcInfoBrush
        {
            get
            {
                try
                {
                    // A total of -1 never gives the red brush. If UserInfo or auth is null, the
                    // lifted comparison yields false and the brush is black. For example, used 3
                    // of total 3 gives red, and used 2 of total 3 gives black.
                    if (UserInfo?.auth?.total_pcs != -1
                        && UserInfo?.auth?.used_pcs >= UserInfo?.auth?.total_pcs)
                    {
                        return new SolidColorBrush(Color.FromRgb(255, 47, 47));
                    }
                    return new SolidColorBrush(Colors.Black);
                }
                catch { return new SolidColorBrush(Colors.Black); }
            }
        }
        public Brush UsedDeviceInfoBrush
        {
            get
            {
                try
                {
                    // This is the same rule as UsedpcInfoBrush, applied to device counts. Total 5
                    // with used 5 returns the red brush, and total -1 returns black whatever is
                    // used.
                    if (UserInfo?.auth?.total_devices != -1
                        && UserInfo?.auth?.used_devices >= UserInfo?.auth?.total_devices)
                    {
                        return new SolidColorBrush(Color.FromRgb(255, 47, 47));
                    }
                    return new SolidColorBrush(Colors.Black);
                }
                catch { return new SolidColorBrush(Colors.Black); }
            }
        }

        public bool IsGettingAuth
        {
            get { return _isGettingAuth; }
            set
            {
                _isGettingAuth = value;
                RaisePropertyChanged(nameof(IsGettingAuth));
            }
        }

        public int RegisterDeviceResult
        {
            get { return _registerDeviceResult; }
            set
            {
                _registerDeviceResult = value;
                RaisePropertyChanged(nameof(RegisterDeviceResult));
            }
        }
        /// <summary>
        /// 显示登录数据的视图类型
        /// </summary>
        internal System.Type GetSelfViewType()
        {
            return typeof(Views.ViewControls.LogonView);
        }

        public bool IsRegisted
        {
            get
            {
                // Order matters: a null UserInfo returns false before the password check, and the
                // password check runs before the token check.
                var auth = UserInfo;
                if (auth == null) return false;
                // A Password accepted by IsOldVertifyCode counts as registered even with a blank
                // access_token. Otherwise a non-blank token is required.
                if (Helpers.CodeHelper.IsOldVertifyCode(auth.Password)) return true;
                if (string.IsNullOrWhiteSpace(auth.access_token)) return false;

                return true;
            }
        }
    }
}
