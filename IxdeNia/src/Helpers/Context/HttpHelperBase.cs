/*
 * Blocking HTTP GET helpers fetch a verification code, product data, pre-order data and order
 * details as strings, and fire off a count request. Every method builds and disposes its own
 * HttpClient, appends the optional parameters text to the URL and blocks on SendAsync. Any failure
 * (non-success status, timeout or exception) becomes string.Empty, so callers cannot tell an error
 * from an empty body. Exceptions are logged through AidedBase.LogProt when it is set. Some methods
 * also report the HResult through GAHelpers.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace IxdeNia.Helpers.Context
{
    /// <summary>
    /// Holds no instance state, so one instance can serve several threads. The shared TLS settings
    /// come from the static constructor.
    /// </summary>
    public class HttpHelperBase
    {
        /// <summary>
        /// Runs once, before the first use of the type. The settings it writes to
        /// ServicePointManager are process-wide, so they also affect HTTP calls made elsewhere in
        /// the process.
        /// </summary>
        static HttpHelperBase()
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            // Every server certificate in the process is now judged by CheckValidationResult.
            ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
        }

        /// <summary>
        /// Accepts a certificate only when there are no policy errors. A name mismatch or chain
        /// error rejects it, and the request then fails with an exception that the methods below
        /// catch.
        /// </summary>
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None;
        }
        /// <summary>
        /// 通过Client获取验证码
        /// </summary>
        public string GetVerifyCode(string url, string parameters = "")
        {
            try
            {
                using (var client = new HttpClient())
                {
                    client.DefaultRequestHeaders.Add("User-Agent", "TSClient");
                    // Parameters are appended verbatim, so the caller supplies the separators:
                    // "…/code" plus "?id=5" gives "…/code?id=5".
                    if (!string.IsNullOrEmpty(parameters)) url += parameters;

                    using (var request = new HttpRequestMessage(System.Net.Http.HttpMethod.Get, url))
                    {
                        // ResponseContentRead makes the task complete only after the whole body is
                        // buffered, so the later ReadAsStringAsync().Result only decodes what is
                        // already in memory.
                        var task = client.SendAsync(request, HttpCompletionOption.ResponseContentRead);
                        // Waits at most 15 s; HttpClient's own 100 s default timeout is left
                        // unchanged. On timeout the method returns without cancelling the request
                        // here.
                        if (task.Wait(15000))
                        {
                            var response = task.Result;
                            if (response.IsSuccessStatusCode)
                            {
                                return response.Content.ReadAsStringAsync()?.Result;
                            }
                            return string.Empty;
                        }
                        else
                        {
                            if (AidedBase.LogProt != null) AidedBase.LogProt.Info("Wait task timeout.");
                            return string.Empty;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown by Wait or Result arrive wrapped in AggregateException, so
                // this HResult belongs to the wrapper. One specific value is logged at Info
                // without the exception; any other is logged as Error with it.
                if (ex.HResult != -2146233088)
                {
                    AidedBase.LogProt?.Error("Exception.Message:" + ex.Message + "  Exception.HResult:" + ex.HResult, ex);
                }
                else
                {
                    AidedBase.LogProt?.Info(string.Format("Exception.Message:{0} Exception.HResult:{1}", ex.Message, ex.HResult));
                }
                // Reports the failure, with its HResult, through GAHelpers, whichever log level
                // was used above.
                GAHelpers.GAReasonOfGetVerifCodeFailed("获取验证码时发生异常， HResult：" + ex.HResult);
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取商品信息
        /// </summary>
        public string GetProduct(string url, string parameters = "")
        {
            try
            {
                if (!string.IsNullOrEmpty(parameters))
                {
                    url = url + parameters;
                }
                using (HttpClient client = new HttpClient())
                {
                    // This method has no bounded Wait, so this 15 s client timeout is the only
                    // limit. When it expires, the exception goes to the catch block.
                    client.Timeout = new TimeSpan(0, 0, 15);
                    client.DefaultRequestHeaders.Add("User-Agent", "TSClient");
                    using (var request = new HttpRequestMessage(System.Net.Http.HttpMethod.Get, url))
                    {
                        var task = client.SendAsync(request, HttpCompletionOption.ResponseContentRead);
                        task.Wait();
                        #region                 
                        // A 429 answer without a Retry-After header falls through to the success
                        // check below and returns empty.
                        if (task.Result.StatusCode == (HttpStatusCode)429)
                        {
                            AidedBase.LogProt?.Info("on 429");
                            // 检查是否有 Retry-After 头
                            if (task.Result.Headers.Contains("Retry-After"))
                            {
                                // int.Parse expects the header in its delta-seconds form; any
                                // other form throws into the outer catch. For example, "3" blocks
                                // the calling thread for 3000 ms.
                                int retryAfter = int.Parse(task.Result.Headers.RetryAfter.ToString());
                                try
                                {
                                    //强制阻塞线程
                                    System.Threading.Thread.Sleep(retryAfter * 1000);
                                }
                                catch
                                {
                                    AidedBase.LogProt?.Info("Retry-After:" + retryAfter);
                                }
                                AidedBase.LogProt?.Info($"Retry-After : {retryAfter}");
                                // The request is not retried after the pause; the caller gets an
                                // empty string and must call again itself.
                                return string.Empty;
                            }
                        }
                        #endregion

                        if (task.Result.IsSuccessStatusCode)
                            return task.Result.Content.ReadAsStringAsync()?.Result;
                        else
                        {
                            return string.Empty;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the same way as GetVerifyCode but reports nothing through GAHelpers.
                if (ex.HResult == -2146233088)
                    AidedBase.LogProt?.Info("Exception.Message : " + ex.Message + "  Exception.HResult:" + ex.HResult);
                else
                {
                    AidedBase.LogProt?.Error($"Exception.Message:{ex.Message} Exception.HResult:{ex.HResult}", ex);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取前置单
        /// </summary>
        public string GetBuyInformation(string url, string parameters = "")
        {
            try
            {
                using (var client = new HttpClient())
                {
                    // The encoding header is sent as given. Nothing in this method sets up
                    // decompression of the response.
                    client.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate, br");
                    client.DefaultRequestHeaders.Add("User-Agent", "TSClient");
                    if (!String.IsNullOrEmpty(parameters))
                    {
                        url += parameters;
                    }

                    using (var request = new HttpRequestMessage(System.Net.Http.HttpMethod.Get, url))
                    {
                        var task = client.SendAsync(request, HttpCompletionOption.ResponseContentRead);
                        // Same 15 s bounded wait as in GetVerifyCode, with no client timeout set.
                        if (task.Wait(15000))
                        {
                            if (task.Result.IsSuccessStatusCode)
                            {
                                return task.Result.Content.ReadAsStringAsync()?.Result;
                            }
                            else
                            {
                                return string.Empty;
                            }
                        }
                        else
                        {
                            AidedBase.LogProt?.Info("Wait task timeout.");
                            return string.Empty;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                if (ex.HResult == -2146233088)
                    AidedBase.LogProt?.Info(string.Format("Exception.Message:{0}  Exception.HResult:{1}", ex.Message, ex.HResult));
                else
                {
                    AidedBase.LogProt?.Error(string.Format("Exception.Message:{0} Exception.HResult:{1}", ex.Message, ex.HResult), ex);
                }
                // Like GetVerifyCode, reports the HResult through GAHelpers after logging.
                GAHelpers.GAPaySubmitFailedReason("获取验证码时发生异常， HResult：" + ex.HResult);
                return string.Empty;
            }
        }

        /// <summary>
        /// Fetches order details with the token placed unchanged into the Authorization header. It
        /// has no bounded wait, so it relies on the 15 s client timeout set below.
        /// </summary>
        public string GetPayYesOrderDetail(string url, string token, string parameters = "")
        {
            try
            {
                using (var client = new HttpClient())
                {
                    client.Timeout = new TimeSpan(0, 0, 15);
                    client.DefaultRequestHeaders.Add("Authorization", token);
                    client.DefaultRequestHeaders.Add("User-Agent", "TSClient");
                    if (!string.IsNullOrEmpty(parameters)) url += parameters;

                    using (var request = new HttpRequestMessage(System.Net.Http.HttpMethod.Get, url))
                    {
                        var task = client.SendAsync(request, HttpCompletionOption.ResponseContentRead);
                        // Blocks until the response arrives or the client timeout throws.
                        task.Wait();
                        if (task.Result.IsSuccessStatusCode)
                        {
                            return task.Result.Content.ReadAsStringAsync()?.Result;
                        }
                        else return string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                // Two specific HResult values are logged at Info without the exception; any other
                // is logged as Error with it. Nothing is reported through GAHelpers.
                if (ex.HResult == -2146233088)
                    AidedBase.LogProt?.Info($"Exception.Message:{ex.Message}  Exception.HResult: {ex.HResult}");
                else if (ex.HResult == -2146233040)
                    AidedBase.LogProt?.Info($"Exception.Message:{ex.Message}  Exception.HResult: {ex.HResult}");
                else
                {
                    AidedBase.LogProt?.Error("Exception.Message:" + ex.Message + "  Exception.HResult:" + ex.HResult, ex);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// httpclient获取数量
        /// </summary>
        public void GetBuyShowCount(string url)
        {
            // Fire-and-forget: the method returns at once and the task is not kept, so callers can
            // neither await it nor learn of a failure.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    using (var client = new HttpClient())
                    {
                        client.Timeout = new TimeSpan(0, 0, 15);
                        client.DefaultRequestHeaders.Add("User-Agent", "TSClient");
                        using (var request = new HttpRequestMessage(System.Net.Http.HttpMethod.Get, url))
                        {
                            // The response is awaited only so that the request finishes before the
                            // client is disposed. Its status and body are ignored.
                            var task = client.SendAsync(request);
                            task.Wait();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Both branches log at Info. Failures here are never escalated to Error or
                    // reported elsewhere.
                    if (ex.HResult == -2146233088)
                        AidedBase.LogProt?.Info(string.Format("Exception.Message:{0}  Exception.HResult:{1}", ex.Message, ex.HResult));
                    else
                    {
                        AidedBase.LogProt?.Info(string.Format("Exception.Message:{0} Exception.HResult:{1}", ex.Message, ex.HResult));
                    }
                }

            });
        }
    }
}
