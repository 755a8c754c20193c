using IxdeNia.Helpers.Context;
using IxdeNia.Services;
using Xunit;

namespace Tests.IxdeNia
{
    /// <summary>Order polling: the order stays unpaid until the test itself marks it paid.</summary>
    [Collection("IxdeNia")]
    public class PaymentTests
    {
        private readonly PurchaseServerFixture fixture;

        public PaymentTests(PurchaseServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void Order_IsUnpaidUntilMarkedPaid_ThenItsDetailComesBack()
        {
            Assert.True(fixture.Order("13900000001", out var combo)._isBuyComboSuccess);
            // The token is taken from the static cart right after ordering, before another order
            // replaces it.
            var token = BuyProductcComboServer._shoppingCart.Token;

            Assert.Equal("200", PayYesOrderDetailSever.GetInstance(token).StatusCode);
            // 200 with no order information means the order is known but not yet paid.
            Assert.Null(PayYesOrderDetailSever.OrderInformation);

            Assert.True(fixture.Server.MarkPaid(token, "buyer@example.com"));
            Assert.Equal("200", PayYesOrderDetailSever.GetInstance(token).StatusCode);
            var order = PayYesOrderDetailSever.OrderInformation;
            Assert.NotNull(order);
            // After payment the detail carries the order id, platform, contact and one line per
            // item.
            Assert.NotEmpty(order.CustomOid);
            Assert.Equal(1, order.PlatformType);
            Assert.Equal("13900000001", order.Phone);
            Assert.Equal("buyer@example.com", order.Email);
            Assert.Equal(combo.Title, order.Items[0].GoodsName);
            // Each item carries its 16-character registration code once paid.
            Assert.Equal(16, order.Items[0].RegCode.Length);
        }

        [Fact]
        public void UnknownOrder_Answers400()
        {
            Assert.Equal("400", PayYesOrderDetailSever.GetInstance("0123456789abcdef").StatusCode);
            Assert.Null(PayYesOrderDetailSever.OrderInformation);
        }

        [Fact]
        public void EmptyReply_GivesTheStatusThePollingShowsAsANetworkError()
        {
            // With empty replies the status equals the shared OrderDetailPay value, which the next
            // line pins to "-1".
            fixture.WithServiceDown(() =>
                Assert.Equal(AidedBase.OrderDetailPay, PayYesOrderDetailSever.GetInstance("0123456789abcdef").StatusCode));
            Assert.Equal("-1", AidedBase.OrderDetailPay);
        }
    }
}
