/*
 * Places an order for a combo by building a parameter dictionary, sending it through
 * HttpHelperBase.GetBuyInformation to the "order/cart" address, and recording the outcome.
 * GetInstance wraps the private constructor, which calls InitServer at once, so all network work
 * happens while the object is being built. Results land in static fields (_serverStatusCode,
 * _massage, _shoppingCart) shared by every instance, plus the instance flag _isBuyComboSuccess,
 * and each call resets them first. When isflush is false and a previous parameter set exists, that
 * set is reused without its "_v" entry instead of being rebuilt.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using IxdeNia.Helpers.Context;
using IxdeNia.Models;

namespace IxdeNia.Services
{
    /// <summary>
    /// 购买服务
    /// </summary>
    public partial class BuyProductcComboServer
    {
        private readonly string address;
        private Dictionary<string, string> _paramenter;
        public bool _isBuyComboSuccess { get; set; }
        /// <summary>
        /// Static, so the latest call's status is visible to all callers; InitServer clears it to
        /// empty before each request.
        /// </summary>
        public static string _serverStatusCode { get; set; } = "";//请求状态
        public static string _massage { get; set; } = "";//获取错误信息
        /// <summary>
        /// Replaced by a fresh empty cart at the start of each InitServer, and filled only when the
        /// response reports success with non-empty data.
        /// </summary>
        public static ShoppingCart _shoppingCart = new ShoppingCart();

        /// <summary>
        /// 向服务器下单
        /// </summary>
        private BuyProductcComboServer(Combo combo, string phone, string verify, string discount, bool isflush)
        {
            address = "order/cart";
            _paramenter = new Dictionary<string, string>();
            InitServer(combo, phone, verify, discount, isflush);
        }

        /// <summary>
        /// 实例
        /// </summary>
        /// <param name="combo">套餐信息</param>
        /// <param name="phone">手机号</param>
        /// <param name="verify">验证码</param>
        /// <param name="discount">会员码</param>
        /// <returns>实例</returns>
        public static BuyProductcComboServer GetInstance(Combo combo, string phone, string verify = "", string discount = "",bool isflush=true)
        {
            return new BuyProductcComboServer(combo, phone, verify, discount,isflush);
        }

        /// <summary>
        /// 获取 数据
        /// </summary>
        /// <param name="combo"></param>
        private void InitServer(Combo combo, string phone, string verify = "", string discount = "",bool isflush=true)
        {
            // Shared results are reset first, so a failure or caught exception leaves empty status
            // and message rather than values from the previous order.
            _shoppingCart = new ShoppingCart();
            _serverStatusCode = "";
            _massage = "";
            _isBuyComboSuccess = false;
            try
            {
                var httphelper = new Helpers.Context.HttpHelperBase();
                //异常后还原参数 删除验证码就行
                if (AidedBase.OldParamenter.Count() > 1 && !isflush)
                {
                    if (AidedBase.LogProt != null)
                        AidedBase.LogProt.Info($"异常一样的请求就还原参数");
                    _paramenter = AidedBase.OldParamenter;
                    if (_paramenter.ContainsKey("_v"))
                        _paramenter.Remove("_v");
                }
                else
                {
                    if (AidedBase.LogProt != null)
                        AidedBase.LogProt.Info("正常开始请求");
                    //正常开始请求
                    _paramenter.Add("cart", combo.Cart.ToString());
                    _paramenter.Add("site_id", combo.SiteId.ToString());
                    // The combo id goes into the key itself, e.g. Id 12 gives key "pkg_id[12]"
                    // with quantity "1".
                    _paramenter.Add("pkg_id[" + combo.Id.ToString() + "]", "1");
                    _paramenter.Add("currency", combo.Currency);
                    _paramenter.Add("language", combo.Language);
                    _paramenter.Add("vendor", OnlineHelper.Vendor);

                    _paramenter.Add("html", "1");
                    _paramenter.Add("mobs", phone);

                    // Dictionary.Add throws on a duplicate key; on this path _paramenter is the
                    // fresh dictionary from the constructor, so each key is added once.
                    _paramenter.Add("_v", verify);

                    if (!string.IsNullOrEmpty(discount))
                    {
                        _paramenter.Add("ad_mem_num", discount);
                    }
                    // Channel fields are added only when the ini file yields a non-empty value;
                    // the vendor value fills both the account and type fields.
                    var channelId = IsAdvertisChannel();
                    if (!string.IsNullOrEmpty(channelId))
                    {
                        _paramenter.Add("thr_trm_id", channelId);
                        _paramenter.Add("thr_ord_acc_num", OnlineHelper.Vendor);
                        _paramenter.Add("thr_order_tp", OnlineHelper.Vendor);
                    }
                }

                // Saved before sending, so a later call with isflush false can reuse these
                // parameters.
                AidedBase.OldParamenter = _paramenter;
                string url = AidedBase.GetHttpUrlStitchCommon(address);
                string query = AidedBase.GetHttpPatamenter(_paramenter);
                string jsonresult = httphelper.GetBuyInformation(url, query);

                // An empty response and the literal "timeout" both set the network error code from
                // resources; only the timeout case also reports a failure reason.
                if (string.IsNullOrEmpty(jsonresult))
                {
                    _isBuyComboSuccess = false;
                    _massage = "Click_Buy_Failed";
                    _serverStatusCode = Resources.Language.Resource.PING_PRODUCT_COMBO_SERVER_NETWORK_ERRRER_CODE;
                }
                else if (jsonresult == "timeout")// 返回超时
                {
                    _isBuyComboSuccess = false;
                    _massage = "Click_Buy_Failed";
                    _serverStatusCode = Resources.Language.Resource.PING_PRODUCT_COMBO_SERVER_NETWORK_ERRRER_CODE;
                    Helpers.Context.GAHelpers.GAPaySubmitFailedReason("Click_Buy_StatusError");
                }
                else
                {
                    _serverStatusCode = AidedBase.ReadJsonObjectKey(jsonresult, "code");

                    // Success means the "code" key equals "30000"; an empty code is still a
                    // failure and is reported separately.
                    this._isBuyComboSuccess = _serverStatusCode == "30000";
                    if (string.IsNullOrEmpty(_serverStatusCode))
                        Helpers.Context.GAHelpers.GAPaySubmitFailedReason("Click_Buy_StatusError");
                    if (_isBuyComboSuccess)
                    {
                        string data = AidedBase.ReadJsonObjectKey(jsonresult, "data");

                        // Cart data is deserialized only when present; otherwise _shoppingCart
                        // stays the empty cart from the reset while _isBuyComboSuccess remains
                        // true.
                        if (data != "")
                        {
                            _shoppingCart = JsonConvert.DeserializeObject<ShoppingCart>(data);
                        }
                        else
                        {
                            AidedBase.LogProt?.Info("购买失败：" + _massage);
                        }
                    }
                    else
                    {
                        if (AidedBase.LogProt != null)
                            AidedBase.LogProt.Info("购买状态码：" + _serverStatusCode);
                        Helpers.Context.GAHelpers.GAPaySubmitFailedReason("Click_Buy_StatusError" + _serverStatusCode);
                        // A fixed prefix is stripped from the server message before it is kept for
                        // display.
                        _massage = AidedBase.ReadJsonObjectKey(jsonresult, "message").Replace("请求参数不能为空,", "");
                        AidedBase.LogProt?.Info("购买失败：" + _massage);
                    }
                }
            }
            catch (Exception exc)
            {
                // Exceptions are logged and swallowed; callers see whatever fields were set before
                // the throw.
                AidedBase.LogProt?.Error("异常：此异常初始化检查能购买支付控件不返回结果" , exc);
            }
        }

        /// <summary>
        /// 判断是否有推广渠道
        /// </summary>
        /// <returns>返回是否有guid</returns>
        private string IsAdvertisChannel()
        {
            // Returns the trimmed text between the last '=' and the last ';' of
            // conf\TSEmbeddedSurface.ini; e.g. content "id = abc;" gives start 4, length 4, "
            // abc", then "abc". A missing file, a missing ';' or any other exception yields an
            // empty string.
            string guid;
            try
            {
                string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"conf\TSEmbeddedSurface.ini");
                if (File.Exists(filePath))
                {
                    FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                    // Reads as UTF-8 with byte-order-mark detection enabled; the stream is closed
                    // explicitly after reading.
                    string content = new StreamReader(fileStream, Encoding.GetEncoding("utf-8"), true).ReadToEnd();
                    fileStream.Close();

                    guid = content.Substring(content.LastIndexOf("=") + 1, content.LastIndexOf(";") - content.LastIndexOf("=") - 1).Trim();
                }
                else
                {
                    guid = string.Empty;
                }
            }
            catch (Exception exc)
            {
                AidedBase.LogProt?.Error("异常: 判断是否有推广渠道异常", exc);
                guid = string.Empty;
            }
            return guid;
        }
    }
}
