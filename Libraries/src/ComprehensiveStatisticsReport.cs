/*
 * Serves the comprehensive statistics report and its drill-down detail through Operate, which
 * dispatches on OpType. StartTask creates or resets the user's Tb_Task row for the report, then
 * ExecuteStat passes a text call of the statistics procedure to Proc_Job_Begin. TakeProgress
 * returns that row for polling and, once Curr reaches 100, calls Proc_Job_End for the job named by
 * user code plus report name. LoadData pages the user's result rows from the report table in
 * PMS_Rts and records its filter in Bp.LoginExcelSQL. LoadDataDetail turns a summary column name
 * (hiDetailType) into DetailType conditions and pages matching detail rows from the charge
 * database.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using DapperExtensions;
using Dapper;
using ELBELIA.DBUtility;
using Newtonsoft.Json;
using BusinessRule;

namespace Libraries
{
    /// <summary>
    /// 综合统计
    /// </summary>
    public class ComprehensiveStatisticsReport : PubInfo
    {
        public ComprehensiveStatisticsReport()
        {

        }

        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            EasyUiTree tree = new EasyUiTree();
            DataSet ds = new DataSet();
            // Reading row 0 before dispatch means an empty Data table throws here; an OpType with
            // no case returns the empty string.
            DataRow dr = Data.Rows[0];
            StringBuilder strx = new StringBuilder();
            switch (OpType)
            {
                case "LoadData":
                    result = this.LoadData(Data);
                    break;

                case "StartTask":
                    result = this.StartTask(Data);
                    break;

                case "TakeProgress":
                    result = this.TakeProgress(Data);
                    break;
                case "LoadDataDetail":
                    result = this.LoadDataDetail(Data);
                    break;
            }
            return result;
        }

        /// <summary>
        /// 综合统计报表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            int pagecount = 0, totalcount = 0;
            DataRow dr = Data.Rows[0];

            string sqlwhere =
                " AND UserCode='" + Bp.LoginUserCode.ToString() + "'  ";
            // The user filter is also stored on Bp.LoginExcelSQL, so that property holds the
            // condition of the latest grid load.
            Bp.LoginExcelSQL = sqlwhere;

            // Results are ordered by OrganCode, CommID and CorpCostID and keyed by ID; the table
            // name is qualified with PMS_Rts so it resolves regardless of the connection's default
            // database.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pagecount, out totalcount, sqlwhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "OrganCode,CommID,CorpCostID", 0, "PMS_Rts.dbo.Tb_StatisReport_ComprehensiveStatisticsReport", "ID");
            return JSONHelper.ToEasyUiGrid(ds);
        }


        /// <summary>
        /// 加载详细信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadDataDetail(DataTable Data)
        {
            int pagecount = 0, totalcount = 0;
            DataRow dr = Data.Rows[0];
            DataSet ds = new DataSet();
            string hiStatID = ""; string hiDetailType = "";
            // Each drill-down input is optional: a missing hiStatID or hiDetailType column leaves
            // the value empty, and a missing hiIsPrec leaves it at 1.
            if (Data.Columns.Contains("hiStatID"))
            {
                hiStatID = dr["hiStatID"].ToString();
            }
            if (Data.Columns.Contains("hiDetailType"))
            {
                hiDetailType = dr["hiDetailType"].ToString();
            }
            int hiIsPrec = 1;
            if (Data.Columns.Contains("hiIsPrec"))
            {
                hiIsPrec = AppGlobal.StrToInt(dr["hiIsPrec"].ToString());
            }
            // StatID is parsed to Int64 and embedded as that number, not as the raw request text.
            Int64 StatID = AppGlobal.StrToLong(hiStatID);
            bool IsCorpOrg = false;
            string whereStr = " and StatID = " + StatID.ToString() + " and StatType = 1";
            // Looks up charge-rate rows for this StatID with StatType 1; any match sets IsCorpOrg,
            // which changes how the detail rows are filtered below.
            DataTable dtCorpChargeRate = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesCorpChargeRate_Filter(whereStr);
            if (dtCorpChargeRate.Rows.Count > 0)
            {
                IsCorpOrg = true;
            }
            dtCorpChargeRate.Dispose();
            string sqlwhere = " and SearchUserCode ='" + Bp.LoginUserCode + "' ";
            // Detail rows are always limited to SearchUserCode; StatID is required only when no
            // StatType 1 charge-rate row was found, and when one exists the user and DetailType
            // conditions alone select the rows.
            if (!IsCorpOrg)
            {
                sqlwhere = sqlwhere + " and StatID = " + StatID.ToString() + " ";
            }

            // Each summary column maps to one or more DetailType values. For paid and prepaid
            // columns the CASE picks a type per row from IsReplace: with BefLastPaidAmount, a row
            // with IsReplace 1 matches only Fe_Ced_PaidAmount and any other row only
            // Fe_Ccd_PaidAmount.
            switch (hiDetailType)
            {
                case "CurDueAmount":
                    sqlwhere += " and (DetailType = 'Fab_DueAmount') ";
                    break;
                case "BefLastPaidAmount":
                    sqlwhere += " and DetailType = case when (IsReplace = 1) then 'Fe_Ced_PaidAmount' else 'Fe_Ccd_PaidAmount' end ";
                    break;
                case "BefThisPaidAmount":
                    sqlwhere += " and DetailType = case when (IsReplace = 1) then 'Fef_Cad_PaidAmount' else 'Fef_Ccd_PaidAmount' end ";
                    break;
                case "BefLastPrecOffsetAmount":
                    sqlwhere += " and DetailType = case when (IsReplace = 1) then 'Fe_Ced_PrecAmount' else 'Fe_Ccd_PrecAmount' end ";
                    break;
                case "BefThisPrecOffsetAmount":
                    sqlwhere += " and DetailType = case when (IsReplace = 1) then 'Fef_Cad_PrecAmount' else 'Fef_Ccd_PrecAmount' end ";
                    break;
                case "BefThisWaivOffsetAmount":
                    sqlwhere += " and DetailType = 'Fef_Cab_WaivAmount' ";
                    break;
                // The Total... cases OR together the detail types of their parts; TotalDueAmount,
                // for instance, accepts BeginBefPeriodDebtsAmount, BeginBefThisDebtsAmount and
                // Fab_DueAmount.
                case "TotalDueAmount":
                    sqlwhere += " and (DetailType = 'BeginBefPeriodDebtsAmount' or DetailType = 'BeginBefThisDebtsAmount'  or DetailType = 'Fab_DueAmount') ";
                    break;
                // TotalPaidAmount combines both IsReplace-dependent paid types with
                // Fab_Ccd_PaidAmount and Fab_Cc_PaidAmount, so a row matches if its DetailType is
                // any of the four applicable values.
                case "TotalPaidAmount"://累计缴交
                    sqlwhere += " and (DetailType = case when (IsReplace = 1) then 'Fe_Ced_PaidAmount' else 'Fe_Ccd_PaidAmount' end or DetailType = case when (IsReplace = 1) then 'Fef_Cad_PaidAmount' else 'Fef_Ccd_PaidAmount' end or DetailType = 'Fab_Ccd_PaidAmount' or DetailType = 'Fab_Cc_PaidAmount') ";
                    break;
                case "TotalPrecOffsetAmount":
                    sqlwhere += " and (DetailType = case when (IsReplace = 1) then 'Fe_Ced_PrecAmount' else 'Fe_Ccd_PrecAmount' end or DetailType = case when (IsReplace = 1) then 'Fef_Cad_PrecAmount' else 'Fef_Ccd_PrecAmount' end  or DetailType = 'Fab_Ccd_PrecAmount' or DetailType = 'Fab_Cc_PrecAmount')";
                    break;
                case "TotalWaivOffsetAmount":
                    sqlwhere += " and (DetailType = 'Fe_Ceb_WaivAmount' or DetailType = 'Fef_Cab_WaivAmount'  or DetailType = 'Fab_Ccd_WaivAmount' or DetailType = 'Fab_Cc_WaivAmount')";
                    break;
                case "TotalDebtsAmount":
                    sqlwhere += " and (DetailType = 'BefLastDebtsAmount' or DetailType = 'BefThisDebtsAmount'  or DetailType = 'CurDebtsAmount') ";
                    break;
                // Any other hiDetailType is used directly as the DetailType value, with single
                // quotes doubled so it stays inside the literal.
                default:
                    sqlwhere = sqlwhere + " and DetailType = '" + hiDetailType.Replace("'", "''") + "' ";
                    break;
            }

            // Detail rows come from the charge database connection
            // (ContionString_Burst_Charge_Main), not the report connection LoadData uses, ordered
            // and keyed by IID.
            ds = BaseGetData.GetList(
                        Bp.ContionString_Burst_Charge_Main,
                        out pagecount,
                        out totalcount,
                        sqlwhere.ToString(),
                        Convert.ToInt32(dr["page"]),
                        Convert.ToInt32(dr["rows"].ToString()),
                        "IID",
                        0,
                        "view_HSPR_FeesCorpChargeRateDetail_MergeFilter",
                        "IID"
                     );
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }

        /// <summary>
        /// Swaps ASCII parentheses for full-width ones, e.g. "Area(m2)" becomes "Area（m2）".
        /// </summary>
        private string RlpColName(string ColName)
        {
            ColName = ColName.Replace("(", "（");
            ColName = ColName.Replace(")", "）");
            return ColName;
        }


        /// <summary>
        /// 读取进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task ts = new ELBELIA.Model.Task.Tb_Task();
            ts.Id = System.Guid.NewGuid().ToString();
            ts.UserCode = Bp.LoginUserCode.ToString();
            ts.StartDate = DateTime.Now;
            ts.TaskName = "综合统计报表";
            // The lookup uses the same user code and task name StartTask writes, so it finds that
            // method's row.
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + ts.UserCode.ToString() + "' AND TaskName='" + ts.TaskName.ToString() + "'").Tables[0];

            //清理调度记录
            if (dt.Rows.Count > 0)
            {
                // When the stored Curr equals 100 the job named user code + "_" + report name is
                // ended through Proc_Job_End; this runs on every poll that sees 100, and the task
                // row is still returned afterward.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        string JobName = Bp.LoginUserCode + "_综合统计报表";
                        DynamicParameters dp = new DynamicParameters();
                        dp.Add("@UserCode", Bp.LoginUserCode);
                        dp.Add("@JobName", JobName);
                        conn.Execute("Proc_Job_End", dp, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            return JSONHelper.FromDataTable(dt);
        }

        /// <summary>
        /// 启计算
        /// </summary>
        private string StartTask(DataTable Data)
        {
            BasePage page = new BasePage();
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task ts = new ELBELIA.Model.Task.Tb_Task();
            ts.Id = System.Guid.NewGuid().ToString();
            ts.UserCode = page.LoginUserCode.ToString();
            ts.StartDate = DateTime.Now;
            ts.TaskName = "综合统计报表";
            ts.MessageInfo = "请稍后,正在准备统计.";
            ts.Amount = 100;
            ts.Curr = 0;
            IDbConnection conn = new SqlConnection(page.LoginSQLRpConnStr);

            // One task row per user and report name: the first run inserts ts, later runs reset
            // the existing row.
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(page.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + ts.UserCode.ToString() + "' AND TaskName='" + ts.TaskName.ToString() + "'").Tables[0];
            //判断是否已经有记录,如果有则更新.
            if (dt.Rows.Count <= 0)
            {
                conn.Insert(ts);
            }
            else
            {
                string SqlStr = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                ELBELIA.Model.Task.Tb_Task OriginalData = conn.Query<ELBELIA.Model.Task.Tb_Task>(SqlStr, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();

                // The reset sets Curr and IsComplete to 0, a fresh StartDate and IsDelete 0;
                // MessageInfo on an existing row keeps its earlier value rather than the preparing
                // message set on ts.
                OriginalData.Curr = 0;
                OriginalData.IsComplete = 0;
                OriginalData.StartDate = DateTime.Now;
                OriginalData.IsDelete = 0;
                conn.Update(OriginalData);
            }

            // The job is queued only after the task row has been reset, so polling starts from
            // Curr 0; the return value is "true" whenever no exception escapes.
            this.ExecuteStat(Data);

            return "true";
        }


        /// <summary>
        /// 统计运行方法
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteStat(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                DynamicParameters dp = new DynamicParameters();
                // Data must supply FeesStartDate, FeesEndDate, CommIDs and CostIDs columns; each
                // value has quotes doubled and is placed in a text call of the PMS_Rts statistics
                // procedure.
                string sql = @"exec PMS_Rts.dbo.Proc_StatisReport_ComprehensiveStatisticsReport_Exec @LoginUserCode='" + Bp.LoginUserCode.ToString() + "',@FeesStartDate='" + dr["FeesStartDate"].ToString().Replace("'", "''") +
                "',@FeesEndDate='" + dr["FeesEndDate"].ToString().Replace("'", "''") +
                "',@CommIDs='" + dr["CommIDs"].ToString().Replace("'", "''") + "',@CostIDs='" + dr["CostIDs"].ToString().Replace("'", "''") + "'";
               
                dp = new DynamicParameters();
                dp.Add("@UserCode", Bp.LoginUserCode);
                dp.Add("@ReportName", "综合统计报表");
                // Proc_Job_Begin receives the built call as @ExecuteSQL along with the user code
                // and report name, under a 120-second command timeout.
                dp.Add("@ExecuteSQL", sql);
                conn.Execute("Proc_Job_Begin", dp, null, 120, CommandType.StoredProcedure);
            }
        }

    }
}
