using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using CommonRegister.Enums;
using CommonRegister.HelpersInternal;
using CommonRegister.Models.HttpJsons;
using Newtonsoft.Json;
using StubServers;
using Xunit;

namespace Tests.CommonRegister
{
    /// <summary>
    /// HttpClientHelper can't run here (AccountDomain lives in NewRegisterBuyHelper, whose static
    /// constructor needs WPF), so its requests are sent by hand and the replies read as it reads them.
    /// </summary>
    public class AccountServiceReplyTests
    {
        [Fact]
        public async Task EveryAccountCall_IsRefusedInTheReplyForm()
        {
            using (var server = new AccountServer(0))
            using (var client = new HttpClient())
            {
                var domain = server.BaseAddress.TrimEnd('/');
                var login = new LogonRequestJson { username = "MC-ABCD-EFG-HIJ-KLM-NO", password = "AAAAA-BBBBB-CCCCC-DDDDD-EEEEE", uuid = "pc-1" };
                var reply = await Read<LogonResponseData>(client.PostAsync(domain + AccountApi.LoginApi,
                    new StringContent(JsonConvert.SerializeObject(login), Encoding.UTF8, "application/json")));
                Assert.Equal((int)EnumResultType.VertifyFailed, reply.Code);
                Assert.Null(reply.Data);

                var devices = new StringContent(JsonConvert.SerializeObject(new DeviceRegisterRequestJson { devices = new[] { "dev-A" } }), Encoding.UTF8, "application/json");
                var request = new HttpRequestMessage(HttpMethod.Post, domain + AccountApi.DeviceRegisterApi) { Content = devices };
                request.Headers.TryAddWithoutValidation("Authorization", "Token token-1");
                Assert.Equal((int)EnumResultType.LogicUserTokenError, (await Read<DeviceRegisterResponseData>(client.SendAsync(request))).Code);

                foreach (var api in new[] { AccountApi.RefreshAuthApi, AccountApi.DeviceQueryApi, AccountApi.OrdersApi, AccountApi.ProductsPermissionsApi })
                {
                    request = new HttpRequestMessage(HttpMethod.Get, domain + api);
                    request.Headers.TryAddWithoutValidation("Authorization", "Token token-1");
                    var refused = await Read<AccountOrdersResponseData>(client.SendAsync(request));
                    Assert.Equal((int)EnumResultType.LogicUserTokenError, refused.Code);
                    Assert.Null(refused.Data);
                }

                Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync(domain + "/api/v1/admins/unknown")).StatusCode);
            }
        }

        private static async Task<ResponseDataBase<T>> Read<T>(Task<HttpResponseMessage> send)
        {
            var response = await send;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return ConvertHelper.DeserializeObject<ResponseDataBase<T>>(await response.Content.ReadAsStringAsync());
        }
    }
}
