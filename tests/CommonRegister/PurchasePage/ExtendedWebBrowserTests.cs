using CommonRegister.Web;
using Microsoft.Win32;
using Xunit;

namespace Tests.CommonRegister.PurchasePage
{
    public class ExtendedWebBrowserTests
    {
        // The IE key and its fallback version value, named as the code names them (hidden texts,
        // never decoded here).
        private const string IEKey = "PqGF+LvC7qzsyknlr1FM+7y+vEbzLs4yrbOHRXfPXzIcl2n5lgRj1semeA==";
        private const string FallbackVersion = "KX0HrYNeW31BNU/9T/HnnQ==";

        [Fact]
        public void GetBrowserVersion_UnreadableIEKeyGives11_FallbackValueIsParsed()
        {
            // Without the key the read fails inside the method, which keeps its default of 11.
            Assert.Equal(11, ExtendedWebBrowser.GetBrowserVersion());
            Assert.True(ExtendedWebBrowser.IsInstalledIE);

            // Only the fallback value present: its major version is used.
            try
            {
                using (var key = Registry.LocalMachine.CreateSubKey(IEKey))
                {
                    key.SetValue(FallbackVersion, "9.0.8112.16421");
                }
                Assert.Equal(9, ExtendedWebBrowser.GetBrowserVersion());
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(IEKey, false);
            }
        }
    }
}
