/*
 * Checks the serial-number check letter and tells the two code layouts apart by their group
 * lengths: the old layout is four groups of six and one of eight, the new one five groups of five.
 * Each check rejects null.
 */
using CommonRegister.Helpers;
using Xunit;

namespace Tests
{
    public class CodeHelperTests
    {
        [Fact]
        public void QuickCheckSN_AcceptsOnlyTheRightCheckLetter()
        {
            // "AAAAA-AAAAA-AAAAA-AAAAA-AAAA" sums 24 * 65 = 1560, 1560 mod 256 = 24, 24 mod 26 = 24 -> 'Y'.
            Assert.True(CodeHelper.QuickCheckSN("AAAAA-AAAAA-AAAAA-AAAAA-AAAAY"));
            // Summed as lower case, 24 * 97 = 2328, and 2328 mod 256 = 24 too, so 'y' is the right
            // letter for this form as well.
            Assert.True(CodeHelper.QuickCheckSN("aaaaa-aaaaa-aaaaa-aaaaa-aaaay"));
            Assert.False(CodeHelper.QuickCheckSN("AAAAA-AAAAA-AAAAA-AAAAA-AAAAX"));
            // A string too short for the layout gives false rather than throwing.
            Assert.False(CodeHelper.QuickCheckSN("AAAAA-AAAAA"));
            Assert.False(CodeHelper.QuickCheckSN(null));
        }

        [Fact]
        public void CodeLayouts_OldAndNew()
        {
            Assert.True(CodeHelper.IsOldVertifyCode("AAAAAA-BBBBBB-CCCCCC-DDDDDD-EEEEEEEE"));
            Assert.False(CodeHelper.IsOldVertifyCode("AAAAA-BBBBB-CCCCC-DDDDD-EEEEE"));
            Assert.True(CodeHelper.IsNewVertifyCode("AAAAA-BBBBB-CCCCC-DDDDD-EEEEE"));
            Assert.False(CodeHelper.IsNewVertifyCode("AAAAAA-BBBBBB-CCCCCC-DDDDDD-EEEEEEEE"));
            // A stored sign-in without a code: IsRegisted and the background sign-in read it as no code.
            Assert.False(CodeHelper.IsOldVertifyCode(null));
            Assert.False(CodeHelper.IsNewVertifyCode(null));
        }
    }
}
