// Stands in for BGYDES3, the partner's 3DES helper (the callers exchange Package/TimeStamp encrypted with it):
// TripleDES, CBC, PKCS7, key and IV from the UTF-8 bytes of the settings KEY/IV, cipher text as Base64.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Libraries
{
    public static class BGYDES3
    {
        public static string EncryptDES(string plainText, string key, string iv)
        {
            using (TripleDES des = Create(key, iv))
            using (ICryptoTransform t = des.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(plainText ?? "");
                return Convert.ToBase64String(t.TransformFinalBlock(data, 0, data.Length));
            }
        }

        public static string DecryptDES(string cipherText, string key, string iv)
        {
            using (TripleDES des = Create(key, iv))
            using (ICryptoTransform t = des.CreateDecryptor())
            {
                byte[] data = Convert.FromBase64String(cipherText ?? "");
                return Encoding.UTF8.GetString(t.TransformFinalBlock(data, 0, data.Length));
            }
        }

        private static TripleDES Create(string key, string iv)
        {
            TripleDES des = TripleDES.Create();
            des.Mode = CipherMode.CBC;
            des.Padding = PaddingMode.PKCS7;
            des.Key = Encoding.UTF8.GetBytes(key);
            des.IV = Encoding.UTF8.GetBytes(iv);
            return des;
        }
    }
}
