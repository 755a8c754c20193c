namespace IxdeNia.ViewModels
{
    /// <summary>
    /// 购买窗口上显示的提示（遮罩）类型
    /// </summary>
    public enum ToastType
    {
        /// <summary> 无提示 </summary>
        None = 0,
        /// <summary> 商品加载中 </summary>
        Loading,
        /// <summary> 加载失败，显示刷新按钮 </summary>
        Refresh,
        /// <summary> 网络安全错误，提示去网站购买 </summary>
        Networkerror,
        /// <summary> 查询订单时网络错误 </summary>
        InternetError,
        /// <summary> 二维码已过期 </summary>
        PayDelayFeedBack,
        /// <summary> 订单失败 </summary>
        OrderFailedFeedBack,
        /// <summary> 重试激活失败 </summary>
        Activation
    }
}
