/*
 * Runs a charge-rate report as a queued job and serves its results. The caller supplies an OpType
 * string and a DataTable, and the parameters are read from the first row of that table. A run goes
 * through StartTask, then repeated TakeProgress polls, then the LoadData and LoadDataDetail pages.
 * StartTask creates or resets the user's Tb_Task row and passes a built exec statement to
 * Proc_Job_Begin. TakeProgress returns that row and calls Proc_Job_End once Curr reaches 100. The
 * two loaders page through views filtered by SearchUserCode, and all calls use
 * Bp.ContionString_Burst_Charge_Main.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using TWTools;
using BusinessRule;
using ELBELIA.Model.Task;
using ELBELIA.DBUtility;
using Dapper;
using DapperExtensions;
using KernelDev;
using Newtonsoft.Json;
using Common;
namespace Libraries
{
    public class FeesChargeRateHouseKeeper : PubInfo
    {
        /// <summary>
        /// Routes OpType to one of four handlers and returns that handler's string. An unrecognised
        /// OpType returns the empty string. Data.Rows[0] is read before the switch, so an empty
        /// Data table throws IndexOutOfRangeException whatever the OpType is.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";
            EasyUiTree easyUiTree = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder SB = new StringBuilder();
            switch (OpType)
            {
                case "LoadData":// 加载数据
                    Result = this.LoadData(Data);
                    break;
                case "StartTask":
                    Result = this.StartTask(Data);
                    break;
                case "TakeProgress":
                    Result = this.TakeProgress(Data);
                    break;
                case "LoadDataDetail":// 加载数据
                    Result = this.LoadDataDetail(Data);
                    break;
            }
            return Result;
        }

        /// <summary>
        /// 收费率统计报表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            int pageCount = 0, recordCount = 0;
            DataRow dr = Data.Rows[0];
            string vIsGather = "";
            if (Data.Columns.Contains("IsGather"))
            {
                vIsGather = dr["IsGather"].ToString();
            }
            int isGather = AppGlobal.StrToInt(vIsGather);

            // Keeps only rows stored under the current user's SearchUserCode, which is the same
            // user code that ExecuteStat passes as @SearchUserCode to the static procedure. Any
            // quote in the code is doubled by EscapeSql.
            string ExecSQL = " and SearchUserCode ='" + EscapeSql(Bp.LoginUserCode) + "' ";
            DataSet ds = new DataSet();
            // Pages the filtered view sorted by RegionSNum, then BuildSNum, with ID as key. The
            // page and rows columns are read without a Contains check, so a Data table lacking
            // either one throws.
            ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, ExecSQL, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "RegionSNum,BuildSNum", 0, "VIEW_HSPR_FeesChargeRate_HouseKeeper_Filter", "ID");
            // The grid total comes from the TotalSize column of the first row of the second result
            // table, not from recordCount, so GetList must return at least two tables with that
            // row present.
            string ResultByEasyGrid = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), ds.Tables[0]);
            return ResultByEasyGrid;


        }
        /// <summary>
        /// 收费率统计报表-管家-明细
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadDataDetail(DataTable Data)
        {
            int pageCount = 0, recordCount = 0;
            DataRow dr = Data.Rows[0];

            DataSet ds = new DataSet();
            string vhiStatIDMStr = "";
            string vhiDetailType = "";
            if (Data.Columns.Contains("hiStatID"))
            {
                vhiStatIDMStr = dr["hiStatID"].ToString();
            }
            if (Data.Columns.Contains("hiDetailType"))
            {
                vhiDetailType = dr["hiDetailType"].ToString();
            }

            int vhiIsPrec = 1;
            if (Data.Columns.Contains("hiIsPrec"))
            {
                vhiIsPrec = AppGlobal.StrToInt(dr["hiIsPrec"].ToString());
            }
            //=======判断vhiStatIDMStr是否为统计欢迎=======
            long vStatID = AppGlobal.StrToLong(vhiStatIDMStr);
            bool vIsGather = false;

            // Checks through VelneRo whether this StatID has a row with StatType = 1, and any
            // match sets vIsGather. vStatID is a long placed unquoted in the condition, so
            // hiStatID text only reaches SQL as the number StrToLong returns.
            String vExecSQL = " and StatID = " + vStatID + " and StatType = 1";
            VelneRo velneRoService = new VelneRo(Bp.ContionString_Burst_Charge_Main);
            DataTable dtTemp = velneRoService.HSPR_FeesCorpChargeRate_Filter(vExecSQL);

            if (dtTemp.Rows.Count > 0)
            {
                vIsGather = true;
            }
            dtTemp.Dispose();
            //=======查询相应的数据=======
            string ExecSQL = " and SearchUserCode ='" + EscapeSql(Bp.LoginUserCode) + "' ";
            // When the StatID had a StatType = 1 match, the StatID condition is left out and every
            // detail row of the user stays eligible. Otherwise rows are limited to that StatID.
            // Example: user u1 and StatID 42 with no match give a filter of the form and
            // SearchUserCode ='u1' and StatID = 42.
            if (!vIsGather)
            {
                ExecSQL = ExecSQL + " and StatID = " + vStatID + " ";
            }

            // 查询欠费明细[管家]
            //---------------------------------
            //欠费明细
            switch (vhiDetailType)
            {
                // Named detail types map to fixed DetailType codes. The Total* cases join several
                // codes inside one parenthesised group.
                case "CurDueAmount":
                    ExecSQL += " and (DetailType = 'Fab_DueAmount') ";
                    break;
                case "BefLastPaidAmount":
                    // The SQL CASE picks the code per row. A row with IsReplace = 1 must carry
                    // Fe_Ced_PaidAmount, and any other row, including one where IsReplace is NULL,
                    // must carry Fe_Ccd_PaidAmount.
                    ExecSQL += " and DetailType = case when (IsReplace = 1) then 'Fe_Ced_PaidAmount' else 'Fe_Ccd_PaidAmount' end ";
                    break;
                case "BefThisPaidAmount":
                    ExecSQL += " and DetailType = case when (IsReplace = 1) then 'Fef_Cad_PaidAmount' else 'Fef_Ccd_PaidAmount' end ";
                    break;
                case "BefLastPrecOffsetAmount":
                    ExecSQL += " and DetailType = case when (IsReplace = 1) then 'Fe_Ced_PrecAmount' else 'Fe_Ccd_PrecAmount' end ";
                    break;
                case "BefThisPrecOffsetAmount":
                    ExecSQL += " and DetailType = case when (IsReplace = 1) then 'Fef_Cad_PrecAmount' else 'Fef_Ccd_PrecAmount' end ";
                    break;
                case "BefThisWaivOffsetAmount":
                    ExecSQL += " and DetailType = 'Fef_Cab_WaivAmount' ";
                    break;
                case "TotalDueAmount":
                    ExecSQL += " and (DetailType = 'BeginBefPeriodDebtsAmount' or DetailType = 'BeginBefThisDebtsAmount'  or DetailType = 'Fab_DueAmount') ";
                    break;
                case "TotalPaidAmount":
                    // The outer parentheses matter because SQL AND binds tighter than OR. Without
                    // them, the user and StatID conditions would guard only the first alternative,
                    // and rows of other users would match the later ones.
                    ExecSQL += " and (DetailType = case when (IsReplace = 1) then 'Fe_Ced_PaidAmount' else 'Fe_Ccd_PaidAmount' end or DetailType = case when (IsReplace = 1) then 'Fef_Cad_PaidAmount' else 'Fef_Ccd_PaidAmount' end or DetailType = 'Fab_Ccd_PaidAmount' or DetailType = 'Fab_Cc_PaidAmount') ";
                    break;
                case "TotalPrecOffsetAmount":
                    ExecSQL += " and (DetailType = case when (IsReplace = 1) then 'Fe_Ced_PrecAmount' else 'Fe_Ccd_PrecAmount' end or DetailType = case when (IsReplace = 1) then 'Fef_Cad_PrecAmount' else 'Fef_Ccd_PrecAmount' end  or DetailType = 'Fab_Ccd_PrecAmount' or DetailType = 'Fab_Cc_PrecAmount')";
                    break;
                case "TotalWaivOffsetAmount":
                    ExecSQL += " and (DetailType = 'Fe_Ceb_WaivAmount' or DetailType = 'Fef_Cab_WaivAmount'  or DetailType = 'Fab_Ccd_WaivAmount' or DetailType = 'Fab_Cc_WaivAmount')";
                    break;
                case "TotalDebtsAmount":
                    ExecSQL += " and (DetailType = 'BefLastDebtsAmount' or DetailType = 'BefThisDebtsAmount'  or DetailType = 'CurDebtsAmount') ";
                    break;
                default:
                    // Any other hiDetailType is used as a literal DetailType code with its quotes
                    // doubled. For example, X'Y becomes DetailType = 'X''Y'.
                    ExecSQL = ExecSQL + " and DetailType = '" + EscapeSql(vhiDetailType.ToString()) + "' ";
                    break;
            }
            // Pages the merged detail view by IID. As in LoadData, the page and rows columns must
            // be present in Data.
            ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, ExecSQL, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 0, "view_HSPR_FeesCorpChargeRateDetail_MergeFilter", "IID");

            string ResultByEasyGrid = JSONHelper.ToEasyUiGrid(ds);
            return ResultByEasyGrid;


        }
        /// <summary>
        /// 屏蔽不可添加到数据表中的名字中的字符
        /// </summary>
        /// <param name="ColName"></param>
        /// <returns></returns>
        private string RlpColName(string ColName)
        {
            // Replaces every ASCII parenthesis with its full-width form. For example, Fee(A)
            // becomes Fee（A）.
            ColName = ColName.Replace("(", "（");
            ColName = ColName.Replace(")", "）");
            return ColName;
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // A null input comes back as null instead of throwing. Otherwise each single quote is
            // doubled, so O'Neil becomes O''Neil and stays inside one SQL string literal.
            if (value == null)
            {
                return value;
            }
            return value.Replace("'", "''");
        }
        /// <summary>
        /// 取得进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            //任务
            Tb_Task tb_Task = new Tb_Task();
            // Only UserCode and TaskName are read back from this object. They are used to find the
            // Tb_Task row that StartTask keeps for this user and report.
            tb_Task.Id = Guid.NewGuid().ToString();
            tb_Task.UserCode = Bp.LoginUserCode.ToString();
            tb_Task.StartDate = DateTime.Now;
            tb_Task.TaskName = "收费率统计报表-管家";

            // TaskName is a constant here, so only the user code goes through EscapeSql.
            string sqlText = "SELECT  * FROM Tb_Task WHERE UserCode='" + EscapeSql(tb_Task.UserCode.ToString()) + "' AND TaskName='" + tb_Task.TaskName.ToString() + "'";
            DbHelperSQLP dbHelperSQLP = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
            DataTable dataTable = dbHelperSQLP.Query(sqlText).Tables[0];
            if (dataTable.Rows.Count > 0)
            {
                // When Curr equals 100, which is the Amount that StartTask gives the task, the job
                // is closed through Proc_Job_End. Any lower value just returns the row.
                if (AppGlobal.StrToInt(dataTable.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
                    {
                        // Joins CorpID, user code and report name with underscores. These are the
                        // same three values StartTask hands to Proc_Job_Begin as @CorpID,
                        // @UserCode and @ReportName.
                        string vJobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_收费率统计报表-管家";
                        var p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", vJobName);
                        int r = conn.Execute("Proc_Job_End", p, commandTimeout: 120, commandType: CommandType.StoredProcedure);
                    }
                }
            }
            // Returns the row as it was read before Proc_Job_End ran. If no task row exists yet,
            // the serialised table has no rows.
            return JSONHelper.FromDataTable(dataTable);
        }
        /// <summary>
        /// 开始任务
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {
            BasePage BasePageService = new BasePage();
            DataRow dr = Data.Rows[0];

            //任务
            Tb_Task tb_Task = new Tb_Task();
            tb_Task.Id = Guid.NewGuid().ToString();
            // This handler takes the user code and connection string from a new BasePage, while
            // the other handlers read them from Bp.
            tb_Task.UserCode = BasePageService.LoginUserCode.ToString();
            tb_Task.StartDate = DateTime.Now;
            tb_Task.TaskName = "收费率统计报表-管家";
            tb_Task.MessageInfo = "初始化报表";
            tb_Task.SqlEx = "";
            // Amount 100 is the value TakeProgress compares Curr against, and Curr starts at 0.
            tb_Task.Amount = 100;
            tb_Task.Curr = 0;

            IDbConnection conn = new SqlConnection(BasePageService.ContionString_Burst_Charge_Main);
            string result = "true";

            string sqlText = "SELECT  * FROM Tb_Task WHERE UserCode='" + EscapeSql(tb_Task.UserCode.ToString()) + "' AND TaskName='" + tb_Task.TaskName.ToString() + "'";
            DbHelperSQLP dbHelperSQLP = new DbHelperSQLP(BasePageService.ContionString_Burst_Charge_Main);
            DataTable dataTable = dbHelperSQLP.Query(sqlText).Tables[0];
            // One Tb_Task row is kept per user code and task name. The first run inserts it. Later
            // runs reload it by Id and reset Curr, IsComplete and MessageInfo, so a finished
            // earlier run no longer reads as Curr 100 to TakeProgress.
            if (dataTable.Rows.Count <= 0)
            {
                conn.Insert(tb_Task);
                result = "true";
            }
            else
            {
                string updateSQL = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                var model = conn.Query<Tb_Task>(updateSQL, new { Id = dataTable.Rows[0]["Id"].ToString() }).SingleOrDefault();
                model.Curr = 0;
                model.IsComplete = 0;
                model.MessageInfo = "初始化报表";
                conn.Update(model);
            }
            //调用存储过程

            this.ExecuteStat(Data);
            // The result is "true" on both branches. Failures surface as exceptions from the
            // queries or from ExecuteStat.
            return result;
        }

        /// <summary>
        /// Gathers report filters from the optional columns of Data and queues the report as a job.
        /// It builds an exec statement for Proc_HSPR_FeesChargeRate_HouseKeeper_Static and hands it
        /// as text to Proc_Job_Begin instead of running it directly.
        /// </summary>
        private void ExecuteStat(DataTable Data)
        {
            string vUserCode = "";
            int vCorpID = 0;
            string vCommID = "";
            string vOrganCode = "";
            string vEditBeginDate = "";
            string vEditEndDate = "";
            string vChargeBeginDate = "";
            string vChargeEndDate = "";
            string vCorpCostIDs = "";
            string vCostIDs = "";
            string vStanIDs = "";

            string vRoomIDs = "";
            string vParkIDs = "";
            string vRegionSNums = "";
            string vRoomStates = "";
            string vBuildSNums = "";
            string vCarparkIDs = "";

            string vCustTypeID = "";
            string vChargeTypeID = "";
            string vCustID = "";
            string vRoomID = "";

            string vListType = "0";// 0-客户类别  1-楼栋区域 2-项目楼栋 3-车位类别收费率统计表
            string vFeesDateType = "1";//1：委托收款，2：抄表计费 3：账单到期
            string vIsDetail = "0";//如果不选，看到最末级收费标准代码，不能区分分期 如果选中，区分分期
            string vhiIsPrec = "0";
            string vIsGather = "0";
            DataRow dr = Data.Rows[0];
            vUserCode = Bp.LoginUserCode;
            vCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            // CommIDs and OrganCode fall back to the login's values when their columns are absent.
            // Every other filter keeps its initial default.
            if (Data.Columns.Contains("CommIDs"))
            {
                vCommID = dr["CommIDs"].ToString();
            }
            else
            {
                vCommID = Bp.LoginCommID; ;
            }
            if (Data.Columns.Contains("OrganCode"))
            {
                vOrganCode = dr["OrganCode"].ToString();
            }
            else
            {
                vOrganCode = Bp.LoginOrganCode;
            }
            if (Data.Columns.Contains("EditBeginDate"))
            {
                // Edit dates go through StrDateToDate and charge dates through StrDateToDateHMS,
                // so the two pairs are formatted by different helpers.
                vEditBeginDate = AppGlobal.StrDateToDate(dr["EditBeginDate"].ToString());
            }
            if (Data.Columns.Contains("EditEndDate"))
            {
                vEditEndDate = AppGlobal.StrDateToDate(dr["EditEndDate"].ToString());
            }
            if (Data.Columns.Contains("ChargeBeginDate"))
            {
                vChargeBeginDate = AppGlobal.StrDateToDateHMS(dr["ChargeBeginDate"].ToString());
            }
            if (Data.Columns.Contains("ChargeEndDate"))
            {
                vChargeEndDate = AppGlobal.StrDateToDateHMS(dr["ChargeEndDate"].ToString());
            }
            if (Data.Columns.Contains("CorpCostIDs"))
            {
                vCorpCostIDs = dr["CorpCostIDs"].ToString();
            }
            if (Data.Columns.Contains("CostIDs"))
            {
                vCostIDs = dr["CostIDs"].ToString();
            }
            if (Data.Columns.Contains("StanIDs"))
            {
                vStanIDs = dr["StanIDs"].ToString();
            }
            if (Data.Columns.Contains("RoomIDs"))
            {
                vRoomIDs = dr["RoomIDs"].ToString();
            }
            if (Data.Columns.Contains("ParkIDs"))
            {
                vParkIDs = dr["ParkIDs"].ToString();
            }
            if (Data.Columns.Contains("RegionSNums"))
            {
                vRegionSNums = dr["RegionSNums"].ToString();
            }
            if (Data.Columns.Contains("RoomStates"))
            {
                vRoomStates = dr["RoomStates"].ToString();
            }
            if (Data.Columns.Contains("BuildSNums"))
            {
                vBuildSNums = dr["BuildSNums"].ToString();
            }
            if (Data.Columns.Contains("CarparkIDs"))
            {
                vCarparkIDs = dr["CarparkIDs"].ToString();
            }
            if (Data.Columns.Contains("CustTypeID"))
            {
                vCustTypeID = dr["CustTypeID"].ToString();
            }
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                vChargeTypeID = dr["ChargeTypeID"].ToString();
            }
            if (Data.Columns.Contains("CustID"))
            {
                vCustID = dr["CustID"].ToString();
            }
            if (Data.Columns.Contains("RoomID"))
            {
                vRoomID = dr["RoomID"].ToString();
            }
            if (Data.Columns.Contains("ListType"))
            {
                vListType = dr["ListType"].ToString();
            }
            if (Data.Columns.Contains("FeesDateType"))
            {
                vFeesDateType = dr["FeesDateType"].ToString();
            }
            if (Data.Columns.Contains("IsDetail"))
            {
                vIsDetail = dr["IsDetail"].ToString();
            }
            if (Data.Columns.Contains("hiIsPrec"))
            {
                vhiIsPrec = dr["hiIsPrec"].ToString();
            }
            if (Data.Columns.Contains("IsGather"))
            {
                vIsGather = dr["IsGather"].ToString();
            }
            long vCustTypeIDL = AppGlobal.StrToLong(vCustTypeID);
            long vChargeTypeIDL = AppGlobal.StrToLong(vChargeTypeID);
            using (IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
            {
                // The statement receives CommID, user code, both edit dates, both charge dates,
                // CostIDs, RegionSNums, BuildSNums and CustTypeID. ' 23:59:59' is appended to the
                // edit end date so the whole last day falls in range. CustTypeID is placed
                // unquoted, so it passes through StrToLong instead of EscapeSql.
                string vStaticSQL = "exec Proc_HSPR_FeesChargeRate_HouseKeeper_Static @CommID='" + EscapeSql(vCommID) + "',@SearchUserCode='" + EscapeSql(vUserCode) + "',@FeeDueDate1 ='" + EscapeSql(vEditBeginDate) + "',@FeeDueDate2='" + EscapeSql(vEditEndDate) + " 23:59:59',@ChargeDate1='" + EscapeSql(vChargeBeginDate) + "',@ChargeDate2='" + EscapeSql(vChargeEndDate) + "',@CostIDs='" + EscapeSql(vCostIDs) + "',@RegionSNums='" + EscapeSql(vRegionSNums) + "',@BuildSNums='" + EscapeSql(vBuildSNums) + "',@CustTypeID=" + AppGlobal.StrToLong(vCustTypeID).ToString();

                var p = new DynamicParameters();
                p.Add("@CorpID", Bp.LoginCorpID);
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "收费率统计报表-管家");
                p.Add("@ExecuteSQL", vStaticSQL);
                // Proc_Job_Begin gets the statement text and the report name, which is also the
                // TaskName of the Tb_Task row, and runs with a 120-second command timeout.
                int r = conn.Execute("Proc_Job_Begin", p, commandTimeout: 120, commandType: CommandType.StoredProcedure);
            }
        }
    }
}
