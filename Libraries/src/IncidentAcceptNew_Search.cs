/*
 * Builds paged incident searches from a one-row DataTable of filter values. Operate dispatches on
 * the operation name to a private method, which turns each present, non-empty column into an SQL
 * fragment starting with " and". Free text is quote-escaped by SqlValue, comma lists are requoted
 * by SqlInList, and the overdue-hour operator must appear in SqlOperators before it is spliced in.
 * IncidentCRMSearch and IncidentPoolSearch read only Data.Rows[0] and pass the finished filter
 * plus the page and rows values to a paging helper. An unknown operation name returns an empty
 * string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Data.SqlClient;
using Model;
using Newtonsoft.Json;
using System.Data.SqlTypes;

namespace Libraries
{
    #region "查询报事单"
    /// <summary>
    /// 查询报事单
    /// </summary>
    public partial class IncidentAcceptNew_Search : PubInfo
    {
        /// <summary>
        /// 允许的比较运算符
        /// </summary>
        private static readonly string[] SqlOperators = { "=", ">", "<", ">=", "<=", "<>", "!=" };

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlValue(string value)
        {
            // Doubles every single quote so the value stays inside one SQL string literal; for
            // example a'b becomes a''b. Null becomes an empty string so callers can concatenate
            // without checks. The caller still supplies the surrounding quotes.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 将逗号分隔的值转换为SQL IN列表
        /// </summary>
        private static string SqlInList(string value)
        {
            StringBuilder sb = new StringBuilder();
            // A null input is treated as empty, which yields one blank part and so ends in the ''
            // fallback below.
            foreach (string part in (value ?? "").Split(','))
            {
                // Trims whitespace, then strips leading and trailing single or double quotes, so
                // both " 'x' " and "x" wrapped in double quotes become x before being requoted.
                string item = part.Trim().Trim('\'', '"');
                // Blank entries, such as those from "a,,b" or a trailing comma, are dropped
                // instead of producing empty literals.
                if (item == "")
                    continue;
                if (sb.Length > 0)
                    sb.Append(",");
                // Each kept item is escaped and wrapped in single quotes, so the input "a, b"
                // yields 'a','b'.
                sb.Append("'").Append(SqlValue(item)).Append("'");
            }
            // When no item survives, returns '' so the caller's IN (...) clause stays
            // syntactically valid and matches only empty values.
            return sb.Length > 0 ? sb.ToString() : "''";
        }

        /// <summary>
        /// Dispatches OpType to the matching search method and returns its string result.
        /// Data.Rows[0] is read before the switch, so an empty table throws
        /// IndexOutOfRangeException whatever the OpType.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string strOp = "";
            EasyUiTree tree = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            var sbSql = new StringBuilder();
            // Case labels are matched exactly and case-sensitively, so callers must send names
            // such as IncidentCancelColsed with exactly this spelling.
            switch (OpType)
            {
                case "IncidentPoolSearch":
                    strOp = IncidentPoolSearch(Data);
                    break;
                case "IncidentVerbalSearch":
                    strOp = IncidentVerbalSearch(Data);
                    break;
                case "IncidentSupplementarySearch":
                    strOp = IncidentSupplementarySearch(Data);
                    break;
                case "IncidentVerbalPushSearch":
                    strOp = IncidentVerbalPushSearch(Data);
                    break;
                case "IncidentWrittenSearch":
                    strOp = IncidentWrittenSearch(Data);
                    break;
                case "IncidentCloseSearch":
                    strOp = IncidentCloseSearch(Data);
                    break;
                case "IncidentReplySearch":
                    strOp = IncidentReplySearch(Data);
                    break;
                case "IncidentReplySearchNew":
                    strOp = IncidentReplySearchNew(Data);
                    break;
                case "IncidentSearch":
                    strOp = IncidentSearch(Data);
                    break;
                case "IncidentReminders":
                    strOp = IncidentReminders(Data);
                    break;
                case "SelectForwardList":
                    strOp = SelectForwardList(Data);
                    break;
                case "SelectTransmitList":
                    strOp = SelectTransmitList(Data);
                    break;
                case "IncidentFees":
                    strOp = IncidentFees(Data);
                    break;
                case "IncidentFees_TJ":
                    strOp = IncidentFees_TJ(Data);
                    break;
                case "SelectCloseBackList":
                    strOp = SelectCloseBackList(Data);
                    break;
                case "SelectReplyList":
                    strOp = SelectReplyList(Data);
                    break;
                case "SelectReplyBackList":
                    strOp = SelectReplyBackList(Data);
                    break;
                case "SelectKPIList":
                    strOp = SelectKPIList(Data);
                    break;
                case "IncidentReminderList":
                    strOp = IncidentReminderList(Data);
                    break;
                case "IncidentCancelColsed":
                    strOp = IncidentCancelColsed(Data);
                    break;
                case "IncidentCancelFinish":
                    strOp = IncidentCancelFinish(Data);
                    break;
                case "IncidentPrintBlankList":
                    strOp = IncidentPrintBlankList(Data);
                    break;
                case "JudeAssignedPost":
                    strOp = JudeAssignedPost(Data);
                    break;
                case "IncidentTransmitSearch":
                    strOp = IncidentTransmitSearch(Data);
                    break;
                case "SelectForwardListNew":
                    strOp = SelectForwardListNew(Data);
                    break;
                case "GetDynamicsColumn":
                    strOp = GetDynamicsColumn(Data);
                    break;
                case "IncidentReminderListNew":
                    strOp = IncidentReminderListNew(Data);
                    break;
                case "IncidentTransmitSearchNew":
                    strOp = IncidentTransmitSearchNew(Data);
                    break;
                case "IncidentCancelFinishNew":
                    strOp = IncidentCancelFinishNew(Data);
                    break;
                case "IncidentCancelColsedNew":
                    strOp = IncidentCancelColsedNew(Data);
                    break;
                case "IncidentCRMSearch":
                    strOp = IncidentCRMSearch(Data);
                    break;
                case "GetAssistUser":
                    strOp = GetAssistUser(Data); 
                    break;
            }
            // Stays the empty string when no case label matched.
            return strOp;
        }

        /// <summary>
        /// 查询协助人，查询连接第三方
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetAssistUser(DataTable Data)
        {
            string returnJson = "";
            DataRow dr = Data.Rows[0];
            StringBuilder sbSql = new StringBuilder();
            // When LoginCommID is "0", no projectCode restriction is added. Otherwise projectCode
            // must appear among the external_project_mapping codes whose cust_code equals the
            // login community ID.
            if (Bp.LoginCommID != "0")
            {
                sbSql.Append(string.Format("  AND projectCode in (select code from external_project_mapping where cust_code = '{0}') ", Bp.LoginCommID));
            }
            // The query runs on the login connection string, and the first table of the returned
            // DataSet is taken.
            DataTable dtAssist = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sbSql.ToString()).Tables[0];
          
            
            return returnJson;
        }
        /// <summary>
        /// Builds the filter for view_HSPR_IncidentNewCRM_Search_Filter. When IsMore converts to 0
        /// or is absent, a short set of unsuffixed keys is read. Otherwise a detailed set is read:
        /// shared keys carry a 1 suffix (RoleNames1, BigCorpTypeID1, IncidentSource1, IsTousu1,
        /// DrFees1), and many other columns are added. The IsClose and date-range filters after the
        /// branch apply in both modes.
        /// </summary>
        private string IncidentCRMSearch(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder sbSql = new StringBuilder();
            // Same project restriction as in GetAssistUser, keyed on the login community.
            if (Bp.LoginCommID != "0")
            {
                sbSql.Append(string.Format("  AND projectCode in (select code from external_project_mapping where cust_code = '{0}') ", Bp.LoginCommID));
            }
            string IncidentSource = "";
            string isComplaintYc = "";
            string customerPaymentYc = "";
            string mainBiggestTypeYc = "";
            int isMoreSearch = 0;
            // isMoreSearch stays 0 when the IsMore column is absent, which selects the short
            // filter set.
            if (dr.Table.Columns.Contains("IsMore"))
                isMoreSearch = AppGlobal.StrToInt(dr["IsMore"].ToString());
            if (isMoreSearch == 0)
            {
                if(dr.Table.Columns.Contains("IsTousu"))
                    isComplaintYc = dr["IsTousu"].ToString();
                if(isComplaintYc!="")
                    sbSql.Append(" and isnull(IsTousu,0) ='" + SqlValue(isComplaintYc) + "'");
                if(dr.Table.Columns.Contains("DrFees"))
                    customerPaymentYc = dr["DrFees"].ToString();
                // DrFees "0" keeps rows with no amount due, counting NULL as 0. DrFees "1" keeps
                // rows with a positive DueAmount. Any other non-empty value adds no condition.
                if(customerPaymentYc!="")
                {
                    if(customerPaymentYc=="0")
                    {
                        sbSql.Append(" and isnull(DueAmount,0) = 0 ");
                    }
                    else if(customerPaymentYc=="1")
                    {
                        sbSql.Append(" and isnull(DueAmount,0) > 0 ");
                    }
                }
                if(dr.Table.Columns.Contains("RoleNames"))
                {
                    if (!string.IsNullOrEmpty(dr["RoleNames"].ToString()))
                    {
                        // Substring match: a RoleNames value abc keeps rows whose UserName
                        // contains abc anywhere.
                        sbSql.Append(" and UserName like '%" + SqlValue(dr["RoleNames"]?.ToString()) + "%'");
                    }
                }
                if(dr.Table.Columns.Contains("IncidentSource"))
                    IncidentSource = dr["IncidentSource"].ToString();
                // IncidentSource filters by exact match only when non-empty.
                if(IncidentSource!="")
                    sbSql.Append(" and IncidentSource = '" + SqlValue(IncidentSource) + "' ");
                if (Data.Columns.Contains("BigCorpTypeID"))
                {
                    mainBiggestTypeYc = dr["BigCorpTypeID"].ToString();
                }
                if (mainBiggestTypeYc != "")
                {
                    // Substring(1, Length - 2) drops the first and last character before SqlInList
                    // splits the rest, so [1,2] becomes 1,2 and then '1','2'. A two-character
                    // value leaves an empty list and so IN (''). A one-character value makes
                    // Substring throw ArgumentOutOfRangeException.
                    sbSql.Append(" and BigCorpTypeID in (" + SqlInList(mainBiggestTypeYc.Substring(1, mainBiggestTypeYc.Length - 2)) + ") ");
                }
                
            }
            else
            {
                // Detailed mode reads the same filters as the short mode from the 1-suffixed
                // columns, then adds filters that only this mode offers.
                if (Data.Columns.Contains("RoleNames1"))
                {
                    if (!string.IsNullOrEmpty(dr["RoleNames1"].ToString()))
                    {
                        sbSql.Append(" and UserName like '%" + SqlValue(dr["RoleNames1"]?.ToString()) + "%'");
                    }
                }
                if (Data.Columns.Contains("BigCorpTypeID1"))
                {
                    mainBiggestTypeYc = dr["BigCorpTypeID1"].ToString();
                }
                if (mainBiggestTypeYc != "")
                {
                    // Same first-and-last-character stripping as in the short mode.
                    sbSql.Append(" and BigCorpTypeID in (" + SqlInList(mainBiggestTypeYc.Substring(1, mainBiggestTypeYc.Length - 2)) + ") ");
                }
                if (dr.Table.Columns.Contains("IncidentSource1"))
                    IncidentSource = dr["IncidentSource1"].ToString();
                if (IncidentSource != "")
                    sbSql.Append(" and IncidentSource = '" + SqlValue(IncidentSource) + "' ");

                string Duty = "";
                if (dr.Table.Columns.Contains("Duty"))
                    Duty = dr["Duty"].ToString();
                if (Duty != "")
                {
                    // Duty is filtered by exact match.
                    sbSql.Append(" and Duty ='" + SqlValue(Duty) + "'");
                }

                if (dr.Table.Columns.Contains("IsTousu1"))
                    isComplaintYc = dr["IsTousu1"].ToString();
                if (isComplaintYc != "")
                    sbSql.Append(" and isnull(IsTousu,0) ='" + SqlValue(isComplaintYc) + "'");
                if (dr.Table.Columns.Contains("DrFees1"))
                    customerPaymentYc = dr["DrFees1"].ToString();
                if (customerPaymentYc != "")
                {
                    if (customerPaymentYc == "0")
                    {
                        sbSql.Append(" and isnull(DueAmount,0) = 0 ");
                    }
                    else if (customerPaymentYc == "1")
                    {
                        sbSql.Append(" and isnull(DueAmount,0) > 0 ");
                    }
                }
                string IncidentNum = "";//报事编号
                string CoordinateNum = "";//协调单号
                string IsCloseGoBackTime = "";//是否存在回访确认返回时间
                if (dr.Table.Columns.Contains("IncidentNum"))
                {
                    IncidentNum = dr["IncidentNum"].ToString();
                }
                if (IncidentNum != "")
                {
                    // IncidentNum and CoordinateNum below are exact matches on the whole
                    // identifier, not prefix searches.
                    sbSql.Append(" and IncidentNum='" + SqlValue(IncidentNum) + "'");//单据编号
                }

                if (dr.Table.Columns.Contains("CoordinateNum"))
                {
                    CoordinateNum = dr["CoordinateNum"].ToString();
                }
                if (CoordinateNum != "")
                {
                    sbSql.Append(" and CoordinateNum='" + SqlValue(CoordinateNum) + "'");//协调单号
                }

                if (dr.Table.Columns.Contains("CloseGoBackTime"))
                {
                    IsCloseGoBackTime = dr["CloseGoBackTime"].ToString();
                }
                if (!string.IsNullOrEmpty(IsCloseGoBackTime))
                {
                    // CloseGoBackTime "0" keeps rows where that column is NULL or 0. Any other
                    // non-empty value keeps the remaining rows.
                    if (IsCloseGoBackTime == "0")
                    {
                        sbSql.Append(" and isnull(CloseGoBackTime,0)=0 ");
                    }
                    else
                    {
                        sbSql.Append(" and isnull(CloseGoBackTime,0)!=0 ");
                    }
                }
                string hiInfoSource = "";//报事方式
                if (dr.Table.Columns.Contains("hiInfoSource"))
                {
                    hiInfoSource = dr["hiInfoSource"].ToString();
                }
                if (hiInfoSource != "")
                {
                    // The hiInfoSource input filters the IncidentMode column, not a column of its
                    // own name.
                    sbSql.Append(" and IncidentMode='" + SqlValue(hiInfoSource) + "'");//报事方式
                }
                string RegionSNum = "";//区域
                if (dr.Table.Columns.Contains("RegionSNum"))
                {
                    RegionSNum = dr["RegionSNum"].ToString();
                }
                if (RegionSNum != "")
                {
                    sbSql.Append(" and RegionSNum='" + SqlValue(RegionSNum) + "'");//区域
                }

                string BuildSNum = "";//楼盘
                if (dr.Table.Columns.Contains("BuildSNum"))
                {
                    BuildSNum = dr["BuildSNum"].ToString();
                }
                // The value 全部 is treated like an empty value, so choosing it adds no building
                // filter.
                if (BuildSNum != "" && BuildSNum != "全部")
                {
                    sbSql.Append(" and BuildSNum='" + SqlValue(BuildSNum) + "'");//楼盘
                }
                if (dr.Table.Columns.Contains("RoomID"))
                {
                    if (!string.IsNullOrEmpty(dr["RoomID"].ToString()))
                    {
                        // RoomID, CustID and Phone each add an exact string match only when their
                        // column exists and is non-empty.
                        sbSql.Append(" and RoomID = '" + SqlValue(dr["RoomID"].ToString()) + "' ");
                    }
                }
                if (dr.Table.Columns.Contains("CustID"))
                {
                    if (!string.IsNullOrEmpty(dr["CustID"].ToString()))
                    {
                        sbSql.Append(" and CustID = '" + SqlValue(dr["CustID"].ToString()) + "' ");
                    }
                }
                if (dr.Table.Columns.Contains("Phone"))
                {
                    if (!string.IsNullOrEmpty(dr["Phone"].ToString()))
                    {
                        sbSql.Append(" and Phone = '" + SqlValue(dr["Phone"].ToString()) + "' ");
                    }
                }
                string IncidentPlace = "";//报事位置
                if (dr.Table.Columns.Contains("IncidentPlace"))
                {
                    IncidentPlace = dr["IncidentPlace"].ToString();
                }
                // An IncidentPlace equal to the literal 报事位置 is ignored, the same as an empty
                // value.
                if (IncidentPlace != "" && IncidentPlace != "报事位置")
                {
                    sbSql.Append(" and IncidentPlace = '" + SqlValue(IncidentPlace) + "' ");
                }
                if (dr.Table.Columns.Contains("RegionalPlace"))
                {
                    if (!string.IsNullOrEmpty(dr["RegionalPlace"].ToString()))
                    {
                        sbSql.Append(" and RegionalPlace = '" + SqlValue(dr["RegionalPlace"].ToString()) + "' ");
                    }
                }
                string EqId = "";//设备编号
                if (dr.Table.Columns.Contains("EqId"))
                    EqId = dr["EqId"].ToString();
                if (EqId != "")
                {
                    // EqId "0" keeps incidents with no linked equipment, whether NULL or empty.
                    // Any other non-empty value uses EqId<>'', which also excludes NULL because a
                    // comparison with NULL is never true.
                    if (EqId == "0")
                        sbSql.Append(" and ISNULL(EqId,'')='' ");
                    else
                        sbSql.Append(" and EqId<>''");
                }
                string MacRoName = "";//机电设备类别
                if (Data.Columns.Contains("MacRoName"))
                {
                    MacRoName = dr["MacRoName"].ToString();
                }
                if (MacRoName != "")
                {
                    // MacRoName is filtered by exact match.
                    sbSql.Append("  and MacRoName='" + SqlValue(MacRoName) + "'");
                }
                //超时
                if (dr.Table.Columns.Contains("IsBeoverdue"))
                {
                    if (!string.IsNullOrEmpty(dr["IsBeoverdue"].ToString()))
                    {
                        // IsBeoverdue is compared as a quoted string.
                        sbSql.Append(" and IsBeoverdue = '" + SqlValue(dr["IsBeoverdue"].ToString()) + "' ");
                    }
                }
                if (dr.Table.Columns.Contains("OverdueReason"))
                {
                    //超期原因
                    if (!string.IsNullOrEmpty(dr["OverdueReason"].ToString()))
                    {
                        sbSql.Append(" and OverdueReason = '" + SqlValue(dr["OverdueReason"].ToString()) + "' ");
                    }
                }
                if (dr.Table.Columns.Contains("Operat"))
                {
                    //超时
                    if (!string.IsNullOrEmpty(dr["Operat"].ToString()))
                    {
                        if (dr.Table.Columns.Contains("IsBeoverdueHour"))
                        {
                            //超时
                            if (!string.IsNullOrEmpty(dr["IsBeoverdueHour"].ToString()))
                            {
                                decimal overdueHour;
                                // The comparison is added only when the hour text is not "0", the
                                // trimmed operator is in SqlOperators, and the hour parses as a
                                // decimal. For example, Operat ">=" with IsBeoverdueHour "24"
                                // appends " and IsBeoverdueHour >= 24 ". If any check fails, the
                                // filter is skipped without error.
                                if (dr["IsBeoverdueHour"].ToString() != "0"
                                    && Array.IndexOf(SqlOperators, dr["Operat"].ToString().Trim()) >= 0
                                    && decimal.TryParse(dr["IsBeoverdueHour"].ToString(), out overdueHour))
                                {
                                    // Operator and number are inserted without quotes, so the
                                    // column is compared numerically.
                                    sbSql.Append(" and IsBeoverdueHour " + dr["Operat"].ToString() + " " + dr["IsBeoverdueHour"].ToString() + " ");
                                }
                            }
                        }
                    }
                }
                if (dr.Table.Columns.Contains("CloseType"))
                {
                    //关闭类型 
                    if (!string.IsNullOrEmpty(dr["CloseType"].ToString()))
                    {
                        // isnull maps a NULL CloseType to 0 before comparing with the quoted
                        // value.
                        sbSql.Append(" and isnull(CloseType,0) = '" + SqlValue(dr["CloseType"].ToString()) + "' ");
                    }
                }

                if (dr.Table.Columns.Contains("AdmiMan"))
                {
                    //工单接收人
                    if (!string.IsNullOrEmpty(dr["AdmiMan"].ToString()))
                    {
                        // AdmiMan is an exact match here, unlike the LIKE match used for the same
                        // column in IncidentPoolSearch.
                        sbSql.Append(" and AdmiMan= '" + SqlValue(dr["AdmiMan"].ToString()) + "' ");
                        //派工人
                    }
                }
                if (dr.Table.Columns.Contains("DispMan"))
                {
                    if (!string.IsNullOrEmpty(dr["DispMan"].ToString()))
                    {
                        sbSql.Append(" and DispMan= '" + SqlValue(dr["DispMan"].ToString()) + "' ");
                        //处理人
                    }
                }
                if (dr.Table.Columns.Contains("DealMan"))
                {
                    if (!string.IsNullOrEmpty(dr["DealMan"].ToString()))
                    {
                        sbSql.Append(" and DealMan= '" + SqlValue(dr["DealMan"].ToString()) + "' ");
                        //回访 关闭人
                    }
                }
                if (dr.Table.Columns.Contains("CloseMan"))
                {
                    if (!string.IsNullOrEmpty(dr["CloseMan"].ToString()))
                    {
                        // DispMan, DealMan and CloseMan are likewise exact matches, each added
                        // only when non-empty.
                        sbSql.Append(" and CloseMan= '" + SqlValue(dr["CloseMan"].ToString()) + "' ");
                    }
                }
            }
            //是否关闭
            string IsClose = "";
            // Applies in both modes. Only text that parses as an integer adds the filter, and it
            // also requires ReplyDate to be NULL. For example, "1" appends " and ReplyDate IS NULL
            // and ISNULL(IsClose,0) = 1 ". Non-numeric text adds nothing.
            if (dr.Table.Columns.Contains("IsClose"))
                IsClose = dr["IsClose"].ToString();
            int isCloseValue;
            if (IsClose != "" && int.TryParse(IsClose, out isCloseValue))
                sbSql.Append(" and ReplyDate IS  NULL and ISNULL(IsClose,0) = " + IsClose + " ");
            //报事时间
            string IncidentDate1 = "";
            // Each range below works the same way: the column ending in 1 sets an inclusive lower
            // bound and the column ending in 2 an inclusive upper bound. Either bound may be given
            // alone, and both are passed as quoted strings.
            if (dr.Table.Columns.Contains("IncidentDate1"))
                IncidentDate1 = dr["IncidentDate1"].ToString();
            string IncidentDate2 = "";
            if (dr.Table.Columns.Contains("IncidentDate2"))
                IncidentDate2 = dr["IncidentDate2"].ToString();
            if (IncidentDate1 != "")
                sbSql.Append(" and IncidentDate >='" + SqlValue(IncidentDate1) + " '");
            if (IncidentDate2 != "")
                sbSql.Append(" and IncidentDate <='" + SqlValue(IncidentDate2) + "'");
            //预约时间
            string ReserveDate1 = "";
            if (Data.Columns.Contains("ReserveDate1"))
            {
                ReserveDate1 = dr["ReserveDate1"].ToString();
            }
            string ReserveDate2 = "";
            if (Data.Columns.Contains("ReserveDate2"))
            {
                ReserveDate2 = dr["ReserveDate2"].ToString();
            }
            if (!string.IsNullOrEmpty(ReserveDate1))
            {
                sbSql.Append(" and ReserveDate >='" + SqlValue(ReserveDate1) + " '");
            }
            if (!string.IsNullOrEmpty(ReserveDate2))
            {
                sbSql.Append(" and ReserveDate <='" + SqlValue(ReserveDate2) + "'");
            }
            //接收时间
            string ReceivingDate1 = "";
            if (dr.Table.Columns.Contains("ReceivingDate1"))
                ReceivingDate1 = dr["ReceivingDate1"].ToString();
            string ReceivingDate2 = "";
            if (dr.Table.Columns.Contains("ReceivingDate2"))
                ReceivingDate2 = dr["ReceivingDate2"].ToString();
            if (ReceivingDate1 != "")
                sbSql.Append(" and ReceivingDate >='" + SqlValue(ReceivingDate1) + " '");
            if (ReceivingDate2 != "")
                sbSql.Append(" and ReceivingDate <='" + SqlValue(ReceivingDate2) + "'");
            //到达时间
            string ArriveData1 = "";
            if (dr.Table.Columns.Contains("ArriveData1"))
                ArriveData1 = dr["ArriveData1"].ToString();
            string ArriveData2 = "";
            if (dr.Table.Columns.Contains("ArriveData2"))
                ArriveData2 = dr["ArriveData2"].ToString();
            if (ArriveData1 != "")
                sbSql.Append(" and ArriveData >= '" + SqlValue(ArriveData1) + "'");
            if (ArriveData2 != "")
                sbSql.Append(" and ArriveData <= '" + SqlValue(ArriveData2) + "'");
            //完工时间
            string CloseTime1 = "";
            if (dr.Table.Columns.Contains("CloseTime1"))
                CloseTime1 = dr["CloseTime1"].ToString();
            string CloseTime2 = "";
            if (dr.Table.Columns.Contains("CloseTime2"))
                CloseTime2 = dr["CloseTime2"].ToString();
            if (CloseTime1 != "")
                sbSql.Append(" and CloseTime >='" + SqlValue(CloseTime1) + " '");
            if (CloseTime2 != "")
                sbSql.Append(" and CloseTime <='" + SqlValue(CloseTime2) + "'");
            //回访时间
            string ReplyDate1 = "";
            if (dr.Table.Columns.Contains("ReplyDate1"))
                ReplyDate1 = dr["ReplyDate1"].ToString();
            string ReplyDate2 = "";
            if (dr.Table.Columns.Contains("ReplyDate2"))
                ReplyDate2 = dr["ReplyDate2"].ToString();
            if (ReplyDate1 != "")
                sbSql.Append(" and ReplyDate >='" + SqlValue(ReplyDate1) + " '");
            if (ReplyDate2 != "")
                sbSql.Append(" and ReplyDate <='" + SqlValue(ReplyDate2) + "'");

            string DispDate1 = "";
            if (dr.Table.Columns.Contains("DispDate1"))
                DispDate1 = dr["DispDate1"].ToString();
            string DispDate2 = "";
            if (dr.Table.Columns.Contains("DispDate2"))
                DispDate2 = dr["DispDate2"].ToString();
            if (DispDate1 != "")
                sbSql.Append(" and DispDate >='" + SqlValue(DispDate1) + " '");
            if (DispDate2 != "")
                sbSql.Append(" and DispDate <='" + SqlValue(DispDate2) + "'");
            //待办时间
            string MainEndDate1 = "";
            if (dr.Table.Columns.Contains("MainEndDate1"))
                MainEndDate1 = dr["MainEndDate1"].ToString();
            string MainEndDate2 = "";
            if (dr.Table.Columns.Contains("MainEndDate2"))
                MainEndDate2 = dr["MainEndDate2"].ToString();
            if (MainEndDate1 != "")
                sbSql.Append(" and MainEndDate >='" + SqlValue(MainEndDate1) + "'");
            // The MainEndDate upper bound uses <, so it is exclusive, unlike the other ranges in
            // this method.
            if (MainEndDate2 != "")
                sbSql.Append(" and MainEndDate <'" + SqlValue(MainEndDate2) + "'");
          
            // Runs the filter through BaseGetData.GetList on the login connection. It passes the
            // page and rows values, IncidentNum, 1, the view name and IncidentID. Both page and
            // rows must exist and hold integers, or the conversions throw.
            DataSet myds = BaseGetData.GetList(Bp.LoginSQLConnStr, out int pageCount, out int recordCount, sbSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IncidentNum", 1, "view_HSPR_IncidentNewCRM_Search_Filter", "IncidentID");
            // Converts the returned DataSet to EasyUI grid JSON.
            return JSONHelper.ToEasyUiGrid(myds);
        }
        ///  <summary>
        ///  客户诉求查询
        ///  </summary>
        private string IncidentPoolSearch(DataTable Data)
        {
            // Customer-request pool search whose result comes from GetPrimaryDBList. IsMore "0"
            // reads the short set of unsuffixed keys; any other value, including a missing column,
            // reads the detailed keys. IncidentSource, IncidentPlace, Duty, BigCorpTypeID and
            // IsTouSu are only collected inside the branches and appended once after them.
            DataRow dr = Data.Rows[0];
            StringBuilder sbSql = new StringBuilder();
            // Base conditions on every query: not deleted, in the login community, and DealState
            // NULL or 0. LoginCommID is inserted without quotes.
            sbSql.AppendFormat("  and IsDelete = 0     And CommID = {0} and  isnull(DealState,0) = 0 ", Bp.LoginCommID.ToString());

            // Every filter variable starts empty, so any column the request omits adds no
            // condition.
            string IncidentNum = "", CoordinateNum = "", IncidentSource = "", IncidentPlace = "", Duty = "", BigCorpTypeID = "", IsTouSu = "", Phone = "", MacRoName = "",
               ReserveEndDate = "", ReserveStartDate = "", isMore = "", dispute = "", incidentDateTo1 = "", incidentDateTo2 = "", SelClass = "";

            if (Data.Columns.Contains("IsMore"))
                isMore = dr["IsMore"].ToString();

            if (Data.Columns.Contains("DrDispType"))
                dispute = dr["DrDispType"].ToString();
            if (dispute != "")
            {
                // DrDispType "0" keeps rows whose DispType is NULL or 0. Any other non-empty value
                // keeps rows with a positive DispType.
                if (dispute == "0")
                {
                    sbSql.Append(" and isnull( DispType,0)=0");
                }
                else
                {
                    sbSql.Append(" and isnull( DispType,0)>0");
                }
            }

            if (Data.Columns.Contains("IncidentDate1") && !string.IsNullOrWhiteSpace(dr["IncidentDate1"].ToString()))
            {
                incidentDateTo1 = dr["IncidentDate1"].ToString();
            }
            if (Data.Columns.Contains("IncidentDate2") && !string.IsNullOrWhiteSpace(dr["IncidentDate2"].ToString()))
            {
                incidentDateTo2 = dr["IncidentDate2"].ToString();
            }
            // The IncidentDate range applies only when both ends are given, with whitespace
            // counted as missing. BETWEEN includes both ends, and one end alone adds nothing.
            if (incidentDateTo1 != "" && incidentDateTo2 != "")
            {
                sbSql.Append(" and IncidentDate between '" + SqlValue(incidentDateTo1) + @"' and '" + SqlValue(incidentDateTo2) + "'");
            }

            // 预计时间

            if (Data.Columns.Contains("ReserveEndDate"))
                ReserveEndDate = dr["ReserveEndDate"].ToString();
            if (Data.Columns.Contains("ReserveStartDate"))
                ReserveStartDate = dr["ReserveStartDate"].ToString();

            // The ReserveDate lower bound is inclusive and the upper bound is exclusive.
            if (ReserveStartDate != "")
            {
                sbSql.Append(" and ReserveDate >= '" + SqlValue(ReserveStartDate) + "'");
            }
            if (ReserveEndDate != "")
            {
                sbSql.Append(" and ReserveDate < '" + SqlValue(ReserveEndDate) + "'");
            }

            // isMore is compared after trimming. A missing IsMore column leaves it empty, which
            // selects the detailed branch.
            if (isMore.Trim() == "0")
            {
                if (Data.Columns.Contains("IsTousu"))
                    IsTouSu = dr["IsTousu"].ToString();

                if (Data.Columns.Contains("IncidentSource"))
                    IncidentSource = dr["IncidentSource"].ToString();

                if (Data.Columns.Contains("Duty"))
                    Duty = dr["Duty"].ToString();

                if (Data.Columns.Contains("BigCorpTypeID"))
                    BigCorpTypeID = dr["BigCorpTypeID"].ToString();

                if (Data.Columns.Contains("IncidentPlace"))
                    IncidentPlace = dr["IncidentPlace"].ToString();
            }
            else
            {
                if (Data.Columns.Contains("IncidentNum"))
                    IncidentNum = dr["IncidentNum"].ToString();
                if (IncidentNum != "")
                {
                    sbSql.Append(" and IncidentNum = '" + SqlValue(IncidentNum) + "'");
                }
                if (Data.Columns.Contains("CoordinateNum"))
                    CoordinateNum = dr["CoordinateNum"].ToString();
                if (CoordinateNum != "")
                {
                    sbSql.Append(" and CoordinateNum = '" + SqlValue(CoordinateNum) + "'");
                }
                #region 报事方式
                // SelClass is read only in this branch, so the short branch always ends with
                // DrClass = 1 below.
                if (Data.Columns.Contains("SelClass"))
                    SelClass = dr["SelClass"].ToString();
                string hiInfoSource = "";//报事方式
                if (dr.Table.Columns.Contains("hiInfoSource"))
                {
                    hiInfoSource = dr["hiInfoSource"].ToString();
                }
                if (hiInfoSource != "")
                {
                    sbSql.Append(" and IncidentMode='" + SqlValue(hiInfoSource) + "'");//报事方式
                }
                // IncidentSource1 overrides IncidentSource, which the shared code after the branch
                // then appends.
                if (Data.Columns.Contains("IncidentSource1"))
                    IncidentSource = dr["IncidentSource1"].ToString();
                #endregion

                #region 楼盘区域

                string RegionSNum = "";//区域
                if (dr.Table.Columns.Contains("RegionSNum"))
                {
                    RegionSNum = dr["RegionSNum"].ToString();
                }
                if (RegionSNum != "")
                {
                    sbSql.Append(" and RegionSNum='" + SqlValue(RegionSNum) + "'");//区域
                }
                #endregion

                #region 客户信息
                string UserName = "";//客户
                if (dr.Table.Columns.Contains("UserName"))
                {
                    UserName = dr["UserName"].ToString();
                }
                if (UserName != "")
                {
                    // Substring match on UserName. The text passes through AppGlobal.ToWildcard
                    // instead of SqlValue.
                    sbSql.Append(" and UserName like '%" + AppGlobal.ToWildcard(UserName) + "%' ");
                }
                #endregion

                #region 楼栋与房屋
                string BuildSNum = "";//楼盘
                if (dr.Table.Columns.Contains("BuildSNum"))
                {
                    BuildSNum = dr["BuildSNum"].ToString();
                }
                if (BuildSNum != "")
                {
                    sbSql.Append(" and BuildSNum='" + SqlValue(BuildSNum) + "'");
                }
                string RoomSign = "";//房屋
                if (dr.Table.Columns.Contains("RoomSign"))
                {
                    RoomSign = dr["RoomSign"].ToString();
                }
                if (RoomSign != "")
                {
                    // RoomSign uses the same ToWildcard substring match as UserName.
                    sbSql.Append(" and RoomSign like '%" + AppGlobal.ToWildcard(RoomSign) + "%' ");
                }


                string CustNames = "";//客户
                if (dr.Table.Columns.Contains("CustNames"))
                {
                    CustNames = dr["CustNames"].ToString();
                }
                if (CustNames != "")
                {
                    // The CustNames input filters the CustName column by exact match.
                    sbSql.Append(" and CustName = '" + SqlValue(CustNames) + "'");
                }


                if (Data.Columns.Contains("Phone"))
                    Phone = dr["Phone"].ToString();
                if (Phone != "")
                {
                    sbSql.AppendFormat("  and Phone = '{0}'", SqlValue(Phone));
                }

                // IncidentPlace1, Duty1, TypeID and IsTousu1 fill the variables the short branch
                // would otherwise fill. They are appended by the shared code after the branch.
                if (Data.Columns.Contains("IncidentPlace1"))
                    IncidentPlace = dr["IncidentPlace1"].ToString();

                if (Data.Columns.Contains("RegionalPlace"))
                {
                    if (!string.IsNullOrEmpty(dr["RegionalPlace"].ToString()))
                    {
                        sbSql.Append(" and RegionalPlace = '" + SqlValue(dr["RegionalPlace"].ToString()) + "' ");
                    }
                }
                #endregion

                #region 其他分类(责任 业务类型 投诉 ）
                if (Data.Columns.Contains("Duty1"))
                    Duty = dr["Duty1"].ToString();

                // In detailed mode the business type list comes from the TypeID column rather than
                // a 1-suffixed BigCorpTypeID.
                if (Data.Columns.Contains("TypeID"))
                    BigCorpTypeID = dr["TypeID"].ToString();

                if (Data.Columns.Contains("IsTousu1"))
                    IsTouSu = dr["IsTousu1"].ToString();
                #endregion

                #region 设备
                string EqpiID = "";//关联设备
                if (dr.Table.Columns.Contains("EqId"))
                    EqpiID = dr["EqId"].ToString();
                if (EqpiID != "")
                {
                    // EqId "0" keeps incidents with no linked equipment; any other non-empty value
                    // keeps those with one.
                    if (EqpiID == "0")
                        sbSql.Append(" and ISNULL(EqId,'')='' ");
                    else
                        sbSql.Append(" and EqId<>''");
                }
                #endregion

                #region 机电类别
                if (Data.Columns.Contains("MacRoName"))
                    MacRoName = dr["MacRoName"].ToString();

                if (MacRoName != "")
                {
                    sbSql.Append("  and MacRoName='" + SqlValue(MacRoName) + "'");
                }
                #endregion

                #region 责任人
                //   工单接收人
                if (Data.Columns.Contains("AdmiMan"))
                {
                    if (!string.IsNullOrEmpty(dr["AdmiMan"].ToString()))
                    {
                        // AdmiMan and DispMan use a substring LIKE match here.
                        sbSql.Append(" and AdmiMan like '%" + SqlValue(dr["AdmiMan"].ToString()) + "%' ");
                    }
                }
                //  派工人
                if (Data.Columns.Contains("DispMan"))
                {
                    if (!string.IsNullOrEmpty(dr["DispMan"].ToString()))
                    {
                        sbSql.Append(" and DispMan like '%" + SqlValue(dr["DispMan"].ToString()) + "%' ");
                    }
                }
                #endregion

            }
            // Each shared filter is skipped when empty or equal to its literal label: 报事来源, 报事位置,
            // 报事责任, 报事类别 or 投诉. Such a value therefore means "no filter".
            if (IncidentSource != "" && IncidentSource != "报事来源")
                sbSql.Append(" and IncidentSource = '" + SqlValue(IncidentSource) + "'");

            if (IncidentPlace != "" && IncidentPlace != "报事位置")
                sbSql.Append(" and IncidentPlace = '" + SqlValue(IncidentPlace) + "'");

            if (Duty != "" && Duty != "报事责任")
            {
                sbSql.Append(" and Duty = '" + SqlValue(Duty) + "'");
            }

            if (BigCorpTypeID != "" && BigCorpTypeID != "报事类别")
                sbSql.Append(" and BigCorpTypeID in (" + SqlInList(BigCorpTypeID.Substring(1, BigCorpTypeID.Length - 2)) + ") ");

            if (IsTouSu != "" && IsTouSu != "投诉")
                sbSql.Append(" and IsTouSu = '" + SqlValue(IsTouSu) + "'");

            // Any SelClass other than empty or "0" filters DrClass by that value. Otherwise
            // DrClass defaults to 1.
            if (SelClass != "" && SelClass != "0")
            {
                sbSql.Append(" and  DrClass ='" + SqlValue(SelClass) + "'");
            }
            else
            {
                sbSql.Append("   and DrClass = 1 ");
            }

            // CMRIsConsistent codes: "1" and "2" match those values, "12" matches either, and "3"
            // matches NULL or 0. Any other code leaves conditon empty, so nothing is appended.
            if (Data.Columns.Contains("CMRIsConsistent") && !string.IsNullOrEmpty(dr["CMRIsConsistent"].ToString()))
            {
                string conditon = string.Empty;
                switch (dr["CMRIsConsistent"].ToString())
                {
                    case "1":
                        conditon = " and isnull(CMRIsConsistent,0) = 1 ";
                        break;
                    case "2":
                        conditon = " and isnull(CMRIsConsistent,0) = 2 ";
                        break;
                    case "12":
                        conditon = " and isnull(CMRIsConsistent,0) in (1,2) ";
                        break;
                    case "3":
                        conditon = " and isnull(CMRIsConsistent,0) = 0";
                        break;
                }
                sbSql.Append(conditon);
            }
            // Both page and rows must be present and hold integers, or Convert.ToInt32 throws.
            return GetPrimaryDBList(Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), sbSql.ToString());
        }

    }
    #endregion
}
