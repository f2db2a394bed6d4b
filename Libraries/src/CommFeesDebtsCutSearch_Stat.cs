/*
 * Runs a per-user fee-arrears statistics report as a background database job and returns its
 * results to a paged grid as JSON. Operate keeps the first row of the incoming table in the row
 * field and then dispatches on OpType, so every handler depends on Operate running first.
 * StartTask inserts or resets the caller's Tb_Task row for this report and queues the statistics
 * procedure through Proc_Job_Begin. TakeProgress reports that row and closes the job when Curr
 * reaches 100. LoadData and LoadSumData page through non-total and total rows of a result table
 * whose name ends in the login user code.
 */
using Dapper;
using DapperExtensions;
using ELBELIA.DBUtility;
using ELBELIA.Model;
using ELBELIA.Model.Task;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Libraries
{
    /// <summary>
    ///项目欠费统计表
    /// </summary>
    public class CommFeesDebtsCutSearch_Stat : PubInfo
    {
        private int totalCount;
        private int pageCount;
        private DataRow row;//传入的参数行
        private string connStr;
        private readonly string reportName = "项目欠费统计表";

        /// <summary>
        /// row and connStr are replaced on every call; for an unmatched OpType the method returns
        /// null.
        /// </summary>
        public override string Operate(string OpType, System.Data.DataTable Attribute)
        {
            string result = null;
            // Precondition: Attribute holds at least one row; rows after the first are ignored.
            row = Attribute.Rows[0];
            connStr = Bp.LoginSQLConnStr;
            switch (OpType)
            {
                case "LoadData":
                    result = LoadData();
                    break;
                case "LoadSumData":
                    result = LoadSumData();
                    break;
                case "StartTask":
                    result = StartTask();
                    break;
                case "TakeProgress":
                    result = TakeProgress();
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// 加载统计明细数据
        /// </summary>
        /// <returns></returns>
        private string LoadData()
        {
            connStr = Bp.LoginSQLConnStr;
            // page and rows are read with 1 and 50 as defaults; when IsInitLoad is 1 an empty grid
            // comes back before any query runs.
            int page = AppGlobal.GetCellValue<int>(row, "page", 1);
            int rows = AppGlobal.GetCellValue<int>(row, "rows", 50);
            int initLoad = AppGlobal.GetCellValue<int>(row, "IsInitLoad", 0);
            if (initLoad == 1)
            {
                return JSONHelper.DataTableToEasyUiJson(0, new DataTable());
            }

            // The table name ends in the user code, e.g. Tb_HSPR_FeesDebtsCutSearch_Stat_U01 for
            // user U01, so each user reads a separate table.
            string tbName = "Tb_HSPR_FeesDebtsCutSearch_Stat_" + Bp.LoginUserCode;

            using (IDbConnection connection = new SqlConnection(connStr))
            {
                // OBJECT_ID(..., 'U') gives NULL when no user table has this name, which ISNULL
                // maps to 0; the empty grid then replaces an error from querying a missing table.
                var cnt = connection.ExecuteScalar<int>("SELECT ISNULL(OBJECT_ID(@TbName, 'U'), 0)", new { TbName = tbName }, null, null, null);
                if (cnt == 0)
                {
                    return JSONHelper.DataTableToEasyUiJson(0, new DataTable());
                }
            }
            // Non-total rows (IsTotal = 0) are paged and sorted by CommID only, with IID as the
            // last argument; GetList also writes pageCount and totalCount.
            DataSet ds = BaseGetData.GetList(connStr, out pageCount, out totalCount, " AND IsTotal = 0 ", page, rows, "CommID", 0, tbName, "IID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 加载统计合计数据
        /// </summary>
        /// <returns></returns>
        private string LoadSumData()
        {
            connStr = Bp.LoginSQLConnStr;
            int initLoad = AppGlobal.GetCellValue<int>(row, "IsInitLoad", 0);
            if (initLoad == 1)
            {
                return JSONHelper.DataTableToEasyUiJson(0, new DataTable());
            }

            string tbName = "Tb_HSPR_FeesDebtsCutSearch_Stat_" + Bp.LoginUserCode;

            using (IDbConnection connection = new SqlConnection(connStr))
            {
                var cnt = connection.ExecuteScalar<int>("SELECT ISNULL(OBJECT_ID(@TbName, 'U'), 0)", new { TbName = tbName }, null, null, null);
                if (cnt == 0)
                {
                     return JSONHelper.DataTableToEasyUiJson(0, new DataTable());
                }
            }
            // Total rows (IsTotal = 1) ignore the caller's paging and are always fetched as page 1
            // of 50.
            DataSet ds = BaseGetData.GetList(connStr, out pageCount, out totalCount, " AND IsTotal = 1 ", 1, 50, "CommID", 0, tbName, "IID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 操作统计任务
        /// </summary>
        /// <returns></returns>
        private string StartTask()
        {
            connStr = Bp.LoginSQLConnStr;
            // New-task template: Curr 0 of Amount 100 and a fresh Guid as Id; it is inserted only
            // when no task row matches.
            Tb_Task m = new Tb_Task()
            {
                Id = System.Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = reportName,
                MessageInfo = "初始化报表",
                SqlEx = "",
                Amount = 100,
                Curr = 0
            };
            IDbConnection cnn = new SqlConnection(connStr);
            string result = "true";
            // Task rows are matched on user code and report name, with single quotes doubled by
            // EscapeSql.
            DataTable dt = new DbHelperSQLP(connStr).Query("SELECT * FROM Tb_Task WHERE UserCode='" + EscapeSql(m.UserCode.ToString()) + "' AND TaskName='" + EscapeSql(m.TaskName.ToString()) + "'").Tables[0];
            if (dt.Rows.Count <= 0)
            {
                //创建统计任务
                cnn.Insert(m);
                result = "true";
            }
            else
            {
                string sqlS = "SELECT * FROM Tb_Task A WHERE Id=@Id";
                // On a rerun, the existing row is loaded by Id and its Curr, IsComplete and
                // MessageInfo are reset, so a stale Curr of 100 cannot be read as completion of
                // the new run.
                Tb_Task Li = cnn.Query<Tb_Task>(sqlS, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                #region 修改统计任务进度
                Li.Curr = 0;
                Li.IsComplete = 0;
                Li.MessageInfo = "初始化报表";
                cnn.Update(Li);
                #endregion
            }
            //执行统计
            ExecuteStat();
            // The result is "true" whether the task was inserted or reset.
            return result;
        }

        private void ExecuteStat()
        {
            connStr = Bp.LoginSQLConnStr;
            // CommIDs, CostIDs, RoomStates and YearMonth default to empty strings; the three date
            // cells may stay null and then appear as '' in the EXEC text.
            string commIDs = AppGlobal.GetCellValue<string>(row, "CommIDs", null) ?? string.Empty;
            string startFeesDueDate = AppGlobal.GetCellValue<string>(row, "StartFeesDueDate", null);
            string endFeesDueDate = AppGlobal.GetCellValue<string>(row, "EndFeesDueDate", null);
            string cutEndDate = AppGlobal.GetCellValue<string>(row, "CutEndDate", null);
            string costIDs = AppGlobal.GetCellValue<string>(row, "CostIDs", null) ?? string.Empty;
            string roomStates = AppGlobal.GetCellValue<string>(row, "RoomStates", null) ?? string.Empty;
            string yearMonth = AppGlobal.GetCellValue<string>(row, "YearMonth", null) ?? string.Empty;
            
            using (IDbConnection cnn = new SqlConnection(connStr))
            {
                DynamicParameters p;

                // CostIDs and RoomStates lose only their edge commas, e.g. 2,4, becomes 2,4.
                string sqlexec = @"
                    EXEC dbo.Proc_HSPR_FeesDebtsCutSearch_Stat @CommIDs = '" + EscapeSql(commIDs) + @"',
                        @SearchUserCode = N'" + EscapeSql(Bp.LoginUserCode) + @"',
                        @FeesDueDate1 = '" + EscapeSql(startFeesDueDate) + @"',
                        @FeesDueDate2 = '" + EscapeSql(endFeesDueDate) + @"',
                        @CutEndDate = '" + EscapeSql(cutEndDate) + @"',
                        @CostIDs = N'" + EscapeSql(costIDs.Trim(',')) + @"',
                        @RoomStates = N'" + EscapeSql(roomStates.Trim(',')) + @"',
                        @YearMonth = N'" + EscapeSql(yearMonth) + @"'";

                // Proc_Job_Begin receives the EXEC text as @ExecuteSQL along with the user code
                // and report name; 120 is the command timeout in seconds.
                p = new DynamicParameters();
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", reportName);
                p.Add("@ExecuteSQL", sqlexec);
                cnn.Execute("Proc_Job_Begin", p, null, 120, CommandType.StoredProcedure);
            }
        }

        /// <summary>
        /// 查看任务进度
        /// </summary>
        /// <returns></returns>
        private string TakeProgress()
        {
            connStr = Bp.LoginSQLConnStr;
            Tb_Task m = new Tb_Task()
            {
                Id = System.Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = reportName
            };
            DataTable dt = new DbHelperSQLP(connStr).Query("SELECT * FROM Tb_Task WHERE UserCode='" + EscapeSql(m.UserCode.ToString()) + "' AND TaskName='" + EscapeSql(m.TaskName.ToString()) + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                // Completion is Curr = 100; Proc_Job_End is then given the job name of the user
                // code, an underscore and reportName.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection cnn = new SqlConnection(connStr))
                    {
                        string jobName = Bp.LoginUserCode + "_" + reportName;
                        var p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", jobName);
                        cnn.Execute("Proc_Job_End", p, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            // Returns the task rows as JSON, or an empty table when the user has no task for this
            // report.
            return JSONHelper.FromDataTable(dt);
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Returns null for null; otherwise doubles each single quote, so a'b becomes a''b.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
