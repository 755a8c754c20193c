/*
 * Asks the server to send a verification code to one phone number and records how the request
 * went. GetInstance is the only way to create an instance, and the private constructor runs the
 * whole request synchronously through InitServer, so the result is ready when GetInstance returns.
 * The message and status code are static, so each new request overwrites what the previous
 * instance reported. They should be read straight after the call. An exception is logged and not
 * rethrown.
 */
using System;
using System.Collections.Generic;
using IxdeNia.Helpers.Context;

namespace IxdeNia.Services
{
    public partial class PhoneVerifyCodeServer
    {
        private readonly string address;
        private Dictionary<string, string> _paramenter;
        public bool _getVerifyCodeSuccess { get; set; }
        /// <summary>
        /// Static, so it is shared by every instance and cleared at the start of each InitServer
        /// run.
        /// </summary>
        public static string _serverStatusCode { get; set; } = "";
        public static string _massage { get; set; } = "";

        /// <summary>
        /// 向服务器请求发送验证码
        /// </summary>
        private PhoneVerifyCodeServer(string phone)
        {
            address = "sms/code";
            _paramenter = new Dictionary<string, string>();
            InitServer(phone);
        }

        public static PhoneVerifyCodeServer GetInstance(string phone)
        {
            return new PhoneVerifyCodeServer(phone);
        }

        private void InitServer(string phone)
        {
            string json = null;
            string statusCode = null;
            // Reset first, so a request that fails or throws before the reply is parsed does not
            // leave values from an earlier instance.
            _getVerifyCodeSuccess = false;
            _serverStatusCode = "";

            _massage = "";

            try
            {
                AidedBase.LogProt?.Info("PhoneVerifyCodeServer InitServer");

                // The key comes from nameof, so it is the literal parameter name "phone".
                // InitServer runs once per instance, so this Add always meets an empty dictionary.
                _paramenter.Add(nameof(phone), phone);
                var url = AidedBase.GetHttpUrlStitchCommon(this.address);
                var httpPatamenter = AidedBase.GetHttpPatamenter(_paramenter);

                var httpHelperBase = new HttpHelperBase();
                json = httpHelperBase.GetVerifyCode(url, httpPatamenter);

                // The helper returns "error" for a failed request. This is told apart from an
                // empty reply below. Both set the same status code, but only this path records a
                // failure reason.
                if (json == "error")
                {
                    _getVerifyCodeSuccess = false;
                    _massage = "Request failed";
                    _serverStatusCode = "b5-Ab";
                    GAHelpers.GAReasonOfGetVerifCodeFailed("requestError");
                    return;
                }

                if (string.IsNullOrEmpty(json))
                {
                    _getVerifyCodeSuccess = false;
                    _massage = "b53Ab";
                    _serverStatusCode = "b5-Ab";
                    return;
                }

                statusCode = AidedBase.ReadJsonObjectKey(json, "b5Ab");
                _serverStatusCode = statusCode;
                // Success holds only when the status read from the reply equals the shared success
                // constant. An empty or missing status counts as failure.
                _getVerifyCodeSuccess = statusCode == CommonConstBase.ServerStatus_Success;
                if (string.IsNullOrEmpty(statusCode))
                {
                    GAHelpers.GAReasonOfGetVerifCodeFailed("statusCodeIsEmpty");
                }

                AidedBase.LogProt?.Info("PhoneVerifyCodeServer statusCode:" + statusCode);

                // The result text becomes the message, with every backslash removed.
                _massage = AidedBase.ReadJsonObjectKey(json, "result").Replace("\\", "");

                if (_getVerifyCodeSuccess == false)
                {
                    GAHelpers.GAReasonOfGetVerifCodeFailed("GetServiceFailed:" + statusCode);
                    AidedBase.LogProt?.Info("PhoneVerifyCodeServer" + _massage);
                }
            }
            catch (Exception ex)
            {
                AidedBase.LogProt?.Error("PhoneVerifyCodeServer m\u00e9todo InitServer 未处理的异常(非http错误)", ex);
            }
        }
    }
}
