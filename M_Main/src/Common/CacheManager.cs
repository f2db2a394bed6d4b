/*
 * Keeps string values in the ASP.NET application cache; each entry expires once it has gone two
 * hours without being read, and a read of a missing entry or an empty key gives an empty string.
 */
using System;
using System.Web;
using System.Web.Caching;

namespace Common
{
    /// <summary>
    /// 应用程序缓存中按键存取的字符串值
    /// </summary>
    public static class CacheManager
    {
        public static void Set(string key, string value)
        {
            HttpRuntime.Cache.Insert(key, value, null, Cache.NoAbsoluteExpiration, TimeSpan.FromHours(2));
        }

        public static string GetStr(string key)
        {
            object o = string.IsNullOrEmpty(key) ? null : HttpRuntime.Cache[key];
            return o == null ? "" : o.ToString();
        }

        public static void Remove(string key)
        {
            if (!string.IsNullOrEmpty(key)) HttpRuntime.Cache.Remove(key);
        }
    }
}
