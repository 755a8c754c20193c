/*
 * Converts text for storage and identification: Base64, AES encryption with a fixed key and IV
 * derived from constant strings, JSON through Json.NET, and a per-machine identifier. Encrypt and
 * EncryptObject pair with Decrypt and DecrypteObject. Because decryption returns its input when it
 * fails, DecrypteObject also reads plain JSON that was never encrypted.
 */
using System;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 编码、加解密、JSON 与机器码
    /// </summary>
    internal static class ConvertHelper
    {
        /// <summary>
        /// 注册表中保存登录信息所用的密钥
        /// </summary>
        private const string InfoKey = "CommonRegister.Reginfo";
        /// <summary>
        /// InfoKey and InfoIV must both stay unchanged for data already saved with Encrypt to read
        /// back correctly.
        /// </summary>
        private const string InfoIV = "CommonRegister.IV";

        private static string _computerUUID;

        /// <summary>
        /// UTF-8 文本的 Base64；null 得到空字符串
        /// </summary>
        internal static string ToBase64String(string text)
        {
            return text == null ? string.Empty : Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        internal static string Encrypt(string text)
        {
            return AesEncrypt(text, InfoKey, InfoIV);
        }

        /// <summary>
        /// 解密 Encrypt 的结果；不是密文时原样返回
        /// </summary>
        internal static string Decrypt(string text)
        {
            return AesDecrypt(text, InfoKey, InfoIV);
        }

        internal static string EncryptObject<T>(T obj)
        {
            return Encrypt(JsonConvert.SerializeObject(obj));
        }

        /// <summary>
        /// When Decrypt fails it returns the input unchanged, so the JSON parser then sees the
        /// original text; input that is not JSON makes JsonConvert throw.
        /// </summary>
        internal static T DecrypteObject<T>(string text)
        {
            return DeserializeObject<T>(Decrypt(text));
        }

        internal static T DeserializeObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// AES-CBC 加密为 Base64；同一明文、密钥和向量总得到同一结果
        /// </summary>
        internal static string AesEncrypt(string plain, string key, string iv)
        {
            using (var aes = CreateAes(key, iv))
            using (var encryptor = aes.CreateEncryptor())
            {
                // A null plain text is encrypted as the empty string. PKCS7 always adds padding,
                // so even that gives one 16-byte block (24 Base64 characters), and 20 UTF-8 bytes
                // pad to 32 bytes (44 characters).
                var bytes = Encoding.UTF8.GetBytes(plain ?? string.Empty);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        /// <summary>
        /// 解密 AesEncrypt 的结果；失败时原样返回
        /// </summary>
        internal static string AesDecrypt(string cipher, string key, string iv)
        {
            // Any failure, such as null or non-Base64 input or bad padding, lands in the catch and
            // returns the input, so callers cannot tell plain text from a failed decryption.
            try
            {
                using (var aes = CreateAes(key, iv))
                using (var decryptor = aes.CreateDecryptor())
                {
                    var bytes = Convert.FromBase64String(cipher);
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(bytes, 0, bytes.Length));
                }
            }
            catch (Exception)
            {
                return cipher;
            }
        }

        /// <summary>
        /// 本机唯一码：主板 UUID，取不到时用机器名
        /// </summary>
        internal static string GetComputerUUID()
        {
            // Once one call has completed the field is non-null, so later calls skip the WMI
            // query.
            if (_computerUUID != null)
            {
                return _computerUUID;
            }
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT UUID FROM Win32_ComputerSystemProduct"))
                {
                    // Takes the first UUID that is not null, empty or whitespace; if none
                    // qualifies, the field stays null and the machine name is used below.
                    _computerUUID = searcher.Get().Cast<ManagementObject>().Select(o => o["UUID"]?.ToString()).FirstOrDefault(u => !string.IsNullOrWhiteSpace(u));
                }
            }
            catch (Exception)
            {
            }
            // The fallback is cached as well, so the machine name is returned consistently for the
            // rest of the process.
            return _computerUUID = _computerUUID ?? Environment.MachineName;
        }

        private static Aes CreateAes(string key, string iv)
        {
            var aes = Aes.Create();
            using (var sha = SHA256.Create())
            using (var md5 = MD5.Create())
            {
                // SHA-256 turns any key string into exactly 32 bytes, which selects AES-256; MD5
                // turns the IV string into 16 bytes, which matches the AES block size.
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
                aes.IV = md5.ComputeHash(Encoding.UTF8.GetBytes(iv));
            }
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }
    }
}
