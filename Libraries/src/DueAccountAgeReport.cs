/*
 * Runs the account-age report as a per-user background job. StartTask creates or resets the user's
 * Tb_Task row and queues Proc_HSPR_DuePaidReport_Start, with @ReportType set to 'AccountAge',
 * through Proc_Job_Begin. TakeProgress returns that row and ends the job once Curr is 100.
 * LoadData pages Tb_HSPR_DueAccountAgeReport rows for the user, with an optional account-age
 * filter. DuePaidReport queues the same start procedure with 'Paid', so the report type value is
 * what separates the two. StartTask reads its user and connection string from a new BasePage,
 * while the other methods read them from Bp, so both must resolve to the same user and database.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Model;
using ELBELIA.DBUtility;
using DapperExtensions;
using Dapper;
using ELBELIA.Model.Task;
using System.Text;



namespace Libraries
{
    public class DueAccountAgeReport : PubInfo
    {
        #region 方法
        /// <summary>
        /// An empty Data table throws at the Rows[0] read before dispatch, and an unknown OpType
        /// returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string jsonInfo = "";
            EasyUiTree entity = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder strSQl = new StringBuilder();
            switch (OpType)
            {
                case "LoadData":
                    jsonInfo = LoadData(Data);
                    break;
                case "StartTask":
                    jsonInfo = StartTask(Data);
                    break;
                case "TakeProgress":
                    jsonInfo = TakeProgress(Data);
                    break;
                default:
                    break;
            }
            return jsonInfo;
        }


        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            #region 加载数据
            DataRow dr = Data.Rows[0];
            int pageCount, records;
            string strWhere = " AND UserCode='" + SqlText(Bp.LoginUserCode.ToString()) + "'  ";
            string AccountAge = "";
            // The AccountAge column is optional. When it is missing or empty, no account-age
            // condition is added and all of the user's rows are paged.
            if (Data.Columns.Contains("AccountAge"))
            {
                AccountAge = dr["AccountAge"].ToString();
            }
            if (AccountAge != "")
            {
                // Adds an exact match on the bracketed account-age column, with the value's quotes
                // doubled.
                strWhere += " AND [账龄]='" + SqlText(AccountAge) + "'";
            }
            // The combined filter is stored in Bp.LoginExcelSQL before the query, so it always
            // holds the conditions of the latest LoadData call.
            Bp.LoginExcelSQL = strWhere;
            // Sorts by IID, then the bracketed building column, then the length of the account-age
            // text before the text itself. This puts a shorter label ahead of a longer one that
            // would sort first as plain text; for example, "9" before "10".
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out records, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID,[楼栋],LEN([账龄]),[账龄]", 0, "Tb_HSPR_DueAccountAgeReport", "IID");
            // ToEasyUiGrid receives the whole DataSet, unlike the contract reports, which read
            // TotalSize themselves.
            return JSONHelper.ToEasyUiGrid(ds);
            #endregion
        }


        /// <summary>
        /// 读取进度统计
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            #region 读取进度
            DataRow dr = Data.Rows[0];
            Tb_Task task = new Tb_Task();
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = Bp.LoginUserCode.ToString();
            task.StartDate = System.DateTime.Now;
            task.TaskName = "应收账龄统计报表（按月）";
            // The lookup key is the user code plus the task-name literal that StartTask writes; no
            // corp ID is involved.
            DataTable dtTask = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query("SELECT * FROM Tb_Task WHERE UserCode='" + SqlText(task.UserCode) + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];
            if (dtTask.Rows.Count > 0)
            {
                // A Curr of 100 matches the Amount StartTask sets. Below that, the row is only
                // returned.
                if (AppGlobal.StrToInt(dtTask.Rows[0]["Curr"].ToString()) == 100)
                {
                    //修改进度状态
                    using (IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
                    {
                        // The job name here is just the user code plus the suffix, without the
                        // corp ID prefix used by the contract reports.
                        string JobName = Bp.LoginUserCode + "_应收账龄统计报表（按月）";
                        var p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", JobName);
                        // Uses a 120-second timeout and is repeated on every poll that still sees
                        // Curr at 100.
                        conn.Execute("Proc_Job_End", p, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            return JSONHelper.FromDataTable(dtTask);
            #endregion
        }


        /// <summary>
        /// 启动统计任务
        /// </summary>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {
            #region 启动统计任务
            // The user code and connection string come from a new BasePage here, whereas
            // TakeProgress, LoadData and ExecuteStat use Bp. The Tb_Task row written here is only
            // found later if both give the same user and database.
            BasePage page = new BasePage();
            DataRow dr = Data.Rows[0];
            Tb_Task task = new Tb_Task();
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = page.LoginUserCode.ToString();
            task.StartDate = System.DateTime.Now;
            task.TaskName = "应收账龄统计报表（按月）";
            // Amount 100 is the Curr value TakeProgress treats as finished.
            task.MessageInfo = "请稍后,正在准备统计.";
            task.Amount = 100;
            task.Curr = 0;
            IDbConnection conn = new SqlConnection(page.ContionString_Burst_Charge_Main);
            DataTable dt = new DbHelperSQLP(page.ContionString_Burst_Charge_Main).Query("SELECT * FROM Tb_Task WHERE UserCode='" + SqlText(task.UserCode) + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];
            // With no row, a fresh task is inserted. Otherwise the existing row is reset: Curr,
            // IsComplete, StartDate and IsDelete change, while Id and MessageInfo are kept.
            if (dt.Rows.Count <= 0)
            {
                conn.Insert(task);
            }
            else
            {
                string sqlTask = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // Reloads the row by Id as a typed entity for DapperExtensions. If the row has
                // vanished since the lookup, the null result makes the assignments below throw.
                Tb_Task taskOld = conn.Query<Tb_Task>(sqlTask, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                taskOld.Curr = 0;
                taskOld.IsComplete = 0;
                taskOld.StartDate = System.DateTime.Now;
                taskOld.IsDelete = 0;
                conn.Update(taskOld);
            }
            // Queued after the progress row is written, in both branches; the method always
            // returns "true" unless an exception escapes.
            ExecuteStat(Data);
            return "true";
            #endregion
        }



        /// <summary>
        /// 执行统计
        /// </summary>
        private void ExecuteStat(DataTable Data)
        {
            #region 执行统计
            DataRow row = Data.Rows[0];
            #region 参数
            using (IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
            {
                //存储过程参数  Proc_HSPR_DuePaidReport_Start 
                var p = new DynamicParameters();
                // Each value is quote-doubled and placed in a plain literal, and the CommIDs field
                // is passed as @CommID. The 'AccountAge' report type is the only argument that
                // differs from DuePaidReport's call.
                string strSQL = "EXEC Proc_HSPR_DuePaidReport_Start @CommID='" + SqlText(row["CommIDs"].ToString())
                        + "',@CostIDs='" + SqlText(row["CostIDs"].ToString())
                        + "',@BuildSNums='" + SqlText(row["BuildSNums"].ToString())
                        + "',@FeesStartDate='" + SqlText(row["FeesStartDate"].ToString())
                        + "',@FeesEndDate='" + SqlText(row["FeesEndDate"].ToString())
                        + "',@ChargeDate='" + SqlText(row["ChargeDate"].ToString())
                        + "',@UserCode='" + SqlText(Bp.LoginUserCode) + "',@ReportType='AccountAge'";
                p = new DynamicParameters();
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "应收账龄统计报表（按月）");
                p.Add("@ExecuteSQL", strSQL);
                // Proc_Job_Begin receives the EXEC text as @ExecuteSQL, so the statistics run as
                // part of the job rather than in this call; the timeout is 120 seconds.
                conn.Execute("Proc_Job_Begin", p, null, 120, CommandType.StoredProcedure);//执行报表统计任务
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // Convert.ToString gives an empty string for null or DBNull, and each quote is
            // doubled; for example, it's becomes it''s.
            return Convert.ToString(value).Replace("'", "''");
        }
        #endregion
    }
}
