/*
 * Builds paged searches over closed incident records for the follow-up reply screens, plus a paged
 * list of reminder entries for one incident, and returns each result as grid JSON. Each search
 * reads its filters from the first row of the incoming DataTable and appends SQL condition
 * fragments to a where string. It then passes that string, with page, rows, sort field, key and
 * source view, to BaseGetData, and hands the DataSet to JSONHelper.ToEasyUiGrid. Before splicing
 * values in, the builders run text through SqlText, numbers through SqlNumber, and the one
 * free-text operator through IsSqlComparison, the helpers at the end of the file.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using ELBELIA.DBUtility;
using DapperExtensions;
using Newtonsoft.Json;

namespace Libraries
{
    public partial class IncidentAcceptNew_Search : PubInfo
    {
        #region 回访

        /// 报事回访-查询
        private string IncidentReplySearch(DataTable Data)
        {
            // Only the first row is read, so Data must hold at least one row. The row must also
            // carry page and rows columns, which are read without a check at the final query.
            // Filters are applied in order: the common block (SearchType, community), then the
            // simple set or the advanced set chosen by IsMore, then the under-audit exclusion
            // appended last.
            DataRow dr = Data.Rows[0];


            // The base conditions keep only rows that are not deleted (a NULL IsDelete counts as
            // 0) and whose DealState, IsClose and DrClass all equal 1. Every fragment starts with
            // "and", so later fragments can be concatenated after it in any order.
            string whereClause = "  and isnull(IsDelete,0) = 0 and DealState = 1 and IsClose=1  and DrClass=1";//查询条件

            // iSort 1, CloseTime as order field, IncidentID as key and the filter view are passed
            // unchanged to GetList at the end.
            int iSort = 1;
            // The default "1" only names the slice; no reply-state condition is added unless the
            // SearchType column exists and is non-empty.
            string SearchType = "1";
            string viewname = "view_HSPR_TorroTix_Search_Filter";
            string keyfield = "IncidentID";
            string orderField = "CloseTime";

            // A SearchType value outside "1" to "5" matches no case and adds nothing, so every
            // reply state is returned.
            if (Data.Columns.Contains("SearchType") && !string.IsNullOrEmpty(dr["SearchType"].ToString()))
            {
                SearchType = dr["SearchType"].ToString();

                switch (SearchType)
                {
                    case "1":
                        // Pending rows are those with no ReplyDate, or with ReplyResult 0 and the
                        // "continue" ReplyWay, so a reply marked to continue keeps the incident in
                        // this list.
                        whereClause += "  AND (ReplyDate IS  NULL  OR ( ReplyResult = 0 AND ReplyWay ='继续回访')) ";//未回访
                        break;
                    case "2":
                        // ReplyResult 0 also appears in the pending slice; only the ReplyWay text
                        // separates the two.
                        whereClause += "  AND (ReplyDate IS NOT NULL ) AND ReplyResult = 0 AND ReplyWay ='关闭回访'";//关闭回访
                        break;
                    case "3":
                        // Slices 3 to 5 all require a ReplyDate and ReplyResult 1 and split on the
                        // ServiceQuality text. Slice 4 groups the middle rating with the two
                        // dissatisfied ratings.
                        whereClause += "  AND (ReplyDate IS NOT NULL ) AND (ReplyResult = 1 AND (ServiceQuality = '非常满意' or  ServiceQuality = '满意' )) ";//满意
                        break;
                    case "4":
                        whereClause += "  AND (ReplyDate IS NOT NULL ) AND (ReplyResult = 1 AND  (ServiceQuality = '非常不满意' or ServiceQuality = '不满意'  or ServiceQuality = '一般') ) ";//不满意
                        break;
                    case "5":
                        whereClause += "  AND (ReplyDate IS NOT NULL ) AND (ReplyResult = 1 AND ServiceQuality = '无效评价') ";//无效回访
                        break;
                }
            }
            // The login community ID limits results to one community. When it converts to 0, no
            // CommID condition is added and rows of every community remain. The integer is
            // concatenated directly, so 12 gives " And CommID = 12 ".
            int commid = AppGlobal.StrToInt(Bp.LoginCommID);
            if (commid != 0)
            {
                whereClause += " And CommID = " + commid + " ";
            }
            // These hold the filter values read below; an empty string means no condition for that
            // field.
            string IsTouSu = "";//投诉
            string DrFees = "";//产生费用
            string IncidentSource = "";
            string BigCorpTypeID = "";
            int IsMore = 0;

            // IsMore selects the filter set. A value of 0, or a missing column, uses the simple
            // set. Any other number uses the advanced set, which reads differently named columns
            // such as BigCorpTypeID1 and IncidentSource1.
            if (dr.Table.Columns.Contains("IsMore")) { IsMore = AppGlobal.StrToInt(dr["IsMore"].ToString()); }
            if (IsMore == 0)
            {
                if (Data.Columns.Contains("CloseType") && !string.IsNullOrEmpty(dr["CloseType"].ToString()))
                {
                    // CloseType is compared as a number. SqlNumber turns non-numeric text into 0,
                    // so "x" yields "CloseType = 0" instead of skipping the filter.
                    whereClause += " and CloseType = " + SqlNumber(dr["CloseType"].ToString()) + " ";
                }
                if (dr.Table.Columns.Contains("IsTouSu"))
                {
                    IsTouSu = dr["IsTouSu"].ToString();
                }
                // An empty value, or one equal to the literal 投诉, adds no condition. Any other
                // value is matched exactly after its quotes are doubled.
                if (IsTouSu != "" && IsTouSu != "投诉")
                {
                    whereClause += " and IsTouSu ='" + SqlText(IsTouSu) + "' ";
                }

                if (dr.Table.Columns.Contains("DrFees"))
                {
                    DrFees = dr["DrFees"].ToString();
                }
                // DrFees "1" keeps records with a positive DueAmount and "0" keeps records with
                // none (NULL counts as 0). Any other non-empty value adds nothing.
                if (DrFees != "")
                {
                    if (DrFees == "1")
                    {
                        whereClause += " and isnull(DueAmount,0) > 0 ";
                    }
                    if (DrFees == "0")
                    {
                        whereClause += " and isnull(DueAmount,0) = 0 ";
                    }
                }

                if (dr.Table.Columns.Contains("IncidentSource"))
                {
                    IncidentSource = dr["IncidentSource"].ToString();
                }
                // An IncidentSource equal to the literal 报事来源 is treated like an empty one and
                // adds no condition.
                if (IncidentSource != "" && IncidentSource != "报事来源")
                {
                    whereClause += " and IncidentSource = '" + SqlText(IncidentSource) + "'";
                }

                #region 报事地点
                //报事地点
                whereClause += " and IncidentPlace = '户内'";//户内
                #endregion

                // Both IncidentPlace fixed above and this business-type filter apply only in the
                // simple set of this method.
                if (dr.Table.Columns.Contains("BigCorpTypeID"))
                {
                    BigCorpTypeID = dr["BigCorpTypeID"].ToString();
                }
                if (BigCorpTypeID != "")
                {
                    // The first and last characters are dropped before the rest goes to SqlInList,
                    // so "(3,7)" becomes "3,7". A one-character value makes Substring throw,
                    // because the length argument becomes -1.
                    whereClause += " and BigCorpTypeID in (" + SqlInList(BigCorpTypeID.Substring(1, BigCorpTypeID.Length - 2)) + ") ";
                }
            }
            else
            {
                // The advanced set starts here. RoleNames1 is matched as a substring of UserName
                // through LIKE. Quotes are doubled, but % and _ in the input still act as LIKE
                // wildcards.
                if (Data.Columns.Contains("RoleNames1"))
                {
                    if (!string.IsNullOrEmpty(dr["RoleNames1"].ToString()))
                    { whereClause += " and UserName like '%" + SqlText(dr["RoleNames1"].ToString()) + "%'"; }
                }
                // In the advanced set the business type comes from BigCorpTypeID1 and is trimmed
                // and listed the same way as in the simple set.
                if (dr.Table.Columns.Contains("BigCorpTypeID1"))
                {
                    BigCorpTypeID = dr["BigCorpTypeID1"].ToString();
                }
                if (BigCorpTypeID != "")
                {
                    whereClause += " and BigCorpTypeID in (" + SqlInList(BigCorpTypeID.Substring(1, BigCorpTypeID.Length - 2)) + ") ";
                }

                // The source filter reads IncidentSource1 but applies the same 报事来源 rule as the
                // simple set.
                if (dr.Table.Columns.Contains("IncidentSource1"))
                {
                    IncidentSource = dr["IncidentSource1"].ToString();
                }
                if (IncidentSource != "" && IncidentSource != "报事来源")
                {
                    whereClause += " and IncidentSource = '" + SqlText(IncidentSource) + "'";
                }
                //责任分类
                string Duty = "";
                if (dr.Table.Columns.Contains("Duty"))
                {
                    Duty = dr["Duty"].ToString();
                }
                // Duty is matched exactly when non-empty.
                if (Duty != "")
                {
                    whereClause += " and Duty = '" + SqlText(Duty) + "'";
                }


                #region 报事地点
                //报事地点
                whereClause += " and IncidentPlace = '户内'";//户内
                #endregion

                // Each text filter below applies only when its column exists and is non-empty, and
                // it tests equality after SqlText. A value made only of spaces still counts as set
                // here.
                if (Data.Columns.Contains("IncidentNum") && !string.IsNullOrEmpty(dr["IncidentNum"].ToString()))
                {
                    whereClause += " and IncidentNum = '" + SqlText(dr["IncidentNum"].ToString()) + "' ";
                }
                if (Data.Columns.Contains("CoordinateNum") && !string.IsNullOrEmpty(dr["CoordinateNum"].ToString()))
                {
                    whereClause += " and CoordinateNum = '" + SqlText(dr["CoordinateNum"].ToString()) + "' ";
                }
                if (Data.Columns.Contains("ServiceQuality") && !string.IsNullOrEmpty(dr["ServiceQuality"].ToString()))
                {
                    whereClause += " and ServiceQuality = '" + SqlText(dr["ServiceQuality"].ToString()) + "' ";
                }
                if (Data.Columns.Contains("ReplyMan") && !string.IsNullOrEmpty(dr["ReplyMan"].ToString()))
                {
                    whereClause += " and ReplyMan = '" + SqlText(dr["ReplyMan"].ToString()) + "' ";
                }
                // hiInfoSource is matched against the IncidentMode column, not a column of its own
                // name.
                if (Data.Columns.Contains("hiInfoSource") && !string.IsNullOrEmpty(dr["hiInfoSource"].ToString()))
                {
                    whereClause += " and IncidentMode = '" + SqlText(dr["hiInfoSource"].ToString()) + "' ";
                }
                if (Data.Columns.Contains("RegionalPlace") && !string.IsNullOrEmpty(dr["RegionalPlace"].ToString()))
                {
                    whereClause += " and RegionalPlace = '" + SqlText(dr["RegionalPlace"].ToString()) + "' ";
                }
                string RegionSNum = "";
                if (dr.Table.Columns.Contains("RegionSNum"))
                {
                    RegionSNum = dr["RegionSNum"].ToString();
                }

                // The RegionSNum and BuildSNum columns may be absent. Reading them is guarded
                // separately from the emptiness test.
                if (RegionSNum != "")
                {
                    whereClause += " and RegionSNum='" + SqlText(RegionSNum) + "'";
                }

                string BuildSNum = "";
                if (dr.Table.Columns.Contains("BuildSNum"))
                {
                    BuildSNum = dr["BuildSNum"].ToString();
                }

                // A BuildSNum equal to the literal 全部 is treated as no selection, the same as
                // empty.
                if (BuildSNum != "" && BuildSNum != "全部")
                {
                    whereClause += " and BuildSNum='" + SqlText(BuildSNum) + "'";
                }

                if (Data.Columns.Contains("RoomID") && !string.IsNullOrEmpty(dr["RoomID"].ToString()))
                {
                    whereClause += " and RoomID = '" + SqlText(dr["RoomID"].ToString()) + "' ";
                }
                if (Data.Columns.Contains("CustID") && !string.IsNullOrEmpty(dr["CustID"].ToString()))
                {
                    whereClause += " and CustID = '" + SqlText(dr["CustID"].ToString()) + "' ";
                }
                if (Data.Columns.Contains("Phone") && !string.IsNullOrEmpty(dr["Phone"].ToString()))
                {
                    whereClause += " and Phone = '" + SqlText(dr["Phone"].ToString()) + "' ";
                }
                // IsBeoverdue is compared numerically through SqlNumber, so unparsable text
                // compares against 0.
                if (Data.Columns.Contains("IsBeoverdue") && !string.IsNullOrEmpty(dr["IsBeoverdue"].ToString()))
                {
                    whereClause += " and IsBeoverdue = " + SqlNumber(dr["IsBeoverdue"].ToString()) + " ";
                }
                if (Data.Columns.Contains("OverdueReason") && !string.IsNullOrEmpty(dr["OverdueReason"].ToString()))
                {
                    whereClause += " and OverdueReason = '" + SqlText(dr["OverdueReason"].ToString()) + "' ";
                }
                // The operator is the only input placed into the clause without quoting or number
                // parsing, so it is used only when IsSqlComparison accepts it and IsBeoverdueHour
                // is non-empty. For example, Operat " >= " and hour "48" give " and
                // IsBeoverdueHour >= 48 ". An unrecognised operator drops the whole hour filter.
                if (Data.Columns.Contains("Operat") && !string.IsNullOrEmpty(dr["Operat"].ToString()) && IsSqlComparison(dr["Operat"].ToString()))
                {
                    if (Data.Columns.Contains("IsBeoverdueHour") && !string.IsNullOrEmpty(dr["IsBeoverdueHour"].ToString()))
                    {
                        whereClause += " and IsBeoverdueHour " + dr["Operat"].ToString().Trim() + " " + SqlNumber(dr["IsBeoverdueHour"].ToString()) + " ";
                    }
                }
                // Date filters use IsNullOrWhiteSpace, so input made only of spaces is ignored.
                // Each pair forms a half-open range: the "1" bound is inclusive (>=) and the "2"
                // bound exclusive (<), so the upper value must lie just past the wanted range. The
                // text is quoted as given, and the database converts it.
                if (Data.Columns.Contains("IncidentDate1") && !string.IsNullOrWhiteSpace(dr["IncidentDate1"].ToString()))
                {
                    whereClause += " and IncidentDate >= '" + SqlText(dr["IncidentDate1"].ToString()) + "'";
                }
                if (Data.Columns.Contains("IncidentDate2") && !string.IsNullOrWhiteSpace(dr["IncidentDate2"].ToString()))
                {
                    whereClause += " and IncidentDate < '" + SqlText(dr["IncidentDate2"].ToString()) + "'";
                }
                if (Data.Columns.Contains("ReserveDate1") && !string.IsNullOrWhiteSpace(dr["ReserveDate1"].ToString()))
                {
                    whereClause += " and ReserveDate >= '" + SqlText(dr["ReserveDate1"].ToString()) + "'";
                }
                if (Data.Columns.Contains("ReserveDate2") && !string.IsNullOrWhiteSpace(dr["ReserveDate2"].ToString()))
                {
                    whereClause += " and ReserveDate < '" + SqlText(dr["ReserveDate2"].ToString()) + "'";
                }
                if (Data.Columns.Contains("DispDate1") && !string.IsNullOrWhiteSpace(dr["DispDate1"].ToString()))
                {
                    whereClause += " and DispDate >= '" + SqlText(dr["DispDate1"].ToString()) + "'";
                }
                if (Data.Columns.Contains("DispDate2") && !string.IsNullOrWhiteSpace(dr["DispDate2"].ToString()))
                {
                    whereClause += " and DispDate < '" + SqlText(dr["DispDate2"].ToString()) + "'";
                }
                if (Data.Columns.Contains("ReceivingDate1") && !string.IsNullOrWhiteSpace(dr["ReceivingDate1"].ToString()))
                {
                    whereClause += " and ReceivingDate >= '" + SqlText(dr["ReceivingDate1"].ToString()) + "'";
                }
                if (Data.Columns.Contains("ReceivingDate2") && !string.IsNullOrWhiteSpace(dr["ReceivingDate2"].ToString()))
                {
                    whereClause += " and ReceivingDate < '" + SqlText(dr["ReceivingDate2"].ToString()) + "'";
                }
                if (Data.Columns.Contains("ArriveData1") && !string.IsNullOrWhiteSpace(dr["ArriveData1"].ToString()))
                {
                    whereClause += " and ArriveData >= '" + SqlText(dr["ArriveData1"].ToString()) + "'";
                }
                if (Data.Columns.Contains("ArriveData2") && !string.IsNullOrWhiteSpace(dr["ArriveData2"].ToString()))
                {
                    whereClause += " and ArriveData < '" + SqlText(dr["ArriveData2"].ToString()) + "'";
                }
                if (Data.Columns.Contains("MainEndDate1") && !string.IsNullOrWhiteSpace(dr["MainEndDate1"].ToString()))
                {
                    whereClause += " and MainEndDate >= '" + SqlText(dr["MainEndDate1"].ToString()) + "'";
                }
                if (Data.Columns.Contains("MainEndDate2") && !string.IsNullOrWhiteSpace(dr["MainEndDate2"].ToString()))
                {
                    whereClause += " and MainEndDate < '" + SqlText(dr["MainEndDate2"].ToString()) + "'";
                }
                if (Data.Columns.Contains("CloseTime1") && !string.IsNullOrWhiteSpace(dr["CloseTime1"].ToString()))
                {
                    whereClause += " and CloseTime >= '" + SqlText(dr["CloseTime1"].ToString()) + "'";
                }
                if (Data.Columns.Contains("CloseTime2") && !string.IsNullOrWhiteSpace(dr["CloseTime2"].ToString()))
                {
                    whereClause += " and CloseTime <  '" + SqlText(dr["CloseTime2"].ToString()) + "'";
                }
                if (Data.Columns.Contains("ReplyDate1") && !string.IsNullOrWhiteSpace(dr["ReplyDate1"].ToString()))
                {
                    whereClause += " and ReplyDate >= '" + SqlText(dr["ReplyDate1"].ToString()) + "'";
                }
                if (Data.Columns.Contains("ReplyDate2") && !string.IsNullOrWhiteSpace(dr["ReplyDate2"].ToString()))
                {
                    whereClause += " and ReplyDate < '" + SqlText(dr["ReplyDate2"].ToString()) + "'";
                }

                // The four handler fields (AdmiMan, DispMan, DealMan, CloseMan) are independent
                // exact matches and can be combined.
                if (Data.Columns.Contains("AdmiMan") && !string.IsNullOrEmpty(dr["AdmiMan"].ToString()))
                {
                    whereClause += " and AdmiMan = '" + SqlText(dr["AdmiMan"].ToString()) + "' ";
                }
                if (Data.Columns.Contains("DispMan") && !string.IsNullOrEmpty(dr["DispMan"].ToString()))
                {
                    whereClause += " and DispMan = '" + SqlText(dr["DispMan"].ToString()) + "' ";
                }
                if (Data.Columns.Contains("DealMan") && !string.IsNullOrEmpty(dr["DealMan"].ToString()))
                {
                    whereClause += " and DealMan = '" + SqlText(dr["DealMan"].ToString()) + "' ";
                }
                if (Data.Columns.Contains("CloseMan") && !string.IsNullOrEmpty(dr["CloseMan"].ToString()))
                {
                    whereClause += " and CloseMan = '" + SqlText(dr["CloseMan"].ToString()) + "' ";
                }
            }
            // 过滤掉审核中的数据
            whereClause += string.Format(" and IncidentID not in (select IncidentID from Tb_HSPR_IncidentUnnormalClose where AuditState = '审核中')  ");
            // pageCount and recordCount receive GetList's out values but are not read afterwards.
            // Only the DataSet reaches the caller.
            int pageCount = 0;
            int recordCount = 0;

            // page and rows are read without a Contains check, so both columns must exist and hold
            // integer values, or the indexer or Convert.ToInt32 throws. whereClause is already a
            // string, so calling ToString on it changes nothing.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, whereClause.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), orderField, iSort, viewname, keyfield);

            // The grid JSON built from the DataSet is the method's return value.
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// 报事回访2-查询
        private string IncidentReplySearchNew(DataTable Data)
        {
            // This method takes the same filters as IncidentReplySearch, with these differences:
            // neither filter set adds an IncidentPlace condition, the advanced set adds a
            // CMRIsConsistent filter, and SearchType "1" uses a separate query path. Data must
            // have at least one row with page and rows columns.
            DataRow dr = Data.Rows[0];
            // The same base conditions as IncidentReplySearch; the reply-state, community and
            // filter-set rules below also match it.
            string whereClause = "  and isnull(IsDelete,0) = 0 and DealState = 1 and IsClose=1  and DrClass=1";//查询条件

            int iSort = 1;
            string SearchType = "1";
            string viewname = "view_HSPR_TorroTix_Search_Filter";
            string keyfield = "IncidentID";
            string orderField = "CloseTime";

            // SearchType both adds the reply-state condition here and, further down, chooses
            // between GetDefinitionList and GetList.
            if (Data.Columns.Contains("SearchType") && !string.IsNullOrEmpty(dr["SearchType"].ToString()))
            {
                SearchType = dr["SearchType"].ToString();

                switch (SearchType)
                {
                    case "1":
                        whereClause += "  AND (ReplyDate IS  NULL  OR ( ReplyResult = 0 AND ReplyWay ='继续回访')) ";//未回访
                        break;
                    case "2":
                        whereClause += "  AND (ReplyDate IS NOT NULL ) AND ReplyResult = 0 AND ReplyWay ='关闭回访'";//关闭回访
                        break;
                    case "3":
                        whereClause += "  AND (ReplyDate IS NOT NULL ) AND (ReplyResult = 1 AND (ServiceQuality = '非常满意' or  ServiceQuality = '满意' )) ";//满意
                        break;
                    case "4":
                        whereClause += "  AND (ReplyDate IS NOT NULL ) AND (ReplyResult = 1 AND  (ServiceQuality = '非常不满意' or ServiceQuality = '不满意'  or ServiceQuality = '一般') ) ";//不满意
                        break;
                    case "5":
                        whereClause += "  AND (ReplyDate IS NOT NULL ) AND (ReplyResult = 1 AND ServiceQuality = '无效评价') ";//无效回访
                        break;
                }
            }
            int commid = AppGlobal.StrToInt(Bp.LoginCommID);
            if (commid != 0)
            {
                // The community rule is the same as in IncidentReplySearch: 0 adds no CommID
                // condition.
                whereClause += " And CommID = " + commid + " ";
            }

            string IsTouSu = "";//投诉
            string DrFees = "";//产生费用
            string IncidentSource = "";
            string BigCorpTypeID = "";
            int IsMore = 0;

            // As before, IsMore 0 or a missing column selects the simple set.
            if (dr.Table.Columns.Contains("IsMore")) { IsMore = AppGlobal.StrToInt(dr["IsMore"].ToString()); }
            if (IsMore == 0)
            {
                if (Data.Columns.Contains("CloseType") && !string.IsNullOrEmpty(dr["CloseType"].ToString()))
                {
                    whereClause += " and CloseType = " + SqlNumber(dr["CloseType"].ToString()) + " ";
                }
                //是否投诉
                if (dr.Table.Columns.Contains("IsTouSu"))
                {
                    IsTouSu = dr["IsTouSu"].ToString();
                }
                if (IsTouSu != "" && IsTouSu != "投诉")
                {
                    whereClause += " and IsTouSu ='" + SqlText(IsTouSu) + "' ";
                }

                //是否产生费用
                if (dr.Table.Columns.Contains("DrFees"))
                {
                    DrFees = dr["DrFees"].ToString();
                }
                if (DrFees != "")
                {
                    if (DrFees == "1")
                    {
                        whereClause += " and isnull(DueAmount,0) > 0 ";
                    }
                    if (DrFees == "0")
                    {
                        whereClause += " and isnull(DueAmount,0) = 0 ";
                    }
                }
                //报事来源
                if (dr.Table.Columns.Contains("IncidentSource"))
                {
                    IncidentSource = dr["IncidentSource"].ToString();
                }
                if (IncidentSource != "" && IncidentSource != "报事来源")
                {
                    whereClause += " and IncidentSource = '" + SqlText(IncidentSource) + "'";
                }


                //业务类型
                if (dr.Table.Columns.Contains("BigCorpTypeID"))
                {
                    BigCorpTypeID = dr["BigCorpTypeID"].ToString();
                }
                if (BigCorpTypeID != "")
                {
                    // The same trimming as IncidentReplySearch applies: "(3,7)" passes "3,7" on,
                    // and a one-character value throws.
                    whereClause += " and BigCorpTypeID in (" + SqlInList(BigCorpTypeID.Substring(1, BigCorpTypeID.Length - 2)) + ") ";
                }
            }
            else
            {
                // The advanced set mirrors IncidentReplySearch's advanced set field for field,
                // then adds CMRIsConsistent at its end.
                if (Data.Columns.Contains("RoleNames1"))
                {
                    if (!string.IsNullOrEmpty(dr["RoleNames1"].ToString()))
                    { whereClause += " and UserName like '%" + SqlText(dr["RoleNames1"].ToString()) + "%'"; }
                }
                //业务类型
                if (dr.Table.Columns.Contains("BigCorpTypeID1"))
                {
                    BigCorpTypeID = dr["BigCorpTypeID1"].ToString();
                }
                if (BigCorpTypeID != "")
                {
                    whereClause += " and BigCorpTypeID in (" + SqlInList(BigCorpTypeID.Substring(1, BigCorpTypeID.Length - 2)) + ") ";
                }

                if (dr.Table.Columns.Contains("IncidentSource1"))
                {
                    IncidentSource = dr["IncidentSource1"].ToString();
                }
                if (IncidentSource != "" && IncidentSource != "报事来源")
                {
                    whereClause += " and IncidentSource = '" + SqlText(IncidentSource) + "'";
                }
                //责任分类
                string Duty = "";
                if (dr.Table.Columns.Contains("Duty"))
                {
                    Duty = dr["Duty"].ToString();
                }
                if (Duty != "")
                {
                    whereClause += " and Duty = '" + SqlText(Duty) + "'";
                }

                if (Data.Columns.Contains("IncidentNum") && !string.IsNullOrEmpty(dr["IncidentNum"].ToString()))
                {
                    whereClause += " and IncidentNum = '" + SqlText(dr["IncidentNum"].ToString()) + "' ";
                }
                if (Data.Columns.Contains("CoordinateNum") && !string.IsNullOrEmpty(dr["CoordinateNum"].ToString()))
                {
                    whereClause += " and CoordinateNum = '" + SqlText(dr["CoordinateNum"].ToString()) + "' ";
                }
                if (Data.Columns.Contains("ServiceQuality") && !string.IsNullOrEmpty(dr["ServiceQuality"].ToString()))
                {
                    whereClause += " and ServiceQuality = '" + SqlText(dr["ServiceQuality"].ToString()) + "' ";
                }
                if (Data.Columns.Contains("ReplyMan") && !string.IsNullOrEmpty(dr["ReplyMan"].ToString()))
                {
                    whereClause += " and ReplyMan = '" + SqlText(dr["ReplyMan"].ToString()) + "' ";
                }
                if (Data.Columns.Contains("hiInfoSource") && !string.IsNullOrEmpty(dr["hiInfoSource"].ToString()))
                {
                    whereClause += " and IncidentMode = '" + SqlText(dr["hiInfoSource"].ToString()) + "' ";
                }
                if (Data.Columns.Contains("RegionalPlace") && !string.IsNullOrEmpty(dr["RegionalPlace"].ToString()))
                {
                    whereClause += " and RegionalPlace = '" + SqlText(dr["RegionalPlace"].ToString()) + "' ";
                }
                string RegionSNum = "";
                if (dr.Table.Columns.Contains("RegionSNum"))
                {
                    RegionSNum = dr["RegionSNum"].ToString();
                }

                if (RegionSNum != "")
                {
                    whereClause += " and RegionSNum='" + SqlText(RegionSNum) + "'";
                }

                string BuildSNum = "";
                if (dr.Table.Columns.Contains("BuildSNum"))
                {
                    BuildSNum = dr["BuildSNum"].ToString();
                }

                if (BuildSNum != "" && BuildSNum != "全部")
                {
                    whereClause += " and BuildSNum='" + SqlText(BuildSNum) + "'";
                }

                if (Data.Columns.Contains("RoomID") && !string.IsNullOrEmpty(dr["RoomID"].ToString()))
                {
                    whereClause += " and RoomID = '" + SqlText(dr["RoomID"].ToString()) + "' ";
                }
                if (Data.Columns.Contains("CustID") && !string.IsNullOrEmpty(dr["CustID"].ToString()))
                {
                    whereClause += " and CustID = '" + SqlText(dr["CustID"].ToString()) + "' ";
                }
                if (Data.Columns.Contains("Phone") && !string.IsNullOrEmpty(dr["Phone"].ToString()))
                {
                    whereClause += " and Phone = '" + SqlText(dr["Phone"].ToString()) + "' ";
                }
                if (Data.Columns.Contains("IsBeoverdue") && !string.IsNullOrEmpty(dr["IsBeoverdue"].ToString()))
                {
                    whereClause += " and IsBeoverdue = " + SqlNumber(dr["IsBeoverdue"].ToString()) + " ";
                }
                if (Data.Columns.Contains("OverdueReason") && !string.IsNullOrEmpty(dr["OverdueReason"].ToString()))
                {
                    whereClause += " and OverdueReason = '" + SqlText(dr["OverdueReason"].ToString()) + "' ";
                }
                // The operator is admitted only through IsSqlComparison, and only when
                // IsBeoverdueHour is non-empty.
                if (Data.Columns.Contains("Operat") && !string.IsNullOrEmpty(dr["Operat"].ToString()) && IsSqlComparison(dr["Operat"].ToString()))
                {
                    if (Data.Columns.Contains("IsBeoverdueHour") && !string.IsNullOrEmpty(dr["IsBeoverdueHour"].ToString()))
                    {
                        whereClause += " and IsBeoverdueHour " + dr["Operat"].ToString().Trim() + " " + SqlNumber(dr["IsBeoverdueHour"].ToString()) + " ";
                    }
                }
                // The date ranges are half-open, as in IncidentReplySearch: inclusive lower bound,
                // exclusive upper bound.
                if (Data.Columns.Contains("IncidentDate1") && !string.IsNullOrWhiteSpace(dr["IncidentDate1"].ToString()))
                {
                    whereClause += " and IncidentDate >= '" + SqlText(dr["IncidentDate1"].ToString()) + "'";
                }
                if (Data.Columns.Contains("IncidentDate2") && !string.IsNullOrWhiteSpace(dr["IncidentDate2"].ToString()))
                {
                    whereClause += " and IncidentDate < '" + SqlText(dr["IncidentDate2"].ToString()) + "'";
                }
                if (Data.Columns.Contains("ReserveDate1") && !string.IsNullOrWhiteSpace(dr["ReserveDate1"].ToString()))
                {
                    whereClause += " and ReserveDate >= '" + SqlText(dr["ReserveDate1"].ToString()) + "'";
                }
                if (Data.Columns.Contains("ReserveDate2") && !string.IsNullOrWhiteSpace(dr["ReserveDate2"].ToString()))
                {
                    whereClause += " and ReserveDate < '" + SqlText(dr["ReserveDate2"].ToString()) + "'";
                }
                if (Data.Columns.Contains("DispDate1") && !string.IsNullOrWhiteSpace(dr["DispDate1"].ToString()))
                {
                    whereClause += " and DispDate >= '" + SqlText(dr["DispDate1"].ToString()) + "'";
                }
                if (Data.Columns.Contains("DispDate2") && !string.IsNullOrWhiteSpace(dr["DispDate2"].ToString()))
                {
                    whereClause += " and DispDate < '" + SqlText(dr["DispDate2"].ToString()) + "'";
                }
                if (Data.Columns.Contains("ReceivingDate1") && !string.IsNullOrWhiteSpace(dr["ReceivingDate1"].ToString()))
                {
                    whereClause += " and ReceivingDate >= '" + SqlText(dr["ReceivingDate1"].ToString()) + "'";
                }
                if (Data.Columns.Contains("ReceivingDate2") && !string.IsNullOrWhiteSpace(dr["ReceivingDate2"].ToString()))
                {
                    whereClause += " and ReceivingDate < '" + SqlText(dr["ReceivingDate2"].ToString()) + "'";
                }
                if (Data.Columns.Contains("ArriveData1") && !string.IsNullOrWhiteSpace(dr["ArriveData1"].ToString()))
                {
                    whereClause += " and ArriveData >= '" + SqlText(dr["ArriveData1"].ToString()) + "'";
                }
                if (Data.Columns.Contains("ArriveData2") && !string.IsNullOrWhiteSpace(dr["ArriveData2"].ToString()))
                {
                    whereClause += " and ArriveData < '" + SqlText(dr["ArriveData2"].ToString()) + "'";
                }
                if (Data.Columns.Contains("MainEndDate1") && !string.IsNullOrWhiteSpace(dr["MainEndDate1"].ToString()))
                {
                    whereClause += " and MainEndDate >= '" + SqlText(dr["MainEndDate1"].ToString()) + "'";
                }
                if (Data.Columns.Contains("MainEndDate2") && !string.IsNullOrWhiteSpace(dr["MainEndDate2"].ToString()))
                {
                    whereClause += " and MainEndDate < '" + SqlText(dr["MainEndDate2"].ToString()) + "'";
                }
                if (Data.Columns.Contains("CloseTime1") && !string.IsNullOrWhiteSpace(dr["CloseTime1"].ToString()))
                {
                    whereClause += " and CloseTime >= '" + SqlText(dr["CloseTime1"].ToString()) + "'";
                }
                if (Data.Columns.Contains("CloseTime2") && !string.IsNullOrWhiteSpace(dr["CloseTime2"].ToString()))
                {
                    whereClause += " and CloseTime <  '" + SqlText(dr["CloseTime2"].ToString()) + "'";
                }
                if (Data.Columns.Contains("ReplyDate1") && !string.IsNullOrWhiteSpace(dr["ReplyDate1"].ToString()))
                {
                    whereClause += " and ReplyDate >= '" + SqlText(dr["ReplyDate1"].ToString()) + "'";
                }
                if (Data.Columns.Contains("ReplyDate2") && !string.IsNullOrWhiteSpace(dr["ReplyDate2"].ToString()))
                {
                    whereClause += " and ReplyDate < '" + SqlText(dr["ReplyDate2"].ToString()) + "'";
                }

                if (Data.Columns.Contains("AdmiMan") && !string.IsNullOrEmpty(dr["AdmiMan"].ToString()))
                {
                    whereClause += " and AdmiMan = '" + SqlText(dr["AdmiMan"].ToString()) + "' ";
                }
                if (Data.Columns.Contains("DispMan") && !string.IsNullOrEmpty(dr["DispMan"].ToString()))
                {
                    whereClause += " and DispMan = '" + SqlText(dr["DispMan"].ToString()) + "' ";
                }
                if (Data.Columns.Contains("DealMan") && !string.IsNullOrEmpty(dr["DealMan"].ToString()))
                {
                    whereClause += " and DealMan = '" + SqlText(dr["DealMan"].ToString()) + "' ";
                }
                if (Data.Columns.Contains("CloseMan") && !string.IsNullOrEmpty(dr["CloseMan"].ToString()))
                {
                    whereClause += " and CloseMan = '" + SqlText(dr["CloseMan"].ToString()) + "' ";
                }
                // 新增查询字段,满意的 的取值情况
                if (Data.Columns.Contains("CMRIsConsistent") && !string.IsNullOrEmpty(dr["CMRIsConsistent"].ToString()))
                {
                    // The CMRIsConsistent codes map to conditions with NULL read as 0. "1" and "2"
                    // test that value, "12" accepts either, and "3" selects 0 or NULL. Any other
                    // code leaves setsql empty, so appending it changes nothing.
                    string setsql = string.Empty;
                    switch (dr["CMRIsConsistent"].ToString())
                    {
                        case "1":
                            setsql = " and isnull(CMRIsConsistent,0) = 1 ";
                            break;
                        case "2":
                            setsql = " and isnull(CMRIsConsistent,0) = 2 ";
                            break;
                        case "12":
                            setsql = " and isnull(CMRIsConsistent,0) in (1,2) ";
                            break;
                        case "3":
                            setsql = " and isnull(CMRIsConsistent,0) = 0";
                            break;
                    }

                    whereClause += setsql;
                }

            }

            // SearchType "1" is also the value when the column is missing, but then no reply-state
            // condition was added, so this branch returns all reply states.
            string viewName = string.Empty;
            if (SearchType.Equals("1"))
            {
                // A complete SELECT is built over the filter view, adding a constant Temporary
                // column of 'No'. "WHERE 1=1" lets whereClause, which begins with "and", follow
                // directly. The under-audit exclusion sits in the outer query, so it is not
                // appended to whereClause in this branch.
                viewName = string.Format(@" SELECT * FROM (
                    SELECT *,'No' as Temporary FROM View_HSPR_TorroTix_Search_Filter AS A
                    WHERE 1=1  {0}
                    ) AS ReplySearchShow  where 1=1 and IncidentID not in (select IncidentID from Tb_HSPR_IncidentUnnormalClose where AuditState = '审核中') ", whereClause);
                int pageCount = 0;
                int recordCount = 0;
                // GetDefinitionList receives the full SQL in place of a view name and where
                // string. The order field, sort flag and key field match the other branch.
                DataSet ds1 = BaseGetData.GetDefinitionList(Bp.LoginSQLConnStr, out pageCount, out recordCount, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), orderField, iSort, viewName, keyfield);
                return JSONHelper.ToEasyUiGrid(ds1);
            }
            else
            {
                // Every other SearchType, including values outside 1 to 5, appends the exclusion
                // to whereClause and queries viewname through GetList, exactly as
                // IncidentReplySearch does.
                whereClause += string.Format(" and IncidentID not in (select IncidentID from Tb_HSPR_IncidentUnnormalClose where AuditState = '审核中')  ");
                int pageCount = 0;
                int recordCount = 0;

                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, whereClause.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), orderField, iSort, viewname, keyfield);
                return JSONHelper.ToEasyUiGrid(ds);
            }
        }

        /// <summary>
        /// Lists the reminder entries of one incident from Tb_HSPR_IncidentRemindersInfo, paged,
        /// ordered by RemindersDate and keyed on InfoID. It passes sort flag 0, where the reply
        /// searches pass 1.
        /// </summary>
        private string IncidentReminders(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            int pageCount;
            int recordCount;
            // Unlike the reply searches, page and rows fall back to 1 and 20 when their columns
            // are missing or empty. Non-numeric text still makes Convert.ToInt32 throw.
            int page = 1;
            int rows = 20;
            if (dr.Table.Columns.Contains("page") && !string.IsNullOrEmpty(dr["page"].ToString())) { page = Convert.ToInt32(dr["page"].ToString()); }
            if (dr.Table.Columns.Contains("rows") && !string.IsNullOrEmpty(dr["rows"].ToString())) { rows = Convert.ToInt32(dr["rows"].ToString()); }

            string IncidentID = "";
            if (dr.Table.Columns.Contains("IncidentID"))
            {
                IncidentID = dr["IncidentID"].ToString();
            }

            // A missing or non-numeric IncidentID becomes 0 through SqlNumber, giving "IncidentID
            // = 0". IsDelete is compared with 0 directly, so rows whose IsDelete is NULL do not
            // match, unlike the isnull test in the reply searches.
            string whereClause = "  and IncidentID = " + SqlNumber(IncidentID) + " and IsDelete = 0 ";

            // Only the DataSet is used; the page and record counts written to the out variables
            // are not read.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, whereClause.ToString(), page, rows, "RemindersDate", 0, "Tb_HSPR_IncidentRemindersInfo", "InfoID");
            //返回结果集
            return JSONHelper.ToEasyUiGrid(ds);
        }
        #endregion

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, for example
        /// it's becomes it''s. A null value gives an empty string. The callers add the surrounding
        /// quotes.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Trims the text, then parses it with the invariant culture and NumberStyles.Number, which
        /// allows a sign, a decimal point and thousands separators. The decimal is printed back
        /// invariantly, so " 1,250.5 " becomes "1250.5". Null, empty or unparsable text returns
        /// "0", so callers get a comparison against zero rather than a skipped filter.
        /// </summary>
        private static string SqlNumber(string value)
        {
            decimal number;
            if (decimal.TryParse((value ?? "").Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            return "0";
        }

        /// <summary>
        /// Accepts only the six comparison operators listed, after trimming. Anything else,
        /// including null and empty, returns false. The caller concatenates the trimmed text, so
        /// the form that was checked is the form that gets inserted.
        /// </summary>
        private static bool IsSqlComparison(string value)
        {
            switch ((value ?? "").Trim())
            {
                case "=":
                case ">":
                case "<":
                case ">=":
                case "<=":
                case "<>":
                    return true;
                default:
                    return false;
            }
        }
    }
}
