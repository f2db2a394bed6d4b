/*
 * Shared building blocks for request handlers: the ExecResult reply shape and its error kinds, an
 * export query description, JSON writers for objects, single rows and paged DataSets, and SQL text
 * builders. GetSearchSql walks a field/operation table and reads each field from the request row.
 * It hands each non-empty value to Condition, which escapes quotes and uses RangeColumn, Number
 * and DateText to build one AND clause. The insert and update builders delegate to
 * SqlBuilderHelper and name the table after the entity's runtime class. DataRowToModel passes
 * straight to TableSql.Fill.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Model.SystemBase;

namespace Model.SystemBase
{
    /// <summary>
    /// 错误类型
    /// </summary>
    public enum ErrType
    {
        /// <summary>
        /// JsonConvert writes these as their integer positions, so Error is 0 and CheckTimeStamp is
        /// 4. The two names that differ only in case are separate members.
        /// </summary>
        Error,
        Exception,
        exception,
        CatchEr,
        CheckTimeStamp
    }

    /// <summary>
    /// 执行结果：{"result":…,"msg":…,"data":…,"errType":…}
    /// </summary>
    public class ExecResult
    {
        public bool result { get; set; }
        public string msg { get; set; }
        public object data { get; set; }
        public ErrType errType { get; set; }

        /// <summary>
        /// Because msg and data start as empty strings, a fresh result serializes them as "" rather
        /// than null; result starts as false.
        /// </summary>
        public ExecResult()
        {
            msg = "";
            data = "";
        }

        /// <summary>
        /// On an ExecResult, ToJson binds to this instance method, not the UtilsExtension one.
        /// Dates inside data therefore keep JSON.NET's default ISO format instead of yyyy-MM-dd
        /// HH:mm:ss.
        /// </summary>
        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    }

    /// <summary>
    /// 列表与导出共用的查询：视图、条件、字段、连接
    /// </summary>
    public class ExportModel
    {
        public string View { get; set; }
        public string SqlWhere { get; set; }
        public string SqlOrder { get; set; }
        public string Field { get; set; }
        public string BaseConfig { get; set; }
        public string SQLConnStr { get; set; }
        public string FileName { get; set; }
    }
}

namespace Common.SystemBase
{
    /// <summary>
    /// 实体工具
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// 删除标记
        /// </summary>
        public enum DeleteStatus
        {
            NotDelete = 0,
            Delete = 1
        }

        /// <summary>
        /// 行中与属性同名的列（不分大小写）的值写入实体；空值跳过
        /// </summary>
        public static T DataRowToModel<T>(this T model, DataRow dr)
        {
            return (T)ELBELIA.Common.TableSql.Fill(model, dr);
        }
    }

    /// <summary>
    /// 序列化扩展
    /// </summary>
    public static class UtilsExtension
    {
        /// <summary>
        /// 对象（实体、ExecResult、DataTable、DataSet）转 JSON
        /// </summary>
        public static string ToJson(this object obj)
        {
            // Every DateTime, including DataTable cells, is written in the yyyy-MM-dd HH:mm:ss
            // pattern. A DataTable becomes an array of row objects.
            return JsonConvert.SerializeObject(obj, new JsonSerializerSettings { DateFormatString = "yyyy-MM-dd HH:mm:ss" });
        }

        /// <summary>
        /// 表的第一行转 JSON 对象；没有行时为 {}
        /// </summary>
        public static string ToJsonModel(this DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0) return "{}";
            var dic = new Dictionary<string, object>();
            foreach (DataColumn c in dt.Columns)
            {
                // Only row 0 is read. DBNull is turned into null so the column appears as JSON
                // null.
                dic[c.ColumnName] = dt.Rows[0][c] == DBNull.Value ? null : dt.Rows[0][c];
            }
            return dic.ToJson();
        }

        /// <summary>
        /// 表转 JSON（同 JSONHelper.FromDataTable）
        /// </summary>
        public static string FromDataTable(this DataTable dt)
        {
            return Libraries.JSONHelper.FromDataTable(dt);
        }

        /// <summary>
        /// 分页数据集（表 0 行、表 1 TotalSize）转表格 JSON {"total":…,"rows":[…]}
        /// </summary>
        public static string ToDataGrid(this DataSet ds)
        {
            // The second table is optional: with no second table, or no row in it, the total is 0,
            // and a DBNull TotalSize also counts as 0. A DataSet with no tables fails at
            // Tables[0]. Example: TotalSize 57 and three rows in table 0 give
            // {"total":57,"rows":[three row objects]}.
            object total = ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0 ? ds.Tables[1].Rows[0]["TotalSize"] : 0;
            return "{\"total\":" + Convert.ToInt64(total == DBNull.Value ? 0 : total) + ",\"rows\":" + ds.Tables[0].ToJson() + "}";
        }
    }

    /// <summary>
    /// 由请求行、实体拼 SQL（值按 SQL 文本转义写入）
    /// </summary>
    public static class UtilsSqlHelper
    {
        /// <summary>
        /// 查询条件。Conditions 每行 { 字段, 操作 }：like 模糊；rightlike 前缀；= / string= / muststring= / repeatstring= 等于；
        /// &lt;&gt; 不等于；stringin / stringin= 逗号分隔的 IN；num= / num&gt;= / num&lt;= 数值比较；
        /// date= / date&gt;= / date&lt;= / datetime&gt;= / datetime&lt;= 日期比较（区间字段名去掉 Start/End 即为列名）；
        /// null= 值为空时取 IS NULL；nullorempty 为空或空串。行中没有该字段或值为空时跳过。
        /// </summary>
        public static string GetSearchSql(DataRow dr, string[,] Conditions)
        {
            StringBuilder sb = new StringBuilder();
            // Conditions has one row per filter: column 0 is the row field and column 1 the
            // operation. The operation is lower-cased, so "Num>=" and "num>=" behave the same.
            for (int i = 0; i < Conditions.GetLength(0); i++)
            {
                string field = Conditions[i, 0];
                string type = (Conditions[i, 1] ?? "").ToLower();
                // A field missing from the row, or whose trimmed value is empty, adds nothing, so
                // with no usable filters the result is an empty string. Every clause starts with "
                // AND", so the caller must place the result after an existing condition.
                if (!dr.Table.Columns.Contains(field)) continue;
                string value = dr[field].ToString().Trim();
                if (value == "") continue;
                sb.Append(Condition(field, type, value));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 一个条件（type 为小写）
        /// </summary>
        public static string Condition(string field, string type, string value)
        {
            // Doubling single quotes keeps each value inside its SQL string literal. The numeric
            // cases use Number instead, which yields a plain decimal or 0.
            string v = value.Replace("'", "''");
            switch (type)
            {
                case "like":
                case "string":
                case "repeatlike":
                    return " AND " + field + " LIKE '%" + v + "%'";
                case "rightlike":
                    return " AND " + field + " LIKE '" + v + "%'";
                case "charindex":
                    return " AND CHARINDEX('" + v + "'," + field + ")>0";
                case "<>":
                    return " AND " + field + "<>'" + v + "'";
                case "stringin":
                case "stringin=":
                    return " AND " + field + " IN ('" + string.Join("','", v.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)) + "')";
                case "intin":
                    // Each item goes through Number, so "3,x,5" gives " AND f IN (3,0,5)".
                    return " AND " + field + " IN (" + string.Join(",", value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => Number(x))) + ")";
                case "int":
                case "num=":
                    return " AND " + field + "=" + Number(value);
                case "num>=":
                case "minint":
                    // Example: field "StartAmount" with value "12.50" gives " AND Amount>=12.50".
                    return " AND " + RangeColumn(field, true) + ">=" + Number(value);
                case "num<=":
                case "maxint":
                    return " AND " + RangeColumn(field, false) + "<=" + Number(value);
                case "date=":
                    // Style 120 renders the column as yyyy-mm-dd text, so the comparison matches
                    // the whole calendar day whatever the stored time is.
                    return " AND CONVERT(VARCHAR(10)," + field + ",120)='" + DateText(value) + "'";
                case "date>=":
                case "mindate":
                case "mindateymd":
                case "datetime>=":
                    // datetime>= keeps the escaped text as typed, time part included. The other
                    // lower-bound types reduce the value to its date part.
                    return " AND " + RangeColumn(field, true) + ">='" + (type == "datetime>=" ? v : DateText(value)) + "'";
                case "date<=":
                case "maxdate":
                case "maxdateymd":
                    // Appending 23:59:59 makes the upper bound cover the whole last day.
                    return " AND " + RangeColumn(field, false) + "<='" + DateText(value) + " 23:59:59'";
                case "datetime<=":
                    return " AND " + RangeColumn(field, false) + "<='" + v + "'";
                case "null=":
                    return " AND ISNULL(" + field + ",'')='" + v + "'";
                case "nullorempty":
                    return " AND ISNULL(" + field + ",'')<>''";
                // Any operation not named above, including unknown ones, falls through to plain
                // equality.
                default: // = string= muststring= repeatstring= stringnotnull
                    return " AND " + field + "='" + v + "'";
            }
        }

        /// <summary>
        /// 区间字段对应的列：下限去掉前缀 Start（或后缀 Start），上限去掉后缀 End（或前缀 End）
        /// </summary>
        private static string RangeColumn(string field, bool min)
        {
            if (min)
            {
                // The length guards keep a field named exactly Start or End unchanged.
                // StartBeginTime gives BeginTime and AddTimeStart gives AddTime. For an upper
                // bound, EndBeginTime gives BeginTime.
                if (field.StartsWith("Start") && field.Length > 5) return field.Substring(5);
                if (field.EndsWith("Start") && field.Length > 5) return field.Substring(0, field.Length - 5);
            }
            else
            {
                if (field.EndsWith("End") && field.Length > 3) return field.Substring(0, field.Length - 3);
                if (field.StartsWith("End") && field.Length > 3) return field.Substring(3);
            }
            return field;
        }

        private static string Number(string s)
        {
            decimal d;
            // NumberStyles.Any with the invariant culture accepts forms such as "1,234" (1234) and
            // "1e3" (1000). Unparsable text becomes 0, never raw text.
            return decimal.TryParse(s.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d.ToString(CultureInfo.InvariantCulture) : "0";
        }

        private static string DateText(string s)
        {
            DateTime d;
            // TryParse uses the current culture. Text that is not a date is passed on with its
            // quotes doubled.
            return DateTime.TryParse(s, out d) ? d.ToString("yyyy-MM-dd") : s.Replace("'", "''");
        }

        /// <summary>
        /// 主键属性：给定的 key（不分大小写），空时取 ID，再取以 id 结尾的属性
        /// </summary>
        private static PropertyInfo KeyOf(Type t, string key)
        {
            var cols = t.GetProperties(BindingFlags.Public | BindingFlags.Instance).ToList();
            // With an explicit key, a name that does not match yields null and GetUpdateSql then
            // fails on .Name. The key must therefore name a public instance property.
            if (!string.IsNullOrEmpty(key)) return cols.FirstOrDefault(p => string.Equals(p.Name, key, StringComparison.OrdinalIgnoreCase));
            return cols.FirstOrDefault(p => string.Equals(p.Name, "id", StringComparison.OrdinalIgnoreCase))
                   ?? cols.FirstOrDefault(p => p.Name.EndsWith("id", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// 插入语句（SqlBuilderHelper.GetInsertSql）：表名为实体类名，写入有值的属性
        /// </summary>
        public static string GetInsertSql<T>(T model) where T : class
        {
            // The table name comes from the runtime type, so a derived class uses its own name,
            // not T's.
            return Libraries.SqlBuilderHelper.GetInsertSql(model, model.GetType().Name);
        }

        /// <summary>
        /// 修改语句（SqlBuilderHelper.GetUpdateSql）
        /// </summary>
        /// <param name="model">实体（表名为类名）</param>
        /// <param name="key">主键属性，空时取 ID</param>
        /// <param name="sqlWhere">附加条件（以 AND 开头）</param>
        /// <param name="notUpdateFields">不修改的属性，逗号分隔</param>
        /// <param name="updateFields">只修改的属性，逗号分隔；空时修改全部</param>
        public static string GetUpdateSql<T>(T model, string key = "", string sqlWhere = "", string notUpdateFields = "", string updateFields = "") where T : class
        {
            // sqlWhere is appended after a space exactly as given, so it must be empty or start
            // with AND.
            return Libraries.SqlBuilderHelper.GetUpdateSql(model, model.GetType().Name, KeyOf(model.GetType(), key).Name, notUpdateFields ?? "", updateFields ?? "") + " " + sqlWhere;
        }
    }
}
