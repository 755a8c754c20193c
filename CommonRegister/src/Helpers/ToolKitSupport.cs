/*
 * Holds a process-wide flag for running as a toolkit sub-program and stores logon data under a
 * registry key path.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using CommonRegister.HelpersInternal;
using CommonRegister.Models.HttpJsons;

namespace CommonRegister.Helpers
{
    public class ToolKitSupport
    {
        /// <summary>
        /// Being static, one value is shared by all callers, and it starts as false.
        /// </summary>
        private static bool isToolkitSubProgram;
        public static bool IsToolkitSubProgram
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ToolKitSupport.isToolkitSubProgram;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                ToolKitSupport.isToolkitSubProgram = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteLogonInfoToRegedit(LogonResponseData data, string keypath)
        {
            // A non-null response is encrypted with ConvertHelper.EncryptObject and stored under
            // RegEditHelper.ReginfoKey at keypath; null deletes that value instead, so passing
            // null clears saved logon info.
            string text = null;
            if (data != null)
            {
                text = ConvertHelper.EncryptObject<LogonResponseData>(data);
                RegEditHelper.SetRegistryData(keypath, RegEditHelper.ReginfoKey, text, "");
                return;
            }
            RegEditHelper.DeleteRegistryData(keypath, new List<string> {
                RegEditHelper.ReginfoKey
            }, "");
        }
    }
}
