/*
 * Sends JSON requests to the account service and unwraps the ResponseDataBase envelope. Post, Get
 * and GetInfo only build the request and choose the Authorization header. Send makes the blocking
 * call, logs problems and reduces the outcome to one int, calling onData only when the service's
 * Code is 0. Exceptions never escape: any transport or parse failure becomes NetworkError.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using CommonRegister.Enums;
using CommonRegister.Helpers;
using CommonRegister.Models.HttpJsons;
using Newtonsoft.Json;

namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 账户服务的同步请求：JSON 进出，回复为 ResponseDataBase；成功返回 0，否则返回服务的 Code 或 NetworkError
    /// </summary>
    internal static class HttpClientHelper
    {
        /// <summary>
        /// One HttpClient is shared by all calls for the life of the process; a request running
        /// longer than 20 seconds fails and is reported as NetworkError.
        /// </summary>
        private static readonly HttpClient _client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };

        /// <summary>
        /// POST 请求
        /// </summary>
        /// <param name="customData">TokenHeader 项作为 Authorization 头，其余项不发送</param>
        /// <param name="isAnonymous">登录前的请求（不带 Token）</param>
        internal static int Post<TReq, TResp>(string api, TReq body, Action<TResp> onData, Dictionary<string, string> customData, bool isAnonymous)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, GetUrl(api))
            {
                Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
            };
            return Send(request, GetTokenHeader(customData), onData);
        }

        /// <summary>
        /// GET 请求（没有调用者传查询参数）
        /// </summary>
        internal static int Get<TResp>(string api, object query, Action<TResp> onData, Dictionary<string, string> customData, bool isAnonymous)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, GetUrl(api)), GetTokenHeader(customData), onData);
        }

        /// <summary>
        /// 带登录 Token 的 GET 请求；服务拒绝时 onData 收到 null（调用者据此清空数据或退出登录），网络异常时不回调
        /// </summary>
        internal static int GetInfo<TResp>(string token, string api, object query, Action<TResp> onData)
        {
            var code = Send(new HttpRequestMessage(HttpMethod.Get, GetUrl(api)), "Token " + token, onData);
            // Only a rejection by the service (a nonzero Code other than NetworkError) calls
            // onData with default, which is null for reference types. On success Send has already
            // called onData, and a network failure calls nothing.
            if (code != 0 && code != (int)EnumResultType.NetworkError)
            {
                onData?.Invoke(default(TResp));
            }
            return code;
        }

        private static string GetUrl(string api)
        {
            var domain = NewRegisterBuyHelper.AccountDomain.TrimEnd('/');
            if (!domain.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !domain.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                domain = "https://" + domain;
            }
            return domain + api;
        }

        private static string GetTokenHeader(Dictionary<string, string> customData)
        {
            if (customData != null && customData.TryGetValue("TokenHeader", out var header))
            {
                return header;
            }
            return null;
        }

        private static int Send<TResp>(HttpRequestMessage request, string authorization, Action<TResp> onData)
        {
            ResponseDataBase<TResp> reply;
            try
            {
                if (authorization != null)
                {
                    // TryAddWithoutValidation keeps the header text exactly as given, such as the
                    // "Token ..." form, without HttpClient's header parsing.
                    request.Headers.TryAddWithoutValidation("Authorization", authorization);
                }
                // .Result blocks the calling thread until the response and body arrive; the HTTP
                // status is not checked here, only the Code in the parsed body.
                var response = _client.SendAsync(request).Result;
                var text = response.Content.ReadAsStringAsync().Result;
                reply = JsonConvert.DeserializeObject<ResponseDataBase<TResp>>(text);
                // An empty body or a body of "null" deserializes to null; throwing here sends it
                // through the same log-and-NetworkError path as transport errors.
                if (reply == null)
                {
                    throw new HttpRequestException($"{(int)response.StatusCode} {request.RequestUri}");
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog("请求账户服务失败:" + request.RequestUri, ex);
                return (int)EnumResultType.NetworkError;
            }
            // Service errors are logged with Code and Msg and returned unchanged; onData is not
            // called for them.
            if (reply.Code != 0)
            {
                LogHelper.WriteLog($"账户服务返回：{reply.Code} {reply.Msg}");
                return reply.Code;
            }
            onData?.Invoke(reply.Data);
            return 0;
        }
    }
}
