namespace IxdeNia.ViewModels
{
    /// <summary>
    /// 支付后自动激活的状态
    /// </summary>
    public enum ActivationType
    {
        /// <summary> 激活中 </summary>
        Loading = 0,
        /// <summary> 激活成功 </summary>
        Succes,
        /// <summary> 激活失败 </summary>
        Failed
    }
}
