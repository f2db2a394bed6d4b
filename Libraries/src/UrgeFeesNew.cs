/*
 * Handles arrears-notice work dispatched by operation code. It browses notices, generates a new
 * notice, queries and flags a notice's detail rows for late fees, saves follow-up records, lists
 * or deletes attached files, and pages the generate and follow-up export views. Most handlers
 * build where-fragments beginning with " and " from the first posted row, run a paged query on the
 * charge connection, and return EasyUI grid JSON. ArrearsReasonDetail and UpdateAllIs build the
 * same filter, including a temporary cost and room selection keyed by user and OptCode. Sending
 * the OptCode back therefore makes the bulk update hit the rows the grid showed.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using ELBELIA.BLL.HSPR;
using ELBELIA.Model.HSPR;
using System.Data.Common;
using ELBELIA.BLL;
using ICSharpCode.SharpZipLib.Zip;
using NPOI.HSSF.UserModel;
using DapperExtensions;

namespace Libraries
{
    /// <summary>
    /// 催缴费单的相关操作
    /// </summary>
    public class UrgeFeesNew : PubInfo
    {
        /// <summary>
        /// Recreated with the charge connection string before each call that needs it.
        /// </summary>
        private BusinessRule.VelneRo BusinRule;
        /// <summary>
        /// 业务处理操作统一入口
        /// </summary>
        /// <param name="OpType">操作代码</param>
        /// <param name="Data">前台NameValue</param>
        /// <returns>前台JSON数据</returns>
        public override string Operate(string OpType, DataTable Data)
        {
            // Filled only by the file-list query; other branches use their own counters.
            int pageCount = 0;
            int recordCount = 0;
            string json = string.Empty;
            DataRow dr = Data.Rows[0];
            switch (OpType)
            {
                case "ArrearsReasonBrowse":
                    json = ArrearsReasonBrowse(Data);
                    break;
                case "ArrearsReasonBrowseShow":
                    json = ArrearsReasonBrowseShow(Data);
                    break;
                case "ArrearsReasonDelete":
                    //催缴费单删除
                    try
                    {
                        BusinRule = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main);
                        // A non-numeric ArrearsID is converted by StrToLong; any exception becomes
                        // "false".
                        BusinRule.HSPR_ArrearsReason_Base_Delete(AppGlobal.StrToLong(dr["ArrearsID"].ToString()));
                        json = "true";
                    }
                    catch
                    {
                        json = "false";
                    }
                    break;
                case "ArrearsReasonManage":
                    //催缴费单生成
                    json = ArrearsReasonManage(Data);
                    break;
                case "GetArrearsReasonFileList":
                    // 获取催缴文件列表
                    string sql = " AND ISNULL(IsDelete,0) = 0";
                    // 查看催缴单
                    if (dr.Table.Columns.Contains("DetailId") && !string.IsNullOrEmpty(dr["DetailId"].ToString()))
                    {
                        // A DetailId takes precedence; the customer and room branch is used only
                        // when DetailId is absent or empty.
                        sql = sql + " AND PlanId = '" + AppGlobal.StrToStr(dr["DetailId"].ToString().Trim()) + "'";
                    }
                    else
                    {
                        // 后续管理
                        if (dr.Table.Columns.Contains("CustID") && !string.IsNullOrEmpty(dr["CustID"].ToString())
                            && dr.Table.Columns.Contains("RoomID") && !string.IsNullOrEmpty(dr["RoomID"].ToString()))
                        {
                            // PlanId holds text, so detail IIDs are cast to varchar(50); this
                            // lists files of every detail row for that customer and room.
                            sql = sql + " AND PlanId in (select cast(IID as Varchar(50)) from Tb_HSPR_ArrearsReasonDetail where CustID=" + AppGlobal.StrToLong(dr["CustID"].ToString()).ToString() + " and RoomID=" + AppGlobal.StrToLong(dr["RoomID"].ToString()).ToString() + " )";
                        }
                    }
                    // With neither filter every non-deleted file is paged, ordered by PhoneName
                    // then PhotoTime.
                    DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, sql, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "PhoneName,PhotoTime", 0, "Tb_ArrearsReason_Files", "Id");
                    json = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "DelArrearsReasonFile":
                    //删除催缴文件
                    var dbHlper_OP = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
                    // Runs on the private connection, not the charge connection, and has no catch,
                    // so a failure propagates instead of returning "false".
                    dbHlper_OP.Query("delete Tb_ArrearsReason_Files where Id='" + dr["FilesId"].ToString().Replace("'", "''") + "'");
                    json = "true";
                    break;
                case "ArrearsReasonDetail":
                    //基础数据查询
                    json = ArrearsReasonDetail(Data);
                    break;
                case "UpdateAllIs":
                    //全选updateis
                    json = UpdateAllIs(Data);
                    break;
                case "UpdateIs":
                    //是否计收滞纳金
                    json = UpdateIs(Data);
                    break;
                case "ArrearsReasonSave":
                    json = ArrearsReasonSave(Data);
                    break;
                case "LoadCorpData":
                    json = LoadCorpData(Data);
                    break;
                case "FollowUpLoadCorpData":
                    json = FollowUpLoadCorpData(Data);
                    break;
                // An unrecognised code returns the empty string.
                default:
                    break;
            }
            return json;
        }
        #region 催缴后续管理保存
        /// <summary>
        /// Saves follow-up data for one detail row identified by ArrearsID together with the login
        /// community and user.
        /// </summary>
        private string ArrearsReasonSave(DataTable Data)
        {
            // These reads sit outside the try, so a missing column throws to the caller instead of
            // returning "false".
            DataRow dr = Data.Rows[0];
            long IID = AppGlobal.StrToLong(dr["ArrearsID"].ToString());
            string ArrearsTypeCode = dr["ArrearsTypeCode"].ToString();
            string Measures = dr["Measures"].ToString();
            string Remark = dr["Remark"].ToString();
            string PlanYear = dr["PlanYear"].ToString();
            string followUpContent = dr["FollowUpContent"].ToString();
            string followUpDate = dr["FollowUpDate"].ToString();
            try
            {
                BusinRule = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main);
                // Convert.ToInt32 of the login community is inside the try; a non-numeric value
                // returns "false".
                BusinRule.HSPR_ArrearsReasonDetailNew_UpdateSel_Plan(IID, ArrearsTypeCode, Measures, Remark, PlanYear,
                    Convert.ToInt32(Bp.LoginCommID), Bp.LoginUserCode, Bp.LoginUserName,followUpContent,followUpDate);
                return "true";
            }
            catch
            {
                return "false";
            }
        }
        #endregion
        #region 是否计收滞纳金
        /// <summary>
        /// Sets the late-fee flag IsNoPay on each row listed in the AllData JSON array; each row
        /// must have an IID field.
        /// </summary>
        private string UpdateIs(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            //前台设置滞纳金，基础数据保存
            string options1 = "";
            if (Data.Columns.Contains("AllData")){ options1 = dr["AllData"].ToString();}
            // Defaults to 0 when the IsNoPay column is absent.
            int isNoPay=0;
            if (Data.Columns.Contains("IsNoPay")) { isNoPay = AppGlobal.StrToInt(dr["IsNoPay"].ToString());}
            DataTable Dt_U = JSONHelper.JsonToDataTable(options1);
            // An empty list returns "true" without touching the database.
            if (Dt_U.Rows.Count > 0)
            {
                try
                {
                    //循环取出每一行数据，并执行更新操作
                    foreach (DataRow row in Dt_U.Rows)
                    {
                        long IID = AppGlobal.StrToLong(row["IID"].ToString());
                        // A new business-rule object is created for every row.
                        BusinRule = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main);
                        BusinRule.HSPR_ArrearsReasonDetail_UpdateIsSel(IID, isNoPay);
                    }
                    // The loop stops at the first exception and returns "false"; rows handled
                    // before it are not revisited here.
                    return "true";
                }
                catch
                {
                    return "false";
                }
            }
            else
            {
                return "true";
            }
        }
        #endregion
        #region 全选
        /// <summary>
        /// Applies one IsNoPay value to every detail row of a notice that matches the same filters
        /// the detail grid uses.
        /// </summary>
        private string UpdateAllIs(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            try
            {
                // CostID and RoomID may be lists; non-empty ones are written to a temporary
                // selection below.
                string Easys = dr["CostID"].ToString();
                string Noes = dr["RoomID"].ToString();
                string EasysParent = "";
                string NoesParent = "";
                string OptCode = "";
                string OptCode_S = dr["OptCode"].ToString();
                string OptUserCode = Bp.LoginUserCode;
                int CommID = AppGlobal.StrToInt(Bp.LoginCommID.ToString());
                long ArrearsID = AppGlobal.StrToLong(dr["ArrearsID"].ToString());
                string ViewSearchFlag = AppGlobal.GetViewSearchFlag(Easys, Noes, EasysParent);
                // Without an OptCode a new GUID is generated and the current cost and room
                // selections are stored under it. With one, the earlier selection is reused.
                if (OptCode_S == "")
                {
                    OptCode = System.Guid.NewGuid().ToString();
                    AppGlobal.InsCostID(Easys, NoesParent, OptUserCode, OptCode, Bp.ContionString_Burst_Charge_Main);
                    AppGlobal.InsRoomID(Noes, OptUserCode, OptCode, Bp.ContionString_Burst_Charge_Main);                   
                    OptCode = OptCode;
                }
                else
                {
                    OptCode = OptCode_S;
                }
                // Community and notice always restrict the update.
                string WhereSql = " and CommID = " + CommID + " and ArrearsID = " + ArrearsID.ToString();
                // Zero after conversion, including empty or non-numeric input, means no filter for
                // that field.
                if (AppGlobal.StrToInt(dr["RegionSNum"].ToString()) != 0) { WhereSql = WhereSql + " and RegionSNum = " + AppGlobal.StrToInt(dr["RegionSNum"].ToString()).ToString() + " "; }
                if (AppGlobal.StrToLong(dr["CustTypeID"].ToString()) != 0) { WhereSql = WhereSql + " and CustTypeID = " + AppGlobal.StrToLong(dr["CustTypeID"].ToString()).ToString() + " "; }
                if (AppGlobal.StrToLong(dr["ChargeTypeID"].ToString()) != 0) { WhereSql = WhereSql + " and ChargeTypeID = " + AppGlobal.StrToLong(dr["ChargeTypeID"].ToString()).ToString() + " "; }
                if (AppGlobal.StrToInt(dr["RoomState"].ToString()) != 0) { WhereSql = WhereSql + " and RoomState = " + AppGlobal.StrToInt(dr["RoomState"].ToString()).ToString() + " "; }
                if (AppGlobal.StrToLong(dr["ArrearsSubID"].ToString()) != 0) { WhereSql = WhereSql + " and ArrearsSubID = " + AppGlobal.StrToLong(dr["ArrearsSubID"].ToString()).ToString() + " "; }
                // A non-empty RoomID adds both this equality test and the temporary-selection test
                // below.
                if (dr["RoomID"].ToString() != "") { WhereSql = WhereSql + " and RoomID = " + AppGlobal.StrToLong(dr["RoomID"].ToString()).ToString() + " "; }
                if (dr["CustID"].ToString() != "") { WhereSql = WhereSql + " and CustID = " + AppGlobal.StrToLong(dr["CustID"].ToString()).ToString() + " "; }
                // Year and month combine as year*100+month: year 2023 and month 5 give 202305,
                // compared with FeesYear*100+FeesMonth. Year 2023 with month 0 gives 202300, below
                // every month of that year.
                int nStart = AppGlobal.StrToInt(dr["nYear1"].ToString()) * 100 + AppGlobal.StrToInt(dr["nMonth1"].ToString());
                int nEnd = AppGlobal.StrToInt(dr["nYear2"].ToString()) * 100 + AppGlobal.StrToInt(dr["nMonth2"].ToString());
                // Both bounds are inclusive and each applies only when positive.
                if (nStart > 0) { WhereSql = WhereSql + " and (FeesYear * 100 + FeesMonth) >= " + nStart.ToString() + " "; }
                if (nEnd > 0) { WhereSql = WhereSql + " and (FeesYear * 100 + FeesMonth) <= " + nEnd.ToString() + " "; }
                // Limits rows to those tagged with this user's OptCode in the temporary cost and
                // room selections.
                if (Easys != "") { WhereSql = WhereSql + " and OptUserCode_ee = '" + OptUserCode + "' and OptCode_ee = '" + OptCode.Replace("'", "''") + "' "; }
                if (Noes != "") { WhereSql = WhereSql + " and OptUserCode_mm = '" + OptUserCode + "' and OptCode_mm = '" + OptCode.Replace("'", "''") + "' "; }
                string ViewSearchFlag_S = AppGlobal.GetViewSearchFlag(Easys, Noes, EasysParent);
                int IsNoPay = 0;
                // An empty IsNoPay clears the flag to 0.
                if (dr["IsNoPay"].ToString() != "") { IsNoPay = AppGlobal.StrToInt(dr["IsNoPay"].ToString()); }
                BusinRule = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main);
                BusinRule.HSPR_ArrearsReasonDetail_UpdateAllIsSel(WhereSql, ViewSearchFlag_S, IsNoPay);
                return "true";
            }
            catch
            {
                // Everything, including missing columns, is inside the try, so any failure returns
                // "false".
                return "false";
            }
        }
        #endregion
        #region 催缴单查询
        /// <summary>
        /// Pages a notice's detail rows using the same filter as UpdateAllIs plus an optional
        /// ISUrgeFees match. The reads are outside any try, so errors propagate.
        /// </summary>
        private string ArrearsReasonDetail(DataTable Data)
        {
            string json = "";
            DataRow dr = Data.Rows[0];
            string Easys = dr["CostID"].ToString();
            string Noes = dr["RoomID"].ToString();
            string EasysParent = "";
            string NoesParent = "";
            string OptCode = "";
            string OptCode_S = dr["OptCode"].ToString();
            string OptUserCode = Bp.LoginUserCode;
            int CommID = AppGlobal.StrToInt(Bp.LoginCommID.ToString());
            long ArrearsID = AppGlobal.StrToLong(dr["ArrearsID"].ToString());
            string ViewSearchFlag = AppGlobal.GetViewSearchFlag(Easys, Noes, EasysParent);
            // A new OptCode is generated only when none was posted; the client has to resend it to
            // keep the same selection.
            if (OptCode_S == "")
            {
                OptCode = System.Guid.NewGuid().ToString();
                AppGlobal.InsCostID(Easys, NoesParent, OptUserCode, OptCode, Bp.ContionString_Burst_Charge_Main);
                AppGlobal.InsRoomID(Noes, OptUserCode, OptCode, Bp.ContionString_Burst_Charge_Main);
                OptCode = OptCode;
            }
            else
            {
                OptCode = OptCode_S;
            }
            string WhereSql = " and CommID = " + CommID  + " and ArrearsID = " + ArrearsID.ToString();
            // ISUrgeFees is compared as a quoted string value.
            if (AppGlobal.StrToStr(dr["ISUrgeFees"].ToString()) != "") { WhereSql = WhereSql + " and ISUrgeFees = '" + dr["ISUrgeFees"].ToString().Replace("'", "''") + "' "; }
            if (AppGlobal.StrToInt(dr["RegionSNum"].ToString()) != 0) { WhereSql = WhereSql + " and RegionSNum = " + AppGlobal.StrToInt(dr["RegionSNum"].ToString()).ToString() + " "; }
            if (AppGlobal.StrToLong(dr["CustTypeID"].ToString()) != 0) { WhereSql = WhereSql + " and CustTypeID = " + AppGlobal.StrToLong(dr["CustTypeID"].ToString()).ToString() + " "; }
            if (AppGlobal.StrToLong(dr["ChargeTypeID"].ToString()) != 0) { WhereSql = WhereSql + " and ChargeTypeID = " + AppGlobal.StrToLong(dr["ChargeTypeID"].ToString()).ToString() + " "; }
            if (AppGlobal.StrToInt(dr["RoomState"].ToString()) != 0) { WhereSql = WhereSql + " and RoomState = " + AppGlobal.StrToInt(dr["RoomState"].ToString()).ToString() + " "; }
            if (AppGlobal.StrToLong(dr["ArrearsSubID"].ToString()) != 0) { WhereSql = WhereSql + " and ArrearsSubID = " + AppGlobal.StrToLong(dr["ArrearsSubID"].ToString()).ToString() + " "; }
            if (dr["RoomID"].ToString() != "") { WhereSql = WhereSql + " and RoomID = " + AppGlobal.StrToLong(dr["RoomID"].ToString()).ToString() + " "; }
            if (dr["CustID"].ToString() != "") { WhereSql = WhereSql + " and CustID = " + AppGlobal.StrToLong(dr["CustID"].ToString()).ToString() + " "; }
            int nStart = AppGlobal.StrToInt(dr["nYear1"].ToString()) * 100 + AppGlobal.StrToInt(dr["nMonth1"].ToString());
            int nEnd = AppGlobal.StrToInt(dr["nYear2"].ToString()) * 100 + AppGlobal.StrToInt(dr["nMonth2"].ToString());
            if (nStart > 0) { WhereSql = WhereSql + " and (FeesYear * 100 + FeesMonth) >= " + nStart.ToString() + " "; }
            if (nEnd > 0) { WhereSql = WhereSql + " and (FeesYear * 100 + FeesMonth) <= " + nEnd.ToString() + " "; }
            if (Easys != "") { WhereSql = WhereSql + " and OptUserCode_ee = '" + OptUserCode + "' and OptCode_ee = '" + OptCode.Replace("'", "''") + "' "; }
            if (Noes != "") { WhereSql = WhereSql + " and OptUserCode_mm = '" + OptUserCode + "' and OptCode_mm = '" + OptCode.Replace("'", "''") + "' "; }
            string ViewSearchFlag_S = AppGlobal.GetViewSearchFlag(Easys, Noes, EasysParent);
            int pageCount;
            int recordCount;
            BusinRule = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main);
            // page and rows go through StrToInt, so non-numeric input is converted rather than
            // thrown on.
            DataTable Dt_u = BusinRule.HSPR_ArrearsReasonDetail_CutPage(out pageCount, out recordCount, WhereSql, AppGlobal.StrToInt(dr["page"].ToString()), AppGlobal.StrToInt(dr["rows"].ToString()), ViewSearchFlag_S);
            // The total record count is passed so the grid can show the full size, not just this
            // page.
            json = JSONHelper.DataTableToEasyUiJson(recordCount, Dt_u);
            return json;
        }
        #endregion
        #region 查询替换前台操作类里面的ArrearsReasonBrowse()方法
        /// <summary>
        /// 催缴费单查询
        /// </summary>
        /// <param name="Data">前台NameValue</param>
        /// <returns>前台JSON数据</returns>
        private string ArrearsReasonBrowse(DataTable Data)
        {
            // Pages notices of the login community that have ISUrgeFees = 1, optionally bounded by
            // a start and end month.
            string strJson = string.Empty;
            DataRow dr = Data.Rows[0];
            int pageCount = 0;
            int recordCount = 0;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("    and ISUrgeFees=1  and CommID = " + Bp.LoginCommID);

            if (Data.Columns.Contains("nYear1") && Data.Columns.Contains("nMonth1"))
            {
                int start = AppGlobal.StrToInt(dr["nYear1"].ToString()) * 100 + AppGlobal.StrToInt(dr["nMonth1"].ToString());
                // The combined value must exceed 100, so a month sent without a year adds no
                // bound.
                if (start > 100)
                {
                    string date2 = AppGlobal.CheckDateTime(dr["nYear1"].ToString(), dr["nMonth1"].ToString(), "1", "0", "0", "0");
                    strSql.Append("And FeesStartDate >= '" + date2 + "'");
                }
            }

            if (Data.Columns.Contains("nYear2") && Data.Columns.Contains("nMonth2"))
            {
                int end = AppGlobal.StrToInt(dr["nYear2"].ToString()) * 100 + AppGlobal.StrToInt(dr["nMonth2"].ToString());
                if (end > 100)
                {
                    // Day 31 at 23:59:59 is passed so the end bound reaches the last moment of the
                    // month, as CheckDateTime resolves it.
                    string date3 = AppGlobal.CheckDateTime(dr["nYear2"].ToString(), dr["nMonth2"].ToString(), "31", "23", "59", "59");
                    strSql.Append("And FeesEndDate <= '" + date3 + "'");
                }
            }

            BusinRule = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main);
            // The table is disposed once serialised to JSON.
            using (DataTable dt = BusinRule.HSPR_ArrearsReason_CutPage(out pageCount, out recordCount,
                    strSql.ToString(), AppGlobal.StrToInt(dr["page"].ToString()),
                    AppGlobal.StrToInt(dr["rows"].ToString())))
            {
                strJson = JSONHelper.DataTableToEasyUiJson(recordCount, dt);
            }
            return strJson;
        }
        #endregion
        #region 查询替换前台操作类里面的ArrearsReasonBrowseShow()方法
        /// <summary>
        /// 催缴费单明细查询
        /// </summary>
        /// <param name="Data">前台NameValue</param>
        /// <returns>前台JSON数据</returns>
        private string ArrearsReasonBrowseShow(DataTable Data)
        {
            // Pages notices by optional community name and partial FeesEndYearMonth, restricted to
            // communities granted to the login roles.
            string strJson = string.Empty;
            DataRow dr = Data.Rows[0];
            int pageCount = 0;
            int recordCount = 0;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" and CommID = " + Bp.LoginCommID);
            if (dr["CommName"].ToString() != "") { strSql.Append(" and CommName = '" + dr["CommName"].ToString().Replace("'", "''") + "' "); }

            if (dr["FeesEndYearMonth"].ToString() != "")
            { strSql.Append(" and FeesEndYearMonth like '%" + dr["FeesEndYearMonth"].ToString().Replace("'", "''") + "%' "); }
            // LoginRoles is placed inside IN (...) unchanged, so it must already be a valid SQL
            // list.
            strSql.Append(" and commid in(select CommID from Tb_Sys_RoleData where RoleCode IN (" + Bp.LoginRoles + "))  ");
            BusinRule = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main);
            using (DataTable dt = BusinRule.HSPR_ArrearsReason_CutPage(out pageCount, out recordCount,
            strSql.ToString(), AppGlobal.StrToInt(dr["page"].ToString()),
            AppGlobal.StrToInt(dr["rows"].ToString())))
            {
                strJson = JSONHelper.DataTableToEasyUiJson(recordCount, dt);
            }
            return strJson;
        }
        #endregion
        #region 催缴单生成
        /// <summary>
        /// 催缴费单生成
        /// </summary>
        /// <param name="Data">前台NameValue</param>
        /// <returns>返回BOOL</returns>
        private string ArrearsReasonManage(DataTable Data)
        {
            //添加  
            DataRow dr = Data.Rows[0];
            int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string OptUserCode = Bp.LoginUserCode;
            // CutType is 1 when FeesDateType is not posted.
            int CutType = 1;
            if (Data.Columns.Contains("FeesDateType"))
            {
                CutType = AppGlobal.StrToInt(dr["FeesDateType"].ToString());
            }
            string CutEndDate = "";
            // Date-only inputs get a time appended: end bounds end at 23:59:59 so the whole day is
            // included, and the begin bound starts at 0:00:00. An absent column stays empty with
            // no suffix.
            if (Data.Columns.Contains("CutEndDate")) { CutEndDate = dr["CutEndDate"].ToString() + " 23:59:59"; }
            string EditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate")) { EditBeginDate = dr["EditBeginDate"].ToString() + " 0:00:00"; }
            string EditEndDate = "";
            if (Data.Columns.Contains("EditEndDate")) { EditEndDate = dr["EditEndDate"].ToString() + " 23:59:59"; }
            string BuildSNums = "";
            if (Data.Columns.Contains("BuildSNums")) { BuildSNums = dr["BuildSNums"].ToString(); }
            string RegionSNums = "";
            if (Data.Columns.Contains("RegionSNums")) { RegionSNums = dr["RegionSNums"].ToString(); }
            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs")) { CostIDs = dr["CostIDs"].ToString(); }
            string RoomStates = "";
            if (Data.Columns.Contains("RoomStates")) { RoomStates = dr["RoomStates"].ToString(); }
            using (DataTable dtRtn = new DataTable())
            {
                dtRtn.Columns.Add("result"); dtRtn.Columns.Add("ArrearsID");
                // Defaults are ArrearsID "0" and result "true"; only the catch flips the result.
                DataRow drRtn = dtRtn.NewRow(); drRtn["ArrearsID"] = "0"; drRtn["result"] = "true";

                try
                {
                    BusinRule = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main);
                    // The header row is created first because every later detail step needs its
                    // ArrearsID.
                    long ArrearsID = BusinRule.HSPR_ArrearsReason_InsertAuto(CommID, EditBeginDate, EditEndDate, CutEndDate, OptUserCode, "1");
                   
                    drRtn["ArrearsID"] = ArrearsID.ToString();
                    //计划年度保存
                    string sql = "update tb_HSPR_ArrearsReason set isplan='" + dr["IsPlan"].ToString().Replace("'", "''") + "',planyear='" + dr["PlanYear"].ToString().Replace("'", "''") + "' where ArrearsID=" + ArrearsID.ToString();
                    var dbHlper_OP = new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
                    dbHlper_OP.ExecuteSql(sql);
                    // The fixed order builds debt search rows, applies paid, advance and prepaid
                    // amounts, runs the offset passes, then computes statistics. Only after that
                    // are detail rows inserted for the notice.
                    BusinRule.HSPR_FeesDebtsCutSearch_InsInitFees(CommID, OptUserCode, EditBeginDate, EditEndDate, CutEndDate, CutType);
                    BusinRule.HSPR_FeesDebtsCutSearch_PaidUpdate(CommID, OptUserCode, EditBeginDate, EditEndDate, CutEndDate, CutType);
                    BusinRule.HSPR_FeesDebtsCutSearch_AdvancePaidUpdate(CommID, OptUserCode, EditBeginDate, EditEndDate, CutEndDate, CutType);
                    BusinRule.HSPR_FeesDebtsCutSearch_PrecPaidUpdate(CommID, OptUserCode, EditBeginDate, EditEndDate, CutEndDate, CutType);
                    // Runs exactly twice, nLoop 0 then 1, applying the four offset steps in each
                    // pass.
                    for (int nLoop = 0; nLoop <= 1; nLoop++)
                    {
                        BusinRule.HSPR_FeesDebtsCutSearch_OffsetPreUpdate(CommID, OptUserCode, EditBeginDate, EditEndDate, CutEndDate, CutType, nLoop);
                        BusinRule.HSPR_FeesDebtsCutSearch_OffsetPreDelUpdate(CommID, OptUserCode, EditBeginDate, EditEndDate, CutEndDate, CutType, nLoop);
                        BusinRule.HSPR_FeesDebtsCutSearch_OffsetWaivUpdate(CommID, OptUserCode, EditBeginDate, EditEndDate, CutEndDate, CutType, nLoop);
                        BusinRule.HSPR_FeesDebtsCutSearch_OffsetWaivDelUpdate(CommID, OptUserCode, EditBeginDate, EditEndDate, CutEndDate, CutType, nLoop);
                    }
                    BusinRule.HSPR_FeesDebtsCutSearch_UpdateStatist(CommID, OptUserCode, EditBeginDate, EditEndDate, CutEndDate);

                    // The building, region, cost and room-state filters are used only by this
                    // insert.
                    BusinRule.HSPR_ArrearsReasonDetail_DebtsCutCutInsert(ArrearsID, CommID, BuildSNums, RegionSNums, CostIDs, RoomStates);
                    BusinRule.HSPR_ArrearsReasonDetail_RoomStateUpdate(ArrearsID, CommID, EditBeginDate, EditEndDate, CutEndDate);
                    BusinRule.HSPR_ArrearsReasonDetail_AreaUpdate(ArrearsID, CommID, EditBeginDate, EditEndDate, CutEndDate);
                    BusinRule.HSPR_ArrearsReasonDetail_TelephoneUpdate(ArrearsID, CommID, EditBeginDate, EditEndDate, CutEndDate);
                    BusinRule.HSPR_ArrearsReasonDetail_InheritUpdate(ArrearsID, CommID, EditBeginDate, EditEndDate, CutEndDate);
                    return JSONHelper.FromDataRow(drRtn);
                }
                catch (Exception ex)
                {
                    // The error is logged with the posted path value; if the header was already
                    // inserted, ArrearsID in the result keeps its id.
                    AppGlobal.LogError(ex, dr["path"].ToString());
                    drRtn["result"] = "false";
                    return JSONHelper.FromDataRow(drRtn);
                }
            }
        }
        #endregion
        #region 催缴列表导出
        /// <summary>
        /// 催缴单列表导出
        /// </summary>
        /// <param name="Data">前台NameValue</param>
        /// <returns>前台JSON数据</returns>
        private string LoadCorpData(DataTable Data)
        {
            // Pages view_HSPR_UrgeFeesGenerateDetail for the login community and stores the filter
            // in LoginExcelSQL.
            int pageCount;
            int recordCount;
            DataRow dr = Data.Rows[0];
            string strCutEnd = "";
            // Each input is optional; an absent column or empty value skips its filter.
            if (Data.Columns.Contains("CutDueDate1") && !string.IsNullOrEmpty(dr["CutDueDate1"].ToString()))
            {
                strCutEnd = dr["CutDueDate1"].ToString() + " 23:59:59";
            }

            string strCutEnd2 = "";
            if (Data.Columns.Contains("CutDueDate2") && !string.IsNullOrEmpty(dr["CutDueDate2"].ToString()))
            {
                strCutEnd2 = dr["CutDueDate2"].ToString() + " 23:59:59";
            }

            string strFeeBegin = "";
            if (Data.Columns.Contains("FeeDueDate1") && !string.IsNullOrEmpty(dr["FeeDueDate1"].ToString()))
            {
                strFeeBegin = dr["FeeDueDate1"].ToString() + " 0:00:00";
            }

            string strFeeEnd = "";
            if (Data.Columns.Contains("FeeDueDate2") && !string.IsNullOrEmpty(dr["FeeDueDate2"].ToString()))
            {
                strFeeEnd = dr["FeeDueDate2"].ToString() + " 23:59:59";
            }

            string RegionSNums = "";
            if (Data.Columns.Contains("RegionSNums") && !string.IsNullOrEmpty(dr["RegionSNums"].ToString()))
            { RegionSNums = dr["RegionSNums"].ToString(); }
            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs") && !string.IsNullOrEmpty(dr["CostIDs"].ToString()))
            { CostIDs = dr["CostIDs"].ToString(); }
            string CustID = "";
            if (Data.Columns.Contains("CustID") && !string.IsNullOrEmpty(dr["CustID"].ToString()))
            { CustID = dr["CustID"].ToString(); }
            string RoomID = "";
            if (Data.Columns.Contains("RoomID") && !string.IsNullOrEmpty(dr["RoomID"].ToString()))
            { RoomID = dr["RoomID"].ToString(); }
            string ArrearsTypeCode = "";
            if (Data.Columns.Contains("ArrearsTypeCode") && !string.IsNullOrEmpty(dr["ArrearsTypeCode"].ToString()))
            { ArrearsTypeCode = dr["ArrearsTypeCode"].ToString(); }
            string RoomStates = "";
            if (Data.Columns.Contains("RoomStates") && !string.IsNullOrEmpty(dr["RoomStates"].ToString()))
            { RoomStates = dr["RoomStates"].ToString(); }

            StringBuilder strSql = new StringBuilder();
            // ISUrgeFees is matched here against the text value '是', not the 1 used by
            // ArrearsReasonBrowse.
            strSql.AppendFormat(" and commid={0}  and ISUrgeFees='是' ", Bp.LoginCommID);
            if (!string.IsNullOrEmpty(strFeeBegin))
                strSql.AppendFormat(" and FeesStateDate>'{0}'", strFeeBegin.Replace("'", "''"));
            if (!string.IsNullOrEmpty(strFeeEnd))
                strSql.AppendFormat(" and FeesEndDate>'{0}'", strFeeEnd.Replace("'", "''"));
            if (!string.IsNullOrEmpty(CostIDs))
                strSql.AppendFormat(" and CostID in('{0}')", CostIDs.Replace("'", "''").Replace(",", "','"));
            if (!string.IsNullOrEmpty(CustID))
                strSql.AppendFormat(" and CustID in('{0}')", CustID.Replace("'", "''"));
            if (!string.IsNullOrEmpty(RoomID))
                strSql.AppendFormat(" and RoomID in('{0}')", RoomID.Replace("'", "''"));
            if (!string.IsNullOrEmpty(ArrearsTypeCode))
                strSql.AppendFormat(" and ArrearsTypeCode='{0}'", ArrearsTypeCode.Replace("'", "''"));

            // Stored so the current filter remains available through Bp.
            Bp.LoginExcelSQL = strSql.ToString();
            // Results are ordered by IID.
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 0, "view_HSPR_UrgeFeesGenerateDetail", "IID");
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }
        #endregion
        #region 后续管理导出
        /// <summary>
        /// 催缴单后续管理导出
        /// </summary>
        /// <param name="Data">前台NameValue</param>
        /// <returns>前台JSON数据</returns>
        private string FollowUpLoadCorpData(DataTable Data)
        {
            // Pages view_HSPR_UrgeFeesFollowUpDetail for the login community, optionally limited
            // to the posted notice ids.
            int pageCount;
            int recordCount;
            DataRow dr = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat(" and commid={0} ", Bp.LoginCommID);
            string clickFollowUpCode = "";
            if (Data.Columns.Contains("clickFollowUpCode")) { clickFollowUpCode = dr["clickFollowUpCode"].ToString(); }
            if (!string.IsNullOrEmpty(clickFollowUpCode))
            {
                // Both sides are wrapped in commas for whole-id matching: id 12 matches ',12,'
                // inside ',5,12,30,' but not inside ',112,'.
                strSql.AppendFormat(" and   CHARINDEX(',' + Convert(nvarchar(50),ArrearsID) + ',', ',' + '{0}' + ',') > 0  ", AppGlobal.StrToStr(clickFollowUpCode));
            }
            // Stored on Bp like the generate-detail filter.
            Bp.LoginExcelSQL = strSql.ToString();
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 0, "view_HSPR_UrgeFeesFollowUpDetail", "IID");
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;

        }
        #endregion
    }
}
