/*
 * Makes ConvertHelper.Decrypt public, passing the string straight through and returning its
 * result.
 */
using System.Runtime.CompilerServices;

namespace CommonRegister.Helpers
{
    public class TestHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDecryptString(string orginstr)
        {
            return CommonRegister.HelpersInternal.ConvertHelper.Decrypt(orginstr);
        }
    }
}
