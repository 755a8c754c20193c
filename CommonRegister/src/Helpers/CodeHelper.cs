/*
 * Sorts registration codes into an old layout (five groups totalling 36 characters with dashes)
 * and a new layout (five groups of five, 29 characters), and gives a quick checksum test that
 * accepts only 29-character codes.
 */
using System;
using System.Linq;

namespace CommonRegister.Helpers
{
    class CodeHelper
    {
        /// <summary>
        /// 检测是否为旧版注册码格式
        /// </summary>
        static internal bool IsOldVertifyCode(string code)
        {
            // The old layout is five dash-separated groups of 6, 6, 6, 6 and 8 characters, with no
            // check on which characters are used. No code (null) is no layout.
            var codes = code?.Split('-');
            if (codes?.Count() != 5) return false;
            if (codes[0].Length != 6) return false;
            if (codes[1].Length != 6 || codes[2].Length != 6) return false;
            if (codes[3].Length != 6) return false;
            if (codes[4].Length != 8) return false;
            return true;
        }

        /// <summary>
        /// 检测是否为新版注册码格式
        /// </summary>
        static internal bool IsNewVertifyCode(string code)
        {
            var codes = code?.Split('-');
            if (codes?.Count() != 5) return false;
            var newCodes = codes;
            for (int i = 0; i < newCodes.Length; i++)
            {
                // Every group must be exactly five characters, and content is not checked, so
                // "AAAAA-BBBBB-CCCCC-DDDDD-EEEEE" passes.
                if (newCodes[i].Length != 5) return false;
            }
            return true;
        }
        /// <summary>
        /// 快速检测注册码是否正确
        /// </summary>
        static internal bool QuickCheckSN(string code)
        {
            if (string.IsNullOrWhiteSpace(code) || code.Length != 29)
            {
                return false;
            }

            try
            {
                code = code.ToUpper();
                byte v = 0;
                // Sums the character codes of the first 28 characters and skips dashes wherever
                // they sit; the byte sum wraps modulo 256, so a total of 300 becomes 44.
                for (int i = 0; i < 28; i++)
                {
                    if (code[i] == '-')

                        continue;

                    v += (byte)code[i];
                }
                // The last character must be 'A' plus the sum modulo 26, so 44 % 26 = 18 gives
                // 'S'; uppercasing first lets a lowercase check letter match.
                char check = (char)('A' + v % 26);
                return code[28] == check;
            }
            catch
            {
                return false;
            }
        }
    }
}
