/*
 * Follows the same three-request flow as the detail report, but against the summary result table.
 * StartTask creates or resets the user's Tb_Task row under its own task name and queues an EXEC of
 * the summary start procedure through Proc_Job_Begin. TakeProgress returns that row and calls
 * Proc_Job_End when Curr is 100. LoadData pages Tb_HSPR_FeesOAReportDataSummary rows for the user.
 * Because its task name differs from the detail report's, the two reports keep separate progress
 * rows for the same user.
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
    public class ContChargeFeesSummary : PubInfo
    {
        #region 方法
        /// <summary>
        /// Row 0 is read up front, so a request table without rows throws even for TakeProgress,
        /// which takes no arguments. An unknown opType returns an empty string.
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
            Tb_Task task = new Tb_Task();
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = Bp.LoginUserCode.ToString();
            task.StartDate = System.DateTime.Now;
            task.TaskName = "合同费用报表";

            // Finds this user's progress row by user code and the summary task-name literal, which
            // is the same literal StartTask writes.
            DataTable dtTask = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT " + " * FROM Tb_Task WHERE UserCode='" + SqlText(task.UserCode) + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];
            if (dtTask.Rows.Count > 0)
            {
                // Only at Curr 100 is the job ended, under a name of corp ID, user code and
                // suffix; below 100, or with no row, only the row data is returned.
                if (AppGlobal.StrToInt(dtTask.Rows[0]["Curr"].ToString())==100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        string JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_合同费用报表";
                        var p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", JobName);
                        // Uses a 120-second timeout. Each poll that still sees Curr at 100 calls
                        // this again.
                        conn.Execute("Proc_Job_End", p, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            // Returns the raw progress row or rows; the caller reads Curr from them to decide
            // whether to keep polling.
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
            // Paging works as in the detail report but on the summary table. The page and rows
            // fields must parse as integers, or Convert.ToInt32 throws.
            ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out totalCount, strWhere, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "OrganCode,CommID", 0, "PMS_Rts..Tb_HSPR_FeesOAReportDataSummary", "ID");
            // The total count is read from TotalSize in the second table of GetList's result set.
            string json = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), ds.Tables[0]);
            return json;
        }

        /// <summary>
        /// 执行统计
        /// </summary>
        /// <param name="row"></param>
        private string StartTask(DataRow row)
        {
            Tb_Task task = new Tb_Task();
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = Bp.LoginUserCode.ToString();
            task.StartDate = System.DateTime.Now;
            task.TaskName = "合同费用报表";
            task.MessageInfo = "初始化报表";
            task.SqlEx = "";
            task.Amount = 100;
            // Amount 100 is the value TakeProgress compares Curr against.
            task.Curr = 0;
            IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr);
            string result = "true";
            DataTable dtTask = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT " + " * FROM Tb_Task WHERE UserCode='" + SqlText(task.UserCode) + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];
            // With no row yet, a fresh one is inserted. Otherwise the existing row keeps its Id
            // and StartDate, and only Curr, IsComplete and MessageInfo are reset.
            if (dtTask.Rows.Count <= 0)
            {
                conn.Insert(task);
                result = "true";
            }
            else
            {
                string sqlTask = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // A typed reload by Id so DapperExtensions can update the row. A null result, if
                // the row has vanished since the lookup, would make the assignments below throw.
                Tb_Task taskOld = conn.Query<Tb_Task>(sqlTask, new { Id = dtTask.Rows[0]["Id"].ToString() }).SingleOrDefault();
                taskOld.Curr = 0;
                taskOld.IsComplete = 0;
                taskOld.MessageInfo = "初始化报表";
                conn.Update(taskOld);
            }

            // Runs after either branch has written the progress row.
            ExecuteStat(row);
            return result;
        }

        private void ExecuteStat(DataRow row)
        {
            #region 参数
            string CommIDs = row["CommIDs"].ToString();
            // The FeedDue range fills @StatDate and @EndDate here, unlike the detail report, which
            // derives both from ChargeYear.
            string FeedDueBeginDate = row["FeedDueBeginDate"].ToString();
            string FeedDueEndDate = row["FeedDueEndDate"].ToString();
            string CorpCostIDs = row["CorpCostIDs"].ToString();
            string ChargeBeginDate = row["ChargeBeginDate"].ToString();
            string ChargeEndDate = row["ChargeEndDate"].ToString();
            #endregion

            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                var p = new DynamicParameters();
                // Only @CommIDs, @UserCode and @StatDate get N'' literals; the other four values
                // are plain literals. Since every argument is named, the order in the EXEC text
                // does not matter.
                string strSQL = string.Format(@"
                    EXEC dbo.Proc_HSPR_FeesOAReportDataSummary_Start @CommIDs = N'{0}'  
                       ,@UserCode = N'{1}'
                       ,@StatDate =  N'{2}'                          
                       ,@EndDate = '{3}'
                       ,@CorpCostIDs='{4}'
                       ,@ChargeBeginDate='{5}'
                       ,@ChargeEndDate='{6}'", SqlText(CommIDs), SqlText(Bp.LoginUserCode), SqlText(FeedDueBeginDate), SqlText(FeedDueEndDate), SqlText(CorpCostIDs), SqlText(ChargeBeginDate), SqlText(ChargeEndDate));


                //存储过程参数  Proc_HSPR_FeesOAReportDataSummary_Start   

                p = new DynamicParameters();
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "合同费用报表");
                p.Add("@ExecuteSQL", strSQL);
                // Queues the EXEC text through Proc_Job_Begin under a report name equal to the
                // task name, with a 120-second timeout; the statistics are not computed in this
                // call.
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
            // Null or DBNull becomes an empty string, and quotes are doubled; for example, a'b
            // becomes a''b.
            return Convert.ToString(value).Replace("'", "''");
        }


    }

    

    #endregion

}
