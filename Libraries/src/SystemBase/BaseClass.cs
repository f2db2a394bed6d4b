/*
 * Extends BasePage with query, paging and soft-delete helpers that read login values such as
 * LoginSQLConnStr, LoginCommID and LoginUserCode from the inherited page. A subclass sets
 * TableName, TableView and optionally Key; each helper defaults to TableView and BaseConfig,
 * concatenates SQL, runs it through DbHelperSQLP and returns JSON, most of them turning exceptions
 * into an ExecResult with errType Error. GetModel and IsCheckTimeStamp pair up for concurrency
 * checks through a TimeStampToBigInt column. GetConfig resolves and caches connection strings by
 * key.
 */
using Common.SystemBase;
using ELBELIA.DBUtility;
using LTP.Common;
using Model.SystemBase;
using System;
using System.Data;
using System.Linq;

namespace Libraries.SystemBase
{
    /// <summary>
    /// 基础类
    /// </summary>
    public class BaseClass : BasePage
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

        public BaseClass()
        {
            // The BasePage constructor runs before this body, so LoginSQLConnStr can be read to
            // set the default connection for every helper.
            BaseConfig = LoginSQLConnStr;
        }

        public BaseClass(DataRow dr)
        {
            BaseConfig = LoginSQLConnStr;
        }

        /// <summary>
        /// Resolves a connection string for a BurstType key, checking the cache first and otherwise
        /// reading the database named by the SQLContionString setting.
        /// </summary>
        public string GetConfig(string key)
        {
            // Each key has its own cache entry, e.g. key "A" is cached under "Config-A".
            var cacheKey = "Config-" + key;
            object objModel = DataCache.GetCache(cacheKey);
            if (objModel == null)
            {
                try
                {
                    var sqlText = "SELECT * FROM Tb_System_Burst WHERE BurstType = '" + (key ?? string.Empty).Replace("'", "''") + "'";
                    var db = new DbHelperSQLP(ConfigHelper.GetConfigString("SQLContionString"));
                    var dt = db.Query(sqlText).Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        var dr = dt.Rows[0];
                        // Builds a SQL Server connection string from the first matching row's
                        // server, database, password and user columns.
                        objModel = string.Format(
                            "Connect Timeout=100;Connection Lifetime=60;Max Pool Size=2048;Min Pool Size=0;Pooling=true;data source={0};initial catalog={1};PWD={2};persist security info=False;user id={3};packet size=4096;",
                            dr["DataBaseIp"], dr["DataBaseName"], dr["DataBasePwd"], dr["DataBaseUser"]);
                        // Only found strings are cached, for 180 minutes; a key with no row is
                        // queried again on every call.
                        DataCache.SetCache(cacheKey, objModel, DateTime.Now.AddMinutes(180), TimeSpan.Zero);
                    }
                }
                catch
                {
                }
            }
            // Both a missing row and any swallowed exception return string.Empty, so callers must
            // treat empty as not found.
            return objModel == null ? string.Empty : objModel.ToString();
        }

        /// <summary>
        /// 表名
        /// </summary>
        protected string TableName { get; set; }

        /// <summary>
        /// 视图名
        /// </summary>
        protected string TableView { get; set; }

        /// <summary>
        /// 数据库连接方式
        /// </summary>
        protected string BaseConfig { get; set; }

        /// <summary>
        /// 检查时间戳是否改变
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="execResult"></param>
        /// <param name="tableView"></param>
        /// <param name="config"></param>
        public void IsCheckTimeStamp(DataRow dr, ref ExecResult execResult, string tableView = "", string config = "")
        {
            // Starts as true, so a row without a TimeStampToBigInt column passes without any
            // database check.
            execResult.result = true;
            if (dr.Table.Columns.Contains("TimeStampToBigInt"))
            {
                if (string.IsNullOrEmpty(config)) config = BaseConfig;
                if (string.IsNullOrEmpty(tableView)) tableView = TableView;
                // A DBNull value in TimeStampToBigInt makes Convert.ToInt64 throw, and nothing
                // here catches it.
                var key = Convert.ToInt64(dr["TimeStampToBigInt"]).ToString();
                var sqlText = "SELECT Count(1) FROM " + tableView + " WHERE CONVERT(BIGINT, LongTimeStamp)=" + key;
                // Counts rows whose LongTimeStamp, converted to BIGINT, equals the value the
                // client received from GetModel; e.g. 1001 after another save finds 0 rows, so the
                // result is false.
                execResult.result = int.Parse(new DbHelperSQLP(config).GetSingle(sqlText).ToString()) > 0;
                if (!execResult.result)
                {
                    execResult.errType = ErrType.CheckTimeStamp;
                    execResult.msg = "当前数据已被其他用户修改,请关闭当前编辑窗口!";
                }
            }
        }

        /// <summary>
        /// 获取最大排序号
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public virtual string GetMaxSort(DataRow dr)
        {
            try
            {
                //支持小区
                var sqlWhere = string.Empty;
                // Scoping applies only when IsLevel is "是": a non-empty CommID other than "0"
                // filters by CommID, otherwise the filter uses OrganCode.
                if (dr.Table.Columns.Contains("IsLevel") && dr["IsLevel"].ToString() == "是")
                {
                    if (!string.IsNullOrEmpty(LoginCommID) && LoginCommID != "0")
                    {
                        sqlWhere += " AND CommID = '" + LoginCommID.Replace("'", "''") + "' ";
                    }
                    else
                    {
                        sqlWhere += " AND OrganCode = '" + (LoginOrganCode ?? string.Empty).Replace("'", "''") + "' ";
                    }
                }
                // Returns the count plus one of rows whose IsDelete is exactly 0, e.g. 4 such rows
                // give Sort 5; a NULL IsDelete is not counted.
                var sqlText = @"SELECT (COUNT(1)+1) Sort FROM " + TableName + " WHERE IsDelete=0 " + sqlWhere + "";
                var dt = new DbHelperSQLP(BaseConfig).Query(sqlText).Tables[0];
                return dt.ToJsonModel();
            }
            catch (Exception e)
            {
                var execResult = new ExecResult();
                execResult.errType = ErrType.Error;
                execResult.msg = "程序异常!";
                execResult.data = e.ToString();
                return execResult.ToJson();
            }
        }

        /// <summary>
        /// 按条件 查询第一条数据
        /// </summary>
        /// <param name="sqlWhere"></param>
        /// <param name="tableView"></param>
        /// <param name="config"></param>
        /// <returns></returns>
        public string GetTopOne(string sqlWhere = "", string tableView = "", string config = "")
        {
            try
            {
                if (string.IsNullOrEmpty(tableView))
                {
                    tableView = TableView;
                }
                if (string.IsNullOrEmpty(config))
                {
                    config = BaseConfig;
                }
                // sqlWhere must be empty or begin with AND; with the empty default this returns
                // the view's first row.
                var sqlText = "SELECT TOP 1 * FROM " + tableView + " WHERE  1=1 " + sqlWhere + "";
                var dt = new DbHelperSQLP(config).Query(sqlText).Tables[0];
                return dt.ToJsonModel();
            }
            catch (Exception e)
            {
                var execResult = new ExecResult();
                execResult.errType = ErrType.Error;
                execResult.msg = "程序异常!";
                execResult.data = e.ToString();
                return execResult.ToJson();
            }
        }

        /// <summary>
        /// 按条件 查询分页
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="sqlWhere"></param>
        /// <param name="tableView"></param>
        /// <param name="sortField"></param>
        /// <param name="sort"></param>
        /// <param name="key"></param>
        /// <param name="config"></param>
        /// <returns></returns>
        public string GetList(DataRow dr, string sqlWhere, string tableView = "", string sortField = "", string sort = "0", string key = "", string config = "")
        {
            try
            {
                if (string.IsNullOrEmpty(config))
                {
                    config = BaseConfig;
                }
                if (string.IsNullOrEmpty(tableView))
                {
                    tableView = TableView;
                }
                if (string.IsNullOrEmpty(sortField))
                {
                    sortField = Key;
                }
                if (string.IsNullOrEmpty(key))
                {
                    key = Key;
                }
                // sort "1" or "desc" in any case gives 1, and every other value gives 0, e.g.
                // "DESC" gives 1 while "asc" or "2" give 0; dr must carry page and rows columns
                // convertible to int.
                var ds = BaseGetData.GetList(config, out pageCount, out count, sqlWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), sortField, sort == "1" || string.Equals(sort, "desc", StringComparison.OrdinalIgnoreCase) ? 1 : 0, tableView, key);
                // pageCount and count now hold the totals from this call and are overwritten by
                // the next one.
                return ds.ToDataGrid();
            }
            catch (Exception e)
            {
                var execResult = new ExecResult();
                execResult.errType = ErrType.Error;
                execResult.msg = "程序异常!";
                execResult.data = e.ToString();
                return execResult.ToJson();
            }
        }

        /// <summary>
        /// 联合查询列表
        /// </summary>
        /// <param name="sqlWhere"></param>
        /// <param name="tableView"></param>
        /// <param name="config"></param>
        /// <param name="sortField"></param>
        /// <param name="sort"></param>
        /// <param name="field"></param>
        /// <returns></returns>
        public string GetListDataTable(string sqlWhere, string tableView = "", string config = "", string sortField = "", string sort = "ASC", string field = "*")
        {
            try
            {
                var sql = string.Empty;
                if (string.IsNullOrEmpty(tableView))
                {
                    tableView = TableView;
                }
                if (string.IsNullOrEmpty(config))
                {
                    config = BaseConfig;
                }
                if (!string.IsNullOrEmpty(sortField))
                {
                    // ORDER BY is added only when sortField is given, with sort appended as
                    // written, e.g. "Sort" and "DESC" give ORDER BY Sort DESC.
                    sql = " ORDER BY " + sortField + " " + sort;
                }
                // field selects the returned columns and defaults to all of them.
                var sqlText = "SELECT " + field + " FROM " + tableView + " WHERE 1=1 " + sqlWhere + " " + sql;
                var dt = new DbHelperSQLP(config).Query(sqlText).Tables[0];
                return dt.ToJson();
            }
            catch (Exception e)
            {
                var execResult = new ExecResult();
                execResult.errType = ErrType.Error;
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
                // UtilsSqlHelper.GetSearchSql builds extra filter text from dr for IsDelete with
                // "=", which is appended after the key condition.
                var sqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "IsDelete", "=" } });
                var sqlTimeStamp = string.Empty;
                if (dr.Table.Columns.Contains("TimeStampToBigInt"))
                {
                    // When the request row carries TimeStampToBigInt, the timestamp is returned
                    // under that alias so the client can send it back to IsCheckTimeStamp.
                    sqlTimeStamp = ", CONVERT(BIGINT, LongTimeStamp) AS 'TimeStampToBigInt' ";
                }
                // Quotes in the key value are doubled, e.g. a'b becomes 'a''b'.
                var sqlText = string.Format("SELECT TOP 1 * {0} FROM {1} WHERE {2}='{3}' {4}", sqlTimeStamp, TableView, Key, dr[Key].ToString().Replace("'", "''"), sqlWhere);
                var dt = new DbHelperSQLP(BaseConfig).Query(sqlText).Tables[0];
                return dt.ToJsonModel();
            }
            catch (Exception e)
            {
                var execResult = new ExecResult();
                execResult.errType = ErrType.Error;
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
                // Trailing commas are trimmed and each id is quoted, so "3,5," becomes '3','5'
                // inside IN(...).
                idList = "'" + string.Join("','", idList.Split(',').Select(x => x.Replace("'", "''"))) + "'";
                sqlText = " UPDATE " + TableName + " SET IsDelete=1,DelUserId='" + (LoginUserCode ?? string.Empty).Replace("'", "''") + "',DelTime=GETDATE() WHERE " + Key + " IN(" + idList + ")";
                // Rows remain in TableName, marked deleted with the user code (a null code becomes
                // empty) and the time; result is true only when at least one row was updated.
                execResult.result = new DbHelperSQLP(BaseConfig).ExecuteSql(sqlText) > 0;
            }
            catch (Exception e)
            {
                execResult.errType = ErrType.Error;
                execResult.msg = "程序异常!";
                execResult.data = e.ToString();
            }
            return execResult.ToJson();
        }
    }
}
