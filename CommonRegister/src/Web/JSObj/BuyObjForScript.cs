using System;
using System.Runtime.InteropServices;

namespace CommonRegister.Web.JSObj
{
    /// <summary>
    /// 购买页脚本调用的对象（window.external）
    /// </summary>
    [ComVisible(true)]
    public class BuyObjForScript
    {
        /// <summary>
        /// 收到订单信息（OrderInfoJson 的 JSON）
        /// </summary>
        public Action<string> ActionGetOrderInfo { get; set; }

        /// <summary>
        /// 打开协议网址
        /// </summary>
        public Action<string> ActionGetAgreementUrl { get; set; }

        /// <summary>
        /// 页面下单完成后传入订单信息
        /// </summary>
        public void GetOrderInfo(string orderJson)
        {
            ActionGetOrderInfo?.Invoke(orderJson);
        }

        /// <summary>
        /// 页面请求打开协议
        /// </summary>
        public void OpenAgreement(string url)
        {
            ActionGetAgreementUrl?.Invoke(url);
        }
    }
}
