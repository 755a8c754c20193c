namespace CommonRegister.Helpers
{
    /// <summary>
    /// 点击购买的位置
    /// </summary>
    public enum EnumBuyType
    {
        /// <summary>登录界面</summary>
        Logon,
        /// <summary>内嵌购买页</summary>
        WebBrowser,
        /// <summary>账户中心</summary>
        AccountCenter,
    }
}
