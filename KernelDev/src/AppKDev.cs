/*
 * Reads appSettings entries, with a missing key giving "", and builds the next child code in a
 * tree whose codes add a fixed-width segment per level.
 */
using System;
using System.Configuration;

namespace KernelDev
{
    /// <summary>
    /// 应用公共函数：配置项读取、树形编码。
    /// </summary>
    public static class AppKDev
    {
        /// <summary>读取配置文件 appSettings 中的项；没有时为空串</summary>
        public static string AppWebSettings(string key)
        {
            return ConfigurationManager.AppSettings[key] ?? "";
        }

        /// <summary>
        /// 树形编码：父编码下一个子节点的编码。MaxChildNum为当前最大的子节点编码(或其末级部分)，无子节点时为空；
        /// NumLen为每级编码位数。例：("0102", "01", 2) → "0103"；("", "01", 2) → "0101"。
        /// </summary>
        public static string BulidTreeNumNext(string MaxChildNum, string ParentNum, int NumLen = 2)
        {
            string parent = ParentNum ?? "";
            string max = (MaxChildNum ?? "").Trim();
            long next = 1;
            if (max.Length > 0)
            {
                // Only the last NumLen digits count: "0102" gives 2 + 1 = 3, padded to "03"; 99 +
                // 1 gives "100", three digits, and non-digit text throws.
                string last = max.Length > NumLen ? max.Substring(max.Length - NumLen) : max;
                next = Convert.ToInt64(last) + 1;
            }
            return parent + next.ToString().PadLeft(NumLen, '0');
        }
    }
}
