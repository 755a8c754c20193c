namespace IxdeNia.Models
{
    /// <summary>
    /// 订单中的一项商品
    /// </summary>
    public class ItemPro
    {
        /// <summary> 商品名称 </summary>
        public string GoodsName { get; set; }

        /// <summary> 数量 </summary>
        public int Quantity { get; set; }

        /// <summary> 注册码 </summary>
        public string RegCode { get; set; }

        /// <summary> 币种 </summary>
        public string Currency { get; set; }

        /// <summary> 金额 </summary>
        public decimal Amount { get; set; }
    }
}
