/*
 * Static helpers that move data between model objects and ADO.NET through reflection: public
 * properties become SqlParameters, DataTable rows become new instances, and objects become INSERT
 * or UPDATE text built from quoted literals. Two builders turn a DataRow of filter values and a
 * [column, operator] table into " AND ..." fragments, and two checkers scan row values with the
 * private keyword matcher SqlFilter. The remaining methods read trimmed cell text and test strings
 * for dates, integers, doubles and blank rows. No state is shared; each call works only on its
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace Libraries
{
    /// <summary>
    /// 辅助类库
    /// </summary>
    public class Help
    {
        #region SqlParameter
        /// <summary>
        /// 实体类生成sqlParameter
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="model"></param>
        /// <returns></returns>
        public static SqlParameter[] GetParameter<T>(T model)
        {
            // Only public properties of the static type T are read, in the order reflection
            // returns them, and each one gets the parameter at the same index.
            PropertyInfo[] mp = typeof(T).GetProperties();
            SqlParameter[] sp = new SqlParameter[mp.Length];
            object obj = null;
            int length = 0;
            SqlDbType type = SqlDbType.VarChar;
            for (int i = 0; i < mp.Length; i++)
            {
                obj = mp[i].GetValue(model, null);
                // Matching uses Contains on the full type name, so a Nullable<int> property, whose
                // full name embeds "System.Int32", is typed like a plain int.
                if (mp[i].PropertyType.FullName.Contains("System.String"))
                {
                    // A string's Size is its current length, e.g. "abc" gives VarChar of size 3;
                    // null gives 4, and 4000 characters or more switch the type to Text.
                    length = obj == null ? 4 : obj.ToString().Length;
                    type = SqlDbType.VarChar;
                    if (length >= 4000) { type = SqlDbType.Text; }
                }
                else if (mp[i].PropertyType.FullName.Contains("System.Int32"))
                {
                    // For numbers and dates the size is the length of the value's text, e.g. 12345
                    // gives 5; a null value takes the fixed default of its branch.
                    length = obj == null ? 4 : obj.ToString().Length;
                    type = SqlDbType.Int;
                }
                else if (mp[i].PropertyType.FullName.Contains("System.Int64"))
                {
                    length = obj == null ? 8 : obj.ToString().Length;
                    type = SqlDbType.BigInt;
                }
                else if (mp[i].PropertyType.FullName.Contains("System.DateTime"))
                {
                    length = obj == null ? 10 : obj.ToString().Length;
                    type = SqlDbType.DateTime;
                }
                else if (mp[i].PropertyType.FullName.Contains("System.Boolean"))
                {
                    length = 1;
                    type = SqlDbType.Bit;
                }
                else if (mp[i].PropertyType.FullName.Contains("System.Decimal"))
                {
                    length = 9;
                    type = SqlDbType.Decimal;

                }
                else if (mp[i].PropertyType.FullName.Contains("System.Float"))
                {
                    length = 8;
                    type = SqlDbType.Float;
                }
                // The parameter name is "@" plus the property name, so the SQL text must use
                // exactly those names, e.g. property Name binds to @Name.
                sp[i] = new SqlParameter
                {
                    ParameterName = "@" + mp[i].Name,
                    SqlDbType = type,
                    Size = length
                };
                // The property value is assigned as read, with no conversion.
                sp[i].Value = obj;
            }
            return sp;
        }
        #endregion

        #region SqlEntity
        /// <summary>
        /// 表中第一行，映射成实体对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="table"></param>
        /// <returns></returns>
        public static T GetEntity<T>(DataTable table) where T : new()
        {
            // The table must have at least one row; only row 0 is mapped and any further rows are
            // ignored.
            T model = new T();
            DataRow row = table.Rows[0];
            foreach (PropertyInfo pro in model.GetType().GetProperties())
            {
                // Properties with no column of the same name keep the value set by T's
                // constructor.
                if (row.Table.Columns.Contains(pro.Name))
                {
                    try
                    {
                        // Every conversion starts from the cell's text, so a database null reads
                        // as an empty string.
                        string value = row[pro.Name].ToString();
                        // Non-generic types convert with Convert.ChangeType; an empty value passes
                        // "" instead, which only fits string properties, and for other types the
                        // exception is caught below so the property keeps its prior value.
                        if (!pro.PropertyType.IsGenericType)
                        {
                            //非泛型
                            pro.SetValue(model, string.IsNullOrEmpty(value) ? "" : Convert.ChangeType(value,pro.PropertyType), null);
                        }
                        else
                        {
                            //泛型Nullable<>
                            Type genericTypeDefinition = pro.PropertyType.GetGenericTypeDefinition();
                            // Only Nullable<> properties are set, converting to the underlying
                            // type, e.g. "5" into an int? gives 5; other generic types are
                            // skipped.
                            if (genericTypeDefinition == typeof(Nullable<>))
                            {
                                pro.SetValue(model, string.IsNullOrEmpty(value) ? "" : Convert.ChangeType(value, Nullable.GetUnderlyingType(pro.PropertyType)), null);
                            }
                        }
                    }
                    catch { }
                }
            }
            return model;
        }

        /// <summary>
        /// 将表中每一行，映射成List集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="table"></param>
        /// <returns></returns>
        public static IList<T> GetListEntity<T>(DataTable table) where T : new()
        {
            // Rows are mapped in table order, one new T each; an empty table gives an empty list.
            IList<T> list = new List<T>();
            foreach (DataRow row in table.Rows)
            {
                T model = new T();

                // Unlike GetEntity there is no column check and no catch, so every public property
                // of T needs a column of the same name and a convertible value, or the exception
                // leaves this method and no list is returned.
                foreach (PropertyInfo pro in model.GetType().GetProperties())
                {
                    string value = row[pro.Name].ToString();
                    if (!pro.PropertyType.IsGenericType)
                    {
                        pro.SetValue(model, string.IsNullOrEmpty(value) ? "" : Convert.ChangeType(value, pro.PropertyType), null);
                    }
                    else
                    {
                        //泛型Nullable<>
                        Type genericTypeDefinition = pro.PropertyType.GetGenericTypeDefinition();
                        if (genericTypeDefinition == typeof(Nullable<>))
                        {
                            pro.SetValue(model, string.IsNullOrEmpty(value) ? "" : Convert.ChangeType(value, Nullable.GetUnderlyingType(pro.PropertyType)), null);
                        }
                    }
                }
                list.Add(model);
            }
            return list;
        }
        #endregion

        #region 解析SQL拼接语句（特殊）
        /// <summary>
        /// Each row of searchList is [column name, operator]; a column missing from the row's table
        /// adds nothing and an unknown operator is ignored. Every clause starts with " AND ", so
        /// the result must follow an existing WHERE condition, and it is "" when nothing applies.
        /// </summary>
        public static string QuerySplitSql(DataRow row, string[,] searchList)
        {
            string strSql = "";
            string strCodeName = "";
            string strQueryCode = "";
            for (int i = 0; i < searchList.GetLength(0); i++)
            {
                strCodeName = searchList[i, 0].ToString().Trim();
                if (row.Table.Columns.Contains(strCodeName))
                {
                    // Single quotes are doubled so the value stays inside its quoted literal, e.g.
                    // O'Neil becomes O''Neil.
                    strQueryCode = row[searchList[i, 0].ToString()].ToString().Replace("'", "''");
                    // The first test alone admits every non-empty value, so only an exact empty
                    // string is skipped and a value of spaces still yields a clause.
                    if (strQueryCode != "" || !string.IsNullOrWhiteSpace(strQueryCode))
                    {
                        switch (searchList[i, 1].ToString())
                        {
                            case "=":
                                strSql = strSql + " AND [" + strCodeName + "] = '" + strQueryCode + "'";
                                break;
                            case "like":
                                strSql = strSql + " AND ISNULL([" + strCodeName + "],'') LIKE '%" + strQueryCode + "%'";
                                break;
                            case "int=":
                                strSql = strSql + " AND ISNULL([" + strCodeName + "],0) ='" + strQueryCode + "'";
                                break;
                            case ">=":
                                // Range inputs use names such as PriceStart and PriceEnd against
                                // one column; every "Start" or "End" is stripped, so PriceStart
                                // with ">=" and value 10 gives " AND [Price] >='10'".
                                strSql = strSql + " AND [" + strCodeName.Replace("Start", "") + "] >='" + strQueryCode + "'";
                                break;
                            case "<=":
                                strSql = strSql + " AND [" + strCodeName.Replace("End", "") + "] <= '" + strQueryCode + "' ";
                                break;
                            case "int>=":
                                strSql = strSql + " AND ISNULL([" + strCodeName.Replace("Start", "") + "],0) >='" + strQueryCode + "'";
                                break;
                            case "int<=":
                                strSql = strSql + " AND ISNULL([" + strCodeName.Replace("End", "") + "],0) <='" + strQueryCode + "'";
                                break;
                            case "date=":
                                // Style 120 cut to ten characters yields yyyy-mm-dd, so the date
                                // cases compare the day part as text in that format.
                                strSql = strSql + " AND CONVERT(varchar(10),[" + strCodeName + "],120) = '" + strQueryCode + "'";
                                break;
                            case "date>=":
                                strSql = strSql + " AND CONVERT(varchar(10),[" + strCodeName.Replace("Start", "") + "],120)  >='" + strQueryCode + "'";
                                break;
                            case "date<=":
                                strSql = strSql + " AND CONVERT(varchar(10),[" + strCodeName.Replace("End", "") + "],120)  <='" + strQueryCode + "'";
                                break;
                            case "StringIn":
                                string str = "";
                                // A comma list becomes a quoted IN list with empty items dropped,
                                // e.g. "a,,b" gives IN ('a','b'); if no item remains no clause is
                                // added.
                                string[] strStringIn = strQueryCode.Split(',');
                                for (int j = 0; j < strStringIn.Length; j++)
                                {
                                    string strStringInItem = strStringIn[j];
                                    if (!string.IsNullOrEmpty(strStringInItem)) str = str + ",'" + strStringInItem + "'";
                                }
                                if (str.Length > 0)
                                {
                                    str = str.Substring(1, str.Length - 1);
                                    strSql = strSql + " AND ISNULL([" + strCodeName + "],'')  IN (" + str + ")";
                                }
                                break;
                            case "IntIn":
                                string strIntIn = "";
                                string[] strIntInList = strQueryCode.Split(',');
                                for (int j = 0; j < strIntInList.Length; j++)
                                {
                                    // Items are trimmed here but still written as quoted literals,
                                    // e.g. "1, 2" gives IN ('1','2').
                                    string strIntInItem = strIntInList[j].Trim();
                                    if (!string.IsNullOrEmpty(strIntInItem)) strIntIn = strIntIn + ",'" + strIntInItem + "'";
                                }
                                if (strIntIn.Length > 0)
                                {
                                    strIntIn = strIntIn.Substring(1, strIntIn.Length - 1);
                                    strSql = strSql + " AND ISNULL([" + strCodeName + "],0)  IN (" + strIntIn + ")";
                                }
                                break;
                        }
                    }
                }
            }
            return strSql;
        }
        #endregion

        #region CheckPublicParam
        /// <summary>
        /// 检查绑定参数是否合法
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static string CheckParam(DataRow dr, string[,] list)
        {
            // Each row of list is [column name, label used in messages, rule]; checking stops at
            // the first failure and returns its message, or an empty string when all rows pass.
            string strRet = string.Empty;
            string strValue = string.Empty;
            for (int i = 0; i < list.GetLength(0); i++)
            {
                if (!string.IsNullOrWhiteSpace(strRet))
                {
                    break;
                }
                // A listed column absent from the row's table fails whatever its rule is.
                if (dr.Table.Columns.Contains(list[i, 0]))
                {
                    // Only the rule text "NotEmpty" triggers a check; a present column with any
                    // other rule passes unexamined.
                    if (list[i, 2] == "NotEmpty")
                    {
                        strValue = dr[list[i, 0]].ToString();
                        if (string.IsNullOrWhiteSpace(strValue))
                        {
                            strRet = list[i, 1] + " 参数不能为空";
                        }
                        else
                        {
                            // A non-blank value also fails when SqlFilter finds one of its
                            // keywords in it.
                            if (SqlFilter(strValue))
                            {
                                strRet = list[i, 1] + " 参数含有非法字符";
                            }
                        }
                    }
                }
                else
                {
                    strRet = list[i, 1] + " 参数不存在";
                }
            }
            return strRet;
        }
        #region SqlInjection
        /// <summary>
        /// SQL注入处理
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static bool SqlFilter(string str)
        {
            // A null or empty string returns false.
            if (!string.IsNullOrEmpty(str))
            {
                // The list is split on '|' and a token counts only when a space follows or
                // precedes it in the lowercased text, e.g. "x or y" matches through "or " while
                // "order" alone matches nothing.
                string sqlErr = "net user|net localgroup|xp_cmdshell|and|or|exec|insert|select|delete|update|count|master|truncate|declare|char(|mid(|chr(";
                string[] sqlError = sqlErr.Split('|');
                foreach (string item in sqlError)
                {
                    // Lowercasing makes the match case-insensitive, e.g. "SELECT x" is caught by
                    // "select ".
                    str = str.ToLower();
                    if (str.IndexOf(item + " ") > -1 || str.IndexOf(" " + item) > -1)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 检查敏感参数是否合法
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="listEliminateParam"></param>
        /// <returns></returns>
        public static string CheckParamSensitiveSqlFilter(DataRow dr, List<string> listEliminateParam = null)
        {
            // Every column of the row is scanned in order; the first flagged value stops the scan
            // and returns a fixed message, otherwise the result is "".
            string strRet = string.Empty;
            foreach (DataColumn dc in dr.Table.Columns)
            {
                if (!string.IsNullOrWhiteSpace(strRet))
                {
                    break;
                }
                if (SqlFilter(dr[dc.ColumnName].ToString()))
                {
                    strRet = "参数含有非法字符!";
                }
                // A column named in listEliminateParam clears its own message after the check, so
                // its value never causes a failure; since the loop breaks before the next column,
                // this only undoes a hit in the same column.
                if (listEliminateParam != null && listEliminateParam.Contains(dc.ColumnName))
                {
                    strRet = "";
                }
            }
            return strRet;
        }
        #endregion
        #endregion

        #region GetSqlWhere
        /// <summary>
        /// 解析SQL拼接语句(使用较多)
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static string GetSqlParamSplicing(DataRow dr, string[,] list)
        {
            // Same [column, operator] layout as QuerySplitSql, but values are trimmed, blank
            // values are skipped, and the operator is trimmed and lowercased so "LIKE" equals
            // "like".
            string strSql = string.Empty;
            string strCodeName = string.Empty;
            string strQueryCode = string.Empty;
            string str = string.Empty;
            string strStr = string.Empty;
            for (int i = 0; i < list.GetLength(0); i++)
            {
                strCodeName = list[i, 0].ToString().Trim();
                if (dr.Table.Columns.Contains(strCodeName) && !string.IsNullOrWhiteSpace(dr[strCodeName].ToString()))
                {
                    strQueryCode = dr[strCodeName].ToString().Trim();
                    // Brackets, underscore, percent and caret are wrapped in brackets so LIKE
                    // reads them as literals, then quotes are doubled, e.g. 10%_off becomes
                    // 10[%][_]off; this rewrite applies to every operator, not only like.
                    strQueryCode = strQueryCode.Replace("[", "[[]").Replace("_", "[_]").Replace("%", "[%]").Replace("^", "[^]").Replace("'", "''");
                    switch (list[i, 1].ToString().Trim().ToLower())
                    {
                        case "=":
                            strSql = strSql + " AND ISNULL([" + strCodeName + "],'') = '" + strQueryCode + "'";
                            break;
                        case "like":
                            strSql = strSql + " AND ISNULL([" + strCodeName + "],'') LIKE '%" + strQueryCode + "%'";
                            break;
                        case "num=":
                            strSql = strSql + " AND ISNULL([" + strCodeName + "],0) ='" + strQueryCode + "'";
                            break;
                        case "num>":
                            strSql = strSql + " AND ISNULL([" + strCodeName + "],0) >'" + strQueryCode + "'";
                            break;
                        case "num<":
                            strSql = strSql + " AND ISNULL([" + strCodeName + "],0) <'" + strQueryCode + "'";
                            break;
                        case "num>=":
                            // Remove strips the first "Start", e.g. AmountStart gives [Amount]; a
                            // name without "Start" makes IndexOf return -1 and Remove throw, so
                            // range names must carry the suffix. The End and Must cases follow the
                            // same rule.
                            strSql = strSql + " AND ISNULL([" + strCodeName.Remove(strCodeName.IndexOf("Start"), 5) + "],0) >='" + strQueryCode + "'";
                            break;
                        case "num<=":
                            strSql = strSql + " AND ISNULL([" + strCodeName.Remove(strCodeName.IndexOf("End"), 3) + "],0) <='" + strQueryCode + "'";
                            break;
                        case "date=":
                            // CAST AS DATE drops the time part, so any time within the given day
                            // matches.
                            strSql = strSql + " AND CAST([" + strCodeName + "] AS DATE)  ='" + strQueryCode + "'";
                            break;
                        case "date>=":
                            strSql = strSql + " AND CAST([" + strCodeName.Remove(strCodeName.IndexOf("Start"), 5) + "] AS DATE)  >='" + strQueryCode + "'";
                            break;
                        case "date<=":
                            strSql = strSql + " AND CAST([" + strCodeName.Remove(strCodeName.IndexOf("End"), 3) + "] AS DATE)  <='" + strQueryCode + "'";
                            break;
                        case "datetime=":
                            // Style 120 cut to nineteen characters yields yyyy-mm-dd hh:mi:ss, so
                            // these cases compare to the second as text.
                            strSql = strSql + " AND CONVERT(VARCHAR(19),[" + strCodeName + "],120) = '" + strQueryCode + "'";
                            break;
                        case "datetime>=":
                            strSql = strSql + " AND CONVERT(VARCHAR(19),[" + strCodeName.Remove(strCodeName.IndexOf("Start"), 5) + "],120)  >='" + strQueryCode + "'";
                            break;
                        case "datetime<=":
                            strSql = strSql + " AND CONVERT(VARCHAR(19),[" + strCodeName.Remove(strCodeName.IndexOf("End"), 3) + "],120)  <='" + strQueryCode + "'";
                            break;
                        case "stringin":
                            str = string.Empty;
                            string[] strStringIn = strQueryCode.Split(',');
                            for (int j = 0; j < strStringIn.Length; j++)
                            {
                                string strStringInItem = strStringIn[j];
                                // Besides empty items, the literal text "undefined" is dropped
                                // from the list.
                                if (!string.IsNullOrEmpty(strStringInItem) && strStringInItem != "undefined") str = str + ",'" + strStringInItem + "'";
                            }
                            if (str.Length > 0)
                            {
                                str = str.Substring(1, str.Length - 1);
                                strSql = strSql + " AND ISNULL([" + strCodeName + "],'')  IN (" + str + ")";
                            }
                            break;
                        case "intin":
                            str = string.Empty;
                            string[] strIntIn = strQueryCode.Split(',');
                            for (int j = 0; j < strIntIn.Length; j++)
                            {
                                string strIntInItem = strIntIn[j].Trim();
                                if (!string.IsNullOrEmpty(strIntInItem)) str = str + ",'" + strIntInItem + "'";
                            }
                            if (str.Length > 0)
                            {
                                str = str.Substring(1, str.Length - 1);
                                strSql = strSql + " AND ISNULL([" + strCodeName + "],0)  IN (" + str + ")";
                            }
                            break;
                        case "charindex":
                            str = string.Empty;
                            strStr = string.Empty;
                            // The opening parenthesis is written before items are checked; each
                            // non-empty item adds an "OR CHARINDEX(item,column,0)>0" test, and
                            // Substring(2) drops the leading OR, so "a,b" yields two tests joined
                            // by one OR. With no non-empty item, such as a value of ",", Substring
                            // throws.
                            strSql += " AND ( ";
                            string[] strCharIndex = strQueryCode.Split(',');
                            for (int j = 0; j < strCharIndex.Length; j++)
                            {
                                string strCharIndexItem = strCharIndex[j];
                                if (!string.IsNullOrEmpty(strCharIndexItem))
                                {
                                    // The column name is inserted without brackets here and in the
                                    // mustcharindex case.
                                    strStr = strStr + "OR CHARINDEX('" + strCharIndexItem + "'," + strCodeName + ",0)>0 ";
                                }
                            }

                            strSql = strSql + strStr.Substring(2, strStr.Length - 2) + " ) ";
                            break;
                        case "mustcharindex":
                            // Must names map to the column after removing "Must", e.g. MustName
                            // gives Name.
                            strSql = strSql + " AND CHARINDEX('" + strQueryCode + "'," + strCodeName.Remove(strCodeName.IndexOf("Must"), 4) + ",0)>0 ";
                            break;
                        case "mustint=":
                            strSql = strSql + " AND ISNULL([" + strCodeName.Remove(strCodeName.IndexOf("Must"), 4) + "],0) = '" + strQueryCode + "'";
                            break;
                        case "muststring=":
                            strSql = strSql + " AND ISNULL([" + strCodeName.Remove(strCodeName.IndexOf("Must"), 4) + "],'') = '" + strQueryCode + "'";
                            break;
                        case "repeatint=":
                            // Repeat names use the text before the first underscore, so Status_1
                            // and Status_2 both filter [Status], letting one column take several
                            // conditions.
                            string[] strAryInt = strCodeName.Split('_');
                            strSql = strSql + " AND ISNULL([" + strAryInt[0] + "],0) = '" + strQueryCode + "'";
                            break;
                        case "repeatstring=":
                            string[] strAryString = strCodeName.Split('_');
                            strSql = strSql + " AND ISNULL([" + strAryString[0] + "],'') = '" + strQueryCode + "'";
                            break;
                        case "repeatlike":
                            string[] strAryLike = strCodeName.Split('_');
                            strSql = strSql + " AND ISNULL([" + strAryLike[0] + "],'') LIKE '%" + strQueryCode + "%'";
                            break;
                    }
                }
            }
            return strSql;
        }
        #endregion

        #region GetInsertSql
        /// <summary>
        /// 生成Insert Sql语句
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <param name="tableName">表名为空,取模型名称</param>
        /// <returns></returns>
        public static string GetInsertSql<T>(T t, string tableName = "") where T : class
        {
            string strColName = string.Empty;
            string strColValue = string.Empty;
            string strName = string.Empty;
            object str;
            object value = null;
            // Properties come from the runtime type of t, while the default table name below comes
            // from the static type T.
            PropertyInfo[] properties = t.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            foreach (var item in properties)
            {
                strName = item.Name;
                value = item.GetValue(t, null);
                // Null properties and one named LongTimeStamp are left out of both the column list
                // and the value list.
                if (value == null || strName == "LongTimeStamp")
                {
                    continue;
                }

                if (item.PropertyType.FullName.IndexOf("DateTime") > -1)
                {
                    // Dates are round-tripped through text into yyyy-MM-dd HH:mm:ss, which drops
                    // fractions of a second.
                    value = DateTime.Parse(value.ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                }

                strColName += "[" + strName + "],";
                // Every value, numbers included, is written as a quoted literal with quotes
                // doubled, e.g. ID 1 and Name O'K give "Insert Into Room([ID],[Name])
                // Values('1','O''K')".
                strColValue += string.Format("'{0}',", Convert.ToString(value).Replace("'", "''"));
            }
            // An empty or blank tableName falls back to the class name of T.
            if (string.IsNullOrWhiteSpace(tableName)) tableName = typeof(T).Name;

            str = "Insert Into " + tableName + "(" + strColName.TrimEnd(',') + ") Values(" + strColValue.TrimEnd(',') + ")";

            return str.ToString();
        }
        #endregion

        #region GetUpdateSql
        /// <summary>
        /// 生成Update Sql带主键
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <param name="tableName">表名为空,取模型名称</param>
        /// <param name="key">默认主键为ID</param>
        /// <returns></returns>
        public static string GetUpdateSql<T>(T t, string tableName = "", string key = "ID", string noUpdateField = "", string onlyUpdateField = "") where T : class
        {
            // The key property supplies the WHERE clause, and every other property, apart from
            // LongTimeStamp and those filtered out below, becomes one SET item.
            if (string.IsNullOrWhiteSpace(tableName)) tableName = typeof(T).Name;
            string strSql = "Update " + tableName + " Set ";
            string strKeyValue = string.Empty;
            string Name;
            object value;

            PropertyInfo[] properties = t.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            // An empty noUpdateField or onlyUpdateField splits to one empty entry, which matches
            // no property name; names match exactly and case-sensitively with no trimming, so "A,
            // B" lists "A" and " B".
            Array arrNoUpdate = noUpdateField.Split(',');
            Array arrOnlyUpdate = onlyUpdateField.Split(',');
            foreach (var item in properties)
            {
                Name = item.Name;
                value = item.GetValue(t, null);
                // The key column never appears in the SET list; its value is quoted and escaped
                // like any other.
                if (Name == key || Name == "LongTimeStamp")
                {
                    if (Name == key)
                    {
                        strKeyValue = string.Format("[{0}]='{1}' ", Name, Convert.ToString(value).Replace("'", "''"));
                    }
                    continue;
                }
                if (Array.IndexOf(arrNoUpdate, Name) == -1)
                {
                    // With onlyUpdateField empty, all remaining properties are written; otherwise
                    // only those listed, and noUpdateField still takes precedence.
                    if (onlyUpdateField.Length == 0)
                    {
                        GetUpdateFieldSql(item, Name, value, ref strSql);
                    }
                    else
                    {
                        if (Array.IndexOf(arrOnlyUpdate, Name) > -1)
                        {
                            GetUpdateFieldSql(item, Name, value, ref strSql);
                        }
                    }
                }
            }
            // The trailing comma is trimmed before the WHERE is added, e.g. ID 5 and Name "A" give
            // "Update Room Set [Name]='A' Where [ID]='5' "; if T has no property named key,
            // nothing follows Where.
            strSql = strSql.TrimEnd(',') + " Where " + strKeyValue;

            return strSql.ToString();
        }
        /// <summary>
        /// Update Sql拼接语句
        /// </summary>
        /// <param name="item"></param>
        /// <param name="columnName"></param>
        /// <param name="columnValue"></param>
        /// <param name="strSql"></param>
        private static void GetUpdateFieldSql(PropertyInfo item, string columnName, object columnValue, ref string strSql)
        {
            // A null property sets the column to SQL null, unlike GetInsertSql, which leaves nulls
            // out.
            if (columnValue == null)
            {
                strSql += "[" + columnName + "]=null,";
            }
            else
            {
                if (item.PropertyType.FullName.IndexOf("DateTime") > -1)
                {
                    // The reformatted date text holds no quotes, so it is written without
                    // escaping.
                    columnValue = DateTime.Parse(columnValue.ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                    strSql += string.Format("[{0}]='{1}',", columnName, columnValue);
                }
                else
                {
                    // Each item ends in a comma, which GetUpdateSql trims from the last one.
                    strSql += string.Format("[{0}]='{1}',", columnName, columnValue.ToString().Replace("'", "''"));
                }
            }
        }
        #endregion

        #region FormatString
        /// <summary>
        /// 获取Excel单元格值
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static string GetFormatString(DataRow dr, int index)
        {
            // A database null converts to an empty string, and surrounding whitespace is removed.
            return dr[index].ToString().Trim();
        }
        /// <summary>
        /// 获取Excel单元格值
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static string GetFormatString(DataRow dr, string fieldName)
        {
            return dr[fieldName].ToString().Trim();
        }

        /// <summary>
        /// 判断传入的是否日期
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static bool GetIsDate(string date)
        {
            try
            {
                // Parsing follows the current culture; any failure, null input included, is caught
                // and returns false.
                DateTime time = DateTime.Parse(date);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 判断文本框输入的是不是整数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool GetIsInt(string value)
        {
            // The pattern accepts zero or more digits only, so "" is true while "-5" or "1.0" are
            // false; null input makes IsMatch throw.
            string pattern = @"^\d*$";
            return Regex.IsMatch(value, pattern);
        }
        /// <summary>
        /// 判断文本框输入的是不是Double
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static bool GetIsDouble(string number)
        {
            try
            {
                // Parsing uses the current culture, so the accepted decimal separator depends on
                // it; any exception returns false.
                double val = Double.Parse(number);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 判断当前Excel一行是否是空行
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static bool GetIsRowEmpty(DataTable dt, DataRow dr, int emptyCount = 10)
        {
            // A cell counts as blank when its text is empty after trimming, database nulls
            // included.
            int count = 0;
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                if (dr[j].ToString().Trim().Length == 0)
                {
                    count++;
                }
            }
            // The row counts as empty once at least emptyCount cells are blank, not only when all
            // are, e.g. 10 blank cells out of 12 returns true; a table with fewer columns than
            // emptyCount never qualifies.
            if (count >= emptyCount)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
