// Stands in for the sign-in and licence server (the AccountApi paths under AccountDomain).
// It refuses every login and every token (it never issues one), and answers unknown paths with 404.
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json;

namespace StubServers
{
    public class AccountServer : StubServer
    {
        /// <summary>EnumResultType.VertifyFailed: the serial and code are not accepted.</summary>
        public const int VertifyFailed = 100201;

        /// <summary>EnumResultType.LogicUserTokenError: no token is valid here.</summary>
        public const int LogicUserTokenError = 100301;

        /// <summary>Method and path of each AccountApi call, and the refusal it gets.</summary>
        private static readonly Dictionary<string, int> Refusals = new Dictionary<string, int>
        {
            ["POST /api/v1/admins/login"] = VertifyFailed,
            ["GET /api/v1/admins/refresh-auth"] = LogicUserTokenError,
            ["GET /api/v1/admins/devices/query"] = LogicUserTokenError,
            ["POST /api/v1/admins/devices"] = LogicUserTokenError,
            ["GET /api/v1/admins/orders"] = LogicUserTokenError,
            ["GET /api/v1/admins/account/products-permissions"] = LogicUserTokenError,
        };

        public AccountServer(int port) : base(port)
        {
        }

        protected override void Handle(HttpListenerRequest request, HttpListenerResponse response)
        {
            if (!Refusals.TryGetValue(request.HttpMethod + " " + request.Url.AbsolutePath, out var code))
            {
                Reply(response, 404, "not found", "text/plain");
                return;
            }
            if (request.HasEntityBody)
            {
                // The serial, code and devices sent are read and not checked: nothing is accepted.
                ReadBody(request);
            }
            var msg = code == VertifyFailed ? "login refused" : "token refused";
            Reply(response, 200, JsonConvert.SerializeObject(new { Code = code, Msg = msg, Data = (object)null }));
        }
    }
}
