/*
 * Static facades over session, configuration, SQL-building and row-mapping helpers. Login values
 * go through BasePage properties, and the permission arrays go through the BasePage session
 * accessors. The SQL and mapping helpers forward to Common.SystemBase utilities, reshaping some
 * arguments on the way. Nothing is held in these classes: each read goes back to the session or
 * the utility.
 */
using System;
using System.Data;
using Libraries;

namespace Common
{
    /// <summary>
    /// 登录变量：与 BasePage 同用 Session 中同名的值
    /// </summary>
    public static class Global_Var
    {
        public static string LoginCorpID { get { return new BasePage().LoginCorpID; } set { new BasePage().LoginCorpID = value; } }
        public static string LoginRoles { get { return new BasePage().LoginRoles; } set { new BasePage().LoginRoles = value; } }
        public static string LoginUserCode { get { return new BasePage().LoginUserCode; } set { new BasePage().LoginUserCode = value; } }
        public static string LoginUserName { get { return new BasePage().LoginUserName; } set { new BasePage().LoginUserName = value; } }

        /// <summary>
        /// 权限节点（与 OptIsPope 一一对应）
        /// </summary>
        public static string[] PopePowerNode
        {
            // A missing session value, or one that is not a string[], reads as an empty array
            // rather than null.
            get { return BasePage.GetSessionValue("PopePowerNode") as string[] ?? new string[0]; }
            set { BasePage.SetSessionValue("PopePowerNode", value); }
        }

        /// <summary>
        /// 权限节点是否可用（1 可用）
        /// </summary>
        public static int[] OptIsPope
        {
            // When unset, it defaults to all zeros sized to PopePowerNode, so the two arrays stay
            // index-aligned; with no nodes it is empty.
            get { return BasePage.GetSessionValue("OptIsPope") as int[] ?? new int[PopePowerNode.Length]; }
            set { BasePage.SetSessionValue("OptIsPope", value); }
        }
    }

    /// <summary>
    /// 全局函数
    /// </summary>
    public static class Global_Fun
    {
        /// <summary>
        /// 读 Web.config appSettings；没有该键时为空串
        /// </summary>
        public static string AppWebSettings(string key)
        {
            return KernelDev.AppKDev.AppWebSettings(key);
        }
    }

    /// <summary>
    /// Session 读写
    /// </summary>
    public static class SessionManage
    {
        public static T Get<T>(string key)
        {
            object v = BasePage.GetSessionValue(key);
            // A null value gives default(T), for example 0 for int. A stored value already of type
            // T is cast directly. Anything else goes through Convert.ChangeType, so a stored "5"
            // read as int gives 5, and a value that cannot be converted throws.
            if (v == null) return default(T);
            if (v is T) return (T)v;
            return (T)Convert.ChangeType(v, typeof(T));
        }

        public static void Set(string key, object value)
        {
            BasePage.SetSessionValue(key, value);
        }
    }

    /// <summary>
    /// SQL 拼接
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// 查询条件，见 UtilsSqlHelper.GetSearchSql
        /// </summary>
        public static string GetSearchSql(DataRow dr, string[,] Conditions)
        {
            return Common.SystemBase.UtilsSqlHelper.GetSearchSql(dr, Conditions);
        }

        /// <summary>
        /// 插入语句（有值的属性）
        /// </summary>
        public static string GetInsertSql<T>(T model) where T : class
        {
            return Common.SystemBase.UtilsSqlHelper.GetInsertSql(model);
        }

        /// <summary>
        /// 修改语句；Fields 为要修改的属性，null 时修改全部
        /// </summary>
        public static string GetUpdateSql<T>(T model, string[] Fields = null) where T : class
        {
            // A null Fields becomes an empty string; otherwise the names are joined with commas,
            // so {"Name","Tel"} becomes "Name,Tel". The other three arguments are always passed as
            // empty strings.
            return Common.SystemBase.UtilsSqlHelper.GetUpdateSql(model, "", "", "", Fields == null ? "" : string.Join(",", Fields));
        }
    }

    /// <summary>
    /// 行转实体
    /// </summary>
    public static class Helper
    {
        public static T DataRowToModel<T>(T model, DataRow dr)
        {
            return Common.SystemBase.Utils.DataRowToModel(model, dr);
        }
    }
}
