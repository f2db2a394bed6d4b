/*
 * Runs a statistics report as a per-user background job and shows its results in two paged grids.
 * StartTask creates or resets the user's Tb_Task row and queues an EXEC of
 * Proc_DueAmountReport_New_Theory through Proc_Job_Begin. TakeProgress returns the task row and
 * calls Proc_Job_End when Curr reaches 100. LoadData pages Tb_Stat_CorptTheoryDueReport and
 * LoadDataDetail pages Tb_Stat_CorpDueReport_diff, both filtered to OptUserCode equal to the login
 * user. The task row is keyed by login user code plus the fixed task name, and every step connects
 * through Bp.LoginSQLRpConnStr.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Dapper;
using DapperExtensions;
using System.Web;
using ELBELIA.Model.Task;
using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// 理论应收统计表
    /// </summary>
    /// <remarks>
    /// 功能描述：理论应收统计表
    /// </remarks>
    public class FeesReportNew1_1 : PubInfo
    {
        /// <summary>
        /// Handlers receive only the first row of attribute; an empty table throws at Rows[0]
        /// before dispatch, and an unknown opType yields an empty string.
        /// </summary>
        public override string Operate(string opType, DataTable attribute)
        {
            string jsontext = string.Empty;
            DataRow row = attribute.Rows[0];

            switch (opType)
            {
                case "LoadData":
                    jsontext = LoadData(row);
                    break;
                case "StartTask":
                    jsontext = StartTask(row);
                    break;
                case "TakeProgress":
                    jsontext = TakeProgress();
                    break;
                case "LoadDataDetail":
                    jsontext = LoadDataDetail(row);
                    break;
                default: break;
            }
            return jsontext;
        }

        /// <summary>
        /// 执行进度查询
        /// </summary>
        private string TakeProgress()
        {
            Tb_Task task = new Tb_Task()
            {
                Id = System.Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "理论应收统计表"
            };

            // The lookup key is the login user code plus the fixed task name, matching what
            // StartTask inserts.
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + task.UserCode.ToString() + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                // 100 equals the Amount set by StartTask, so the job is ended only after progress
                // completes; if several rows match, only the first is checked.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection connPRTDB = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        //结束统计任务
                        var string_UserCode = Bp.LoginUserCode;
                        // Job name joins corp ID, user code and task name with underscores, e.g.
                        // corp 7 and user u01 give 7_u01_ followed by the task name.
                        var string_JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_理论应收统计表";
                        var param = new DynamicParameters();
                        param.Add("@UserCode", string_UserCode);
                        param.Add("@JobName", string_JobName);
                        connPRTDB.Execute("Proc_Job_End", param, commandType: CommandType.StoredProcedure, commandTimeout: 120);
                    }
                }
            }
            // The queried table is returned as JSON either way; it is empty when no task exists,
            // and no job is ended in that case.
            var jsonStr = JSONHelper.FromDataTable(dt);
            return jsonStr;
        }



        /// <summary>
        /// 绑定列表数据
        /// </summary>
        /// <param name="row">传入条件Row</param>
        private string LoadData(DataRow row)
        {
            int pageCount;
            int recordCount;
            string HiIsAll = "";
            if (row.Table.Columns.Contains("HiIsAll"))
            {
                HiIsAll = row["HiIsAll"].ToString();
            }

            // Shows only rows stored for the current user.
            String sqlwhere = " and OptUserCode ='" + Bp.LoginUserCode + "' ";
            DataSet ds = new DataSet();
            ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, sqlwhere,
            Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "organcode,CommName,CorpCostid", 0, "Tb_Stat_CorptTheoryDueReport", "SerialNum");
            // The total comes from the TotalSize column in the first row of the second result
            // table, and the page rows from the first table, so GetList must return at least two
            // tables or Tables[1] throws.
            string json = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), ds.Tables[0]);
            return json;
        }


        /// <summary>
        /// 绑定列表数据_明细
        /// </summary>
        /// <param name="row">传入条件Row</param>
        private string LoadDataDetail(DataRow row)
        {
            int pageCount;
            int recordCount;
            DataSet ds = new DataSet();
            String statisMome = "";
            String CompanyID = "";
            String CorpCostID = "";
            String DetailType = "";

            if (row.Table.Columns.Contains("hiStatisMome")) { statisMome = row["hiStatisMome"].ToString(); }
            if (row.Table.Columns.Contains("hiCompanyID")) { CompanyID = row["hiCompanyID"].ToString(); }
            if (row.Table.Columns.Contains("hiCorpCostID")) { CorpCostID = row["hiCorpCostID"].ToString(); }
            if (row.Table.Columns.Contains("hiDetailType")) { DetailType = row["hiDetailType"].ToString(); }

            int IntstatisMome = AppGlobal.StrToInt(statisMome);
            long LngCompanyID = AppGlobal.StrToLong(CompanyID);
            long LngCorpCostID = AppGlobal.StrToLong(CorpCostID);

            // isnull turns a NULL 差异金额 into 0, so only the current user's rows with a nonzero 差异金额
            // are listed.
            String sqlwhere = "  and OptUserCode ='" + Bp.LoginUserCode + "' and isnull(差异金额,0)<>0   ";

            ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, sqlwhere,
            Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "IID", 0, "Tb_Stat_CorpDueReport_diff", "roomid");
            // Unlike LoadData, the whole DataSet is handed to ToEasyUiGrid rather than a separate
            // total and table.
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// 启动任务
        /// </summary>
        /// <param name="row">传入条件Row</param>
        private string StartTask(DataRow row)
        {
            Tb_Task task = new Tb_Task()
            {
                Id = System.Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "理论应收统计表",
                MessageInfo = "初始化报表",
                SqlEx = "",
                Amount = 100,
                Curr = 0
            };

            IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr);
            // Both branches leave this at "true", so the caller receives "true" whether the task
            // was created or reset.
            string IsFirst = "true";//给前端判断是否是开始执行按钮

            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + task.UserCode.ToString() + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count <= 0)
            {
                conn.Insert(task);
                IsFirst = "true";
            }
            else
            {
                var sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id ";
                // SingleOrDefault returns null if the row vanished after the first query, and the
                // next line would then throw NullReferenceException.
                Tb_Task ent = conn.Query<Tb_Task>(sql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                // Resets progress, completion and message so TakeProgress does not read the
                // previous run's Curr of 100 and end the new job; StartDate keeps its earlier
                // value.
                ent.Curr = 0;
                ent.IsComplete = 0;
                ent.MessageInfo = "初始化报表";
                conn.Update(ent);
            }
            // Queued only after the task row is ready; an exception here reaches the caller with
            // the row already reset.
            ExecuteStat(row);
            return IsFirst;
        }

        /// <summary>
        /// 执行报表统计
        /// </summary>
        /// <param name="row"></param>
        private void ExecuteStat(DataRow row)
        {
            // CommIDs loses its outer commas and has its quotes doubled, e.g. ",12,15," becomes
            // "12,15"; when that column is absent the login CommID is used.
            string commId = row.Table.Columns.Contains("CommIDs") ? row["CommIDs"].ToString().Trim(',').Replace("'", "''") : Bp.LoginCommID;
            // ChargeEndDate and ChargeBeginDate are read without a column check, so a request
            // lacking either throws ArgumentException; each is treated as year-month text to which
            // -01 is appended.
            DateTime chargeEndDate = AppGlobal.StrToDate(row["ChargeEndDate"].ToString()+"-01");
            string chargeBeginDate = row["ChargeBeginDate"].ToString() + "-01";

            // The first day of the following month minus one second is 23:59:59 on the last day of
            // the end month, so dueDate is that day: a 30-day month yields day 30, and February of
            // a leap year yields day 29.
            DateTime dtTime = chargeEndDate.AddMonths(1);
            dtTime = dtTime.AddSeconds(-1); //减一秒..23：59：59
            string dueDate = dtTime.ToString("yyyy-MM-dd");
            string beginDate = row.Table.Columns.Contains("ChargeBeginDate") ? AppGlobal.StrDateToDateHMS(row["ChargeBeginDate"].ToString()) : string.Empty;
            string endDate = row.Table.Columns.Contains("ChargeEndDate") ? AppGlobal.StrDateToDateHMS(row["ChargeEndDate"].ToString()) : string.Empty;
            string corpUseIds = row.Table.Columns.Contains("CorpCostIDs") ? row["CorpCostIDs"].ToString() : string.Empty;
            string regionSNums = row.Table.Columns.Contains("RegionSNums") ? row["RegionSNums"].ToString() : string.Empty;
            string buildSNums = row.Table.Columns.Contains("BuildSNums") ? row["BuildSNums"].ToString() : string.Empty;
            string carparkIds = row.Table.Columns.Contains("CarparkIDs") ? row["CarparkIDs"].ToString() : string.Empty;
            string roomStates = row.Table.Columns.Contains("RoomStates") ? row["RoomStates"].ToString() : string.Empty;
            int isFreeze = row.Table.Columns.Contains("IsFreeze") ? AppGlobal.StrToInt(row["IsFreeze"].ToString()) : 0;
            string custTypeId = row.Table.Columns.Contains("CustTypeID") ? row["CustTypeID"].ToString() : string.Empty;
            string chargeMode = row.Table.Columns.Contains("ChargeMode") ? row["ChargeMode"].ToString() : string.Empty;
            int listType = row.Table.Columns.Contains("ListType") ? AppGlobal.StrToInt(row["ListType"].ToString()) : 0;

            int hiIsPrec = row.Table.Columns.Contains("hiIsPrec") ? AppGlobal.StrToInt(row["hiIsPrec"].ToString()) : 0;
            int hiIsRefund = row.Table.Columns.Contains("hiIsRefund") ? AppGlobal.StrToInt(row["hiIsRefund"].ToString()) : 0;
            
            // A missing StatisMome defaults to -1, while the other integer flags default to 0.
            int statisMome = row.Table.Columns.Contains("StatisMome") ? AppGlobal.StrToInt(row["StatisMome"].ToString()) : -1;

            

            //条件

            string sqlwhere = string.Empty;

            string sqlwhere3 = "";
            // Trim(',') makes a value made only of commas count as empty.
            if (!string.IsNullOrWhiteSpace(corpUseIds.Trim(',')))
                sqlwhere3 = corpUseIds;


            // Each IN clause is added only for a non-empty list, e.g. regionSNums "3,4" adds AND
            // RegionSNum IN (3,4); the list text is inserted as given.
            if (!string.IsNullOrWhiteSpace(regionSNums.Trim(',')))
                sqlwhere = sqlwhere + " AND RegionSNum IN (" + regionSNums + ") ";
            if (!string.IsNullOrWhiteSpace(buildSNums.Trim(',')))
                sqlwhere = sqlwhere + " AND BuildSNum IN (" + buildSNums + ") ";
            if (!string.IsNullOrWhiteSpace(carparkIds.Trim(',')))
                sqlwhere = sqlwhere + " AND CarparkID IN (" + carparkIds + ") ";
            if (!string.IsNullOrWhiteSpace(roomStates.Trim(',')))
                sqlwhere = sqlwhere + " AND RoomState IN (" + roomStates + ") ";

            using (IDbConnection connPRTDB = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                //批量执行

                var string_SQL = @"
                    EXEC dbo.Proc_DueAmountReport_New_Theory @CommIds = N'" + commId + @"'  
                       ,@OptUserCode = N'" + Bp.LoginUserCode + @"'
                       ,@CorpCostIDs =  N'" + corpUseIds.Replace("'", "''") + @"'                          
                       ,@OrganCode = '" + Bp.LoginOrganCode + @"'  ";
                var param = new DynamicParameters();
                param = new DynamicParameters();
                param.Add("@UserCode", Bp.LoginUserCode);
                param.Add("@ReportName", "理论应收统计表");
                param.Add("@ExecuteSQL", string_SQL);
                // The 120-second timeout applies to the Proc_Job_Begin call itself.
                connPRTDB.Execute("Proc_Job_Begin", param, commandType: CommandType.StoredProcedure, commandTimeout: 120);
            }


        }
    }
}
