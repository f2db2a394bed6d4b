/*
 * Static helpers shared across the application. They convert strings to numbers and dates
 * leniently, falling back to fixed defaults instead of throwing. They also prepare SQL text:
 * doubling quotes, escaping LIKE wildcards, and checking a condition fragment against a whitelist
 * pattern. The rest build a timestamped random suffix for report file names and look up a
 * community name through VelneRo. The only shared state is one Random, guarded by a lock.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using BusinessRule;

/// <summary>
/// 公用函数：类型转换、SQL 字符串处理、公用查询。
/// 放在全局命名空间，各部分(Libraries、M_Main、ReportSuper)不加引用即可使用。
/// </summary>
public static partial class AppGlobal
{
    /// <summary>
    /// One generator for the whole process; ReportRnd locks on it because Random is not safe for
    /// concurrent use.
    /// </summary>
    private static readonly Random mRandom = new Random();

    /// <summary>
    /// 字符串转整数，不能转换时为 0
    /// </summary>
    public static int StrToInt(string str)
    {
        int ret;
        // Null becomes "" and surrounding spaces are trimmed. So " 42 " gives 42, while null,
        // "4.2" or a value beyond the int range all give 0.
        if (int.TryParse((str ?? "").Trim(), out ret))
        {
            return ret;
        }
        return 0;
    }

    /// <summary>
    /// 字符串转长整数，不能转换时为 0
    /// </summary>
    public static long StrToLong(string str)
    {
        long ret;
        if (long.TryParse((str ?? "").Trim(), out ret))
        {
            return ret;
        }
        return 0;
    }

    /// <summary>
    /// 字符串转数值，不能转换时为 0
    /// </summary>
    public static decimal StrToDec(string str)
    {
        decimal ret;
        if (decimal.TryParse((str ?? "").Trim(), out ret))
        {
            return ret;
        }
        return 0;
    }

    /// <summary>
    /// 字符串转日期，不能转换时为 1900-01-01
    /// </summary>
    public static DateTime StrToDate(string str)
    {
        DateTime ret;
        // Parsing follows the current culture. Any text that fails, null included, yields
        // 1900-01-01 rather than DateTime.MinValue.
        if (DateTime.TryParse((str ?? "").Trim(), out ret))
        {
            return ret;
        }
        return new DateTime(1900, 1, 1);
    }

    /// <summary>
    /// 日期字符串取日期部分(yyyy-MM-dd)，不是日期时为空串
    /// </summary>
    public static string StrDateToDate(string str)
    {
        DateTime ret;
        if (DateTime.TryParse((str ?? "").Trim(), out ret))
        {
            return ret.ToString("yyyy-MM-dd");
        }
        return "";
    }

    /// <summary>
    /// 日期字符串取日期时间(yyyy-MM-dd HH:mm:ss)，不是日期时为空串
    /// </summary>
    public static string StrDateToDateHMS(string str)
    {
        DateTime ret;
        if (DateTime.TryParse((str ?? "").Trim(), out ret))
        {
            return ret.ToString("yyyy-MM-dd HH:mm:ss");
        }
        return "";
    }

    /// <summary>
    /// 四舍五入到指定小数位
    /// </summary>
    public static decimal Round(decimal value, int decimals)
    {
        // With AwayFromZero, 2.345 at two decimals becomes 2.35; the default banker's rounding
        // would give 2.34.
        return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
    }

    /// <summary>
    /// SQL 字符串值：单引号成对
    /// </summary>
    public static string ChkStr(string str)
    {
        return (str ?? "").Replace("'", "''");
    }

    /// <summary>
    /// Matches one constant: an integer or decimal that may be negative, or a quoted string that
    /// may carry an N prefix and doubles any quote inside it.
    /// </summary>
    private const string mSqlValue = @"(-?[0-9]+(\.[0-9]+)?|N?'([^']|'')*')";
    /// <summary>
    /// Anchored by \A and \z, so the whole fragment must be zero or more terms. Each term is
    /// and/or, a dotted column name, then a comparison, like, or an in-list, with constant values
    /// only; case is ignored.
    /// </summary>
    private static readonly Regex mSqlTerms = new Regex(@"\A(\s*\b(and|or)\s+[a-z_][a-z0-9_]*(\.[a-z_][a-z0-9_]*)*(\s*(<>|!=|>=|<=|=|>|<)\s*" + mSqlValue
        + @"|\s+(not\s+)?like\s*" + mSqlValue + @"|\s+in\s*\(\s*" + mSqlValue + @"(\s*,\s*" + mSqlValue + @")*\s*\)))*\s*\z", RegexOptions.IgnoreCase);

    /// <summary>
    /// SQL 条件片段：只由“and|or 列 比较符 常量”组成时原样返回，否则返回不匹配任何行的条件
    /// </summary>
    public static string ChkSqlTerms(string sql)
    {
        // " and CommID = 5 or Name like N'A%'" comes back unchanged. " and a = b" has a column on
        // the right, so it is replaced by " and 1<0". Null and "" match with zero terms and return
        // "".
        return mSqlTerms.IsMatch(sql ?? "") ? (sql ?? "") : " and 1<0";
    }

    /// <summary>
    /// SQL 字符串值：单引号成对
    /// </summary>
    public static string CutSqlStr(string str)
    {
        return ChkStr(str);
    }

    /// <summary>
    /// LIKE 条件中的通配符按字面处理
    /// </summary>
    public static string ToWildcard(string str)
    {
        // '[' must be escaped first, or the brackets added around % and _ would be escaped again.
        // Example: "5%_[" becomes "5[%][_][[]".
        return (str ?? "").Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]");
    }

    /// <summary>
    /// 报表文件名用的随机串
    /// </summary>
    public static string ReportRnd()
    {
        lock (mRandom)
        {
            // Fourteen timestamp digits plus a number from 1000 to 9999, so the result is always
            // 18 characters.
            return DateTime.Now.ToString("yyyyMMddHHmmss") + mRandom.Next(1000, 10000).ToString();
        }
    }

    /// <summary>
    /// 小区名称
    /// </summary>
    public static string GetCommName(int CommID, string SQLConnStr)
    {
        DBComTables.Sys.TbHSPRCommunity Item = new DBComTables.Sys.TbHSPRCommunity();
        Item.CommID = CommID;
        // Only CommID is set on the filter item. The first matching row supplies CommName, and no
        // row gives "".
        DataTable dt = new VelneRo(SQLConnStr).HSPR_Community_Base_Filter(ref Item);
        if (dt.Rows.Count > 0)
        {
            return dt.Rows[0]["CommName"].ToString();
        }
        return "";
    }
}
