/*
 * Thin wrappers: the configuration lookup forwards to KernelDev.AppKDev, and the cache methods
 * read and insert entries in the application-wide HttpRuntime.Cache.
 */
using System;
using System.Web;
using System.Web.Caching;

namespace LTP.Common
{
    /// <summary>
    /// 读 Web.config appSettings
    /// </summary>
    public static class ConfigHelper
    {
        public static string GetConfigString(string key)
        {
            return KernelDev.AppKDev.AppWebSettings(key);
        }
    }

    /// <summary>
    /// 应用程序缓存
    /// </summary>
    public static class DataCache
    {
        public static object GetCache(string CacheKey)
        {
            return HttpRuntime.Cache[CacheKey];
        }

        public static void SetCache(string CacheKey, object objObject, DateTime absoluteExpiration, TimeSpan slidingExpiration)
        {
            // No cache dependency is attached, and only one of the two expirations may be set; the
            // other must be Cache.NoAbsoluteExpiration or Cache.NoSlidingExpiration.
            HttpRuntime.Cache.Insert(CacheKey, objObject, null, absoluteExpiration, slidingExpiration);
        }
    }
}
