/*
 * Queries the order-detail endpoint with a token and reports the outcome through the instance's
 * StatusCode and the static OrderInformation. GetInstance is the only way to construct this class,
 * and construction runs the whole request synchronously, so the returned object already holds the
 * result. Because OrderInformation is static, each query clears it, and the most recent query's
 * result replaces any earlier one.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using IxdeNia.Models;
using IxdeNia.Helpers.Context;

namespace IxdeNia.Services
{

    public partial class PayYesOrderDetailSever
    {
        /// <summary>
        /// Relative path that AidedBase.GetHttpUrlStitchCommon turns into the full request URL.
        /// </summary>
        private readonly string _address; //网站域名 
        public string StatusCode { get; set; }

        /// <summary>
        /// 订单信息
        /// </summary>
        public static OrderInformation OrderInformation { get; set; }

        /// <summary>
        /// 向服务器查询订单支付结果
        /// </summary>
        private PayYesOrderDetailSever(string token)
        {
            _address = "order/detail";
            InitServer(token);
        }

        public static PayYesOrderDetailSever GetInstance(string token)
        {
           
            return new PayYesOrderDetailSever(token);
        }

        private void InitServer(string token)
        {
            // Resetting first means any early return or exception leaves OrderInformation null
            // instead of holding a previous order.
            OrderInformation = null;
            StatusCode = "00000";
            try
            {
                var parameters = new Dictionary<string, string>();
                var client = new HttpHelperBase();
                parameters.Add("TOKEN", token);
                //获取请求链接
                var url = AidedBase.GetHttpUrlStitchCommon(_address);
                var parm = AidedBase.GetHttpPatamenter(parameters);
                var data = client.GetPayYesOrderDetail(url, token, parm);
                if (string.IsNullOrEmpty(data))
                {
                    // An empty response is reported with the AidedBase.OrderDetailPay code instead
                    // of a server status.
                    StatusCode = AidedBase.OrderDetailPay;
                    return;
                }
                StatusCode = AidedBase.ReadJsonObjectKey(data, "StatusCode");
                if (StatusCode != "200")
                {
                    AidedBase.LogProt?.Info($"StatusCode{StatusCode}");
                    GAHelpers.GAPayFailedReason("谷歌支付查询详情，StatusCode:" + StatusCode);
                    return;
                }
                var value = AidedBase.ReadJsonObjectKey(data, "Value");
                // An empty Value and an empty JSON array both mean there is no order, so
                // OrderInformation stays null.
                if (value!="" && value!="[]")
                    OrderInformation = JsonConvert.DeserializeObject<OrderInformation>(value);                                                             
                else
                    OrderInformation = null;
            }
            catch (Exception e)
            {
                // StatusCode keeps whatever was last assigned: for example "00000" if the request
                // threw, or "200" if deserialization failed.
                GAHelpers.GAPayFailedReason("谷歌支付查询详情，失败。");
                AidedBase.LogProt?.Info($"{e.Message}");

            }

        }
    }
}
