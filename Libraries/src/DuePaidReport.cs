/*
 * Runs the due-versus-paid report as a per-user background job. StartTask creates or resets the
 * user's Tb_Task row and queues Proc_HSPR_DuePaidReport_Start, with @ReportType set to 'Paid',
 * through Proc_Job_Begin. TakeProgress returns that row and calls Proc_Job_End once Curr is 100.
 * LoadData pages Tb_HSPR_DuePaidReport rows for the user. The start procedure and request fields
 * match DueAccountAgeReport's; only the report type, task name and result table differ. StartTask
 * takes its user and connection string from a new BasePage, while the other methods use Bp.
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
    public class DuePaidReport : PubInfo
    {
        #region 方法
        /// <summary>
        /// Rows[0] is read before dispatch, so an empty Data table throws. An unrecognized OpType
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
            // Only the user condition applies here; no request field narrows the rows further.
            string strWhere = " AND UserCode='" + SqlText(Bp.LoginUserCode.ToString()) + "'  ";

            // Stores the filter in Bp.LoginExcelSQL before the query, overwriting whatever an
            // earlier LoadData left there.
            Bp.LoginExcelSQL = strWhere;
            // Pages the user's rows sorted by BuildSNum then FeesDueDate, with IID as the key
            // column. The page and rows fields must parse as integers.
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out records, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "BuildSNum,FeesDueDate", 0, "Tb_HSPR_DuePaidReport", "IID");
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
            task.TaskName = "应收与实收统计报表";
            // Looks up the progress row by user code and the task-name literal, which is the same
            // key StartTask uses.
            DataTable dtTask = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query("SELECT " + " * FROM Tb_Task WHERE UserCode='" + SqlText(task.UserCode) + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];
            if (dtTask.Rows.Count > 0)
            {
                // At Curr 100 the job is ended; any other value, or no row, leaves the job alone.
                if (AppGlobal.StrToInt(dtTask.Rows[0]["Curr"].ToString()) == 100)
                {
                    //修改进度状态
                    using (IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
                    {
                        // The job name is the user code, an underscore and the suffix; there is no
                        // corp ID prefix.
                        string JobName = Bp.LoginUserCode + "_应收与实收统计报表";
                        var p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", JobName);
                        // Uses a 120-second timeout and runs again on every poll that still sees
                        // Curr at 100.
                        conn.Execute("Proc_Job_End", p, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            // Returns the row or rows as JSON whether or not the job was ended.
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
            // The user code and connection string come from a new BasePage here, but from Bp in
            // TakeProgress and ExecuteStat. Both must name the same user for the progress row to
            // be found.
            BasePage page = new BasePage();
            DataRow dr = Data.Rows[0];
            Tb_Task task = new Tb_Task();
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = page.LoginUserCode.ToString();
            task.StartDate = System.DateTime.Now;
            task.TaskName = "应收与实收统计报表";
            task.MessageInfo = "请稍后,正在准备统计.";
            task.Amount = 100;
            // The task starts at Curr 0 of Amount 100; 100 is the value TakeProgress checks for.
            task.Curr = 0;
            IDbConnection conn = new SqlConnection(page.ContionString_Burst_Charge_Main);
            DataTable dt = new DbHelperSQLP(page.ContionString_Burst_Charge_Main).Query("SELECT " + " * FROM Tb_Task WHERE UserCode='" + SqlText(task.UserCode) + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];
            // With no row, a fresh one is inserted. Otherwise Curr, IsComplete, StartDate and
            // IsDelete are reset on the existing row, which keeps its Id and MessageInfo.
            if (dt.Rows.Count <= 0)
            {
                conn.Insert(task);
            }
            else
            {
                string sqlTask = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // A typed reload by Id so DapperExtensions can update the row. If the row is gone,
                // SingleOrDefault returns null and the assignments below throw.
                Tb_Task taskOld = conn.Query<Tb_Task>(sqlTask, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                taskOld.Curr = 0;
                taskOld.IsComplete = 0;
                taskOld.StartDate = System.DateTime.Now;
                taskOld.IsDelete = 0;
                conn.Update(taskOld);
            }

            // Queued only after the progress row has been written in either branch.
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
                // Every value is quote-doubled into a plain literal, and the CommIDs field goes to
                // @CommID. The 'Paid' report type is the only argument that differs from
                // DueAccountAgeReport's call.
                string strSQL = "EXEC Proc_HSPR_DuePaidReport_Start @CommID='" + SqlText(row["CommIDs"].ToString())
                        + "',@CostIDs='" + SqlText(row["CostIDs"].ToString())
                        + "',@BuildSNums='" + SqlText(row["BuildSNums"].ToString())
                        + "',@FeesStartDate='" + SqlText(row["FeesStartDate"].ToString())
                        + "',@FeesEndDate='" + SqlText(row["FeesEndDate"].ToString())
                        + "',@ChargeDate='" + SqlText(row["ChargeDate"].ToString())
                        + "',@UserCode='" + SqlText(Bp.LoginUserCode) + "',@ReportType='Paid'";
                p = new DynamicParameters();
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "应收与实收统计报表");
                p.Add("@ExecuteSQL", strSQL);
                // Proc_Job_Begin receives the EXEC text as @ExecuteSQL along with the user and
                // report name, so the statistics run as part of the job, not here.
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
            // Null or DBNull becomes an empty string, and single quotes are doubled; for example,
            // x'y becomes x''y.
            return Convert.ToString(value).Replace("'", "''");
        }
        #endregion
    }
}
