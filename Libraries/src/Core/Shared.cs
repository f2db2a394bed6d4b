/*
 * Gathers small shared helpers across several namespaces: direct SQL execution, sort constants,
 * value-to-text and parsing extensions, JSON result builders, list-to-table conversion, file
 * logging, HTTP posting and bulk inserts. Most of them forward to AppGlobal, Common.SystemBase,
 * Libraries helpers or library calls. The parts that work together are these: BatchOperate turns
 * an entity list into a DataTable through AppUitls and writes it with SqlBulkCopy, and
 * DResult.Failed logs through Logger before building its JSON.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Web;
using Newtonsoft.Json;

namespace Libraries
{
    /// <summary>
    /// 直接执行 SQL
    /// </summary>
    public static class AppSqlHelper
    {
        public static int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText)
        {
            // Each call opens and disposes its own connection and runs the text with no parameters
            // or transaction. It returns the rows affected, which is -1 for statements that report
            // none.
            using (SqlConnection conn = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(cmdText, conn))
            {
                cmd.CommandType = cmdType;
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }
    }
}

namespace Libraries
{
    /// <summary>
    /// 排序：0 升序 1 降序（BaseGetData 的排序参数）
    /// </summary>
    public enum SortEnum
    {
        ASC = 0,
        DESC = 1
    }

    /// <summary>
    /// 排序参数取值：0 升序 1 降序
    /// </summary>
    public static class SortStyle
    {
        public const int Ascending = 0;
        public const int Descending = 1;
    }

    /// <summary>
    /// 上传的附件（附件名、保存路径、编号）
    /// </summary>
    public class UpLoadFileInfo
    {
        public string AdjunctCode { get; set; }
        public string AdjunctName { get; set; }
        public string FilPath { get; set; }
    }

    /// <summary>
    /// 取文本扩展
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// 值的文本；null、DBNull 为空串
        /// </summary>
        public static string AsString(this object value)
        {
            // DBNull.Value is a singleton, so this reference comparison catches every database
            // null and turns it into an empty string.
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }

        /// <summary>
        /// The parsing rules are AppGlobal's; these wrappers only let the calls be written as
        /// extension methods on a string.
        /// </summary>
        public static string StrToStr(this string value)
        {
            return AppGlobal.StrToStr(value);
        }

        public static int StrToInt(this string value)
        {
            return AppGlobal.StrToInt(value);
        }

        public static long StrToLong(this string value)
        {
            return AppGlobal.StrToLong(value);
        }
    }

    /// <summary>
    /// EasyUI 树节点
    /// </summary>
    public class JsonTree
    {
        public string id { get; set; }
        public string text { get; set; }
        public System.Collections.Generic.Dictionary<string, string> attributes { get; set; }
        public System.Collections.Generic.List<JsonTree> children { get; set; }
    }
}

namespace Dapper
{
    /// <summary>
    /// 读取器扩展（与 Dapper.DataConversion.ToDataSet 同：每个结果集一个 DataTable）
    /// </summary>
    public static class DataReaderExtensions
    {
        /// <summary>
        /// Lets a reader be turned into a DataSet with extension-method syntax; the reader is
        /// passed on unchanged.
        /// </summary>
        public static DataSet ToDataSet(this IDataReader reader)
        {
            return DataConversion.ToDataSet(reader);
        }
    }
}

namespace ELBELIA.DBUtility
{
    /// <summary>
    /// 日期扩展
    /// </summary>
    public static class DateTimeExtensions
    {
        /// <summary>
        /// 当天的 23:59:59
        /// </summary>
        public static DateTime ToDateTime235959(this DateTime date)
        {
            // Takes midnight of the next day and steps back one second, so any time on a given day
            // maps to 23:59:59 of that day with no fractional seconds.
            return date.Date.AddDays(1).AddSeconds(-1);
        }
    }
}

namespace Common
{
    /// <summary>
    /// 行取值扩展
    /// </summary>
    public static class DataRowExtensions
    {
        /// <summary>
        /// 取列值的文本；没有该列或值为空时为空串
        /// </summary>
        public static string GetCellValue(this DataRow row, string name)
        {
            // Guards against a null row, a missing column and a database null, so optional columns
            // read as empty instead of throwing.
            if (row == null || !row.Table.Columns.Contains(name) || row[name] == DBNull.Value) return "";
            return row[name].ToString();
        }

        /// <summary>
        /// 取列值并转换；没有该列、值为空或转换不了时为默认值
        /// </summary>
        public static T GetCellValue<T>(this DataRow row, string name, T defaultValue = default(T))
        {
            return AppGlobal.GetCellValue(row, name, defaultValue);
        }
    }

    /// <summary>
    /// SQL 文本与数值的安全转换
    /// </summary>
    public static class DataSecurity
    {
        /// <summary>
        /// 用于 SQL 字符串字面量：单引号成对
        /// </summary>
        public static string FilteSQLStr(string str)
        {
            return AppGlobal.ChkStr(str);
        }

        public static int StrToInt(object str)
        {
            // A null object passes null through; any other object goes through ToString first, so
            // a boxed 12 is parsed from "12".
            return AppGlobal.StrToInt(str == null ? null : str.ToString());
        }

        public static long StrToLong(object str)
        {
            return AppGlobal.StrToLong(str == null ? null : str.ToString());
        }

        public static decimal StrToDecimal(object str)
        {
            decimal d;
            // The text is trimmed and parsed with NumberStyles.Any in the invariant culture, so "
            // 1,234.50 " gives 1234.50 and "(5)" gives -5. A null or unparsable value gives 0.
            return str != null && decimal.TryParse(str.ToString().Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0;
        }
    }

    /// <summary>
    /// 处理结果 JSON：{"result":…,"msg":…,"data":…}；列表为 {"result":true,"msg":…,"total":…,"rows":[…]}
    /// </summary>
    public static class DResult
    {
        private static string Json(bool result, string msg, object data)
        {
            // A null msg or null data becomes an empty string, so the JSON always carries all
            // three keys and data is "" rather than null.
            return JsonConvert.SerializeObject(new { result = result, msg = msg ?? "", data = data ?? "" });
        }

        public static string Success()
        {
            return Json(true, "成功", null);
        }

        public static string Success(string msg)
        {
            return Json(true, msg, null);
        }

        public static string Success(object data)
        {
            return Json(true, "成功", data);
        }

        public static string Success(int total, DataTable rows)
        {
            // Json.NET writes the DataTable as an array of row objects keyed by column name under
            // rows.
            return JsonConvert.SerializeObject(new { result = true, msg = "成功", total = total, rows = rows });
        }

        public static string Failed(string msg, Exception ex = null)
        {
            // Logs only when an exception is given, with msg or "Failed" as the title. The message
            // returned falls back to the exception's message, then to the default failure text, so
            // Failed(null, ex) returns ex.Message.
            if (ex != null) new Logger().WriteLog(msg ?? "Failed", ex.ToString());
            return Json(false, msg ?? (ex == null ? "失败" : ex.Message), null);
        }

        public static string Failure(string msg)
        {
            return Json(false, msg, null);
        }

        public static string Error(string msg, Exception ex)
        {
            // Gives the same JSON, and the same logging, as Failed.
            return Failed(msg, ex);
        }

        public static string SearchFailure()
        {
            return Json(false, "查询失败", null);
        }

        public static string IncorrectParams(string msg)
        {
            return Json(false, msg, null);
        }
    }

    /// <summary>
    /// 列表转数据集
    /// </summary>
    public class AppUitls
    {
        /// <summary>
        /// Shared instance used by InsertSingleTable&lt;T&gt;; the class holds no state between
        /// calls.
        /// </summary>
        public static readonly AppUitls Current = new AppUitls();

        /// <summary>
        /// 实体列表转 DataSet：列为实体的公共属性
        /// </summary>
        public DataSet ToDataSet1(IList list, string dataSetName)
        {
            DataSet ds = new DataSet(dataSetName);
            DataTable dt = new DataTable();
            ds.Tables.Add(dt);
            // A null or empty list still yields a dataset with one column-less table, so Tables[0]
            // is always present for callers.
            if (list == null || list.Count == 0) return ds;
            // Columns come from the first item's runtime type, so all items must share its
            // properties.
            PropertyInfo[] props = list[0].GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo p in props)
            {
                // A nullable property becomes a column of its underlying type, for example int?
                // becomes int; null values are stored as DBNull.
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                dt.Columns.Add(p.Name, t);
            }
            foreach (object item in list)
            {
                DataRow row = dt.NewRow();
                foreach (PropertyInfo p in props)
                {
                    row[p.Name] = p.GetValue(item, null) ?? DBNull.Value;
                }
                dt.Rows.Add(row);
            }
            return ds;
        }
    }

    /// <summary>
    /// 日志：写入网站目录下 Log\yyyy-MM-dd.log（无网站时为程序目录）
    /// </summary>
    public class Logger
    {
        public static readonly Logger Current = new Logger();

        public void WriteLog(string message)
        {
            WriteLog("", message);
        }

        public void WriteLog(string title, string message)
        {
            // HttpRuntime.AppDomainAppPath is null outside a web application, so the application
            // base directory is used instead. The Log folder is created if it is absent.
            string dir = Path.Combine(HttpRuntime.AppDomainAppPath ?? AppDomain.CurrentDomain.BaseDirectory, "Log");
            Directory.CreateDirectory(dir);
            // Current is a single static object, so every Logger, including ones made with new,
            // takes the same lock, and appends within this process do not interleave.
            lock (Current)
            {
                File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + title + " " + message + Environment.NewLine);
            }
        }
    }

    /// <summary>
    /// HTTP 请求，返回应答正文（UTF-8）
    /// </summary>
    public static class HttpUtil
    {
        /// <summary>
        /// POST 一段正文（JSON 等）
        /// </summary>
        public static string HttpPost(string Url, string Data)
        {
            using (var wc = new System.Net.WebClient())
            {
                wc.Encoding = System.Text.Encoding.UTF8;
                // A body whose first non-space character is '{' is sent as JSON, and anything else
                // as form-encoded, so a JSON array starting with '[' goes as form data. A null
                // body posts an empty string.
                wc.Headers[System.Net.HttpRequestHeader.ContentType] = Data != null && Data.TrimStart().StartsWith("{") ? "application/json" : "application/x-www-form-urlencoded";
                return wc.UploadString(Url, Data ?? "");
            }
        }

        /// <summary>
        /// POST 表单字段
        /// </summary>
        public static string CreatePostHttpResponse(string Url, System.Collections.Generic.IDictionary<string, string> Parameters, System.Text.Encoding Charset)
        {
            using (var wc = new System.Net.WebClient())
            {
                var form = new System.Collections.Specialized.NameValueCollection();
                if (Parameters != null) foreach (var kv in Parameters) form.Add(kv.Key, kv.Value);
                // The fields are sent as a URL-encoded form, and the response bytes are decoded
                // with Charset, or UTF-8 when it is null.
                return (Charset ?? System.Text.Encoding.UTF8).GetString(wc.UploadValues(Url, "POST", form));
            }
        }

        /// <summary>
        /// GET
        /// </summary>
        public static string CreateGetHttpResponse(string Url)
        {
            return Libraries.HttpHelper.Get(Url);
        }
    }

    /// <summary>
    /// 批量写入：整表一次写入数据库表（列按名称对应）
    /// </summary>
    public static class BatchOperate
    {
        public static bool InsertSingleTable(string ConnStr, DataTable dt, string TableName)
        {
            // A null or empty table returns true without opening a connection.
            if (dt == null || dt.Rows.Count == 0) return true;
            using (SqlConnection conn = new SqlConnection(ConnStr))
            {
                conn.Open();
                using (SqlBulkCopy bulk = new SqlBulkCopy(conn))
                {
                    bulk.DestinationTableName = TableName;
                    // Columns are mapped by name, so every DataTable column must exist in the
                    // target table under the same name. Target columns left unmapped receive their
                    // defaults or null.
                    foreach (DataColumn c in dt.Columns)
                    {
                        bulk.ColumnMappings.Add(c.ColumnName, c.ColumnName);
                    }
                    bulk.WriteToServer(dt);
                }
            }
            // The method either returns true or throws; a failed write surfaces as an exception,
            // never as false.
            return true;
        }

        public static bool InsertSingleTable<T>(string ConnStr, System.Collections.Generic.IList<T> List, string TableName)
        {
            // The list goes through ToDataSet1, so the column names and types follow the public
            // properties of the first item.
            return InsertSingleTable(ConnStr, AppUitls.Current.ToDataSet1((IList)List, "RetDataSet").Tables[0], TableName);
        }
    }

    /// <summary>
    /// 对象转 JSON（同 Common.SystemBase.UtilsExtension）
    /// </summary>
    public static class UtilsExtension
    {
        public static string ToJson(object obj)
        {
            return Common.SystemBase.UtilsExtension.ToJson(obj);
        }
    }

    /// <summary>
    /// JSON 序列化
    /// </summary>
    public static class JsonExtensions
    {
        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public static string ToJson(this DataSet ds)
        {
            return Common.SystemBase.UtilsExtension.ToJson(ds);
        }

        public static string ToJson(this DataTable dt)
        {
            return Common.SystemBase.UtilsExtension.ToJson(dt);
        }

        public static string ToJsonModel(this DataTable dt)
        {
            return Common.SystemBase.UtilsExtension.ToJsonModel(dt);
        }

        /// <summary>
        /// 表转 EasyUI 表格 JSON（同 JSONHelper.DataTableToEasyUiJson）
        /// </summary>
        public static string DataTableToEasyUiJson(this DataTable dt)
        {
            // This and ToEasyUIDataGrid give the same output.
            return Libraries.JSONHelper.DataTableToEasyUiJson(dt);
        }

        public static string ToEasyUIDataGrid(this DataTable dt)
        {
            return Libraries.JSONHelper.DataTableToEasyUiJson(dt);
        }
    }
}
