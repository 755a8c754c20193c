using System.Collections.Generic;

namespace IxdeNia.Models
{
    /// <summary>
    /// 已支付的订单信息
    /// </summary>
    public class OrderInformation
    {
        /// <summary> 订单号 </summary>
        public string CustomOid { get; set; }

        /// <summary> 支付平台：1 微信，其他为支付宝 </summary>
        public int PlatformType { get; set; }

        /// <summary> 手机号 </summary>
        public string Phone { get; set; }

        /// <summary> 邮箱 </summary>
        public string Email { get; set; }

        /// <summary> 订单商品 </summary>
        public List<ItemPro> Items { get; set; }
    }
}
