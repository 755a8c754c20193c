namespace CommonRegister.Enums
{
    /// <summary>
    /// 操作结果码：0 为成功；其余为账户服务返回的 Code，或本地的错误码
    /// </summary>
    public enum EnumResultType
    {
        /// <summary>成功</summary>
        Success = 0,
        /// <summary>登录成功（与 Success 同值）</summary>
        LogonSuccess = 0,

        /// <summary>网络异常（本地传输失败）</summary>
        NetworkError = 100001,
        /// <summary>本地授权已过期</summary>
        LocalAuthExpired = 100002,

        /// <summary>账号（序列号）格式错误</summary>
        EmailError = 100101,
        /// <summary>输入的账号格式不合法（与 EmailError 同值，界面标出账号框）</summary>
        InputEmailIllegal = EmailError,
        /// <summary>注册码错误</summary>
        VertifyCodeError = 100102,
        /// <summary>输入的注册码格式不合法（与 VertifyCodeError 同值，界面标出注册码框）</summary>
        InputVertifyCodeIllegal = VertifyCodeError,
        /// <summary>注册码请求失败</summary>
        LogicCodeRequestError = 100103,

        /// <summary>验证失败</summary>
        VertifyFailed = 100201,
        /// <summary>黑名单</summary>
        BlackList = 100202,
        /// <summary>账户黑名单</summary>
        AccountBlackList = 100203,
        /// <summary>授权已过期</summary>
        Expired = 100204,
        /// <summary>电脑数量已达上限</summary>
        PCLimited = 100205,
        /// <summary>破解</summary>
        Cracked = 100206,

        /// <summary>Token 无效</summary>
        LogicUserTokenError = 100301,
        /// <summary>Token 已过期</summary>
        LogicUserTokenExpired = 100302,
        /// <summary>没有需要操作的设备</summary>
        NoDeviceOperate = 100401,

        /// <summary>操作被停止</summary>
        Stopped = 200001,
        /// <summary>操作内部异常</summary>
        InnerException = 200003,
        /// <summary>操作被订阅者拒绝</summary>
        Refused = 200005,
        /// <summary>设备ID错误</summary>
        DeviceIdError = 200006,
        /// <summary>设备数量已达上限</summary>
        DeviceMaxLimit = 200016,
    }
}
