/*
 * Runs a fee charge-rate statistics report in the background and serves its progress and results
 * as JSON. Operate picks one of four handlers by OpType, and each handler reads its inputs from
 * the first row of the request DataTable. StartTask creates or resets a Tb_Task row for the login
 * user and the fixed report name. It then calls ExecuteStat, which builds the full exec statement
 * for the statistics procedure and passes it, unexecuted, to Proc_Job_Begin. TakeProgress polls
 * that same Tb_Task row. LoadData and LoadDataDetail page through report views filtered on
 * SearchUserCode, which is the user code ExecuteStat sends as @SearchUserCode.
 */
using System;
using System.Data;
using System.Text;
using Dapper;
using System.Linq;
using System.Data.SqlClient;
using DapperExtensions;
using ELBELIA.Model.Task;
namespace Libraries
{
    /// <summary>
    /// A PubInfo subclass whose only entry point is the overridden Operate; the handlers it calls
    /// share nothing but the Bp connection string and login values.
    /// </summary>
    public class FeesChargeRate : PubInfo
    {
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
            string Result = "";
            EasyUiTree m_EasyUiTree = new EasyUiTree();
            DataSet m_returnDs = new DataSet();
            // Rows[0] is read before the switch, so a request table with no rows throws for every
            // OpType, even one that matches no case.
            DataRow dr = Data.Rows[0];
            StringBuilder m_strSql = new StringBuilder();

            // Matching is exact and case-sensitive; any other OpType skips every case, and the
            // caller gets an empty string.
            switch (OpType)
            {
                case "LoadData":
                    Result = LoadData(Data);
                    break;
                case "StartTask":
                    Result = StartTask(Data);
                    break;
                case "TakeProgress":
                    Result = TakeProgress(Data);
                    break;
                case "LoadDataDetail":
                    Result = LoadDataDetail(Data);
                    break;
            }
            return Result;
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            // Returns the summary grid: one page of rows from view_HSPR_FeesCorpChargeRate_Filter
            // for the current user, as EasyUI JSON.
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];

            string sIsGather = "";
            // IsGather is optional; when the column is absent the empty string goes through
            // AppGlobal.StrToInt, and only a result of exactly 1 adds the CorpCostID filter.
            if (Data.Columns.Contains("IsGather"))
            {
                sIsGather = dr["IsGather"].ToString();
            }
            int IsGather = AppGlobal.StrToInt(sIsGather);
            // Quotes in the user code are doubled by EscapeSql before it is placed inside the
            // literal; this filter ties the grid to rows produced by this user's own ExecuteStat
            // run.
            string sWhere = " and SearchUserCode ='" + EscapeSql(Bp.LoginUserCode) + "' ";
            if (IsGather == 1)
            {
                // In gathered mode only rows with CorpCostID = 0 are kept.
                sWhere += " and CorpCostID = 0 ";
            }
            DataSet tempDs = new DataSet();
            // The page number and page size come from the page and rows columns; Convert.ToInt32
            // throws if either is missing, empty or not numeric.
            tempDs = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, sWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "OrderCode", 0, "view_HSPR_FeesCorpChargeRate_Filter", "StatID");

            // The total count is read from the first row of the second result table, so GetList
            // must return at least two tables, and the second must have a row with TotalSize.
            string json = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(tempDs.Tables[1].Rows[0]["TotalSize"].ToString()), tempDs.Tables[0]);
            return json;
        }
        private string LoadDataDetail(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            DataSet tempDs = new DataSet();

            // Both values come from hidden form fields; a missing column leaves the value empty.
            string strhiStatID = "";//隐藏字段
            string strhiDetailType = ""; //隐藏字段
            if (Data.Columns.Contains("hiStatID"))
            {
                strhiStatID = dr["hiStatID"].ToString();
            }
            if (Data.Columns.Contains("hiDetailType"))
            {
                strhiDetailType = dr["hiDetailType"].ToString();
            }
            int IsPrec = 1;
            if (Data.Columns.Contains("hiIsPrec"))
            {
                IsPrec = AppGlobal.StrToInt(dr["hiIsPrec"].ToString());//隐藏字段
            }
            // A missing or empty hiStatID is passed to StrToLong as an empty string.
            long StatID = AppGlobal.StrToLong(strhiStatID);
            bool bone = false;
            // This probe asks whether the clicked StatID has a StatType = 1 row in the summary
            // view; only whether any rows come back matters.
            string strQrstWhere = " and StatID = " + StatID.ToString() + " and StatType = 1";
            DataTable dtTest = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesCorpChargeRate_Filter(strQrstWhere);
            if (dtTest.Rows.Count > 0)
            {
                bone = true;
            }
            dtTest.Dispose();
            string sWhere = " and SearchUserCode ='" + EscapeSql(Bp.LoginUserCode) + "' ";
            // The detail is limited to the clicked StatID only when the probe found nothing. For
            // example, if StatID 42 has a StatType 1 row, the filter keeps just the user and
            // DetailType, so detail rows from every StatID of this user are returned.
            if (bone == false)
            {
                sWhere += " and StatID = " + StatID.ToString() + " ";
            }
            // Maps the clicked column name to one or more DetailType values. Where a CASE on
            // IsReplace appears, each row is compared against the first name when its IsReplace is
            // 1 and against the second otherwise.
            switch (strhiDetailType)
            {
                case "CurDueAmount":
                    sWhere += " and (DetailType = 'Fab_DueAmount') ";
                    break;
                case "BefLastPaidAmount":
                    // Example: a row with IsReplace = 1 matches only 'Fe_Ced_PaidAmount', and a
                    // row with IsReplace = 0 matches only 'Fe_Ccd_PaidAmount'.
                    sWhere += " and DetailType = case when (IsReplace = 1) then 'Fe_Ced_PaidAmount' else 'Fe_Ccd_PaidAmount' end ";
                    break;
                case "BefThisPaidAmount":
                    sWhere += " and DetailType = case when (IsReplace = 1) then 'Fef_Cad_PaidAmount' else 'Fef_Ccd_PaidAmount' end ";
                    break;
                case "BefLastPrecOffsetAmount":
                    sWhere += " and DetailType = case when (IsReplace = 1) then 'Fe_Ced_PrecAmount' else 'Fe_Ccd_PrecAmount' end ";
                    break;
                case "BefThisPrecOffsetAmount":
                    sWhere += " and DetailType = case when (IsReplace = 1) then 'Fef_Cad_PrecAmount' else 'Fef_Ccd_PrecAmount' end ";
                    break;
                case "BefThisWaivOffsetAmount":
                    sWhere += " and DetailType = 'Fef_Cab_WaivAmount' ";
                    break;
                case "TotalDueAmount":
                    // The total columns OR together the DetailTypes of their component columns, so
                    // one grid shows every row that feeds the total.
                    sWhere += " and (DetailType = 'BeginBefPeriodDebtsAmount' or DetailType = 'BeginBefThisDebtsAmount'  or DetailType = 'Fab_DueAmount') ";
                    break;
                case "TotalPaidAmount":
                    sWhere += " and (DetailType = case when (IsReplace = 1) then 'Fe_Ced_PaidAmount' else 'Fe_Ccd_PaidAmount' end or DetailType = case when (IsReplace = 1) then 'Fef_Cad_PaidAmount' else 'Fef_Ccd_PaidAmount' end or DetailType = 'Fab_Ccd_PaidAmount' or DetailType = 'Fab_Cc_PaidAmount') ";
                    break;
                case "TotalPrecOffsetAmount":
                    sWhere += " and (DetailType = case when (IsReplace = 1) then 'Fe_Ced_PrecAmount' else 'Fe_Ccd_PrecAmount' end or DetailType = case when (IsReplace = 1) then 'Fef_Cad_PrecAmount' else 'Fef_Ccd_PrecAmount' end  or DetailType = 'Fab_Ccd_PrecAmount' or DetailType = 'Fab_Cc_PrecAmount')";
                    break;
                case "TotalWaivOffsetAmount":
                    sWhere += " and (DetailType = 'Fe_Ceb_WaivAmount' or DetailType = 'Fef_Cab_WaivAmount'  or DetailType = 'Fab_Ccd_WaivAmount' or DetailType = 'Fab_Cc_WaivAmount')";
                    break;
                case "TotalDebtsAmount":
                    sWhere += " and (DetailType = 'BefLastDebtsAmount' or DetailType = 'BefThisDebtsAmount'  or DetailType = 'CurDebtsAmount') ";
                    break;
                default:
                    // Any other column name is used as the DetailType itself, with quotes doubled.
                    // An empty hiDetailType therefore filters on DetailType = ''.
                    sWhere += " and DetailType = '" + EscapeSql(strhiDetailType.ToString()) + "' ";
                    break;
            }

            // Pages over the merged detail view and passes IID where LoadData passes OrderCode and
            // StatID.
            tempDs = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, sWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 0, "view_HSPR_FeesCorpChargeRateDetail_MergeFilter", "IID");

            // Unlike LoadData, the whole DataSet is handed to ToEasyUiGrid, which works out the
            // grid shape itself.
            string json = JSONHelper.ToEasyUiGrid(tempDs);
            return json;
        }
        private string RlpColName(string ColName)
        {
            ColName = ColName.Replace("(", "（");
            ColName = ColName.Replace(")", "）");
            return ColName;
        }
        /// <summary>
        /// Doubles each single quote so the value stays inside a T-SQL string literal, for example
        /// O'Neil becomes O''Neil; null is returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
        /// <summary>
        /// 接收进度条
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            Tb_Task m_Tb_Task = new Tb_Task();
            m_Tb_Task.Id = Guid.NewGuid().ToString();
            m_Tb_Task.UserCode = Bp.LoginUserCode.ToString();
            m_Tb_Task.StartDate = DateTime.Now;
            m_Tb_Task.TaskName = "收费率统计报表";

            // Reads every Tb_Task row for this user and the fixed report name, the same lookup
            // StartTask uses, so both methods act on the same row.
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + EscapeSql(m_Tb_Task.UserCode.ToString()) + "' AND TaskName='" + m_Tb_Task.TaskName.ToString() + "'").Tables[0];

            if (dt.Rows.Count > 0)
            {
                // Only the first row is checked. Curr counts toward the Amount of 100 set in
                // StartTask, so 100 means the run is finished.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection Main = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
                    {
                        // The job name joins the corp ID, user code and report name with
                        // underscores; for corp 5 and user u1 it starts with 5_u1_.
                        string JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_收费率统计报表";
                        var pToUpdateSqlJob = new DynamicParameters();
                        pToUpdateSqlJob.Add("@UserCode", Bp.LoginUserCode);
                        pToUpdateSqlJob.Add("@JobName", JobName);
                        // Proc_Job_End runs on every poll that sees Curr at 100, not just the
                        // first one.
                        Main.Execute("Proc_Job_End", pToUpdateSqlJob, commandTimeout: 120, commandType: CommandType.StoredProcedure);
                    }
                }
            }
            // The task rows are returned as JSON whether or not the job was ended; if StartTask
            // never ran, the table is empty.
            string Result = JSONHelper.FromDataTable(dt);
            return Result;
        }
        /// <summary>
        /// 开启任务
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {
            // Within this method, Bp is this new BasePage local, so the user code and connection
            // string below are read from it.
            BasePage Bp = new BasePage();
            DataRow dr = Data.Rows[0];

            //**没有Id更新失败**//
            Tb_Task m_Tb_Task = new Tb_Task();
            // A new Guid is only stored when no row exists yet; an existing row keeps its Id and
            // StartDate.
            m_Tb_Task.Id = Guid.NewGuid().ToString();
            m_Tb_Task.UserCode = Bp.LoginUserCode.ToString();
            m_Tb_Task.StartDate = DateTime.Now;
            m_Tb_Task.TaskName = "收费率统计报表";
            m_Tb_Task.MessageInfo = "初始化报表";
            m_Tb_Task.SqlEx = "";
            // Progress is tracked as Curr out of Amount; TakeProgress treats Curr reaching 100 as
            // completion.
            m_Tb_Task.Amount = 100;
            m_Tb_Task.Curr = 0;

            //* 创建Connection 连接方式*//
            IDbConnection Main = new SqlConnection(Bp.ContionString_Burst_Charge_Main);

            string RetrunResult = "true";
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + EscapeSql(m_Tb_Task.UserCode.ToString()) + "' AND TaskName='" + m_Tb_Task.TaskName.ToString() + "'").Tables[0];

            // The first run for this user inserts the row through DapperExtensions. Later runs
            // reload the row by Id and reset Curr, IsComplete and MessageInfo, so a finished run
            // reports 0 again.
            if (dt.Rows.Count <= 0)
            {
                Main.Insert(m_Tb_Task);
                RetrunResult = "true";
            }
            else
            {
                string sqlQry = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // The Id was just found, so one row is expected; SingleOrDefault throws if more
                // than one row shares that Id.
                Tb_Task task = Main.Query<Tb_Task>(sqlQry, new { Id = dt.Rows[0]["Id"].ToString() }, buffered: true).SingleOrDefault();
                task.Curr = 0;
                task.IsComplete = 0;
                task.MessageInfo = "初始化报表";
                Main.Update(task);
            }
            // The job is queued only after the task row has been reset, so a poll made right after
            // StartTask sees Curr 0 and not the previous run's 100. Errors surface as exceptions;
            // otherwise the method returns "true".
            ExecuteStat(Data);
            return RetrunResult;
        }
        /// <summary>
        /// 执行报表统计
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteStat(DataTable Data)
        {
            #region 读取参数
            // Every filter starts empty or at a default and is overwritten only when the request
            // has that column.
            string UserCode = "";
            int CorpID = 0;
            string CommIDs = "";
            string OrganCode = "";
            string EditBeginDate = "";
            string EditEndDate = "";
            string ChargeBeginDate = "";
            string ChargeEndDate = "";
            string CorpCostIDs = "";
            string CostIDs = "";
            string StanIDs = "";
            string RoomIDs = "";
            string ParkIDs = "";
            string RegionSNums = "";
            string RoomStates = "";
            string BuildSNums = "";
            string CarparkIDs = "";
            string CustTypeID = "";
            string ChargeTypeID = "";
            string CustID = "";
            string RoomID = "";
            // The defaults are ListType 0, FeesDateType 1, IsDetail 0, IsPrec 0 and IsGather 0.
            string ListType = "0";
            string FeesDateType = "1";
            string IsDetail = "0";
            string IsPrec = "0";
            string IsGather = "0";
            DataRow dr = Data.Rows[0];
            UserCode = Bp.LoginUserCode;
            CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            if (Data.Columns.Contains("CommIDs"))
            {
                CommIDs = dr["CommIDs"].ToString();
            }
            else
            {
                // Unlike the other filters, a missing CommIDs or OrganCode falls back to the login
                // values on Bp.
                CommIDs = Bp.LoginCommID;
            }
            if (Data.Columns.Contains("OrganCode"))
            {
                OrganCode = dr["OrganCode"].ToString();
            }
            else
            {
                OrganCode = Bp.LoginOrganCode;
            }
            if (Data.Columns.Contains("EditBeginDate"))
            {
                // Due dates go through StrDateToDate, while charge dates go through
                // StrDateToDateHMS.
                EditBeginDate = AppGlobal.StrDateToDate(dr["EditBeginDate"].ToString());
            }
            if (Data.Columns.Contains("EditEndDate"))
            {
                EditEndDate = AppGlobal.StrDateToDate(dr["EditEndDate"].ToString());
            }
            if (Data.Columns.Contains("ChargeBeginDate"))
            {
                ChargeBeginDate = AppGlobal.StrDateToDateHMS(dr["ChargeBeginDate"].ToString());
            }
            if (Data.Columns.Contains("ChargeEndDate"))
            {
                ChargeEndDate = AppGlobal.StrDateToDateHMS(dr["ChargeEndDate"].ToString());
            }
            if (Data.Columns.Contains("CorpCostIDs"))
            {
                CorpCostIDs = dr["CorpCostIDs"].ToString();
            }
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDs = dr["CostIDs"].ToString();
            }
            if (Data.Columns.Contains("StanIDs"))
            {
                StanIDs = dr["StanIDs"].ToString();
            }
            if (Data.Columns.Contains("RoomIDs"))
            {
                RoomIDs = dr["RoomIDs"].ToString();
            }
            if (Data.Columns.Contains("ParkIDs"))
            {
                ParkIDs = dr["ParkIDs"].ToString();
            }
            if (Data.Columns.Contains("RegionSNums"))
            {
                RegionSNums = dr["RegionSNums"].ToString();
            }
            if (Data.Columns.Contains("RoomStates"))
            {
                RoomStates = dr["RoomStates"].ToString();
            }
            if (Data.Columns.Contains("BuildSNums"))
            {
                BuildSNums = dr["BuildSNums"].ToString();
            }
            if (Data.Columns.Contains("CarparkIDs"))
            {
                CarparkIDs = dr["CarparkIDs"].ToString();
            }
            if (Data.Columns.Contains("CustTypeID"))
            {
                CustTypeID = dr["CustTypeID"].ToString();
            }
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                ChargeTypeID = dr["ChargeTypeID"].ToString();
            }
            if (Data.Columns.Contains("CustID"))
            {
                CustID = dr["CustID"].ToString();
            }
            if (Data.Columns.Contains("RoomID"))
            {
                RoomID = dr["RoomID"].ToString();
            }
            if (Data.Columns.Contains("ListType"))
            {
                ListType = dr["ListType"].ToString();
            }
            if (Data.Columns.Contains("FeesDateType"))
            {
                FeesDateType = dr["FeesDateType"].ToString();
            }
            if (Data.Columns.Contains("IsDetail"))
            {
                IsDetail = dr["IsDetail"].ToString();
            }
            if (Data.Columns.Contains("hiIsPrec"))
            {
                // IsPrec is read from the hidden hiIsPrec column, the same column LoadDataDetail
                // reads.
                IsPrec = dr["hiIsPrec"].ToString();
            }
            if (Data.Columns.Contains("IsGather"))
            {
                IsGather = dr["IsGather"].ToString();
            }

                #endregion

                long lCustTypeID = AppGlobal.StrToLong(CustTypeID);
            long lChargeTypeID = AppGlobal.StrToLong(ChargeTypeID);

            using (IDbConnection Main = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
            {
                var parameters = new DynamicParameters();
                // The procedure call is built as text. String filters are quoted with their quotes
                // doubled. Numeric ones go through StrToLong or StrToInt and are written bare; for
                // example, CustTypeID "12" becomes @CustTypeID=12. IsGather is passed through too,
                // matching the CorpCostID = 0 filter LoadData applies.
                string Sql = "exec Proc_HSPR_FeesCorpChargeRate_Static @CommIDs='" + EscapeSql(CommIDs) + "',@OrganCode='" + EscapeSql(OrganCode) + "',@SearchUserCode='" + EscapeSql(UserCode) + "',@FeeDueDate1 ='" + EscapeSql(EditBeginDate) + "',@FeeDueDate2='" + EscapeSql(EditEndDate) + "',@ChargeDate1='" + EscapeSql(ChargeBeginDate) + "',@ChargeDate2='" + EscapeSql(ChargeEndDate) + "',@CorpCostIDs='" + EscapeSql(CorpCostIDs) + "',@CostIDs='" + EscapeSql(CostIDs) + "',@StanIDs='" + EscapeSql(StanIDs) + "',@RoomIDs='" + EscapeSql(RoomIDs) + "',@ParkIDs='" + EscapeSql(ParkIDs) + "',@RegionSNums='" + EscapeSql(RegionSNums) + "',@RoomStates='" + EscapeSql(RoomStates) + "',@BuildSNums='" + EscapeSql(BuildSNums) + "',@CarparkIDs='" + EscapeSql(CarparkIDs) + "',@CustTypeID=" + AppGlobal.StrToLong(CustTypeID).ToString() + ",@ChargeTypeID=" + AppGlobal.StrToLong(ChargeTypeID).ToString() + ",@CustID=" + AppGlobal.StrToLong(CustID).ToString() + ",@RoomID=" + AppGlobal.StrToLong(RoomID).ToString() + ",@ListType=" + AppGlobal.StrToInt(ListType).ToString() + ",@FeesDateType=" + AppGlobal.StrToInt(FeesDateType).ToString() + ",@IsDetail=" + AppGlobal.StrToInt(IsDetail).ToString() + ",@IsPrec=" + AppGlobal.StrToInt(IsPrec).ToString() + ",@IsGather=" + AppGlobal.StrToInt(IsGather).ToString() + "";
                parameters = new DynamicParameters();
                parameters.Add("@CorpID", Bp.LoginCorpID);
                parameters.Add("@UserCode", Bp.LoginUserCode);
                parameters.Add("@ReportName", "收费率统计报表");
                parameters.Add("@ExecuteSQL", Sql);
                // The statement is not run here. It is handed to Proc_Job_Begin as @ExecuteSQL,
                // together with the corp, user and report name from which TakeProgress later
                // rebuilds the job name for Proc_Job_End.
                Main.Execute("Proc_Job_Begin", parameters, commandTimeout: 120, commandType: CommandType.StoredProcedure);
            }
        }

    }
}
