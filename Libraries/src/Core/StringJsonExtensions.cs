/*
 * Extension helpers for reading request parameters. They read JObject properties with null
 * tolerance, test strings for emptiness, and convert dates and JSON leniently, returning defaults
 * instead of throwing. They also decrypt Base64 DES text using a key from appSettings.
 */
using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Libraries
{
    /// <summary>
    /// 文本、JSON 扩展（H5 问卷的参数）
    /// </summary>
    public static class StringJsonExtensions
    {
        /// <summary>
        /// 属性值的文本；没有该属性时为空串
        /// </summary>
        public static string GetPropertyValue(this JObject jObject, string name)
        {
            JToken token = jObject == null ? null : jObject[name];
            // A JSON null is treated the same as a missing property. A string token yields its
            // text without quotes, while an object or array yields its JSON.
            return token == null || token.Type == JTokenType.Null ? "" : token.ToString();
        }

        public static bool IsNullOrEmpty(this string str)
        {
            return string.IsNullOrEmpty(str);
        }

        public static bool IsNotNullOrEmpty(this string str)
        {
            return !string.IsNullOrEmpty(str);
        }

        /// <summary>
        /// 文本转日期；不是日期时为 1900-01-01（同 AppGlobal.StrToDate）
        /// </summary>
        public static DateTime TryToDate(this string str)
        {
            return AppGlobal.StrToDate(str);
        }

        /// <summary>
        /// JSON 转对象；空串或不是该对象的 JSON 时为默认值
        /// </summary>
        public static T FromJson<T>(this string json)
        {
            if (string.IsNullOrEmpty(json)) return default(T);
            // Only JsonException is caught, so any other exception from deserialization still
            // reaches the caller.
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (JsonException)
            {
                return default(T);
            }
        }

        public static JObject ToJObject(this object obj)
        {
            return JObject.FromObject(obj);
        }

        /// <summary>
        /// DES(CBC) 解密 Base64 密文，密钥与向量为 appSettings DESKey 的前 8 个字节；解不开时为空串
        /// </summary>
        public static string DESDecrypt(this string cipherText)
        {
            try
            {
                // The setting is padded with spaces or cut to exactly 8 characters. A character
                // that needs more than one UTF-8 byte makes the key longer than 8 bytes, which DES
                // rejects; the catch then returns an empty string. The same bytes serve as both
                // key and IV, and a null cipher text also ends in the catch.
                byte[] key = Encoding.UTF8.GetBytes((ConfigurationManager.AppSettings["DESKey"] ?? "").PadRight(8).Substring(0, 8));
                using (DES des = DES.Create())
                using (ICryptoTransform decryptor = des.CreateDecryptor(key, key))
                {
                    byte[] input = Convert.FromBase64String(cipherText);
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(input, 0, input.Length));
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is CryptographicException || ex is ArgumentException)
            {
                return "";
            }
        }
    }
}
