/*
 * Converts between ADO.NET data objects and JSON text, mostly by building strings by hand with
 * StringBuilder and partly through JavaScriptSerializer and Json.NET. The DataTable and DataRow
 * writers share one pattern: an empty separator before the first item and a comma after it, or a
 * trailing comma removed at the end. Each cell is turned into JSON text either by a per-type value
 * helper or by EscapeJsonValue. Several writers wrap the rows in an envelope, either
 * {"Result":"True"/"False",...} or {"total":n,"rows":[...]}. The two JsonToDataTable readers work
 * the other way with regular expressions and string splits, so they only handle flat objects
 * without nested braces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;
using System.Collections;
using System.Web.Script.Serialization;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
namespace Libraries
{
    /// <summary>
    /// JSON解析，序列化类
    /// </summary>
    /// <remarks>2012-09-12</remarks>
    public sealed class JSONHelper
    {
        /// <summary>
        /// Integer/Numeric是有意义的。这个类型的成员///是用来做数学计算的值。这出现在ADO.Net结果///集中当作Tinyint，Int，Integer，Decimal，Numeric或者///The values of the types of members of this type are integers///and/or the values of these types are used for mathematical///calculations. This appears with Tinyint, Int, Integer, Decimal,///Numeric from the ADO.Net result set.
        /// </summary>
        private static Type[] numeric = new Type[] { typeof(byte), typeof(decimal), typeof(double), typeof(short), typeof(int), typeof(sbyte), typeof(float), typeof(ushort), typeof(uint), typeof(ulong) };

        #region 过滤json特殊字符

        /// <summary>
        /// Returns null unchanged. Otherwise it deletes every CR and LF and then trims both ends,
        /// so "  a\r\nb  " becomes "ab".
        /// </summary>
        private static string JsonFilterStr(string sContent)
        {
            if (sContent == null)
            {
                return sContent;
            }
            //去掉所有的回车符
            sContent = Regex.Replace(sContent, @"[\n\r]", "");
            //去掉所有的两头空格
            sContent = sContent.Trim();
            return sContent;
        }

        /// <summary>
        /// Backslashes are doubled first so that the backslashes added by the later replacements
        /// are not doubled again; for example C:\x "y" becomes C:\\x \"y\". Tab, CR and LF become
        /// \t, \r and \n, so the result can sit between the quotes of a JSON string. Null input
        /// throws at the first Replace, so callers pass ToString() results.
        /// </summary>
        private static string EscapeJsonValue(string sContent)
        {
            return sContent.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t");
        }

        #endregion


        /// <summary>
        /// 过滤特殊字符
        /// </summary>
        /// <param name="Context">DataTable</param>
        /// <returns>Json字符串</returns>
        /// <remarks>2012-06-14</remarks>
        public static string FilterJson(string Context)
        {
            // Deletes every LF, tab and CR anywhere in the text, including inside string values,
            // instead of escaping them. Context must not be null, because Regex.Replace rejects a
            // null input.
            return Regex.Replace(Context, "\n|\t|\r|\n", "");
        }

        #region DataTable转换为Json字符串

        /// <summary>
        /// DataTable转换为Json字符串
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <returns>Json字符串</returns>
        public static string FromDataTable(DataTable dt)
        {
            // sComma is empty for the first row and "," afterwards, so rows are joined without a
            // trailing comma, and an empty table gives "[]". The finished text then goes through
            // FilterJson, which drops any raw CR, LF or tab that the value helper did not already
            // turn into an escape.
            string sComma = "";
            StringBuilder strJson = new StringBuilder("[");
            foreach (DataRow row in dt.Rows)
            {
                strJson.Append(sComma);
                strJson.Append(FromDataRow(row));
                sComma = ",";
            }
            strJson.Append("]");
            return FilterJson(strJson.ToString());
        }

        /// <summary>
        /// DataRow转换为Json字符串
        /// </summary>
        /// <param name="row">DataRow</param>
        /// <returns>Json字符串</returns>
        public static string FromDataRow(DataRow row)
        {
            // Writes one object with one key per column, in column order. Each value's JSON form
            // comes from JSONValueFromDataRowObject, chosen by the column's declared DataType
            // rather than by the runtime type of the cell. Column names are inserted between
            // quotes as they are. Example: columns Id (int) and Name (string) holding 5 and Ann
            // give {"Id":5,"Name":"Ann"}.
            DataColumnCollection columns = row.Table.Columns;
            string sComma = "";
            StringBuilder strJson = new StringBuilder("{");
            for (int i = 0; i < columns.Count; i++)
            {
                strJson.Append(sComma).Append("\"").Append(columns[i].ColumnName)
                    .Append("\":").Append(JSONValueFromDataRowObject(row[i], columns[i].DataType));
                sComma = ",";
            }

            strJson.Append("}");
            return strJson.ToString();
        }
        #endregion

        #region Json字符串转换为DataTable
        /// <summary>
        /// Json字符串转成DataTable
        /// </summary>
        /// <param name="strJson">Json字符串</param>
        /// <returns>DataTable</returns>
        /// <remarks>2012-12-28</remarks>
        public static DataTable JsonToDataTable_Ex(string strJson)
        {
            // The first {...} match defines the columns, and every later match is read into them
            // by position, so all objects must share the same keys in the same order; a later
            // object with more cells than columns makes dr[j] throw. When the input holds no
            // braces, the method returns null rather than an empty table. Example:
            // [{"id":1,"n":"a"}] matches "id":1,"n":"a", which gives columns id and n and one row
            // holding 1 and a.
            DataTable dataTable = null;
            Regex reg = new Regex(@"(?<={)[^}]+(?=})");

            MatchCollection mc = reg.Matches(strJson);

            for (int i = 0; i < mc.Count; i++)
            {
                string strTmp = mc[i].Value;
                string[] strCellArr = strTmp.Split(',');

                if (dataTable == null)
                {
                    dataTable = new DataTable();
                    dataTable.TableName = "";
                    foreach (string str in strCellArr)
                    {
                        DataColumn dc = new DataColumn();
                        // Splits on ',' and on the first ':' without regard to quotes, so values
                        // containing a comma shift cells; full-width '，' and '：' are turned back into
                        // ASCII after the split.
                        string[] strArr = str.Split(':');
                        // The column name is the text before the first ':' with all double quotes
                        // removed and the ends trimmed. Every column keeps DataColumn's default
                        // string type.
                        dc.ColumnName = strArr[0].ToString().Replace("\"", "").Trim();
                        dataTable.Columns.Add(dc);
                    }
                    dataTable.AcceptChanges();
                }

                DataRow dr = dataTable.NewRow();
                for (int j = 0; j < strCellArr.Length; j++)
                {
                    // Double quotes are removed from every value.
                    dr[j] = strCellArr[j].Split(new char[] { ':' }, 2)[1].Trim().Replace("，", ",").Replace("：", ":").Replace("\"", "").Trim();
                }
                dataTable.Rows.Add(dr);
                // AcceptChanges after each Add marks the row as Unchanged, so the returned table
                // reports no pending changes.
                dataTable.AcceptChanges();
            }

            return dataTable;
        }
        #endregion

        #region 转碗json格式字符串

        /// <summary>
        /// 可用转json格式
        /// </summary>
        /// <param name="row">DataRow</param>
        /// <returns>json格式字符串</returns>
        /// <remarks>2012-12-28</remarks>
        public static string ToJsonRow(DataRow row)
        {
            // Same shape as FromDataRow, but each value comes from the private ToJsonRow(object,
            // Type) overload. Because row[i] is typed object, the two-argument call binds to that
            // overload rather than recursing into this method.
            DataColumnCollection columns = row.Table.Columns;
            string sComma = "";
            StringBuilder strJson = new StringBuilder("{");
            for (int i = 0; i < columns.Count; i++)
            {
                strJson.Append(sComma).Append("\"").Append(columns[i].ColumnName)
                    .Append("\":").Append(ToJsonRow(row[i], columns[i].DataType));
                sComma = ",";
            }

            strJson.Append("}");
            return strJson.ToString();
        }

        private static string ToJsonRow(object value, Type DataType)
        {
            // The checks run in order. DBNull becomes null before any cast is tried. Types in the
            // numeric array are written bare via ToString. A Boolean column gives true or false. A
            // DateTime is quoted in its culture-dependent ToString form. Anything else is quoted
            // after its backslashes, line breaks and double quotes are replaced.
            if (value == DBNull.Value) return "null";
            else if (Array.IndexOf<Type>(numeric, DataType) > -1) return value.ToString();
            else if (DataType == typeof(Boolean)) return (bool)value ? "true" : "false";
            else if (DataType == typeof(DateTime)) return "\"" + value.ToString() + "\"";
            else return "\"" + value.ToString().Replace(@"\", @"\\")
                .Replace("\n", "\\\\n")
                .Replace("\r", "\\\\r")
                .Replace(Environment.NewLine, @"\\n")
                .Replace("\"", @"\""")+"\"";

        }
        #endregion

        #region 处理值

        /// <summary>
        /// Same order of checks as the private ToJsonRow overload. Strings have backslashes escaped
        /// first, then each Environment.NewLine becomes \n and each double quote becomes \", so say
        /// "hi" becomes "say \"hi\"". Raw CR or LF characters that do not form Environment.NewLine
        /// stay in the value here; they are only removed if the caller runs FilterJson afterwards,
        /// as FromDataTable does.
        /// </summary>
        private static string JSONValueFromDataRowObject(object value, Type DataType)
        {
            if (value == DBNull.Value) return "null";
            else if (Array.IndexOf<Type>(numeric, DataType) > -1) return value.ToString();
            else if (DataType == typeof(Boolean)) return (bool)value ? "true" : "false";
            else if (DataType == typeof(DateTime)) return "\"" + value.ToString() + "\"";
            else return "\"" + value.ToString().Replace(@"\", @"\\")
                .Replace(Environment.NewLine, @"\n")
                 .Replace("\"", "\\\"") + "\"";

        }  
        #endregion

        /// <summary>
        /// 生成显示在datagrid控件上的json数据
        /// </summary>
        /// <param name="ds">数据集包括两个数据表，分别是数据和总条数</param>
        /// <returns></returns>
        public static string ToEasyUiGrid(DataSet ds)
        {
            // A DataSet with fewer than two tables yields an empty grid. Otherwise the second
            // table's first row must contain a TotalSize column, whose text is written unquoted as
            // total.
            if (ds.Tables.Count <= 1)
            {
                return "{\"total\":0,\"rows\":[]}";
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.AppendFormat("\"total\":{0},", ds.Tables[1].Rows[0]["TotalSize"].ToString());
            DataTable dt = ds.Tables[0];
            // MaxJsonLength is raised to Int32.MaxValue so large pages do not hit the serializer's
            // default length limit. Every cell is stored as its ToString text with LF removed, so
            // all values become JSON strings and DBNull becomes "".
            JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
            jsSerializer.MaxJsonLength = Int32.MaxValue;
            ArrayList arrjson = new ArrayList();
            foreach (DataRow row in dt.Rows)
            {
                Dictionary<string, object> dictjson = new Dictionary<string, object>();
                foreach (DataColumn col in dt.Columns)
                {
                    dictjson.Add(col.ColumnName, row[col.ColumnName].ToString().Replace("\n",""));
                }
                arrjson.Add(dictjson);
            }
            var json = jsSerializer.Serialize(arrjson);
            sb.Append("\"rows\":" + json);
            sb.Append("}");
            return sb.ToString();
        }

        /// <summary>
        /// 生成显示在datagrid控件上的json数据
        /// </summary>
        /// <param name="ds">数据集包括两个数据表，分别是数据和总条数</param>
        /// <returns></returns>
        public static string ToDataGrid(DataSet ds)
        {
            // Unlike ToEasyUiGrid, there is no table-count check, so the DataSet must hold at
            // least two tables and the second must have a row with TotalSize. Json.NET writes the
            // first table as an array of row objects and keeps numeric and boolean cell types.
            return string.Format("{{\"total\":{0},\"rows\":{1}}}", ds.Tables[1].Rows[0]["TotalSize"], JsonConvert.SerializeObject(ds.Tables[0]));
        }

        #region DataTable转Easyui的JSON
        /// <summary>
        /// DataTable转Easyui的JSON
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        /// <remarks>2014-3-26</remarks>
        public static string FromDataTableJson(DataTable dt)
        {
            // A null or row-less table yields {"Result":"False"}. Otherwise the rows go under the
            // key data, and every value is written as a quoted string, with null and DBNull
            // written as "".
            if (dt == null || dt.Rows.Count <= 0)
            {
                return ("{\"Result\":\"False\"}");
            }
            StringBuilder jsonBuilder = new StringBuilder();
            jsonBuilder.Append("{\"Result\":\"True\",");
            if (dt.Rows.Count > 0)
            {
                jsonBuilder.Append(string.Format("\"{0}\":[", "data"));
                foreach (DataRow row in dt.Rows)
                {
                    jsonBuilder.Append("{");
                    for (int i = 0; i < row.Table.Columns.Count; i++)
                    {
                        // AppendFormat returns the builder, so the two Replace calls act on the
                        // whole buffer built so far. They turn each raw CR (13) and each raw LF
                        // (10) into the four characters \r\n, so a CR LF pair becomes two escaped
                        // pairs.
                        jsonBuilder.AppendFormat("\"{0}\":\"{1}\",", row.Table.Columns[i].ColumnName.Replace("\\", "\\\\").Replace("\"", "\\\""), ObjToStr(row[i]).Replace("\\", "\\\\").Replace("\"", "\\\"")).Replace(System.Convert.ToString((char)13), @"\r\n").Replace(System.Convert.ToString((char)10), @"\r\n");
                    }
                    // Each cell ends with a comma, so the last comma in the buffer is the one
                    // after the row's final cell.
                    jsonBuilder.Remove(jsonBuilder.ToString().LastIndexOf(','), 1); //去掉多余的逗号 
                    jsonBuilder.Append("},");
                }
                jsonBuilder.Remove(jsonBuilder.ToString().LastIndexOf(','), 1); //去掉多余的逗号 
                jsonBuilder.Append("],");
            }
            // Removes the comma that follows the closing ']' so the object ends with ]}. Example:
            // one row with column A holding x gives {"Result":"True","data":[{"A":"x"}]}.
            jsonBuilder.Remove(jsonBuilder.ToString().LastIndexOf(','), 1); //去掉多余的逗号 
            jsonBuilder.Append("}");
            return jsonBuilder.ToString();
        }
        #endregion

        #region DataTable转Easyui的JSON
        /// <summary>
        /// DataTable转Easyui的JSON
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        /// <remarks>2014-3-26</remarks>
        public static string DataTableToEasyUiJson(DataTable dt)
        {
            // total is the table's own row count, and every value is a quoted string escaped by
            // EscapeJsonValue. The comma after the last cell and after the last row is removed
            // only when one was written, which the column and row count checks ensure. An empty
            // table gives {"total":0,"rows":[]}.
            StringBuilder jsonBuilder = new StringBuilder();
            jsonBuilder.Append("{");
            jsonBuilder.AppendFormat("\"total\":{0},", dt.Rows.Count);
            jsonBuilder.Append("\"rows\":[");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                jsonBuilder.Append("{");
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    jsonBuilder.Append("\"");
                    jsonBuilder.Append(dt.Columns[j].ColumnName);
                    jsonBuilder.Append("\":\"");
                    // Column names are written without escaping.
                    jsonBuilder.Append(EscapeJsonValue(dt.Rows[i][j].ToString()));
                    jsonBuilder.Append("\",");
                }
                if (dt.Columns.Count > 0)
                {
                    jsonBuilder.Remove(jsonBuilder.Length - 1, 1);
                }
                jsonBuilder.Append("},");
            }
            if (dt.Rows.Count > 0)
            {
                jsonBuilder.Remove(jsonBuilder.Length - 1, 1);
            }
            jsonBuilder.Append("]");
            jsonBuilder.Append("}");
            return jsonBuilder.ToString();
        } 
        #endregion

        #region DataTable转EasyUiJson（包含总数的Json字符串）
        /// <summary>
        /// DataTable转EasuUiJson(包含总数的EasyUiJson)
        /// </summary>
        /// <param name="TotalCount"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string DataTableToEasyUiJson(int TotalCount, DataTable dt)
        {
            // Builds the same output as the single-argument overload, except that total is the
            // caller's TotalCount. This lets total report a count larger than the rows in dt, such
            // as the size of the whole result when dt holds one page. Column names are written
            // unescaped here too.
            StringBuilder jsonBuilder = new StringBuilder();
            jsonBuilder.Append("{");
            jsonBuilder.AppendFormat("\"total\":{0},", TotalCount);
            jsonBuilder.Append("\"rows\":[");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                jsonBuilder.Append("{");
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    jsonBuilder.Append("\"");
                    jsonBuilder.Append(dt.Columns[j].ColumnName);
                    jsonBuilder.Append("\":\"");
                    jsonBuilder.Append(EscapeJsonValue(dt.Rows[i][j].ToString()));
                    jsonBuilder.Append("\",");
                }
                if (dt.Columns.Count > 0)
                {
                    jsonBuilder.Remove(jsonBuilder.Length - 1, 1);
                }
                jsonBuilder.Append("},");
            }
            if (dt.Rows.Count > 0)
            {
                jsonBuilder.Remove(jsonBuilder.Length - 1, 1);
            }
            jsonBuilder.Append("]");
            jsonBuilder.Append("}");
            return jsonBuilder.ToString();
        }
        #endregion

        #region 转换为EasyUiJson（包含Total属性）
        /// <summary>
        /// 转换为EasyUiJson
        /// </summary>
        /// <param name="TotalCount"></param>
        /// <param name="TreeGridStr"></param>
        /// <returns></returns>
        public static string TreeGridStrToEasyUiJson(int TotalCount, string TreeGridStr)
        {
            // TreeGridStr is inserted verbatim as the rows value, so the caller must pass a
            // complete JSON array. For example, TotalCount 10 with "[]" gives
            // {"total":10,"rows":[]}.
            StringBuilder jsonBuilder = new StringBuilder();
            jsonBuilder.Append("{");
            jsonBuilder.AppendFormat("\"total\":{0},", TotalCount);
            jsonBuilder.Append("\"rows\":");
            jsonBuilder.Append(TreeGridStr);
            jsonBuilder.Append("");
            jsonBuilder.Append("}");
            return jsonBuilder.ToString();
        }
        #endregion

        #region DataSet转换为Json字符串
        /// <summary>
        /// DataSet转换为Json字符串
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        /// <remarks>2014-3-26</remarks>
        public static string FromDataSet(DataSet ds)
        {
            // Only the first table's row count decides between {"Result":"False"} and a result.
            // After that, each table that has rows becomes a key named by its TableName, holding
            // an array of objects with quoted string values, and empty tables are skipped.
            if (ds == null || ds.Tables.Count <= 0 || ds.Tables[0].Rows.Count <= 0)
            {
                return ("{\"Result\":\"False\"}");
            }
            StringBuilder jsonBuilder = new StringBuilder();
            jsonBuilder.Append("{\"Result\":\"True\",");
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.Rows.Count > 0)
                {
                    jsonBuilder.Append(string.Format("\"{0}\":[", dt.TableName));
                    foreach (DataRow row in dt.Rows)
                    {
                        jsonBuilder.Append("{");
                        for (int i = 0; i < row.Table.Columns.Count; i++)
                        {
                            // Escaping works as in FromDataTableJson. Backslashes and quotes in
                            // names and values are escaped per cell, and then the raw CR and LF
                            // characters in the whole buffer are replaced with \r\n.
                            jsonBuilder.AppendFormat("\"{0}\":\"{1}\",", row.Table.Columns[i].ColumnName.Replace("\\", "\\\\").Replace("\"", "\\\""), ObjToStr(row[i]).ToString().Replace("\\", "\\\\").Replace("\"", "\\\"")).Replace(System.Convert.ToString((char)13), @"\r\n").Replace(System.Convert.ToString((char)10), @"\r\n");
                        }
                        jsonBuilder.Remove(jsonBuilder.ToString().LastIndexOf(','), 1); //去掉多余的逗号 
                        jsonBuilder.Append("},");
                    }
                    jsonBuilder.Remove(jsonBuilder.ToString().LastIndexOf(','), 1); //去掉多余的逗号 
                    jsonBuilder.Append("],");
                }
            }
            // Removes the comma after the last table's closing ']'.
            jsonBuilder.Remove(jsonBuilder.ToString().LastIndexOf(','), 1); //去掉多余的逗号 
            jsonBuilder.Append("}");
            return jsonBuilder.ToString();
        }
        #endregion

        #region object转换为String
        /// <summary>
        /// object转换为String
        /// </summary>
        /// <param name="ob"></param>
        /// <returns></returns>
        /// <remarks>2014-3-26</remarks>
        public static string ObjToStr(object ob)
        {
            // DBNull.Value.ToString() is already empty, so null and DBNull both end up as "".
            if (ob == null)
            {
                return string.Empty;
            }

            return ob.ToString();
        }
        #endregion

        #region 将Object转换成Json格式
        /// <summary>
        /// 将Object转换成Json格式
        /// </summary>
        /// <param name="jsonObject">Objec</param>
        /// <returns>Json字符串</returns>
        /// <remarks>2014-4-11</remarks>
        public static string FromObject(object jsonObject)
        {
            // Serialization failures are rethrown as a plain Exception carrying only the message,
            // so callers cannot catch the serializer's specific exception type.
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            try
            {
                return serializer.Serialize(jsonObject);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        #endregion
        #region Json字符串转DataTable
        /// <summary>
        /// Json字符串转成DataTable
        /// </summary>
        /// <param name="strJson">Json字符串</param>
        /// <returns>DataTable</returns>
        /// <remarks>
        /// 代码源自网络,2014-3-26
        /// </remarks>
        public static DataTable JsonToDataTable(string strJson)
        {
            // Commas before a quote become '◆' and '":' becomes '"#', so commas and colons inside
            // values survive the split; a value that itself holds '◆' still breaks it.
            strJson = strJson.Replace(",\"", "◆\"").Replace("\":", "\"#").ToString();
            // The table name is the text between '{' and ':[' that holds no ':'. Because '":' has
            // already been turned into '"#', only a key without a closing quote, such as {Table:[,
            // can match; otherwise TableName stays empty.
            Regex rg = new Regex(@"(?<={)[^:]+(?=:\[)", RegexOptions.IgnoreCase);
            string TableName = rg.Match(strJson).Value;
            DataTable dataTable = null;
            // A leading '[' causes the first and last characters to be dropped together, on the
            // assumption that the text ends with ']'.
            if (strJson.Substring(0, 1) == "[")
            {
                strJson = strJson.Substring(1, strJson.Length - 2);
            }
            // Each {...} that holds no '}' becomes one row. After the earlier replacement,
            // [{"a":"1","b":"x,y"}] gives the cells "a"#"1" and "b"#"x,y".
            rg = new Regex(@"(?<={)[^}]+(?=})");
            MatchCollection mc = rg.Matches(strJson);

            for (int i = 0; i < mc.Count; i++)
            {
                string strTmp = mc[i].Value;
                string[] strCellArr = strTmp.Split('◆');
                if (dataTable == null)
                {
                    dataTable = new DataTable();
                    dataTable.TableName = TableName;
                    foreach (string str in strCellArr)
                    {
                        DataColumn dc = new DataColumn();
                        // Splitting on the first '#' gives the key. A quoted key loses its first
                        // and last characters, so "a" becomes a, while an unquoted key is used as
                        // it is. A quoted cell without '#' leaves the name empty, and
                        // DataColumnCollection then assigns a default ColumnN name. An empty cell
                        // makes Substring(0, 1) throw.
                        string[] strArr = str.Split(new char[] { '#' }, 2);
                        if (strArr[0].Substring(0, 1) == "\"")
                        {
                            if (strArr.Length == 2)
                            {
                                int cl = strArr[0].Length;
                                dc.ColumnName = strArr[0].Substring(1, cl - 2);
                            }
                        }
                        else
                        {
                            dc.ColumnName = strArr[0];
                        }
                        dataTable.Columns.Add(dc);

                    }
                    dataTable.AcceptChanges();
                }
                DataRow dr = dataTable.NewRow();
                for (int j = 0; j < strCellArr.Length; j++)
                {
                    // A cell without '#' leaves its column DBNull. Otherwise the text after the
                    // first '#' is trimmed, full-width commas and colons are turned back into
                    // ASCII, and quotes are removed, so "x,y" becomes x,y. Cells are matched to
                    // columns by position only.
                    string[] tst = strCellArr[j].Split(new char[] { '#' }, 2);
                    if(tst.Length==2)
                    {
                  
                            dr[j] = tst[1].Trim().Replace("，", ",").Replace("：", ":").Replace("\"", "");
                    }
                }
                dataTable.Rows.Add(dr);
                dataTable.AcceptChanges();
            }
            return dataTable;
        }
        #endregion

        #region 将无结构的DataSet转换为Json格式数据
        /// <summary>
        /// 将无结构的DataSet转换为Json格式数据
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        /// <remarks>2014-3-26</remarks>
        public static string FromDataSetNoRow(DataSet ds)
        {
            // As in FromDataSet, the first table must have rows. Here, though, every table, empty
            // or not, is written under its TableName through Json.NET's DataTable serialization,
            // so cell values keep their JSON types instead of all becoming strings.
            if (ds == null || ds.Tables.Count <= 0 || ds.Tables[0].Rows.Count <= 0)
            {
                return ("{\"Result\":\"False\"}");
            }
            StringBuilder jsonBuilder = new StringBuilder();
            jsonBuilder.Append("{\"Result\":\"True\",");
            foreach (DataTable dt in ds.Tables)
            {
                jsonBuilder.Append(string.Format("\"{0}\":", dt.TableName));
                jsonBuilder.Append(JsonConvert.SerializeObject(dt));
                jsonBuilder.Append(",");
            }
            jsonBuilder.Remove(jsonBuilder.ToString().LastIndexOf(','), 1); //去掉多余的逗号 
            jsonBuilder.Append("}");
            return jsonBuilder.ToString();
        }
        #endregion

        #region DataTable转Easyui的JSON
        /// <summary>
        /// DataTable转Easyui的JSON
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        /// <remarks>2014-3-26</remarks>
        public static string DataTableToEasyUiJsonNew(DataTable dt)
        {
            // Produces the same output as DataTableToEasyUiJson(DataTable): total is the row count
            // and every value is an escaped quoted string.
            StringBuilder jsonBuilder = new StringBuilder();
            jsonBuilder.Append("{");
            jsonBuilder.AppendFormat("\"total\":{0},", dt.Rows.Count);
            jsonBuilder.Append("\"rows\":[");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                jsonBuilder.Append("{");
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    jsonBuilder.Append("\"");
                    jsonBuilder.Append(dt.Columns[j].ColumnName);
                    jsonBuilder.Append("\":\"");
                    jsonBuilder.Append(EscapeJsonValue(dt.Rows[i][j].ToString()));
                    jsonBuilder.Append("\",");
                }
                if (dt.Columns.Count > 0)
                {
                    jsonBuilder.Remove(jsonBuilder.Length - 1, 1);
                }
                jsonBuilder.Append("},");
            }
            if (dt.Rows.Count > 0)
            {
                jsonBuilder.Remove(jsonBuilder.Length - 1, 1);
            }
            jsonBuilder.Append("]");
            jsonBuilder.Append("}");
            return jsonBuilder.ToString();
        }
        #endregion

        /// <summary>
        /// 文本放入 JSON 字符串值：转义反斜杠、双引号，去掉换行、制表符
        /// </summary>
        public static string FilterJsonComplete2(string Context)
        {
            // Null becomes "". Backslashes are doubled before quotes are escaped, so the
            // backslashes added for quotes stay single, and FilterJson then deletes LF, CR and tab
            // instead of escaping them. For example, a"b followed by a newline becomes a\"b.
            return FilterJson((Context ?? "").Replace("\\", "\\\\").Replace("\"", "\\\""));
        }

        /// <summary>
        /// JSON 转实体
        /// </summary>
        public static T JsonToObject<T>(string Json)
        {
            // Deserializes through Json.NET with default settings, and errors from malformed input
            // propagate to the caller.
            return JsonConvert.DeserializeObject<T>(Json);
        }

        /// <summary>
        /// 实体转 JSON
        /// </summary>
        public static string EntityToJson(object Entity)
        {
            // Uses Json.NET's default settings, whereas FromObject uses JavaScriptSerializer, so
            // the two can format dates and other values differently.
            return JsonConvert.SerializeObject(Entity);
        }
    }
}
