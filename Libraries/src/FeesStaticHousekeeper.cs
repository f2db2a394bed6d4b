/*
 * Runs the housekeeper fee-rate report as a background job and serves its progress and result
 * pages. Operate sends each OpType to one of four handlers. StartTask creates or resets the
 * current user's Tb_Task row for the fixed report name, then ExecuteStat builds an exec statement
 * for Proc_HSPR_FeesCorpHousekeeperRate_Static and passes it to Proc_Job_Begin. TakeProgress reads
 * the same Tb_Task row and calls Proc_Job_End once Curr reaches 100. LoadData and LoadDataDetail
 * page through views filtered by the same SearchUserCode that ExecuteStat passes to the statistics
 * procedure.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Model;
using ELBELIA.Model.Task;
using Common;
using Dapper;
using DapperExtensions;

namespace Libraries
{
    /// <summary>
    /// 收费综合统计管费
    /// </summary>
    public class FeesStaticHousekeeper : PubInfo
    {
        /// <summary>
        /// Dispatches on OpType and returns the handler's string unchanged; each handler reads its
        /// inputs from the first row of Data.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            EasyUiTree easyTree = new EasyUiTree();
            DataSet ds = new DataSet();

            // Reading Rows[0] before the switch means an empty Data table throws
            // IndexOutOfRangeException for every OpType.
            DataRow DataRow = Data.Rows[0];

            System.Text.StringBuilder SearchInfo = new System.Text.StringBuilder();
            // An OpType that matches no case leaves result as the empty string.
            switch (OpType)
            {
                #region 装入时获取数据
                case "LoadData":
                    result = LoadData(Data);
                    break;
                #endregion
                case "StartTask":
                    result = StartTask(Data);
                    break;
                case "TakeProgress":
                    result = TakeProgress(Data);
                    break;
                case "LoadDataDetail":
                    result = LoadDataDetail(Data);
                    break;
            }
            return result;
        }


        #region 装入时获取数据
        /// <summary>
        /// Returns one page of summary rows for the current user as EasyUI grid JSON; page and rows
        /// must be present in the first row, since Convert.ToInt32 is applied to them directly.
        /// </summary>
        private string LoadData(DataTable Data)
        {
            int pageCount;
            //定义总记录数变量
            int recordCount;
            //定义总页数变量
            DataRow DataRow = Data.Rows[0];

            string IsGather = "";
            // IsGather is optional; a missing column leaves it as the empty string before parsing.
            if (Data.Columns.Contains("IsGather"))
            {
                IsGather = DataRow["IsGather"].ToString();
            }
            int nIsGather = AppGlobal.StrToInt(IsGather);
            //查询条件
            string wheresql = " and SearchUserCode ='" + Bp.LoginUserCode + "' ";
            // The CorpCostID = 0 filter applies only when the parsed value equals 1, so "1" adds
            // it and "0" leaves it off.
            if (nIsGather == 1)
            {
                wheresql += " and CorpCostID = 0 ";
            }
            DataSet ds = new DataSet();

            // Sorts by OrderCode and keys rows by StatID on the filter view; pageCount and
            // recordCount are filled but the total comes from the returned DataSet instead.
            ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, wheresql, Convert.ToInt32(DataRow["page"]), Convert.ToInt32(DataRow["rows"].ToString()), "OrderCode", 0, "view_HSPR_FeesCorpHouseKeeperRate_Filter", "StatID");
            // The grid total is read from TotalSize in the first row of the second result table,
            // so GetList must return at least two tables here.
            string results = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), ds.Tables[0]);
            return results;
        }

        /// <summary>
        /// Returns one page of detail rows behind a single summary cell: hiStatID picks the summary
        /// row and hiDetailType picks which amount is broken down.
        /// </summary>
        private string LoadDataDetail(DataTable Data)
        {
            int pageCount;
            //定义总记录数变量
            int recordCount;
            //定义总页数变量
            DataRow DataRow = Data.Rows[0];

            DataSet ds = new DataSet();

            string hiStatID = "";
            string hiDetailType = "";
            //页面相关字段赋值开始
            if (Data.Columns.Contains("hiStatID"))
            {
                hiStatID = DataRow["hiStatID"].ToString();
            }
            if (Data.Columns.Contains("hiDetailType"))
            {
                hiDetailType = DataRow["hiDetailType"].ToString();
            }
            // hiIsPrec defaults to 1 when the column is absent.
            int hiIsPrec = 1;
            if (Data.Columns.Contains("hiIsPrec"))
            {
                hiIsPrec = AppGlobal.StrToInt(DataRow["hiIsPrec"].ToString());
            }
            long StatID = AppGlobal.StrToLong(hiStatID);
            //页面相关字段赋值结束

            //查询条件
            bool needStat = false;
            string wheresql = " and SearchUserCode ='" + Bp.LoginUserCode + "' ";
            // needStat is false, so the StatID filter is always appended; hiStatID "25" gives "
            // and StatID = 25 ".
            if (!needStat) { wheresql += " and StatID = " + StatID.ToString() + " "; }
            // Maps a summary column name to the DetailType values that make it up. Total columns
            // OR several types together, and several cases pick one of two DetailType names per
            // row through a SQL CASE on IsReplace: for BefLastPaidAmount, a row with IsReplace = 1
            // matches only Fe_Ced_PaidAmount, and any other row matches only Fe_Ccd_PaidAmount.
            switch (hiDetailType)
            {
                case "CurDueAmount":
                    wheresql += " and (DetailType = 'Fab_DueAmount') ";
                    break;
                case "BefLastPaidAmount":
                    wheresql += " and DetailType = case when (IsReplace = 1) then 'Fe_Ced_PaidAmount' else 'Fe_Ccd_PaidAmount' end ";
                    break;
                case "BefThisPaidAmount":
                    wheresql += " and DetailType = case when (IsReplace = 1) then 'Fef_Cad_PaidAmount' else 'Fef_Ccd_PaidAmount' end ";
                    break;
                case "BefLastPrecOffsetAmount":
                    wheresql += " and DetailType = case when (IsReplace = 1) then 'Fe_Ced_PrecAmount' else 'Fe_Ccd_PrecAmount' end ";
                    break;
                case "BefThisPrecOffsetAmount":
                    wheresql += " and DetailType = case when (IsReplace = 1) then 'Fef_Cad_PrecAmount' else 'Fef_Ccd_PrecAmount' end ";
                    break;
                case "BefThisWaivOffsetAmount":
                    wheresql += " and DetailType = 'Fef_Cab_WaivAmount' ";
                    break;
                case "TotalDueAmount":
                    wheresql += " and (DetailType = 'BeginBefPeriodDebtsAmount' or DetailType = 'BeginBefThisDebtsAmount'  or DetailType = 'Fab_DueAmount') ";
                    break;
                case "TotalPaidAmount":
                    wheresql += " and (DetailType = case when (IsReplace = 1) then 'Fe_Ced_PaidAmount' else 'Fe_Ccd_PaidAmount' end or DetailType = case when (IsReplace = 1) then 'Fef_Cad_PaidAmount' else 'Fef_Ccd_PaidAmount' end or DetailType = 'Fab_Ccd_PaidAmount' or DetailType = 'Fab_Cc_PaidAmount') ";
                    break;
                case "TotalPrecOffsetAmount":
                    wheresql += " and (DetailType = case when (IsReplace = 1) then 'Fe_Ced_PrecAmount' else 'Fe_Ccd_PrecAmount' end or DetailType = case when (IsReplace = 1) then 'Fef_Cad_PrecAmount' else 'Fef_Ccd_PrecAmount' end  or DetailType = 'Fab_Ccd_PrecAmount' or DetailType = 'Fab_Cc_PrecAmount')";
                    break;
                case "TotalWaivOffsetAmount":
                    wheresql += " and (DetailType = 'Fe_Ceb_WaivAmount' or DetailType = 'Fef_Cab_WaivAmount'  or DetailType = 'Fab_Ccd_WaivAmount' or DetailType = 'Fab_Cc_WaivAmount')";
                    break;
                case "TotalDebtsAmount":
                    wheresql += " and (DetailType = 'BefLastDebtsAmount' or DetailType = 'BefThisDebtsAmount'  or DetailType = 'CurDebtsAmount') ";
                    break;
                // Any other hiDetailType is used directly as the DetailType value, with quotes
                // doubled by SqlEscape; an empty hiDetailType gives DetailType = ''.
                default:
                    wheresql += " and DetailType = '" + SqlEscape(hiDetailType.ToString()) + "' ";
                    break;
            }
            // Detail rows are sorted and keyed by IID on the merge view, and the whole DataSet
            // goes to ToEasyUiGrid rather than reading TotalSize as LoadData does.
            ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, wheresql, Convert.ToInt32(DataRow["page"]), Convert.ToInt32(DataRow["rows"].ToString()), "IID", 0, "view_HSPR_FeesCorpHouseKeeperRateDetail_MergeFilter", "IID");
            string results = JSONHelper.ToEasyUiGrid(ds);
            return results;
        }
        //格式化列名中多余的字符
        private string RlpColName(string ColName)
        {
            // Swaps ASCII parentheses for full-width ones, so "Amount(A)" becomes "Amount（A）".
            ColName = ColName.Replace("(", "（");
            ColName = ColName.Replace(")", "）");
            return ColName;
        }
        #endregion

        //转义SQL字符串中的单引号
        private static string SqlEscape(string value)
        {
            // Doubling each single quote keeps the value inside one SQL string literal, so "a'b"
            // becomes "a''b"; null gives the empty string.
            return value == null ? "" : value.Replace("'", "''");
        }


        /// <summary>
        /// 获取进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            // Returns the user's task row(s) as JSON and, when the job has finished, calls
            // Proc_Job_End.
            DataRow DataRow = Data.Rows[0];

            // Only UserCode and TaskName are used from this object, as the lookup key; it is not
            // written to the database here.
            Tb_Task task = new Tb_Task();

            //本次任务
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = Bp.LoginUserCode.ToString();
            task.StartDate = System.DateTime.Now;
            task.TaskName = "管家收费率报表";

            // Looks up the task by the same UserCode and TaskName pair that StartTask inserts or
            // resets.
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + task.UserCode.ToString() + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                // Only the first row is checked, and only a Curr of exactly 100 triggers the end
                // call.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {//完成调用汇总
                    using (IDbConnection cn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
                    {
                        // The job name joins corp ID, user code and report name with underscores,
                        // so corp "3" and user "u1" give "3_u1_" followed by the report name.
                        string sjname = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_" + "管家收费率报表";
                        var p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", sjname);
                        // The stored procedure call is given a 120-second command timeout.
                        cn.Execute("Proc_Job_End", p, commandTimeout: 120, commandType: CommandType.StoredProcedure);
                    }
                }
            }
            // The JSON reflects the row as read before Proc_Job_End ran, or an empty table when no
            // task exists.
            return JSONHelper.FromDataTable(dt);
        }
        /// <summary>
        /// 启动任务
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {
            // User code and connection string come from a newly created BasePage here, while the
            // other methods use Bp.
            BasePage bp = new BasePage();
            DataRow DataRow = Data.Rows[0];

            Tb_Task task = new Tb_Task();

            //本次任务
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = bp.LoginUserCode.ToString();
            task.StartDate = System.DateTime.Now;
            task.TaskName = "管家收费率报表";
            task.MessageInfo = "初始化报表";
            task.SqlEx = "";
            // Amount and Curr put progress on a 0–100 scale; TakeProgress treats Curr == 100 as
            // finished.
            task.Amount = 100;
            task.Curr = 0;

            var ConnectionString = bp.ContionString_Burst_Charge_Main;
            IDbConnection cn_buss = new SqlConnection(ConnectionString);


            string rt = "true";

            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(bp.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + task.UserCode.ToString() + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];
            // With no existing row a new task is inserted. Otherwise the first match is reloaded
            // by Id and reset to Curr 0 and IsComplete 0, so a previous run's Curr of 100 does not
            // make TakeProgress end the new job at once.
            if (dt.Rows.Count <= 0)
            {
                cn_buss.Insert<Tb_Task>(task); rt = "true";
            }
            else
            {
                string sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                var fnd = cn_buss.Query<Tb_Task>(sql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                fnd.Curr = 0; fnd.IsComplete = 0;
                fnd.MessageInfo = "初始化报表";
                cn_buss.Update<Tb_Task>(fnd);
            }

            //执行任务
            this.ExecuteStat(Data);

            return rt;
        }


        /// <summary>
        /// 执行统计任务
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteStat(DataTable Data)
        {
            //公共部分
            string SearchUserCode = "";//查询人	
            int curr_CorpID = 0;//查询企业集团ID
            string CommIDs = "";//区域ID字符串
            string OrganCode = "";//管理处代码
            string EditBeginDate = "";//开始日期（录入日期）
            string EditEndDate = "";//结束日期（录入日期）
            string ChargeBeginDate = "";//开始日期（缴费日期）
            string ChargeEndDate = "";//结束日期（缴费日期）
            string CorpCostIDs = "";//企业收费项目ID字符串
            string CostIDs = "";//管理处收费项目ID字符串
            string StanIDs = "";//管理处收费标准ID字符串
            string RoomIDs = "";//房屋ID字符串
            string ParkIDs = "";//车位ID字符串

            string RegionSNums = "";//小区分期
            string BuildSNums = "";//楼栋区间
            string RoomStates = "";//房屋状态
            string CarparkIDs = "";//车场
            string CustTypeID = "0";//客户类型
            string ChargeTypeID = "0";//收费方式
            string CustID = "0";//客户
            string RoomID = "0";//房屋
            string ListType = "0";    //连续显示产权、租赁费明细
            string FeesDateType = "1";	//报表类型（1-账务日期，2-缴费日期）
            string IsDetail = "0";	//是否系统参数-风格3及以上（是显示客户收费明细）
            string hiIsPrec = "0";    //统计预收金额
            string IsGather = "0";  //汇总表
            DataRow DataRow = Data.Rows[0];

            SearchUserCode = Bp.LoginUserCode;
            curr_CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            //区域ID段
            if (Data.Columns.Contains("CommIDs"))
            {
                CommIDs = DataRow["CommIDs"].ToString();
            }
            else
            {
                // Falls back to the login community only when the column is absent; a present but
                // empty value stays empty.
                CommIDs = Bp.LoginCommID;
            }

            if (Data.Columns.Contains("OrganCode"))
            {
                OrganCode = DataRow["OrganCode"].ToString();
            }
            else
            {
                // OrganCode likewise falls back to the login organisation only when the column is
                // missing.
                OrganCode = Bp.LoginOrganCode;
            }
            //开始日期（录入日期）
            if (Data.Columns.Contains("EditBeginDate"))
            {
                // Entry dates go through StrDateToDate, while the charge dates below use
                // StrDateToDateHMS.
                EditBeginDate = AppGlobal.StrDateToDate(DataRow["EditBeginDate"].ToString());
            }

            //结束日期（录入日期）
            if (Data.Columns.Contains("EditEndDate"))
            {
                EditEndDate = AppGlobal.StrDateToDate(DataRow["EditEndDate"].ToString());
            }

            //开始日期（缴款日期）
            if (Data.Columns.Contains("ChargeBeginDate"))
            {
                ChargeBeginDate = AppGlobal.StrDateToDateHMS(DataRow["ChargeBeginDate"].ToString());
            }
            //结束日期（缴费日期）
            if (Data.Columns.Contains("ChargeEndDate"))
            {
                ChargeEndDate = AppGlobal.StrDateToDateHMS(DataRow["ChargeEndDate"].ToString());
            }
            //企业收费项目ID
            if (Data.Columns.Contains("CorpCostIDs"))
            {
                CorpCostIDs = DataRow["CorpCostIDs"].ToString();
            }
            //收费项目ID
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDs = DataRow["CostIDs"].ToString();
            }
            //收费标准ID
            if (Data.Columns.Contains("StanIDs"))
            {
                StanIDs = DataRow["StanIDs"].ToString();
            }

            //房屋ID
            if (Data.Columns.Contains("RoomIDs"))
            {
                RoomIDs = DataRow["RoomIDs"].ToString();
            }

            //车位ID
            if (Data.Columns.Contains("ParkIDs"))
            {
                ParkIDs = DataRow["ParkIDs"].ToString();
            }

            //房屋分期
            if (Data.Columns.Contains("RegionSNums"))
            {
                RegionSNums = DataRow["RegionSNums"].ToString();
            }

            //房屋状态
            if (Data.Columns.Contains("RoomStates"))
            {
                RoomStates = DataRow["RoomStates"].ToString();
            }
            //楼栋区间
            if (Data.Columns.Contains("BuildSNums"))
            {
                BuildSNums = DataRow["BuildSNums"].ToString();
            }
            if (Data.Columns.Contains("CarparkIDs"))
            {
                CarparkIDs = DataRow["CarparkIDs"].ToString();
            }

            //客户类型
            if (Data.Columns.Contains("CustTypeID"))
            {
                CustTypeID = DataRow["CustTypeID"].ToString();
            }
            //结算方式
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                ChargeTypeID = DataRow["ChargeTypeID"].ToString();
            }
            //客户
            if (Data.Columns.Contains("CustID"))
            {
                CustID = DataRow["CustID"].ToString();
            }
            //房屋
            if (Data.Columns.Contains("RoomID"))
            {
                RoomID = DataRow["RoomID"].ToString();
            }
            //连续显示产权、租赁费明细
            if (Data.Columns.Contains("ListType"))
            {
                ListType = DataRow["ListType"].ToString();
            }
            //报表类型（1-账务日期，2-缴费日期）
            if (Data.Columns.Contains("FeesDateType"))
            {
                FeesDateType = DataRow["FeesDateType"].ToString();
            }
            //是否统计明细
            if (Data.Columns.Contains("IsDetail"))
            {
                IsDetail = DataRow["IsDetail"].ToString();
            }
            //统计预收金额
            if (Data.Columns.Contains("hiIsPrec"))
            {
                hiIsPrec = DataRow["hiIsPrec"].ToString();
            }
            //统计汇总表
            if (Data.Columns.Contains("IsGather"))
            {
                IsGather = DataRow["IsGather"].ToString();
            }

            long nCustTypeID = AppGlobal.StrToLong(CustTypeID);
            long nChargeTypeID = AppGlobal.StrToLong(ChargeTypeID);
            //统计收费执行期间管理费情况分析
            using (IDbConnection cn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
            {
                // String filters are quoted and passed through SqlEscape, while numeric ones are
                // re-parsed with StrToLong or StrToInt, so only numbers appear unquoted. For
                // example, CommIDs "1,2" becomes @CommIDs='1,2' and CustTypeID "5" becomes
                // @CustTypeID=5.
                var executeSQL = "exec Proc_HSPR_FeesCorpHousekeeperRate_Static @CommIDs='"
                    + SqlEscape(CommIDs) + "',@OrganCode='" + SqlEscape(OrganCode) + "',@SearchUserCode='" + SqlEscape(SearchUserCode) + "',@FeeDueDate1 ='" + SqlEscape(EditBeginDate) + "',@FeeDueDate2='" + SqlEscape(EditEndDate) + "',@ChargeDate1='" + SqlEscape(ChargeBeginDate) + "',@ChargeDate2='" + SqlEscape(ChargeEndDate) + "'"
                    + ",@CorpCostIDs='" + SqlEscape(CorpCostIDs) + "',@CostIDs='" + SqlEscape(CostIDs) + "',@StanIDs='" + SqlEscape(StanIDs) + "',@RoomIDs='" + SqlEscape(RoomIDs) + "',@ParkIDs='" + SqlEscape(ParkIDs) + "',@RegionSNums='" + SqlEscape(RegionSNums) + "',@RoomStates='" + SqlEscape(RoomStates) + "',@BuildSNums='" + SqlEscape(BuildSNums) + "',@CarparkIDs='" + SqlEscape(CarparkIDs) + "'"
                    + ",@CustTypeID=" + AppGlobal.StrToLong(CustTypeID).ToString() + ",@ChargeTypeID=" + AppGlobal.StrToLong(ChargeTypeID).ToString() + ",@CustID=" + AppGlobal.StrToLong(CustID).ToString() + ",@RoomID=" + AppGlobal.StrToLong(RoomID).ToString() + ",@ListType=" + AppGlobal.StrToInt(ListType).ToString() + ",@FeesDateType=" + AppGlobal.StrToInt(FeesDateType).ToString() + ",@IsDetail=" + AppGlobal.StrToInt(IsDetail).ToString() + ",@IsPrec=" + AppGlobal.StrToInt(hiIsPrec).ToString() + ",@IsGather=" + AppGlobal.StrToInt(IsGather).ToString() + "";

                var p = new DynamicParameters();
                p.Add("@CorpID", Bp.LoginCorpID);
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "管家收费率报表");
                p.Add("@ExecuteSQL", executeSQL);
                // The statement text is passed to Proc_Job_Begin as @ExecuteSQL together with
                // corp, user and report name, rather than being executed on this connection; the
                // 120-second timeout covers only this call.
                cn.Execute("Proc_Job_Begin", p, commandTimeout: 120, commandType: CommandType.StoredProcedure);
            }
        }

    }
}
