/*
 * Static helpers called directly from page code: login values kept in the ASP.NET session,
 * configuration lookups with fallbacks, date building and arithmetic that clamp out-of-range parts
 * instead of throwing, string and SQL-list shaping, hashing, HTTP and Excel connection strings,
 * and small database reads and stored-procedure calls. Some database helpers read LoginSQLConnStr,
 * so they need a request whose session already holds the login connection; the others take a
 * connection string as a parameter. Each database call opens and disposes its own connection. The
 * to-do and push methods share one writer and one lock, and each call appends one tab-separated
 * line to a local file.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using BusinessRule;

/// <summary>
/// 公用函数中处理类（Libraries）用到的部分：日期计算、登录值、统计批号、查询条件用的编号表等。
/// 登录值与 Libraries.BasePage 同用 Session 中同名的值。
/// </summary>
public static partial class AppGlobal
{
    #region 登录值（Session）
    /// <summary>
    /// Returns an empty string when there is no current request, no session state or no value under
    /// that name, so callers never get null.
    /// </summary>
    private static string SessionValue(string name)
    {
        if (HttpContext.Current == null || HttpContext.Current.Session == null) return "";
        object v = HttpContext.Current.Session[name];
        return v == null ? "" : v.ToString();
    }

    /// <summary>
    /// Outside a request or without session state the assignment is dropped without error, so the
    /// value cannot be read back afterwards.
    /// </summary>
    private static void SetSessionValue(string name, string value)
    {
        if (HttpContext.Current != null && HttpContext.Current.Session != null) HttpContext.Current.Session[name] = value;
    }

    /// <summary>
    /// The login connection string; GetDBName, Statist_Insert, Statist_Del and FillDictionaryList
    /// read it instead of taking a connection parameter.
    /// </summary>
    public static string LoginSQLConnStr { get { return SessionValue("LoginSQLConnStr"); } set { SetSessionValue("LoginSQLConnStr", value); } }
    public static string LoginCommID { get { return SessionValue("LoginCommID"); } set { SetSessionValue("LoginCommID", value); } }
    public static string LoginUserName { get { return SessionValue("LoginUserName"); } set { SetSessionValue("LoginUserName", value); } }
    public static string LoginRoles { get { return SessionValue("LoginRoles"); } set { SetSessionValue("LoginRoles", value); } }
    public static string LoginExcelSQL { get { return SessionValue("LoginExcelSQL"); } set { SetSessionValue("LoginExcelSQL", value); } }
    #endregion

    #region 常量与设置
    /// <summary>
    /// 查询条件“全部”的取值
    /// </summary>
    public const string KeyAll = "全部";

    /// <summary>
    /// 批量处理每批的条数（appSettings LimitCount，默认 500）
    /// </summary>
    public static int LimitCount
    {
        // A missing or non-numeric setting falls back to 500; any integer that parses, including 0
        // or a negative, is returned as is.
        get { int i; return int.TryParse(ConfigurationManager.AppSettings["LimitCount"], out i) ? i : 500; }
    }

    /// <summary>
    /// 房屋附件的保存目录，相对于网站目录（appSettings RoomFilePath，默认 UploadFiles\Room\）
    /// </summary>
    public static string RoomFilePath
    {
        get
        {
            string v = ConfigurationManager.AppSettings["RoomFilePath"];
            // A missing key and an empty value both give the default relative folder.
            return string.IsNullOrEmpty(v) ? "UploadFiles\\Room\\" : v;
        }
    }
    #endregion

    #region 日期
    /// <summary>
    /// 年、月、日组成日期；日超过当月天数时取月末
    /// </summary>
    public static DateTime CheckDate(int Year, int Month, int Day)
    {
        // The time parts are passed as zero, so the result is midnight of the clamped date.
        return CheckDateValue(Year, Month, Day, 0, 0, 0);
    }

    /// <summary>
    /// 年、月、日组成日期文本 yyyy-MM-dd；日超过当月天数时取月末；年为空时为空文本
    /// </summary>
    public static string CheckDate(string Year, string Month, string Day)
    {
        // A year that converts to 0 gives an empty string instead of being clamped up to year 1.
        if (StrToInt(Year) == 0) return "";
        return CheckDate(StrToInt(Year), StrToInt(Month), StrToInt(Day)).ToString("yyyy-MM-dd");
    }

    /// <summary>
    /// 年、月、日、时、分、秒组成时间；日超过当月天数时取月末
    /// </summary>
    public static DateTime CheckDateTime(int Year, int Month, int Day, int Hour, int Minute, int Second)
    {
        return CheckDateValue(Year, Month, Day, Hour, Minute, Second);
    }

    /// <summary>
    /// 年、月、日、时、分、秒、毫秒组成时间；日超过当月天数时取月末
    /// </summary>
    public static DateTime CheckDateTime(int Year, int Month, int Day, int Hour, int Minute, int Second, int Millisecond)
    {
        // Milliseconds are added after clamping and are not clamped themselves, so 1500 carries
        // over into the next second.
        return CheckDateValue(Year, Month, Day, Hour, Minute, Second).AddMilliseconds(Millisecond);
    }

    /// <summary>
    /// 年、月、日、时、分、秒组成时间文本 yyyy-MM-dd HH:mm:ss；日超过当月天数时取月末
    /// </summary>
    public static string CheckDateTime(string Year, string Month, string Day, string Hour, string Minute, string Second)
    {
        return CheckDateTime(StrToInt(Year), StrToInt(Month), StrToInt(Day), StrToInt(Hour), StrToInt(Minute), StrToInt(Second)).ToString("yyyy-MM-dd HH:mm:ss");
    }

    /// <summary>
    /// Each part is clamped into its valid range rather than rejected: year 1–9999, month 1–12, day
    /// 1 to that month's last day, hour 0–23, minute and second 0–59. Year and month are clamped
    /// before day because DaysInMonth needs both to be valid; for example month 2, day 31 in a
    /// non-leap year gives the 28th, and month 13 becomes 12.
    /// </summary>
    private static DateTime CheckDateValue(int Year, int Month, int Day, int Hour, int Minute, int Second)
    {
        Year = Math.Min(Math.Max(Year, 1), 9999);
        Month = Math.Min(Math.Max(Month, 1), 12);
        Day = Math.Min(Math.Max(Day, 1), DateTime.DaysInMonth(Year, Month));
        return new DateTime(Year, Month, Day, Math.Min(Math.Max(Hour, 0), 23), Math.Min(Math.Max(Minute, 0), 59), Math.Min(Math.Max(Second, 0), 59));
    }

    /// <summary>
    /// 两日期相差的天数（Date2 - Date1）
    /// </summary>
    public static int CompDateDay(DateTime Date1, DateTime Date2)
    {
        // The time of day is dropped first, so 23:00 on one day to 01:00 on the next counts as 1;
        // the result is negative when Date2 is earlier.
        return (Date2.Date - Date1.Date).Days;
    }

    public static int CompDateDay(string Date1, string Date2)
    {
        return CompDateDay(StrToDate(Date1), StrToDate(Date2));
    }

    /// <summary>
    /// 两日期相差的月数（Date2 - Date1，只计年月）
    /// </summary>
    public static int CompDateMonth(DateTime Date1, DateTime Date2)
    {
        // Days are ignored: the last day of one month to the first day of the next counts as 1,
        // and a Date2 before Date1 gives a negative count.
        return (Date2.Year - Date1.Year) * 12 + Date2.Month - Date1.Month;
    }

    public static int CompDateMonth(string Date1, string Date2)
    {
        return CompDateMonth(StrToDate(Date1), StrToDate(Date2));
    }

    /// <summary>
    /// 两日期之间（含首尾两天）的整月数与余下的天数
    /// </summary>
    public static void CompDateMonthDay(DateTime Date1, DateTime Date2, ref int Months, ref int Days)
    {
        // Both outputs are reset first, so an end before the start returns 0 months and 0 days.
        Months = 0;
        Days = 0;
        DateTime start = Date1.Date;
        DateTime end = Date2.Date;
        if (end < start) return;
        // A month counts as whole when the day before the same day-of-month one month further on
        // still falls on or before end. From the 15th of a month to the 20th two months on, the
        // 14th of each of the next two months qualifies, giving Months 2.
        while (start.AddMonths(Months + 1).AddDays(-1) <= end)
        {
            Months++;
        }
        // The remaining days include both ends: in the example above, the 15th to the 20th gives
        // 20 - 15 + 1 = 6, and two equal dates give 0 months and 1 day.
        Days = (end - start.AddMonths(Months)).Days + 1;
    }

    /// <summary>
    /// 月的天数
    /// </summary>
    public static int GetMaxDay(DateTime Date)
    {
        return DateTime.DaysInMonth(Date.Year, Date.Month);
    }

    /// <summary>
    /// 推 Months 个月，日为计费日 BearDay（超过当月天数取月末；BearDay 不大于 0 时保持原日）
    /// </summary>
    public static DateTime AddMonth(DateTime Date, int BearDay, int Months)
    {
        // AddMonths already moves a day past the target month's end back to that month's last day;
        // a positive BearDay then replaces the day.
        DateTime d = Date.AddMonths(Months);
        if (BearDay <= 0) return d;
        // A BearDay above the month's length is cut to the last day, so BearDay 31 moved into
        // February gives the 28th or 29th; the milliseconds of Date are not carried into the
        // rebuilt value.
        return new DateTime(d.Year, d.Month, Math.Min(BearDay, DateTime.DaysInMonth(d.Year, d.Month)), d.Hour, d.Minute, d.Second);
    }

    /// <summary>
    /// 日期的当天 23:59:59
    /// </summary>
    public static DateTime StrToDateEnd(string str)
    {
        // The result has zero milliseconds, so a time later than 23:59:59.000 on that day compares
        // as after it.
        return StrToDate(str).Date.AddDays(1).AddSeconds(-1);
    }

    /// <summary>
    /// 期间（yyyyMM、yyyy-MM、yyyy-MM-dd）的首日
    /// </summary>
    public static DateTime GetPeriodDate(string Period)
    {
        // Non-digits are stripped first, so yyyyMM, yyyy-MM and yyyy-MM-dd all become a run whose
        // first four digits are the year and whose next two are the month.
        string digits = Regex.Replace(Period ?? "", "[^0-9]", "");
        if (digits.Length >= 6)
        {
            // A month field of 00 or above 12 makes the DateTime constructor throw; input with
            // fewer than six digits goes to StrToDate instead.
            return new DateTime(int.Parse(digits.Substring(0, 4)), int.Parse(digits.Substring(4, 2)), 1);
        }
        DateTime d = StrToDate(Period);
        return new DateTime(d.Year, d.Month, 1);
    }

    /// <summary>
    /// 月份（"1"…"12"、"01"…）的英文名，预算明细表以它为列名
    /// </summary>
    public static string GetMonthStr(string Month)
    {
        int m = StrToInt(Month);
        // The invariant culture keeps the names in English, January to December, whatever the
        // server culture; values outside 1 to 12 give an empty string.
        return m >= 1 && m <= 12 ? CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(m) : "";
    }
    #endregion

    #region 取值与字符串
    /// <summary>
    /// 去掉首尾空白；null 为空串
    /// </summary>
    public static string StrToStr(string str)
    {
        return (str ?? "").Trim();
    }

    /// <summary>
    /// 行中与实体属性同名的列（不分大小写）写入实体；空值跳过
    /// </summary>
    public static void FillModel(DataRow row, object model)
    {
        ELBELIA.Common.TableSql.Fill(model, row);
    }

    /// <summary>
    /// 异常写入网站目录下 Log\Error_yyyy-MM-dd.log
    /// </summary>
    public static void LogError(Exception ex, string ReqPath)
    {
        // The log folder sits under the application root when ASP.NET hosts the code and under the
        // process base directory otherwise; CreateDirectory does nothing when the folder already
        // exists.
        string dir = Path.Combine(HttpRuntime.AppDomainAppPath ?? AppDomain.CurrentDomain.BaseDirectory, "Log");
        Directory.CreateDirectory(dir);
        // Appends are serialized on a shared lock object, so concurrent requests do not interleave
        // their writes to the same daily file.
        lock (mRandom)
        {
            File.AppendAllText(Path.Combine(dir, "Error_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log"),
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + ReqPath + Environment.NewLine + ex + Environment.NewLine);
        }
    }

    /// <summary>
    /// 取行中某列的值并转换；没有该列、值为空或转换不了时为默认值
    /// </summary>
    public static T GetCellValue<T>(DataRow row, string name, T defaultValue = default(T))
    {
        // A null row or a missing column returns the default instead of throwing.
        if (row == null || !row.Table.Columns.Contains(name)) return defaultValue;
        object v = row[name];
        // DBNull values and values whose text is empty are treated as absent.
        if (v == null || v == DBNull.Value || v.ToString() == "") return defaultValue;
        try
        {
            // For a nullable T the conversion targets the underlying type, so GetCellValue<int?>
            // on a cell holding "12" returns 12. The invariant culture makes "1.5" convert to
            // decimal whatever the server culture, and a conversion that fails falls back to the
            // default.
            Type t = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
            return defaultValue;
        }
    }

    /// <summary>
    /// 逗号分隔的值转为 SQL 的 'a','b' 列表
    /// </summary>
    public static string replaceStr(string str)
    {
        // Empty entries are dropped, and each value is trimmed, stripped of surrounding quotes and
        // has its inner quotes doubled: "a, 'b',,o'k" becomes 'a','b','o''k'. Null or empty input
        // gives an empty string.
        return string.Join(",", (str ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(s => "'" + s.Trim().Trim('\'').Replace("'", "''") + "'"));
    }

    /// <summary>
    /// 去掉重复项（保持次序）
    /// </summary>
    public static string[] RemoveDup(string[] arr)
    {
        // The default string comparison is ordinal and case-sensitive, so "A" and "a" are both
        // kept.
        return arr.Distinct().ToArray();
    }

    /// <summary>
    /// 票据号加 1：末尾数字部分加 1，位数不变
    /// </summary>
    public static string GetAddBillsSign(string BillsSign)
    {
        // The lazy prefix leaves all the trailing digits to the second group, so "12AB345" splits
        // into "12AB" and "345". A value without trailing digits, including null, is returned
        // unchanged.
        Match m = Regex.Match(BillsSign ?? "", "^(.*?)(\\d+)$");
        if (!m.Success) return BillsSign;
        string digits = m.Groups[2].Value;
        // Decimal accepts digit runs longer than long allows; a run beyond decimal's range makes
        // Parse throw.
        string next = (decimal.Parse(digits) + 1).ToString();
        // Leading zeros are restored to the old width: "A0099" gives "A0100", while "A99" grows to
        // "A100".
        return m.Groups[1].Value + (next.Length < digits.Length ? next.PadLeft(digits.Length, '0') : next);
    }

    /// <summary>
    /// 标准说明中某项的值（StartDegree=1;EndDegree=2 或 &lt;StartDegree&gt;1&lt;/StartDegree&gt;）
    /// </summary>
    public static string GetStanMemoValue(string StanMemo, string Key)
    {
        string memo = StanMemo ?? "";
        // The tag form is tried first and wins when both forms are present.
        Match x = Regex.Match(memo, "<" + Regex.Escape(Key) + ">(.*?)</" + Regex.Escape(Key) + ">");
        if (x.Success) return x.Groups[1].Value;
        // The key=value form accepts =, : or a full-width colon, and the value runs up to the next
        // comma or semicolon of either width: for "StartDegree=1;EndDegree=2" and Key EndDegree
        // the result is "2".
        Match kv = Regex.Match(memo, Regex.Escape(Key) + "\\s*[=:：]\\s*([^;,；，]*)");
        return kv.Success ? kv.Groups[1].Value.Trim() : "";
    }

    /// <summary>
    /// 查询视图的后缀：选了费用项目 A、房屋 B、车位 C
    /// </summary>
    public static string GetViewSearchFlag(string CostIDs, string RoomIDs, string ParkIDs)
    {
        // The letters are appended in a fixed order, so choosing cost items and parking spaces
        // gives "AC", and choosing nothing gives an empty suffix.
        return (string.IsNullOrEmpty(CostIDs) ? "" : "A") + (string.IsNullOrEmpty(RoomIDs) ? "" : "B") + (string.IsNullOrEmpty(ParkIDs) ? "" : "C");
    }

    /// <summary>
    /// 汉字串的拼音首字母（大写）；非汉字保留
    /// </summary>
    public static string getSpells(string str)
    {
        StringBuilder sb = new StringBuilder();
        Encoding gb = Encoding.GetEncoding("gb2312");
        int[] areaCode = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52698, 52698, 52980, 53689, 54481, 55290 };
        const string letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        foreach (char c in str ?? "")
        {
            // A character that encodes to a single GB2312 byte is kept, only uppercased.
            byte[] b = gb.GetBytes(c.ToString());
            if (b.Length < 2) { sb.Append(char.ToUpper(c)); continue; }
            // The two bytes form one code, which is looked up in the ascending table: the slot i
            // with areaCode[i] <= code < areaCode[i + 1] gives letters[i]. Slots whose two bounds
            // are equal never match, and a code outside every slot keeps the original character.
            int code = b[0] * 256 + b[1];
            char letter = c;
            for (int i = 0; i < 26; i++)
            {
                if (code >= areaCode[i] && code < areaCode[i + 1] && areaCode[i] != areaCode[i + 1])
                {
                    letter = letters[i];
                    break;
                }
            }
            sb.Append(letter);
        }
        return sb.ToString();
    }
    #endregion

    #region 加密
    /// <summary>
    /// MD5（32 位小写十六进制）
    /// </summary>
    public static string GetMd5Hash(string input)
    {
        using (MD5 md5 = MD5.Create())
        {
            byte[] data = md5.ComputeHash(Encoding.UTF8.GetBytes(input ?? ""));
            // Each byte becomes two lowercase hex digits, 32 characters in all; null input is
            // hashed as an empty string.
            return string.Concat(data.Select(x => x.ToString("x2")));
        }
    }

    /// <summary>
    /// 邮箱密码的摘要（MD5）
    /// </summary>
    public static string GetWebMailPwd(string Pwd)
    {
        return GetMd5Hash(Pwd);
    }

    /// <summary>
    /// 银行代收设置的校验摘要（SHA1，40 位小写十六进制）
    /// </summary>
    public static string Hash(string input)
    {
        using (SHA1 sha = SHA1.Create())
        {
            byte[] data = sha.ComputeHash(Encoding.UTF8.GetBytes(input ?? ""));
            // Uses the same UTF-8 encoding and hex form as GetMd5Hash; SHA1's 20 bytes give 40
            // characters.
            return string.Concat(data.Select(x => x.ToString("x2")));
        }
    }
    #endregion

    #region HTTP 与 Excel 连接
    /// <summary>
    /// 发 HTTP 请求：Data 为空时 GET，否则 POST（表单编码），返回应答正文
    /// </summary>
    public static string SendHttp(string Url, string Data)
    {
        using (WebClient wc = new WebClient())
        {
            // UTF-8 is used both to encode the POST body and to decode the response.
            wc.Encoding = Encoding.UTF8;
            // WebClient throws a WebException on a failed connection or an error status instead of
            // returning the error body.
            if (string.IsNullOrEmpty(Data)) return wc.DownloadString(Url);
            wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            return wc.UploadString(Url, Data);
        }
    }

    /// <summary>
    /// Excel 文件的 OleDb 连接串（.xls 用 Jet，.xlsx 用 ACE）
    /// </summary>
    public static string GetExcelVersionConnection(string FilePath)
    {
        // The extension check ignores case; anything other than .xls, including .xlsx, .xlsm or no
        // extension, gets the ACE provider.
        if (Path.GetExtension(FilePath ?? "").ToLower() == ".xls")
        {
            // HDR=Yes reads the first row as column names, and IMEX=1 makes mixed-type columns
            // come back as text.
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FilePath + ";Extended Properties='Excel 8.0;HDR=Yes;IMEX=1'";
        }
        return ACE_ConnStr(FilePath);
    }

    /// <summary>
    /// Excel 文件的 ACE OleDb 连接串
    /// </summary>
    public static string ACE_ConnStr(string FilePath)
    {
        return "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + FilePath + ";Extended Properties='Excel 12.0;HDR=Yes;IMEX=1'";
    }
    #endregion

    #region 数据库
    // 第一行第一列的文本；没有或为 NULL 时为空串
    private static string Scalar(string ConnStr, string Sql, params SqlParameter[] Parameters)
    {
        using (SqlConnection conn = new SqlConnection(ConnStr))
        using (SqlCommand cmd = new SqlCommand(Sql, conn))
        {
            cmd.Parameters.AddRange(Parameters);
            conn.Open();
            object o = cmd.ExecuteScalar();
            // A query that returns no rows and a NULL first cell both give an empty string.
            return o == null || o == DBNull.Value ? "" : o.ToString();
        }
    }

    private static void Proc(string ConnStr, string ProcName, params SqlParameter[] Parameters)
    {
        using (SqlConnection conn = new SqlConnection(ConnStr))
        using (SqlCommand cmd = new SqlCommand(ProcName, conn))
        {
            // ProcName is run as the name of a stored procedure, not as SQL text, and no result is
            // read.
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddRange(Parameters);
            conn.Open();
            cmd.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// 登录公司业务库的库名（登录连接的 Initial Catalog）
    /// </summary>
    public static string GetDBName(string CorpID)
    {
        // Reads the database name from the session's login connection string instead of querying
        // the database.
        return new SqlConnectionStringBuilder(LoginSQLConnStr).InitialCatalog;
    }

    /// <summary>
    /// 用户名
    /// </summary>
    public static string GetUserName(string UserCode, string ConnStr)
    {
        return Scalar(ConnStr, "SELECT UserName FROM Tb_Sys_User WHERE UserCode=@UserCode", new SqlParameter("@UserCode", UserCode ?? ""));
    }

    /// <summary>
    /// 公司的系统版本（核心库 Tb_System_Corp.SysVersion）
    /// </summary>
    public static string GetSysVersion(int CorpID)
    {
        // Uses the SQLContionString appSetting rather than the session login connection, so it
        // does not depend on session state.
        return Scalar(ConfigurationManager.AppSettings["SQLContionString"], "SELECT SysVersion FROM Tb_System_Corp WHERE CorpID=@CorpID", new SqlParameter("@CorpID", CorpID));
    }

    /// <summary>
    /// 统计批号登记（统计运行中）
    /// </summary>
    public static void Statist_Insert(string StatCode, int CorpID, int CommID, string UserCode, string StatMemo)
    {
        // Runs against the session login connection; Statist_Del with the same StatCode removes
        // the entry.
        new VelneRo(LoginSQLConnStr).System_Statist_Insert(StatCode, CorpID, CommID, UserCode, StatMemo);
    }

    /// <summary>
    /// 统计批号删除（统计结束）
    /// </summary>
    public static void Statist_Del(string StatCode)
    {
        new VelneRo(LoginSQLConnStr).System_Statist_Del(StatCode);
    }

    /// <summary>
    /// 查询所选费用项目（及标准）登记到本次查询（OptUserCode + OptCode）
    /// </summary>
    public static void InsCostID(string CostIDs, string StanIDs, string OptUserCode, string OptCode, string ConnStr)
    {
        // Null arguments are sent as empty strings; the OptUserCode and OptCode pair is also
        // passed by InsRoomID and InsParkID, so all three can register against the same search.
        Proc(ConnStr, "Proc_HSPR_Search_InsCostID", new SqlParameter("@CostIDs", CostIDs ?? ""), new SqlParameter("@StanIDs", StanIDs ?? ""),
            new SqlParameter("@OptUserCode", OptUserCode ?? ""), new SqlParameter("@OptCode", OptCode ?? ""));
    }

    public static void InsCostID(string CostIDs, string OptUserCode, string OptCode, string ConnStr)
    {
        // Without standards, StanIDs is passed as an empty string.
        InsCostID(CostIDs, "", OptUserCode, OptCode, ConnStr);
    }

    /// <summary>
    /// 查询所选房屋登记到本次查询
    /// </summary>
    public static void InsRoomID(string RoomIDs, string OptUserCode, string OptCode, string ConnStr)
    {
        Proc(ConnStr, "Proc_HSPR_Search_InsRoomID", new SqlParameter("@RoomIDs", RoomIDs ?? ""),
            new SqlParameter("@OptUserCode", OptUserCode ?? ""), new SqlParameter("@OptCode", OptCode ?? ""));
    }

    /// <summary>
    /// 查询所选车位登记到本次查询
    /// </summary>
    public static void InsParkID(string ParkIDs, string OptUserCode, string OptCode, string ConnStr)
    {
        Proc(ConnStr, "Proc_HSPR_Search_InsParkID", new SqlParameter("@ParkIDs", ParkIDs ?? ""),
            new SqlParameter("@OptUserCode", OptUserCode ?? ""), new SqlParameter("@OptCode", OptCode ?? ""));
    }

    /// <summary>
    /// 项目是否开启某类审核（审核设置 Tb_HSPR_AuditingSet 的 IsAuditingN 列，N 为审核类型）
    /// </summary>
    public static bool GetIsAuditing(int CommID, object AuditType, string ConnStr)
    {
        // Builds the extra condition " and CommID = N" from the project number and hands it to the
        // string overload.
        return GetIsAuditing(" and CommID = " + CommID, AuditType, ConnStr);
    }

    public static bool GetIsAuditing(string SQLEx, object AuditType, string ConnStr)
    {
        string col = Convert.ToString(AuditType);
        // A numeric audit type such as 3 becomes the column IsAuditing3; any other text is used as
        // the column name as given.
        if (Regex.IsMatch(col, "^\\d+$")) col = "IsAuditing" + col;
        DataTable dt = new VelneRo(ConnStr).HSPR_AuditingSet_Base_Filter(SQLEx ?? "");
        // Only the first returned row is read, and the setting counts as on only when its text is
        // exactly "1"; no rows or no such column means off.
        return dt.Rows.Count > 0 && dt.Columns.Contains(col) && Convert.ToString(dt.Rows[0][col]) == "1";
    }

    /// <summary>
    /// 某年月的应收是否已生成完成
    /// </summary>
    public static bool RecknoFees_Check(System.Web.UI.Page Page, int Year, int Month, string CommID, string ConnStr)
    {
        // The range runs from the month's first day to its last: month 2 of a leap year covers the
        // 1st to the 29th. A month outside 1–12 makes the constructor throw.
        DateTime begin = new DateTime(Year, Month, 1);
        return new VelneRo(ConnStr).HSPR_RecknoFees_Check(StrToInt(CommID), begin.ToString("yyyy-MM-dd"), begin.AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd"));
    }
    #endregion

    #region 客户房号、项目类型
    /// <summary>
    /// 重写客户的房号汇总（各房号带建筑面积、房屋状态，同 RoomRental.Customer_UpdateRoomSigns）
    /// </summary>
    public static void UpdateCust_RoomSign(int CommID, long CustID, string ConnStr)
    {
        // A customer number of 0 writes nothing.
        if (CustID == 0)
            return;
        DataTable RoomSignsData = new VelneRo(ConnStr).HSPR_CustomerRoomSigns_Seach(CustID, 0);
        // With no rooms found the stored summary is left as it was, unlike
        // LeaseContract_UpdateRoomSigns, which writes an empty one.
        if (RoomSignsData.Rows.Count > 0)
        {
            new VelneRo(ConnStr).HSPR_Customer_UpdateRoomSigns(CommID, CustID, RoomSignsText(RoomSignsData), RoomSignsData.Rows.Count);
        }
        RoomSignsData.Dispose();
    }

    // 房号汇总：各房号带建筑面积、房屋状态，以 <br> 分隔
    private static string RoomSignsText(DataTable RoomSignsData)
    {
        string StrRoomSigns = "";
        foreach (DataRow DR in RoomSignsData.Rows)
        {
            // Each entry is the room sign with its building area in red, plus the room state in
            // green when it has a name, for example A101<font color=red>[80]</font><font
            // color=green>[Vacant]</font>; entries are joined by <br>, with none before the first.
            string RoomSign = DR["RoomSign"].ToString() + "<font color=red>[" + DR["BuildArea"].ToString() + "]</font>";
            if (DR["RoomStateName"].ToString() != "")
                RoomSign = RoomSign + "<font color=green>[" + DR["RoomStateName"].ToString() + "]</font>";
            StrRoomSigns = StrRoomSigns != "" ? StrRoomSigns + "<br>" + RoomSign : RoomSign;
        }
        return StrRoomSigns;
    }

    /// <summary>
    /// 项目的类型（Tb_HSPR_Community.CommKind）；没有时为空串
    /// </summary>
    public static string GetCommKind(int CommID, string ConnStr)
    {
        return Scalar(ConnStr, "SELECT CommKind FROM Tb_HSPR_Community WHERE CommID = @CommID", new SqlParameter("@CommID", SqlDbType.Int) { Value = CommID });
    }
    #endregion

    #region 蓝凌OA待办
    /// <summary>
    /// 向蓝凌OA发送待办（标题、时间、接收人、内容）。蓝凌OA服务不在本机：这里是其替身，
    /// 每条待办记一行到 appSettings 的 LanlingOAStandInLog 所指文件（默认：临时目录 lanling-oa-standin.log）
    /// </summary>
    public static void SendLanlingOAToDone(string Title, string SendTime, string Receiver, string Content)
    {
        // Records the title, time, receiver and content as one line in a local log file; this
        // method makes no network call.
        AppendStandInLog("LanlingOAStandInLog", "lanling-oa-standin.log", Title, SendTime, Receiver, Content);
    }

    /// <summary>
    /// One lock guards the appends of both the to-do log and the push log, even when they write to
    /// different files.
    /// </summary>
    private static readonly object LanlingLogGate = new object();

    // 替身日志：一行以制表符分隔的时间与各项，写入 appSettings[Setting] 所指文件（默认：临时目录下 DefaultName）
    private static void AppendStandInLog(string Setting, string DefaultName, params string[] Fields)
    {
        string log = ConfigurationManager.AppSettings[Setting];
        // An unset or empty setting puts the file in the temporary folder of the process's user.
        if (string.IsNullOrEmpty(log)) log = Path.Combine(Path.GetTempPath(), DefaultName);
        // The sortable "s" format gives a yyyy-MM-ddTHH:mm:ss timestamp, followed by each field,
        // all separated by tabs.
        string line = DateTime.Now.ToString("s") + "\t" + string.Join("\t", Fields);
        // Line breaks inside fields become spaces, so each call adds exactly one line.
        lock (LanlingLogGate) File.AppendAllText(log, line.Replace("\r", " ").Replace("\n", " ") + Environment.NewLine);
    }
    #endregion

    #region 微信推送
    /// <summary>
    /// 登记一条微信推送（信息编号、类别、发送机构）。微信推送服务不在本机：这里是其替身，
    /// 每条推送记一行到 appSettings 的 WXPushStandInLog 所指文件（默认：临时目录 wx-push-standin.log）
    /// </summary>
    public static void InsertWXPush(string InfoID, DataTable Data, string PushType, string ConnStr, string OrganName)
    {
        // Only the information number, the push type and the organisation name are written to the
        // log line.
        AppendStandInLog("WXPushStandInLog", "wx-push-standin.log", InfoID, PushType, OrganName);
    }
    #endregion
}
