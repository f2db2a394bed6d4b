/*
 * Produces a paged charge-rate statistics report. Operate picks one of four actions by OpType and
 * returns either JSON or a plain string. StartTask creates or resets the current user's Tb_Task
 * row with Curr 0. ExecuteStat then builds an exec statement for
 * Proc_ChargeRateReport_Gather_New_Costname from the request row and passes it to Proc_Job_Begin
 * as text. TakeProgress polls that same task row and calls Proc_Job_End when it reads Curr 100,
 * while LoadData and LoadDataDetail page the user's result rows from the report connection
 * Bp.LoginSQLRpConnStr.
 */
using System;
using System.Linq;
using System.Text;
using ELBELIA.Model;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using BusinessRule;

using System.Data.Sql;
using ELBELIA.Model.Task;
using ELBELIA.BLL.Task;
using Dapper;
using Newtonsoft.Json;
namespace Libraries
{
    public class FeesCorpChargeRate : PubInfo
    {
        public override String Operate(string OpType, DataTable Data)
        {
            string OutParam = "";
            EasyUiTree et = new EasyUiTree();
            DataSet ds = new DataSet();
            // Data.Rows[0] is read before dispatching, so an empty request table throws even for a
            // known OpType.
            DataRow dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();

            // An OpType that matches no case leaves OutParam empty, so the caller gets an empty
            // string rather than an error.
            switch (OpType)
            {
                case "LoadData": OutParam = LoadData(Data); break;
                case "StartTask": OutParam = StartTask(Data); break;
                case "TakeProgress": OutParam = TakeProgress(Data); break;
                case "LoadDataDetail": OutParam = LoadDataDetail(Data); break;
            }
            return OutParam;
        }

        /// <summary>
        /// 主表数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            string IsGather = "";
            // IsGather is optional; when the column is absent, the empty string is what goes to
            // StrToInt.
            if (Data.Columns.Contains("IsGather"))
            {
                IsGather = dr["IsGather"].ToString();
            }
            int iIsGather = AppGlobal.StrToInt(IsGather);
            // Rows are scoped by OptUserCode, the same session user code that ExecuteStat passes
            // as @OptUserCode, so a user pages only the rows gathered under their own code.
            string sWhere = " and OptUserCode ='" + Bp.LoginUserCode + "' ";
            // With IsGather 1 the filter also narrows to CorpCostID 999999; for user U the clause
            // becomes " and OptUserCode ='U'  and CorpCostID = 999999 ".
            if (iIsGather == 1)
            {
                sWhere += " and CorpCostID = 999999 ";
            }
            // A first load replaces the whole filter, user condition included, with a clause that
            // is never true, so the grid opens empty and no result rows are read.
            if (Data.Columns.Contains("IsFirstLoad") && dr["IsFirstLoad"].ToString() == "1")
            {
                sWhere = " AND 1<0 ";
            }
            DataSet ds = new DataSet();
            // The final filter is assigned to Bp.LoginExcelSQL before the query, so that property
            // holds exactly the condition used for this page.
            Bp.LoginExcelSQL = sWhere;
            // Paging reads page and rows from the request row, and a missing or non-numeric value
            // throws. Rows are sorted by OrganCode, CommId, CorpCostID, with StatID as the key
            // column.
            ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, sWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "OrganCode,CommId,CorpCostID ", 0, "Tb_Stat_ChargeRateReport_CostName", "StatID");//

            // The total count is read from the first row of the second result table, so GetList
            // must return at least two tables here or the lookup throws.
            string OutParam = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), ds.Tables[0]);
            return OutParam;
        }

        private string LoadDataDetail(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            DataSet ds = new DataSet();
            string sWhere = "";
            string hiStatID = ""; string hiDetailType = ""; string hiValue = "";
            if (Data.Columns.Contains("hiStatID")) { hiStatID = dr["hiStatID"].ToString(); }
            if (Data.Columns.Contains("hiDetailType")) { hiDetailType = dr["hiDetailType"].ToString(); }
            int hiIsPrec = 1;
            if (Data.Columns.Contains("hiIsPrec"))
            {
                hiIsPrec = AppGlobal.StrToInt(dr["hiIsPrec"].ToString());
            }
            //判断是否是第一次加载
            long lStatID;
            // StatID goes through StrToLong and is written back as a long, so only numeric text
            // from hiStatID reaches the SQL.
            lStatID = AppGlobal.StrToLong(hiStatID);
            bool isClear = false;
            // This checks whether a StatType 1 row exists for this StatID; any returned row sets
            // isClear, and an empty result leaves it false.
            sWhere = " and StatID = " + lStatID.ToString() + " and StatType = 1";
            DataTable StatTable = new VelneRo(Bp.LoginSQLConnStr).HSPR_FeesCorpChargeRate_Filter(sWhere);
            if (StatTable.Rows.Count > 0)
            {
                isClear = true;
            }
            StatTable.Dispose();
            sWhere = " and SearchUserCode ='" + Bp.LoginUserCode + "' ";
            // When isClear is set, the StatID condition is left out and the detail query spans all
            // of the user's rows of the chosen type. Otherwise it is limited to this one StatID.
            if (!isClear)
            {
                sWhere += " and StatID = " + lStatID.ToString() + " ";
            }
            // Each summary column name maps to one or more DetailType values. The CASE expressions
            // are evaluated per row by SQL Server, so a row with IsReplace = 1 must carry the
            // first type and any other row the second.
            switch (hiDetailType)
            {
                case "CurDueAmount":
                    //收费金额明细 
                    sWhere += " and (DetailType = 'Fab_DueAmount') ";
                    break;
                case "BefLastPaidAmount":
                    //之前缴款
                    sWhere += " and DetailType = case when (IsReplace = 1) then 'Fe_Ced_PaidAmount' else 'Fe_Ccd_PaidAmount' end ";
                    break;
                case "BefThisPaidAmount":
                    //付款
                    sWhere += " and DetailType = case when (IsReplace = 1) then 'Fef_Cad_PaidAmount' else 'Fef_Ccd_PaidAmount' end ";
                    break;
                case "BefLastPrecOffsetAmount":
                    //之前预抵
                    sWhere += " and DetailType = case when (IsReplace = 1) then 'Fe_Ced_PrecAmount' else 'Fe_Ccd_PrecAmount' end ";
                    break;
                case "BefThisPrecOffsetAmount":
                    //预抵金额
                    sWhere += " and DetailType = case when (IsReplace = 1) then 'Fef_Cad_PrecAmount' else 'Fef_Ccd_PrecAmount' end ";
                    break;
                case "BefThisWaivOffsetAmount":
                    //之前减免
                    sWhere += " and DetailType = 'Fef_Cab_WaivAmount' ";
                    break;
                case "TotalDueAmount":
                    //应收金额 
                    sWhere += " and (DetailType = 'BeginBefPeriodDebtsAmount' or DetailType = 'BeginBefThisDebtsAmount'  or DetailType = 'Fab_DueAmount') ";
                    break;
                case "TotalPaidAmount":
                    //实收小计 
                    sWhere += " and (DetailType = case when (IsReplace = 1) then 'Fe_Ced_PaidAmount' else 'Fe_Ccd_PaidAmount' end or DetailType = case when (IsReplace = 1) then 'Fef_Cad_PaidAmount' else 'Fef_Ccd_PaidAmount' end or DetailType = 'Fab_Ccd_PaidAmount' or DetailType = 'Fab_Cc_PaidAmount') ";
                    break;
                case "TotalPrecOffsetAmount":
                    //预抵小计 
                    sWhere += " and (DetailType = case when (IsReplace = 1) then 'Fe_Ced_PrecAmount' else 'Fe_Ccd_PrecAmount' end or DetailType = case when (IsReplace = 1) then 'Fef_Cad_PrecAmount' else 'Fef_Ccd_PrecAmount' end  or DetailType = 'Fab_Ccd_PrecAmount' or DetailType = 'Fab_Cc_PrecAmount')";
                    break;
                case "TotalWaivOffsetAmount":
                    //减免金额小计 
                    sWhere += " and (DetailType = 'Fe_Ceb_WaivAmount' or DetailType = 'Fef_Cab_WaivAmount'  or DetailType = 'Fab_Ccd_WaivAmount' or DetailType = 'Fab_Cc_WaivAmount')";
                    break;
                case "TotalDebtsAmount":
                    //客户欠款金额 
                    sWhere += " and (DetailType = 'BefLastDebtsAmount' or DetailType = 'BefThisDebtsAmount'  or DetailType = 'CurDebtsAmount') ";
                    break;
                default:
                    // Any other name, including an empty one, is used directly as the DetailType
                    // with single quotes doubled; a name O'x is sent as 'O''x'.
                    sWhere += " and DetailType = '" + hiDetailType.ToString().Replace("'", "''") + "' ";
                    break;
            }
            // Detail rows are paged from the merged detail view on the report connection, ordered
            // by IID.
            ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, sWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 0, "view_HSPR_FeesCorpChargeRateDetail_MergeFilter", "IID");//

            // Unlike LoadData, the grid JSON is built from the whole DataSet by ToEasyUiGrid
            // rather than from a separately read total.
            string OutParam = JSONHelper.ToEasyUiGrid(ds);
            return OutParam;
        }

        private string RlpColName(string ColName)
        {
            // Replaces ASCII round brackets with full-width ones, so "A(B)" becomes "A（B）".
            ColName = ColName.Replace("(", "（");
            ColName = ColName.Replace(")", "）");
            return ColName;
        }

        /// <summary>
        /// 获取进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            // Only UserCode and TaskName of this model are used; together they select the task row
            // that StartTask inserts or resets.
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "收费率统计报表_新";
            // The lookup uses the report connection, the same one StartTask writes the task row
            // to.
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];

            if (dt.Rows.Count > 0)
            {
                // Only the first matching row is checked. Curr 100 equals the Amount of 100 set by
                // StartTask, and only then is Proc_Job_End called.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        // The job name is the company ID, an underscore, the user code, an
                        // underscore and the report name.
                        string sJobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_收费率统计报表_新";
                        var parameters = new DynamicParameters();
                        parameters.Add("@UserCode", Bp.LoginUserCode);
                        parameters.Add("@JobName", sJobName);
                        // The 120 passed here is the command timeout in seconds for the stored
                        // procedure call.
                        var ResultStr = conn.Execute("Proc_Job_End", parameters, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            // The JSON reflects the row as read before Proc_Job_End ran, so this poll still
            // reports Curr 100. If StartTask has never run, the table has no rows.
            return JSONHelper.FromDataTable(dt);

        }

        private string StartTask(DataTable Data)
        {
            // User code and connection string come from a new BasePage here, whereas ExecuteStat
            // and TakeProgress read them from Bp.
            BasePage bp = new BasePage();
            DataRow dr = Data.Rows[0];
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "收费率统计报表_新";
            model.MessageInfo = "初始化报表";
            model.SqlEx = "";
            // Progress is counted from Curr 0 up to Amount 100, which is the value TakeProgress
            // waits for.
            model.Amount = 100;
            model.Curr = 0;

            IDbConnection conn = new SqlConnection(bp.LoginSQLRpConnStr);
            string IsSuccess = "true";
            DataTable dt = new DbHelperSQLP(bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            // There is one task row per user and report name: the first run inserts it, and later
            // runs reset the existing row instead of adding another.
            if (dt.Rows.Count == 0)
            {
                var resultTask = DapperExtensions.DapperExtensions.Insert<Tb_Task>(conn, model);
                IsSuccess = "true";
            }
            else
            {
                string strSql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // The row is reloaded by Id as a typed model, so the update keeps its stored
                // fields and changes only Curr, IsComplete and MessageInfo.
                Tb_Task Model = conn.Query<Tb_Task>(strSql, new { Id = dt.Rows[0]["Id"].ToString() }, buffered: true).SingleOrDefault();
                Model.Curr = 0;
                Model.IsComplete = 0;
                Model.MessageInfo = "初始化报表";
                var resultTask = DapperExtensions.DapperExtensions.Update<Tb_Task>(conn, Model);
            }
            // ExecuteStat runs only after the reset, so a previous run's Curr 100 is already
            // cleared when the new job is begun.
            ExecuteStat(Data);
            // The result is "true" on both paths; failures surface only as exceptions.
            return IsSuccess;
        }


        #region [多线]
        private void ExecuteStat(DataTable Data)
        {
            string CommIDs = "";
            int CorpID = 0;
            string SearchUserCode = "";
            string FeeDueDate1 = "";
            string FeeDueDate2 = "";
            string hiFDate1 = "";
            string hiFDate2 = "";
            string ListType = "0";
            string IsRefund = "0";
            string RoomStates = "";
            //修改收费日期、缴款日期
            string EditBeginDate = "";
            string EditEndDate = "";
            string ChargeBeginDate = "";
            string ChargeEndDate = "";
            string CorpCostIDs = "";
            DataRow dr = Data.Rows[0];
            // User and company come from the session, not from the request row.
            SearchUserCode = Bp.LoginUserCode;
            CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            if (Data.Columns.Contains("CommIDs") == true)
            {
                // Free-text lists have single quotes doubled because they are placed inside quoted
                // literals in the exec text below.
                CommIDs = dr["CommIDs"].ToString().Replace("'", "''");
            }
            if (Data.Columns.Contains("EditBeginDate") == true)
            {
                // Dates pass through StrDateToDateHMS. An absent column leaves the parameter as an
                // empty string inside its quotes.
                EditBeginDate = AppGlobal.StrDateToDateHMS(dr["EditBeginDate"].ToString());
            }
            if (Data.Columns.Contains("EditEndDate") == true)
            {
                EditEndDate = AppGlobal.StrDateToDateHMS(dr["EditEndDate"].ToString());
            }
            if (Data.Columns.Contains("ChargeBeginDate") == true)
            {
                ChargeBeginDate = AppGlobal.StrDateToDateHMS(dr["ChargeBeginDate"].ToString());
            }
            if (Data.Columns.Contains("ChargeEndDate") == true)
            {
                ChargeEndDate = AppGlobal.StrDateToDateHMS(dr["ChargeEndDate"].ToString());
            }
            if (Data.Columns.Contains("CorpCostIDs") == true)
            {
                CorpCostIDs = dr["CorpCostIDs"].ToString().Replace("'", "''");
            }
            if (Data.Columns.Contains("IsHigh") == true)
            {
                // The IsHigh column feeds ListType, which is turned into an integer before it is
                // written as @IsHigh.
                ListType = dr["IsHigh"].ToString();
            }
            if (Data.Columns.Contains("IsRefund") == true)
            {
                IsRefund = dr["IsRefund"].ToString().Replace("'", "''");
            }
            if (Data.Columns.Contains("RoomStates") == true)
            {
                RoomStates = dr["RoomStates"].ToString().Replace("'", "''");
            }

            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                // Every value in the call text is quoted, IsHigh included; CommIDs 1,2 with IsHigh
                // 1 gives "exec Proc_ChargeRateReport_Gather_New_Costname
                // @CommIDs='1,2',@IsHigh='1',...".
                string sql = "exec Proc_ChargeRateReport_Gather_New_Costname @CommIDs='" + CommIDs + "',"
                           + "@IsHigh='" +AppGlobal.StrToInt(ListType).ToString()+ "',"
                           + "@FeesDueStartDate ='" + EditBeginDate + "',"
                           + "@FeesDueEndDate='" + EditEndDate + "',"
                           + "@ChargeStartDate='" + ChargeBeginDate + "',"
                           + "@ChargeEndDate='" + ChargeEndDate + "',"
                           + "@OptUserCode='" + SearchUserCode + "',"
                           + "@CorpCostIDs='" + CorpCostIDs + "',"
                           + "@IsRefund='" + IsRefund + "',"
                           + "@OrganCode='" + Bp.LoginOrganCode + "',"
                           + "@RoomStates='" + RoomStates + "'";

                var parameters = new DynamicParameters();
                parameters.Add("@UserCode", Bp.LoginUserCode);
                parameters.Add("@ReportName", "收费率统计报表_新");
                // The exec text is not run on this connection; it is passed as @ExecuteSQL to
                // Proc_Job_Begin, and @ReportName is the same string as the TaskName used by
                // StartTask and TakeProgress.
                parameters.Add("@ExecuteSQL", sql);
                var ResultStr = conn.Execute("Proc_Job_Begin", parameters, null, 120, CommandType.StoredProcedure);

            }
        }
        #endregion //多线

    }
}
