/*
 * Holds the string constants used by the price and order window code: keys for its messages, the
 * status codes a purchase reply carries, and fixed GA and log text. The status codes are strings
 * and are compared as text, so "401" and "30401" are different codes. Each five-digit code is 30
 * followed by the three digits in its constant's name; for example,
 * PING_PRODUCT_COMBO_PAY_PHONE_ERRRER_CODE_401 holds "30401".
 */
namespace IxdeNia.Resources.Language
{
    /// <summary>
    /// 价格与下单窗口用到的文字资源键、服务状态码和 GA/日志文字。
    /// 文字资源键在 TSPurchaseRes/TextLanguage/IxdeNiaChineseLanguage.xaml 中定义。
    /// </summary>
    internal static class Resource
    {
        #region 文字资源键
        /// <summary>
        /// Each key's value is its constant's name letter for letter, including spellings such as
        /// ERRER and ERRRER. A key can therefore only be renamed together with the matching key in
        /// the language resource.
        /// </summary>
        internal const string PING_PRODUCT_COMBO_PAY_PHONE_ERROR_MES = "PING_PRODUCT_COMBO_PAY_PHONE_ERROR_MES";
        internal const string PING_PRODUCT_COMBO_PAY_ERRER_MES = "PING_PRODUCT_COMBO_PAY_ERRER_MES";
        internal const string PING_PRODUCT_COMBO_PAY_DISCOUNTCODE_ERRER_MES = "PING_PRODUCT_COMBO_PAY_DISCOUNTCODE_ERRER_MES";
        internal const string PING_PRODUCT_COMBO_PAY_VERIFY_EMPTY_MES = "PING_PRODUCT_COMBO_PAY_VERIFY_EMPTY_MES";
        internal const string PING_PRODUCT_COMBO_PAY_VERIFY_ERROR_MES = "PING_PRODUCT_COMBO_PAY_VERIFY_ERROR_MES";
        internal const string PING_PRODUCT_COMBO_401_HINTS = "PING_PRODUCT_COMBO_401_HINTS";
        internal const string PING_PRODUCT_COMBO_PAY_PHONE_ERRRER_200_MES = "PING_PRODUCT_COMBO_PAY_PHONE_ERRRER_200_MES";
        internal const string PING_PRODUCT_COMBO_PAY_PHONE_ERRRER_500_MES = "PING_PRODUCT_COMBO_PAY_PHONE_ERRRER_500_MES";
        internal const string PING_GA_NIL_ERROR = "PING_GA_NIL_ERROR";
        internal const string PING_PRODUCT_COMBO_PAY_YOU_NOT_TOUCH_GET_VERIFY_CODE = "PING_PRODUCT_COMBO_PAY_YOU_NOT_TOUCH_GET_VERIFY_CODE";
        /// <summary> 文字资源键，同时作为 GA 标签 </summary>
        internal const string PING_GA_NETWORK_ERROR = "PING_GA_NETWORK_ERROR";
        #endregion

        #region 服务状态码
        /// <summary> 下单返回为空（网络错误），与 BuyProductcComboServer 空返回时的状态一致 </summary>
        internal const string PING_PRODUCT_COMBO_SERVER_NETWORK_ERRRER_CODE = "false";
        /// <summary> 缺少必需的参数 </summary>
        internal const string PING_PRODUCT_COMBO_SERVER_500MISSING = "500";
        /// <summary> 参数无效 </summary>
        internal const string PING_PRODUCT_COMBO_SERVER_400MISSING = "400";
        /// <summary> 验证码已失效 </summary>
        internal const string PING_PRODUCT_COMBO_SERVER_401INVALID = "401";
        /// <summary> 手机号不可用 </summary>
        internal const string PING_PRODUCT_COMBO_PAY_PHONE_ERRRER_CODE_200 = "30200";
        /// <summary> 验证码错误 </summary>
        internal const string PING_PRODUCT_COMBO_PAY_PHONE_ERRRER_CODE_400 = "30400";
        /// <summary> 请求未被受理 </summary>
        internal const string PING_PRODUCT_COMBO_PAY_PHONE_ERRRER_CODE_401 = "30401";
        /// <summary> 服务器错误 </summary>
        internal const string PING_PRODUCT_COMBO_PAY_PHONE_ERRRER_CODE_500 = "30500";
        #endregion

        #region GA 与日志文字
        /// <summary>
        /// Unlike the keys above, these values are the Chinese text itself and are not looked up in
        /// a language resource.
        /// </summary>
        internal const string PING_GA_VIEW_WHERE_PURCHASE_WIN = "价格与下单页面";
        internal const string EXCEPTION_SWATCH_ORDER_LOCATION_UNDERLINE = "套餐分页初始化异常";
        #endregion
    }
}
