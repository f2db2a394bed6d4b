using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Reflection;
using ELBELIA.DBUtility;

namespace ELBELIA.Common
{
    /// <summary>
    /// Row access shared by the BLL classes: the table is named after the model class and its columns
    /// after the model's public properties; values always travel as parameters. Runs through
    /// DbHelperSQL on DbHelperSQL.ConnectionString, or DbHelperSQLP on the conn given. strWhere/orderBy texts come from the callers as they are.
    /// Fill writes a row into a model, for the handlers and pages as well.
    /// </summary>
    public static class TableSql
    {
        /// <summary>The table of a model: its [TableName], else the class name.</summary>
        internal static string Name(Type t) => (t.GetCustomAttributes(typeof(TableNameAttribute), false).FirstOrDefault() as TableNameAttribute)?.Name ?? t.Name;

        static PropertyInfo[] Props(Type t) => t.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0).ToArray();

        // conn == null: DbHelperSQL on its ConnectionString; else DbHelperSQLP on conn (BLLs built with a connection string)
        static int Exec(string conn, string sql, params SqlParameter[] ps) => conn == null ? DbHelperSQL.ExecuteSql(sql, ps) : new DbHelperSQLP(conn).ExecuteSql(sql, ps);
        static DataSet Q(string conn, string sql, params SqlParameter[] ps) => conn == null ? DbHelperSQL.Query(sql, ps) : new DbHelperSQLP(conn).Query(sql, ps);
        static object Single(string conn, string sql, params SqlParameter[] ps) => conn == null ? DbHelperSQL.GetSingle(sql, ps) : new DbHelperSQLP(conn).GetSingle(sql, ps);

        static string Where(string strWhere) => string.IsNullOrWhiteSpace(strWhere) ? "" : " WHERE " + strWhere;

        /// <summary>The INSERT of every property that holds a value, with its parameters.</summary>
        static string InsertSql<T>(T model, out SqlParameter[] parms)
        {
            var ps = Props(typeof(T)).Where(p => p.GetValue(model) != null).ToArray();
            parms = ps.Select(p => new SqlParameter("@" + p.Name, p.GetValue(model))).ToArray();
            return "INSERT INTO [" + Name(typeof(T)) + "] (" + string.Join(",", ps.Select(p => "[" + p.Name + "]")) + ") VALUES (" + string.Join(",", ps.Select(p => "@" + p.Name)) + ")";
        }

        /// <summary>INSERT of every property that holds a value.</summary>
        public static int Insert<T>(T model, string conn = null)
        {
            string sql = InsertSql(model, out SqlParameter[] parms);
            return Exec(conn, sql, parms);
        }

        /// <summary>INSERT as Insert, answering the identity the row got (0 when none).</summary>
        public static int InsertIdentity<T>(T model, string conn = null)
        {
            string sql = InsertSql(model, out SqlParameter[] parms) + "; SELECT SCOPE_IDENTITY()";
            object o = Single(conn, sql, parms);
            return o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o);
        }

        /// <summary>UPDATE of every property but the key, on the row with the model's key.</summary>
        public static int Update<T>(T model, string key, string conn = null)
        {
            var all = Props(typeof(T));
            var ps = all.Where(p => !p.Name.Equals(key, StringComparison.OrdinalIgnoreCase)).ToArray();
            var kp = all.First(p => p.Name.Equals(key, StringComparison.OrdinalIgnoreCase));
            string sql = "UPDATE [" + Name(typeof(T)) + "] SET " + string.Join(",", ps.Select(p => "[" + p.Name + "]=@" + p.Name)) + " WHERE [" + kp.Name + "]=@" + kp.Name;
            return Exec(conn, sql, all.Select(p => new SqlParameter("@" + p.Name, p.GetValue(model) ?? DBNull.Value)).ToArray());
        }

        public static int Delete<T>(string key, object value, string conn = null)
        {
            return Exec(conn, "DELETE FROM [" + Name(typeof(T)) + "] WHERE [" + key + "]=@" + key, new SqlParameter("@" + key, value ?? DBNull.Value));
        }

        /// <summary>First row of a where-text whose values come as parameters.</summary>
        public static T GetModelWhere<T>(string sqlWhere, params SqlParameter[] ps) where T : new()
        {
            DataSet ds = DbHelperSQL.Query("SELECT TOP 1 * FROM [" + Name(typeof(T)) + "]" + Where(sqlWhere), ps);
            return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? ToModel<T>(ds.Tables[0].Rows[0]) : default(T);
        }

        public static bool Exists<T>(string key, object value, string conn = null)
        {
            object o = Single(conn, "SELECT COUNT(1) FROM [" + Name(typeof(T)) + "] WHERE [" + key + "]=@" + key, new SqlParameter("@" + key, value ?? DBNull.Value));
            return o != null && o != DBNull.Value && Convert.ToInt32(o) > 0;
        }

        public static T GetModel<T>(string key, object value, string conn = null) where T : new()
        {
            DataSet ds = Q(conn, "SELECT TOP 1 * FROM [" + Name(typeof(T)) + "] WHERE [" + key + "]=@" + key, new SqlParameter("@" + key, value ?? DBNull.Value));
            return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? ToModel<T>(ds.Tables[0].Rows[0]) : default(T);
        }

        /// <summary>SELECT [TOP n] * ... [WHERE strWhere] [ORDER BY orderBy].</summary>
        public static DataSet Select<T>(string strWhere, int top = 0, string orderBy = null, string fields = "*", string conn = null)
        {
            string sql = "SELECT " + (top > 0 ? "TOP " + top + " " : "") + fields + " FROM [" + Name(typeof(T)) + "]" + Where(strWhere)
                + (string.IsNullOrWhiteSpace(orderBy) ? "" : " ORDER BY " + orderBy);
            return Q(conn, sql);
        }

        public static int Count<T>(string strWhere, string conn = null)
        {
            object o = Single(conn, "SELECT COUNT(1) FROM [" + Name(typeof(T)) + "]" + Where(strWhere));
            return o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o);
        }

        public static List<T> ToList<T>(DataTable dt) where T : new()
        {
            var list = new List<T>();
            if (dt != null) foreach (DataRow r in dt.Rows) list.Add(ToModel<T>(r));
            return list;
        }

        public static List<T> ModelList<T>(string strWhere, string conn = null) where T : new() => ToList<T>(Select<T>(strWhere, conn: conn).Tables[0]);

        public static T ToModel<T>(DataRow row) where T : new() => (T)Fill(new T(), row);

        /// <summary>
        /// Writes into the model each property whose column (any case) holds a value, and answers the model.
        /// Text is read by the property's type (blank text is passed over; bool: "1", "true" or "是");
        /// other values are converted as they are.
        /// </summary>
        public static object Fill(object model, DataRow row)
        {
            foreach (var p in Props(model.GetType()))
            {
                if (!row.Table.Columns.Contains(p.Name) || row[p.Name] == DBNull.Value) continue;
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                object v = row[p.Name];
                string s = v.ToString();
                object value = t.IsInstanceOfType(v) ? v
                    : t == typeof(string) ? s
                    : !(v is string) && !t.IsEnum ? Convert.ChangeType(v, t, CultureInfo.InvariantCulture)
                    : s.Trim() == "" ? null
                    : t == typeof(Guid) ? new Guid(s)
                    : t == typeof(bool) ? s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) || s == "是"
                    : t.IsEnum ? Enum.Parse(t, s)
                    : Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
                if (value != null) p.SetValue(model, value);
            }
            return model;
        }
    }

    /// <summary>Names the table of a model class whose name differs from it.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class TableNameAttribute : Attribute
    {
        public TableNameAttribute(string name) { Name = name; }
        public string Name { get; }
    }
}
