/*
 * Runs a per-user fee-arrears detail report as a background database job and returns its results
 * to a paged grid as JSON. Operate stores the first row of the incoming table in the row field and
 * dispatches on OpType, and every handler reads its parameters from that row, so Operate must run
 * before any of them. StartTask creates or resets the caller's Tb_Task row for this report and
 * then queues a stored-procedure call through Proc_Job_Begin. TakeProgress polls that row and ends
 * the job once Curr reaches 100. LoadData and LoadSumData read detail rows and total rows from a
 * table named after the login user code.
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
    ///项目欠费明细表
    /// </summary>
    public class CommFeesDebtsCutSearch_Detail : PubInfo
    {
        private int totalCount;
        private int pageCount;
        private DataRow row;//传入的参数行
        private string connStr;
        private readonly string reportName = "项目欠费明细表";

        /// <summary>
        /// Each call overwrites row and connStr; an OpType that matches no case leaves result null,
        /// so null is returned.
        /// </summary>
        public override string Operate(string OpType, System.Data.DataTable Attribute)
        {
            string result = null;
            // Precondition: Attribute has at least one row; only the first row is read.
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
            // Paging comes from the page and rows cells, with 1 and 50 passed as defaults;
            // IsInitLoad = 1 returns an empty grid without querying the database.
            int page = AppGlobal.GetCellValue<int>(row, "page", 1);
            int rows = AppGlobal.GetCellValue<int>(row, "rows", 50);
            int initLoad = AppGlobal.GetCellValue<int>(row, "IsInitLoad", 0);
            if (initLoad == 1)
            {
                return JSONHelper.DataTableToEasyUiJson(0, new DataTable());
            }

            // One result table per login user, e.g. user code U01 reads
            // Tb_HSPR_FeesDebtsCutSearch_Detail_U01.
            string tbName = "Tb_HSPR_FeesDebtsCutSearch_Detail_" + Bp.LoginUserCode;

            using (IDbConnection connection = new SqlConnection(connStr))
            {
                // OBJECT_ID with type 'U' yields NULL unless a user table of that name exists, and
                // ISNULL turns that into 0, so a user who has never run the report gets an empty
                // grid instead of a query error.
                var cnt = connection.ExecuteScalar<int>("SELECT ISNULL(OBJECT_ID(@TbName, 'U'), 0)", new { TbName = tbName }, null, null, null);
                if (cnt == 0)
                {
                    return JSONHelper.DataTableToEasyUiJson(0, new DataTable());
                }
            }
            // IsTotal = 0 selects the detail rows; the filter, page, page size, sort columns
            // CommID,RoomID, table name and IID go to BaseGetData.GetList, which also fills
            // pageCount and totalCount.
            DataSet ds = BaseGetData.GetList(connStr, out pageCount, out totalCount, " AND IsTotal = 0 ", page, rows, "CommID,RoomID", 0, tbName, "IID");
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

            string tbName = "Tb_HSPR_FeesDebtsCutSearch_Detail_" + Bp.LoginUserCode;

            using (IDbConnection connection = new SqlConnection(connStr))
            {
                var cnt = connection.ExecuteScalar<int>("SELECT ISNULL(OBJECT_ID(@TbName, 'U'), 0)", new { TbName = tbName }, null, null, null);
                if (cnt == 0)
                {
                     return JSONHelper.DataTableToEasyUiJson(0, new DataTable());
                }
            }
            // Totals are the IsTotal = 1 rows, always requested as page 1 with 50 rows whatever
            // paging the caller sent.
            DataSet ds = BaseGetData.GetList(connStr, out pageCount, out totalCount, " AND IsTotal = 1 ", 1, 50, "CommID,RoomID", 0, tbName, "IID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 操作统计任务
        /// </summary>
        /// <returns></returns>
        private string StartTask()
        {
            connStr = Bp.LoginSQLConnStr;
            // Used only when no task exists yet: progress Curr 0 out of Amount 100, with a new
            // Guid as Id.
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
            // Looks up the task by user code and report name; EscapeSql doubles quotes, so a value
            // a'b is sent as 'a''b'.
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
                // An existing task is reloaded by the Id of the first matching row and reset to
                // Curr 0 and IsComplete 0, so TakeProgress does not see an earlier finished run as
                // complete before the new job has started.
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
            // Returns "true" on both branches, after ExecuteStat has queued the job against the
            // fresh or reset task.
            return result;
        }

        private void ExecuteStat()
        {
            connStr = Bp.LoginSQLConnStr;
            // Missing list filters become empty strings so Trim(',') can be called on them; date
            // filters stay null, and a null concatenates as nothing, giving for example
            // @FeesDueDate1 = ''.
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
                // Builds the EXEC text as a string with each value quoted; Trim(',') strips only
                // leading and trailing commas, so ,3,5, becomes 3,5.
                string sqlexec = @"
                    EXEC dbo.Proc_HSPR_FeesDebtsCutSearch_Detail @CommIDs = '" + EscapeSql(commIDs) + @"',
                        @SearchUserCode = N'" + EscapeSql(Bp.LoginUserCode) + @"',
                        @FeesDueDate1 = '" + EscapeSql(startFeesDueDate) + @"',
                        @FeesDueDate2 = '" + EscapeSql(endFeesDueDate) + @"',
                        @CutEndDate = '" + EscapeSql(cutEndDate) + @"',
                        @CostIDs = N'" + EscapeSql(costIDs.Trim(',')) + @"',
                        @RoomStates = N'" + EscapeSql(roomStates.Trim(',')) + @"',
                        @YearMonth = N'" + EscapeSql(yearMonth) + @"'";

                // The EXEC text is not run here but passed as @ExecuteSQL to Proc_Job_Begin with
                // the user code and report name, with a command timeout of 120 seconds.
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
                // Curr equal to 100 marks completion, and only then is Proc_Job_End called with
                // the job name, user code, an underscore and reportName.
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
            // The task table is returned in every case, as an empty table when no task row exists.
            return JSONHelper.FromDataTable(dt);
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Null stays null; otherwise each single quote is doubled so the value can sit inside
            // a quoted SQL literal.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
