/*
 * Builds SQL Server statement text by reflecting over an object's public properties. It can build
 * a one-row INSERT, an UPDATE keyed on one property, or a multi-row INSERT from a list. Every
 * value is written into the text as a quoted literal with single quotes doubled, and property
 * names are used directly as column names. GetUpdateSql passes each chosen column to
 * GetUpdateFieldSql, which appends to the shared statement through a ref string. GetListInsertSql
 * takes its column list from the first item via GetColmons and each row's values from GetValues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Libraries
{
    /// <summary>
    /// sql语句拼接
    /// </summary>
    public class SqlBuilderHelper
    {
        /// <summary>
        /// 获取Insert语句Sql
        /// 插入字段取值不能为null 
        /// null字段类型不可为[LongTimeStamp]
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <param name="tableName">要生成Sql的业务表名称</param>
        /// <returns>Insert的脚本</returns>
        public static string GetInsertSql<T>(T t,string tableName = "") where T : class
        {
            // Both lists collect a trailing comma after every item, and it is trimmed once after
            // the loop.
            string columnText = string.Empty;
            string valueText = string.Empty;
            string columnName = string.Empty;
            string strSql;

            object columnValue = null;

            // Reads properties from the runtime type of t, not from T, so the properties of a
            // derived class are included.
            PropertyInfo[] properties = t.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (var item in properties)
            {
                columnName = item.Name;
                columnValue = item.GetValue(t, null);

                // A property is left out of both lists if its value is null or its name is
                // LongTimeStamp. If every property is skipped, the result is "Insert Into X()
                // Values()".
                if (columnValue != null && columnName != "LongTimeStamp")                     //字段为null不插入
                {
                    // This matches any property type whose full name contains DateTime, which
                    // includes Nullable<DateTime>. The value goes through DateTime.Parse and comes
                    // out as 24-hour yyyy-MM-dd HH:mm:ss, for example 2020-03-05 14:07:09.
                    if (item.PropertyType.FullName.IndexOf("DateTime") > -1)
                    {
                        columnValue = DateTime.Parse(columnValue.ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    columnText += "[" + columnName + "],";
                    // Every value is quoted, numbers included, and each embedded ' is doubled, so
                    // O'Neil is written as 'O''Neil'.
                    valueText += string.Format("\'{0}\',", Convert.ToString(columnValue).Replace("'", "''"));
                }
            }


            // The table name falls back to the compile-time name of T, not to the runtime type
            // that supplied the properties.
            if (string.IsNullOrWhiteSpace(tableName))
                tableName = typeof(T).Name;

            strSql = "Insert Into " + tableName + "(" + columnText.TrimEnd(',') + ") Values(" + valueText.TrimEnd(',') + ")";

            return strSql.ToString();
        }

        /// <summary>
        /// 获取Update语句Sql
        /// [Key] 字段排除更改
        /// [noUpdateField]排除更改的字段
        /// [assignUpdateFiled]指定更改字段[= ""时则全部生成Sql]
        /// 更改字段取值不能为null
        /// null字段类型不可为[LongTimeStamp] 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <param name="key">更改条件字段</param>
        /// <param name="noUpdateField">要排除生成的更改字段名称Sql，用英文半角逗号分隔</param>
        /// <param name="tableName">要生成Sql的业务表名称</param>
        /// <param name="onlyUpdateField">只要生成的更改字段名称Sql</param>
        /// <returns>Update的脚本</returns>
        public static string GetUpdateSql<T>(T t, string tableName = "", string key = "ID", string noUpdateField = "", string onlyUpdateField = "") where T : class
        {
            if (string.IsNullOrWhiteSpace(tableName))
                tableName = typeof(T).Name;

            string strSql = "Update " + tableName + " Set ";
            string strWhere = string.Empty;
            string columnName;
            object columnValue;

            PropertyInfo[] properties = t.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);

            // Splitting an empty string gives a one-element array holding "", which matches no
            // property name, so an empty list excludes nothing.
            var noUpArray = noUpdateField.Split(',');
            var onlyUpArray = onlyUpdateField.Split(',');

            foreach (var item in properties)
            {
                columnName = item.Name;
                columnValue = item.GetValue(t, null);

                // The key property and LongTimeStamp never enter the SET list. The key's value
                // becomes the WHERE condition; if no property matches key, strWhere stays empty.
                if (columnName == key || columnName == "LongTimeStamp") 
                {
                    if (columnName == key) 
                    {
                        strWhere = string.Format("[{0}]='{1}' ", columnName, Convert.ToString(columnValue).Replace("'", "''"));
                    }
                }
                else if (Array.IndexOf(noUpArray, columnName) == -1)
                {
                    // When onlyUpdateField is empty, every remaining property is updated.
                    // Otherwise only the names it lists are updated, and the noUpdateField
                    // exclusion is applied first. For example, noUpdateField "A" with
                    // onlyUpdateField "A,B" updates only B.
                    if (onlyUpdateField.Length == 0)
                    {
                        GetUpdateFieldSql(item, columnName, columnValue, ref strSql);
                    }
                    else
                    {
                        if (Array.IndexOf(onlyUpArray, columnName) > -1)
                        {
                            GetUpdateFieldSql(item, columnName, columnValue, ref strSql);
                        }
                    }
                }
            }

            // Removes the comma that GetUpdateFieldSql left after the last SET item, then appends
            // the key condition.
            strSql = strSql.TrimEnd(',') + " Where " + strWhere;

            return strSql.ToString();
        }

        /// <summary>
        /// Appends one "[column]=value," item to strSql. Unlike the insert path, a null value is
        /// written as =null rather than skipped.
        /// </summary>
        private static void GetUpdateFieldSql(PropertyInfo item, string columnName, object columnValue, ref string strSql)
        {
            if (columnValue == null)        //字段为null更改
            {
                strSql += "[" + columnName + "]=null,";
            }
            else
            {
                // DateTime values are normalized the same way as in GetInsertSql and appended
                // without quote doubling.
                if (item.PropertyType.FullName.IndexOf("DateTime") > -1)
                {
                    columnValue = DateTime.Parse(columnValue.ToString()).ToString("yyyy-MM-dd HH:mm:ss");

                    strSql += string.Format("[{0}]='{1}',", columnName, columnValue);
                }
                else
                {
                    strSql += string.Format("[{0}]='{1}',", columnName, Convert.ToString(columnValue).Replace("'", "''"));
                }
            }
        }


        /// <summary>
        /// 根据List<T>生成插入Sql语句
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objs"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public static string GetListInsertSql<T>(List<T> objs, string tableName) where T : class
        {
            // Returns an empty string for a null list, an empty list, or a null or empty table
            // name; unlike GetInsertSql, there is no default table name.
            if (objs == null || objs.Count == 0 || string.IsNullOrEmpty(tableName))
            {
                return string.Empty;
            }
            // The column list comes from the first item alone, while each row's values are read
            // from that row's own runtime type.
            var ste = GetColmons<T>(objs[0]);
            if (string.IsNullOrEmpty(ste))
            {
                return string.Empty;
            }
            // Each object becomes one parenthesized tuple, giving for example Insert into T(A,B)
            // values ('1','x'),('2',null).
            string values = string.Join(",", objs.Select(p => string.Format("({0})", GetValues<T>(p))).ToArray());
            StringBuilder sb = new StringBuilder();
            sb.Append("Insert into " + tableName);
            sb.Append("(" + ste + ")");
            sb.Append(" values " + values);
            return sb.ToString();
        }
        /// <summary>
        /// 列头
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <returns></returns>
        private static string GetColmons<T>(T t)
        {
            if (t == null)
            {
                return String.Empty;
            }
            // Uses GetProperties() with no flags, which includes static public properties.
            // Null-valued properties and LongTimeStamp are kept, and names are written without
            // brackets.
            string values = String.Join(",", t.GetType().GetProperties().Select(p => p.Name).ToList());
            return values;
        }
        /// <summary>
        /// 值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <returns></returns>
        private static string GetValues<T>(T t)
        {
            if (t == null)
            {
                return String.Empty;
            }
            // A null value becomes the unquoted keyword null. Every other value, DateTime
            // included, is quoted via Convert.ToString with no date formatting, so dates follow
            // the current culture.
            string values = string.Join(",", t.GetType().GetProperties().Select(p => p.GetValue(t) == null ? "null" : string.Format("'{0}'", Convert.ToString(p.GetValue(t)).Replace("'", "''"))).ToArray());
            return values;
        }
    }
}
