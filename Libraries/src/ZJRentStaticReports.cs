/*
 * Serves a rent report screen through string operation codes dispatched by Operate, with each
 * request's values read from the first row of the passed DataTable. LoadData and LoadDataSum build
 * the same filter over the login user's rows in Tb_HSPR_ZJRentStaticReports, returning a grid page
 * or the column totals, and both store that filter in Bp.LoginExcelSQL. StartTask creates or
 * resets the user's progress row in Tb_Task and hands the statistics procedure to Proc_Job_Begin.
 * TakeProgress polls that row and calls Proc_Job_End once Curr reaches 100.
 */
namespace Libraries
{
    using Dapper;
    using DapperExtensions;
    using ELBELIA.BLL.Task;
    using ELBELIA.DBUtility;
    using ELBELIA.Model.Task;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text;

    public class ZJRentStaticReports : PubInfo
    {
        /// <summary>
        /// 业务操作
        /// </summary>
        /// <param name="OpType">操作类型</param>
        /// <param name="Data">传递数据</param>
        /// <returns>结果主要用true和false表示</returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string htmlStr = "";
            EasyUiTree Ety = new EasyUiTree(); ;
            DataSet Ds = new DataSet();
            // Reading the first row here makes an empty Data table throw before any operation
            // runs.
            DataRow PubRow = Data.Rows[0];
            StringBuilder StrWhere = new StringBuilder();
            switch (OpType)
            {
                case "LoadData":
                    htmlStr = LoadData(Data);
                    break;
                case "LoadDataSum"://加载列表应收实收文本
                    htmlStr = LoadDataSum(Data);
                    break;
                case "StartTask"://执行数据统计任务
                     htmlStr = StartTask(Data);
                    break;
                case "TakeProgress"://读取进度条
                    htmlStr = TakeProgress(Data);
                    break;
            }
            // An OpType that matches no case returns the initial empty string.
            return htmlStr;
        }

        #region 特色函数处理

        /// <summary>
        /// Rebuilds a comma list of ids from numbers. Each piece is trimmed and passed through
        /// AppGlobal.StrToLong, and the results are joined with commas, so only what that
        /// conversion yields reaches the IN clause.
        /// </summary>
        private static string ToIdList(string ids)
        {
            return string.Join(",", ids.Split(',').Select(s => AppGlobal.StrToLong(s.Trim())));
        }

        private string LoadData(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow PubRow = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();
            string UserCode = Bp.LoginUserCode;
            // Every fragment begins with "and", so the filter is a tail appended after an existing
            // condition. This first fragment limits rows to the login user's statistics.
            strWhere.Append("  and UserCode =  '" + UserCode + "'");
            // An optional filter needs both the column and a non-empty value. A DBNull cell gives
            // an empty string through ToString, so it is skipped too.
            if (Data.Columns.Contains("CostIDs") && PubRow["CostIDs"] != null && PubRow["CostIDs"].ToString() != "")
            {
                strWhere.Append(" and CostID in ( " + ToIdList(PubRow["CostIDs"].ToString()) + ") ");
            }
            if (Data.Columns.Contains("BuildNames") && PubRow["BuildNames"] != null && PubRow["BuildNames"].ToString() != "")
            {
                // Each name is quoted separately with its single quotes doubled, so A,B'1 becomes
                // 'A','B''1'. Pieces are not trimmed, so "A, B" keeps the space in ' B'.
                string[] arr = PubRow["BuildNames"].ToString().Split(',');
                List<string> list = new List<string>();
                foreach(var item in arr)
                {
                    list.Add("'"+item.Replace("'", "''")+"'");
                }
                string Batch = string.Join(",", list);
                strWhere.Append(" and BuildName in ( " + Batch + ") ");
            }
            if (Data.Columns.Contains("RegionNames") && PubRow["RegionNames"] != null && PubRow["RegionNames"].ToString() != "")
            {

                string[] arr = PubRow["RegionNames"].ToString().Split(',');
                List<string> list = new List<string>();
                foreach (var item in arr)
                {
                    list.Add("'" + item.Replace("'", "''") + "'");
                }
                string Batch = string.Join(",", list);
                strWhere.Append(" and RegionName in ( " + Batch + ") ");
            }
            if (Data.Columns.Contains("CustID") && PubRow["CustID"] != null && PubRow["CustID"].ToString() != "")
            {
                strWhere.Append(" and CustID = " + AppGlobal.StrToLong(PubRow["CustID"].ToString()));
            }
            if (Data.Columns.Contains("RoomID") && PubRow["RoomID"] != null && PubRow["RoomID"].ToString() != "")
            {
                strWhere.Append(" and RoomID = " + AppGlobal.StrToLong(PubRow["RoomID"].ToString()));
            }
            // The filter tail is kept on Bp.LoginExcelSQL so other code reading that property
            // applies the same filter as this grid.
            Bp.LoginExcelSQL = strWhere.ToString();
            // The request's page and rows values pick the page. Rows are ordered by StaticYear,
            // StaticMonth, RoomID and CustID, with IID as the key column.
            DataSet ds = (BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere.ToString(), Convert.ToInt32(PubRow["page"]), Convert.ToInt32(PubRow["rows"].ToString()), "StaticYear, StaticMonth, RoomID,CustID ", 0, "Tb_HSPR_ZJRentStaticReports", "IID"));
            string htmlStr = JSONHelper.ToEasyUiGrid(ds);
            return htmlStr;
        }

        private string LoadDataSum(DataTable Data)
        {
            DataRow PubRow = Data.Rows[0];
            StringBuilder strWhere = new System.Text.StringBuilder();
            string UserCode = Bp.LoginUserCode;
            strWhere.Append("  and UserCode =  '" + UserCode + "'");
            if (Data.Columns.Contains("CostIDs") && PubRow["CostIDs"] != null && PubRow["CostIDs"].ToString() != "")
            {
                strWhere.Append(" and CostID in ( " + ToIdList(PubRow["CostIDs"].ToString()) + ") ");
            }
            if (Data.Columns.Contains("BuildNames") && PubRow["BuildNames"] != null && PubRow["BuildNames"].ToString() != "")
            {
                // Gives the same result as LoadData's loop. Quotes are doubled first, then each
                // comma becomes ',' inside one outer pair of quotes, so A,B'1 gives 'A','B''1'.
                // Doubling after the comma swap would also double the inserted separators.
                strWhere.Append(" and BuildName in ( '" + PubRow["BuildNames"].ToString().Replace("'", "''").Replace(",", "','") + "') ");
            }
            if (Data.Columns.Contains("RegionNames") && PubRow["RegionNames"] != null && PubRow["RegionNames"].ToString() != "")
            {
                strWhere.Append(" and RegionName in ('" + PubRow["RegionNames"].ToString().Replace("'", "''").Replace(",", "','") + "' ) ");
            }
            if (Data.Columns.Contains("CustID") && PubRow["CustID"] != null && PubRow["CustID"].ToString() != "")
            {
                strWhere.Append(" and CustID = " + AppGlobal.StrToLong(PubRow["CustID"].ToString()));
            }
            if (Data.Columns.Contains("RoomID") && PubRow["RoomID"] != null && PubRow["RoomID"].ToString() != "")
            {
                strWhere.Append(" and RoomID = " + AppGlobal.StrToLong(PubRow["RoomID"].ToString()));
            }
            Bp.LoginExcelSQL = strWhere.ToString();

            // "where 1=1" lets the tail, which starts with "and", be appended unchanged. Without
            // GROUP BY one row of totals comes back, and isnull makes each total 0 when nothing
            // matches.
            string strSql = "select isnull( Sum(期初余额),0) as 期初余额 ,isnull( sum(应收),0) as 应收,isnull (sum(实收),0) as 实收 ,isnull(sum(期末余额),0) as 期末余额 from Tb_HSPR_ZJRentStaticReports  where 1=1" + strWhere;
            DataTable Dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];
            return JSONHelper.FromDataTable(Dt);
        }

        private string TakeProgress(DataTable Data)//操作进度条
        {
            DataRow PubRow = Data.Rows[0];
            Tb_Task _Task = new Tb_Task();
            _Task.Id = Guid.NewGuid().ToString();
            _Task.UserCode = Bp.LoginUserCode.ToString();
            _Task.StartDate = System.DateTime.Now;
            _Task.TaskName = "租金报表";
            // Finds the progress row that StartTask keeps for this user and the fixed task name.
            // With no row, an empty table is returned as JSON and no job is ended.
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + _Task.UserCode.ToString() + "' AND TaskName='" + _Task.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                // A Curr of 100 marks a finished run. The job named by the user code plus the
                // report suffix is then ended, with a 120-second command timeout; every poll that
                // still sees 100 calls it again.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        string strJobName = Bp.LoginUserCode + @"_租金报表"; //自定义JOB名称
                        DynamicParameters dynamicParameters = new DynamicParameters();
                        dynamicParameters.Add("@UserCode", Bp.LoginUserCode);
                        dynamicParameters.Add("@JobName", strJobName);
                        conn.Execute("Proc_Job_End", dynamicParameters, null, 120, CommandType.StoredProcedure);
                    }
                }
            }

            return JSONHelper.FromDataTable(dt);
        }

        private string StartTask(DataTable Data)
        {
            BasePage Bp = new BasePage();
            DataRow PubRow = Data.Rows[0];
            Tb_Task _Task = new Tb_Task();
            _Task.Id = Guid.NewGuid().ToString();
            _Task.UserCode = Bp.LoginUserCode.ToString();
            _Task.StartDate = System.DateTime.Now;
            _Task.TaskName = "租金报表";
            _Task.MessageInfo = "初始化报表";
            _Task.SqlEx = "";
            // Progress starts at Curr 0 out of Amount 100, matching the 100 that TakeProgress
            // treats as finished.
            _Task.Amount = 100;
            _Task.Curr = 0;
            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
            string Result = "true";
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + _Task.UserCode.ToString() + "' AND TaskName='" + _Task.TaskName.ToString() + "'").Tables[0];
            // A row is inserted only when none exists for this user and task name. Otherwise the
            // first match is reloaded through Dapper and reset to Curr 0, IsComplete 0 and the
            // start message before DapperExtensions updates it.
            if (dt.Rows.Count <= 0)//不存在，新增
            {
                var id_Task = conn.Insert(_Task);//新直接添加
                Result = "true";
            }
            else
            {
                string SQL = @"SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                var demo = conn.Query<Tb_Task>(SQL, new { @Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                demo.Curr = 0;
                demo.IsComplete = 0;
                demo.MessageInfo = "初始化报表";
                var id_Task = conn.Update(demo);//已经存在，更新
            }
            // The job is queued only after the reset, so polls following this call see Curr 0
            // rather than an earlier run's 100.
            ExecuteStat(Data);
            return Result;
        }
        private void ExecuteStat(DataTable Data)
        {
            DataRow PubRow = Data.Rows[0];
            string UserCode = Bp.LoginUserCode;
            // StartDate, EndDate and CostIDs are read without a column check, so a request missing
            // any of them throws ArgumentException.
            string StartDate = PubRow["StartDate"].ToString();
            string EndDate = PubRow["EndDate"].ToString();
            string costIDs = PubRow["CostIDs"].ToString();
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                // The statistics procedure is not run here. Its exec text, with CommID, user code,
                // dates and cost ids embedded and quotes doubled in the request values, is passed
                // as @ExecuteSQL to Proc_Job_Begin. That call also receives the corp id, user
                // code, report name and database name.
                string strJobName =  @"exec Proc_HSPR_ZJRentStaticReports @CommID='"+Bp.LoginCommID+"',@UserCode='" + UserCode + "',@StartDate='" + StartDate.Replace("'", "''") + "',@EndDate='" + EndDate.Replace("'", "''") + "' ,@CostIDs='"+ costIDs.Replace("'", "''") + "'";
                DynamicParameters dynamicParameters = new DynamicParameters();
                dynamicParameters.Add("@CorpID", Bp.LoginCorpID);
                dynamicParameters.Add("@UserCode", Bp.LoginUserCode);
                dynamicParameters.Add("@ReportName", "租金报表");
                dynamicParameters.Add("@ExecuteSQL", strJobName);
                dynamicParameters.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                conn.Execute("Proc_Job_Begin", dynamicParameters, null, 120, CommandType.StoredProcedure);//添加回收JOB
            }
        }
        #endregion
    }
}
