/*
 * Runs a charge-rate report as a queued job and serves its results, with parameters taken from the
 * first row of a DataTable. StartTask creates or resets the user's Tb_Task row and queues an exec
 * of Proc_Hspr_ChargeRate_LY through Proc_Job_Begin. TakeProgress reports that row and calls
 * Proc_Job_End when Curr reaches 100. LoadData pages Tb_hspr_ChargeRate_LY by UserCode, and
 * LoadDataDetail pages a detail view by SearchUserCode. Data calls use Bp.LoginSQLRpConnStr,
 * except the StatID lookup, which uses Bp.LoginSQLConnStr.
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
    public class FeesCorpChargeRate_zt : PubInfo
    {
        /// <summary>
        /// Routes OpType to one of four handlers and returns that handler's string. An unknown
        /// OpType yields the empty string. An empty Data table throws at Rows[0] before dispatch.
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
            // Rows are filtered by UserCode, the same value ExecuteStat sends to the procedure as
            // @UserCode, with quotes doubled.
            string ExecSQL = " and UserCode ='" + EscapeSql(Bp.LoginUserCode) + "' ";
            // IsGather = 1 keeps only rows with CommID 999999. Any other value, including a
            // missing IsGather column, drops those rows but keeps the row whose 项目名称 column is 合计.
            if (isGather == 1)
            {
                ExecSQL += " and CommID=999999 ";
            }
            else
            {
                ExecSQL += " and (CommID <> 999999 or 项目名称='合计' )";
            }
            DataSet ds = new DataSet();
            // A copy of the finished filter is stored on Bp.LoginExcelSQL, replacing any earlier
            // value.
            Bp.LoginExcelSQL = ExecSQL;

            // Pages the table sorted by OrganCode, CommId, CostCode with StateID as key. The page
            // and rows columns are read unchecked, so both must exist.
            ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, ExecSQL, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "OrganCode,CommId,CostCode ", 0, "Tb_hspr_ChargeRate_LY", "StateID");

            // The total is read from TotalSize in the first row of the second result table, so
            // GetList must return that table.
            string ResultByEasyGrid = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), ds.Tables[0]);
            return ResultByEasyGrid;


        }
        /// <summary>
        /// 收费率统计报表-明细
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

            // The StatType = 1 lookup runs on Bp.LoginSQLConnStr, while the detail rows themselves
            // are paged from Bp.LoginSQLRpConnStr.
            String vExecSQL = " and StatID = " + vStatID + " and StatType = 1";
            VelneRo velneRoService = new VelneRo(Bp.LoginSQLConnStr);
            DataTable dtTemp = velneRoService.HSPR_FeesCorpChargeRate_Filter(vExecSQL);

            if (dtTemp.Rows.Count > 0)
            {
                vIsGather = true;
            }
            dtTemp.Dispose();
            //=======查询相应的数据=======
            string ExecSQL = " and SearchUserCode ='" + EscapeSql(Bp.LoginUserCode) + "' ";
            // A StatType = 1 match drops the StatID condition, leaving all of the user's detail
            // rows. Otherwise, for example, StatID 42 adds and StatID = 42.
            if (!vIsGather)
            {
                ExecSQL = ExecSQL + " and StatID = " + vStatID + " ";
            }

            // 查询欠费明细[管家]
            //---------------------------------
            //欠费明细
            switch (vhiDetailType)
            {
                // Maps hiDetailType to DetailType codes, with Total* cases grouping several codes
                // in one set of parentheses.
                case "CurDueAmount":
                    ExecSQL += " and (DetailType = 'Fab_DueAmount') ";
                    break;
                case "BefLastPaidAmount":
                    // The CASE chooses per row. IsReplace = 1 requires Fe_Ced_PaidAmount, and any
                    // other value, NULL included, requires Fe_Ccd_PaidAmount.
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
                    // The surrounding parentheses keep the user and StatID conditions applied to
                    // every alternative, since AND binds tighter than OR.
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
                    // Unlisted types are compared literally after quote doubling, so X'Y becomes
                    // DetailType = 'X''Y'.
                    ExecSQL = ExecSQL + " and DetailType = '" + EscapeSql(vhiDetailType.ToString()) + "' ";
                    break;
            }
            // Pages the merged detail view by IID. The page and rows columns must be present.
            ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, ExecSQL, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 0, "view_HSPR_FeesCorpChargeRateDetail_MergeFilter", "IID");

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
            // Every ASCII parenthesis becomes its full-width form, so Fee(A) turns into Fee（A）.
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
            // Null passes through unchanged. Otherwise each single quote is doubled, so O'Neil
            // becomes O''Neil.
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
            tb_Task.Id = Guid.NewGuid().ToString();
            tb_Task.UserCode = Bp.LoginUserCode.ToString();
            tb_Task.StartDate = DateTime.Now;
            // Only UserCode and TaskName are used, to find the row StartTask keeps for this
            // report.
            tb_Task.TaskName = "收费率统计_领悦";

            string sqlText = "SELECT  * FROM Tb_Task WHERE UserCode='" + EscapeSql(tb_Task.UserCode.ToString()) + "' AND TaskName='" + tb_Task.TaskName.ToString() + "'";
            DbHelperSQLP dbHelperSQLP = new DbHelperSQLP(Bp.LoginSQLRpConnStr);
            DataTable dataTable = dbHelperSQLP.Query(sqlText).Tables[0];
            if (dataTable.Rows.Count > 0)
            {
                // Curr equal to 100, the Amount StartTask sets, triggers Proc_Job_End. Lower
                // values only return the row.
                if (AppGlobal.StrToInt(dataTable.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        // Joins Bp.LoginCorpID, the user code and the report name with
                        // underscores.
                        string vJobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_收费率统计_领悦";
                        var p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", vJobName);
                        int r = conn.Execute("Proc_Job_End", p, commandTimeout: 120, commandType: CommandType.StoredProcedure);
                    }
                }
            }



            // Returns the row read before Proc_Job_End ran. With no task row, the table has no
            // rows.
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
            // User code and connection string come from a new BasePage here rather than from Bp.
            tb_Task.UserCode = BasePageService.LoginUserCode.ToString();
            tb_Task.StartDate = DateTime.Now;
            tb_Task.TaskName = "收费率统计_领悦";
            tb_Task.MessageInfo = "初始化报表";
            tb_Task.SqlEx = "";
            // Amount 100 is the target TakeProgress checks, and Curr starts at 0.
            tb_Task.Amount = 100;
            tb_Task.Curr = 0;

            IDbConnection conn = new SqlConnection(BasePageService.LoginSQLRpConnStr);
            string result = "true";

            string sqlText = "SELECT  * FROM Tb_Task WHERE UserCode='" + EscapeSql(tb_Task.UserCode.ToString()) + "' AND TaskName='" + tb_Task.TaskName.ToString() + "'";
            DbHelperSQLP dbHelperSQLP = new DbHelperSQLP(BasePageService.LoginSQLRpConnStr);
            DataTable dataTable = dbHelperSQLP.Query(sqlText).Tables[0];
            // A single row per user and task name is inserted on the first run. Later runs reset
            // Curr, IsComplete and MessageInfo, so an earlier completed run stops reading as Curr
            // 100.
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
            // Both branches return "true", so errors only appear as exceptions.
            return result;
        }

        /// <summary>
        /// Collects filters from optional columns of Data and queues an exec of
        /// Proc_Hspr_ChargeRate_LY as a job through Proc_Job_Begin, without running the statement
        /// directly.
        /// </summary>
        private void ExecuteStat(DataTable Data)
        {
            string vUserCode = "";
            int vCorpID = 0;
            string vCommID = "";
            string vEditBeginDate = "";
            string vEditEndDate = "";
            string YearMonth = "";
            string vChargeBeginDate = "";
            string vChargeEndDate = "";
            string vCostIDs = "";

            string vIsHigh = "0";
            string vIsRefund = "0";

            DataRow dr = Data.Rows[0];
            vUserCode = Bp.LoginUserCode;
            vCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            // Without a CommIDs column, vCommID stays empty because there is no fallback to a
            // login value.
            if (Data.Columns.Contains("CommIDs"))
            {
                vCommID = dr["CommIDs"].ToString();
            }
            if (Data.Columns.Contains("EditBeginDate"))
            {
                vEditBeginDate = AppGlobal.StrDateToDate(dr["EditBeginDate"].ToString());
            }
            if (Data.Columns.Contains("EditEndDate"))
            {
                vEditEndDate = AppGlobal.StrDateToDate(dr["EditEndDate"].ToString());
            }
            if (Data.Columns.Contains("YearMonth"))
            {
                YearMonth = dr["YearMonth"].ToString();
            }
            if (Data.Columns.Contains("ChargeBeginDate"))
            {
                vChargeBeginDate = AppGlobal.StrDateToDate(dr["ChargeBeginDate"].ToString());
            }
            if (Data.Columns.Contains("ChargeEndDate"))
            {
                vChargeEndDate = AppGlobal.StrDateToDate(dr["ChargeEndDate"].ToString());
            }
            if (Data.Columns.Contains("CostIDs"))
            {
                vCostIDs = dr["CostIDs"].ToString();
            }
            if (Data.Columns.Contains("IsHigh"))
            {
                vIsHigh = dr["IsHigh"].ToString();
            }

            if (Data.Columns.Contains("IsRefund"))
            {
                vIsRefund = dr["IsRefund"].ToString();
            }
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                // The statement receives CommIDs, YearMonth, the user code and CostIDs, which is
                // sent as @CorpCostIDs. Each value is quoted and escaped.
                string vStaticSQL = "exec Proc_Hspr_ChargeRate_LY @CommIDs='" + EscapeSql(vCommID) + "',@YearMonth ='" + EscapeSql(YearMonth) + "',@UserCode='" + EscapeSql(vUserCode) + "',@CorpCostIDs='" + EscapeSql(vCostIDs) + "'";

                var p = new DynamicParameters();
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "收费率统计_领悦");
                p.Add("@ExecuteSQL", vStaticSQL);

                // Proc_Job_Begin receives the statement text, the user code and the report name,
                // which matches the Tb_Task TaskName, and runs with a 120-second timeout.
                int r = conn.Execute("Proc_Job_Begin", p, commandTimeout: 120, commandType: CommandType.StoredProcedure);
            }

        }

    }
}
