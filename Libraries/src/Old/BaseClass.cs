/*
 * Provides shared read, paging and soft-delete helpers for one table and view, named by a subclass
 * through TableName, TableView and Key. Unless a caller passes a view or config, each helper uses
 * TableView and the login connection string copied from a BasePage in the constructor. Each helper
 * builds SQL by concatenation, runs it through DbHelperSQLP and returns JSON. Most helpers catch
 * exceptions and return them as a serialised ExecResult; IsCheckTimeStamp instead writes into the
 * caller's ExecResult and lets exceptions propagate.
 */
using Common;
using ELBELIA.DBUtility;
using Model.SystemBase;
using System;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Libraries.Old
{
 /// <summary>
 /// Subclasses set TableName for Del and TableView for the read helpers, and may replace Key, which
 /// defaults to ID.
 /// </summary>
 public class BaseClass
    {
        /// <summary>
        /// 总页数
        /// </summary>
        protected int pageCount;

        /// <summary>
        /// 总记录数
        /// </summary>
        protected int count;

        /// <summary>
        /// 主键字段名称
        /// </summary>
        protected string Key { get; set; } = "ID";

        /// <summary>
        /// 表名
        /// </summary>
        protected string TableName { get; set; }

        /// <summary>
        /// 视图名
        /// </summary>
        protected string TableView { get; set; }

        /// <summary>
        /// 登录用户
        /// </summary>
        protected readonly BasePage bp = new BasePage();

        /// <summary>
        /// 数据库连接方式
        /// </summary>
        protected string ConfigBase { get; set; }

        public BaseClass()
        {
            // The field initialiser has already created bp, so its connection string can be read
            // here; ConfigBase keeps this string even if bp changes later.
            ConfigBase = bp.LoginSQLConnStr;
        }

        /// <summary>
        /// 检查时间戳是否改变
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <param name="execResult"></param>
        /// <param name="view"></param>
        /// <param name="config"></param>
        public void IsCheckTimeStamp<T>(T t, ref ExecResult execResult, string view = "", string config = "")
        {
            if (string.IsNullOrEmpty(config)) config = ConfigBase;
            if (string.IsNullOrWhiteSpace(view)) view = TableView;
            // A T without a LongTimeStamp property makes FirstOrDefault return null and GetValue
            // throw; nothing here catches it.
            var key = t.GetType().GetProperties().FirstOrDefault(x => x.Name == "LongTimeStamp").GetValue(t, null).ToString();
            // Convert.ToInt64 throws on a non-numeric key before any SQL runs.
            var sqlText = "SELECT LongTimeStamp FROM " + view + " WHERE LongTimeStamp=" + Convert.ToInt64(key) + "";
            var dt = new DbHelperSQLP(config).Query(sqlText).Tables[0];
            var value = "";
            if (dt.Rows.Count > 0)
            {
                value = dt.Rows[0]["LongTimeStamp"].ToString();
            }
            // A row is found only while the stored timestamp still equals the caller's, e.g. key
            // 12345 gives value "12345" and true; after another save no row matches, value stays
            // empty and the result is false.
            execResult.result = key == value;
            if (!execResult.result)
            {
                // On a match errType, msg and data are left as the caller passed them.
                execResult.errType = ErrType.CheckTimeStamp;
                execResult.msg = "当前数据已被其他用户修改!";
                execResult.data = value;
            }
        }

        /// <summary>
        /// 按条件 查询第一条数据
        /// </summary>
        /// <param name="sqlWhere"></param>
        /// <param name="tableView"></param>
        /// <param name="config"></param>
        /// <returns></returns>
        public string GetTopOne(string sqlWhere, string tableView = "", string config = "")
        {
            try
            {
                if (string.IsNullOrEmpty(tableView))
                {
                    tableView = TableView;
                }
                if (string.IsNullOrEmpty(config))
                {
                    config = ConfigBase;
                }
                // sqlWhere is appended verbatim after WHERE 1=1, so it must be empty or begin with
                // AND, e.g. " AND CommID=5".
                var sqlText = "SELECT TOP 1 * FROM " + tableView + " WHERE  1=1 " + sqlWhere + "";
                var dt = new DbHelperSQLP(config).Query(sqlText).Tables[0];
                return dt.ToJsonModel();
            }
            catch (Exception e)
            {
                // Errors come back as ExecResult JSON with the exception text in data, so callers
                // receive a string in both cases.
                var execResult = new ExecResult();
                execResult.msg = "程序异常!";
                execResult.data = e.ToString();
                return execResult.ToJson();
            }
        }

        /// <summary>
        /// 联合查询列表
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="sqlWhere"></param>
        /// <param name="tableView"></param>
        /// <param name="sortField"></param>
        /// <param name="sort"></param>
        /// <param name="key"></param>
        /// <param name="config"></param>
        /// <returns></returns>
        public string GetList(DataRow dr, string sqlWhere, string tableView = "", string sortField = "", int sort = 0, string key = "", string config = "")
        {
            try
            {
                if (string.IsNullOrEmpty(config))
                {
                    config = ConfigBase;
                }
                if (string.IsNullOrEmpty(tableView))
                {
                    tableView = TableView;
                }
                // sortField and key both fall back to Key, so a subclass that sets only TableView
                // pages in ID order.
                if (string.IsNullOrEmpty(sortField))
                {
                    sortField = Key;
                }
                if (string.IsNullOrEmpty(key))
                {
                    key = Key;
                }

                // The filter is stored on bp before paging, so it is recorded even when the query
                // then fails.
                bp.LoginExcelSQL = sqlWhere;
                // dr must carry page and rows columns convertible to int; BaseGetData.GetList
                // overwrites the pageCount and count fields through out parameters on every call.
                var ds = BaseGetData.GetList(config, out pageCount, out count, sqlWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), sortField, sort, tableView, key);
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (Exception e)
            {
                var execResult = new ExecResult();
                execResult.msg = "程序异常!";
                execResult.data = e.ToString();
                return execResult.ToJson();
            }
        }

        /// <param name="sqlWhere"></param>
        /// <param name="tableView"></param>
        /// <param name="config"></param>
        /// <returns></returns>
        public string GetListDataTable(string sqlWhere, string tableView = "", string config = "")
        {
            try
            {
                if (string.IsNullOrEmpty(tableView))
                {
                    tableView = TableView;
                }
                if (string.IsNullOrEmpty(config))
                {
                    config = ConfigBase;
                }
                // Returns every matching row, with no ordering, via ToJson rather than
                // ToJsonModel.
                var sqlText = "SELECT  * FROM " + tableView + " WHERE 1=1 " + sqlWhere + "";
                var dt = new DbHelperSQLP(config).Query(sqlText).Tables[0];
                return dt.ToJson();
            }
            catch (Exception e)
            {
                var execResult = new ExecResult();
                execResult.msg = "程序异常!";
                execResult.data = e.ToString();
                return execResult.ToJson();
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public virtual string GetModel(DataRow dr)
        {
            try
            {
                // Always uses TableView and ConfigBase; ISNULL keeps rows whose IsDelete is NULL,
                // and quotes in the key are doubled, e.g. a'b becomes 'a''b'.
                var sqlText = string.Format("SELECT TOP 1 * FROM {0} WHERE ISNULL(IsDelete,0)=0 AND {1}='{2}'", TableView, Key, dr[Key].ToString().Replace("'", "''"));
                var dt = new DbHelperSQLP(ConfigBase).Query(sqlText).Tables[0];
                return dt.ToJsonModel();
            }
            catch (Exception e)
            {
                var execResult = new ExecResult();
                execResult.msg = "程序异常!";
                execResult.data = e.ToString();
                return execResult.ToJson();
            }
        }

        /// <summary>
        /// 软删除
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public virtual string Del(DataRow dr)
        {
            var execResult = new ExecResult();
            string sqlText = "";
            try
            {
                var idList = dr["idList"].ToString().TrimEnd(',');
                // Trailing commas are trimmed and the ids joined with ',' so that, wrapped by
                // IN('...'), "3,5," becomes IN('3','5').
                idList = string.Join("','", idList.Split(',').Select(x => x.Replace("'", "''")));
                sqlText = " UPDATE " + TableName + " SET IsDelete=1,DelUserId='" + (bp.LoginUserCode ?? string.Empty).Replace("'", "''") + "',DelTime=GETDATE() WHERE " + Key + " IN('" + idList + "')";
                // Rows stay in TableName, marked deleted with user and time; result is true only
                // when at least one row was updated.
                execResult.result = new DbHelperSQLP(ConfigBase).ExecuteSql(sqlText) > 0;
            }
            catch (Exception e)
            {
                execResult.msg = "程序异常!";
                execResult.data = e.ToString();
            }
            return execResult.ToJson();
        }
    }
}
