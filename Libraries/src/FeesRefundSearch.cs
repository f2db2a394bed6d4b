/*
 * Answers refund-related fee searches for an EasyUI grid: a graded arrears-and-refund report,
 * refund receipts and prepaid balances, each available as a paged list or as a summary. Operate
 * copies whichever request columns are present into instance fields. GetRefundSQL,
 * GetRefundPrecSQL and GetDueRefundSQL turn those fields into AND-prefixed condition strings.
 * GetList wraps a condition in a SELECT over a filter view and pages it with Proc_System_TurnPage.
 * For DueRefundFees with hiIsSQLData "1", a fixed sequence of VelneRo calls first rebuilds the
 * rows keyed by community and login user that the view is then filtered on. A hiIsSQLData of "-1"
 * makes the list cases return a one-row default model set instead of querying.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web;

using System.Data.SqlClient;
using BusinessRule;
using ELBELIA.DBUtility;
using DbHelperSQL = ELBELIA.DBUtility.DbHelperSQL;
using Common;

namespace Libraries
{
    public class FeesRefundSearch : PubInfo
    {
        #region IHttpHandler Members

        /// <summary>
        /// The filter fields start empty and are overwritten only when the request table has a
        /// matching column, so an absent column keeps the default. Operate fills them before any
        /// condition builder reads them.
        /// </summary>
        private string strCostIDs = "";

        /// <summary>
        /// The comma-separated lists (StanIDs, CostIDs, RegionSNums, BuildSNums) become SQL IN
        /// lists through ToSqlInList. strRoomIDs and strParkIDs are used only to compute strFlag.
        /// </summary>
        private string strStanIDs = "";
        private string strRoomIDs = "";
        private string strParkIDs = "";
        private string strRegionSNums = "";
        private string strCustTypeID = "";
        private string strChargeTypeID = "";
        /// <summary>
        /// A room-state code of 1000 or more filters RoomState by the remainder modulo 1000. A
        /// smaller non-zero code filters NowRoomState, and 0 adds no clause.
        /// </summary>
        private string strRoomState = "";
        private string strBuildType = "";
        /// <summary>
        /// Single room and customer ids are parsed with AppGlobal.StrToLong, and the parsed number
        /// is what goes into the SQL.
        /// </summary>
        private string strRoomID = "";
        private string strCustID = "";
        // 查询查询

        private string strBankName = "";
        /// <summary>
        /// This is filled from the CarparkID column, not CarparkIDs.
        /// </summary>
        private string strCarparkIDs = "";
        // 银行查询查询


        private int iFeesDateType = 1;

        /// <summary>
        /// The charge mode and the charge user filter apply only when the value is non-empty and
        /// differs from AppGlobal.KeyAll.
        /// </summary>
        private string strChargeMode = "";
        private string strStartBillsSign = "";
        private string strEndBillsSign = "";
        private string strIsProperty = "";
        private string strRenderType = "";
        /// <summary>
        /// This is the charge user code taken from the request's UserCode column. It is separate
        /// from strUserCode, which is always the login user.
        /// </summary>
        private string strChargeUserCode = "";
        /// <summary>
        /// A date range applies only when both ends are set. The text is embedded as quoted
        /// literals in a BETWEEN.
        /// </summary>
        private string strStartDate = "";
        private string strEndDate = "";
        /// <summary>
        /// Operate appends 00:00:00 to the start of the due period and 23:59:59 to its end, so a
        /// date-only end value covers its whole last day.
        /// </summary>
        private string strFeesDueStartDate = "";
        private string strFeesDueEndDate = "";
        private string strFlag = "";
        /// <summary>
        /// This is reset to the login user code on every Operate call. It keys both the working
        /// rows DueRefundFees rebuilds and the rows GetDueRefundSQL selects.
        /// </summary>
        private string strUserCode = "";
        // 账务查询

        private string strIsCombRow = "";
        /// <summary>
        /// The building serial numbers go through ToSqlInList.
        /// </summary>
        private string strBuildSNums = "";
        /// <summary>
        /// 业务类型
        /// </summary>
        private string strBusinessType = "";
        /// <summary>
        /// 欠缴截止时间
        /// </summary>
        private string strFeesStopEndDate = "";
        /// <summary>
        /// 欠缴和加收开始时间类型
        /// </summary>
        private int iCostType = 3;
        /// <summary>
        /// 账单编号
        /// </summary>
        private string strBillsSign = "";
        /// <summary>
        /// Only hiIsSQLData is required; every other column is optional. An unhandled OpType
        /// returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string strRetData = "";
            DataRow dr = Data.Rows[0];
            EasyUiTree mtree = new EasyUiTree();
            DataTable dtResult;
            DataTable dt;
            System.Data.DataSet ds = new System.Data.DataSet();
            string strSQL = "";
            int intPageCount, intCounts;
            // "1" rebuilds the arrears working rows before listing, "-1" returns a placeholder
            // without querying, and any other value queries the data already present.
            string strIsSQLData = dr["hiIsSQLData"].ToString();
            if (Data.Columns.Contains("IsCombRow"))
            {
                // IsCombRow is read only when the column is present.
                strIsCombRow = dr["IsCombRow"].ToString();// 判断是否 要生成横行SQL
            }
            string strSQLViewName;
            // The VelneRo calls receive the community id as an integer. The condition builders
            // concatenate Bp.LoginCommID as text.
            int intLoginCommID = AppGlobal.StrToInt(Bp.LoginCommID), iRow;
            string strLogCode = Guid.NewGuid().ToString();
            string strLoginUserCode = Bp.LoginUserCode;
            if (strLogCode == "") { strLogCode = Guid.NewGuid().ToString(); }

            if (Data.Columns.Contains("CostIDs")) { strCostIDs = dr["CostIDs"].ToString(); }
            if (Data.Columns.Contains("StanIDs")) { strStanIDs = dr["StanIDs"].ToString(); }
            if (Data.Columns.Contains("RoomIDs")) { strRoomIDs = dr["RoomIDs"].ToString(); }
            if (Data.Columns.Contains("ParkIDs")) { strParkIDs = dr["ParkIDs"].ToString(); }
            if (Data.Columns.Contains("RegionSNums")) { strRegionSNums = dr["RegionSNums"].ToString(); }
            if (Data.Columns.Contains("CustTypeID")) { strCustTypeID = dr["CustTypeID"].ToString(); }
            if (Data.Columns.Contains("ChargeTypeID")) { strChargeTypeID = dr["ChargeTypeID"].ToString(); }
            if (Data.Columns.Contains("RoomState")) { strRoomState = dr["RoomState"].ToString(); }
            if (Data.Columns.Contains("BuildType")) { strBuildType = dr["BuildType"].ToString(); }
            if (Data.Columns.Contains("RoomID")) { strRoomID = dr["RoomID"].ToString(); }
            if (Data.Columns.Contains("CustID")) { strCustID = dr["CustID"].ToString(); }
            if (Data.Columns.Contains("BankName")) { strBankName = dr["BankName"].ToString(); }
            if (Data.Columns.Contains("CarparkID")) { strCarparkIDs = dr["CarparkID"].ToString(); }
            if (Data.Columns.Contains("FeesDateType")) { iFeesDateType = AppGlobal.StrToInt(dr["FeesDateType"].ToString()); }
            if (Data.Columns.Contains("ChargeMode")) { strChargeMode = dr["ChargeMode"].ToString(); }
            if (Data.Columns.Contains("StartBillsSign")) { strStartBillsSign = dr["StartBillsSign"].ToString(); }
            if (Data.Columns.Contains("EndBillsSign")) { strEndBillsSign = dr["EndBillsSign"].ToString(); }
            if (Data.Columns.Contains("IsProperty")) { strIsProperty = dr["IsProperty"].ToString(); }
            if (Data.Columns.Contains("RenderType")) { strRenderType = dr["RenderType"].ToString(); }
            if (Data.Columns.Contains("UserCode")) { strChargeUserCode = dr["UserCode"].ToString(); }
            strFlag = AppGlobal.GetViewSearchFlag(strCostIDs, strRoomIDs, strParkIDs);

            if (Data.Columns.Contains("SetBeginDate")) { strStartDate = dr["SetBeginDate"].ToString(); }
            if (Data.Columns.Contains("SetEndDate")) { strEndDate = dr["SetEndDate"].ToString(); }
            // The time suffixes make the due period run from midnight on the start date to the
            // last second of the end date.
            if (Data.Columns.Contains("EditBeginDate")) { strFeesDueStartDate = dr["EditBeginDate"].ToString() + " 00:00:00"; }
            if (Data.Columns.Contains("BuildSNums")) { strBuildSNums = dr["BuildSNums"].ToString(); }
            if (Data.Columns.Contains("EditEndDate")) { strFeesDueEndDate = dr["EditEndDate"].ToString() + " 23:59:59"; }
            if (Data.Columns.Contains("BusinessType")) { strBusinessType = dr["BusinessType"].ToString(); }
            // The stop date is likewise widened to the end of its day.
            if (Data.Columns.Contains("FeesStopEndDate")) { strFeesStopEndDate = dr["FeesStopEndDate"].ToString() + " 23:59:59"; }
            // Convert.ToInt32 throws a FormatException on an empty or non-numeric CostType. When
            // the column is absent, iCostType stays 3.
            if (Data.Columns.Contains("CostType")) { iCostType = System.Convert.ToInt32(dr["CostType"].ToString()); }
            if (Data.Columns.Contains("BillsSign")) { strBillsSign = dr["BillsSign"].ToString(); }
            strUserCode = Bp.LoginUserCode;
            switch (OpType)
            {
                // The rebuild steps run in this order: build the base search, clear the department
                // rows, clear and reinsert the cost items, insert the initial arrears, then update
                // each cost item.
                case "DueRefundFees"://退款欠费分级查询
                    if (strIsSQLData == "1")
                    {
                        // Every rebuild call shares one VelneRo on
                        // ContionString_Burst_Charge_Main, the same connection GetList pages
                        // through.
                        VelneRo BusinRule_DueFees1 = new VelneRo(Bp.ContionString_Burst_Charge_Main);
                        // The base search takes the due period, stop date, date type and cost
                        // type. The department rows for this community and user are then cleared
                        // before being rebuilt.
                        BusinRule_DueFees1.HSPR_FeesDueRefundSeach_Cre
                        (intLoginCommID
                        , AppGlobal.StrToDate(strFeesDueStartDate)
                        , AppGlobal.StrToDate(strFeesDueEndDate)
                        , AppGlobal.StrToDate(strFeesStopEndDate)
                        , iFeesDateType
                        , iCostType);
                        // 统计分析个部门的信息情况存储
                        BusinRule_DueFees1.HSPR_FeesDueRefundDepartmentSeach_DeleteMain(intLoginCommID, strUserCode);
                        // 不包含的项目
                        BusinRule_DueFees1.HSPR_FeesDueRefundDepartmentSeach_CostItem_DeleteMain(intLoginCommID, strUserCode);
                        // The cost items are reinserted for this user according to iCostType, and
                        // the loop below walks exactly these rows.
                        BusinRule_DueFees1.HSPR_FeesDueRefundDepartmentSeach_CostItem_Ins
                            (intLoginCommID
                            , strUserCode
                            , iCostType);
                        // 将欠缴费用先插入到临时表里
                        BusinRule_DueFees1.HSPR_FeesDueRefundDepartmentSeach_InsInitFees
                        (intLoginCommID
                        , strUserCode
                        , AppGlobal.StrToDate(strFeesDueStartDate)
                        , AppGlobal.StrToDate(strFeesDueEndDate)
                        , AppGlobal.StrToDate(strFeesStopEndDate)
                        , iFeesDateType);
                        // This condition selects the cost items just inserted under the same
                        // community and login user.
                        string strFilterS = "  and CommID = " + Bp.LoginCommID + " and UserCode = '" + strUserCode + "' ";
                        DataTable dtCost;
                        dtCost = BusinRule_DueFees1.HSPR_FeesDueRefundDepartmentSeach_CostItem_Filter(strFilterS);
                        // iRow numbers the cost items from 1 and is passed to every update, so the
                        // first CostID is row 1 and the second is row 2.
                        iRow = 1;
                        for (int i = 0; i < dtCost.Rows.Count; i++)
                        {
                            // Each cost item gets six updates in a fixed order. The refund-arrears
                            // amount is written last, after the due, charge, prepaid, expense and
                            // refund amounts.
                            long lCostID = AppGlobal.StrToLong(dtCost.Rows[i]["CostID"].ToString());
                            // 更新欠费费用金额
                            BusinRule_DueFees1.HSPR_FeesDueRefundDepartmentSeach_UpdateDueFees
                            (intLoginCommID
                            , strUserCode
                            , AppGlobal.StrToDate(strFeesDueStartDate)
                            , AppGlobal.StrToDate(strFeesDueEndDate)
                            , lCostID
                            , iFeesDateType
                            , iRow);
                            // 更新收费金额
                            BusinRule_DueFees1.HSPR_FeesDueRefundDepartmentSeach_UpdateChargeFees
                            (intLoginCommID
                            , strUserCode
                            , AppGlobal.StrToDate(strFeesDueStartDate)
                            , AppGlobal.StrToDate(strFeesDueEndDate)
                            , AppGlobal.StrToDate(strFeesStopEndDate)
                            , lCostID
                            , iFeesDateType
                            , iRow);
                            // 更新预缴金额
                            BusinRule_DueFees1.HSPR_FeesDueRefundDepartmentSeach_UpdatePrecFees
                            (intLoginCommID
                            , strUserCode
                            , AppGlobal.StrToDate(strFeesDueStartDate)
                            , AppGlobal.StrToDate(strFeesDueEndDate)
                            , AppGlobal.StrToDate(strFeesStopEndDate)
                            , lCostID
                            , iFeesDateType
                            , iRow);
                            // 更新支出金额
                            BusinRule_DueFees1.HSPR_FeesDueRefundDepartmentSeach_UpdateExpenseFees
                            (intLoginCommID
                            , strUserCode
                            , AppGlobal.StrToDate(strFeesDueStartDate)
                            , AppGlobal.StrToDate(strFeesDueEndDate)
                            , AppGlobal.StrToDate(strFeesStopEndDate)
                            , lCostID
                            , iFeesDateType
                            , iRow);
                            // 更新退款金额
                            BusinRule_DueFees1.HSPR_FeesDueRefundDepartmentSeach_UpdateRefundFees
                            (intLoginCommID
                            , strUserCode
                            , AppGlobal.StrToDate(strFeesDueStartDate)
                            , AppGlobal.StrToDate(strFeesDueEndDate)
                            , AppGlobal.StrToDate(strFeesStopEndDate)
                            , lCostID
                            , iFeesDateType
                            , iRow);
                            // 更新退款欠费金额
                            BusinRule_DueFees1.HSPR_FeesDueRefundDepartmentSeach_UpdateDueRefundFees
                            (intLoginCommID
                            , strUserCode
                            , AppGlobal.StrToDate(strFeesDueStartDate)
                            , AppGlobal.StrToDate(strFeesDueEndDate)
                            , iRow);
                            // Advanced once per cost item, so row numbers follow the order of
                            // dtCost.
                            iRow++;
                        }
                        dtCost.Dispose();
                    }
                    // Any mode except "-1", including "1" after the rebuild, pages the view. Only
                    // StatType 0 rows are listed here, while the summary case below keeps
                    // everything except StatType 1.
                    if (strIsSQLData != "-1")
                    {
                        strSQL = GetDueRefundSQL(strSQL) + " and StatType = 0 ";
                        // The condition is also stored in Bp.LoginExcelSQL, and the placeholder
                        // branch clears it to an empty string.
                        Bp.LoginExcelSQL = strSQL;
                        strSQLViewName = "view_HSPR_FeesDueRefundSeach_filter";
                        // Rows are ordered by building, room, cost and record with Sort 0, and
                        // RecdID is the count field.
                        ds = GetList(out intPageCount, out intCounts
                            , strSQL, Convert.ToInt32(dr["page"])
                            , Convert.ToInt32(dr["rows"].ToString())
                            , "BuildSNum,RoomSign,CostSNum,RecdID"
                            , 0, strSQLViewName, "RecdID");
                    }
                    else
                    {
                        strSQL = " and 1<0 ";
                        Bp.LoginExcelSQL = "";
                        ELBELIA.Model.M_view_HSPR_FeesDueRefundSeach_filter DueFeesModel = new ELBELIA.Model.M_view_HSPR_FeesDueRefundSeach_filter();
                        // The grid receives one default-valued model row and a TotalSize table
                        // holding 0, both built by GetEasyUiDs.
                        GetEasyUiDs<ELBELIA.Model.M_view_HSPR_FeesDueRefundSeach_filter>(DueFeesModel, ref ds);
                    }
                    strRetData = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "DueRefundFeesSum"://欠费查询-退款欠费汇总信息
                    // The summary reuses the same filters. It neither checks hiIsSQLData nor
                    // rebuilds the working rows.
                    strSQL = GetDueRefundSQL(strSQL) + " and StatType !=1 ";
                    DataTable dttt;
                    dttt = new VelneRo(Bp.ContionString_Burst_Charge_Main).FeesDueRefundSeach_SumFilter(strSQL);
                    strRetData = strRetData = JSONHelper.DataTableToEasyUiJson(dttt); ;
                    break;
                case "RefundFees"://退款查询
                    if (strIsSQLData != "-1")
                    {
                        // GetRefundSQL ignores the incoming strSQL and returns a fresh condition.
                        strSQL = GetRefundSQL(strSQL);
                        Bp.LoginExcelSQL = strSQL;
                        strSQLViewName = "view_HSPR_RefundFeesReceipts_Filter";
                        // Refund receipts are ordered by building, room and RefundID with Sort 0.
                        ds = GetList(out intPageCount, out intCounts
                            , strSQL, Convert.ToInt32(dr["page"])
                            , Convert.ToInt32(dr["rows"].ToString())
                            , "BuildSNum,RoomSign,RefundID"
                            , 0, strSQLViewName, "RefundID");
                    }
                    else
                    {
                        strSQL = " and 1<0 ";
                        Bp.LoginExcelSQL = "";
                        ELBELIA.Model.M_view_HSPR_RefundFeesReceipts_Filter model = new ELBELIA.Model.M_view_HSPR_RefundFeesReceipts_Filter();
                        GetEasyUiDs<ELBELIA.Model.M_view_HSPR_RefundFeesReceipts_Filter>(model, ref ds);
                    }
                    strRetData = JSONHelper.ToEasyUiGrid(ds);
                    break;
                // Only RefundAllAmount from the first result row is returned, under the column
                // name hjje. With no result rows, the hjje table is returned empty.
                case "RefundFeesSum":
                    if (strIsSQLData != "-1")
                    {
                        strSQL = GetRefundSQL(strSQL);
                    }
                    else
                    {
                        // " and 1<0 " matches no row, so the sum query still runs but covers
                        // nothing.
                        strSQL = " and 1<0 ";
                        Bp.LoginExcelSQL = "";
                    }
                    dtResult = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundFeesReceipts_SumFilter(strSQL);
                    dt = new DataTable();
                    dt.Columns.Add("hjje", typeof(string));
                    if (dtResult.Rows.Count > 0)
                    {
                        DataRow drResult = dt.NewRow();
                        drResult["hjje"] = dtResult.Rows[0]["RefundAllAmount"].ToString();
                        dt.Rows.Add(drResult);
                    }
                    dtResult.Dispose();
                    strRetData = JSONHelper.DataTableToEasyUiJson(1, dt);
                    break;
                // This list uses Sort 1 on RecdID, where the refund lists use Sort 0.
                case "RefundPrecFees"://预缴余额查询
                    if (strIsSQLData != "-1")
                    {
                        // Prepaid rows come from their own condition builder, which has a narrower
                        // filter set.
                        strSQL = GetRefundPrecSQL(strSQL);
                        Bp.LoginExcelSQL = strSQL;
                        strSQLViewName = "view_HSPR_PreCostsDetail_Filter";
                        ds = GetList(out intPageCount, out intCounts
                            , strSQL, Convert.ToInt32(dr["page"])
                            , Convert.ToInt32(dr["rows"].ToString())
                            , "RecdID"
                            , 1, strSQLViewName, "RecdID");
                    }
                    else
                    {
                        strSQL = " and 1<0 ";
                        Bp.LoginExcelSQL = "";
                        ELBELIA.Model.M_view_HSPR_PreCostsDetail_Filter Model = new ELBELIA.Model.M_view_HSPR_PreCostsDetail_Filter();
                        GetEasyUiDs<ELBELIA.Model.M_view_HSPR_PreCostsDetail_Filter>(Model, ref ds);
                    }
                    strRetData = JSONHelper.ToEasyUiGrid(ds);
                    break;
                // This mirrors RefundFeesSum but reads RefundPrecAmount from the prepaid summary.
                case "RefundPrecFeesSum":
                    if (strIsSQLData != "-1")
                    {
                        strSQL = GetRefundPrecSQL(strSQL);
                    }
                    else
                    {
                        strSQL = " and 1<0 ";
                        Bp.LoginExcelSQL = "";
                    }
                    // The summary runs on ContionString_Burst_Charge_Main whether or not the
                    // condition matches anything.
                    dtResult = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsDetail_SumFilter(strSQL);

                    dt = new DataTable();
                    dt.Columns.Add("hjje", typeof(string));
                    if (dtResult.Rows.Count > 0)
                    {
                        DataRow drResult = dt.NewRow();
                        drResult["hjje"] = dtResult.Rows[0]["RefundPrecAmount"].ToString();
                        dt.Rows.Add(drResult);
                    }
                    dtResult.Dispose();
                    strRetData = JSONHelper.DataTableToEasyUiJson(1, dt);
                    break;
                default:
                    break;
            }


            // Each case sets this, and the default case leaves it empty.
            return strRetData;
        }

        #endregion

        #region 查询条件处理
        /// <summary>
        /// 退款的查询条件处理
        /// </summary>
        /// <returns></returns>
        private string GetRefundSQL(string strSQL)
        {
            // The argument is overwritten. The result always starts with the community, IsDelete =
            // 0 and IsRefund = 1.
            strSQL = "  and CommID = " + Bp.LoginCommID + " and IsDelete = 0 and IsRefund = 1 ";
            if (strRegionSNums != "")
            {
                // The region list goes through ToSqlInList, so numeric items stay bare and text
                // items are quoted.
                strSQL += " and RegionSNum in (" + ToSqlInList(strRegionSNums) + ") ";
            }
            // An id filter applies only when StrToLong yields a non-zero value, and the parsed
            // number is written into the clause.
            if (AppGlobal.StrToLong(strCustTypeID.ToString()) != 0)
            {
                strSQL += " and CustTypeID = " + AppGlobal.StrToLong(strCustTypeID).ToString() + " ";
            }
            if (AppGlobal.StrToLong(strChargeTypeID) != 0)
            {
                strSQL += " and ChargeTypeID = " + AppGlobal.StrToLong(strChargeTypeID).ToString() + " ";
            }
            // For example, 1003 becomes RoomState = 3, while 3 becomes NowRoomState = 3.
            int iRow = AppGlobal.StrToInt(strRoomState);
            if (iRow != 0)
            {
                if (iRow >= 1000)
                {
                    iRow = iRow % 1000;
                    strSQL += " and RoomState = " + iRow.ToString() + " ";
                }
                else
                {
                    strSQL += " and NowRoomState = " + iRow.ToString() + " ";
                }
            }
            // The building type is quoted with its single quotes doubled.
            if (strBuildType != "")
            {
                strSQL += " and BuildType = '" + strBuildType.Replace("'", "''") + "'";
            }
            if (strRoomID.ToString() != "")
            {
                // A non-empty room id that parses to 0 still adds RoomID = 0.
                strSQL += " And RoomID = " + AppGlobal.StrToLong(strRoomID).ToString() + " ";
            }
            if (strCustID != "")
            {
                strSQL += " And CustID = " + AppGlobal.StrToLong(strCustID).ToString() + " ";
            }
            if (strBuildSNums.ToString() != "")
            {
                strSQL += " And BuildSNum in (" + ToSqlInList(strBuildSNums) + ") ";
            }
            // The cost and standard lists both use ToSqlInList.
            if (strCostIDs != "")
            {
                strSQL += " And CostID in (" + ToSqlInList(strCostIDs) + ") ";
            }
            if (strStanIDs.ToString() != "")
            {
                strSQL += " And StanID in (" + ToSqlInList(strStanIDs) + ") ";
            }
            // If either date is empty, no RefundDate filter is applied.
            if (strStartDate != "" && strEndDate != "")
            {
                strSQL += " And RefundDate between '" + strStartDate.Replace("'", "''") + "' and '" + strEndDate.Replace("'", "''") + "' ";
            }
            // KeyAll and empty both mean no user filter.
            if (strChargeUserCode != AppGlobal.KeyAll && strChargeUserCode != "")
            {
                strSQL += " And UserCode = '" + strChargeUserCode.Replace("'", "''") + "' ";
            }
            if (strChargeMode != AppGlobal.KeyAll && strChargeMode != "")
            {
                strSQL += " And ChargeMode = '" + strChargeMode.Replace("'", "''") + "' ";
            }
            // BusinessType must parse to a non-zero number to apply, but the original text is what
            // gets quoted into the clause.
            if (AppGlobal.StrToInt(strBusinessType) != 0)
            {
                strSQL += " And BusinessType = '" + strBusinessType.Replace("'", "''") + "' ";
            }
            // Bill numbers compare as strings, so '100' is less than '99'.
            if (strStartBillsSign != "")
            {
                strSQL += " And RefundBillSNum >= '" + strStartBillsSign.Replace("'", "''") + "' ";
            }
            if (strEndBillsSign != "")
            {
                strSQL += " And RefundBillSNum <= '" + strEndBillsSign.Replace("'", "''") + "' ";
            }
            return strSQL;
        }
        /// <summary>
        /// 预缴余额查询条件处理
        /// </summary>
        /// <returns></returns>
        private string GetRefundPrecSQL(string strSQL)
        {
            // Starts from the community, the PreRefund accounting way and undeleted rows. There
            // are no region, customer type, building, cost, standard or business type filters
            // here.
            strSQL = "  and CommID = " + Bp.LoginCommID + " and Accountway = " + TypeRule.TWAccountWay.PreRefund.ToString() + " and Isdelete = 0 ";

            if (AppGlobal.StrToLong(strChargeTypeID) != 0)
            {
                strSQL += " and ChargeTypeID = " + AppGlobal.StrToLong(strChargeTypeID).ToString() + " ";
            }
            // This uses the same room-state split as GetRefundSQL: 1000 or more selects RoomState
            // modulo 1000, and smaller non-zero values select NowRoomState.
            int iRow = AppGlobal.StrToInt(strRoomState.ToString());
            if (iRow != 0)
            {
                if (iRow >= 1000)
                {
                    iRow = iRow % 1000;
                    strSQL += " and RoomState = " + iRow.ToString() + " ";
                }
                else
                {
                    strSQL += " and NowRoomState = " + iRow.ToString() + " ";
                }
            }
            if (strBuildType != "")
            {
                strSQL += " and BuildType = '" + strBuildType.Replace("'", "''") + "'";
            }
            if (strRoomID != "")
            {
                strSQL += " And RoomID = " + AppGlobal.StrToLong(strRoomID).ToString() + " ";
            }
            if (strCustID != "")
            {
                strSQL += " And CustID = " + AppGlobal.StrToLong(strCustID).ToString() + " ";
            }
            if (strStartDate != "" && strEndDate != "")
            {
                // The date range applies to PrecDate instead of RefundDate.
                strSQL += " And PrecDate between '" + strStartDate.Replace("'", "''") + "' and '" + strEndDate.Replace("'", "''") + "' ";
            }
            if (strChargeUserCode != AppGlobal.KeyAll && strChargeUserCode != "")
            {
                strSQL += " And UserCode = '" + strChargeUserCode.Replace("'", "''") + "' ";
            }
            if (strChargeMode != AppGlobal.KeyAll && strChargeMode != "")
            {
                strSQL += " And ChargeMode = '" + strChargeMode.Replace("'", "''") + "' ";
            }
            if (strStartBillsSign != "")
            {
                // Prepaid rows are also bounded by RefundBillSNum, using string comparison.
                strSQL += " And RefundBillSNum >= '" + strStartBillsSign.Replace("'", "''") + "' ";
            }
            if (strEndBillsSign != "")
            {
                strSQL += " And RefundBillSNum <= '" + strEndBillsSign.Replace("'", "''") + "' ";
            }

            return strSQL;
        }
        /// <summary>
        /// 退款欠费分级查询条件
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        private string GetDueRefundSQL(string strSQL)
        {
            // Arrears rows are filtered by community and by the login user's working data here.
            // Stat rows are chosen by the caller through StatType.
            strSQL = "  and CommID = " + Bp.LoginCommID + " and UserCode = '" + strUserCode.Replace("'", "''") + "' ";
            // The building, region and cost lists all pass through ToSqlInList.
            if (strBuildSNums != "")
            {
                strSQL += " And BuildSNum in (" + ToSqlInList(strBuildSNums) + ") ";
            }
            if (strRegionSNums != "")
            {
                strSQL += " and RegionSNum in (" + ToSqlInList(strRegionSNums) + ") ";
            }
            // The customer type and charge type filter only when they parse to non-zero.
            if (AppGlobal.StrToLong(strCustTypeID) != 0)
            {
                strSQL += " and CustTypeID = " + AppGlobal.StrToLong(strCustTypeID).ToString() + " ";
            }
            if (AppGlobal.StrToLong(strChargeTypeID) != 0)
            {
                strSQL += " and ChargeTypeID = " + AppGlobal.StrToLong(strChargeTypeID).ToString() + " ";
            }
            // This uses the same room-state split as the other condition builders.
            int iRow = AppGlobal.StrToInt(strRoomState.ToString());
            if (iRow != 0)
            {
                if (iRow >= 1000)
                {
                    iRow = iRow % 1000;
                    strSQL += " and RoomState = " + iRow.ToString() + " ";
                }
                else
                {
                    strSQL += " and NowRoomState = " + iRow.ToString() + " ";
                }
            }
            if (strBuildType != "")
            {
                strSQL += " and BuildType = '" + strBuildType.Replace("'", "''") + "'";
            }
            if (strCostIDs != "")
            {
                strSQL += " and CostID in (" + ToSqlInList(strCostIDs) + ") ";
            }
            if (strRoomID.ToString() != "")
            {
                strSQL += " And RoomID = " + AppGlobal.StrToLong(strRoomID).ToString() + " ";
            }
            if (strCustID.ToString() != "")
            {
                strSQL += " And CustID = " + AppGlobal.StrToLong(strCustID).ToString() + " ";
            }
            if (strBillsSign != "")
            {
                // The bill number is passed through AppGlobal.ToWildcard and wrapped in % for a
                // substring match.
                strSQL += " and BillsSign like '%" + AppGlobal.ToWildcard(strBillsSign) + "%' ";
            }
            return strSQL;
        }

        /// <summary>
        /// 将逗号分隔的编号列表转换为 SQL in 列表
        /// </summary>
        /// <param name="strIDs"></param>
        /// <returns></returns>
        private static string ToSqlInList(string strIDs)
        {
            // Converts a comma list into SQL literals: integers stay bare, other items are quoted
            // with inner quotes doubled, and an item already wrapped in quotes is unwrapped first.
            // For example, 12, 'A''B', C becomes 12,'A''B','C', and an empty item in 1,,2 becomes
            // ''.
            List<string> items = new List<string>();
            foreach (string strItem in strIDs.Split(','))
            {
                string strValue = strItem.Trim();
                // A quoted number such as '7' stays quoted, because the integer test runs only in
                // the else branch.
                if (strValue.Length >= 2 && strValue.StartsWith("'") && strValue.EndsWith("'"))
                {
                    // Doubled quotes are collapsed on unwrapping and doubled again when the item
                    // is added, so the value is not escaped twice.
                    strValue = strValue.Substring(1, strValue.Length - 2).Replace("''", "'");
                }
                else
                {
                    long lValue;
                    if (long.TryParse(strValue, out lValue))
                    {
                        items.Add(strValue);
                        continue;
                    }
                }
                items.Add("'" + strValue.Replace("'", "''") + "'");
            }
            return string.Join(",", items);
        }

        #endregion
        /// <summary>
        /// 创建合计数据
        /// </summary>
        /// <returns></returns>
        private DataTable DataTableTotalSize()
        {
            // Builds a one-row TotalSize table holding "0" for placeholder results.
            DataTable TotalSizeDt = new DataTable();
            TotalSizeDt.Columns.Add("TotalSize", typeof(string));
            DataRow TotalSizeDr = TotalSizeDt.NewRow();
            TotalSizeDr["TotalSize"] = "0";
            TotalSizeDt.Rows.Add(TotalSizeDr);
            return TotalSizeDt;
        }
        /// <summary>
        /// 转EasyUi的DatSet数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <param name="Ds"></param>
        private void GetEasyUiDs<T>(T t, ref DataSet Ds)
        {
            // Replaces the caller's DataSet through ref. A one-item list of t becomes the
            // RetDataSet table, and the zero TotalSize table follows it.
            List<T> t1 = new List<T>();
            t1.Add(t);
            Ds = Common.AppUitls.Current.ToDataSet1(t1, "RetDataSet");
            Ds.Tables.Add(DataTableTotalSize());
        }
        #region 数据库分页定义
        /// <summary>
        /// 数据库分页定义
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="StrCondition"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="SortField"></param>
        /// <param name="Sort"></param>
        /// <param name="SQLView"></param>
        /// <param name="SQLParaKey"></param>
        /// <returns></returns>
        public System.Data.DataSet GetList(out int PageCount, out int Counts, string StrCondition,
            int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string SQLParaKey)
        {
            // The static DbHelperSQL connection and the DbHelperSQLP that runs the procedure both
            // use ContionString_Burst_Charge_Main.
            DbHelperSQL.ConnectionString = Bp.ContionString_Burst_Charge_Main.ToString();
            SqlParameter[] parameters = {
					new SqlParameter("@FldName",SqlDbType.VarChar,255),//要显示的字段名列表"ID,UserName,RealName"
                    new SqlParameter("@PageSize",SqlDbType.Int),//页尺寸"15"
					new SqlParameter("@PageIndex",SqlDbType.Int),//页码"1"
					new SqlParameter("@FldSort",SqlDbType.VarChar,1000),//从表中要排序的字段名"" 
					new SqlParameter("@Sort",SqlDbType.Int),//排序方式,1升序,0降序"1"
					new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),//查询条件"UserName=@UserName"
                    new SqlParameter("@Id",SqlDbType.VarChar,50),//用于count的要查询的字段，最好用*号标示，兼容其它不可为空的字段，否则结果不准确
					new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output, false, 0, 0, String.Empty, DataRowVersion.Default,null),
					new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output, false, 0, 0, String.Empty, DataRowVersion.Default, null)

                    };
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // The condition follows WHERE 1=1. For example, " and CommID = 5 and IsDelete = 0"
            // over view_HSPR_RefundFeesReceipts_Filter selects that community's undeleted refunds.
            parameters[5].Value = "SELECT * FROM " + SQLView + " WHERE 1=1 " + StrCondition;
            parameters[6].Value = SQLParaKey;

            DbHelperSQLP baseDB = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
            string strProc = "Proc_System_TurnPage";
            System.Data.DataSet ds = baseDB.RunProcedure(strProc, parameters, "RetDataSet");
            // The output parameters hold the page count and total count once RunProcedure has
            // returned.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return ds;
        }
        #endregion


    }
}
