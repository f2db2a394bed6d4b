/*
 * Serves a fee-collection rate report in two variants: one scoped to the login CommID, and a
 * company variant keyed by OrganCode with CommID -1. Operate dispatches string operation codes to
 * handlers, and each handler reads its arguments from the first row of the passed DataTable. A run
 * starts with StartTask or StartCorpTask, which create or reset the user's Tb_Task row, hand an
 * exec string to a begin procedure and then call a RunJob procedure. TakeProgress and
 * TakeCorpProgress poll that row by UserCode and task name. LoadData and LoadCorpData then run an
 * End procedure and page the results, and the detail loaders page drill-down rows, all serialized
 * with JSONHelper.ToEasyUiGrid.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web.Services;
using ELBELIA.DBUtility;
using Dapper;
using ELBELIA.Model.Task;
using DapperExtensions;
using Newtonsoft.Json;


namespace Libraries
{
    /// <summary>
    /// Operate is the only public entry point besides the task methods; the class keeps no fields,
    /// so all state comes from Bp and the request row.
    /// </summary>
    public class FeesCommissChargeRateReport_BRATAREN : PubInfo
    {
        /// <summary>
        /// Returns the chosen handler's string, or an empty string when OpType matches no case.
        /// Data.Rows[0] is read before dispatch, so an empty table throws IndexOutOfRangeException
        /// for every OpType.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string TempStr = "";
            EasyUiTree TempET = new EasyUiTree();
            DataSet Ds = new DataSet();
            DataRow r = Data.Rows[0];
            StringBuilder ExecuteSB = new StringBuilder();

            switch (OpType)
            {
                case "LoadData":
                    TempStr = LoadData(Data);
                    break;
                case "LoadDataDetail":
                    TempStr = LoadDataDetail(Data);
                    break;
                case "LoadDataDetailSum":
                    TempStr = LoadDataDetailSum(Data);
                    break;
                case "StartTask":
                    TempStr = StartTask(Data);
                    break;
                case "TakeProgress":
                    TempStr = TakeProgress(Data);
                    break;
                case "TakeCorpProgress":
                    TempStr = TakeCorpProgress(Data);
                    break;
                case "LoadCorpData":
                    TempStr = LoadCorpData(Data);
                    break;

                case "LoadCorpDataDetail":
                    TempStr = LoadCorpDataDetail(Data);
                    break;

                case "StartCorpTask":
                    TempStr = StartCorpTask(Data);
                    break;
                case "LoadCorpDataDetailDeskTopOrgan":
                    TempStr = LoadCorpDataDetailDeskTopOrgan(Data);
                    break;

                case "LoadCorpDataDetailDeskTopComm":
                    TempStr = LoadCorpDataDetailDeskTopComm(Data);
                    break;
            }
            return TempStr;

        }
        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted T-SQL literal, and maps
        /// null to an empty string; for example O'Neil becomes O''Neil. It only covers values
        /// placed between single quotes.
        /// </summary>
        private static string SqlEscape(string Value)
        {
            return Value == null ? "" : Value.Replace("'", "''");
        }
        /// <summary>
        /// A hiIsSQLData of "-1" swaps the filter for " and 1&lt;0", which matches no row, so an
        /// empty page is returned without running the End procedure. Any other value first runs the
        /// End procedure for the user with a 120-second timeout, then pages the per-user table.
        /// </summary>
        private string LoadData(DataTable Data)
        {
            int pageCount, recordCount;

            DataRow r = Data.Rows[0];
            // Starts with AND, the same shape as every filter fragment this class passes to
            // GetList, and limits rows to the current user and CommID.
            string SqlAddWhere = " AND UserCode='" + Bp.LoginUserCode.ToString() + "' and CommID = '" + Bp.LoginCommID + "'";
            if (r["hiIsSQLData"].ToString() == "-1")
            {
                SqlAddWhere = " and 1<0";
            }
            else
            {
                using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                {
                    var parameters = new DynamicParameters();
                    parameters.Add("@UserCode", Bp.LoginUserCode);

                    conn.Execute("Proc_HSPR_FeesCommissChargeRate_Brataren_End", parameters, null, 120, CommandType.StoredProcedure);

                }
            }
            // The table name carries the user code as a suffix, so user 1001 reads
            // Tb_HSPR_FeesCommissChargeRate_BRATAREN_1001. Rows are ordered by SortID, and
            // Convert.ToInt32 throws if page or rows is not numeric.
            DataSet TempDS = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, SqlAddWhere.ToString(), Convert.ToInt32(r["page"]), Convert.ToInt32(r["rows"].ToString()), "SortID", 0, "Tb_HSPR_FeesCommissChargeRate_BRATAREN_" + Bp.LoginUserCode, "IID");
            // Stores the same filter in Bp.LoginExcelSQL, including the match-nothing variant;
            // only this loader does so.
            Bp.LoginExcelSQL = SqlAddWhere;
            string str = JSONHelper.ToEasyUiGrid(TempDS);
            return str;
        }
        /// <summary>
        /// Mirrors LoadData at company level. It filters on OrganCode with CommID -1, runs the
        /// company End procedure, and pages a shared filter view instead of a per-user table, so
        /// the UserCode condition is what separates users.
        /// </summary>
        private string LoadCorpData(DataTable Data)
        {
            int pageCount, recordCount;

            DataRow r = Data.Rows[0];
            string SqlAddWhere = " AND UserCode='" + Bp.LoginUserCode.ToString() + "' and OrganCode = '" + Bp.LoginOrganCode + "' and CommID = -1 ";
            if (r["hiIsSQLData"].ToString() == "-1")
            {
                SqlAddWhere = " and 1<0";
            }
            else
            {
                using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                {
                    var parameters = new DynamicParameters();
                    parameters.Add("@UserCode", Bp.LoginUserCode);

                    conn.Execute("Proc_HSPR_FeesCommissCorpChargeRate_Brataren_End", parameters, null, 120, CommandType.StoredProcedure);

                }
            }
            DataSet TempDS = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, SqlAddWhere.ToString(), Convert.ToInt32(r["page"]), Convert.ToInt32(r["rows"].ToString()), "SortID", 0, "view_HSPR_FeesCommissCorpChargeRate_BRATAREN_Filter", "IID");
            string str = JSONHelper.ToEasyUiGrid(TempDS);
            return str;
        }
        /// <summary>
        /// Drills into one organisation and month. LIKE 'code%' is a prefix match, so OrganCode
        /// 0102 also returns 010203. Year and Month go through AppGlobal.StrToInt before being
        /// concatenated without quotes, and HousingType is pinned to a fixed literal.
        /// </summary>
        private string LoadCorpDataDetail(DataTable Data)
        {
            int pageCount, recordCount;

            DataRow r = Data.Rows[0];
            string SqlAddWhere = " AND UserCode='" + SqlEscape(Bp.LoginUserCode.ToString()) + "' and OrganCode like '" + SqlEscape(r["OrganCode"].ToString()) + "%' and [Year] = " + AppGlobal.StrToInt(r["Year"].ToString()).ToString() + "   and [Month] = " + AppGlobal.StrToInt(r["Month"].ToString()).ToString() + " and HousingType = '综合' ";
            DataSet TempDS = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, SqlAddWhere.ToString(), Convert.ToInt32(r["page"]), Convert.ToInt32(r["rows"].ToString()), "SortID", 0, "View_HSPR_FeesCommissCorpChargeRateDetail_BRATAREN_Filter", "IID");
            string str = JSONHelper.ToEasyUiGrid(TempDS);
            return str;


        }
        /// <summary>
        /// Uses LoginSQLConnStr rather than the report connection. It takes the fixed UserCode
        /// '999999' and the year and month from the server clock, so no date arrives from the
        /// request. When LoginCommID converts to 0, the requested OrganCode is ignored and the
        /// fixed '01' prefix is used.
        /// </summary>
        private string LoadCorpDataDetailDeskTopOrgan(DataTable Data)
        {
            int pageCount, recordCount;

            DataRow r = Data.Rows[0];
            string SqlAddWhere = " AND UserCode='999999' and OrganCode like '" + SqlEscape(r["OrganCode"].ToString()) + "%' and [Year] = " + DateTime.Now.Year.ToString() + "   and [Month] = " + DateTime.Now.Month.ToString() + " and HousingType = '综合' and CommID = -1 ";
            if (AppGlobal.StrToInt(Bp.LoginCommID) == 0) {
                SqlAddWhere = " AND UserCode='999999' and OrganCode  like '01%' and [Year] = " + DateTime.Now.Year.ToString() + "   and [Month] = " + DateTime.Now.Month.ToString() + " and HousingType = '综合' and CommID = -1 ";
            }
            DataSet TempDS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, SqlAddWhere.ToString(), Convert.ToInt32(r["page"]), Convert.ToInt32(r["rows"].ToString()), "SortID", 0, "view_HSPR_FeesCommissCorpChargeRateDetail_BRATAREN_DeskTop_Filter", "IID");
            string str = JSONHelper.ToEasyUiGrid(TempDS);
            return str;


        }
        /// <summary>
        /// Same view, user code and month as the organisation variant, but CommID &lt;&gt; -1
        /// selects every row except the -1 ones. There is no CommID-0 branch here, so the requested
        /// OrganCode always applies.
        /// </summary>
        private string LoadCorpDataDetailDeskTopComm(DataTable Data)
        {
            int pageCount, recordCount;

            DataRow r = Data.Rows[0];
            string SqlAddWhere = " AND UserCode='999999' and OrganCode like '" + SqlEscape(r["OrganCode"].ToString()) + "%' and [Year] = " + DateTime.Now.Year.ToString() + "   and [Month] = " + DateTime.Now.Month.ToString() + " and HousingType = '综合' and CommID <> -1 ";
            DataSet TempDS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, SqlAddWhere.ToString(), Convert.ToInt32(r["page"]), Convert.ToInt32(r["rows"].ToString()), "SortID", 0, "view_HSPR_FeesCommissCorpChargeRateDetail_BRATAREN_DeskTop_Filter", "IID");
            string str = JSONHelper.ToEasyUiGrid(TempDS);
            return str;


        }
        /// <summary>
        /// The Tb_Task object only supplies UserCode and TaskName for the lookup; its Id and
        /// StartDate are never stored. Every matching row is returned as JSON, and the table is
        /// empty when StartTask has not yet run for this user.
        /// </summary>
        public string TakeProgress(DataTable Data)
        {
            DataRow r = Data.Rows[0];
            Tb_Task TempTask = new Tb_Task
            {
                Id = System.Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "收费率统计"
            };

            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + TempTask.UserCode.ToString() + "' AND TaskName='" + TempTask.TaskName.ToString() + "'").Tables[0];

            string TempStr = JSONHelper.FromDataTable(dt);
            return TempStr;
        }
        /// <summary>
        /// With no row for this user and task name, it inserts a new task at Curr 0 of Amount 100.
        /// Otherwise it reloads the first matching row by Id and resets Curr, IsComplete and
        /// MessageInfo, keeping its Id, StartDate and Amount. It returns "true" whenever it
        /// finishes, and exceptions propagate.
        /// </summary>
        public string StartTask(DataTable Data)
        {
            DataRow r = Data.Rows[0];
            Tb_Task TempTask = new Tb_Task
            {
                Id = System.Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "收费率统计",
                MessageInfo = "初始化报表",
                SqlEx = "",
                Amount = 100,
                Curr = 0
            };
            IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr);

            string Flag = "true";

            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + TempTask.UserCode.ToString() + "' AND TaskName='" + TempTask.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count <= 0)
            {
                conn.Insert<Tb_Task>(TempTask);
            }
            else
            {

                string sql = @"SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // DapperExtensions' Update writes the whole entity, so the row is loaded as a
                // Tb_Task first; columns not reset below keep their stored values.
                Tb_Task TempTask2 = conn.Query<Tb_Task>(sql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                TempTask2.Curr = 0;
                TempTask2.IsComplete = 0;
                TempTask2.MessageInfo = "初始化报表";
                conn.Update<Tb_Task>(TempTask2);


            }
            // The job is started only after the task row is reset, so a poll right after start
            // sees Curr 0 and IsComplete 0 rather than a previous run's values.
            ExecuteStat(Data);
            return Flag;

        }
        /// <summary>
        /// Same create-or-reset sequence as StartTask, under the company task name, followed by
        /// ExecuteCorpStat.
        /// </summary>
        public string StartCorpTask(DataTable Data)
        {
            DataRow r = Data.Rows[0];
            Tb_Task TempTask = new Tb_Task
            {
                Id = System.Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "公司收费率统计",
                MessageInfo = "初始化报表",
                SqlEx = "",
                Amount = 100,
                Curr = 0
            };
            IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr);

            string Flag = "true";

            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + TempTask.UserCode.ToString() + "' AND TaskName='" + TempTask.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count <= 0)
            {
                conn.Insert<Tb_Task>(TempTask);
            }
            else
            {

                string sql = @"SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task TempTask2 = conn.Query<Tb_Task>(sql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                TempTask2.Curr = 0;
                TempTask2.IsComplete = 0;
                TempTask2.MessageInfo = "初始化报表";
                conn.Update<Tb_Task>(TempTask2);


            }
            ExecuteCorpStat(Data);
            return Flag;

        }
        /// <summary>
        /// Company counterpart of TakeProgress; it reads the row that StartCorpTask created or
        /// reset.
        /// </summary>
        public string TakeCorpProgress(DataTable Data)
        {
            DataRow r = Data.Rows[0];
            Tb_Task TempTask = new Tb_Task
            {
                Id = System.Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "公司收费率统计"
            };

            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + TempTask.UserCode.ToString() + "' AND TaskName='" + TempTask.TaskName.ToString() + "'").Tables[0];

            string TempStr = JSONHelper.FromDataTable(dt);
            return TempStr;
        }
        /// <summary>
        /// The statistics are not computed here: the exec statement is built as text, passed with
        /// the user code and report name to the begin procedure, and then the RunJob procedure is
        /// called. The two calls must stay in that order, and each uses a 120-second timeout on one
        /// connection.
        /// </summary>
        private void ExecuteCorpStat(DataTable Data)
        {
            DataRow r = Data.Rows[0];
            string StaticType = r["StaticType"].ToString();
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                var parameters = new DynamicParameters();
                // StartDate is sent as @StaticYear. Every request value is escaped and quoted, so
                // CommIDs "12,15" becomes @CommIDs='12,15'.
                string ExecuteSql = "exec Proc_HSPR_FeesCommissCorpChargeRate_Brataren_ForJob_New @CommIDs='" + SqlEscape(r["CommIDs"].ToString()) + "',@UserCode='" + Bp.LoginUserCode + "',@CorpCostIDs='"+ SqlEscape(r["CorpCostIDs"].ToString()) + "',@StaticYear='" + SqlEscape(r["StartDate"].ToString()) + "',@StaticType='" + SqlEscape(StaticType) + "' ";
                parameters = new DynamicParameters();
                parameters.Add("@UserCode", Bp.LoginUserCode);
                parameters.Add("@ReportName", "公司收费率统计");
                parameters.Add("@ExecuteSQL", ExecuteSql);
                conn.Execute("Proc_HSPR_FeesCommissCorpChargeRate_Brataren_begin", parameters, null, 120, CommandType.StoredProcedure);
                // RunJob receives only the user code, so the statement it works with is whatever
                // the begin call just registered for that user.
                parameters = new DynamicParameters();
                parameters.Add("@UserCode", Bp.LoginUserCode);
                conn.Execute("Proc_HSPR_FeesCommissCorpChargeRate_Brataren_RunJob", parameters, null, 120, CommandType.StoredProcedure);

            }
        }
        /// <summary>
        /// Same two-step hand-off as ExecuteCorpStat, for the single-CommID procedure. CommID comes
        /// from Bp.LoginCommID, not from the request, and ChargesMode is converted with StrToInt
        /// and then quoted.
        /// </summary>
        private void ExecuteStat(DataTable Data)
        {
            DataRow r = Data.Rows[0];
            string StaticType = r["StaticType"].ToString();
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
               

                var parameters = new DynamicParameters();
                // RegionSNums from the request is sent as @RegionSNum, and CostIDs replaces the
                // company variant's CorpCostIDs.
                string ExecuteSql = "exec Proc_HSPR_FeesCommissChargeRate_Brataren_ForJob @CommID='" + Bp.LoginCommID + "',@UserCode='" + Bp.LoginUserCode + "',@CostIDs='" + SqlEscape(r["CostIDs"].ToString()) + "',@StaticYear='" + SqlEscape(r["StartDate"].ToString()) + "',@StaticType='" + SqlEscape(StaticType) + "',@ChargesMode='" + AppGlobal.StrToInt(r["ChargesMode"].ToString()).ToString() + "'  ,@RegionSNum='" + SqlEscape(r["RegionSNums"].ToString()) + "'";
                parameters = new DynamicParameters();
                parameters.Add("@UserCode", Bp.LoginUserCode);
                parameters.Add("@ReportName", "收费率统计");
                parameters.Add("@ExecuteSQL", ExecuteSql);
                conn.Execute("Proc_HSPR_FeesCommissChargeRate_Brataren_begin", parameters, null, 120, CommandType.StoredProcedure);
                parameters = new DynamicParameters();
                parameters.Add("@UserCode", Bp.LoginUserCode);
                conn.Execute("Proc_HSPR_FeesCommissChargeRate_Brataren_RunJob", parameters, null, 120, CommandType.StoredProcedure);

            }
        }
        /// <summary>
        /// Only a hiIsSQLData of exactly "1" runs the Init procedure, which takes IID, CostIDs,
        /// DataType, ChargesMode, StaticType and IsActualSub with a 60-second timeout. Any other
        /// value, including LoadData's "-1", pages whatever detail rows already exist for the user.
        /// The finally block disposes the connection on both paths.
        /// </summary>
        private string LoadDataDetail(DataTable Data)
        {
            DataRow r = Data.Rows[0];
            string StaticType = r["StaticType"].ToString();
            string IID = r["IID"].ToString();
            string ChargesMode = r["ChargesMode"].ToString();
            string DataType = r["DataType"].ToString();
            string IsActualSub = r["IsActualSub"].ToString();
            string CostIDs = r["CostIDs"].ToString();
            int pageCount, recordCount;
            IDbConnection TempConn = new SqlConnection(Bp.LoginSQLRpConnStr);
            try
            {
                if (r["hiIsSQLData"].ToString() == "1")
                {
                    var parameters = new DynamicParameters();
                    // DynamicParameters keeps one value per name, so adding @UserCode twice leaves
                    // a single parameter with the same value.
                    parameters.Add("@UserCode", Bp.LoginUserCode);
                    parameters.Add("@CommID", Bp.LoginCommID);
                    parameters.Add("@UserCode", Bp.LoginUserCode);
                    parameters.Add("@IID", IID);
                    parameters.Add("@CostIDs", CostIDs);
                    parameters.Add("@DataType", DataType);
                    parameters.Add("@ChargesMode", ChargesMode);
                    parameters.Add("@StaticType", StaticType);
                    parameters.Add("@IsActualSub", IsActualSub);
                    TempConn.Execute("Proc_HSPR_FeesCommissChargeRate_BRATARENDetail_Init", parameters, null, 60, CommandType.StoredProcedure);
                }
                // The page is filtered by UserCode only, so it shows what Init last wrote for this
                // user whatever IID this request carries, ordered by FeesDueDate.
                DataSet TempDS = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, " and UserCode = '" + Bp.LoginUserCode + "' ", Convert.ToInt32(r["page"]), Convert.ToInt32(r["rows"].ToString()), "FeesDueDate", 0, "Tb_HSPR_FeesCommissChargeRate_BRATARENDetail", "IID");


                string str = JSONHelper.ToEasyUiGrid(TempDS);
                return str;

            }
            finally
            {
                if (TempConn != null) TempConn.Dispose();
            }
        }
        /// <summary>
        /// Wraps a hand-written SUM query in GetDefinitionList with page 1 and size 1, giving a
        /// one-row grid. SUM over no detail rows yields NULL in SQL Server, not 0.
        /// </summary>
        private string LoadDataDetailSum(DataTable Data)
        {
            int pageCount, recordCount;

            DataSet TempDS = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, 1, 1, "DealAmount", 0, "select sum(DealAmount) as DealAmount from Tb_HSPR_FeesCommissChargeRate_BRATARENDetail where 1=1 and UserCode = '" + Bp.LoginUserCode + "'", "DealAmount");

            string str = JSONHelper.ToEasyUiGrid(TempDS);
            return str;
        }
    }
}
