/*
 * Serves a per-user charge sprint report, calculated as a tracked job and then read in pages.
 * StartTask resets or creates the user's Tb_Task row and then has ExecuteStat pass an EXEC of
 * Proc_Report_Sprint_Costname, built from the request row, to Proc_Job_Begin. TakeProgress returns
 * the task row and calls Proc_Job_End when Curr reaches 100. LoadData pages the summary table
 * Tb_Report_Sprint_Costname for the login user. LoadDataDetail pages detail rows filtered by
 * building, room or customer, by cost and by detail type. The task row, report name and job name
 * share one fixed task name.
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
    /// 收费冲刺跟踪表
    /// </summary>
    public class FeesReportNew4 : PubInfo
    {
        /// <summary>
        /// Only attribute.Rows[0] is read; unrecognised operations return an empty string.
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
        /// Doubles single quotes for use inside a SQL literal, e.g. it's becomes it''s; null passes
        /// through as null.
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
                TaskName = "收费冲刺报表"
            };


            DbHelperSQLP helper = new DbHelperSQLP(Bp.LoginSQLRpConnStr);

            // The task name in this lookup must match the one StartTask inserts, or the poll never
            // finds the row.
            string strSql = "SELECT  * FROM Tb_Task WHERE UserCode='" + SqlText(model.UserCode.ToString()) + "' AND TaskName='" + SqlText(model.TaskName.ToString()) + "'";
            DataTable dt = helper.Query(strSql).Tables[0];

            if (dt.Rows.Count > 0)
            {
                // Only the first matched row counts. A Curr of 100 equals the Amount given at
                // creation, which is the point where the job is ended.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        // The job name combines corp ID, user code and task name with underscores.
                        string jobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_收费冲刺报表";
                        var p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", jobName);

                        conn.Execute("Proc_Job_End", p, null, 120, CommandType.StoredProcedure);
                    }
                }
            }

            // The task row is returned as JSON in every case, including an empty table before any
            // run.
            string json = JSONHelper.FromDataTable(dt);

            return json;
        }

        private string LoadData(DataRow row)
        {
            int pageCount, recordCount;

            string strSearchType = "";
            // HiIsAll is optional; when it is missing, the search type stays empty.
            if (row.Table.Columns.Contains("HiIsAll"))
            {
                strSearchType = row["HiIsAll"].ToString();
            }

            string strFilter = " and OptUserCode ='" + SqlText(Bp.LoginUserCode) + "' "; //默认查询条件

            // The value "1" restricts the list to rows whose corpcostid is the literal '999999'.
            if (strSearchType == "1")
            {
                strFilter += " and CorpCostid = '999999' ";
            }

            // The filter is kept on Bp after this call returns, and it is stored before the query
            // runs.
            Bp.LoginExcelSQL = strFilter;
            DataSet ds = new DataSet();

            // Sorted by organcode ascending, then commid descending, then corpcostid, with statid
            // as the key.
            ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, strFilter,
                                   Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()),
                                   "organcode asc, commid desc ,corpcostid ", 0, "Tb_Report_Sprint_Costname", "statid"
                                   );

            // The grid total comes from the TotalSize column in the first row of the second result
            // table, so that table must be present with at least one row.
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

            // Missing hidden fields leave their strings empty before they are converted to
            // numbers.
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

            // The mode decides which column the company ID filters: 1 means BuildSNum, 2 RoomID, 3
            // CustID. Other modes ignore the ID.
            int StatusMode = AppGlobal.StrToInt(strStatusMode);

            // 获取当前ID
            long lngCompanyID = AppGlobal.StrToLong(strCompanyID);
            long lngCostID = AppGlobal.StrToLong(strCorpCostID);

            // The detail table is scoped by SearchUserCode.
            string strFilter = " and SearchUserCode ='" + SqlText(Bp.LoginUserCode) + "' "; //默认查询条件

            if (StatusMode == 1)
            {//楼栋
                // Only positive IDs are applied, as unquoted numbers. For example, mode "1" with
                // hiCompanyID "42" adds " and BuildSNum = 42 ".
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

            // A positive cost ID adds a CostID condition; otherwise costs are not filtered.
            if (lngCostID > 0)
            {
                strFilter += " and CostID = " + lngCostID.ToString() + " ";
            }

            // Always added, so an absent hiDetailType matches only rows whose DetailType is an
            // empty string.
            strFilter += " and DetailType = '" + SqlText(strDetailType.ToString()) + "' ";

            // Rows are ordered and keyed by IID.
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
                TaskName = "收费冲刺报表",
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

            // The new task row starts at Curr 0 of an Amount of 100 when none exists for this user
            // and task name.
            if (!(dt.Rows.Count > 0))
            {
                conn.Insert(model);
                json = "true";
            }
            else
            {
                string StrCheckTaskStatus = @"SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // The existing row is fetched by Id and saved back with Curr, IsComplete and the
                // message reset, keeping all other columns.
                Tb_Task tempmodel = conn.Query<Tb_Task>(StrCheckTaskStatus, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                tempmodel.Curr = 0;
                tempmodel.IsComplete = 0;
                tempmodel.MessageInfo = "初始化报表";
                conn.Update(tempmodel);
            }

            // Runs after the reset, so a poll cannot see a leftover Curr of 100 and call
            // Proc_Job_End before the new job has progressed.
            ExecuteStat(row);
            return json;
        }


        private void ExecuteStat(DataRow row)
        {
            // Surrounding commas are trimmed, e.g. ",3,9," becomes "3,9". The login community ID
            // is the fallback when CommIDs is absent.
            string strCommIDs = row.Table.Columns.Contains("CommIDs") ? row["CommIDs"].ToString().Trim(',') : Bp.LoginCommID;

            DateTime dtCur = System.DateTime.Now.AddMonths(-1);
            string CutYearMonth = row.Table.Columns.Contains("CutYearMonth") ? row["CutYearMonth"].ToString() : string.Empty;
            if (row.Table.Columns.Contains("CutYearMonth"))
                dtCur = AppGlobal.StrToDate(CutYearMonth + "-1");

            // The due range and the charge range are each read from optional columns through
            // StrDateToDateHMS; a missing column gives an empty string.
            string strFeesDueStartDate = row.Table.Columns.Contains("DueBeginDate") ? AppGlobal.StrDateToDateHMS(row["DueBeginDate"].ToString()) : string.Empty;
            string strFeesDueEndDate = row.Table.Columns.Contains("DueEndDate") ? AppGlobal.StrDateToDateHMS(row["DueEndDate"].ToString()) : string.Empty;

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

            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {

                var p = new DynamicParameters();

                // Strings are quote-doubled and placed in quoted literals. IsRefund comes from
                // hiIsRefund, defaults to 0, and is written inside quotes although it is an int.
                string strSQL = string.Format(@"
                    EXEC dbo.Proc_Report_Sprint_Costname @CommIds = N'{0}' 
                       ,@FeesDueStartDate = N'{1}'
                       ,@FeesDueEndDate = N'{2}'
                       ,@ChargeStartDate = N'{3}'
                       ,@ChargeEndDate = N'{4}' 
                       ,@CorpCostIDs =  N'{5}'   
                       ,@OptUserCode =  N'{6}'   
                       ,@IsRefund =  N'{7}'                     
                       ,@OrganCode = '{8}'   ",
                     SqlText(strCommIDs), SqlText(strFeesDueStartDate), SqlText(strFeesDueEndDate),
                     SqlText(strChargeBeginDate), SqlText(strChargeEndDate), SqlText(strFeesCorpIDs),
                     SqlText(Bp.LoginUserCode), IsRefund,
                     SqlText(Bp.LoginOrganCode));

                // Proc_Job_Begin receives the EXEC text as @ExecuteSQL, along with the user code
                // and the report name, with a 120-second command timeout.
                var dyParams = new DynamicParameters();
                dyParams.Add("@UserCode", Bp.LoginUserCode);
                dyParams.Add("@ReportName", "收费冲刺报表");
                dyParams.Add("@ExecuteSQL", strSQL);

                conn.Execute("Proc_Job_Begin", dyParams, null, 120, CommandType.StoredProcedure);
            }
        }

    }
}
