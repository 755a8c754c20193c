using System.Collections.Generic;

namespace IxdeNia.Models
{
    /// <summary>
    /// 套餐：商品接口返回的一个可购买的商品
    /// </summary>
    public class Combo
    {
        /// <summary> 套餐Id，下单时作为 pkg_id[Id] 发送 </summary>
        public int Id { get; set; }

        /// <summary> 购物车类型 </summary>
        public string Cart { get; set; }

        /// <summary> 站点Id </summary>
        public string SiteId { get; set; }

        /// <summary> 币种 </summary>
        public string Currency { get; set; }

        /// <summary> 语言 </summary>
        public string Language { get; set; }

        /// <summary> 1 为推荐套餐，打开时默认选中 </summary>
        public int Recommend { get; set; }

        /// <summary> 是否支持续费 </summary>
        public string IsSupportRenewal { get; set; }

        /// <summary> 可用的支付方式 </summary>
        public List<PaymentMethod> PaymentMethods { get; set; } = new List<PaymentMethod>();

        /// <summary> 套餐名称 </summary>
        public string Title { get; set; }

        /// <summary> 价格 </summary>
        public string Price { get; set; }

        /// <summary> 划线价格 </summary>
        public string OldPrice { get; set; }

        /// <summary> 月均价格 </summary>
        public string MonthlyPrice { get; set; }

        /// <summary> 价签（推荐标识文字） </summary>
        public string PriceLabel { get; set; }

        /// <summary> 授权文字 </summary>
        public string LicenseText { get; set; }

        /// <summary> 界面上是否选中 </summary>
        public bool IsChecked { get; set; }
    }
}
