namespace IxdeNia.Helpers.Context
{
    /// <summary>
    /// 在线购买渠道信息
    /// </summary>
    internal static class OnlineHelper
    {
        /// <summary>
        /// 销售渠道（vendor），下单时作为 vendor 以及推广渠道的 thr_ord_acc_num、thr_order_tp 发送
        /// </summary>
        internal static string Vendor { get; } = "IxdeNia";
    }
}
