using System.Collections.Generic;
using IxdeNia.Helpers.Context;
using IxdeNia.Models;
using IxdeNia.Resources.Language;
using IxdeNia.Services;
using Newtonsoft.Json;
using Xunit;

namespace Tests.IxdeNia
{
    /// <summary>The price list, SMS code and order creation, through the services against the stand-in.</summary>
    [Collection("IxdeNia")]
    public class PurchaseFlowTests
    {
        private readonly PurchaseServerFixture fixture;

        public PurchaseFlowTests(PurchaseServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ProductsLoad_CodeIsSent_OrderIsCreated()
        {
            var combos = ProductComboServer.GetInstance()._getCombos;
            Assert.Equal(4, combos.Count);
            Assert.Single(combos, c => c.Recommend == 1);

            var verify = PhoneVerifyCodeServer.GetInstance("13800000001");
            Assert.True(verify._getVerifyCodeSuccess);

            var combo = combos.Find(c => c.Recommend == 1);
            var order = BuyProductcComboServer.GetInstance(combo, "13800000001", fixture.Server.LastCodeSentTo("13800000001"));
            Assert.True(order._isBuyComboSuccess);
            Assert.Equal(combo.Price, BuyProductcComboServer._shoppingCart.Amount);
            Assert.Equal(combo.Title, BuyProductcComboServer._shoppingCart.GoodsName);
            // Body carries the QR image as a PNG data URL.
            Assert.StartsWith("data:image/png;base64,", BuyProductcComboServer._shoppingCart.Body);
            Assert.NotEmpty(BuyProductcComboServer._shoppingCart.Token);
        }

        [Fact]
        public void CodeSentToAnotherPhone_IsRefusedWithTheVerifyErrorStatus()
        {
            var combo = ProductComboServer.GetInstance()._getCombos[0];
            PhoneVerifyCodeServer.GetInstance("13800000002");
            PhoneVerifyCodeServer.GetInstance("13800000003");

            // The code sent to the first phone is submitted with the second, which the server
            // refuses as a wrong code.
            var order = BuyProductcComboServer.GetInstance(combo, "13800000003", fixture.Server.LastCodeSentTo("13800000002"));

            Assert.False(order._isBuyComboSuccess);
            Assert.Equal(Resource.PING_PRODUCT_COMBO_PAY_PHONE_ERRRER_CODE_400, BuyProductcComboServer._serverStatusCode);
            Assert.Equal("验证码错误", BuyProductcComboServer._massage);
        }

        [Fact]
        public void InvalidPhone_GetsNoCode_AndTheStatusTheViewModelShowsAsAPhoneError()
        {
            // Seven digits are too few for a phone number, so no code is recorded for it.
            var verify = PhoneVerifyCodeServer.GetInstance("1380000");

            Assert.False(verify._getVerifyCodeSuccess);
            Assert.Equal(Resource.PING_PRODUCT_COMBO_SERVER_500MISSING, PhoneVerifyCodeServer._serverStatusCode);
            Assert.Null(fixture.Server.LastCodeSentTo("1380000"));
        }

        [Fact]
        public void QrRefresh_ResendsTheSavedOrderWithoutTheCode()
        {
            Assert.True(fixture.Order("13800000004", out _)._isBuyComboSuccess);
            var firstToken = BuyProductcComboServer._shoppingCart.Token;

            // With false as the last argument the call ignores the empty combo, phone and code and
            // resends the parameters saved by the last order.
            var again = BuyProductcComboServer.GetInstance(new Combo(), "", "", "", false);

            Assert.True(again._isBuyComboSuccess);
            // The resend drops the code key _v, keeps the phone and gets a fresh token back.
            Assert.DoesNotContain("_v", AidedBase.OldParamenter.Keys);
            Assert.Equal("13800000004", AidedBase.OldParamenter["mobs"]);
            Assert.NotEqual(firstToken, BuyProductcComboServer._shoppingCart.Token);
        }

        [Fact]
        public void EmptyReplies_LeaveNoProducts_AndGiveTheNetworkErrorStatusOnSubmit()
        {
            // The combo is fetched before the service goes down, so the submit has real data.
            var combo = ProductComboServer.GetInstance()._getCombos[0];
            fixture.WithServiceDown(() =>
            {
                // With empty replies the combo list is empty, not null.
                Assert.Empty(ProductComboServer.GetInstance()._getCombos);

                var order = BuyProductcComboServer.GetInstance(combo, "13800000005", "123456");
                Assert.False(order._isBuyComboSuccess);
                Assert.Equal(Resource.PING_PRODUCT_COMBO_SERVER_NETWORK_ERRRER_CODE, BuyProductcComboServer._serverStatusCode);
            });
        }

        [Fact]
        public void Urls_JoinTheBaseAddressAndTheRelativePath_AndTheQueryKeepsOrderAndEncoding()
        {
            // The relative path is appended to the base address with no extra separator.
            Assert.Equal(fixture.Server.BaseAddress + "order/cart", AidedBase.GetHttpUrlStitchCommon("order/cart"));

            var query = AidedBase.GetHttpPatamenter(new Dictionary<string, string>
            {
                { "pkg_id[12]", "1" },
                { "mobs", "13800000000" },
                { "language", "zh cn" }
            });
            // Keys and values are percent-encoded in insertion order after a leading ?, brackets
            // as %5B and %5D and a space as %20 rather than +.
            Assert.Equal("?pkg_id%5B12%5D=1&mobs=13800000000&language=zh%20cn", query);
            // An empty dictionary gives an empty string, with no ?.
            Assert.Equal("", AidedBase.GetHttpPatamenter(new Dictionary<string, string>()));
        }

        [Fact]
        public void JsonKeys_ReadAsText()
        {
            const string json = "{\"code\":30000,\"message\":\"ok\",\"data\":{\"Amount\":\"9.00\"},\"Value\":[]}";

            // A number comes back as its text, an object or array as its JSON text, and a missing
            // key as null.
            Assert.Equal("30000", AidedBase.ReadJsonObjectKey(json, "code"));
            Assert.Equal("ok", AidedBase.ReadJsonObjectKey(json, "message"));
            Assert.Equal("9.00", JsonConvert.DeserializeObject<ShoppingCart>(AidedBase.ReadJsonObjectKey(json, "data")).Amount);
            Assert.Equal("[]", AidedBase.ReadJsonObjectKey(json, "Value"));
            Assert.Null(AidedBase.ReadJsonObjectKey(json, "result"));
        }
    }
}
