/*
 * Runs a per-user prepayment statistics report as a tracked job and serves its results. StartTask
 * creates or resets the user's Tb_Task row. ExecuteStat then builds an EXEC of
 * Proc_Corp_ChargePrec from the request row and passes it to Proc_Job_Begin. TakeProgress returns
 * that task row and calls Proc_Job_End once Curr is 100. LoadData pages the summary view for the
 * login user, and LoadDataDetail pages detail rows narrowed by building, room or customer and by
 * cost. One fixed task name links the task row, the report name and the job name.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using Dapper;
using DapperExtensions;
using ELBELIA.DBUtility;
using ELBELIA.Common;
using ELBELIA.Model;
using ELBELIA.Model.Task;
using Newtonsoft.Json;
using System.Data.Common;
namespace Libraries
{
    /// <summary>
    /// 预存统计表
    /// </summary>
    public class FeesReportNew3 : PubInfo
    {
        /// <summary>
        /// Dispatches on opType using only the first row of attribute, so attribute must hold at
        /// least one row. An opType that is not listed returns an empty string.
        /// </summary>
        public override string Operate(string opType, System.Data.DataTable attribute)
        {
            string json = string.Empty;
            DataRow row = attribute.Rows[0];

            switch (opType)
            {
                case "LoadData":
                    json = LoadData(row);
                    break;
                case "LoadDataDetail":
                    json = LoadDataDetail(row);
                    break;
                case "StartTask":
                    json = StartTask(row);
                    break;
                case "TakeProgress":
                    json = TakeProgress();
                    break;
            }
            return json;
        }

        /// <summary>
        /// Quote-doubling for values spliced into SQL literals: a'b becomes a''b, and null stays
        /// null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 2 取进度条
        /// 注意点： 这里可能返回为否怕 为空，没有返回值
        /// </summary>
        /// <returns></returns>
        private string TakeProgress()
        {
            Tb_Task model = new Tb_Task
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "预存统计表_新"
            };

            DbHelperSQLP helper = new DbHelperSQLP(Bp.LoginSQLRpConnStr);

            // Looks up the task row by user code and the same fixed task name that StartTask
            // writes.
            string strSql = "SELECT  * FROM Tb_Task WHERE UserCode='" + SqlText(model.UserCode.ToString()) + "' AND TaskName='" + SqlText(model.TaskName.ToString()) + "'";
            DataTable dt = helper.Query(strSql).Tables[0];

            if (dt.Rows.Count > 0)
            {
                // Curr is compared with 100, the Amount set by StartTask, so only a finished task
                // triggers the end call. An unfinished or missing row just has its state returned.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        // The job name is the corp ID, user code and task name joined by
                        // underscores.
                        string jobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_预存统计表_新";
                        var p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", jobName);

                        conn.Execute("Proc_Job_End", p, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            // When no task exists yet, the empty table is still serialised and returned.
            string json = JSONHelper.FromDataTable(dt);

            return json;
        }

        private string LoadData(DataRow row)
        {
            int pageCount, recordCount;


            string strSearchType = "";
            // HiIsAll is optional. When it is absent, the search type stays empty and no extra
            // filter is added.
            if (row.Table.Columns.Contains("HiIsAll"))
            {
                strSearchType = row["HiIsAll"].ToString();
            }

            string strFilter = " and OptUserCode ='" + SqlText(Bp.LoginUserCode) + "' "; //默认查询条件

            // With HiIsAll equal to "1", only rows whose CorpCostid is the literal '999999' are
            // listed. Any other value lists every cost row for the user.
            if (strSearchType == "1")
            {
                strFilter += " and CorpCostid = '999999' ";
            }
            // The filter is saved on Bp before the query runs, so it is still there after this
            // call returns.
            Bp.LoginExcelSQL = strFilter;
            DataSet ds = new DataSet();


            // The view is sorted by organcode and then CommName, with statid as the key column.
            ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, strFilter,
                                   Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()),
                                   "organcode, CommName", 0, "View_Tb_Stat_CorpChargePrec", "statid"
            );

            // The grid total is read from TotalSize in the first row of the second result table,
            // so GetList must return at least two tables here. The first table supplies the rows
            // for the page.
            string jsonObj = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), ds.Tables[0]);

            return jsonObj;
        }

        
        private string LoadDataDetail(DataRow row)
        {
            int pageCount, recordCount;
            DataSet ds = new DataSet();

            string strStatusMode = "";
            string strCompanyID = "";
            string strCorpCostID = "";
            string strDetailType = "";

            // Each hidden field is optional and defaults to an empty string before conversion.
            if (row.Table.Columns.Contains("hiStatisMome"))
            {
                strStatusMode = row["hiStatisMome"].ToString();
            }
            if (row.Table.Columns.Contains("hiCompanyID"))
            {
                strCompanyID = row["hiCompanyID"].ToString();
            }
            if (row.Table.Columns.Contains("hiCorpCostID"))
            {
                strCorpCostID = row["hiCorpCostID"].ToString();
            }
            if (row.Table.Columns.Contains("hiDetailType"))
            {
                strDetailType = row["hiDetailType"].ToString();
            }

            // hiStatisMome selects which column hiCompanyID filters: 1 uses BuildSNum, 2 uses
            // RoomID and 3 uses CustID. Any other value leaves the ID out of the filter.
            int StatusMode = AppGlobal.StrToInt(strStatusMode);

            // 获取当前ID
            long lngCompanyID = AppGlobal.StrToLong(strCompanyID);
            long lngCostID = AppGlobal.StrToLong(strCorpCostID);

            // Detail rows are scoped by SearchUserCode, not by the OptUserCode column that
            // LoadData uses.
            string strFilter = " and SearchUserCode ='" + SqlText(Bp.LoginUserCode) + "' "; //默认查询条件

            if (StatusMode == 1)
            {//楼栋
                // IDs are added as bare numbers because they are longs, and only when they are
                // above 0. For example, hiStatisMome "2" with hiCompanyID "305" adds " and RoomID
                // = 305 ".
                if (lngCompanyID > 0)
                {
                    strFilter += " and BuildSNum = " + lngCompanyID.ToString() + " ";
                }
            }

            if (StatusMode == 2)
            {//房间
                if (lngCompanyID > 0)
                {
                    strFilter += " and RoomID = " + lngCompanyID.ToString() + " ";
                }
            }

            if (StatusMode == 3)
            {//客户
                if (lngCompanyID > 0)
                {
                    strFilter += " and CustID = " + lngCompanyID.ToString() + " ";
                }
            }

            // A cost ID above 0 narrows the rows further; 0 or below keeps all costs.
            if (lngCostID > 0)
            {
                strFilter += " and CostID = " + lngCostID.ToString() + " ";
            }

            // This clause is always appended, so a missing hiDetailType filters on DetailType = ''
            // instead of being left out.
            strFilter += " and DetailType = '" + SqlText(strDetailType.ToString()) + "' ";

            // The detail table is sorted and keyed by IID.
            ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, strFilter,
                                  Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()),
                                  "IID", 0, "Tb_HSPR_FeesCorpChargeRateDetail", "IID"
                                  );

            string json = JSONHelper.ToEasyUiGrid(ds);

            return json;
        }






        /// <summary>
        /// 1 开始任务 
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string StartTask(System.Data.DataRow row)
        {
            Tb_Task model = new Tb_Task
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "预存统计表_新",
                MessageInfo = "初始化报表",
                SqlEx = "",
                Amount = 100,
                Curr = 0
            };

            IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr);
            string json = "true";

            DbHelperSQLP helper = new DbHelperSQLP(Bp.LoginSQLRpConnStr);

            string strSql = "SELECT  * FROM Tb_Task WHERE UserCode='" + SqlText(model.UserCode.ToString()) + "' AND TaskName='" + SqlText(model.TaskName.ToString()) + "'";
            DataTable dt = helper.Query(strSql).Tables[0];

            // With no existing row, the new task is inserted with Curr 0 of an Amount of 100.
            // Otherwise the existing row is reset.
            if (!(dt.Rows.Count > 0))
            {
                conn.Insert(model);
                json = "true";
            }
            else
            {
                string StrCheckTaskStatus = @"SELECT * FROM [Tb_Task] A WHERE Id=@Id";

                // Reloading the stored row lets Update keep its Id and other columns while only
                // the progress fields return to their starting values.
                Tb_Task tempmodel = conn.Query<Tb_Task>(StrCheckTaskStatus, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                tempmodel.Curr = 0;
                tempmodel.IsComplete = 0;
                tempmodel.MessageInfo = "初始化报表";
                conn.Update(tempmodel);
            }

            
            // The reset precedes the job, so a poll cannot read a stale 100 from the previous run
            // and call Proc_Job_End for this run.
            ExecuteStat(row);
            return json;
        }


        private void ExecuteStat(DataRow row)
        {
            // Leading and trailing commas are trimmed, e.g. ",5,8," becomes "5,8". Without a
            // CommIDs column, the login community ID is used.
            string strCommIDs = row.Table.Columns.Contains("CommIDs") ? row["CommIDs"].ToString().Trim(',') : Bp.LoginCommID;

            // Defaults to one month before now. A CutYearMonth column replaces this with day 1 of
            // that month, since "-1" is appended to a year-month value before parsing.
            DateTime dtCur = System.DateTime.Now.AddMonths(-1);
            string CutYearMonth = row.Table.Columns.Contains("CutYearMonth") ? row["CutYearMonth"].ToString() : string.Empty;
            if (row.Table.Columns.Contains("CutYearMonth"))
                dtCur = AppGlobal.StrToDate(CutYearMonth + "-1");

            // Both charge dates are converted by StrDateToDateHMS when their columns exist;
            // otherwise they are empty strings.
            string strChargeBeginDate = row.Table.Columns.Contains("ChargeBeginDate") ? AppGlobal.StrDateToDateHMS(row["ChargeBeginDate"].ToString()) : string.Empty;
            string strChargeEndDate = row.Table.Columns.Contains("ChargeEndDate") ? AppGlobal.StrDateToDateHMS(row["ChargeEndDate"].ToString()) : string.Empty;
            string strFeesCorpIDs = row.Table.Columns.Contains("CorpCostIDs") ? row["CorpCostIDs"].ToString() : string.Empty;
            string strRegionSNum = row.Table.Columns.Contains("RegionSNums") ? row["RegionSNums"].ToString() : string.Empty;
            string strBuildSNum = row.Table.Columns.Contains("BuildSNums") ? row["BuildSNums"].ToString() : string.Empty;
            string strCarparkID = row.Table.Columns.Contains("CarparkIDs") ? row["CarparkIDs"].ToString() : string.Empty;
            string strRoomStates = row.Table.Columns.Contains("RoomStates") ? row["RoomStates"].ToString() : string.Empty;
            int IsFreeze = row.Table.Columns.Contains("IsFreeze") ? AppGlobal.StrToInt(row["IsFreeze"].ToString()) : 0;
            string CustTypeID = row.Table.Columns.Contains("CustTypeID") ? row["CustTypeID"].ToString() : string.Empty;
            string ChargeMode = row.Table.Columns.Contains("ChargeMode") ? row["ChargeMode"].ToString() : string.Empty;

            int ListType = row.Table.Columns.Contains("ListType") ? AppGlobal.StrToInt(row["ListType"].ToString()) : 0;
            int IsPrec = row.Table.Columns.Contains("hiIsPrec") ? AppGlobal.StrToInt(row["hiIsPrec"].ToString()) : 0;
            int IsRefund = row.Table.Columns.Contains("hiIsRefund") ? AppGlobal.StrToInt(row["hiIsRefund"].ToString()) : 0;

            int StatisMome = row.Table.Columns.Contains("StatisMome") ? AppGlobal.StrToInt(row["StatisMome"].ToString()) : -1;

            DateTime dtYearBegin = AppGlobal.CheckDate(dtCur.Year, 1, 1);
            DateTime dtYearEnd = AppGlobal.CheckDate(dtCur.Year, dtCur.Month, 31);
            String strCalDueMonthStart = dtYearBegin.ToString("yyyy-MM-dd");
            String strCalDueMonthEnd = dtYearEnd.ToString("yyyy-MM-dd");

            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {

                var p = new DynamicParameters();

                // The procedure receives the community IDs, ListType as @IsHigh, the charge range,
                // the user code, CorpCostIDs, the organ code and the project-level flag. ListType
                // and the flag are ints written unquoted; the strings are quote-doubled inside
                // quotes.
                string strSQL = string.Format(@"
                    EXEC dbo.Proc_Corp_ChargePrec @CommIds = N'{0}'
                       ,@IsHigh = {1} 
                       ,@ChargeStartDate = N'{2}'
                       ,@ChargeEndDate = N'{3}'
                       ,@OptUserCode = N'{4}'
                       ,@CorpCostIDs =  N'{5}'                       
                       ,@OrganCode = '{6}'  
                       ,@IsProjLevel = {7} ",
                       SqlText(strCommIDs), ListType,
                       SqlText(strChargeBeginDate), SqlText(strChargeEndDate),
                       SqlText(Bp.LoginUserCode), SqlText(strFeesCorpIDs),
                       SqlText(Bp.LoginOrganCode), AppGlobal.StrToInt(Bp.LoginCommID) > 0 ? 1 : 0);

                // The EXEC text goes to Proc_Job_Begin with the user code and the report name,
                // under a 120-second timeout, rather than being run on this connection.
                var dyParams = new DynamicParameters();
                dyParams.Add("@UserCode", Bp.LoginUserCode);
                dyParams.Add("@ReportName", "预存统计表_新");
                dyParams.Add("@ExecuteSQL", strSQL);

                conn.Execute("Proc_Job_Begin", dyParams, null, 120, CommandType.StoredProcedure);
            }
        }
    }
}
