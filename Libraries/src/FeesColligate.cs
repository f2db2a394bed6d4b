/*
 * Builds a combined fee statistics report per user and serves it to grids. Operate maps an
 * operation name to one of four handlers. StartTask inserts or resets the user's Tb_Task progress
 * row, then ExecuteStat turns the request's filter columns into an exec statement for
 * Proc_HSPR_FeesCorpColligate_Static and passes that text to Proc_Job_Begin. TakeProgress polls
 * the same Tb_Task row and calls Proc_Job_End once Curr reaches 100. LoadData and LoadDataDetail
 * page through result views filtered by the logged-in user's SearchUserCode, so each user sees the
 * rows from their own statistics run.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using ELBELIA.Model.Task;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using Dapper;
using DapperExtensions;

namespace Libraries
{
    /// <summary>
    /// 综合收费统计表
    /// </summary>
    public class FeesColligate : PubInfo
    {
        /// <summary>
        /// Entry point for every request. OpType chooses the handler, and Data carries the request
        /// values in its first row.
        /// </summary>
        public override string Operate(string OpType,DataTable Data)
        {
            string RtnStr = "";

            //定义通用类
            EasyUiTree easyUiTree = new EasyUiTree();
            DataSet ds = new DataSet();

            // Indexing the first row means Data must contain at least one row, even for an unknown
            // OpType, or an IndexOutOfRangeException is thrown before the switch runs.
            DataRow Dr = Data.Rows[0];
            StringBuilder strParm = new StringBuilder();

            // An OpType matching none of the four cases falls to default and returns the empty
            // string.
            switch (OpType)
            {
                case "LoadData":
                    RtnStr = LoadData(Data); break;//主表(DataGrid)
                case "StartTask":
                    RtnStr = StartTask(Data); break;//统计开始            
                case "TakeProgress":
                    RtnStr = TakeProgress(Data); break;//进度
                case "LoadDataDetail":
                    RtnStr = LoadDataDetail(Data); break;//明细表(DataGrid)
                default:
                    break;
            }
            return RtnStr;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        private static string SqlStr(string Value)
        {
            // Every string value placed between single quotes in the SQL built in this class goes
            // through here. Null becomes an empty literal, and each quote is doubled, so O'Neil
            // becomes O''Neil. Numeric values are passed through StrToInt or StrToLong instead.
            return Value == null ? "" : Value.Replace("'", "''");
        }

        /// <summary>
        /// 主表查询加载
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            int pageCount; int recordCount;
            DataRow Dr = Data.Rows[0];

            string str_IsGather = "";
            // When the IsGather column is missing, the empty string goes to StrToInt, and the
            // company-wide filter is added only when the result is exactly 1.
            if (Data.Columns.Contains("IsGather"))
            {
                str_IsGather = Dr["IsGather"].ToString();
            }

            int i_IsGather = AppGlobal.StrToInt(str_IsGather);
       
            // SearchUserCode is the same login user code that ExecuteStat passes to the statistics
            // procedure, so the summary grid shows only rows from this user's run.
            string strWhere = " and SearchUserCode ='" + SqlStr(Bp.LoginUserCode) + "' ";
            if (i_IsGather==1)
            {
                // With IsGather = 1, only rows whose CorpCostID is 0 are listed.
                strWhere += " and CorpCostID = 0 "; //查询全公司
            }
            
            DataSet ds_User = new DataSet();

            // Page number and page size come from the request's page and rows columns;
            // Convert.ToInt32 throws if either is missing or not numeric. Rows are read from
            // view_HSPR_FeesCorpColligate_Filter sorted by OrderCode, with StatID as the key
            // column.
            ds_User = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount,
                strWhere, Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "OrderCode", 0, "view_HSPR_FeesCorpColligate_Filter", "StatID");



            //ToEasyUiDataGridJson
            string strJson = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds_User.Tables[1].Rows[0]["TotalSize"].ToString()), ds_User.Tables[0]);
            // The grid JSON above takes its total count from TotalSize in the first row of the
            // second result table, and its rows from the first table.
            return strJson;
        }
        /// <summary>
        /// LoadDataDetail
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadDataDetail(DataTable Data)
        {
            int pageCount; int recordCount;
            DataRow Dr = Data.Rows[0];
            DataSet ds_User = new DataSet();

            string hiStatID = "";
            string str_DetailType = "";
            // hiStatID and hiDetailType identify the summary row and the amount column the user
            // opened; when either column is missing it stays empty.
            if (Data.Columns.Contains("hiStatID"))
            {
                hiStatID = Dr["hiStatID"].ToString();
            }
            if (Data.Columns.Contains("hiDetailType"))
            {
                str_DetailType = Dr["hiDetailType"].ToString();
            }

            int str_hiIsPrec = 1;
            if (Data.Columns.Contains("hiIsPrec"))
            {
                str_hiIsPrec = AppGlobal.StrToInt(Dr["hiIsPrec"].ToString());
            }
            

            //检测是否存在
            long i_StatID = AppGlobal.StrToLong(hiStatID);
            bool blnIsExists = false;
            // StatID is embedded as a number from StrToLong, not as a quoted string. This lookup
            // checks whether the selected StatID belongs to a row with StatType 4.
            string strWhere = " and StatID = " + i_StatID.ToString() + " and StatType = 4";
            BusinessRule.VelneRo Fun = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main);
            DataTable dtStat = Fun.HSPR_FeesCorpColligate_Filter(strWhere);
            // Any matching row counts; only the existence of a row is kept, and the table is
            // disposed right after.
            if (dtStat.Rows.Count > 0)
            {
                blnIsExists = true;
            }
            dtStat.Dispose();


            // The filter always starts with the login user.
            strWhere = " and SearchUserCode ='" + SqlStr(Bp.LoginUserCode) + "' ";
            // If no StatType 4 row was found, the detail list is narrowed to the selected StatID.
            // For example, hiStatID "25" with no such row gives SearchUserCode plus StatID = 25.
            // If such a row exists, every StatID of this user is included, limited only by detail
            // type.
            if (!blnIsExists)
            {
                strWhere = strWhere + " and StatID = " + i_StatID.ToString() + " ";
            }

            #region 弹出列表收费类型
            // Maps the clicked amount column to one or more DetailType values in the detail view.
            // The CASE terms test the view row's own IsPrec column, not the request's hiIsPrec. A
            // row typed Fab_Ccd_PaidAmount1 is counted under CurPaidAmount when its IsPrec is 1
            // and under AftPaidAmount when its IsPrec is 0. When the condition fails, the CASE
            // yields '' and matches only an empty DetailType.
            switch (str_DetailType)                    //开始
            {
                case "CurDueAmount":
                    strWhere += " and (DetailType = 'Fab_DueAmount') "; break; //1.本期应收
                case "BefPaidThisAmount":
                    // Carried-forward paid amounts: Fab_Cc_PaidAmount always, plus
                    // Fab_Cc_PaidAmount1 for rows whose IsPrec is 1.
                    strWhere += " and (DetailType = 'Fab_Cc_PaidAmount' or DetailType = case when (IsPrec = 1) then 'Fab_Cc_PaidAmount1' else '' end) "; break; //2.本期前结转已缴

                case "BefPrecThisAmount":            //增加预缴-退预缴支出明确
                    // Carried-forward prepayments: Fab_Cc_PrecAmount always, plus the prepayment
                    // payoff type for rows whose IsPrec is 0, so refunds of prepayments appear
                    // with them.
                    strWhere += " and (DetailType = 'Fab_Cc_PrecAmount' or DetailType = case when (IsPrec = 0) then 'Fab_Cc_PrecPayOffAmount' else '' end) "; break; //3.本期前结转预缴
                case "BefPaidAmount":
                    strWhere += " and (DetailType = 'Fa_Ccd_PaidAmount') "; break; //4.本期前实缴
                case "CurPaidAmount":
                    strWhere += " and (DetailType = 'Fab_Ccd_PaidAmount' or DetailType = case when (IsPrec = 1) then 'Fab_Ccd_PaidAmount1' else '' end) "; break; //5.本期实缴
                case "AftPaidAmount":
                    // After-period paid collects four fixed types, plus Fab_Ccd_PaidAmount1 for
                    // rows whose IsPrec is 0, which CurPaidAmount then leaves out.
                    strWhere += " and (DetailType = 'Fb_Ccd_PaidAmount' or DetailType = 'Fa_Ccd_PaidAmount1' or DetailType = 'Fb_Ccd_PaidAmount1' or DetailType = case when (IsPrec = 0) then 'Fab_Ccd_PaidAmount1' else '' end) "; break; //6.本期后实缴
                case "BefPrecAmount":                //增加预缴-退预缴支出明确
                    // The prepayment columns before, during and after the period share one
                    // pattern: the period's PrecAmount type, plus its PrecPayOffAmount type when
                    // the row's IsPrec is 0.
                    strWhere += " and (DetailType = 'Fa_Ccd_PrecAmount' or DetailType = case when (IsPrec = 0) then 'Fa_Ccd_PrecPayOffAmount' else '' end) "; break; //7.本期前预缴符
                case "CurPrecAmount":                //增加预缴-退预缴支出明确
                    strWhere += " and (DetailType = 'Fab_Ccd_PrecAmount' or DetailType = case when (IsPrec = 0) then 'Fab_Ccd_PrecPayOffAmount' else '' end) "; break; //8.本期预缴
                case "AftPrecAmount":                //增加预缴-退预缴支出明确
                    strWhere += " and (DetailType = 'Fb_Ccd_PrecAmount' or DetailType = case when (IsPrec = 0) then 'Fb_Ccd_PrecPayOffAmount' else '' end) "; break; //9.本期后预缴
                case "BefWaivAmount":
                    strWhere += " and (DetailType = 'Fa_Ccd_WaivAmount') "; break; //10.本期前减免
                case "CurWaivAmount":
                    strWhere += " and (DetailType = 'Fab_Ccd_WaivAmount') "; break; //11.本期减免
                case "AftWaivAmount":
                    strWhere += " and (DetailType = 'Fb_Ccd_WaivAmount') "; break; //12.本期后减免
                case "BefRefundAmount":
                    strWhere += " and (DetailType = 'Fa_Ccd_RefundAmount') "; break; //13.本期预收前代退款
                case "CurRefundAmount":
                    strWhere += " and (DetailType = 'Fab_Ccd_RefundAmount') "; break; //14.本期预收代退款
                case "AftRefundAmount":
                    // After-period refund takes Fb_Ccd_RefundAmount together with all three refund
                    // types ending in 1.
                    strWhere += " and (DetailType = 'Fb_Ccd_RefundAmount' or DetailType = 'Fa_Ccd_RefundAmount1' or DetailType = 'Fab_Ccd_RefundAmount1'  or DetailType = 'Fb_Ccd_RefundAmount1'  ) "; break; //15.本期预收后退款
                default:
                    // Any other value is used as the DetailType itself after quote escaping. An
                    // absent hiDetailType therefore filters on DetailType = ''.
                    strWhere += " and DetailType = '" + SqlStr(str_DetailType.ToString()) + "' "; break;
            }//结束
            #endregion

            //数据参数设置
            ds_User = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount,
                strWhere, Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "IID", 0, "view_HSPR_FeesCorpColligateDetail_MergeFilter", "IID");

            //ToEasyUiDataGridJson
            string strJson = JSONHelper.ToEasyUiGrid(ds_User);
            return strJson;
        }
        /// <summary>
        /// 替换列名
        /// </summary>
        /// <param name="ColName"></param>
        /// <returns></returns>
        string RlpColName(string ColName)
        {
            // Replaces ASCII parentheses with their full-width forms, for example Fee(1) becomes
            // Fee（1）. Other characters are left unchanged.
            ColName = ColName.Replace("(","（");
            ColName = ColName.Replace(")", "）"); 
            return ColName;
        }
        /// <summary>
        ///  查询进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            DataRow Dr = Data.Rows[0];
       
                #region 数据
                // Only UserCode and TaskName from this entity are used, as the lookup key. The new
                // Id and StartDate are never saved here.
                Tb_Task Ent = new Tb_Task();
                Ent.Id = Guid.NewGuid().ToString(); //任务编码
                Ent.UserCode = Bp.LoginUserCode.ToString(); //用户帐号
                Ent.StartDate = DateTime.Now; //开始日期
                Ent.TaskName = "综合统计报表"; //任务名称
                #endregion

                #region 判断执行结束
                DbHelperSQLP helper = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
                // Looks up the progress row by the same user and task name that StartTask writes,
                // so polling finds the row StartTask inserted or reset.
                DataTable tbTask = helper.Query("SELECT  * FROM Tb_Task WHERE UserCode='" + SqlStr(Ent.UserCode.ToString()) + "' AND TaskName='" + SqlStr(Ent.TaskName.ToString()) + "'").Tables[0];
                if (tbTask.Rows.Count > 0)
                {
                    // Completion is judged on the first matching row only, when Curr equals 100,
                    // the Amount StartTask sets as the total.
                    if (AppGlobal.StrToInt(tbTask.Rows[0]["Curr"].ToString()) == 100)
                    {
                        using (IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.ContionString_Burst_Charge_Main))
                        {
                            // The job name joins corp ID, user code and report name with
                            // underscores, for example corp 12 and user u01 give 12_u01_综合统计报表.
                            // Proc_Job_End runs on every poll that finds Curr at 100, with a
                            // 120-second timeout.
                            string JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_" + "综合统计报表";
                            var p = new DynamicParameters();
                            p.Add("@UserCode", Bp.LoginUserCode);
                            p.Add("@JobName", JobName);
                            var newId = conn.Execute("Proc_Job_End", p, commandTimeout: 120, commandType: CommandType.StoredProcedure);
                        }



                    }
                }
                #endregion

                // The task rows are returned as read before Proc_Job_End ran. Before the first
                // StartTask the result holds no rows.
                return JSONHelper.FromDataTable(tbTask);
        }
        /// <summary>
        /// 开始统计
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {
            // This local BasePage hides the Bp member for the rest of this method, so the task row
            // and its connection use the new instance. ExecuteStat still reads the member Bp.
            BasePage Bp = new BasePage();
            DataRow Dr = Data.Rows[0];

            #region 任务进度
            // A fresh task starts at 0 of 100 with the initial message; TakeProgress treats Curr
            // 100 as finished.
            Tb_Task Ent = new Tb_Task();
            Ent.Id = Guid.NewGuid().ToString(); //任务编码
            Ent.UserCode = Bp.LoginUserCode.ToString(); //用户帐号
            Ent.StartDate = DateTime.Now; //开始日期
            Ent.TaskName = "综合统计报表"; //任务名称
            Ent.MessageInfo = "初始化报表"; //消息提示
            Ent.SqlEx = "";//存储过程或语句描述 
            Ent.Amount = 100; //进度总数量
            Ent.Curr = 0; //进度已完成数量

            IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.ContionString_Burst_Charge_Main);
            string strJson = "true";

            DbHelperSQLP helper = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
            DataTable tbTask = helper.Query("SELECT  * FROM Tb_Task WHERE UserCode='" + SqlStr(Ent.UserCode.ToString()) + "' AND TaskName='" + SqlStr(Ent.TaskName.ToString()) + "'").Tables[0];
            // With no row for this user and report, the new entity is inserted.
            if (!(tbTask.Rows.Count > 0))
            {        
                conn.Insert<Tb_Task>(Ent, null, null);
                strJson = "true";
            }
            else
            {
                #region //汇总统计
                string sql = @"SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // An existing row is reloaded by its Id and reset to Curr 0 and IsComplete 0. Its
                // Id is kept, so later polls by user and task name still find the same row.
                Tb_Task NewEnt = conn.Query<Tb_Task>(sql, new { Id = tbTask.Rows[0]["Id"].ToString() }).SingleOrDefault();
                NewEnt.Curr = 0;
                NewEnt.IsComplete = 0;
                NewEnt.MessageInfo = "初始化报表"; //消息提示
                conn.Update<Tb_Task>(NewEnt);
                #endregion
            }                
        

            //统计条件
            ExecuteStat(Data);

       

            #endregion

            // The result is "true" on both the insert and the reset path. Failures in the database
            // calls or in ExecuteStat are not caught, so they propagate as exceptions instead of
            // producing a different string.
            return strJson;
        }

      

        /// <summary>
        /// 执行统计
        /// </summary>
        private void ExecuteStat(DataTable Data)
        {

            //查询条件

            #region 查询条件

            #region 参数

            string strSearchUserCode = "";
            long i_CorpID = 0;
            string str_CommIDs = "";
            string str_OrganCode = "";

            string str_EditBeginDate = "";
            string str_EditEndDate = "";
            string str_EditBeginDate2 = "";
            string str_EditEndDate2 = "";

            string str_CorpCostIDs = "";
            string str_CostIDs = "";
            string str_StanIDs = "";
            string str_RoomIDs = "";
            string str_ParkIDs = "";


            string str_RegionSNums = "";
            string str_RoomStates = "";
            string str_BuildSNums = "";

            string str_CarparkIDs = "";

            string str_CustTypeID = "";
            string str_ChargeTypeID = "";

            string str_CustID = "";
            string str_RoomID = "";

            // Defaults used when a column is absent: ListType 0, FeesDateType 1, IsDetail 0,
            // IsPrec 0, IsGather 0. Every other filter defaults to an empty string.
            string str_ListType = "0";

            string str_FeesDateType = "1";
            string str_IsDetail = "0";

            string str_IsPrec = "0";

            string str_IsGather = "0";
            

            //结果集
            DataRow Dr = Data.Rows[0];

            // User and corp always come from the login, never from the request, so SearchUserCode
            // matches what LoadData and LoadDataDetail filter on.
            strSearchUserCode = Bp.LoginUserCode;
            i_CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);

            // Only a missing column falls back to the login's community IDs or organ code; a
            // column that is present but empty stays empty.
            if (Data.Columns.Contains("CommIDs"))
            {
                str_CommIDs = Dr["CommIDs"].ToString();
            }
            else
            {
                str_CommIDs = Bp.LoginCommID;
            }

            if (Data.Columns.Contains("OrganCode"))
            {
                str_OrganCode = Dr["OrganCode"].ToString();
            }
            else
            {
                str_OrganCode = Bp.LoginOrganCode;
            }


            // The same two request dates feed two ranges. The due-date pair holds the converted
            // dates alone.
            if (Data.Columns.Contains("EditBeginDate"))
            {
                str_EditBeginDate = AppGlobal.StrDateToDate(Dr["EditBeginDate"].ToString());
            }

            if (Data.Columns.Contains("EditEndDate"))
            {
                str_EditEndDate = AppGlobal.StrDateToDate(Dr["EditEndDate"].ToString());
            }


            // The charge-date pair appends 00:00:00 to the begin date and 23:59:59 to the end
            // date, so charges made at any time on the end day fall inside the range.
            if (Data.Columns.Contains("EditBeginDate"))
            {
                str_EditBeginDate2 = AppGlobal.StrDateToDate(Dr["EditBeginDate"].ToString()) + " 00:00:00";
            }

            if (Data.Columns.Contains("EditEndDate"))
            {
                str_EditEndDate2 = AppGlobal.StrDateToDate(Dr["EditEndDate"].ToString()) + " 23:59:59";
            }


            // These ID and number lists are passed through as text, with no parsing here.
            if (Data.Columns.Contains("CorpCostIDs"))
            {
                str_CorpCostIDs = Dr["CorpCostIDs"].ToString();
            }

            if (Data.Columns.Contains("CostIDs"))
            {
                str_CostIDs = Dr["CostIDs"].ToString();
            }

            if (Data.Columns.Contains("StanIDs"))
            {
                str_StanIDs = Dr["StanIDs"].ToString();
            }

            if (Data.Columns.Contains("RoomIDs"))
            {
                str_RoomIDs = Dr["RoomIDs"].ToString();
            }

            if (Data.Columns.Contains("ParkIDs"))
            {
                str_ParkIDs = Dr["ParkIDs"].ToString();
            }

            if (Data.Columns.Contains("RegionSNums")) //对应RegionSNum
            {
                str_RegionSNums = Dr["RegionSNums"].ToString();
            }

            if (Data.Columns.Contains("RoomStates"))
            {
                str_RoomStates = Dr["RoomStates"].ToString();
            }

            if (Data.Columns.Contains("BuildSNums")) //对应BuildSNum
            {
                str_BuildSNums = Dr["BuildSNums"].ToString();
            }
            if(Data.Columns.Contains("CarparkIDs"))
            {
                str_CarparkIDs = Dr["CarparkIDs"].ToString();
            }

            if (Data.Columns.Contains("CustTypeID"))
            {
                str_CustTypeID = Dr["CustTypeID"].ToString();
            }

            if (Data.Columns.Contains("ChargeTypeID"))
            {
                str_ChargeTypeID = Dr["ChargeTypeID"].ToString();
            }

            if (Data.Columns.Contains("CustID"))
            {
                str_CustID = Dr["CustID"].ToString();
            }

            if (Data.Columns.Contains("RoomID"))
            {
                str_RoomID = Dr["RoomID"].ToString();
            }

            if (Data.Columns.Contains("ListType"))
            {
                str_ListType = Dr["ListType"].ToString();
            }

            if (Data.Columns.Contains("FeesDateType"))
            {
                str_FeesDateType = Dr["FeesDateType"].ToString();
            }

            if (Data.Columns.Contains("IsDetail"))
            {
                str_IsDetail = Dr["IsDetail"].ToString();
            }

            // The request column hiIsPrec supplies the procedure's @IsPrec.
            if (Data.Columns.Contains("hiIsPrec"))
            {
                str_IsPrec = Dr["hiIsPrec"].ToString();
            }

            if (Data.Columns.Contains("IsGather"))
            {
                str_IsGather = Dr["IsGather"].ToString();
            }
            #endregion

            //类型扩展
            long er_CustTypeID = AppGlobal.StrToLong(str_CustTypeID);
            long er_ChargeTypeID = AppGlobal.StrToLong(str_ChargeTypeID);



            // The connection is disposed when the block ends, after Proc_Job_Begin returns.
            using (IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.ContionString_Burst_Charge_Main))
            {
                var p = new DynamicParameters();
                // Builds, but does not run, the exec text for the statistics procedure. String
                // filters are single-quoted after SqlStr. Customer type, charge type, customer and
                // room become longs, and the last five flags become ints, all written without
                // quotes.
                string ExecuteSQL = @"exec Proc_HSPR_FeesCorpColligate_Static @CommIDs='" + SqlStr(str_CommIDs) + "',@OrganCode='" + SqlStr(str_OrganCode) + "',@SearchUserCode='" + SqlStr(strSearchUserCode) + "',@FeeDueDate1 ='" + SqlStr(str_EditBeginDate) + "',@FeeDueDate2='" + SqlStr(str_EditEndDate) + "',@ChargeDate1='" + SqlStr(str_EditBeginDate2) + "',@ChargeDate2='" + SqlStr(str_EditEndDate2) + "',@CorpCostIDs='" + SqlStr(str_CorpCostIDs) + "',@CostIDs='" + SqlStr(str_CostIDs) + "',@StanIDs='" + SqlStr(str_StanIDs) + "',@RoomIDs='" + SqlStr(str_RoomIDs) + "',@ParkIDs='" + SqlStr(str_ParkIDs) + "',@RegionSNums='" + SqlStr(str_RegionSNums) + "',@RoomStates='" + SqlStr(str_RoomStates) + "',@BuildSNums='" + SqlStr(str_BuildSNums) + "',@CarparkIDs='" + SqlStr(str_CarparkIDs) + "',@CustTypeID=" + AppGlobal.StrToLong(str_CustTypeID).ToString() + ",@ChargeTypeID=" + AppGlobal.StrToLong(str_ChargeTypeID).ToString() + ",@CustID=" + AppGlobal.StrToLong(str_CustID).ToString() + ",@RoomID=" + AppGlobal.StrToLong(str_RoomID).ToString() + ",@ListType=" + AppGlobal.StrToInt(str_ListType).ToString() + ",@FeesDateType=" + AppGlobal.StrToInt(str_FeesDateType).ToString() + ",@IsDetail=" + AppGlobal.StrToInt(str_IsDetail).ToString() + ",@IsPrec=" + AppGlobal.StrToInt(str_IsPrec).ToString() + ",@IsGather=" + AppGlobal.StrToInt(str_IsGather).ToString() + "";



                //执行统计存储过程
                p = new DynamicParameters();
                // The exec text travels as the @ExecuteSQL value, together with corp, user and
                // report name.
                p.Add("@CorpID", Bp.LoginCorpID);
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "综合统计报表");
                p.Add("@ExecuteSQL", ExecuteSQL);
                // Proc_Job_Begin receives the same corp, user and report name from which
                // TakeProgress builds the job name it passes to Proc_Job_End. The call uses a
                // 120-second timeout.
                var newId = conn.Execute("Proc_Job_Begin", p, commandTimeout: 120, commandType: CommandType.StoredProcedure);
            }

          
            
            #endregion
        }
    }
}
