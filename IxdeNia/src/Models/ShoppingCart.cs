namespace IxdeNia.Models
{
    /// <summary>
    /// 下单返回的前置单（待支付）
    /// </summary>
    public class ShoppingCart
    {
        /// <summary> 待支付金额 </summary>
        public string Amount { get; set; }

        /// <summary> 商品名称 </summary>
        public string GoodsName { get; set; }

        /// <summary> 支付二维码图片（Base64，可带 data URI 前缀） </summary>
        public string Body { get; set; }

        /// <summary> 订单Token，用于查询支付结果 </summary>
        public string Token { get; set; }
    }
}
