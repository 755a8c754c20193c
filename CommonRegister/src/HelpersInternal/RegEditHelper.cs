/*
 * Reads and writes values under the local machine registry hive, using the 64-bit view on a 64-bit
 * system, and stores device names as AES-encrypted value names with a fixed key and IV. Each
 * public method opens a path key from MyLocalMachine, then an optional nested subkey, and disposes
 * both through using declarations. AddRegisteryDevice writes encrypted names that
 * GetRegistryDevices later decrypts, and RemoveRegistryDevices deletes them by encrypting the name
 * again. Every method catches all exceptions and logs them through LogHelper, so callers get an
 * empty result or no change instead of an error.
 */
using CommonRegister.Helpers;
using CommonRegister.Models;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CommonRegister.HelpersInternal
{
    internal class RegEditHelper
    {
        internal static readonly string ReginfoKey = @"ReginfoKey";
        /// <summary>
        /// 旧版"全部注册"的注册表值名
        /// </summary>
        internal static readonly string RegAll = @"RegAll";
        /// <summary>
        /// Builds a relative path from the Brand and Product of the product info resource; with
        /// Brand "X" and Product "Y" the result is ".\X\Y".
        /// </summary>
        internal static string ProductInfoPath => $@".\{((ProductInfo)(ResourceDictionaryHelper.ProductInfo)).Brand}\{((ProductInfo)(ResourceDictionaryHelper.ProductInfo)).Product}";
        /// <summary>
        /// A 32-bit process on a 64-bit system would otherwise see the redirected 32-bit view, so
        /// the 64-bit view is opened explicitly; a 64-bit process, or any process on a 32-bit
        /// system, uses Registry.LocalMachine directly.
        /// </summary>
        private static RegistryKey MyLocalMachine => Environment.Is64BitOperatingSystem
                ? (Environment.Is64BitProcess ? Registry.LocalMachine : RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                : Registry.LocalMachine;


        /// <summary>
        /// Opens the key read-only and returns the value as text, or the empty string when the key
        /// is missing or the read fails.
        /// </summary>
        public static string GetRegistryData(string path, string name)
        {
            string retVal = string.Empty;
            try
            {
                using RegistryKey subKey = ((RegistryKey)MyLocalMachine).OpenSubKey(path);
                if (subKey != null)
                {
                    // An absent value makes ToString fail inside the try block, so the method
                    // still ends up returning the empty string.
                    retVal = subKey.GetValue(name).ToString();
                    LogHelper.WriteLog(@"Com::" + name + @",返回：" + retVal);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog($@"注册表访问失败;", ex);
            }
            return retVal;
        }

        /// <summary>
        /// Returns the value names under path\subkey, decrypted when isCrypto is true, and an empty
        /// array when subkey is null or empty, either key is missing, or an error occurs.
        /// </summary>
        public static string[] GetRegistryDevices(string path, string subkey, bool isCrypto = true)
        {
            string[] result = new string[0];
            try
            {
                if (!string.IsNullOrEmpty(subkey))
                {
                    var tmp = ((RegistryKey)MyLocalMachine).OpenSubKey(path);
                    if (tmp != null)
                    {
                        // The using declaration keeps the parent key alive until the block ends,
                        // even though tmp is then reassigned to the child key.
                        using var pathKey = tmp;
                        tmp = tmp.OpenSubKey(subkey);
                        if (tmp != null)
                        {
                            using var subKey = tmp;
                            if (isCrypto)
                            {
                                var valueNames = tmp.GetValueNames();
                                var retVal = new List<string>();
                                foreach (var item in valueNames)
                                {
                                    string tmp1 = ConvertHelper.AesDecrypt(item, @"<AES_KEY>", @"<AES_IV>");
                                    // Names that come back unchanged from AesDecrypt are left out,
                                    // so only names that decrypt to different text are returned.
                                    if (item != tmp1)
                                    {
                                        retVal.Add(tmp1);
                                    }
                                }
                                result = retVal.ToArray();
                            }
                            else
                            {
                                result = tmp.GetValueNames();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog(@"GetRegistryDevices错误", ex);
            }
            return result;
        }

        /// <summary>
        /// CreateSubKey creates the path and the optional subkey if they are absent; the device is
        /// recorded as an encrypted value name with data true, which is the form GetRegistryDevices
        /// reads back.
        /// </summary>
        public static void AddRegisteryDevice(string path, string subkey, string name)
        {
            string encryptName = string.Empty;
            try
            {
                var openSubKey = ((RegistryKey)MyLocalMachine).CreateSubKey(path);
                if (openSubKey != null)
                {
                    using var pathKey = openSubKey;
                    if (!string.IsNullOrWhiteSpace(subkey))
                    {
                        openSubKey = openSubKey.CreateSubKey(subkey);
                    }
                    using var subKey = openSubKey;
                    if (openSubKey != null)
                    {
                        encryptName = ConvertHelper.AesEncrypt(name, @"<AES_KEY>", @"<AES_IV>");
                        openSubKey.SetValue(encryptName, true);
                        LogHelper.WriteLog(@"Com::" + encryptName);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog(@"AddRegisteryDevice错误", ex);
            }
        }

        /// <summary>
        /// Finding the stored value relies on AesEncrypt giving the same text for a name as it did
        /// in AddRegisteryDevice; if no such value exists, DeleteValue throws and the exception is
        /// logged.
        /// </summary>
        public static void RemoveRegistryDevices(string path, string subkey, string name)
        {
            string encryptName = string.Empty;
            try
            {
                var openSubKey = ((RegistryKey)MyLocalMachine).CreateSubKey(path);
                if (openSubKey != null)
                {
                    using var pathKey = openSubKey;
                    if (!string.IsNullOrWhiteSpace(subkey))
                    {
                        openSubKey = openSubKey.CreateSubKey(subkey);
                    }
                    using var subKey = openSubKey;
                    encryptName = ConvertHelper.AesEncrypt(name, @"<AES_KEY>", @"<AES_IV>");
                    openSubKey.DeleteValue(encryptName);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog(@"RemoveRegistryDevices错误", ex);
            }
        }

        /// <summary>
        /// An empty or whitespace subkey writes directly under path, and SetValue picks the
        /// registry value kind from the runtime type of value.
        /// </summary>
        public static void SetRegistryData(string path, string name, object value, string subkey = @"")
        {
            try
            {
                var ss = ((RegistryKey)MyLocalMachine).CreateSubKey(path);
                if (ss != null)
                {
                    using var pathKey = ss;
                    if (!string.IsNullOrWhiteSpace(subkey))
                    {
                        ss = ss.CreateSubKey(subkey);
                    }
                    using var subKey = ss;
                    if (ss != null)
                    {
                        ss.SetValue(name, value);
                        LogHelper.WriteLog($@"Com::{name},值：{value}");
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog($@"SetRegistryData：访问注册表错误", ex);
            }
        }
        
        /// <summary>
        /// Deletion stops at the first name that throws, because the exception leaves the loop;
        /// names deleted before it stay deleted.
        /// </summary>
        public static void DeleteRegistryData(string path, IEnumerable<string> names, string subkey = @"")
        {
            try
            {
                var openSubKey = MyLocalMachine.CreateSubKey(path);
                if (openSubKey != null)
                {
                    using var pathKey = openSubKey;
                    if (!string.IsNullOrWhiteSpace(subkey))
                    {
                        openSubKey = openSubKey.CreateSubKey(subkey);
                    }
                    using var subKey = openSubKey;
                    foreach (var name in names)
                    {
                        openSubKey.DeleteValue(name);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog(@"访问注册表错误", ex);
            }
        }

    }
}
