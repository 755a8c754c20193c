// Stand-in for the purchase service (billing) that IxdeNia's services call through AidedBase's base address:
// the product list (from Data/products.json), SMS verification codes, order creation (cart with a payment
// QR code), the order status, and a plain purchase page (Data/buy.html) for the library's browser. Every order answers unpaid; only MarkPaid, called in-process by a test,
// marks one paid. No request, setting, date or file can.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StubServers
{
    public class PurchaseServer : StubServer
    {
        // The paths IxdeNia's services ask for, relative to the base address. The product path is the
        // code's own literal, used here as an opaque key.
        private const string ProductsPath = "/PuVLlgTxrgxHmDXW";
        private const string SmsPath = "/sms/code";
        private const string CartPath = "/order/cart";
        private const string DetailPath = "/order/detail";
        private const string PagePath = "/buy";

        // Status values IxdeNia's Resource and CommonConstBase compare with.
        private const string CodeSent = "200";
        private const string Missing = "500";
        private const string OrderCreated = "30000";
        private const string PhoneRefused = "30200";
        private const string CodeRefused = "30400";

        private static readonly Regex PhoneRule = new Regex(@"^1\d{10}$");

        private readonly object gate = new object();
        private readonly Random random = new Random();
        private readonly Dictionary<string, string> codes = new Dictionary<string, string>();
        private readonly HashSet<string> verifiedPhones = new HashSet<string>();
        private readonly Dictionary<string, Order> orders = new Dictionary<string, Order>();
        private int orderNumber;

        /// <summary>Starts the server on http://127.0.0.1:port/ (0 picks a free port).</summary>
        public PurchaseServer(int port) : base(port)
        {
        }

        private static string ProductsFile => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "products.json");

        private static string PageFile => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "buy.html");

        /// <summary>The last SMS code sent to the phone (the phone's inbox), or null.</summary>
        public string LastCodeSentTo(string phone)
        {
            lock (gate)
            {
                return codes.TryGetValue(phone, out var code) ? code : null;
            }
        }

        /// <summary>
        /// Marks the order paid by the given e-mail and issues its registration code. Only a test calls this,
        /// in-process. Returns false for an unknown token.
        /// </summary>
        public bool MarkPaid(string token, string email, int platformType = 1)
        {
            lock (gate)
            {
                if (token == null || !orders.TryGetValue(token, out var order))
                {
                    return false;
                }
                order.Paid = new JObject
                {
                    ["CustomOid"] = $"IX{DateTime.Now:yyyyMMdd}{++orderNumber:D4}",
                    ["PlatformType"] = platformType,
                    ["Phone"] = order.Phone,
                    ["Email"] = email,
                    ["Items"] = new JArray(new JObject
                    {
                        ["GoodsName"] = order.GoodsName,
                        ["Quantity"] = 1,
                        ["RegCode"] = RandomText("ABCDEFGHJKLMNPQRSTUVWXYZ23456789", 16),
                        ["Currency"] = order.Currency,
                        ["Amount"] = order.Amount
                    })
                };
                return true;
            }
        }

        protected override void Handle(HttpListenerRequest request, HttpListenerResponse response)
        {
            var query = request.QueryString;
            switch (request.Url.AbsolutePath)
            {
                case ProductsPath:
                    Reply(response, 200, File.ReadAllText(ProductsFile, Encoding.UTF8));
                    return;
                case SmsPath:
                    Reply(response, 200, SendCode(query["phone"]));
                    return;
                case CartPath:
                    Reply(response, 200, CreateOrder(query));
                    return;
                case DetailPath:
                    Reply(response, 200, OrderStatus(query["TOKEN"], request.Headers["Authorization"]));
                    return;
                case PagePath:
                    Reply(response, 200, File.ReadAllText(PageFile, Encoding.UTF8), "text/html");
                    return;
                default:
                    Reply(response, 404, "", "text/plain");
                    return;
            }
        }

        private string SendCode(string phone)
        {
            if (string.IsNullOrEmpty(phone) || !PhoneRule.IsMatch(phone))
            {
                return Json(new JObject { ["b5Ab"] = Missing, ["result"] = "手机号无效" });
            }
            string code;
            lock (gate)
            {
                code = RandomText("0123456789", 6);
                codes[phone] = code;
            }
            // Unlike the real service, no SMS leaves the process: the code is only kept in memory,
            // where LastCodeSentTo reads it, and written to the console.
            Console.WriteLine($"PurchaseServer: SMS code {code} sent to {phone}");
            return Json(new JObject { ["b5Ab"] = CodeSent, ["result"] = "验证码已发送" });
        }

        private string CreateOrder(NameValueCollection query)
        {
            var phone = query["mobs"];
            var code = query["_v"];
            var package = query.AllKeys.FirstOrDefault(k => k != null && k.StartsWith("pkg_id["));
            var id = package?.Substring(7).TrimEnd(']');
            var product = JArray.Parse(File.ReadAllText(ProductsFile, Encoding.UTF8)).FirstOrDefault(p => (string)p["Id"] == id);
            if (product == null || string.IsNullOrEmpty(phone))
            {
                return Refuse(Missing, "请求参数不能为空,套餐或手机号");
            }
            if (!PhoneRule.IsMatch(phone))
            {
                return Refuse(PhoneRefused, "手机号无效");
            }
            var token = Guid.NewGuid().ToString("N");
            lock (gate)
            {
                // Without a code (the QR refresh re-sends the order without one) only a phone that has
                // already proved a code is accepted.
                var accepted = code == null
                    ? verifiedPhones.Contains(phone)
                    : codes.TryGetValue(phone, out var sent) && sent == code;
                if (!accepted)
                {
                    return Refuse(CodeRefused, "验证码错误");
                }
                verifiedPhones.Add(phone);
                orders[token] = new Order
                {
                    Phone = phone,
                    GoodsName = (string)product["Title"],
                    Amount = (string)product["Price"],
                    Currency = (string)product["Currency"]
                };
            }
            return Json(new JObject
            {
                ["code"] = OrderCreated,
                ["message"] = "ok",
                ["data"] = new JObject
                {
                    ["Amount"] = (string)product["Price"],
                    ["GoodsName"] = (string)product["Title"],
                    ["Body"] = "data:image/png;base64," + Convert.ToBase64String(QrImage(token)),
                    ["Token"] = token
                }
            });
        }

        private string OrderStatus(string token, string authorization)
        {
            lock (gate)
            {
                if (token == null || token != authorization || !orders.TryGetValue(token, out var order))
                {
                    return Json(new JObject { ["StatusCode"] = "400", ["Value"] = "" });
                }
                return Json(new JObject { ["StatusCode"] = "200", ["Value"] = (JToken)order.Paid ?? "" });
            }
        }

        private static string Refuse(string code, string message)
        {
            return Json(new JObject { ["code"] = code, ["message"] = message });
        }

        private static string Json(JObject value)
        {
            return value.ToString(Formatting.None);
        }

        private string RandomText(string alphabet, int length)
        {
            lock (gate)
            {
                return new string(Enumerable.Range(0, length).Select(_ => alphabet[random.Next(alphabet.Length)]).ToArray());
            }
        }

        /// <summary>A 21 x 21 module pattern drawn from the token's hash, as a grayscale PNG (4 pixels a module).</summary>
        private static byte[] QrImage(string token)
        {
            byte[] hash;
            using (var sha = SHA256.Create())
            {
                hash = sha.ComputeHash(Encoding.UTF8.GetBytes(token));
            }
            const int modules = 21, scale = 4, size = modules * scale;
            var raw = new byte[size * (size + 1)];
            for (var y = 0; y < size; y++)
            {
                raw[y * (size + 1)] = 0; // filter: none
                for (var x = 0; x < size; x++)
                {
                    var bit = (y / scale) * modules + x / scale;
                    var dark = (hash[bit / 8 % hash.Length] >> (bit % 8) & 1) == 1;
                    raw[y * (size + 1) + 1 + x] = dark ? (byte)0 : (byte)255;
                }
            }
            var header = new byte[13];
            BigEndian(header, 0, size);
            BigEndian(header, 4, size);
            header[8] = 8; // bit depth; colour type 0 (grayscale), compression, filter and interlace 0
            using (var png = new MemoryStream())
            {
                png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
                Chunk(png, "IHDR", header);
                Chunk(png, "IDAT", Zlib(raw));
                Chunk(png, "IEND", new byte[0]);
                return png.ToArray();
            }
        }

        private static byte[] Zlib(byte[] data)
        {
            using (var output = new MemoryStream())
            {
                output.WriteByte(0x78);
                output.WriteByte(0x9C);
                using (var deflate = new DeflateStream(output, CompressionMode.Compress, true))
                {
                    deflate.Write(data, 0, data.Length);
                }
                uint a = 1, b = 0;
                foreach (var d in data)
                {
                    a = (a + d) % 65521;
                    b = (b + a) % 65521;
                }
                var adler = new byte[4];
                BigEndian(adler, 0, (int)(b << 16 | a));
                output.Write(adler, 0, 4);
                return output.ToArray();
            }
        }

        private static void Chunk(Stream png, string type, byte[] data)
        {
            var typeAndData = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            var length = new byte[4];
            BigEndian(length, 0, data.Length);
            png.Write(length, 0, 4);
            png.Write(typeAndData, 0, typeAndData.Length);
            var crc = 0xFFFFFFFFu;
            foreach (var d in typeAndData)
            {
                crc ^= d;
                for (var k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
                }
            }
            var check = new byte[4];
            BigEndian(check, 0, (int)~crc);
            png.Write(check, 0, 4);
        }

        private static void BigEndian(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private class Order
        {
            public string Phone;
            public string GoodsName;
            public string Amount;
            public string Currency;
            public JObject Paid;
        }
    }
}
