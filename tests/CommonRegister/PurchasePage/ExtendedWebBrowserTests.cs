using CommonRegister.Web;
using Xunit;

namespace Tests.CommonRegister.PurchasePage
{
    public class ExtendedWebBrowserTests
    {
        [Fact]
        public void GetBrowserVersion_UnreadableIEKey_FallsBackTo11AndCountsIEInstalled()
        {
            // The IE key's name is a hidden text that is never decoded here, so the key cannot be
            // opened: the read fails inside the method, which keeps its default of 11.
            Assert.Equal(11, ExtendedWebBrowser.GetBrowserVersion());
            Assert.True(ExtendedWebBrowser.IsInstalledIE);
        }
    }
}
