/*
 * Runs a per-user background report through three requests that Operate dispatches. StartTask
 * creates or resets the user's Tb_Task progress row, then hands a prebuilt EXEC statement to
 * Proc_Job_Begin. TakeProgress polls that row and calls Proc_Job_End once Curr reaches 100.
 * LoadData pages the result table, filtered by the same user code. The task row is matched only by
 * UserCode plus the fixed task-name literal, so StartTask and TakeProgress must use the identical
 * name. Every request reads its inputs from the first row of the request table, and SqlText
 * doubles single quotes in values spliced into SQL text.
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

namespace Libraries
{
    public class ContChargeFeesDetail : PubInfo
    {
        #region 方法
        /// <summary>
        /// Row 0 is read before dispatch, so an empty attribute table throws even for TakeProgress,
        /// which ignores the row. An unrecognized opType falls through and returns an empty string.
        /// </summary>
        public override string Operate(string opType, DataTable attribute)
        {
            string json = string.Empty;
            DataRow row = attribute.Rows[0];
            switch (opType)
            {
                case "LoadData":
                    json = LoadData(row);
                    break;
                case "StartTask":
                    json = StartTask(row);
                    break;
                case "TakeProgress":
                    json = TakeProgress();
                    break;
                default:break;
            }
            return json;
        }

        /// <summary>
        /// 读取任务的进度
        /// </summary>
        /// <returns></returns>
        private string TakeProgress()
        {
            // The lookup below reads UserCode and TaskName from this object; together they are the
            // same key StartTask uses to find or create the row.
            Tb_Task task = new Tb_Task();
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = Bp.LoginUserCode.ToString();
            task.StartDate = System.DateTime.Now;
            task.TaskName = "合同费用明细报表";

            DataTable dtTask = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT " + " * FROM Tb_Task WHERE UserCode='" + SqlText(task.UserCode) + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];
            if (dtTask.Rows.Count > 0)
            {
                // A Curr of 100 equals the Amount StartTask gives a new task and is the point at
                // which the job is ended. Any other value, or no row at all, just returns the
                // progress data.
                if (AppGlobal.StrToInt(dtTask.Rows[0]["Curr"].ToString())==100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        // The job name joins corp ID, user code and the report suffix with
                        // underscores; for example, corp C1 and user U1 give "C1_U1_" followed by
                        // the suffix.
                        string JobName=Bp.LoginCorpID+"_"+Bp.LoginUserCode+"_合同费用明细报表";
                        var p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", JobName);
                        // Runs with a 120-second command timeout and no transaction. It is called
                        // again on every poll for as long as Curr stays at 100.
                        conn.Execute("Proc_Job_End", p, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            // Returned whether or not the job was ended, so the caller reads Curr and MessageInfo
            // itself; with no task row, the table is empty.
            return JSONHelper.FromDataTable(dtTask);
        }

        /// <summary>
        /// 格式化加载数据
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string LoadData(DataRow row)
        {
            int pageCount, totalCount;
            string strWhere = "";
            strWhere += " and UserCode ='" + SqlText(Bp.LoginUserCode) + "' ";
            DataSet ds = new DataSet();
            // Pages the result table by the request's page number and page size, filtered to the
            // current user and sorted by OrganCode then CommID. The two-dot name addresses the
            // table in another database under its default schema. Convert.ToInt32 throws if page
            // or rows is missing or not numeric.
            ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out totalCount, strWhere, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "OrganCode,CommID", 0, "PMS_Rts..Tb_HSPR_FeesOAReportData", "ID");
            // The grid total comes from the TotalSize column of the second table GetList returns,
            // not from the totalCount out value.
            string json = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), ds.Tables[0]);
            return json;
        }

        /// <summary>
        /// 执行统计
        /// </summary>
        /// <param name="row"></param>
        private string StartTask(DataRow row)
        {
            // The new task starts at Curr 0 of Amount 100 and is inserted only when no row exists
            // yet for this user and task name.
            Tb_Task task = new Tb_Task();
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = Bp.LoginUserCode.ToString();
            task.StartDate = System.DateTime.Now;
            task.TaskName = "合同费用明细报表";
            task.MessageInfo = "初始化报表";
            task.SqlEx = "";
            task.Amount = 100;
            task.Curr = 0;
            IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr);
            string result = "true";
            // This is the same user-and-name lookup as TakeProgress, so one row per user for this
            // report is reused across runs.
            DataTable dtTask = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT " + " * FROM Tb_Task WHERE UserCode='" + SqlText(task.UserCode) + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];
            if (dtTask.Rows.Count <= 0)
            {
                conn.Insert(task);
                result = "true";
            }
            else
            {
                string sqlTask = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // Reloads the found row by Id as a typed entity so DapperExtensions can update it.
                // If that row is gone by now, SingleOrDefault yields null and the assignments
                // below throw.
                Tb_Task taskOld = conn.Query<Tb_Task>(sqlTask, new { Id = dtTask.Rows[0]["Id"].ToString() }).SingleOrDefault();
                taskOld.Curr = 0;
                taskOld.IsComplete = 0;
                taskOld.MessageInfo = "初始化报表";
                conn.Update(taskOld);
            }

            // Queued only after the progress row is written, so the row already shows Curr 0 for
            // the new run rather than the previous run's 100.
            ExecuteStat(row);
            // Both branches return "true"; a failure shows up as an exception, not as a different
            // return value.
            return result;
        }

        private void ExecuteStat(DataRow row)
        {
            #region 参数
            string CommIDs = row["CommIDs"].ToString();
            // ChargeYear becomes a whole-year range; for example, 2023 gives StatDate 2023-01-01
            // and EndDate 2023-12-31.
            string StatDate = row["ChargeYear"].ToString() + "-01-01";
            string EndDate = row["ChargeYear"].ToString() + "-12-31";
            string ChargeBeginDate = row["ChargeBeginDate"].ToString();
            string ChargeEndDate = row["ChargeEndDate"].ToString();
            string strCostIDs = row["CorpCostIDs"].ToString();
            #endregion

            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                var p = new DynamicParameters();
                // Builds the EXEC text without running it. Every value passes through SqlText, and
                // all go into N'' literals except @CorpCostIDs, which uses a plain literal.
                string strSQL = string.Format(@"
                    EXEC dbo.Proc_HSPR_FeesOAReportData_Start @CommIDs = N'{0}'  
                       ,@UserCode = N'{1}'
                       ,@StatDate =  N'{2}'     
                       ,@EndDate =  N'{3}'            
                       ,@ChargeBeginDate =  N'{4}'            
                       ,@ChargeEndDate =  N'{5}'            
                       ,@CorpCostIDs = '{6}'  ", SqlText(CommIDs), SqlText(Bp.LoginUserCode), SqlText(StatDate), SqlText(EndDate), SqlText(ChargeBeginDate), SqlText(ChargeEndDate), SqlText(strCostIDs));


                //存储过程参数  Proc_HSPR_FeesOAReportData_Start   

                p = new DynamicParameters();
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "合同费用明细报表");
                p.Add("@ExecuteSQL", strSQL);
                // Proc_Job_Begin receives the EXEC text as @ExecuteSQL, together with the user and
                // the report name, so the statistics procedure runs as part of that job and not
                // inside this call.
                conn.Execute("Proc_Job_Begin", p, null, 120, CommandType.StoredProcedure);//执行报表统计任务


            }

        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // Convert.ToString turns null or DBNull into an empty string, and each quote is
            // doubled; for example, O'Neil becomes O''Neil, so the value stays within its quoted
            // literal.
            return Convert.ToString(value).Replace("'", "''");
        }


    }

    #endregion

}
