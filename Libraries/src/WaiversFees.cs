/*
 * Handles the server side of the fee-waiver screens: one request row of UI parameters comes in,
 * and Operate picks a branch by operation name to list, change or settle waiver records, their
 * offsets, receivable details, bills and reason lists. List branches build a WHERE fragment out of
 * ' and ...' pieces, with numbers parsed and text quoted through EscapeSql or ToIdList, and pass
 * it with a view name to a paging call whose DataSet becomes EasyUI grid JSON. Action branches
 * call business-rule methods, stored procedures or direct UPDATE statements and answer with short
 * strings such as 'true', 'false' or 'true|message'. Several lists save their fragment in
 * LoginExcelSQL, and getwaiversfeeoffsetlistSum totals whatever the last offset list saved there,
 * so that list must run first. Queries run on the login connection, on the charge connection, or
 * on another community's charge connection named by FromIndex.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ELBELIA.DBUtility;
using ELBELIA.BLL.HSPR;
using TWTools;
using ELBELIA.Model;
using System.Linq;
using Newtonsoft.Json;
using Common;
using Dapper;

namespace Libraries
{
    /// <summary>
    /// Operate is the single overridden entry point. Each OpType string maps to one inline block or
    /// one helper method below, and every path hands back a string. That string can be grid JSON,
    /// table JSON, 'true'/'false', a 'true|text' or 'false|text' pair, a bare value, or an error
    /// message, so the caller must know which shape each operation returns.
    /// </summary>
    public class WaiversFees : PubInfo
    {
        /// <summary>
        /// 报表名称（如果碰到需要异步请求的请修改这个名称为你对应的报表名称）
        /// </summary>
        private const string ReportName = "批量结算冲抵";
        /// <summary>
        /// 操作请求(重写基类虚方法)
        /// </summary>
        /// <param name="OpType">操作类型</param>
        /// <param name="Data">行数据</param>
        public override string Operate(string OpType, DataTable Data)
        {
            // Stays empty when no case matches OpType, so an unknown operation returns an empty
            // string instead of raising an error.
            string result = "";
            DataSet ds = new DataSet();
            // Only the first row is read as the parameter set, and an empty table throws here
            // before any case runs. Each case checks column presence with Data.Columns.Contains,
            // because different screens send different columns.
            DataRow Row = Data.Rows[0]; //行数据
            StringBuilder sb = new StringBuilder();
            // Shared by the waiver list, late-fee list and offset list cases. When a date column
            // is missing or blank, the variable stays empty, but the BETWEEN clause is still
            // appended with '' as that bound.
            string EditBegin = ""; string EditEnd = "";

            switch (OpType)
            {
                /// 获取服务项目减免费用列表
                case "getwaiversfeelist":
                    // Every fragment starts with ' and ', so the pieces can be chained in any
                    // order and passed whole as the condition argument of GetList.
                    sb.Append("  and CommID = " + Bp.LoginCommID);

                    // The begin date gets 00:00:00 appended and the end date gets 23:59:59. A
                    // filter from day D to day E therefore covers 'D 00:00:00' through 'E
                    // 23:59:59' and includes records created at any time on the last day.
                    if (Data.Columns.Contains("EditBeginDate") && Row["EditBeginDate"] != null && Row["EditBeginDate"].ToString() != "")
                    {
                        EditBegin = Row["EditBeginDate"].ToString() + " 00:00:00";
                    }
                    if (Data.Columns.Contains("EditEndDate") && Row["EditEndDate"] != null && Row["EditEndDate"].ToString() != "")
                    {
                        EditEnd = Row["EditEndDate"].ToString() + " 23:59:59";
                    }
                    sb.Append(" and WaivCreDate between '" + EscapeSql(EditBegin) + "' and '" + EscapeSql(EditEnd) + "' ");

                    if (Data.Columns.Contains("RoomID") && Row["RoomID"] != null && Row["RoomID"].ToString() != "")
                    {
                        // The ID is parsed with StrToLong and printed back, so only a long's
                        // digits reach the SQL text. Every numeric filter in this switch follows
                        // the same pattern.
                        sb.Append(" and RoomID=" + AppGlobal.StrToLong(Row["RoomID"].ToString()).ToString());
                    }
                    if (Data.Columns.Contains("CustID") && Row["CustID"] != null && Row["CustID"].ToString() != "")
                    {
                        sb.Append(" and CustID=" + AppGlobal.StrToLong(Row["CustID"].ToString()).ToString());
                    }
                    if (Data.Columns.Contains("IsAudit") && Row["IsAudit"] != null && Row["IsAudit"].ToString() != "")
                    {
                        sb.Append(" and IsAudit=" + AppGlobal.StrToInt(Row["IsAudit"].ToString()).ToString());
                    }
                    if (Data.Columns.Contains("WaivReason") && Row["WaivReason"] != null && Row["WaivReason"].ToString() != "")
                    {
                        sb.Append(" and WaivReason like '%" + AppGlobal.ToWildcard(Row["WaivReason"].ToString()) + "%'");
                    }
                    // WaiversCategory and WaivTypeName apply only when the column exists and holds
                    // a non-empty value. Both are exact matches quoted through EscapeSql.
                    string waiver = "";
                    if (Data.Columns.Contains("WaiversCategory"))
                    {
                        waiver = Row["WaiversCategory"].ToString();
                    }
                    if (waiver != "")
                    {
                        sb.Append(" and WaiversCategory = '" + EscapeSql(waiver)+"' ");
                    }
                    string waivType = string.Empty;
                    if (Data.Columns.Contains("WaivTypeName"))
                    {
                        waivType = Row["WaivTypeName"].ToString();
                    }
                    if (!String.IsNullOrEmpty(waivType))
                    {
                        sb.Append(" and WaivTypeName = '" + EscapeSql(waivType) + "' ");
                    }
                    string isWaivOver = string.Empty;
                    if (Data.Columns.Contains("IsWaivOver"))
                    {
                        isWaivOver = Row["IsWaivOver"].ToString();
                    }
                    // Only the string '1' turns this filter on. It keeps waivers whose amount is
                    // not used up: WaivAmount 500 with WaivedAmount 200 stays, while 500 with 500
                    // is dropped. A NULL in either column makes the comparison unknown, so those
                    // rows are dropped as well.
                    if (isWaivOver == "1")
                    {
                        sb.Append(" and WaivAmount > WaivedAmount ");
                    }

                    // The finished condition is also written to LoginExcelSQL, here through a
                    // newly created BasePage instance rather than the shared Bp reference used by
                    // some later cases.
                    new BasePage().LoginExcelSQL = sb.ToString();
                    int feeTotalPage = 0, feeTotalCount = 0;
                    string feesql = "view_HSPR_WaiversFee_Filter";
                    // GetList takes, in order: connection, out total pages, out total rows,
                    // condition, page number and page size from the request, sort field, sort
                    // flag, view name and key field. page and rows must be present and numeric, or
                    // Convert.ToInt32 throws. The out totals are not copied into the JSON here;
                    // ToEasyUiGrid builds it from the returned DataSet.
                    ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out feeTotalPage, out feeTotalCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "WaivID", 0, feesql, "WaivID");
                    result = JSONHelper.ToEasyUiGrid(ds);
                    break;
                /// 删除服务项目减免重收费记录
                case "deletewaiversfee":
                    try
                    {
                        // id stays 0 when WaivID is missing or blank, and 0 is still passed to the
                        // delete call. Any exception from the delete becomes the plain string
                        // 'false', so the caller never sees the error text.
                        long id = 0;
                        if (Data.Columns.Contains("WaivID") && Row["WaivID"] != null && Row["WaivID"].ToString() != "")
                        {
                            id = AppGlobal.StrToLong(Row["WaivID"].ToString());
                        }
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_WaiversFee_Base_Delete(id);
                        result = "true";
                    }
                    catch
                    {
                        result = "false";
                    }
                    break;
                /// 删除服务项目减免重收费记录
                case "multideletewaiversfee":
                    try
                    {
                        // WaivIDs is forwarded as one raw string, with no splitting or number
                        // parsing. A missing or blank value is passed as ''.
                        string ids = "";
                        if (Data.Columns.Contains("WaivIDs") && Row["WaivIDs"] != null && Row["WaivIDs"].ToString() != "")
                        {
                            ids = Row["WaivIDs"].ToString();
                        }
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_WaiversFee_MultiDel(ids);
                        result = "true";
                    }
                    catch
                    {
                        result = "false";
                    }
                    break;
                /// 调整服务项目减免费用列表中的数据-检查是否已有正式发票
                case "CheckReceivableDetails":
                    // Returns 'b' when the waiver already has an issued bill on any receivable
                    // detail, otherwise 'a'; see CheckReceivableDetails.
                    result = CheckReceivableDetails(Data);
                    break;
                /// 获取收款单中收款方式冲抵的数据
                case "getrepealoffsetwaivlist":
                    StringBuilder sbOffset = new StringBuilder();
                    // Rows must have IsDelete = 0, and rows whose WriteOffIsAudit equals 1 are
                    // excluded before any user filter is added. A NULL WriteOffIsAudit also fails
                    // the <> test, so those rows are excluded too.
                    sbOffset.Append("  and CommID = " + Bp.LoginCommID + " and IsDelete = 0");
                    sbOffset.Append("  and WriteOffIsAudit<>1");
                    if (Data.Columns.Contains("RoomID") && Row["RoomID"] != null && Row["RoomID"].ToString() != "")
                    {
                        sbOffset.Append(" and RoomID=" + AppGlobal.StrToLong(Row["RoomID"].ToString()).ToString());
                    }
                    if (Data.Columns.Contains("CustID") && Row["CustID"] != null && Row["CustID"].ToString() != "")
                    {
                        sbOffset.Append(" and CustID=" + AppGlobal.StrToLong(Row["CustID"].ToString()).ToString());
                    }
                    /// 费用分类
                    if (Data.Columns.Contains("WaiversCategory") && Row["WaiversCategory"] != null && Row["WaiversCategory"].ToString() != "")
                    {
                    sbOffset.Append(" and WaiversCategory='" + EscapeSql(Row["WaiversCategory"].ToString()) + "'");
                    }
                    ///---费用类别
                    if (Data.Columns.Contains("CostIDs") && Row["CostIDs"] != null && !string.IsNullOrEmpty(Row["CostIDs"].ToString()))
                    {
                        // ToIdList rebuilds the list from parsed numbers, so "'12', 15,," becomes
                        // "12,15" and the IN list holds only numeric IDs.
                        sbOffset.Append(" and  costid in (" + ToIdList(Row["CostIDs"].ToString()) + ") ");
                    }
                    new BasePage().LoginExcelSQL = sbOffset.ToString();
                    int feeOffsetPage = 0, feeOffsetCount = 0;
                    string offsetsql = "view_HSPR_OffsetWaivDetail_Filter";
                    ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out feeOffsetPage, out feeOffsetCount, sbOffset.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IID", 0, offsetsql, "IID");
                    result = JSONHelper.ToEasyUiGrid(ds);
                    break;
                // Reads corporate-level reasons on the login connection with no CommID
                // restriction. The community filter comes from CommName instead.
                case "searchcorpwaiversfeereason":
                    if (Data.Columns.Contains("IsPolicyName") && Row["IsPolicyName"] != null && Row["IsPolicyName"].ToString() != "")
                    {
                        sb.Append(" and IsPolicy = '" + EscapeSql(Row["IsPolicyName"].ToString()) + "'");
                    }
                    if (Data.Columns.Contains("WaivReason") && Row["WaivReason"] != null && Row["WaivReason"].ToString() != "")
                    {
                        sb.Append(" and WaivReason like '%" + AppGlobal.ChkStr(Row["WaivReason"].ToString()) + "%'");
                    }
                    // CommName is a comma list. Each item becomes a LIKE test on CorpCostComms,
                    // the tests are joined with OR, and the whole group sits in one pair of
                    // parentheses: "5,12" gives AND (CorpCostComms LIKE '%5%' OR CorpCostComms
                    // LIKE '%12%'). A blank CommName adds nothing.
                    if (Row.Table.Columns.Contains("CommName"))
                    {
                        string cCommids = "";
                        int inds = 1;
                        if (Row["CommName"].ToString() != "")
                        {
                            foreach (string scomID in Row["CommName"].ToString().Split(','))
                            {
                                // inds is 1 only for the first item, which is the only one written
                                // without a leading OR.
                                if (inds == 1)
                                {
                                    cCommids += "CorpCostComms LIKE " + "'%" + EscapeSql(scomID) + "%'";
                                }
                                else
                                {
                                    cCommids += " OR CorpCostComms LIKE " + "'%" + EscapeSql(scomID) + "%'";
                                }
                                inds++;
                            }
                            sb.Append(" AND (" + cCommids + ")");
                        }
                    }
                    int corpWaiversTotalPage2 = 0, corpWaiversTotalCount2 = 0;
                    string corpv2 = "view_HSPR_CorpWaiversFeeReason_Filter";
                    // Runs on the login connection against view_HSPR_CorpWaiversFeeReason_Filter,
                    // sorted and keyed by IID with sort flag 0.
                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out corpWaiversTotalPage2, out corpWaiversTotalCount2, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IID", 0, corpv2, "IID");
                    result = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "deletecorpwaiversfeereason":
                    try
                    {
                        // The IID is parsed as an int here. When the column is missing or blank, 0
                        // is sent to the delete call.
                        int wiidc = 0;
                        if (Data.Columns.Contains("IID") && Row["IID"] != null && Row["IID"].ToString() != "")
                        {
                            wiidc = AppGlobal.StrToInt(Row["IID"].ToString());
                        }
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpWaiversFeeReason_Base_Delete(wiidc);
                        result = "true";
                    }
                    catch
                    {
                        result = "false";
                    }
                    break;
                case "searchwaiversfeereason":
                    // Community-scoped reasons: unlike the corporate list, this one is restricted
                    // to the logged-in CommID. It is also read through the login connection.
                    sb.Append("  and CommID = " + Bp.LoginCommID);
                    if (Data.Columns.Contains("WaivReason") && Row["WaivReason"] != null && Row["WaivReason"].ToString() != "")
                    {
                        sb.Append(" and WaivReason like '%" + AppGlobal.ChkStr(Row["WaivReason"].ToString()) + "%'");
                    }
                    int waiversTotalPage = 0, waiversTotalCount = 0;
                    string v = "view_HSPR_WaiversFeeReason_Filter";
                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out waiversTotalPage, out waiversTotalCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IID", 0, v, "IID");
                    result = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "deletewaiversfeereason":
                    try
                    {
                        int wiid = 0;
                        if (Data.Columns.Contains("IID") && Row["IID"] != null && Row["IID"].ToString() != "")
                        {
                            wiid = AppGlobal.StrToInt(Row["IID"].ToString());
                        }
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_WaiversFeeReason_Base_Delete(wiid);
                        result = "true";
                    }
                    catch
                    {
                        result = "false";
                    }
                    break;
                /// 获取关联冲抵费用记录
                case "getoffsetwaivlist":
                    // comData and conData start as the login community and its charge connection.
                    // A non-empty FromIndex replaces both, so the list can be read from another
                    // community's charge database.
                    string comData = Bp.LoginCommID;//有可能修改为综服数据库查询
                    string conData = Bp.ContionString_Burst_Charge_Main;
                    if (Data.Columns.Contains("FromIndex"))
                    {
                        string CommID = Data.Rows[0]["FromIndex"].ToString();
                        if (!String.IsNullOrEmpty(CommID))
                        {
                            comData = CommID;
                            conData = Bp.GetBurstConnection(CommID, "Charge", "Main");
                        }
                    }
                    // A RoomID column that is present but blank, including DBNull, whose ToString
                    // is empty, returns an empty grid literal without querying. If the column is
                    // absent, the query runs with no room filter.
                    if (Data.Columns.Contains("RoomID") && Row["RoomID"].ToString() == "")
                    {
                        return "{\"total\":0, \"rows\":[]}";
                    }
                    if (Data.Columns.Contains("RoomID") && Row["RoomID"] != null && Row["RoomID"].ToString() != "")
                    {
                        sb.Append(" and RoomID=" + AppGlobal.StrToLong(Row["RoomID"].ToString()).ToString());
                    }
                    // Added after the optional room filter. Order is irrelevant because every
                    // piece is joined with AND.
                    sb.Append(" and IsDelete = 0 ");
                    if (Data.Columns.Contains("WaivID") && Row["WaivID"] != null && Row["WaivID"].ToString() != "")
                    {
                        sb.Append(" and WaivID=" + AppGlobal.StrToLong(Row["WaivID"].ToString()).ToString());
                    }
                    int totalPage = 0, totalCount = 0;
                    string sql_OffsetWaiv = "view_HSPR_OffsetWaiv_Filter";
                    // Sorted by OffsetID with sort flag 1, whereas most other lists in this switch
                    // pass 0.
                    ds = BaseGetData.GetList(conData, out totalPage, out totalCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "OffsetID", 1, sql_OffsetWaiv, "OffsetID");
                    result = JSONHelper.ToEasyUiGrid(ds);
                    break;
                /// 获取违约金减免费用记录
                case "getwaiverslatefeelist":
                    sb.Append("  and CommID = " + Bp.LoginCommID);                       
                    if (Data.Columns.Contains("IsDel") && Row["IsDel"] != null && Row["IsDel"].ToString() != "")
                    {
                        // isnull(...,0) makes a NULL IsDelete or IsWaiv count as 0, so sending
                        // IsDel=0 or IsWaiv=0 also returns rows that were never flagged.
                        sb.Append(" and isnull(IsDelete,0) =" + AppGlobal.StrToInt(Row["IsDel"].ToString()).ToString());
                    }
                    if (Data.Columns.Contains("IsWaiv") && Row["IsWaiv"] != null && Row["IsWaiv"].ToString() != "")
                    {
                        sb.Append(" and isnull(IsWaiv,0) =" + AppGlobal.StrToInt(Row["IsWaiv"].ToString()).ToString());
                    }                      
                    if (Data.Columns.Contains("RoomID") && Row["RoomID"] != null && Row["RoomID"].ToString() != "")
                    {
                        sb.Append(" and RoomID=" + AppGlobal.StrToLong(Row["RoomID"].ToString()).ToString());
                    }
                    if (Data.Columns.Contains("CustID") && Row["CustID"] != null && Row["CustID"].ToString() != "")
                    {
                        sb.Append(" and CustID=" + AppGlobal.StrToLong(Row["CustID"].ToString()).ToString());
                    }
                    if (Data.Columns.Contains("CostID") && Row["CostID"] != null && Row["CostID"].ToString() != "")
                    {
                        sb.Append(" and CostID=" + AppGlobal.StrToLong(Row["CostID"].ToString()).ToString());
                    }
                    if (Data.Columns.Contains("CustTypeID") && Row["CustTypeID"] != null && Row["CustTypeID"].ToString() != "")
                    {
                        sb.Append(" and CustTypeID=" + AppGlobal.StrToLong(Row["CustTypeID"].ToString()).ToString());
                    }
                    if (Data.Columns.Contains("WaivMemo") && Row["WaivMemo"] != null && Row["WaivMemo"].ToString() != "")
                    {
                        sb.Append(" and WaivMemo like '%" + AppGlobal.ToWildcard(Row["WaivMemo"].ToString()) + "%'");
                    }

                    if (Data.Columns.Contains("EditBeginDate") && Row["EditBeginDate"] != null && Row["EditBeginDate"].ToString() != "")
                    {
                        EditBegin = Row["EditBeginDate"].ToString() + " 00:00:00";
                    }
                    else { }
                    if (Data.Columns.Contains("EditEndDate") && Row["EditEndDate"] != null && Row["EditEndDate"].ToString() != "")
                    {
                        EditEnd = Row["EditEndDate"].ToString()  + " 23:59:59";
                    }
                    else { }
                    // Same day-bound rule as the waiver list, applied to WaivDate instead of
                    // WaivCreDate. The clause is appended even when only one of the two dates was
                    // sent.
                    sb.Append(" and WaivDate between '" + EscapeSql(EditBegin) + "' and '" + EscapeSql(EditEnd) + "' ");
                    new BasePage().LoginExcelSQL = sb.ToString();
                    int lateTotalPage = 0, lateTotalCount = 0;
                    string sql_WaiversLateFee = "view_HSPR_WaiversLateFee_Filter";
                    // Pages view_HSPR_WaiversLateFee_Filter on the charge connection, sorted and
                    // keyed by WaivID with flag 0, after saving the fragment on LoginExcelSQL.
                    ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out lateTotalPage, out lateTotalCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "WaivID", 0, sql_WaiversLateFee, "WaivID");
                    result = JSONHelper.ToEasyUiGrid(ds);
                    break;
                /// 获取服务项目减免冲抵费用记录
                case "getwaiversfeeoffsetlist":
                    // Builds the broadest condition in this switch. The resulting fragment is
                    // stored on LoginExcelSQL below, and getwaiversfeeoffsetlistSum reads it back
                    // to total exactly these rows.
                    sb.Append("  and CommID = " + Bp.LoginCommID);
                    if (Data.Columns.Contains("IsDel") && Row["IsDel"] != null && Row["IsDel"].ToString() != "")
                    {
                        sb.Append(" and isnull(IsDelete,0) =" + AppGlobal.StrToInt(Row["IsDel"].ToString()).ToString());
                    }
                    if (Data.Columns.Contains("RoomID") && Row["RoomID"] != null && Row["RoomID"].ToString() != "")
                    {
                        sb.Append(" and RoomID=" + AppGlobal.StrToLong(Row["RoomID"].ToString()).ToString());
                    }
                    if (Data.Columns.Contains("RoomSign") && Row["RoomSign"] != null && Row["RoomSign"].ToString() != "")
                    {
                        sb.Append(" and RoomSign='" + EscapeSql(Row["RoomSign"].ToString()) + "'");
                    }
                    if (Data.Columns.Contains("ParkName") && Row["ParkName"] != null && Row["ParkName"].ToString() != "")
                    {
                        sb.Append(" and ParkName='" + EscapeSql(Row["ParkName"].ToString()) + "'");
                    }
                    if (Data.Columns.Contains("CustID") && Row["CustID"] != null && Row["CustID"].ToString() != "")
                    {
                        sb.Append(" and CustID=" + AppGlobal.StrToLong(Row["CustID"].ToString()).ToString());
                    }
                    
                    // CostID here may hold several comma-separated IDs and becomes an IN list,
                    // while the late-fee list treats CostID as one number.
                    if (Data.Columns.Contains("CostID") && Row["CostID"] != null && Row["CostID"].ToString() != "")//收费项目
                    {
                        sb.Append(" and CostID in (" + ToIdList(Row["CostID"].ToString()) + ")");
                    }
                    if (Data.Columns.Contains("CustTypeID") && Row["CustTypeID"] != null && Row["CustTypeID"].ToString() != "")
                    {
                        sb.Append(" and CustTypeID=" + AppGlobal.StrToLong(Row["CustTypeID"].ToString()).ToString());
                    }
                    if (Data.Columns.Contains("WaiversCategory") && Row["WaiversCategory"] != null && Row["WaiversCategory"].ToString() != "")
                    {
                        sb.Append(" and WaiversCategory='" + EscapeSql(Row["WaiversCategory"].ToString()) + "'");
                    }
                    if (Data.Columns.Contains("WaivMemo") && Row["WaivMemo"] != null && Row["WaivMemo"].ToString() != "")
                    {
                        sb.Append(" and WaivMemo like '%" + AppGlobal.ToWildcard(Row["WaivMemo"].ToString()) + "%'");
                    }
                    if (Data.Columns.Contains("WaivReason") && Row["WaivReason"] != null && Row["WaivReason"].ToString() != "")
                    {
                        sb.Append(" and WaivReason like '%" + AppGlobal.ToWildcard(Row["WaivReason"].ToString()) + "%'");
                    }
                    // isoffset is compared as quoted text after EscapeSql, not parsed as a number.
                    if (Data.Columns.Contains("isoffset") && Row["isoffset"] != null && Row["isoffset"].ToString() != "")
                    {
                        sb.Append(" and isoffset = '" + EscapeSql(Row["isoffset"].ToString()) + "'");
                    }
                    if (Data.Columns.Contains("EditBeginDate") && Row["EditBeginDate"] != null && Row["EditBeginDate"].ToString() != "")
                    {
                        EditBegin = Row["EditBeginDate"].ToString() + " 00:00:00";
                    }
                    if (Data.Columns.Contains("EditEndDate") && Row["EditEndDate"] != null && Row["EditEndDate"].ToString() != "")
                    {
                        EditEnd = Row["EditEndDate"].ToString() + " 23:59:59";
                    }

                    // Due-date and audit-date bounds use their own variables with the same
                    // 00:00:00 and 23:59:59 padding as the edit dates.
                    string FeesDueBegin = "";
                    if (Data.Columns.Contains("StartFeesDueDate") && Row["StartFeesDueDate"] != null && Row["StartFeesDueDate"].ToString() != "")
                    {
                        FeesDueBegin = Row["StartFeesDueDate"].ToString() + " 00:00:00";
                    }
                    string FeesDueEnd = "";
                    if (Data.Columns.Contains("EndFeesDueDate") && Row["EndFeesDueDate"] != null && Row["EndFeesDueDate"].ToString() != "")
                    {
                        FeesDueEnd = Row["EndFeesDueDate"].ToString() + " 23:59:59";
                    }

                    string AuditBeginDate = "";
                    if (Data.Columns.Contains("StartAuditDate") && Row["StartAuditDate"] != null && Row["StartAuditDate"].ToString() != "")
                    {
                        AuditBeginDate = Row["StartAuditDate"].ToString() + " 00:00:00";
                    }
                    string AuditEndDate = "";
                    if (Data.Columns.Contains("EndAuditDate") && Row["EndAuditDate"] != null && Row["EndAuditDate"].ToString() != "")
                    {
                        AuditEndDate = Row["EndAuditDate"].ToString() + " 23:59:59";
                    }

                    // The FeesDueDate and WaivDate ranges are appended even when their bounds are
                    // empty. The audit range below is added only when both audit dates are
                    // present.
                    sb.Append(" and FeesDueDate between '" + EscapeSql(FeesDueBegin) + "' and '" + EscapeSql(FeesDueEnd) + "' ");
                    sb.Append(" and WaivDate between '" + EscapeSql(EditBegin) + "' and '" + EscapeSql(EditEnd) + "' ");
                    if (AuditBeginDate != "" && AuditEndDate != "")
                    {
                        sb.Append(" and AuditDate between '" + EscapeSql(AuditBeginDate) + "' and '" + EscapeSql(AuditEndDate) + "' ");
                    }
                    string isPay = "";
                    if (Data.Columns.Contains("WriteOffIsAudit") && Row["WriteOffIsAudit"] != null && Row["WriteOffIsAudit"].ToString() != "")
                    {
                        isPay = Row["WriteOffIsAudit"].ToString();
                    }
                    // Only '1' selects audited write-offs. Any other non-empty value keeps rows
                    // whose WriteOffIsAudit is not 1; the trailing blank inside '1 ' does not
                    // change that, because SQL Server ignores trailing spaces when comparing
                    // strings. An empty value adds no filter.
                    if (isPay != "")
                    {
                        if (isPay == "1")
                        {
                            sb.Append(" and WriteOffIsAudit ='" + isPay + "' ");
                        }
                        else
                        {
                            sb.Append(" and WriteOffIsAudit <>'1 '");
                        }

                    }
                    // IsDel is read here without a Columns.Contains check, so this case needs an
                    // IsDel column in the request even when the earlier IsDel filter was skipped.
                    if (!string.IsNullOrEmpty(Row["IsDel"].ToString()))
                    {
                        if (Row["IsDel"].ToString() == "1")
                        {
                            string DelBeginDate = "";
                            string DelEndDate = "";
                            if (Data.Columns.Contains("DelEndDate") && Row["DelEndDate"] != null && Row["DelEndDate"].ToString() != "")
                            {
                                DelEndDate = Row["DelEndDate"].ToString() + " 23:59:59";
                            }
                            if (Data.Columns.Contains("DelBeginDate") && Row["DelBeginDate"] != null && Row["DelBeginDate"].ToString() != "")
                            {
                                DelBeginDate = Row["DelBeginDate"].ToString() + " 00:00:00";
                            }
                            // The deletion-date range applies only when IsDel is '1', that is,
                            // only when listing deleted offset rows.
                            sb.Append(" and DelDate between '" + EscapeSql(DelBeginDate) + "' and '" + EscapeSql(DelEndDate) + "' ");
                        }
                    }
                    // Saved for getwaiversfeeoffsetlistSum. That case builds no filter of its own,
                    // so it totals whatever condition the most recent call here stored.
                    Bp.LoginExcelSQL = sb.ToString();
                    int feeOfffsetTotalPage = 0, feeOfffsetTotalCount = 0;
                    string Waivsql = "view_HSPR_OffsetWaivDetail_Filter";
                    // Sorted by OffsetID with flag 1, while the key field passed to the pager is
                    // IID.
                    ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out feeOfffsetTotalPage, out feeOfffsetTotalCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "OffsetID", 1, Waivsql, "IID");
                    result = JSONHelper.ToEasyUiGrid(ds);
                    break;
                /// 获取服务项目减免冲抵费用记录汇总
                case "getwaiversfeeoffsetlistSum":
                    try
                    {
                        // Uses the condition saved by the last offset list instead of reading
                        // filters from Data.
                        string SQL = Bp.LoginExcelSQL.ToString();
                        DataTable dt = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).WaiversFeeOffSet_SumFilter(SQL);
                        if (dt.Rows.Count > 0)
                        {
                            DataRow dr = dt.Rows[0];
                            string first = dr["OffsetAmount"].ToString();
                            string second = dr["OffsetAmount"].ToString();
                            string third = dr["OffsetAmountTaxAmount"].ToString();
                            // The result is three comma-separated values: OffsetAmount twice, then
                            // OffsetAmountTaxAmount, for example '300.00,300.00,18.00'.
                            result = (first) + "," + (second) + "," + (third);
                        }
                        else
                        {
                            // No summary row, or any exception, yields the single value '0', so
                            // the caller must accept both the one-value and three-value shapes.
                            result = "0";
                        }
                    }
                    catch
                    {
                        result = "0";
                    }
                    break;
                /// 获取服务项目减免结算信息列表
                case "WaivSettlementList":
                    // Lists the settlement entries of one waiver; see WaivSettlementList.
                    result = WaivSettlementList(Data);
                    break;
                /// 新增服务项目减免结算信息
                case "SettlementIns":
                    result = SettlementIns(Data);
                    break;
                /// 删除服务项目减免结算信息
                case "SettlementDel":
                    result = SettlementDel(Data);
                    break;
                /// 获取最后一次计费金额
                case "LoadLastMoney":
                    result = LoadLastMoney(Data);
                    break;
                /// 获取服务项目减免费用
                case "WaiverReceivableDetails":
                    // Lists the receivable details of one waiver, or an empty grid when
                    // hiIsSQLData is '-1'.
                    result = GetWaiverReceivableDetails(Data);
                    break;
                /// 获取已开票的服务项目减免应收账(开票条件)
                case "GetWaiverReceivableBillNumber":
                    result = GetWaiverReceivableBillNumber(Data);
                    break;
                /// 获取未开票的服务项目减免应收账(开票条件)
                case "GetWaiverReceivableNoBillNumber":
                    result = GetWaiverReceivableNoBillNumber(Data);
                    break;
                /// 查询收取冲红页面
                case "GetRepealReceivableDetails":
                    result = GetRepealReceivableDetails(Data);
                    break;
                /// 保存冲红操作
                case "RepealReceivable":
                    result = RepealReceivable(Data);
                    break;
                /// 验证是否全部确认结算
                case "IsAllSettlementFees":
                    result = IsAllSettlementFees(Data);
                    break;
                /// 冲红费用
                case "RepealReceivableDetail":
                    result = RepealReceivableDetail(Data);
                    break;
                /// 确认退款
                case "SureRemisson":
                    result = SureRemisson(Data);
                    break;
                /// 取消退款
                case "DelRemisson":
                    result = DelRemisson(Data);
                    break;
                /// 处理服务项目减免默认应收账
                case "WaiversReceivableManager":
                    result = WaiversReceivableManager(Data);
                    break;
                /// 删除服务项目减免默认应收账
                case "WaiversReceivableDelete":
                    // Takes no argument from Data; the detail ID is read from the current HTTP
                    // request instead.
                    result = WaiversReceivableDelete();
                    break;
                /// 费用结算确认
                case "DetailCheck":
                    try
                    {
                        // CheckValue is a comma list of detail IDs. Empty entries are dropped, so
                        // '5,,9,' updates only 5 and 9.
                        string[] array = Row["CheckValue"].ToString().Split(new char[] { ','},StringSplitOptions.RemoveEmptyEntries);
                        foreach (string a in array)
                        {
                            string b = a.ToString();
                            // Each ID is updated by its own call with flag 1. If one call fails,
                            // the IDs already processed stay updated and the case still returns
                            // 'false'.
                            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_WaiverReceivableDetails_UpdateIsSettlement(b, 1);
                        }
                        result = "true";
                    }
                    catch
                    {
                        result = "false";
                    }
                    break;
                /// 费用结算取消
                case "DetailCancel":
                    try
                    {
                        string[] arr = Row["CheckValue"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string a in arr)
                        {
                            string b = a.ToString();
                            // Same loop as DetailCheck, but the settlement flag is set back to 0.
                            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_WaiverReceivableDetails_UpdateIsSettlement(b, 0);
                        }
                        result = "true";
                    }
                    catch
                    {
                        result = "false";
                    }
                    break;
                /// 费用全部选中结算确认
                case "CheckAll":
                    try
                    {
                        // result is set before the call, so only an exception changes it. The
                        // update covers every detail matched by CreateSQLNo's filter rather than a
                        // list of IDs.
                        result = "true";
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_WaiverReceivableDetails_UpdateIsSettlementAll(CreateSQLNo(Row), 1);
                    }
                    catch
                    {
                        result = "false";
                    }
                    break;
                /// 费用全部选中结算取消
                case "CancelAll":
                    try
                    {
                        result = "true";
                        // Same as CheckAll with flag 0, clearing the settlement mark on every
                        // detail matched by CreateSQLNo.
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_WaiverReceivableDetails_UpdateIsSettlementAll(CreateSQLNo(Row), 0);
                    }
                    catch
                    {
                        result = "false";
                    }
                    break;
                //获取分别按月、按年的发票金额
                case "ReceivableDetails":
                    // @WaivID is typed BigInt but given the row's text. @ReturnValue is an output
                    // of up to 100 characters, and the string RunProcedureOutput returns becomes
                    // the case result.
                    SqlParameter[] Parameters = { new SqlParameter("@WaivID",SqlDbType.BigInt),
                                                  new SqlParameter("@ReturnValue", SqlDbType.NVarChar, 100)
                                                };
                    Parameters[0].Value = Row["WaivID"].ToString();
                    Parameters[1].Direction = ParameterDirection.Output;
                    result = new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedureOutput("Proc_WaiverReceivableDetails_Calc", Parameters);
                    break;
                /// 服务项目减免生成发票
                case "DetailCreCreate":
                    // Writes billing data onto every settled, audited, unbilled detail matched by
                    // the request filters.
                    result = DetailCreCreate(Row);
                    break;
                /// 获取可生成发票的总金额
                case "GetAmount":
                    // Returns the two-decimal total that DetailCreCreate would bill with the same
                    // filters.
                    result = GetAmount(Row);
                    break;
                /// 执收点检查可冲抵金额
                case "GetPointOut":
                    // Answers 'waiver amount|receivable total' when ProtocolNumber is given,
                    // otherwise ''.
                    result = GetPointOut(Row);
                    break;
                /// 减免转移
                case "WaiversTranFee":
                    result = WaiversTranFee(Row);
                    break;
                /// 设置冲抵标识
                case "SetUseOff":
                    result = SetUseOff(Row);
                    break;
                /// 服务项目减免结算
                case "SettlementWaiversFees":
                    result = SettlementWaiversFees(Row);
                    break;
                /// 服务项目结算记录
                case "FeesWaiverDetails":
                    result = FeesWaiverDetails(Data);
                    break;
                /// 查询服务项目减免结算列表
                case "GettlementRemainderView":
                    result = GettlementRemainderView(Data.Rows[0]);
                    break;
                /// 服务项目减免结算 (冲抵的费用列表)
                case "GettlementRemainderDetailedView":
                    result = GettlementRemainderDetailedView(Data.Rows[0]);
                    break;
                /// 服务项目减免结算 (移动冲抵费用) 
                case "SettlementRemainderDetailedOperation":
                    result = SettlementRemainderDetailedOperation(Data.Rows[0]);
                    break;
                /// 服务项目减免结算 (批量转冲抵记录) 
                case "SettlementRemainderDetailedOperationBatch":
                    result = SettlementRemainderDetailedOperationBatch(Data.Rows[0]);
                    break; 
                /// 服务项目减免结算 (进度)
                case "StartTask":
                    // StartTask ignores the text returned by the batch method and always answers
                    // with an empty string.
                    result = StartTask(Data);
                    break;
                /// 创建进度条
                case "TakeProgress":
                    // Returns the current Tb_Task row for the batch job and resets the job once it
                    // reports 100 or more.
                    result = TakeProgress(Data);
                    break;
                /// 服务项目减免结算 (查询服务项目减免记录列表)
                case "GettlementRemainderDetailedSearch":
                    result = GettlementRemainderDetailedSearch(Data.Rows[0]);
                    break;
                /// 保存减免原因库
                case "SaveWaiversFeeReason":
                    result = SaveWaiversFeeReason(Data);
                    break;
                /// 取消减免原因库
                case "CancelWaiversFeeReason":
                    result = CancelWaiversFeeReason(Data);
                    break;
                /// 查看服务项目减免审核详情
                case "WaiversFeeAuditDetail":
                    result = WaiversFeeAuditDetail(Data);
                    break;
                /// 服务项目减免审核过程
                case "WaiversFeeReviewProcess":
                    result = WaiversFeeReviewProcess(Data);
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// 查看服务项目减免审核详情
        /// </summary>
        private string WaiversFeeAuditDetail(DataTable data)
        {
            // Loads the header of one waiver for the audit screen. AuditID is used as the WaivID,
            // CommID comes from the request rather than the login, and IsSubmitAudit defaults to
            // -1 when its column is absent.
            DataRow db = data.Rows[0];
            int CommID = 0;
            long AuditID = 0;
            // The query compares ISNULL(IsSubmitAudit,0) with this value, so the default -1
            // matches only rows that store -1. WaiversFeeReviewProcess defaults to 0 instead.
            int IsSubmitAudit = -1;
            if (data.Columns.Contains("AuditID"))
            {
                AuditID = AppGlobal.StrToLong(db["AuditID"].ToString());
            }
            if (data.Columns.Contains("CommID"))
            {
                CommID = AppGlobal.StrToInt(db["CommID"].ToString());
            }
            if (data.Columns.Contains("IsSubmitAudit"))
            {
                IsSubmitAudit = AppGlobal.StrToInt(db["IsSubmitAudit"].ToString());
            }

            // WaivType becomes a label holding the amount: type 1 shows WaivMonthAmount and type 2
            // shows WaivAmount, both to two decimals. Type 3 shows WaivRates as a rounded whole
            // percent, so 0.155 becomes 16%; any other type gives NULL. WaivModifyMaxAmount is the
            // unused remainder, so WaivAmount 500 with NULL WaivedAmount gives 500. AuditStatus is
            // the lowest IsAudit among audit rows of the same submit round: steps 1,1,0 give 0,
            // steps 1,1 give 1, and no rows give 0.
            string sql = string.Format(@"
                SELECT   
                    WaivID,
                    CustName,
                    RoomSign,
                    WaiversCategory,
                    CostNames,
                    WaivDate,
					WaivStateDuring,
					WaivEndDuring,
                    CASE WaivType 
						WHEN 1 THEN '按每月减免(' + CONVERT(VARCHAR,CONVERT(NUMERIC(18,2),WaivMonthAmount)) + ')'
						WHEN 2 THEN '按总额减免(' + CONVERT(VARCHAR,CONVERT(NUMERIC(18,2),WaivAmount)) + ')'
						WHEN 3 THEN '按比例减免(' + CONVERT(VARCHAR,CONVERT(NUMERIC(18,0),WaivRates * 100)) + '%)' 
					END AS WaivType,
                    WaivReason,
                    SubUserName AS WaivCreUser,
                    WaivCreDate,
	                WaivRoleCodes,
	                ISNULL(WaivAmount,0) - ISNULL(WaivedAmount,0) AS WaivModifyMaxAmount,
	                ISNULL(ModifyAuditAmount,0) AS WaivModifyAmount,
	                ISNULL(ModifyReason,0) AS ModifyReason,
	                ModifyDate AS ModifyDate,
	                ModifyUserName,
                    ISNULL((SELECT MIN(ISNULL(IsAudit,0)) FROM PMS_Base.dbo.Tb_HSPR_WaiversFeeAuditing AS t WHERE t.WaivID = a.WaivID AND ISNULL(a.IsSubmitAudit, 0) = ISNULL(t.IsSubmitAudit, 0)), 0) AS AuditStatus
                FROM view_HSPR_WaiversFee_Audit_Filter AS a WHERE CommID={0} AND WaivID={1} AND ISNULL(IsSubmitAudit,0) = {2}", CommID, AuditID, IsSubmitAudit);

            // Runs on the charge connection, while the subquery reads the audit table through
            // PMS_Base.dbo. The whole table is returned as plain JSON rather than a paged grid.
            DataTable table = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query(sql).Tables[0];
            return JSONHelper.FromDataTable(table);
        }

        /// <summary>
        /// 服务项目减免审核过程
        /// </summary>
        private string WaiversFeeReviewProcess(DataTable data)
        {
            DataRow db = data.Rows[0];
            int CommID = 0;
            long AuditID = 0;
            // Defaults to 0 here, so a request without IsSubmitAudit lists the steps whose
            // IsSubmitAudit is 0 or NULL.
            int IsSubmitAudit = 0;

            if (data.Columns.Contains("AuditID"))
            {
                AuditID = AppGlobal.StrToLong(db["AuditID"].ToString());
            }            
            if (data.Columns.Contains("CommID"))
            {
                CommID = AppGlobal.StrToInt(db["CommID"].ToString());
            }
            if (data.Columns.Contains("IsSubmitAudit"))
            {
                IsSubmitAudit = AppGlobal.StrToInt(db["IsSubmitAudit"].ToString());
            }

            // Lists each audit step ordered by IID, with user and role names joined in. The LEFT
            // JOINs keep a step whose user is deleted or unknown, showing NULL for that name.
            string sql = string.Format(@"
                SELECT IID,RoleName,IsAudit,UserName,AuditDate FROM 
                Tb_HSPR_WaiversFeeAuditing AS a 
                LEFT JOIN Tb_Sys_User AS b ON a.AuditUserCode = b.UserCode AND ISNULL(b.IsDelete,0) = 0
                LEFT JOIN Tb_Sys_Role AS c ON a.RoleCode = c.RoleCode
                WHERE a.CommID={0} AND WaivID = {1} AND ISNULL(IsSubmitAudit,0) = {2}
                ORDER BY IID", CommID, AuditID, IsSubmitAudit);

            // Unlike the audit detail, this query uses the login connection.
            DataTable table = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            return JSONHelper.FromDataTable(table);
        }

        /// <summary>
        /// 服务项目减免结算(查询服务项目减免记录列表)
        /// </summary>
        private string GettlementRemainderDetailedSearch(DataRow Row)
        {
            // Every column below is read without a Contains check. The request must therefore
            // carry CustID, RoomID, CostIDs, FeesStartDate, FeesEndDate, RelationStart,
            // RelationEnd, ParkName, PaidUnitName, WaivAgreement, page and rows, or the indexer
            // throws.
            int totalPage, totalCount;
            string sql = "";
            //一般条件
            sql += " and IsDelete=0 and CommID=" + Bp.LoginCommID;
            if (Row["CustID"].ToString() != "")
            {
                sql += " and CustID=" + AppGlobal.StrToLong(Row["CustID"].ToString()).ToString();
            }
            if (Row["RoomID"].ToString() != "")
            {
                sql += " and RoomID=" + AppGlobal.StrToLong(Row["RoomID"].ToString()).ToString();
            }
            if (Row["CostIDs"].ToString() != "")//费用项目
            {
                sql += " and CostID in (" + ToIdList(Row["CostIDs"].ToString()) + ")";
            }
            //特殊条件
            if (Row["FeesStartDate"].ToString() != "")
            {
                // Start dates are used as sent. End dates get ' 23:59:59' appended inside the
                // quotes, so the end day is included.
                sql += " and FeesDueDate>='" + EscapeSql(Row["FeesStartDate"].ToString()) + "' ";
            }
            if (Row["FeesEndDate"].ToString() != "")
            {
                sql += " and FeesDueDate<='" + EscapeSql(Row["FeesEndDate"].ToString()) + " 23:59:59' ";
            }
            if (Row["RelationStart"].ToString() != "")
            {
                sql += " and RelationDatetime>='" + EscapeSql(Row["RelationStart"].ToString()) + "' ";
            }
            if (Row["RelationEnd"].ToString() != "")
            {
                sql += " and RelationDatetime<='" + EscapeSql(Row["RelationEnd"].ToString()) + " 23:59:59' ";
            }
            if (Row["ParkName"].ToString() != "")
            {
                // ParkName, PaidUnitName and WaivAgreement are substring matches here, whereas
                // GettlementRemainderView compares PaidUnitName and WaivAgreement exactly.
                sql += " and ParkName like '%" + EscapeSql(Row["ParkName"].ToString()) + "%'";
            }
            if (Row["PaidUnitName"].ToString() != "")
            {
                sql += " and PaidUnitName like '%" + EscapeSql(Row["PaidUnitName"].ToString()) + "%'";
            }
            if (Row["WaivAgreement"].ToString() != "")
            {
                sql += " and WaivAgreement like '%" + EscapeSql(Row["WaivAgreement"].ToString()) + "%'";
            }

            // Stores the condition on LoginExcelSQL, then pages
            // view_HSPR_SettlementRemainderSearch_Filter by ID with sort flag 1. Only the first
            // table of the result is turned into JSON.
            Bp.LoginExcelSQL = sql;
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out totalPage, out totalCount, sql, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "ID", 1, "view_HSPR_SettlementRemainderSearch_Filter", "ID");
            string jsondata = JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
            return jsondata;
        }

        /// <summary>
        /// 服务项目减免结算(查询服务项目减免记录列表)
        /// </summary>        
        private string GettlementRemainderView(DataRow Row)
        {
            //参数获取
            string CustID = Row["CustID"].ToString();
            // The CustID, RoomID, PaidUnitName and WaivAgreement columns must exist. A blank value
            // simply drops that filter.
            string RoomID = Row["RoomID"].ToString();
            string PaidUnitName = Row["PaidUnitName"].ToString();
            string WaivAgreement = Row["WaivAgreement"].ToString();
            //sql拼接
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(" and CommId={0}", Bp.LoginCommID);
            sb.Append(" and IsDelete=0 ");
            if (CustID != "")
            {
                sb.AppendFormat(" and Custid={0}", AppGlobal.StrToLong(CustID));
            }           
            if (RoomID != "")
            {
                sb.AppendFormat(" and RoomId={0}", AppGlobal.StrToLong(RoomID));
            }
            if (PaidUnitName != "")
            {
                sb.AppendFormat(" and PaidUnitName='{0}'", EscapeSql(PaidUnitName));
            }
            if (WaivAgreement != "")
            {
                sb.AppendFormat(" and WaivAgreement='{0}'", EscapeSql(WaivAgreement));
            }

            int totalPage, totalCount;
            // The sort field is ID but the key field is Custid. The connection is the login one,
            // not the charge connection.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out totalPage, out totalCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "ID", 1, "View_HSPR_SettlementRemainder_Filter", "Custid");
            string jsondata = JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
            return jsondata;
        }

        /// <summary>
        /// 服务项目减免结算 (冲抵的费用列表)
        /// </summary>
        private string GettlementRemainderDetailedView(DataRow Row)
        {
            //参数获取
            string WaivID = AppGlobal.StrToLong(Row["WaivID"].ToString()).ToString();

            //sql拼接
            int totalPage, totalCount;

            // Builds a complete SELECT rather than a WHERE fragment. The first branch lists this
            // waiver's offset details that have no live row in
            // Tb_HSPR_SettlementRemainderDetailed, and the second lists the ones that do, so
            // together each detail appears once. WaivID was parsed to a number above, so it enters
            // the text as digits.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("");
            sbSql.Append("SELECT* FROM(");
            sbSql.Append(" SELECT");
            sbSql.Append(" OffsetWaivDetailID");
            sbSql.Append(" , WaivAgreement");
            sbSql.Append(" , CustName");
            sbSql.Append(" , RoomSign");
            sbSql.Append(" , CostName");
            sbSql.Append(" , FeesDueDate");
            sbSql.Append(" , FeesStateDate");
            sbSql.Append(" , FeesEndDate");
            sbSql.Append(" , OffsetAmount");
            sbSql.Append(" , RelationAmount");
            sbSql.Append(" , SurplusAmount");
            sbSql.Append(" , RelationDatetime");
            sbSql.Append(" , a.WaivID");
            sbSql.Append("  FROM");
            sbSql.Append(" view_HSPR_SettlementRemainderDetailed_OffsetWaivDetail as a");
            // A detail that was moved into the settlement table and not deleted drops out of this
            // branch. Once it is soft-deleted there (IsDelete not 0), it shows up here again.
            sbSql.AppendFormat("  WHERE OffsetWaivDetailID not in (SELECT OffsetWaivDetailID FROM Tb_HSPR_SettlementRemainderDetailed WHERE WaivID={0}  and IsDelete=0)", WaivID);
            sbSql.AppendFormat(" AND a.WaivID={0}", WaivID);
            // UNION, not UNION ALL, so any row identical across the two branches is returned only
            // once.
            sbSql.Append(" union");
            sbSql.Append("    SELECT");
            sbSql.Append(" OffsetWaivDetailID");
            sbSql.Append(" , WaivAgreement");
            sbSql.Append("  , CustName");
            sbSql.Append(" , RoomSign");
            sbSql.Append(" , CostName");
            sbSql.Append(" , FeesDueDate");
            // The second view exposes the start date as FeesDtateDate. It is aliased so the column
            // lines up with the first branch's FeesStateDate.
            sbSql.Append(" , FeesDtateDate AS FeesStateDate");
            sbSql.Append("  , FeesEndDate");
            sbSql.Append(" , OffsetAmount");
            sbSql.Append(" , RelationAmount");
            sbSql.Append("  , SurplusAmount");
            sbSql.Append(" , RelationDatetime");
            sbSql.Append(" , b.WaivID");
            sbSql.Append(" FROM");
            sbSql.Append(" view_HSPR_SettlementRemainderDetailed_Filter as b");
            sbSql.AppendFormat(" WHERE WaivID = {0} AND ISNULL(IsDelete,0)= 0",WaivID);
            sbSql.Append("  ) as t");
            // Calls this class's own GetList with an empty condition and the whole SELECT as the
            // source text. It sorts by RelationDatetime with flag 1 and keys on
            // OffsetWaivDetailID.
            DataSet ds = GetList(Bp.LoginSQLConnStr, out totalPage, out totalCount, "", Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "RelationDatetime", 1, sbSql.ToString(), "OffsetWaivDetailID");
            string jsondata = JSONHelper.ToEasyUiGrid(ds);
            return jsondata;
        }

        /// <summary>
        /// 服务项目减免结算 (移动冲抵费用) 
        /// </summary>
        private string SettlementRemainderDetailedOperation(DataRow Row)
        {
            //数据库链接
            IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr);
            //反回值
            string msg = "";

            try
            {              
                //移动转入的所有OffsetWaivDetailID   
                DataTable dt = JSONHelper.JsonToDataTable(Row["AllData"].ToString());
                // Joins the OffsetWaivDetailID of every row in AllData with commas, so rows 11, 12
                // and 13 give '11,12,13'. count only decides whether a comma goes first. An empty
                // AllData sends ''.
                int count = 0;
                string OffsetWaivDetailIDS = "";
                foreach (DataRow dr in dt.Rows)
                {
                    if (count > 0)
                    {
                        OffsetWaivDetailIDS += ",";
                    }
                    OffsetWaivDetailIDS += dr["OffsetWaivDetailID"].ToString();
                    count++;
                }              

                //参数
                var parameters = new DynamicParameters();
                // WaivID and OperationType are passed as raw row values, and every ID goes to the
                // procedure in one call. Dapper's Execute opens the closed connection for the call
                // and closes it afterwards.
                parameters.Add("@WaivID", Row["WaivID"]);
                parameters.Add("@OffsetWaivDetailIDS", OffsetWaivDetailIDS);
                parameters.Add("@OperationType", Row["OperationType"]);

                //存储过程
                conn.Execute("Proc_HSPR_SettlementRemainderDetailedOperation", param: parameters, commandType: System.Data.CommandType.StoredProcedure);
            }
            catch (Exception ex)
            {
                // Success returns an empty string and a failure returns the exception message, so
                // callers test for '' rather than 'true'.
                msg = ex.Message;
            }
            return msg;
        }

        /// <summary>
        /// 服务项目减免结算 (批量转冲抵记录) 
        /// </summary>
        private string SettlementRemainderDetailedOperationBatch(DataRow Row)
        {
            //数据库链接
            IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr);
            //反回值
            string msg = "";
            // Queues the batch operation as a background job instead of running it here.
            // Proc_Job_Begin receives the text of an EXEC of the batch procedure, built from the
            // user, the community, and the BuildSNum, CreYear and CreMonth values quoted through
            // EscapeSql.
            try
            {
                //过程Sql
                string proSql = "";
                // The job call uses its own connection inside a using block, so that connection is
                // disposed when the call ends. The command timeout is 120 seconds.
                using (IDbConnection db = new SqlConnection(Bp.LoginSQLConnStr))
                {
                    //执行的SQL
                    string execSql = "EXEC  dbo.Proc_HSPR_SettlementRemainderDetailedOperationBatch_Enter @UserCode = '" + Bp.LoginUserCode +"',@CommID = '" + Bp.LoginCommID +
                        "',@BuildSNum = '" + EscapeSql(Row["BuildSNum"].ToString()) + "',@CreYear = '" + EscapeSql(Row["CreYear"].ToString()) + "',@CreMonth = '" + EscapeSql(Row["CreMonth"].ToString()) + "'";

                    //业务过程
                    proSql = " EXEC Proc_Job_Begin @UserCode='" + Bp.LoginUserCode + "',@ReportName='"+ReportName+"',@ExecuteSQL='"+ execSql + "' ";

                    //参数
                    var parameters = new DynamicParameters();
                    // These parameters, not proSql, are what reach the database. proSql repeats
                    // the same call as text and is what the method returns on success.
                    parameters.Add("@UserCode", Bp.LoginUserCode);
                    parameters.Add("@ReportName", ReportName);
                    parameters.Add("@ExecuteSQL", execSql);

                    //存储过程
                    db.Execute("Proc_Job_Begin", param: parameters, commandTimeout: System.Convert.ToInt32(120), commandType: System.Data.CommandType.StoredProcedure);
                }
                msg = proSql;
            }
            catch (Exception ex)
            {
                // On failure the exception message comes back instead, so both success and failure
                // are non-empty strings and cannot be told apart by emptiness.
                msg = ex.Message;
                return msg;
            }
            return msg;
        }

        /// <summary>
        /// 开始任务
        /// </summary>
        private string StartTask(DataTable Data)
        {
            // Exceptions are caught inside the batch method, so StartTask returns '' whether or
            // not the job was queued. Progress is checked separately through TakeProgress.
            SettlementRemainderDetailedOperationBatch(Data.Rows[0]);
            return "";
        }

        /// <summary>
        /// 服务项目减免结算
        /// </summary>
        public string SettlementWaiversFees(DataRow row)
        {
            // Settles the waivers listed in Ids, passed as one string, through a stored procedure,
            // recording the login user name as the settling user.
            string msg = "";            
            int result = 0;
            SqlParameter[] param ={
                                    new SqlParameter("@Ids",SqlDbType.VarChar),
                                    new SqlParameter("@SettlementFeesUserName",SqlDbType.VarChar)                                   
                                  };
            param[0].Value = row["Ids"].ToString();  
            param[1].Value = Bp.LoginUserName;
            // The out value from RunProcedure decides the answer: above zero gives 'true', zero or
            // below gives 'false'.
            new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedure("Proc_Tb_HSPR_WaiversFee_SettlementWaiversFees", param, out result);
            if (result > 0)
                msg = "true";
            else
                msg = "false";
            return msg;
        }
    
        //判断是否生成应收明细
        private string CheckReceivableDetails(DataTable dt)
        {
            // Returns 'b' when any receivable detail of the waiver already has a BillNumber,
            // otherwise 'a'. A missing WaivID searches for 0.
            long WaivID = 0;
            DataRow row = dt.Rows[0];
            if (dt.Columns.Contains("WaivID") && row["WaivID"] != null && row["WaivID"].ToString() != "")
            {
                WaivID = AppGlobal.StrToLong(row["WaivID"].ToString());
            }
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("select top 1 BillNumber from tb_hspr_waiverReceivableDetails");
            sbSql.Append(" where ");
            // WaivID is a long, so only digits appear inside the quoted comparison value.
            sbSql.AppendFormat(" waivid='{0}'", WaivID);
            sbSql.Append(" and BillNumber is not null");
            DataSet ds = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query(sbSql.ToString());
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return "b";
            }
            return "a";
        }

        //设置冲抵标识
        public string SetUseOff(DataRow row)
        {
            // Same FromIndex rule as getoffsetwaivlist: a non-empty FromIndex switches to that
            // community's charge connection.
            string comData = Bp.LoginCommID;//有可能修改为综服数据库查询
            string conData = Bp.ContionString_Burst_Charge_Main;
            if (row.Table.Columns.Contains("FromIndex"))
            {
                string CommID = row["FromIndex"].ToString();
                if (!String.IsNullOrEmpty(CommID))
                {
                    comData = CommID;
                    conData = Bp.GetBurstConnection(CommID, "Charge", "Main");
                }
            }
            string msg = "";
            int result = 0; 
            SqlParameter[] param ={
                                    new SqlParameter("@WaivID",SqlDbType.VarChar),
                                    new SqlParameter("@IsUseOffset",SqlDbType.Int),
                                    new SqlParameter("@SetIsUseOffUserName",SqlDbType.VarChar),
                                    new SqlParameter("@SetIsUseOffReason",SqlDbType.VarChar)
                                  };
            param[0].Value = row["WaivID"].ToString();
            // Convert.ToInt32 throws on DBNull or non-numeric text, so IsUseOffset must be sent.
            param[1].Value = Convert.ToInt32(row["IsUseOffset"]);
            param[2].Value = Bp.LoginUserName;
            param[3].Value = row["SetIsUseOffReason"].ToString();
            // The procedure receives the login user name and the given reason along with the new
            // flag. An out value above zero means success.
            new DbHelperSQLP(conData).RunProcedure("Proc_Tb_HSPR_WaiversFee_SetIsUseOff", param, out result);
            if (result > 0)
                msg = "true";
            else
                msg = "false";
            return msg;
        }

        //减免转移
        public string WaiversTranFee(DataRow row)
        {
            // Moves the listed waivers from CustID to NewCustID through Proc_WaiversTranFee.
            // WaivIDs is sent as one string, and the login community and user code are added.
            string msg = "";            
            int result = 0;
            SqlParameter[] param ={
                                    new SqlParameter("@WaivIDs",SqlDbType.VarChar),
                                    new SqlParameter("@NewCustID",SqlDbType.VarChar),
                                    new SqlParameter("@CommID",SqlDbType.VarChar),
                                    new SqlParameter("@UserCode",SqlDbType.VarChar),
                                    new SqlParameter("@CustID",SqlDbType.VarChar)
                                  };
            param[0].Value = row["WaivIDs"].ToString();
            param[1].Value = row["NewCustID"].ToString();
            param[2].Value = Bp.LoginCommID;
            param[3].Value = Bp.LoginUserCode;
            param[4].Value = row["CustID"].ToString();
            // Runs on the charge connection of the login community, with no FromIndex switch; the
            // out value above zero means 'true'.
            new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).RunProcedure("Proc_WaiversTranFee", param, out result);
            if (result > 0)
                msg = "true";
            else
                msg = "false";
            return msg;
        }

        /// <summary>
        /// 处理服务费用默认应收账管理
        /// </summary>
        /// <param name="Data">表行数据</param>
        /// <returns>结果集</returns>
        private string WaiversReceivableManager(DataTable Data)
        {
            // OpType here is a column of the row, separate from Operate's argument. Matching is
            // case-sensitive, so only 'Insert' and 'update' act, and anything else returns ''.
            DataRow row = Data.Rows[0];
            string opType = row["OpType"].ToString();
            string msg = "";

            switch (opType)
            {
                case "Insert":
                    msg = WaiversReceivableInsert(row);
                    break;
                case "update":
                    msg = WaiversReceivableUpdate(row);
                    break;
                default:
                    break;
            }

            return msg;
        }

        /// <summary>
        /// 新增服务项目减免减免默认应收账
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string WaiversReceivableInsert(DataRow row)
        {
            // Adds a receivable detail through Proc_WaiverReceivableDetails. The same procedure
            // also serves update and delete, and @Type picks the action: 2 here, 5 for update, 4
            // for delete.
            string msg = "";
            SqlParameter[] param ={
                                    new SqlParameter("@WaivID",SqlDbType.VarChar),
                                    new SqlParameter("@CommID",SqlDbType.VarChar),
                                    new SqlParameter("@CustID",SqlDbType.VarChar),
                                    new SqlParameter("@RoomID",SqlDbType.VarChar),
                                    new SqlParameter("@ComPanyNameID",SqlDbType.VarChar),
                                    new SqlParameter("@ProtocolNumber",SqlDbType.VarChar),
                                    new SqlParameter("@ReceivableTime",SqlDbType.DateTime),
                                    new SqlParameter("@BeginTime",SqlDbType.DateTime),
                                    new SqlParameter("@EndTime",SqlDbType.DateTime),
                                    new SqlParameter("@ReceivableaAmount",SqlDbType.Float),
                                    new SqlParameter("@IsSettlement",SqlDbType.Int),
                                    new SqlParameter("@WaiverReceivableDetailsID",SqlDbType.VarChar),
                                    new SqlParameter("@Type",SqlDbType.Int),
                                    new SqlParameter("@SumAmount",SqlDbType.Float),
                                     new SqlParameter("@CostIDs",SqlDbType.VarChar)
                                  };
            param[0].Value = row["WaivID"].ToString();    
            param[1].Value = row["CommID"].ToString();   
            param[2].Value = row["CustID"].ToString();    
            param[3].Value = row["RoomID"].ToString();    
            param[4].Value = row["ComPanyNameID"].ToString();   
            param[5].Value = row["ProtocolNumber"].ToString();    
            // Dates and amounts are converted before the call, so a blank or malformed value
            // throws here and nothing reaches the database.
            param[6].Value = Convert.ToDateTime(row["ReceivableTime"].ToString());
            param[7].Value = Convert.ToDateTime(row["BeginTime"].ToString());
            param[8].Value = Convert.ToDateTime(row["EndTime"].ToString());
            param[9].Value = Convert.ToDecimal(row["ReceivableaAmount"].ToString());
            // A new detail starts with IsSettlement 0 and an empty detail ID. CostIDs is passed
            // through from the request.
            param[10].Value = 0;
            param[11].Value = "";
            param[12].Value = 2;
            param[13].Value = Convert.ToDecimal(row["SumAmount"].ToString());
            param[14].Value = row["CostIDs"].ToString();

            DataSet ds = new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedure("Proc_WaiverReceivableDetails", param, "tb");
            DataTable dt = ds.Tables[0];
            // The procedure's first result row carries a result column, and a value above zero
            // means success. If no row comes back, msg stays empty.
            if (dt.Rows.Count > 0)
            {
                if (Convert.ToInt32(dt.Rows[0]["result"]) > 0)
                {
                    msg = "true|添加成功";
                }
                else
                {
                    msg = "false|减免费用项目,未设标准";
                }
            }

            return msg;
        }

        /// <summary>
        /// 修改服务项目减免默认应收账
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string WaiversReceivableUpdate(DataRow row)
        {
            // Same parameter layout as the insert, but with @Type 5, the existing
            // WaiverReceivableDetailsID and an empty CostIDs.
            string msg = "";
            SqlParameter[] param ={
                                    new SqlParameter("@WaivID",SqlDbType.VarChar),
                                    new SqlParameter("@CommID",SqlDbType.VarChar),
                                    new SqlParameter("@CustID",SqlDbType.VarChar),
                                    new SqlParameter("@RoomID",SqlDbType.VarChar),
                                    new SqlParameter("@ComPanyNameID",SqlDbType.VarChar),
                                    new SqlParameter("@ProtocolNumber",SqlDbType.VarChar),
                                    new SqlParameter("@ReceivableTime",SqlDbType.DateTime),
                                    new SqlParameter("@BeginTime",SqlDbType.DateTime),
                                    new SqlParameter("@EndTime",SqlDbType.DateTime),
                                    new SqlParameter("@ReceivableaAmount",SqlDbType.Float),
                                    new SqlParameter("@IsSettlement",SqlDbType.Int),
                                    new SqlParameter("@WaiverReceivableDetailsID",SqlDbType.VarChar),
                                    new SqlParameter("@Type",SqlDbType.Int),
                                    new SqlParameter("@SumAmount",SqlDbType.Float),
                                     new SqlParameter("@CostIDs",SqlDbType.VarChar)
                                  };
            param[0].Value = row["WaivID"].ToString();    
            param[1].Value = row["CommID"].ToString();   
            param[2].Value = row["CustID"].ToString();    
            param[3].Value = row["RoomID"].ToString();    
            param[4].Value = row["ComPanyNameID"].ToString();   
            param[5].Value = row["ProtocolNumber"].ToString();    
            param[6].Value = Convert.ToDateTime(row["ReceivableTime"].ToString());
            param[7].Value = Convert.ToDateTime(row["BeginTime"].ToString());
            param[8].Value = Convert.ToDateTime(row["EndTime"].ToString());
            param[9].Value = Convert.ToDecimal(row["ReceivableaAmount"].ToString());
            param[10].Value = 0;
            param[11].Value = row["WaiverReceivableDetailsID"].ToString();
            param[12].Value = 5;
            param[13].Value = Convert.ToDecimal(row["SumAmount"].ToString());
            param[14].Value = "";

            DataSet ds = new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedure("Proc_WaiverReceivableDetails", param, "tb");
            DataTable dt = ds.Tables[0];
            if (dt.Rows.Count > 0)
            {
                if (Convert.ToInt32(dt.Rows[0]["result"]) > 0)
                {
                    msg = "true|修改成功";
                }
                else
                {
                    msg = "false|修改失败";
                }
            }

            return msg;
        }

        /// <summary>
        /// 删除服务项目减免默认应收账
        /// </summary>
        /// <returns></returns>
        public string WaiversReceivableDelete()
        {
            // Deletes one receivable detail. The ID comes from the current HTTP request's Id value
            // rather than from Data, so a request without Id throws on ToString.
            string msg = "";

            SqlParameter[] param ={
                                    new SqlParameter("@WaivID",SqlDbType.VarChar),
                                    new SqlParameter("@CommID",SqlDbType.VarChar),
                                    new SqlParameter("@CustID",SqlDbType.VarChar),
                                    new SqlParameter("@RoomID",SqlDbType.VarChar),
                                    new SqlParameter("@ComPanyNameID",SqlDbType.VarChar),
                                    new SqlParameter("@ProtocolNumber",SqlDbType.VarChar),
                                    new SqlParameter("@ReceivableTime",SqlDbType.DateTime),
                                    new SqlParameter("@BeginTime",SqlDbType.DateTime),
                                    new SqlParameter("@EndTime",SqlDbType.DateTime),
                                    new SqlParameter("@ReceivableaAmount",SqlDbType.Float),
                                    new SqlParameter("@IsSettlement",SqlDbType.Int),
                                    new SqlParameter("@WaiverReceivableDetailsID",SqlDbType.VarChar),
                                    new SqlParameter("@Type",SqlDbType.Int),
                                    new SqlParameter("@SumAmount",SqlDbType.Float),
                                     new SqlParameter("@CostIDs",SqlDbType.VarChar)
                                  };
            // Every parameter except the detail ID and @Type gets a fixed empty, zero or
            // current-time value to fill the shared procedure signature.
            param[0].Value = "";
            param[1].Value = "";
            param[2].Value = "";
            param[3].Value = "";
            param[4].Value = "";
            param[5].Value = "";
            param[6].Value = DateTime.Now;
            param[7].Value = DateTime.Now;
            param[8].Value = DateTime.Now;
            param[9].Value = 0;
            param[10].Value = 0;
            param[11].Value = System.Web.HttpContext.Current.Request["Id"].ToString();
            param[12].Value = 4;
            param[13].Value = 0;
            param[14].Value = "";

            DataSet ds = new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedure("Proc_WaiverReceivableDetails", param, "tb");
            DataTable dt = ds.Tables[0];
            if (dt.Rows.Count > 0)
            {
                if (Convert.ToInt32(dt.Rows[0]["result"]) > 0)
                {
                    msg = "true"; ;
                }
                else
                {
                    msg = "false";
                }
            }
            return msg;
        }

        //获取可生成发票的总金额
        private string GetAmount(DataRow row)
        {
            // Sums amounts that are settled, audited (ISNULL(IsAudit,0) = 1) and not yet billed,
            // cast to two decimals. The rest of the filter comes from CreateSQLNo.
            string sql = "select CAST(sum(ReceivableaAmount) as numeric(18,2))  from view_HSPR_WaiverReceivableDetails where IsSettlement=1 and (BillNumber is null) ";
            sql += " AND ISNULL(IsAudit,0) = 1 ";
            sql += CreateSQLNo(row);
            DataSet ds = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query(sql);
            // SUM over no rows gives NULL, which reads back as an empty string.
            return ds.Tables[0].Rows[0][0].ToString();
        }

        /// <summary>
        /// Bills every settled, audited, unbilled detail matched by CreateSQLNo. Each matching row
        /// gets one UPDATE carrying the collection time, style, person, bill number and bill type
        /// from the request, and all of them go to ExecutrSqlTran in one call. The method returns
        /// 'true', a failure text when that call returns 0, or a 'nothing to settle' text when no
        /// rows matched.
        /// </summary>
        private string DetailCreCreate(DataRow row)
        {
            string msg = "true";
            string sql = "select Id,CommId from view_HSPR_WaiverReceivableDetails where IsSettlement=1 and (BillNumber is null) ";
            sql += " AND ISNULL(IsAudit,0) = 1 ";
            sql += CreateSQLNo(row);
            ArrayList SqlList = new ArrayList();
            ArrayList aDetailBillData = new ArrayList();
            DataSet drDetailBill = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query(sql);
            if (drDetailBill.Tables[0].Rows.Count > 0)
            {
                foreach (DataTable tb in drDetailBill.Tables)
                {
                    foreach (DataRow t in tb.Rows)
                    {
                        // ChargeTime is parsed and printed back with DateTime.ToString, so its
                        // text follows the server's current culture. Id and CommId come from the
                        // query result, not from the request.
                        string updateSql = "update Tb_HSPR_WaiverReceivableDetails set CollectionTime='" + Convert.ToDateTime(row["ChargeTime"]).ToString() +
                             "',CollectionStyle ='" + EscapeSql(row["ChargeModeName"].ToString()) + "',CollectionPerson ='" + EscapeSql(row["Person"].ToString()) +
                             "',BillNumber ='" + EscapeSql(row["hiBillsSign"].ToString()) + "',IsSettlement=1,BillType='" + EscapeSql(row["BillType"].ToString()) + "' where Id='" + t["Id"].ToString()
                             + "' and CommId='" + t["CommId"].ToString() + "'";

                        SqlList.Add(updateSql);
                    }
                }
                int Th = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).ExecutrSqlTran(SqlList);
                // The invoice-substitute record is written through HSPR_BillUseInstead_InsUpdate
                // only after the detail updates report a non-zero result.
                if (Th == 0)
                {
                    msg = "生成失败";
                }
                else
                {  
                    // 发票替代表 
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BillUseInstead_InsUpdate(
                        AppGlobal.StrToInt(Bp.LoginCommID), AppGlobal.StrToLong(row["BillType"].ToString()),
                                        row["hiBillsSign"].ToString(), Bp.LoginUserCode, 0,
                                        0, TypeRule.TWBillUseCase.Other); 
                }
            }
            else
            {
                msg = "没有需结算的费用";
            }
            return msg;
        }

        /// <summary>
        /// 执收点检查可冲抵金额
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string GetPointOut(DataRow row)
        {
            // Community and connection follow the FromIndex rule used elsewhere in this class.
            string comData = Bp.LoginCommID;//有可能修改为综服数据库查询
            string conData = Bp.ContionString_Burst_Charge_Main;
            if (row.Table.Columns.Contains("FromIndex"))
            {
                string CommID = row["FromIndex"].ToString();
                if (!String.IsNullOrEmpty(CommID))
                {
                    comData = CommID;
                    conData = Bp.GetBurstConnection(CommID, "Charge", "Main");
                }
            }
            // Only requests with a non-empty ProtocolNumber are answered; otherwise the result is
            // ''.
            if (row.Table.Columns.Contains("ProtocolNumber") && !string.IsNullOrEmpty(row["ProtocolNumber"].ToString()))
            {
                // Both lookups use the quoted WaivID and the same connection, which may be another
                // community's when FromIndex is set.
                string sqlWaivAmount = "select WaivAmount from Tb_HSPR_WaiversFee where WaivID='" + EscapeSql(row["WaivID"].ToString()) + "'";
                string sqlFinanceAmount = "select sum(ReceivableaAmount) from Tb_HSPR_WaiverReceivableDetails where WaivID='" + EscapeSql(row["WaivID"].ToString()) + "'";
                DataSet dsWaivAmount = new DbHelperSQLP(conData).Query(sqlWaivAmount);
                DataSet dsFinanceAmount = new DbHelperSQLP(conData).Query(sqlFinanceAmount);
                // Returns 'waiver total|sum of receivable amounts', for example '1200.00|800.00'.
                // A missing waiver throws at Rows[0], and a waiver without details gives an empty
                // right side.
                string result = dsWaivAmount.Tables[0].Rows[0][0].ToString() + "|" + dsFinanceAmount.Tables[0].Rows[0][0].ToString();
                return result;
            }
            return "";
        }
        /// <summary>
        /// 获取服务项目减免费用
        /// </summary>
        private string GetWaiverReceivableDetails(DataTable Data)
        {
            // Lists the receivable details of one waiver, optionally from another community chosen
            // by FromIndex.
            DataRow row = Data.Rows[0];

            string comData = Bp.LoginCommID;//有可能修改为综服数据库查询
            string conData = Bp.ContionString_Burst_Charge_Main;
            if (row.Table.Columns.Contains("FromIndex"))
            {
                string CommID = row["FromIndex"].ToString();
                if (!String.IsNullOrEmpty(CommID))
                {
                    comData = CommID;
                    conData = Bp.GetBurstConnection(CommID, "Charge", "Main");
                }
            }
            string result = "", sqlwhere = "";
            DataSet ds = new DataSet();
            string key = Bp.LoginSQLConnStr, isSQLData = row["hiIsSQLData"].ToString();
            string sql = "";
            // The community comes from comData, so FromIndex changes the CommID filter as well as
            // the connection.
            sqlwhere = "AND CommID = " + AppGlobal.StrToLong(comData).ToString() + " and WaivID=" + AppGlobal.StrToLong(row["WaivID"].ToString()).ToString();
            
            // hiIsSQLData '-1' runs no query. The grid is built from one empty model object plus a
            // TotalSize table holding '0', and LoginExcelSQL is cleared.
            if (isSQLData == "-1")
            {
                sqlwhere = " AND 1<0 ";
                Bp.LoginExcelSQL = "";
                M_view_HSPR_FeesDebtsCutMultiSearch_FilterABC m = new M_view_HSPR_FeesDebtsCutMultiSearch_FilterABC();
                GetEasyUiDs<M_view_HSPR_FeesDebtsCutMultiSearch_FilterABC>(m, ref ds);
                result = JSONHelper.ToEasyUiGrid(ds);
            }
            else
            {
                Bp.LoginExcelSQL = sqlwhere;
                sql = "view_HSPR_WaiverReceivableDetails";
                // Sorted by ReceivableTime with flag 0 and keyed on Id. The page comes from page
                // and rows.
                ds = BaseGetData.GetList(conData, out int pageCount, out int recordCount, sqlwhere, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "ReceivableTime", 0, sql, "Id");

                result = JSONHelper.ToEasyUiGrid(ds);
            }
            return result;
        }

        /// <summary>
        /// 查询冲红费用
        /// </summary>
        public string RepealReceivableDetail(DataTable data)
        {
            // Lists the receivable details on one bill number in the login community. A CustID or
            // RoomID of '0' is treated like blank.
            DataRow row = data.Rows[0];
            string result = "";
            StringBuilder sb = new StringBuilder();
            DataSet ds = new DataSet();
            sb.Append(string.Format("  and CommID = {0} and BillNumber='{1}'", AppGlobal.StrToInt(Bp.LoginCommID), EscapeSql(row["BillNum"].ToString())));
            //房态默认的记录数0，客户默认记录数0 不查询
            if (row.Table.Columns.Contains("CustID") && !string.IsNullOrEmpty(row["CustID"].ToString()) && row["CustID"].ToString() != "0")
            {
                sb.Append(string.Format(" and CustID = {0} ", AppGlobal.StrToLong(row["CustID"].ToString())));
            }
            if (row.Table.Columns.Contains("RoomID") && !string.IsNullOrEmpty(row["RoomID"].ToString()) && row["RoomID"].ToString() != "0")
            {
                sb.Append(string.Format(" and RoomID = {0} ", AppGlobal.StrToLong(row["RoomID"].ToString())));
            }
            // The ReceivableTime range applies only when both dates are present, and the values
            // are used as sent, without day padding.
            if (row.Table.Columns.Contains("EditBeginDate") && row.Table.Columns.Contains("EditEndDate") && !string.IsNullOrEmpty(row["EditBeginDate"].ToString()) && !string.IsNullOrEmpty(row["EditEndDate"].ToString()))
            {
                sb.Append(string.Format(" And ReceivableTime >= '{0}' and ReceivableTime<='{1}' ", EscapeSql(row["EditBeginDate"].ToString()), EscapeSql(row["EditEndDate"].ToString())));
            }           
            Bp.LoginExcelSQL = sb.ToString();
            string sql = "view_HSPR_WaiverReceivableDetails";
            ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out int pageCount, out int recordCount, sb.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "ReceivableTime", 0, sql, "Id");
            result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }

        /// <summary>
        /// 确认退款
        /// </summary>
        public string SureRemisson(DataTable data)
        {
            // Marks a bill as settled for refund. The detail rows get IsSettlementFees 1 with the
            // user and time, and the matching BillUse and BillUseInstead rows get SourceType 7 and
            // the request Amount as both bill amount and paid amount.
            DataRow row = data.Rows[0];
            string msg = "";
            string UpdateServiceFees = string.Format("update Tb_HSPR_WaiverReceivableDetails set IsSettlementFees=1,SettlementFeesUserName='{0}',SettlementFeesDate='{1}' where BillNumber='{2}' and CommID='{3}' and BillType='{4}' ",
                Bp.LoginUserName, DateTime.Now, EscapeSql(row["BillNum"].ToString()), Bp.LoginCommID, EscapeSql(row["BillType"].ToString()));
            string UpdateChargeInvoice = string.Format("update Tb_HSPR_BillUse set BillUseCase = 1,SourceType = 7,BillAmount={0},PaidAmount={1} from Tb_HSPR_BillUse  where CommID = {2} and BillsSign = '{3}'  and BillTypeID = {4}",
                Convert.ToDouble(row["Amount"].ToString()), Convert.ToDouble(row["Amount"].ToString()), Bp.LoginCommID, EscapeSql(row["BillNum"].ToString()), Convert.ToInt64(row["BillType"].ToString()));
            string UpdateChargeAlternate = string.Format("update Tb_HSPR_BillUseInstead set SourceType = 7,BillAmount={0},PaidAmount={1} from Tb_HSPR_BillUseInstead   where CommID = {2} and BillsSign = '{3}' and BillTypeID = {4}",
                Convert.ToDouble(row["Amount"].ToString()), Convert.ToDouble(row["Amount"].ToString()), Bp.LoginCommID, EscapeSql(row["BillNum"].ToString()), Convert.ToInt64(row["BillType"].ToString()));
            ArrayList SqlList = new ArrayList();
            // The three updates run in this order, each through its own ExecuteSql call on the
            // charge connection.
            int Th = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).ExecuteSql(UpdateServiceFees);
            int Tha = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).ExecuteSql(UpdateChargeInvoice);
            int Thb = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).ExecuteSql(UpdateChargeAlternate);
            // Only the detail update's row count decides the outcome. When it touched rows,
            // Proc_HSPR_WaiversFeeAlreadySettledMoney_Calc recalculates and 'true' is returned;
            // otherwise the method returns ''.
            if (Th > 0)
            {
                SqlParameter[] param = {
                new SqlParameter("@CommID",SqlDbType.Int),
                new SqlParameter("@BillNumber",SqlDbType.NVarChar),
                new SqlParameter("@BillType",SqlDbType.BigInt)
                                        };
                param[0].Value = Bp.LoginCommID;
                param[1].Value = row["BillNum"].ToString();
                param[2].Value = row["BillType"].ToString();
                new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).RunProcedure("Proc_HSPR_WaiversFeeAlreadySettledMoney_Calc", param);
                msg = "true";
            }
            return msg;
        }

        /// <summary>
        /// 取消退款
        /// </summary>
        public string DelRemisson(DataTable data)
        {
            // Reverses SureRemisson. The invoice and substitute rows are cleared first
            // (BillUseCase back to 3, amounts and SourceType to NULL), then the detail rows lose
            // their settlement flag, user and date.
            DataRow row = data.Rows[0];
            string msg = "";
            string UpdateServiceFees = string.Format("update Tb_HSPR_WaiverReceivableDetails set IsSettlementFees=0,SettlementFeesUserName=null,SettlementFeesDate=null where BillNumber='{0}' and CommID='{1}' and BillType='{2}'",
                EscapeSql(row["BillNum"].ToString()), Bp.LoginCommID, EscapeSql(row["BillType"].ToString()));
            string UpdateChargeInvoice = string.Format("update Tb_HSPR_BillUse set BillAmount = null, PaidAmount = null,  BillUseCase = 3, SourceType = null from Tb_HSPR_BillUse  where CommID = {0} and BillsSign = '{1}'  and BillTypeID = {2}",
               Bp.LoginCommID, EscapeSql(row["BillNum"].ToString()), Convert.ToInt64(row["BillType"].ToString()));
            string UpdateChargeAlternate = string.Format("update Tb_HSPR_BillUseInstead set SourceType = null,BillAmount=null,PaidAmount=null,BillUseDate=null from Tb_HSPR_BillUseInstead   where CommID = {0} and BillsSign = '{1}' and BillTypeID = {2}",
               Bp.LoginCommID, EscapeSql(row["BillNum"].ToString()), Convert.ToInt64(row["BillType"].ToString()));
            ArrayList SqlList = new ArrayList();
            int Tha = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).ExecuteSql(UpdateChargeInvoice);
            int Thb = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).ExecuteSql(UpdateChargeAlternate);
            int Th = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).ExecuteSql(UpdateServiceFees);
            // As in SureRemisson, only the detail update's row count triggers the recalculation
            // and the 'true' answer; otherwise the result is ''.
            if (Th > 0)
            {
                SqlParameter[] param = {
                new SqlParameter("@CommID",SqlDbType.Int),
                new SqlParameter("@BillNumber",SqlDbType.NVarChar),
                new SqlParameter("@BillType",SqlDbType.BigInt)
                                        };
                param[0].Value = Bp.LoginCommID;
                param[1].Value = row["BillNum"].ToString();
                param[2].Value = row["BillType"].ToString();
                new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).RunProcedure("Proc_HSPR_WaiversFeeAlreadySettledMoney_Calc", param);
                msg = "true";
            }
            return msg;
        }

        /// <summary>
        /// 获取已开发票的服务项目减免应收账
        /// </summary>
        /// <param name="Data">表行数据</param>
        /// <returns>结果集</returns>
        private string GetWaiverReceivableBillNumber(DataTable Data)
        {
            // Lists billed details using CreateSQL's filter on the login connection, sorted by
            // CostName with flag 0.
            DataRow row = Data.Rows[0];
            string result = "";
            DataSet ds = new DataSet();
            //拼凑sql

            string sql = "";
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(CreateSQL(row));
            Bp.LoginExcelSQL = sbSql.ToString();
            sql = "view_HSPR_WaiverReceivableDetails";
            ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out int pageCount, out int recordCount, sbSql.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "CostName", 0, sql, "Id");
            result = JSONHelper.ToEasyUiGrid(ds);

            return result;
        }

        /// <summary>
        /// 获取未开发票的服务项目减免应收账
        /// </summary>
        /// <param name="Data">表行数据</param>
        /// <returns>结果集</returns>
        private string GetWaiverReceivableNoBillNumber(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            string result = "";
            DataSet ds = new DataSet();

            //拼凑sql
            StringBuilder sbSql = new StringBuilder();
            // hiIsSelectSQL '1' shows unbilled details. Any other value adds 1<0, so the grid
            // comes back empty while the query still runs.
            string sqlType = row["hiIsSelectSQL"].ToString();

            // Only audited details, with NULL counted as 0, are listed here.
            sbSql.Append(" AND ISNULL(IsAudit,0) = 1 ");

            if (sqlType == "1")
            {
                sbSql.Append("  and  (BillNumber is  null)");
                sbSql.Append(CreateSQLNo(row));
            }
            else
            {
                sbSql.Append("  and  1<0");
                sbSql.Append(CreateSQLNo(row));
            }
            // SettlementCycle, isoffset and WaivReason are exact, quoted matches, each added only
            // when its column exists and holds a value.
            if (Data.Columns.Contains("SettlementCycle"))
            {
                if (!string.IsNullOrEmpty(Data.Rows[0]["SettlementCycle"].ToString()))
                {
                    sbSql.Append("  and  SettlementCycle='" + EscapeSql(Data.Rows[0]["SettlementCycle"].ToString()) + "'");
                }
            }
            if (Data.Columns.Contains("isoffset"))
            {
                if (!string.IsNullOrEmpty(Data.Rows[0]["isoffset"].ToString()))
                {
                    sbSql.Append("  and  isoffset='" + EscapeSql(Data.Rows[0]["isoffset"].ToString()) + "'");
                }
            }
            if (Data.Columns.Contains("WaivReason"))
            {
                if (!string.IsNullOrEmpty(Data.Rows[0]["WaivReason"].ToString()))
                {
                    sbSql.Append("  and  WaivReason='" + EscapeSql(Data.Rows[0]["WaivReason"].ToString()) + "'");
                }
            }

            // Each optional range is added only when both of its bounds are non-empty, and the
            // bounds are used exactly as sent.
            if (Data.Columns.Contains("BeginTimeBegin") && Data.Columns.Contains("BeginTimeEnd"))
            {
                if (!string.IsNullOrEmpty(Data.Rows[0]["BeginTimeBegin"].ToString()) && !string.IsNullOrEmpty(Data.Rows[0]["BeginTimeEnd"].ToString()))
                {
                    sbSql.Append("  AND BeginTime BETWEEN '" + EscapeSql(Data.Rows[0]["BeginTimeBegin"].ToString()) + "' AND '" + EscapeSql(Data.Rows[0]["BeginTimeEnd"].ToString()) + "' ");
                }
            }
            if (Data.Columns.Contains("EndTimeBegin") && Data.Columns.Contains("EndTimeEnd"))
            {
                if (!string.IsNullOrEmpty(Data.Rows[0]["EndTimeBegin"].ToString()) && !string.IsNullOrEmpty(Data.Rows[0]["EndTimeEnd"].ToString()))
                {
                    sbSql.Append("  AND EndTime BETWEEN '" + EscapeSql(Data.Rows[0]["EndTimeBegin"].ToString()) + "' AND '" + EscapeSql(Data.Rows[0]["EndTimeEnd"].ToString()) + "' ");
                }
            }
            string sql = "";
            Bp.LoginExcelSQL = sbSql.ToString();
            sql = "view_HSPR_WaiverReceivableDetails";
            // Unlike the billed list, this one reads from the charge connection, sorted by
            // ReceivableTime and keyed on Id.
            ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out int pageCount, out int recordCount, sbSql.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "ReceivableTime", 0, sql, "Id");
            result = JSONHelper.ToEasyUiGrid(ds);

            return result;
        }

        /// <summary>
        /// 查询退款
        /// </summary>
        private string GetRepealReceivableDetails(DataTable Data)
        {
            // Lists bills for the refund screen from view_HSPR_RepealReceivableDetails by
            // community, with optional company and bill number filters, sorted by CollectionTime.
            DataRow row = Data.Rows[0];
            string result = "";
            DataSet ds = new DataSet();
            //拼接
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append(string.Format(" and CommID={0}", Bp.LoginCommID));
            string ComPanyNameID = "", BillsSign = "";
            if (row.Table.Columns.Contains("ComPanyNameID"))
            {
                ComPanyNameID = row["ComPanyNameID"].ToString();
            }
            if (row.Table.Columns.Contains("BillsSign"))
            {
                BillsSign = row["BillsSign"].ToString();
            }
            if (ComPanyNameID != "")
            {
                sbSql.Append(string.Format(" and ComPanyNameID='{0}'",EscapeSql(ComPanyNameID)));
            }
            if (BillsSign != "")
            {
                sbSql.Append(string.Format(" and BillNumber='{0}'", EscapeSql(BillsSign)));
            }

            Bp.LoginExcelSQL = sbSql.ToString();
            string sql = "view_HSPR_RepealReceivableDetails";
            ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out int pageCount, out int recordCount, sbSql.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "CollectionTime", 0, sql, "Id");
            result = JSONHelper.ToEasyUiGrid(ds);

            return result;
        }

        /// <summary>
        /// 保存服务项目减免收取冲红操作(单笔)
        /// </summary>
        /// <param name="Data">表行数据</param>
        /// <returns>结果集</returns>
        private string RepealReceivable(DataTable Data)
        {
            // Undoes billing for one bill number. Every detail with that number in the login
            // community is reset to unbilled and unsettled, and the matching BillUse row, if any,
            // is then deleted.
            string msg = "";
            DataRow row = Data.Rows[0];
            string BillNumber = row["BillNum"].ToString();
            string BillType = row["BillType"].ToString();
            string sql = string.Format("select Id from Tb_HSPR_WaiverReceivableDetails where BillNumber='{0}' and CommID='{1}'", EscapeSql(BillNumber), Bp.LoginCommID);
            ArrayList SqlList = new ArrayList();
            DataSet ds = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query(sql);
            foreach (DataTable tb in ds.Tables)
            {
                foreach (DataRow t in tb.Rows)
                {
                    // One UPDATE per detail, each clearing the collection, bill and settlement
                    // fields and setting both settlement flags to 0.
                    string updateSql = string.Format("update Tb_HSPR_WaiverReceivableDetails set CollectionTime=null,CollectionStyle=null,BillNumber=null,CollectionPerson=null,SettlementFeesUserName=null,SettlementFeesDate=null,IsSettlement=0,IsSettlementFees=0,BillType=null where ID='{0}' and CommID='{1}'", t["Id"].ToString(),Bp.LoginCommID);
                    SqlList.Add(updateSql);
                }
            }
            int Th = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).ExecutrSqlTran(SqlList);
            if (Th > 0)
            {
                // The BillUse row is found by bill type and number alone, without the community,
                // and only the first row's IID is deleted. An IID of 0 means no row was found.
                string sqlTemp =  string.Format("select IID from Tb_HSPR_BillUse where BillTypeID='{0}'and BillsSign='{1}'", EscapeSql(BillType), EscapeSql(BillNumber));
                DataSet dsTemp = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query(sqlTemp);
                long tempID = dsTemp.Tables[0].Rows.Count > 0 ? AppGlobal.StrToLong(dsTemp.Tables[0].Rows[0]["IID"].ToString()) : 0;
                if (tempID != 0)
                {
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BillUse_Base_Delete(tempID);
                }
                msg = "true";
            }
            else
            { 
                msg = "false";
            }
            return msg;
        }

        /// <summary>
        /// 制造SQL语句
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string CreateSQL(DataRow Row)
        {
            // Fragment for billed details: the login community, IsSettlement = 1 and a BillNumber
            // present, plus optional customer, room, ReceivableTime range, bill number and company
            // filters.
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("  and CommID = {0} and IsSettlement = 1 and (BillNumber is not null)", AppGlobal.StrToInt(Bp.LoginCommID)));
            //房态默认的记录数0，客户默认记录数0 不查询
            if (Row.Table.Columns.Contains("CustID") && !string.IsNullOrEmpty(Row["CustID"].ToString()) && Row["CustID"].ToString() != "0")
            {
                sb.Append(string.Format(" and CustID = {0} ", AppGlobal.StrToLong(Row["CustID"].ToString())));
            }
            if (Row.Table.Columns.Contains("RoomID") && !string.IsNullOrEmpty(Row["RoomID"].ToString()) && Row["RoomID"].ToString() != "0")
            {
                sb.Append(string.Format(" and RoomID = {0} ", AppGlobal.StrToLong(Row["RoomID"].ToString())));
            }
            if (Row.Table.Columns.Contains("EditBeginDate") && Row.Table.Columns.Contains("EditEndDate") && !string.IsNullOrEmpty(Row["EditBeginDate"].ToString()) && !string.IsNullOrEmpty(Row["EditEndDate"].ToString()))
            {
                sb.Append(string.Format(" And ReceivableTime >= '{0}' and ReceivableTime<='{1}' ", EscapeSql(Row["EditBeginDate"].ToString()), EscapeSql(Row["EditEndDate"].ToString())));
            }
            // The text filters use IsNullOrWhiteSpace, so a value made only of spaces adds
            // nothing.
            if (Row.Table.Columns.Contains("BillsSign") && !string.IsNullOrWhiteSpace(Row["BillsSign"].ToString()))
            {
                sb.Append(string.Format(" And BillNumber = '{0}' ", EscapeSql(Row["BillsSign"].ToString())));
            }
            if (Row.Table.Columns.Contains("ComPanyNameID") && !string.IsNullOrWhiteSpace(Row["ComPanyNameID"].ToString()))
            {
                sb.Append(string.Format(" And ComPanyNameID = '{0}' ", EscapeSql(Row["ComPanyNameID"].ToString())));
            }

            return sb.ToString();
        }

        /// <summary>
        /// 制造SQL语句
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string CreateSQLNo(DataRow Row)
        {
            // Fragment for the unbilled side. It adds only the community and optional filters,
            // leaving the billed, audited and settlement conditions to its callers: GetAmount,
            // DetailCreCreate, GetWaiverReceivableNoBillNumber, CheckAll and CancelAll.
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("  and CommID = {0} ", AppGlobal.StrToInt(Bp.LoginCommID)));
            // Column names differ from CreateSQL: the date pair is FeesStateDate and FeesEndDate,
            // and the company column is hComPanyNameID.
            if (Row.Table.Columns.Contains("FeesStateDate") && Row.Table.Columns.Contains("FeesEndDate") && !string.IsNullOrEmpty(Row["FeesStateDate"].ToString()) && !string.IsNullOrEmpty(Row["FeesEndDate"].ToString()))
            {
                sb.Append(string.Format(" And ReceivableTime >= '{0}' and ReceivableTime<='{1}' ", EscapeSql(Row["FeesStateDate"].ToString()), EscapeSql(Row["FeesEndDate"].ToString())));
            }
            if (Row.Table.Columns.Contains("hComPanyNameID") && !string.IsNullOrWhiteSpace(Row["hComPanyNameID"].ToString()))
            {
                sb.Append(string.Format(" And ComPanyNameID = '{0}' ", EscapeSql(Row["hComPanyNameID"].ToString())));
            }
            // CustID and RoomID are quoted text here, escaped but not parsed to numbers, unlike in
            // CreateSQL.
            if (Row.Table.Columns.Contains("CustID") && !string.IsNullOrWhiteSpace(Row["CustID"].ToString()))
            {
                sb.Append(string.Format(" And CustID = '{0}' ", EscapeSql(Row["CustID"].ToString())));
            }
            if (Row.Table.Columns.Contains("RoomID") && !string.IsNullOrWhiteSpace(Row["RoomID"].ToString()))
            {
                sb.Append(string.Format(" And RoomID = '{0}' ", EscapeSql(Row["RoomID"].ToString())));
            }
            if (Row.Table.Columns.Contains("RoomID") && !string.IsNullOrWhiteSpace(Row["RoomID"].ToString()))
            {
                sb.Append(string.Format(" And RoomID = '{0}' ", EscapeSql(Row["RoomID"].ToString())));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取服务项目减免结算信息列表
        /// </summary>
        /// <param name="Data">表行数据</param>
        /// <returns>结果集</returns>
        private string WaivSettlementList(DataTable Data)
        {
            // Lists the settlement entries of one waiver from Tb_HSPR_WaivSettlement, sorted by
            // SettlementDate with flag 1 and keyed on SettlementID.
            DataRow row = Data.Rows[0];

            string comData = Bp.LoginCommID;//有可能修改为综服数据库查询
            string conData = Bp.ContionString_Burst_Charge_Main;
            if (row.Table.Columns.Contains("FromIndex"))
            {
                string CommID = row["FromIndex"].ToString();
                if (!String.IsNullOrEmpty(CommID))
                {
                    comData = CommID;
                    conData = Bp.GetBurstConnection(CommID, "Charge", "Main");
                }
            }
            //拼凑sql
            StringBuilder sbSql = new StringBuilder();
            // The CommID filter follows FromIndex when it is given, but the query itself runs on
            // the login connection.
            sbSql.Append("  and CommID = " + AppGlobal.StrToLong(comData).ToString());
            sbSql.Append("  and WaivID = " + AppGlobal.StrToInt(row["WaivID"].ToString()).ToString());
            new BasePage().LoginExcelSQL = sbSql.ToString();
            string sql = "Tb_HSPR_WaivSettlement";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out int pageCount, out int recordCount, sbSql.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "SettlementDate", 1, sql, "SettlementID");

            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }

        /// <summary>
        /// 新增服务项目减免结算信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SettlementIns(DataTable Data)
        {
            // Adds a settlement entry with a new GUID key, and its community is always the login
            // one. Any exception while building or saving the model returns 'false'.
            DataRow row = Data.Rows[0];
            ELBELIA.BLL.HSPR.Bll_Tb_HSPR_WaivSettlement bll = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_WaivSettlement();
            ELBELIA.Model.HSPR.Tb_HSPR_WaivSettlement model = new ELBELIA.Model.HSPR.Tb_HSPR_WaivSettlement();
            try
            {
                model.SettlementID = Guid.NewGuid();
                model.WaivID = AppGlobal.StrToLong(row["WaivID"].ToString());
                model.CommID = AppGlobal.StrToInt(Bp.LoginCommID.ToString());
                model.SettlementDate = AppGlobal.StrToDate(row["SettlementDate"].ToString());
                model.LastMoney = AppGlobal.StrToDec(row["LastMoney"].ToString());
                model.ThisMoney = AppGlobal.StrToDec(row["ThisMoney"].ToString());
                model.BefourMoney = AppGlobal.StrToDec(row["BefourMoney"].ToString());
                model.Memo = row["Memo"].ToString();
                bll.Add(model);
                return "true";
            }
            catch
            {
                return "false";
            }
        }

        /// <summary>
        /// 删除服务项目减免结算信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SettlementDel(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            ELBELIA.BLL.HSPR.Bll_Tb_HSPR_WaivSettlement bll = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_WaivSettlement();
            ELBELIA.Model.HSPR.Tb_HSPR_WaivSettlement model = new ELBELIA.Model.HSPR.Tb_HSPR_WaivSettlement();

            try
            {
                // Only the latest settlement of a waiver may be deleted: if any entry of the same
                // WaivID has a later SettlementDate, the method refuses. With entries on days 1, 2
                // and 3, deleting day 2 finds day 3 and returns the 'delete the latest first'
                // message.
                DataSet ds = bll.GetList(" WaivID = '" + AppGlobal.StrToLong(row["WaivID"].ToString()).ToString() + "' and SettlementDate> '" + EscapeSql(row["SettlementDate"].ToString()) + "' ");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return "false|请先删除最近一次费用记录";
                }
                // The delete uses SettlementID, while the check above uses WaivID and
                // SettlementDate, so the request must carry all three.
                bll.Delete(row["SettlementID"].ToString());
                return "true|删除成功";
            }
            catch
            {
                return "false|删除失败";
            }
        }

        /// <summary>
        /// 获取最后一次计费金额
        /// </summary>
        /// <param name="Data">表行数据</param>
        /// <returns>结果集</returns>
        private string LoadLastMoney(DataTable Data)
        {
            // Returns LastMoney of the newest settlement entry (top 1 by SettlementDate desc), or
            // '0' when the waiver has none.
            DataRow row = Data.Rows[0];


            ELBELIA.BLL.HSPR.Bll_Tb_HSPR_WaivSettlement bll = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_WaivSettlement();
            DataSet ds = bll.GetList(1, " WaivID = " + AppGlobal.StrToLong(row["WaivID"].ToString()).ToString(), "SettlementDate desc");

            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];
                return dr["LastMoney"].ToString();
            }
            else
            {
                return "0";
            }

        }

        /// <summary>
        /// 创建一个Total数据表
        /// </summary>
        /// <returns></returns>
        private DataTable DataTableTotalSize()
        {
            // One-row table whose TotalSize is '0'. GetEasyUiDs appends it after the data table.
            DataTable Total = new DataTable();
            Total.Columns.Add("TotalSize", typeof(string));
            DataRow dr = Total.NewRow();
            dr["TotalSize"] = "0";
            Total.Rows.Add(dr);
            return Total;
        }

        /// <summary>
        /// 创建一个数据集拼装
        /// </summary>
        /// <typeparam name="T">任意类型的值</typeparam>
        /// <param name="t">任意类型类</param>
        /// <param name="Ds">返回数据集</param>
        private void GetEasyUiDs<T>(T t, ref DataSet Ds)
        {
            // Wraps a single object in a list, converts it to a DataSet named RetDataSet and
            // appends the TotalSize table. Ds is replaced, not extended.
            List<T> list = new List<T>();
            list.Add(t);
            Ds = Common.AppUitls.Current.ToDataSet1(list, "RetDataSet");
            Ds.Tables.Add(DataTableTotalSize());
        }

        /// <summary>
        /// 服务项目结算记录
        /// </summary>
        /// <param name="Data">表行数据</param>
        /// <returns>结果集</returns>
        private string FeesWaiverDetails(DataTable Data)
        {
            // Lists settlement records on the charge connection, with optional company, bill,
            // reason, cycle and offset-flag filters and three date ranges. Each range needs both
            // ends.
            string result = "";
            DataRow row = Data.Rows[0];
            DataSet ds = new DataSet();

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(string.Format(" and CommID={0}", Bp.LoginCommID));
            if (row.Table.Columns.Contains("ComPanyNameID"))
            {
                if (!String.IsNullOrEmpty(row["ComPanyNameID"].ToString()))
                {
                    sbSql.Append(string.Format(" and ComPanyNameID='{0}'", EscapeSql(row["ComPanyNameID"].ToString())));
                }
            }
            if (row.Table.Columns.Contains("BillsSign"))
            {
                if (!String.IsNullOrEmpty(row["BillsSign"].ToString()))
                {
                    sbSql.Append(string.Format(" and BillNumber='{0}'", EscapeSql(row["BillsSign"].ToString())));
                }
            }
            if (row.Table.Columns.Contains("WaivReason"))
            {
                if (!String.IsNullOrEmpty(row["WaivReason"].ToString()))
                {
                    // WaivReason is a substring match here, while GetWaiverReceivableNoBillNumber
                    // compares it exactly.
                    sbSql.Append(string.Format(" and WaivReason like '%{0}%'", EscapeSql(row["WaivReason"].ToString())));
                }
            }
            if (row.Table.Columns.Contains("SettlementCycle"))
            {
                if (!String.IsNullOrEmpty(row["SettlementCycle"].ToString()))
                {
                    sbSql.Append(string.Format(" and SettlementCycle='{0}'", EscapeSql(row["SettlementCycle"].ToString())));
                }
            }
            if (row.Table.Columns.Contains("isoffset"))
            {
                if (!String.IsNullOrEmpty(row["isoffset"].ToString()))
                {
                    sbSql.Append(string.Format(" and isoffset='{0}'", EscapeSql(row["isoffset"].ToString())));
                }
            }

            if (row.Table.Columns.Contains("ReceivableTimebegin") && row.Table.Columns.Contains("ReceivableTimeend"))
            {
                if (!String.IsNullOrEmpty(row["ReceivableTimebegin"].ToString()) && !String.IsNullOrEmpty(row["ReceivableTimeend"].ToString()))
                {
                    sbSql.Append(string.Format(" and ReceivableTime between '{0}' and '{1}'", EscapeSql(row["ReceivableTimebegin"].ToString()), EscapeSql(row["ReceivableTimeend"].ToString())));
                }
            }

            if (row.Table.Columns.Contains("CollectionTimebegin") && row.Table.Columns.Contains("CollectionTimeend"))
            {
                if (!String.IsNullOrEmpty(row["CollectionTimebegin"].ToString()) && !String.IsNullOrEmpty(row["CollectionTimeend"].ToString()))
                {
                    sbSql.Append(string.Format(" and CollectionTime between '{0}' and '{1}'", EscapeSql(row["CollectionTimebegin"].ToString()), EscapeSql(row["CollectionTimeend"].ToString())));
                }
            }

            if (row.Table.Columns.Contains("SettlementFeesDatebegin") && row.Table.Columns.Contains("SettlementFeesDateend"))
            {
                if (!String.IsNullOrEmpty(row["SettlementFeesDatebegin"].ToString()) && !String.IsNullOrEmpty(row["SettlementFeesDateend"].ToString()))
                {
                    sbSql.Append(string.Format(" and SettlementFeesDate between '{0}' and '{1}'", EscapeSql(row["SettlementFeesDatebegin"].ToString()), EscapeSql(row["SettlementFeesDateend"].ToString())));
                }
            }
            Bp.LoginExcelSQL = sbSql.ToString();
            string sql = "view_HSPR_FeesWaiverDetails";
            ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out int pageCount, out int recordCount, sbSql.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "CustName", 0, sql, "WaivID");

            result = JSONHelper.ToEasyUiGrid(ds);

            return result;
        }

        /// <summary>
        /// 验证是否全部确认结算
        /// </summary>
        private string IsAllSettlementFees(DataTable Data)
        {
            // Answers 'true' only when no row in the login community has IsSettlementFees 0; Data
            // is not read. This query passes CommID as a Dapper parameter rather than writing it
            // into the text.
            int count = 0;
            using (IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.ContionString_Burst_Charge_Main))
            {
                count = conn.Query<int>("select COUNT(1) from view_HSPR_RepealReceivableDetails where CommID=@CommID and IsSettlementFees=0", new { CommID = Bp.LoginCommID }).FirstOrDefault();
            }

            if (count > 0)
            {
                return "false";
            }
            else
            {
                return "true";
            }
        }

        /// <summary>
        /// 查询信息
        /// </summary>
        public DataSet GetList(string LoginSQLConnStr, out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string SQLParaKey)
        {
            // Paging helper for full SELECT text. It sets DbHelperSQL.ConnectionString, a value
            // set on the type and so shared beyond this call, then runs Proc_System_TurnPage with
            // '*' as the field list.
            DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();
            SqlParameter[] Parameters = { 
                                            new SqlParameter("@FldName",SqlDbType.VarChar,255), 
                                            new SqlParameter("@PageSize",SqlDbType.Int), 
                                            new SqlParameter("@PageIndex",SqlDbType.Int),
                                            new SqlParameter("@FldSort",SqlDbType.VarChar,1000),
                                            new SqlParameter("@Sort",SqlDbType.Int),
                                            new SqlParameter("@StrCondition",SqlDbType.VarChar), 
                                            new SqlParameter("@Id", SqlDbType.VarChar,50),
                                            new SqlParameter("@PageCount", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null), 
                                            new SqlParameter("@Counts", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null) 
                                        };
            Parameters[0].Value = "*";
            Parameters[1].Value = PageSize;
            // A page index of 0 is sent as 1, and every other value passes through unchanged.
            Parameters[2].Value = (PageIndex == 0) ? 1 : PageIndex;
            Parameters[3].Value = SortField;
            Parameters[4].Value = Sort;
            // The SELECT text goes in @StrCondition and the key field in @Id.
            Parameters[5].Value = SQLView;
            Parameters[6].Value = SQLParaKey;

            DataSet ds = new DbHelperSQLP(LoginSQLConnStr).RunProcedure("Proc_System_TurnPage", Parameters,"RetDataSet");
            // The page and row totals are read from the two output parameters after the procedure
            // has run.
            PageCount = Convert.ToInt32(Parameters[7].Value);
            Counts = Convert.ToInt32(Parameters[8].Value);
            return ds;
        }
        /// <summary>
        /// 创建进度条
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string TakeProgress(DataTable Data)
        {
            // Reports progress of the queued batch job by reading the Tb_Task row for the login
            // user and ReportName. The model only supplies values for that query and is not saved.
            DataRow r = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task model = new ELBELIA.Model.Task.Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = ReportName;

            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='"+ model.TaskName .ToString()+ "'").Tables[0]; 
            if (dt.Rows.Count>0)
            {
                // A Curr of 100 or more means the job finished. Proc_Job_End is then called on the
                // report connection with the job name user code + '_批量结算冲抵', which repeats
                // ReportName's text.
                int i = AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString());
                //已经完成 重置进度条
                if (i>=100)
                {
                    using (IDbConnection db = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        string Name = Bp.LoginUserCode + "_批量结算冲抵";
                        var parameters = new DynamicParameters();
                        parameters.Add("@UserCode", Bp.LoginUserCode);
                        parameters.Add("@JobName", Name);
                        db.Execute("Proc_Job_End", param: parameters, commandTimeout: System.Convert.ToInt32(120), commandType: System.Data.CommandType.StoredProcedure);
                    }
                }
            }
            // The rows read before the reset are returned, so the caller sees the final Curr value
            // once. An empty table means no task exists for this user.
            return JSONHelper.FromDataTable(dt);
        }
        /// <summary>
        /// 保存减免原因库
        /// </summary>
        /// <param name="Data">表行数据</param>
        /// <returns>结果集</returns>
        private string SaveWaiversFeeReason(DataTable Data)
        {
            // Links every selected reason to every selected community. WFRCommRows supplies
            // InPopedom values and WFRIIDRows supplies IID, WaivReason and IsPolicy, so 2
            // communities and 3 reasons give 6 inserts. Pairs with a non-positive ID are skipped.
            try
            {
                DataRow row = Data.Rows[0];

                DataTable rowsComms = JSONHelper.JsonToDataTable(row["WFRCommRows"].ToString());
                DataTable rowsIID = JSONHelper.JsonToDataTable(row["WFRIIDRows"].ToString());

                DBComTables.Charges.TbHSPRWaiversFeeReason tb = new DBComTables.Charges.TbHSPRWaiversFeeReason();

                foreach (DataRow rowComms in rowsComms.Rows)
                {
                    long dbLongComms = AppGlobal.StrToLong(rowComms["InPopedom"].ToString());
                    foreach (DataRow rowWIID in rowsIID.Rows)
                    {
                        long dbLongWIID = AppGlobal.StrToLong(rowWIID["IID"].ToString());
                        if ((dbLongComms > 0) && (dbLongWIID > 0))
                        {
                            tb.CWFIID = dbLongWIID;
                            tb.WaivReason = rowWIID["WaivReason"].ToString();
                            tb.IsPolicy = rowWIID["IsPolicy"].ToString();
                            tb.CommID = dbLongComms;
                            // One table object is reused and overwritten for each pair and passed
                            // by ref to the insert.
                            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_WaiversFeeReason_Base_Insert(ref tb);
                        }
                    }
                }
                return "true";
            }
            catch
            {
                // An exception stops the loops and returns 'false', leaving the inserts already
                // made in place.
                return "false";
            }
        }
        /// <summary>
        /// 取消减免原因库
        /// </summary>
        /// <param name="Data">表行数据</param>
        /// <returns>结果集</returns>
        private string CancelWaiversFeeReason(DataTable Data)
        {
            // Mirror of SaveWaiversFeeReason: the same community-by-reason pairs are deleted one
            // at a time by community and reason ID. Any exception returns 'false' and leaves
            // earlier deletes in place.
            try
            {
                DataRow row = Data.Rows[0];

                DataTable rowsComms = JSONHelper.JsonToDataTable(row["WFRCommRows"].ToString());
                DataTable rowsIID = JSONHelper.JsonToDataTable(row["WFRIIDRows"].ToString());

                foreach (DataRow rowComms in rowsComms.Rows)
                {
                    long dbLongComms = AppGlobal.StrToLong(rowComms["InPopedom"].ToString());
                    foreach (DataRow rowWIID in rowsIID.Rows)
                    {
                        long dbLongWIID = AppGlobal.StrToLong(rowWIID["IID"].ToString());
                        if ((dbLongComms > 0) && (dbLongWIID > 0))
                        {
                            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_WaiversFeeReason_Base_Delete(dbLongComms, dbLongWIID);
                        }
                    }
                }
                return "true";
            }
            catch
            {
                return "false";
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, turning
            // it's into it''s. null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 将逗号分隔的编号列表转换为数字列表
        /// </summary>
        private static string ToIdList(string value)
        {
            // Splits on commas, drops empty entries, trims spaces and single quotes, parses each
            // part with StrToLong and joins the numbers back, so "'12', 15,," gives "12,15".
            return string.Join(",", value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => AppGlobal.StrToLong(s.Trim(' ', '\'')).ToString()));
        }
    }
}
