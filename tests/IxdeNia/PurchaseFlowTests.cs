using System.Linq;
using IxdeNia.Helpers.Context;
using IxdeNia.Services;
using Xunit;

namespace Tests.IxdeNia
{
    [Collection("IxdeNia")]
    public class PurchaseFlowTests
    {
        private readonly PurchaseServerFixture fixture;

        public PurchaseFlowTests(PurchaseServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ProductsLoad()
        {
            var combos = ProductComboServer.GetInstance()._getCombos;
            Assert.NotEmpty(combos);
            Assert.Contains(combos, c => c.Recommend == 1);
        }

        [Fact]
        public void Computer()
        {
            Assert.NotEmpty(AidedBase.ComputerInformation());
        }
    }
}
