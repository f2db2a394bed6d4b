/*
 * Runs a charge-amount statistics report by fee period as a tracked background job and pages its
 * output to a grid. Operate takes the first request row and dispatches to three operations.
 * StartTask inserts or resets the user's Tb_Task row under the fixed report name, and ExecuteStat
 * queues an EXEC of Proc_HSPR_ChargeAmont_Period_Static through Proc_Job_Begin. TakeProgress reads
 * that row and ends the job through Proc_Job_End once Curr reaches 100. LoadData reads rows tagged
 * with the logged-in user's code and also stores its filter in Bp.LoginExcelSQL.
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
    public class FeesReportNew2 : PubInfo
    {
        /// <summary>
        /// Only LoadData, StartTask and TakeProgress are handled; any other opType, including
        /// LoadDataDetail, returns an empty string. An empty attribute table throws on Rows[0].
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
            }
            return result;
        }


        /// <summary>
        /// Looks up the task row by user code and report name. When Curr is 100, the job named
        /// CorpID_UserCode_reportname is closed with a 120-second timeout; otherwise nothing
        /// changes. The rows are returned either way.
        /// </summary>
        private string TakeProgress()
        {
            var taskInfo = new Tb_Task()
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "收款报表_按费用科目",
            };
            var dbHelper = new DbHelperSQLP(Bp.LoginSQLRpConnStr);
            var sql = "SELECT  * FROM Tb_Task WHERE UserCode='" + SqlText(taskInfo.UserCode) + "' AND TaskName='" + SqlText(taskInfo.TaskName) + "'";
            DataTable dt = dbHelper.Query(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection cn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        var jobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_收款报表_按费用科目";
                        var dynamicParsJob = new DynamicParameters();
                        dynamicParsJob.Add("@UserCode", Bp.LoginUserCode);
                        dynamicParsJob.Add("@JobName", jobName);
                        cn.Execute("Proc_Job_End", dynamicParsJob, null, 120, CommandType.StoredProcedure);
                    }
                }
            }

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

            string sql = "  and UserCode ='" + SqlText(Convert.ToString(Bp.LoginUserCode)) + "' ";
            // HiIsAll of "0" keeps every row whose CorpCostid is at or above '-1' as the database
            // compares it. A missing column or any other value keeps only the '-1' rows.
            if (HiIsAll == "0")
            {
                sql = sql +  " and CorpCostid >= '-1' " ;
            }
            else
            {
                sql = sql + " and CorpCostid = '-1' ";
            }

            var dataSet = new DataSet();
            // The same filter fragment is also written to the shared Bp object, outside this
            // method's returned result.
            Bp.LoginExcelSQL = sql;
            // Rows are sorted by organcode, CommName, CorpCostID from
            // view_HSPR_CommNameAsc_Filter, keyed by iid. page and rows must be present and
            // numeric, or Convert throws.
            dataSet = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, sql, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()),
                " organcode,CommName,CorpCostID ", 0, "view_HSPR_CommNameAsc_Filter", "iid");

            // The grid total comes from TotalSize in the second result table.
            string jsonString = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(dataSet.Tables[1].Rows[0]["TotalSize"].ToString()), dataSet.Tables[0]);
            return jsonString;
        }

        /// <summary>
        /// A new task row starts at Curr 0 of Amount 100. An existing row is reloaded by Id and has
        /// Curr, IsComplete and MessageInfo reset before ExecuteStat queues the job. Returns "true"
        /// in both branches unless an exception is thrown.
        /// </summary>
        private string StartTask(DataRow row)
        {
            var taskInfo = new Tb_Task()
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "收款报表_按费用科目",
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

            // Queued only after the reset, so a poll sees Curr 0 rather than the previous run's
            // completed value.
            ExecuteStat(row);

            return result;
        }

        /// <summary>
        /// Doubles single quotes for use inside '...' SQL literals, e.g. ab'c becomes ab''c; null
        /// passes through unchanged.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Dates are passed exactly as received, with no suffix or month-end conversion.
        /// DueBeginDate, DueEndDate, ChargeBeginDate and ChargeEndDate are required columns, since
        /// a missing one makes the row indexer throw ArgumentException. The other optional columns
        /// default to empty strings.
        /// </summary>
        private void ExecuteStat(DataRow row)
        {
            // Commas at either end are trimmed; without a CommIDs column, the logged-in community
            // is used.
            string CommIDs = row.Table.Columns.Contains("CommIDs") ? row["CommIDs"].ToString().Trim(',') : Bp.LoginCommID;
            string DueBeginDate = row["DueBeginDate"].ToString();
            string DueEndDate = row["DueEndDate"].ToString();
            string ChargeBeginDate = row["ChargeBeginDate"].ToString();
            string ChargeEndDate = row["ChargeEndDate"].ToString();
            string CorpCostIDs = row.Table.Columns.Contains("CorpCostIDs") ? row["CorpCostIDs"].ToString() : string.Empty;
            string RoomStates = row.Table.Columns.Contains("RoomStates") ? row["RoomStates"].ToString() : string.Empty;
            string ChargeMode = row.Table.Columns.Contains("ChargeMode") ? row["ChargeMode"].ToString() : string.Empty;
            string FlagKeyAll = row.Table.Columns.Contains("FlagKeyAll") ? row["FlagKeyAll"].ToString() : string.Empty;
            string ModeType = row.Table.Columns.Contains("ModeType") ? row["ModeType"].ToString() : string.Empty;

            using (IDbConnection cn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                // The due dates feed @FeesStartDate and @FeesEndDate, and the charge dates feed
                // @ChargeStartDate and @ChargeEndDate. Every value is escaped with SqlText because
                // the statement is passed as one string.
                var sqlExecute = @"
                    EXEC dbo.Proc_HSPR_ChargeAmont_Period_Static @CommIds = N'" + SqlText(CommIDs) + @"' 
                       ,@ChargeModes = N'" + SqlText(ChargeMode) + @"'
                       ,@FeesStartDate = N'" + SqlText(DueBeginDate) + @"'
                       ,@FeesEndDate = N'" + SqlText(DueEndDate) + @"'
                       ,@ChargeStartDate = N'" + SqlText(ChargeBeginDate) + @"'
                       ,@ChargeEndDate = N'" + SqlText(ChargeEndDate) + @"'
                       ,@CorpCostIDs =  N'" + SqlText(CorpCostIDs) + @"'
                       ,@SearchUserCode = N'" + SqlText(Convert.ToString(Bp.LoginUserCode)) + @"'
                       ,@RoomStates = N' " + SqlText(RoomStates) + @" '                       
                       ,@FlagKeyAll = '" + SqlText(FlagKeyAll) + @"' 
                       ,@ModeType = '" + SqlText(ModeType) + "' ";

                var dynamicPars = new DynamicParameters();
                dynamicPars.Add("@UserCode", Bp.LoginUserCode);
                dynamicPars.Add("@ReportName", "收款报表_按费用科目");
                dynamicPars.Add("@ExecuteSQL", sqlExecute);

                // Queued with a 120-second command timeout under the user code and fixed report
                // name that StartTask and TakeProgress also use.
                cn.Execute("Proc_Job_Begin", dynamicPars, null, 120, CommandType.StoredProcedure);
            }
        }
    }
}
