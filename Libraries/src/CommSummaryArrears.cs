/*
 * Runs a per-user arrears summary report as a background job on the reporting connection and
 * returns its rows to a paged grid as JSON. Operate puts the first row of the incoming table into
 * dataRow before dispatching, and every handler reads its parameters from that field. StartTask
 * inserts or resets the Tb_Task row for this user and report name and then queues the statistics
 * procedure through Proc_Job_Begin. TakeProgress returns that row and calls Proc_Job_End once Curr
 * reaches 100. LoadData pages through a shared report table filtered by SearchUserCode.
 */
using System;
using System.Linq;
using System.Data;
using ELBELIA.Model;
using ELBELIA.Model.Task;
using ELBELIA.DBUtility;
using Dapper;
using DapperExtensions;
using System.Data.SqlClient;

namespace Libraries
{
    public class CommSummaryArrears:PubInfo
    {
        private int totalCount;
        private int pageCount;

        /// <summary>
        /// 业务调用及控制
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override String Operate(string OpType, DataTable Data)
        {
            // An OpType that matches no case returns an empty string.
            string result = String.Empty;
            // Precondition: Data has at least one row; only the first is used.
            dataRow = Data.Rows[0];
            switch (OpType)
            {
                #region LoadData:加载统计数据
                case "LoadData":
                    result = LoadData();
                    break;
                #endregion
                #region StartTask：操作统计任务
                case "StartTask":
                    result = StartTask();
                    break;
                #endregion
                #region TakeProgress：查看任务进度
                case "TakeProgress":
                    result = TakeProgress();
                    break;
                #endregion
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// 加载统计数据
        /// </summary>
        /// <returns></returns>
        private string LoadData()
        {
            // page and rows are read with defaults 1 and 50; IsLoad defaults to 0.
            int page = AppGlobal.GetCellValue<int>(dataRow, "page", 1);
            //每页数
            int rows = AppGlobal.GetCellValue<int>(dataRow, "rows", 50);
            int IsLoad = AppGlobal.GetCellValue<int>(dataRow, "IsLoad", 0);
            string execSQL = " AND SearchUserCode='" + EscapeSql(Bp.LoginUserCode) + "'  ";
            // With IsLoad = 0 the filter becomes 1 < 1, which no row satisfies, so the grid comes
            // back empty; otherwise only rows whose SearchUserCode matches the login user are
            // returned.
            if (IsLoad == 0)
                execSQL = " AND 1 < 1 ";
            // The same filter string is kept on Bp.LoginExcelSQL.
            Bp.LoginExcelSQL = execSQL;

            // Reads the shared table on the reporting connection, sorted by CommId, CorpCostId,
            // RoomState, IsTotal and LevelNum, with StatId as the last argument.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out totalCount,
                execSQL, page, rows, "CommId,CorpCostId,RoomState,IsTotal,LevelNum", 0, "PMS_Rts..Tb_StatisReport_CommSummaryArrears", "StatId");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 查看任务进度
        /// </summary>
        /// <returns></returns>
        private string TakeProgress()
        {
            Tb_Task m = new Tb_Task()
            {
                Id = System.Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "欠费汇总统计报表"
            };
            // Looks up this user's task by the fixed report name, with quotes doubled by
            // EscapeSql.
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + EscapeSql(m.UserCode.ToString()) +
                                                                        "' AND TaskName='" + EscapeSql(m.TaskName.ToString()) + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                // Curr = 100 means the job has finished, and Proc_Job_End is called with the job
                // name of the user code followed by the report-name suffix.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    #region 清理统计任务
                    using (IDbConnection cnn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        string jobName = Bp.LoginUserCode + "_欠费汇总统计报表";
                        var p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", jobName);
                        cnn.Execute("Proc_Job_End", p, null, 120, CommandType.StoredProcedure);
                    }
                    #endregion
                }
            }
            // The task rows are returned whether or not the job has ended.
            return JSONHelper.FromDataTable(dt);

        }

        /// <summary>
        /// 操作统计任务
        /// </summary>
        /// <returns></returns>
        private string StartTask()
        {
            // Template for a user with no task yet: Curr 0 of Amount 100.
            Tb_Task m = new Tb_Task()
            {
                Id = System.Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "欠费汇总统计报表",
                MessageInfo = "请稍后,正在准备统计.",
                Amount = 100,
                Curr = 0
            };
            IDbConnection cnn = new SqlConnection(Bp.LoginSQLRpConnStr);
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + EscapeSql(m.UserCode.ToString()) +
                                                                     "' AND TaskName='" + EscapeSql(m.TaskName.ToString()) + "'").Tables[0];
            if (dt.Rows.Count <= 0)
            {
                //创建统计任务
                cnn.Insert(m);
            }
            else
            {
                // A rerun reloads the task by Id and resets Curr, IsComplete, StartDate and
                // IsDelete so progress restarts from 0.
                string sqlS = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task Li = cnn.Query<Tb_Task>(sqlS, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                #region 修改统计任务进度
                Li.Curr = 0;
                Li.IsComplete = 0;
                Li.StartDate = DateTime.Now;
                Li.IsDelete = 0;

                cnn.Update(Li);
                #endregion
            }
            //执行统计
            ExecuteStat();
            // Always answers "true" once ExecuteStat has queued the job.
            return "true";
        }

        /// <summary>
        /// 执行统计
        /// </summary>
        private void ExecuteStat()
        {
            // The four list filters are trimmed of spaces and then of edge commas: " ,1,2, "
            // becomes 1,2.
            string Comms = AppGlobal.GetCellValue<string>(dataRow, "CommIds", null).Trim().Trim(',');
            string FeesStart = AppGlobal.GetCellValue<string>(dataRow, "FeesStartDate", null);
            string FeesEnd = AppGlobal.GetCellValue<string>(dataRow, "FeesEndDate", null);
            string ChargeStart = AppGlobal.GetCellValue<string>(dataRow, "ChargeStartDate", null);
            string ChargeEnd = AppGlobal.GetCellValue<string>(dataRow, "ChargeEndDate", null);
            string CorpCosts = AppGlobal.GetCellValue<string>(dataRow, "CorpCostIds", null).Trim().Trim(',');
            string RoomStates = AppGlobal.GetCellValue<string>(dataRow, "RoomStates", null).Trim().Trim(',');
            string CustTypes = AppGlobal.GetCellValue<string>(dataRow, "CustTypeNames", null).Trim().Trim(',');
            string useName = Bp.LoginUserCode;
            using (IDbConnection cnn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                // Start dates get 00:00:00 and end dates 23:59:59 appended, so both range ends
                // cover their whole day.
                string sqlexec = @"
                EXEC dbo.Proc_StatisReport_CommSummaryArrears_Statis @CommIds = N'" + EscapeSql(Comms) + @"',
                                                     @FeesStartDate = '" + EscapeSql(FeesStart) + @" 00:00:00',
                                                     @FeesEndDate = '" + EscapeSql(FeesEnd) + @" 23:59:59',
                                                     @ChargeStartDate = '" + EscapeSql(ChargeStart) + @" 00:00:00',
                                                     @ChargeEndDate = '" + EscapeSql(ChargeEnd) + @" 23:59:59',
                                                     @CorpCostIds = '" + EscapeSql(CorpCosts) + @"',
                                                     @RoomStates = N'" + EscapeSql(RoomStates) + @"',
                                                     @CustTypeNames = N'" + EscapeSql(CustTypes) + @"',
                                                     @SearchUserCode = N'" + EscapeSql(useName) + @"'
                ";
                // The EXEC text goes to Proc_Job_Begin as @ExecuteSQL with the user code and
                // report name; 120 is the command timeout in seconds.
                var p = new DynamicParameters();
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "欠费汇总统计报表");
                p.Add("@ExecuteSQL", sqlexec);
                cnn.Execute("Proc_Job_Begin", p, null, 120, CommandType.StoredProcedure);
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Null passes through; any other value has each single quote doubled for a quoted SQL
            // literal.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Set by Operate on every call and read by LoadData and ExecuteStat.
        /// </summary>
        DataRow dataRow = null; //传入的参数行
    }
}
