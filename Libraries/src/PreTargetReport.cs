/*
 * Pages the current user's rows from PMS_Rts..tb_hspr_PreTarget. It fills them by running
 * Proc_HSPR_PreTarget with the community ids, cost ids and charge date range from the request.
 * Operate reads the first request row once and passes it to LoadData or StartTask; any other
 * operation type yields an empty string.
 */
#region

using System;
using System.Data;
using System.Data.SqlClient;
using Common;
using Dapper;

#endregion

namespace Libraries
{
    public class PreTargetReport : PubInfo
    {
        /// <summary>
        /// Rows[0] is read before dispatch, so an empty table throws outside the try block in
        /// StartTask.
        /// </summary>
        public override string Operate(string opType, DataTable attribute)
        {
            string strRet = string.Empty;
            DataRow row = attribute.Rows[0];
            switch (opType)
            {
                case "LoadData":
                    strRet = LoadData(row);
                    break;
                case "StartTask":
                    strRet = StartTask(row);
                    break;
            }
            return strRet;
        }

        /// <summary>
        /// Only the current user's rows are shown, ordered by OrganCode then CommID. The grid total
        /// is read from TotalSize in the second table that GetList returns, not from the
        /// recordCount out value, so that table must be present.
        /// </summary>
        string LoadData(DataRow row)
        {
            int pageCount, recordCount;

            string SqlWhere = " and UserCode ='" + Bp.LoginUserCode + "' ";

            DataSet ds = new DataSet();
            ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, SqlWhere,
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "OrganCode,CommID", 0,
                "PMS_Rts..tb_hspr_PreTarget", "IID");
            string strRet = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), ds.Tables[0]);
            return strRet;
        }

        /// <summary>
        /// Returns "true" once the procedure call completes and "false" on any exception. That
        /// includes a missing request column or date text that cannot be converted for the DateTime
        /// parameters.
        /// </summary>
        string StartTask(DataRow row)
        {
            try
            {
                // The request column CommID feeds @CommIDs and CorpCostIDs feeds @CorpCostIDs. The
                // charge dates stay strings here and are converted when the DateTime parameters
                // are sent.
                string CommIDs = row["CommID"].ToString();
                string FeedDueBeginDate = row["ChargeStartDate"].ToString();
                string FeedDueEndDate = row["ChargeEndDate"].ToString();
                string CostIDs = row["CorpCostIDs"].ToString();
                SqlParameter[] ParaMeters ={
                                              new SqlParameter("@CommIDs", SqlDbType.VarChar),
                                              new SqlParameter("@CorpCostIDs", SqlDbType.VarChar),
                                              new SqlParameter("@ChargeStartDate", SqlDbType.DateTime),
                                              new SqlParameter("@ChargeEndDate", SqlDbType.DateTime),
                                              new SqlParameter("@UserCode", SqlDbType.VarChar, 50)
                                          };
                ParaMeters[0].Value = CommIDs;
                ParaMeters[1].Value = CostIDs;
                ParaMeters[2].Value = FeedDueBeginDate;
                ParaMeters[3].Value = FeedDueEndDate;
                ParaMeters[4].Value = Bp.LoginUserCode;
                ELBELIA.DBUtility.DbHelperSQLP db = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr);
                // Runs on the report connection; only whether this call throws decides the
                // returned status.
                db.RunProcedure("Proc_HSPR_PreTarget", ParaMeters, "RetDataSet");
                return "true";
            }
            catch (Exception)
            {
                return "false";
            }
        }

        void ExecuteStat(DataRow row)
        {
            string CommIDs = row["CommIDs"].ToString().Replace("'", "''");
            string FeedDueBeginDate = row["FeedDueBeginDate"].ToString().Replace("'", "''");
            string FeedDueEndDate = row["FeedDueEndDate"].ToString().Replace("'", "''");
            string CostIDs = row["CorpCostIDs"].ToString().Replace("'", "''");
            string ChargeStartDate = row["ChargeBeginDate"].ToString().Replace("'", "''");
            string ChargeEndDate = row["ChargeEndDate"].ToString().Replace("'", "''");
            using (var conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                var exesql = $@"
                    EXEC dbo.Proc_HSPR_FeesOAReportDataSummary_Start @CommIDs = N'{CommIDs}'  
                       ,@UserCode = N'{Bp.LoginUserCode}'
                       ,@StatDate =  N'{FeedDueBeginDate}'                          
                       ,@EndDate = '{FeedDueEndDate}'
                       ,@CorpCostIDs='{CostIDs}'
                       ,@ChargeBeginDate='{ChargeStartDate}'
                       ,@ChargeEndDate='{ChargeEndDate}'";

                var _taskParam = new DynamicParameters();
                _taskParam.Add("@UserCode", Bp.LoginUserCode);
                _taskParam.Add("@ReportName", "合同费用报表");
                _taskParam.Add("@ExecuteSQL", exesql);
                conn.Execute("Proc_Job_Begin", _taskParam, commandType: CommandType.StoredProcedure,
                    commandTimeout: 120);
            }
        }
    }

}
