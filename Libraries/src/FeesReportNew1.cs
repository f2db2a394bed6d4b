/*
 * Runs a due-amount statistics report as a tracked background job and pages its output to a grid.
 * Operate reads the first request row and dispatches on the operation name. StartTask inserts or
 * resets the user's Tb_Task row under the fixed report name. It then has ExecuteStat build an EXEC
 * of Proc_DueAmountReport_New_Month and hand it to Proc_Job_Begin. TakeProgress reads that same
 * row and, once Curr reaches 100, calls Proc_Job_End, while LoadData and LoadDataDetail page
 * through rows tagged with the logged-in user's code.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using DapperExtensions;
using ELBELIA.DBUtility;
using ELBELIA.Model.Task;

namespace Libraries
{
    public class FeesReportNew1 : PubInfo
    {
        /// <summary>
        /// Every branch reads attribute.Rows[0] first, so an empty table throws before dispatch. An
        /// unrecognised opType falls through and returns an empty string.
        /// </summary>
        public override string Operate(string opType, DataTable attribute)
        {
            string result = string.Empty;
            var row = attribute.Rows[0];

            switch (opType)
            {
            
                case "LoadData":
                         result = LoadData(row);
                    break;
                case "StartTask":
                         result = StartTask(row);
                    break; 
                case "TakeProgress":
                    result = TakeProgress();
                    break;

                case "LoadDataDetail":
                    result = LoadDataDetail(row);
                    break;

            }
            return result;
        }


        /// <summary>
        /// Polls the task row keyed by user code and the fixed report name. taskInfo only supplies
        /// those two values; its Id and StartDate are never stored here.
        /// </summary>
        private string TakeProgress()
        {
            var taskInfo = new Tb_Task()
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "应收统计表_新",
            };
            var dbHelper = new DbHelperSQLP(Bp.LoginSQLRpConnStr);
            var sql = "SELECT  * FROM Tb_Task WHERE UserCode='" + SqlText(taskInfo.UserCode) + "' AND TaskName='" + SqlText(taskInfo.TaskName) + "'";
            DataTable dt = dbHelper.Query(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                // Only when the stored Curr equals 100 is the job named CorpID_UserCode_reportname
                // closed through Proc_Job_End, with a 120-second timeout. Any other value, or no
                // row at all, leaves the job untouched.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection cn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        var jobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_应收统计表_新";
                        var dynamicParsJob = new DynamicParameters();
                        dynamicParsJob.Add("@UserCode", Bp.LoginUserCode);
                        dynamicParsJob.Add("@JobName", jobName);
                        cn.Execute("Proc_Job_End", dynamicParsJob, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            // The queried rows are returned whether or not the job was ended, so a result with no
            // rows means no task row exists for this user and report name.
            return JSONHelper.FromDataTable(dt);
        }

        private string LoadData(DataRow row)
        {
            int pageCount, recordCount;
            string HiIsAll = "";
            if (row.Table.Columns.Contains("HiIsAll"))
            {
                HiIsAll = row["HiIsAll"].ToString();
            }
            string sql = " and OptUserCode ='" + SqlText(Convert.ToString(Bp.LoginUserCode)) + "' ";
            // HiIsAll of "1" restricts the result to CorpCostid '999999' rows. A missing column or
            // any other value adds no cost filter.
            if(HiIsAll == "1")
            {
                sql = sql + " and CorpCostid = '999999' ";
            }
            // A LoginCommID of "0" means no community filter; any other value narrows the result
            // to that single CommID.
            if(Bp.LoginCommID != "0")
            {
                sql = sql + " and CommID = '" + SqlText(Convert.ToString(Bp.LoginCommID)) + "' ";
            }

            var dataSet = new DataSet();
            // Page number and page size come from the row and must be present and numeric, or
            // Convert throws. Rows are sorted by organcode, commid, CorpCostid from
            // View_Tb_Stat_CorpDueReport, keyed by SerialNum.
            dataSet = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, sql, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()),
               "organcode,commid,CorpCostid", 0, "View_Tb_Stat_CorpDueReport", "SerialNum");

            // The grid's total count is read from TotalSize in the second result table, not from
            // recordCount.
            string jsonString = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(dataSet.Tables[1].Rows[0]["TotalSize"].ToString()), dataSet.Tables[0]);
            return jsonString;
        }

        /// <summary>
        /// Pages through the difference table for this user, keeping only rows whose 差异金额 is
        /// non-null and non-zero. Unlike LoadData, it applies no HiIsAll or CommID filter and
        /// serialises the whole DataSet with ToEasyUiGrid.
        /// </summary>
        private string LoadDataDetail(DataRow row)
        {
            int pageCount, recordCount;
            var dataSet = new DataSet();

            string sql = "  and OptUserCode ='" + SqlText(Convert.ToString(Bp.LoginUserCode)) + "' and isnull(差异金额,0)<>0   ";

            dataSet = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, sql, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()),
                "IID", 0, "Tb_Stat_CorpDueReport_diff", "roomid");

            string jsonString = JSONHelper.ToEasyUiGrid(dataSet);
            return jsonString;
        }

        /// <summary>
        /// A first run inserts taskInfo with Curr 0 and Amount 100. A later run reloads the
        /// existing row by Id and resets Curr, IsComplete and MessageInfo, so TakeProgress does not
        /// see the previous run's 100. The result is "true" in both branches; failures surface as
        /// exceptions.
        /// </summary>
        private string StartTask(DataRow row)
        {
            var taskInfo = new Tb_Task()
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "应收统计表_新",
                MessageInfo = "初始化报表",
                SqlEx = "",
                Amount = 100,
                Curr = 0
            };
            IDbConnection cn = new SqlConnection(Bp.LoginSQLRpConnStr);
            var dbHelper = new DbHelperSQLP(Bp.LoginSQLRpConnStr);
            string result = "true";
            var sql = "SELECT  * FROM Tb_Task WHERE UserCode='" + SqlText(taskInfo.UserCode) + "' AND TaskName='" + SqlText(taskInfo.TaskName) + "'";
            var dt = dbHelper.Query(sql).Tables[0];
            if (dt.Rows.Count <= 0)
            {
                cn.Insert(taskInfo);
                result = "true";
            }
            else
            {
                var sqlUpd = @"SELECT * FROM [Tb_Task] A WHERE Id=@Id";

                Tb_Task task = cn.Query<Tb_Task>(sqlUpd, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                task.Curr = 0;
                task.IsComplete = 0;
                task.MessageInfo = "初始化报表";

                cn.Update(task);
            }

            // The job is queued only after the row is reset, so a poll in between sees Curr 0
            // rather than a stale completed state.
            ExecuteStat(row);

            return result;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. ab'c
        /// becomes ab''c. Null is returned as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns the request row into the report procedure's arguments and queues the EXEC text
        /// through Proc_Job_Begin, under the user code and the fixed report name, rather than
        /// running the report directly.
        /// </summary>
        private void ExecuteStat(DataRow row)
        {
            // Commas at either end are trimmed, e.g. ,12,15, becomes 12,15. Without a CommIDs
            // column, the logged-in community is used.
            string CommIDs = row.Table.Columns.Contains("CommIDs") ? row["CommIDs"].ToString().Trim(',') : Bp.LoginCommID;
            // Both dates arrive as year-month text and get -01 appended. The end month becomes its
            // last day: the first of March plus one month is the first of April, minus one second
            // is 23:59:59 on the last day of March, and the yyyy-MM-dd format drops the time.
            DateTime Date = AppGlobal.StrToDate(row["ChargeEndDate"].ToString() + "-01");
            string ChargeBeginDate = row["ChargeBeginDate"].ToString() + "-01";
            var chargeEndDate = Date.AddMonths(1);
            chargeEndDate = chargeEndDate.AddSeconds(-1);

            string ChargeEndDate = chargeEndDate.ToString("yyyy-MM-dd");
            string CorpCostIDs = row.Table.Columns.Contains("CorpCostIDs") ? row["CorpCostIDs"].ToString() : string.Empty;
            string RoomStates = row.Table.Columns.Contains("RoomStates") ? row["RoomStates"].ToString() : string.Empty;

            using (IDbConnection cn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                // Each value is embedded as a quoted literal escaped by SqlText, since the whole
                // statement travels as the single @ExecuteSQL string.
                var sqlExecute = @"
                    EXEC dbo.Proc_DueAmountReport_New_Month @CommIds = N'" + SqlText(CommIDs) + @"' 
                       ,@FeesDueStartDate = N'" + SqlText(ChargeBeginDate) + @"'
                       ,@FeesDueEndDate = N'" + SqlText(ChargeEndDate) + @"' 
                       ,@OptUserCode = N'" + SqlText(Convert.ToString(Bp.LoginUserCode)) + @"'
                       ,@CorpCostIDs =  N'" + SqlText(CorpCostIDs) + @"'
                       ,@RoomStates = N' " + SqlText(RoomStates) + @" '                          
                       ,@OrganCode = '" + SqlText(Convert.ToString(Bp.LoginOrganCode)) + "'  ";

                var dynamicPars = new DynamicParameters();
                dynamicPars.Add("@UserCode", Bp.LoginUserCode);
                dynamicPars.Add("@ReportName", "应收统计表_新");
                dynamicPars.Add("@ExecuteSQL", sqlExecute);
                
                cn.Execute("Proc_Job_Begin", dynamicPars, null, 120, CommandType.StoredProcedure);
            }
        }

    }
}
