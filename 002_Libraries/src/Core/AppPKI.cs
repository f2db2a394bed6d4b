// Stands in for AppPKI (signing helper of the app interface): only getMd5Hash, the MD5 of the UTF-8 text as lower-case hex.
using System.Security.Cryptography;
using System.Text;

namespace Libraries
{
    public static class AppPKI
    {
        public static string getMd5Hash(string input)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(input ?? ""));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash) sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
