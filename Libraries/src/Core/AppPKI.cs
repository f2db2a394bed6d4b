// Stands in for AppPKI (signing helper of the app interface): only getMd5Hash, the MD5 of the UTF-8 text as lower-case hex.
namespace Libraries
{
    public static class AppPKI
    {
        public static string getMd5Hash(string input)
        {
            return AppGlobal.GetMd5Hash(input);
        }
    }
}
