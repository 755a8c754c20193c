namespace IxdeNia.Models
{
    /// <summary>
    /// 支付方式
    /// </summary>
    public class PaymentMethod
    {
        /// <summary> 1 微信，2 支付宝 </summary>
        public int Type { get; set; }
    }
}
