/*
 * Builds the search results for four incident grids: per-user KPI statistics, incident reminders,
 * incidents that carry a reply-go-back time, and blank-form prints. Each search method reads its
 * filters from the first row of the passed DataTable and appends " and ..." clauses to a where
 * string. That string goes to BaseGetData.GetList together with a view name, a sort column and a
 * key column, and JSONHelper.ToEasyUiGrid turns the returned DataSet into grid JSON. Free-text
 * values go through SqlText before being quoted, and comma-separated ID lists go through SqlIdList
 * before being placed inside IN lists. The KPI search first deletes the caller's statistics rows
 * and, on request, rebuilds them through a fixed sequence of stored-procedure calls before it
 * reads the view.
 */
using System;
using System.Text;
using System.Data;
using Common;
using BusinessRule;

namespace Libraries
{
    public partial class IncidentAcceptNew_Search : PubInfo
    {
        /// <summary>
        /// 只保留数字ID列表中的数字、逗号、负号和空格
        /// </summary>
        private static string SqlIdList(string value)
        {
            // A null input yields an empty string, so callers that build "in( ... )" from the
            // result receive an empty list text rather than an exception.
            if (value == null) return string.Empty;
            StringBuilder sb = new StringBuilder();
            foreach (char ch in value)
            {
                // Only digits, commas, minus signs and spaces survive. For example, "12, 35);x"
                // becomes "12, 35", because the parenthesis, semicolon and letter are dropped.
                if ((ch >= '0' && ch <= '9') || ch == ',' || ch == '-' || ch == ' ')
                    sb.Append(ch);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 查询我的KPI考核
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SelectKPIList(DataTable Data)
        {
            // Only the first row is read. An empty table throws here, before any filter is built.
            DataRow dr = Data.Rows[0];
            int pageCount, recordCount;
            int CurPage = 1;
            int RowCount = 20;
            // The defaults are page 1 and 20 rows. Convert.ToInt32 throws on non-numeric text, so
            // a page value such as "abc" fails the whole call.
            if (dr.Table.Columns.Contains("page") && !string.IsNullOrEmpty(dr["page"].ToString()))
                CurPage = Convert.ToInt32(dr["page"].ToString());
            if (dr.Table.Columns.Contains("rows") && !string.IsNullOrEmpty(dr["rows"].ToString()))
                RowCount = Convert.ToInt32(dr["rows"].ToString());
             // "-1" is the class value used when DrClass is missing or empty. It reaches the
             // procedures through AppGlobal.StrToInt.
             string drclass = "-1";
            if (dr.Table.Columns.Contains("DrClass") && !string.IsNullOrEmpty(dr["DrClass"].ToString()))
                drclass = dr["DrClass"].ToString();
            string TypeIDs = string.Empty;
            if (dr.Table.Columns.Contains("TypeID") && !string.IsNullOrEmpty(dr["TypeID"].ToString()))
            {
                // Splits on commas with empty entries removed, then quotes each part. For example,
                // "3,,7" becomes ('3','7').
                TypeIDs = string.Format("('{0}')", string.Join("','", dr["TypeID"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)));
                // An input of only commas, such as ",", leaves no entries. The format then yields
                // "('')", which is cleared so that the procedures receive an empty type list
                // instead.
                TypeIDs = TypeIDs == "('')" ? string.Empty : TypeIDs;
            }
            // The read is limited to the logged-in community and user code. These values are taken
            // from Bp and not from the request row.
            string _wheresql = string.Format(" AND CommID = {0} AND UserCode={1} ", Bp.LoginCommID, Bp.LoginUserCode);
            if (dr.Table.Columns.Contains("UserName") && !string.IsNullOrEmpty(dr["UserName"].ToString()))
                _wheresql += " AND UserName like '%" + SqlText(dr["UserName"].ToString()) + "%'";
            #region 预约日期
            // When the reservation dates are not supplied, the range 2000-01-01 to 2050-01-01 is
            // used. This lets the procedures always receive real dates.
            string ReserveDate1 = "";
            string ReserveDate2 = "";
            if (dr.Table.Columns.Contains("ReserveDate1") && !string.IsNullOrEmpty(dr["ReserveDate1"].ToString()))
                ReserveDate1 = dr["ReserveDate1"].ToString();
            else
            {
                ReserveDate1 = "2000-01-01";
            }
            if (dr.Table.Columns.Contains("ReserveDate2") && !string.IsNullOrEmpty(dr["ReserveDate2"].ToString()))
                ReserveDate2 = dr["ReserveDate2"].ToString();
            else
            {
                ReserveDate2 = "2050-01-01";
            }

            #endregion
            #region 案件发生日期
            // Unlike the other filters, these columns are read without a Contains check. A table
            // without IncidentBeginDate or IncidentEndDate throws here.
            string IncidentBeginDate = dr["IncidentBeginDate"].ToString();
            string IncidentEndDate = dr["IncidentEndDate"].ToString();
            if (string.IsNullOrEmpty(IncidentBeginDate)) IncidentBeginDate = "2000-01-01";
            if (string.IsNullOrEmpty(IncidentEndDate)) IncidentEndDate = "2050-01-01";
            #endregion
            #region 主责完成期限
            // The main-deadline range is passed only to the two finish-update procedures. The old
            // rows for this community and user are deleted first. When isSearch is non-empty, the
            // insert, post, finish, schedule-finish and percent procedures then run in that order,
            // so each step works on the rows the previous one left. Without isSearch, only the
            // delete runs before the view is read.
            string MainStartEndDate = dr["MainStartEndDate"].ToString();
            string MainEndEndDate = dr["MainEndEndDate"].ToString();
            // An empty end defaults to 2117-1-1 and an empty start to 2000-1-1. An empty filter
            // therefore spans a wide window instead of matching nothing.
            if (string.IsNullOrEmpty(MainEndEndDate)) MainEndEndDate = "2117-1-1";
            if (string.IsNullOrEmpty(MainStartEndDate)) MainStartEndDate = "2000-1-1";
            #endregion
            //删除旧数据
            new VelneRo(Bp.LoginSQLConnStr).HSPR_Incident_KPIStatistics_Delete(AppGlobal.StrToInt(Bp.LoginCommID),
                            Bp.LoginUserCode);
            //判断是否需要搜索 
            if (dr.Table.Columns.Contains("isSearch") && !string.IsNullOrEmpty(dr["isSearch"].ToString()))
            {
                //执行存储过程
                ///插入数据
                new VelneRo(Bp.LoginSQLConnStr).HSPR_Incident_KPIStatistics_Ins(AppGlobal.StrToInt(Bp.LoginCommID),
                        AppGlobal.StrToInt(drclass),
                        AppGlobal.StrToDate(IncidentBeginDate),
                        AppGlobal.StrToDate(IncidentEndDate),
                        Bp.LoginUserCode, TypeIDs,
                        AppGlobal.StrToDate(ReserveDate1), AppGlobal.StrToDate(ReserveDate2));

                ////更新案件数
                new VelneRo(Bp.LoginSQLConnStr).HSPR_Incident_KPIStatistics_InsPost(AppGlobal.StrToInt(drclass),
                    AppGlobal.StrToInt(Bp.LoginCommID), Bp.LoginUserCode, TypeIDs);

                ////更新主责时效要求按时完成  、按时完成
                new VelneRo(Bp.LoginSQLConnStr).HSPR_Incident_KPIStatistics_InsUpdateFinish(AppGlobal.StrToInt(drclass),
                    AppGlobal.StrToInt(Bp.LoginCommID),
                    AppGlobal.StrToDate(IncidentBeginDate),
                    AppGlobal.StrToDate(IncidentEndDate),
                    AppGlobal.StrToDate(MainStartEndDate),
                    AppGlobal.StrToDate(MainEndEndDate),
                    Bp.LoginUserCode, TypeIDs, AppGlobal.StrToDate(ReserveDate1), AppGlobal.StrToDate(ReserveDate2));

                ////更新执行时效要求按时完成  、按时完成
                new VelneRo(Bp.LoginSQLConnStr).HSPR_Incident_KPIStatistics_InsUpdateScheduleFinish(AppGlobal.StrToInt(drclass)
                    , AppGlobal.StrToInt(Bp.LoginCommID),
                    AppGlobal.StrToDate(IncidentBeginDate), AppGlobal.StrToDate(IncidentEndDate),
                    AppGlobal.StrToDate(MainStartEndDate), AppGlobal.StrToDate(MainEndEndDate)
                    , Bp.LoginUserCode, TypeIDs, AppGlobal.StrToDate(ReserveDate1), AppGlobal.StrToDate(ReserveDate2));

                //更新统计
                new VelneRo(Bp.LoginSQLConnStr).HSPR_Incident_KPIStatistics_InsUpdatePercent(AppGlobal.StrToInt(Bp.LoginCommID), Bp.LoginUserCode);

            }
            //读取数据
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, _wheresql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "DataUserCode", 1, "view_HSPR_UserKPI_Filter", "IID");
            // The DataSet comes from view_HSPR_UserKPI_Filter, sorted by DataUserCode and keyed on
            // IID. The page and rows values are converted again straight from the row, so missing
            // or empty page or rows columns throw at that call.
            string Datajson = JSONHelper.ToEasyUiGrid(ds);
            return Datajson;


        }

        /// <summary>
        /// 案件催办查询Search
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string IncidentReminderList(DataTable Data)
        {
            string Datajson = "";
            // Any exception, including a missing page or rows column or a failed conversion, is
            // caught. The caller then receives "出现错误" followed by the exception text instead of
            // grid JSON.
            try
            {
                DataRow dr = Data.Rows[0];
                // Deleted rows are excluded, and a null IsDelete is treated as 0 (not deleted).
                string _wheresql = " AND isnull(IsDelete,0) = 0 ";
                // A CommIDs value that is present and not "0" becomes an IN list. Otherwise the
                // login community is used, and a login community of "0" adds no community clause
                // at all.
                if (dr.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(dr["CommIDs"].ToString()) && dr["CommIDs"].ToString() != "0")
                {
                    _wheresql += " and CommID in( " + SqlIdList(dr["CommIDs"].ToString()) + " ) ";
                }
                else
                {
                    if (Bp.LoginCommID != "0")
                    {
                        _wheresql += " and CommID = " + Bp.LoginCommID + " ";
                    }
                }
                // No organ filter is added when the login organ code is empty, "0" or "01".
                if (!string.IsNullOrEmpty(Bp.LoginOrganCode) && Bp.LoginOrganCode != "0" && Bp.LoginOrganCode != "01")
                {
                    _wheresql += " and OrganCode = " + Bp.LoginOrganCode + " ";
                }
                string IncidentID = "";
                // This method uses IsNullOrWhiteSpace, so a value of only spaces counts as absent,
                // unlike the next method's checks.
                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(dr["IncidentID"].ToString()))
                    IncidentID = dr["IncidentID"].ToString();
                if (IncidentID != "")
                {
                    // The clause holds the number returned by AppGlobal.StrToLong, not the raw
                    // request text.
                    _wheresql += " and IncidentID = " + AppGlobal.StrToLong(IncidentID).ToString();
                }
                string IncidentNum = "";
                if (Data.Columns.Contains("IncidentNum") && !string.IsNullOrWhiteSpace(dr["IncidentNum"].ToString()))
                    IncidentNum = dr["IncidentNum"].ToString();
                if (IncidentNum != "")
                {
                    // The value is wrapped in % on both sides, so any incident number containing
                    // the text matches.
                    _wheresql += " and IncidentNum like '%" + SqlText(IncidentNum) + "%'";
                }
                string CoordinateNum = "";
                if (Data.Columns.Contains("CoordinateNum") && !string.IsNullOrWhiteSpace(dr["CoordinateNum"].ToString()))
                    CoordinateNum = dr["CoordinateNum"].ToString();
                if (CoordinateNum != "")
                {
                    _wheresql += " and CoordinateNum like '%" + SqlText(CoordinateNum) + "%'";
                }
                string DrClass = "";
                // A DrClass of "0" is treated as no filter, just as an empty value is.
                if (Data.Columns.Contains("DrClass") && !string.IsNullOrWhiteSpace(dr["DrClass"].ToString()) && dr["DrClass"].ToString() != "0")
                    DrClass = dr["DrClass"].ToString();
                if (DrClass != "")
                {
                    _wheresql += " and DrClass = " + AppGlobal.StrToInt(DrClass).ToString();
                }
                //案音来源选择
                string hiInfoSource = "";
                if (Data.Columns.Contains("hiInfoSource") && !string.IsNullOrWhiteSpace(dr["hiInfoSource"].ToString()))
                    hiInfoSource = dr["hiInfoSource"].ToString();
                if (hiInfoSource != "")
                {
                    // Split(',') keeps empty entries. For example, "A,B" builds ",'A','B'", and
                    // Substring(1, ...) then drops the leading comma to give "'A','B'". "A,,B"
                    // would include an empty '' entry.
                    string[] aryhiInfoSource = hiInfoSource.Split(',');
                    string outhiInfoSource = "";
                    foreach (string onestr in aryhiInfoSource)
                    {
                        outhiInfoSource += ",'" + SqlText(onestr) + "'";
                    }
                    // The Length > 2 check leaves the string unchanged when it is too short to
                    // hold a quoted value after the comma.
                    if (outhiInfoSource.Length > 2) outhiInfoSource = outhiInfoSource.Substring(1, outhiInfoSource.Length - 1);
                    _wheresql += " AND IncidentMode in (" + outhiInfoSource + ")";
                }
                string RoomID = "";
                if (Data.Columns.Contains("RoomID") && !string.IsNullOrWhiteSpace(dr["RoomID"].ToString()))
                    RoomID = dr["RoomID"].ToString();
                if (RoomID != "")
                {
                    _wheresql += " and RoomID = " + AppGlobal.StrToLong(RoomID).ToString();
                }
                string CustID = "";
                if (Data.Columns.Contains("CustID") && !string.IsNullOrWhiteSpace(dr["CustID"].ToString()))
                    CustID = dr["CustID"].ToString();
                if (CustID != "")
                {
                    _wheresql += " and CustID = " + AppGlobal.StrToLong(CustID).ToString();
                }
                string Phone = "";
                if (Data.Columns.Contains("Phone") && !string.IsNullOrWhiteSpace(dr["Phone"].ToString()))
                    Phone = dr["Phone"].ToString();
                if (Phone != "")
                {
                    _wheresql += " and Phone = '" + SqlText(Phone) + "'";
                }
                string IncidentPlace = "";
                if (Data.Columns.Contains("IncidentPlace") && !string.IsNullOrWhiteSpace(dr["IncidentPlace"].ToString()))
                    IncidentPlace = dr["IncidentPlace"].ToString();
                if (IncidentPlace != "")
                {
                    _wheresql += " and IncidentPlace = '" + SqlText(IncidentPlace) + "'";
                }
                string RegionalPlace = "";
                if (Data.Columns.Contains("RegionalPlace") && !string.IsNullOrWhiteSpace(dr["RegionalPlace"].ToString()))
                    RegionalPlace = dr["RegionalPlace"].ToString();
                if (RegionalPlace != "")
                {
                    _wheresql += " and RegionalPlace like '%" + SqlText(RegionalPlace) + "%'";
                }
                string Duty = "";
                if (Data.Columns.Contains("Duty") && !string.IsNullOrWhiteSpace(dr["Duty"].ToString()))
                    Duty = dr["Duty"].ToString();
                if (Duty != "")
                {
                    _wheresql += " and Duty = '" + SqlText(Duty) + "'";
                }
                string BigCorpTypeID = "";
                // BigCorpTypeID is read even when empty. It only takes effect when isBigCorpTypeID
                // is non-empty.
                if (dr.Table.Columns.Contains("BigCorpTypeID"))
                    BigCorpTypeID = dr["BigCorpTypeID"].ToString();
                if (dr.Table.Columns.Contains("isBigCorpTypeID") && !string.IsNullOrEmpty(dr["isBigCorpTypeID"].ToString()))
                {
                    if (BigCorpTypeID != "")
                    {
                        // Substring(1, Length - 2) drops the first and last characters before
                        // SqlIdList runs. For example, "(4,9)" becomes "4,9". A one-character
                        // value throws here.
                        _wheresql += " and FineCorpTypeID in (" + SqlIdList(BigCorpTypeID.Substring(1, BigCorpTypeID.Length - 2)) + ") ";
                    }
                }
                string IsTousu = "";
                if (Data.Columns.Contains("IsTousu") && !string.IsNullOrWhiteSpace(dr["IsTousu"].ToString()))
                    IsTousu = dr["IsTousu"].ToString();
                if (IsTousu != "")
                {
                    // IsTousu is converted with AppGlobal.StrToInt, so the clause holds its
                    // numeric result.
                    _wheresql += " and IsTousu = " + AppGlobal.StrToInt(IsTousu).ToString();
                }
                //是否延期
                string hiOverdueReason = "";
                if (Data.Columns.Contains("hiOverdueReason") && !string.IsNullOrWhiteSpace(dr["hiOverdueReason"].ToString()))
                    hiOverdueReason = dr["hiOverdueReason"].ToString();
                if (hiOverdueReason != "")
                {
                    // The request key hiOverdueReason filters the OverdueReason column by a
                    // contains-match.
                    _wheresql += " and OverdueReason like '%" + SqlText(hiOverdueReason) + "%'";
                }
                string AdmiMan = "";
                if (Data.Columns.Contains("AdmiMan") && !string.IsNullOrWhiteSpace(dr["AdmiMan"].ToString()))
                    AdmiMan = dr["AdmiMan"].ToString();
                if (AdmiMan != "")
                {
                    _wheresql += " and AdmiMan like '%" + SqlText(AdmiMan) + "%'";
                }
                string IncidentDate1 = "";
                if (Data.Columns.Contains("IncidentDate1") && !string.IsNullOrWhiteSpace(dr["IncidentDate1"].ToString()))
                    IncidentDate1 = dr["IncidentDate1"].ToString();
                string IncidentDate2 = "";
                if (Data.Columns.Contains("IncidentDate2") && !string.IsNullOrWhiteSpace(dr["IncidentDate2"].ToString()))
                    IncidentDate2 = dr["IncidentDate2"].ToString();
                // Both bounds are inclusive, and either may be given alone. The value is placed in
                // quotes for the database to compare against IncidentDate.
                if (IncidentDate1 != "")
                {
                    _wheresql += " and IncidentDate >='" + SqlText(IncidentDate1) + "'";
                }
                if (IncidentDate2 != "")
                {
                    _wheresql += " and IncidentDate <='" + SqlText(IncidentDate2) + "'";
                }
                string ReserveDate1 = "";
                if (Data.Columns.Contains("ReserveDate1") && !string.IsNullOrWhiteSpace(dr["ReserveDate1"].ToString()))
                    ReserveDate1 = dr["ReserveDate1"].ToString();
                string ReserveDate2 = "";
                if (Data.Columns.Contains("ReserveDate2") && !string.IsNullOrWhiteSpace(dr["ReserveDate2"].ToString()))
                    ReserveDate2 = dr["ReserveDate2"].ToString();
                if (ReserveDate1 != "")
                {
                    _wheresql += " and ReserveDate >='" + SqlText(ReserveDate1) + "'";
                }
                if (ReserveDate2 != "")
                {
                    _wheresql += " and ReserveDate <='" + SqlText(ReserveDate2) + "'";
                }
                string DispStartDate = "";
                if (Data.Columns.Contains("DispStartDate") && !string.IsNullOrWhiteSpace(dr["DispStartDate"].ToString()))
                    DispStartDate = dr["DispStartDate"].ToString();
                string DispEndDate = "";
                if (Data.Columns.Contains("DispEndDate") && !string.IsNullOrWhiteSpace(dr["DispEndDate"].ToString()))
                    DispEndDate = dr["DispEndDate"].ToString();
                if (DispStartDate != "")
                {
                    _wheresql += " and DispDate >='" + SqlText(DispStartDate) + "'";
                }
                if (DispEndDate != "")
                {
                    _wheresql += " and DispDate <='" + SqlText(DispEndDate) + "'";
                }
                string RemindersStartDate = "";
                if (Data.Columns.Contains("RemindersStartDate") && !string.IsNullOrWhiteSpace(dr["RemindersStartDate"].ToString()))
                    RemindersStartDate = dr["RemindersStartDate"].ToString();
                string RemindersEndDate = "";
                if (Data.Columns.Contains("RemindersEndDate") && !string.IsNullOrWhiteSpace(dr["RemindersEndDate"].ToString()))
                    RemindersEndDate = dr["RemindersEndDate"].ToString();
                if (RemindersStartDate != "")
                {
                    _wheresql += " and RemindersDate >='" + SqlText(RemindersStartDate) + "'";
                }
                if (RemindersEndDate != "")
                {
                    _wheresql += " and RemindersDate <='" + SqlText(RemindersEndDate) + "'";
                }
                string DispMan = "";
                if (Data.Columns.Contains("DispMan") && !string.IsNullOrWhiteSpace(dr["DispMan"].ToString()))
                    DispMan = dr["DispMan"].ToString();
                if (DispMan != "")
                {
                    _wheresql += " and DispMan like '%" + SqlText(DispMan) + "%'";
                }
                string DealMan = "";
                if (Data.Columns.Contains("DealMan") && !string.IsNullOrWhiteSpace(dr["DealMan"].ToString()))
                    DealMan = dr["DealMan"].ToString();
                if (DealMan != "")
                {
                    _wheresql += " and DealMan like '%" + SqlText(DealMan) + "%'";
                }
                string RegionSNum = "";
                if (Data.Columns.Contains("RegionSNum") && !string.IsNullOrWhiteSpace(dr["RegionSNum"].ToString()))
                    RegionSNum = dr["RegionSNum"].ToString();
                if (RegionSNum != "")
                {
                    _wheresql += " and RegionSNum = '" + SqlText(RegionSNum) + "'";
                }
                string UserName = "";
                if (Data.Columns.Contains("UserName") && !string.IsNullOrWhiteSpace(dr["UserName"].ToString()))
                    UserName = dr["UserName"].ToString();
                if (UserName != "")
                {
                    _wheresql += " and UserName like '%" + SqlText(UserName) + "%'";
                }
                string BuildSNum = "";
                if (Data.Columns.Contains("BuildSNum") && !string.IsNullOrWhiteSpace(dr["BuildSNum"].ToString()))
                    BuildSNum = dr["BuildSNum"].ToString();
                if (BuildSNum != "")
                {
                    _wheresql += " and BuildSNum = '" + SqlText(BuildSNum) + "'";
                }
                string IncidentSource = "";
                if (Data.Columns.Contains("IncidentSource") && !string.IsNullOrWhiteSpace(dr["IncidentSource"].ToString()))
                    IncidentSource = dr["IncidentSource"].ToString();
                if (IncidentSource != "")
                {
                    _wheresql += " and IncidentSource = '" + SqlText(IncidentSource) + "'";
                }
                string DueAmount = "";
                if (Data.Columns.Contains("DueAmount") && !string.IsNullOrWhiteSpace(dr["DueAmount"].ToString()))
                    DueAmount = dr["DueAmount"].ToString();
                if (DueAmount != "")
                {
                    // Only the exact text "是" selects amounts above zero. Any other non-empty
                    // value selects rows whose DueAmount is zero or null.
                    if (DueAmount == "是")
                    {
                        _wheresql += " and ISNULL(DueAmount,0) > 0";
                    }
                    else
                    {
                        _wheresql += " and ISNULL(DueAmount,0) = 0";
                    }
                }
                string EqId = "";
                if (Data.Columns.Contains("EqId") && !string.IsNullOrWhiteSpace(dr["EqId"].ToString()))
                    EqId = dr["EqId"].ToString();
                if (EqId != "")
                {
                    // "1" selects rows that have an EqId. Any other non-empty value selects rows
                    // whose EqId is empty or null.
                    if (EqId == "1")
                    {
                        _wheresql += " and ISNULL(EqId,'')!= '' ";
                    }
                    else
                    {
                        _wheresql += " and ISNULL(EqId,'') = ''";
                    }
                }
                //主责单位
                string MacRoName = "";
                // MacRoName has no empty or whitespace check on the cell. Any non-empty value,
                // including spaces, adds an exact-match clause.
                if (Data.Columns.Contains("MacRoName"))
                    MacRoName = dr["MacRoName"].ToString();
                if (MacRoName != "")
                {
                    _wheresql += " and MacRoName='" + SqlText(MacRoName) + "'";
                }
                // The where string is stored in Bp.LoginExcelSQL before the query runs. It
                // therefore keeps this filter even if GetList then throws.
                Bp.LoginExcelSQL = _wheresql;
                int pageCount = 0;
                int recordCount = 0;
                // The results come from VIEW_HSPR_IncidentRemindersInfo_Filter, sorted by
                // RemindersDate with flag 1 and keyed on InfoID.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, _wheresql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "RemindersDate", 1, "VIEW_HSPR_IncidentRemindersInfo_Filter", "InfoID");
                Datajson = JSONHelper.ToEasyUiGrid(ds);

            }
            catch (Exception ex)
            {
                Datajson = "出现错误" + ex.ToString();
            }
            return Datajson;
        }

        //案件霸王单查询
        private string IncidentCancelColsed(DataTable Data)
        {
            // This method has no try/catch, so conversion or query errors reach the caller instead
            // of being turned into text.
            string Datajson = "";
            int pageCount = 0, recordCount = 0;
            DataRow dr = Data.Rows[0];
            // Only rows with a non-null, non-zero ReplyGoBackTime and a DrClass of 1 are ever
            // returned, whatever other filters are given.
            string _wheresql = " and ISNULL(ReplyGoBackTime,0)!=0 and DrClass=1 ";
            // The community and organ rules match the reminders search: an explicit CommIDs list,
            // else the login community unless it is "0".
            if (dr.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(dr["CommIDs"].ToString()) && dr["CommIDs"].ToString() != "0")
            {
                _wheresql += " and CommID in( " + SqlIdList(dr["CommIDs"].ToString()) + " ) ";
            }
            else
            {
                if (Bp.LoginCommID != "0")
                {
                    _wheresql += " and CommID = " + Bp.LoginCommID + " ";
                }
            }
            if (!string.IsNullOrEmpty(Bp.LoginOrganCode) && Bp.LoginOrganCode != "0" && Bp.LoginOrganCode != "01")
            {
                _wheresql += " and OrganCode = " + Bp.LoginOrganCode + " ";
            }

            // Each value is taken as-is when its column exists. Only an exact empty string skips a
            // filter, so a value of spaces still produces a clause.
            string IsDelete = "";
            if (dr.Table.Columns.Contains("IsDelete"))
                IsDelete = dr["IsDelete"].ToString();

            string IncidentNum = "";
            if (dr.Table.Columns.Contains("IncidentNum"))
                IncidentNum = dr["IncidentNum"].ToString();

            string CoordinateNum = "";
            if (dr.Table.Columns.Contains("CoordinateNum"))
                CoordinateNum = dr["CoordinateNum"].ToString();

            string SelClass = "";
            if (dr.Table.Columns.Contains("SelClass"))
                SelClass = dr["SelClass"].ToString();

            string InfoSource = "";
            if (dr.Table.Columns.Contains("InfoSource"))
                InfoSource = dr["InfoSource"].ToString();

            string IncidentSource = "";
            if (dr.Table.Columns.Contains("IncidentSource"))
                IncidentSource = dr["IncidentSource"].ToString();

            string RegionSNum = "";
            if (dr.Table.Columns.Contains("RegionSNum"))
                RegionSNum = dr["RegionSNum"].ToString();

            string BuildSNum = "";
            if (dr.Table.Columns.Contains("BuildSNum"))
                BuildSNum = dr["BuildSNum"].ToString();

            string RoomSign = "";
            if (dr.Table.Columns.Contains("RoomSign"))
                RoomSign = dr["RoomSign"].ToString();

            string CustName = "";
            if (dr.Table.Columns.Contains("CustName"))
                CustName = dr["CustName"].ToString();

            string Phone = "";
            if (dr.Table.Columns.Contains("Phone"))
                Phone = dr["Phone"].ToString();

            string IncidentPlace = "";
            if (dr.Table.Columns.Contains("IncidentPlace"))
                IncidentPlace = dr["IncidentPlace"].ToString();

            string RegionalPlace = "";
            if (dr.Table.Columns.Contains("RegionalPlace"))
                RegionalPlace = dr["RegionalPlace"].ToString();

            string Duty = "";
            if (dr.Table.Columns.Contains("Duty"))
                Duty = dr["Duty"].ToString();

            string IsTousu = "";
            if (dr.Table.Columns.Contains("IsTousu"))
                IsTousu = dr["IsTousu"].ToString();

            string DueAmount = "";
            if (dr.Table.Columns.Contains("DueAmount"))
                DueAmount = dr["DueAmount"].ToString();
            string EqId = "";
            if (dr.Table.Columns.Contains("EqId"))
                EqId = dr["EqId"].ToString();
            
            string IncidentDate1 = "";
            if (dr.Table.Columns.Contains("IncidentDate1"))
                IncidentDate1 = dr["IncidentDate1"].ToString();

            string IncidentDate2 = "";
            if (dr.Table.Columns.Contains("IncidentDate2"))
                IncidentDate2 = dr["IncidentDate2"].ToString();

            string ReserveStatrDate = "";
            if (dr.Table.Columns.Contains("ReserveStatrDate"))
                ReserveStatrDate = dr["ReserveStatrDate"].ToString();

            string ReserveEndDate = "";
            if (dr.Table.Columns.Contains("ReserveEndDate"))
                ReserveEndDate = dr["ReserveEndDate"].ToString();

            string DispStartDate = "";
            if (dr.Table.Columns.Contains("DispStartDate"))
                DispStartDate = dr["DispStartDate"].ToString();

            string DispEndDate = "";
            if (dr.Table.Columns.Contains("DispEndDate"))
                DispEndDate = dr["DispEndDate"].ToString();

            string MainEndDate1 = "";
            if (dr.Table.Columns.Contains("MainEndDate1"))
                MainEndDate1 = dr["MainEndDate1"].ToString();

            string MainEndDate2 = "";
            if (dr.Table.Columns.Contains("MainEndDate2"))
                MainEndDate2 = dr["MainEndDate2"].ToString();

            string CloseTime1 = "";
            if (dr.Table.Columns.Contains("CloseTime1"))
                CloseTime1 = dr["CloseTime1"].ToString();

            string CloseTime2 = "";
            if (dr.Table.Columns.Contains("CloseTime2"))
                CloseTime2 = dr["CloseTime2"].ToString();

            string ReplyGoBackStartTime = "";
            if (dr.Table.Columns.Contains("ReplyGoBackStartTime"))
                ReplyGoBackStartTime = dr["ReplyGoBackStartTime"].ToString();

            string ReplyGoBackEndTime = "";
            if (dr.Table.Columns.Contains("ReplyGoBackEndTime"))
                ReplyGoBackEndTime = dr["ReplyGoBackEndTime"].ToString();

            string AdmiMan = "";
            if (dr.Table.Columns.Contains("AdmiMan"))
                AdmiMan = dr["AdmiMan"].ToString();

            string DispMan = "";
            if (dr.Table.Columns.Contains("DispMan"))
                DispMan = dr["DispMan"].ToString();

            string CloseUser = "";
            if (dr.Table.Columns.Contains("CloseUser"))
                CloseUser = dr["CloseUser"].ToString();

            string ReplyGoBackUser = "";
            if (dr.Table.Columns.Contains("ReplyGoBackUser"))
                ReplyGoBackUser = dr["ReplyGoBackUser"].ToString();
            
            if (IsDelete != "")
            {
                // IsDelete is compared as quoted text against ISNULL(IsDelete,0), so "0" matches
                // both null and zero.
                _wheresql += " and ISNULL(IsDelete,0)='" + SqlText(IsDelete) + "'";
            }
            if (IncidentNum != "")
            {
                // In this search, the text filters use exact equality, where the reminders search
                // uses contains-matches for the same kind of field.
                _wheresql += " and IncidentNum='" + SqlText(IncidentNum) + "'";
            }
            if (CoordinateNum != "")
            {
                _wheresql += " and CoordinateNum='" + SqlText(CoordinateNum) + "'";
            }
            if (SelClass != "")
            {
                // SelClass is matched against the first character of ClassID only. For example,
                // "2" matches ClassID "201".
                _wheresql += " and substring(ClassID,1,1)='" + SqlText(SelClass) + "'";
            }
            if (InfoSource != "")
            {
                // The request key InfoSource filters the IncidentMode column and takes a single
                // value, not a comma list.
                _wheresql += " and IncidentMode='" + SqlText(InfoSource) + "'";
            }
            if (IncidentSource != "")
            {
                _wheresql += " and IncidentSource='" + SqlText(IncidentSource) + "'";
            }
            if (RegionSNum != "")
            {
                _wheresql += " and RegionSNum='" + SqlText(RegionSNum) + "'";
            }
            if (BuildSNum != "")
            {
                _wheresql += " and BuildSNum='" + SqlText(BuildSNum) + "'";
            }
            if (RoomSign != "")
            {
                _wheresql += " and RoomSign='" + SqlText(RoomSign) + "'";
            }
            if (CustName != "")
            {
                _wheresql += " and CustName='" + SqlText(CustName) + "'";
            }
            if (Phone != "")
            {
                _wheresql += " and Phone='" + SqlText(Phone) + "'";
            }
            if (IncidentPlace != "")
            {
                _wheresql += " and IncidentPlace='" + SqlText(IncidentPlace) + "'";
            }
            if (RegionalPlace != "")
            {
                _wheresql += " and RegionalPlace='" + SqlText(RegionalPlace) + "'";
            }
            if (Duty != "")
            {
                _wheresql += " and Duty='" + SqlText(Duty) + "'";
            }
            if (IsTousu != "")
            {
                _wheresql += " and IsTousu='" + SqlText(IsTousu) + "'";
            }
            if (DueAmount != "")
            {
                // As in the reminders search, only "是" selects positive amounts, and any other
                // non-empty value selects zero or null.
                if (DueAmount == "是")
                {
                    _wheresql += " and ISNULL(DueAmount,0) > 0";
                }
                else
                {
                    _wheresql += " and ISNULL(DueAmount,0) = 0";
                }                
            }
            if (EqId != "")
            {
                // Any non-empty EqId, including "0", keeps only rows with a non-zero EqId. No
                // value here selects the rows without one.
                _wheresql += " and ISNULL(EqId,0)!=0";
            }
            if (IncidentDate1 != "")
            {
                _wheresql += " and IncidentDate >='" + SqlText(IncidentDate1) + "'";
            }
            if (IncidentDate2 != "")
            {
                _wheresql += " and IncidentDate <='" + SqlText(IncidentDate2) + "'";
            }
            if (ReserveStatrDate != "")
            {
                _wheresql += " and ReserveDate >='" + SqlText(ReserveStatrDate) + "'";
            }
            if (ReserveEndDate != "")
            {
                _wheresql += " and ReserveDate <='" + SqlText(ReserveEndDate) + "'";
            }
            if (DispStartDate != "")
            {
                _wheresql += " and DispDate >='" + SqlText(DispStartDate) + "'";
            }
            if (DispEndDate != "")
            {
                _wheresql += " and DispDate <='" + SqlText(DispEndDate) + "'";
            }
            if (MainEndDate1 != "")
            {
                _wheresql += " and MainEndDate >='" + SqlText(MainEndDate1) + "'";
            }
            if (MainEndDate2 != "")
            {
                _wheresql += " and MainEndDate <='" + SqlText(MainEndDate2) + "'";
            }
            if (CloseTime1 != "")
            {
                _wheresql += " and CloseTime >='" + SqlText(CloseTime1) + "'";
            }
            if (CloseTime2 != "")
            {
                _wheresql += " and CloseTime <='" + SqlText(CloseTime2) + "'";
            }
            // This optional range narrows the ReplyGoBackTime window further, on top of the
            // non-zero base condition.
            if (ReplyGoBackStartTime != "")
            {
                _wheresql += " and ReplyGoBackTime >='" + SqlText(ReplyGoBackStartTime) + "'";
            }
            if (ReplyGoBackEndTime != "")
            {
                _wheresql += " and ReplyGoBackTime <='" + SqlText(ReplyGoBackEndTime) + "'";
            }
            if (AdmiMan != "")
            {
                _wheresql += " and AdmiMan='" + SqlText(AdmiMan) + "'";
            }
            if (DispMan != "")
            {
                _wheresql += " and DispMan='" + SqlText(DispMan) + "'";
            }
            if (CloseUser != "")
            {
                _wheresql += " and CloseUser='" + SqlText(CloseUser) + "'";
            }
            if (ReplyGoBackUser != "")
            {
                _wheresql += " and ReplyGoBackUser='" + SqlText(ReplyGoBackUser) + "'";
            }
            //频次变更
            if (Data.Columns.Contains("CMRIsConsistent") && !string.IsNullOrEmpty(dr["CMRIsConsistent"].ToString()))
            {
                string CMRIsConsistentSql = string.Empty;
                // "1" and "2" match those values, "12" matches either, and "3" matches 0 or null.
                // Any other value leaves the string empty and adds no clause.
                switch (dr["CMRIsConsistent"].ToString())
                {
                    case "1":
                        CMRIsConsistentSql = " and isnull(CMRIsConsistent,0) = 1 ";
                        break;
                    case "2":
                        CMRIsConsistentSql = " and isnull(CMRIsConsistent,0) = 2 ";
                        break;
                    case "12":
                        CMRIsConsistentSql = " and isnull(CMRIsConsistent,0) in (1,2) ";
                        break;
                    case "3":
                        CMRIsConsistentSql = " and isnull(CMRIsConsistent,0) = 0";
                        break;
                }
                _wheresql += CMRIsConsistentSql;
            }
            //按主责类型
            string TypeID = "";
            // TypeID takes the same first-and-last-character strip as BigCorpTypeID in the
            // reminders search. It applies only when isBigCorpTypeID is non-empty, and a
            // one-character TypeID throws.
            if (dr.Table.Columns.Contains("TypeID"))
                TypeID = dr["TypeID"].ToString();
            if (dr.Table.Columns.Contains("isBigCorpTypeID") && !string.IsNullOrEmpty(dr["isBigCorpTypeID"].ToString()))
            {
                if (TypeID != "")
                {
                    _wheresql += " and FineCorpTypeID in (" + SqlIdList(TypeID.Substring(1, TypeID.Length - 2)) + ") ";
                }
            }
            // The finished filter is stored in Bp.LoginExcelSQL before the query.
            Bp.LoginExcelSQL = _wheresql.ToString();
            // The results come from view_HSPR_IncidentReplyGoBack_Search_Filter, sorted by
            // IncidentDate with flag 1 and keyed on IncidentID. Missing page or rows columns throw
            // here.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, _wheresql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IncidentDate", 1, "view_HSPR_IncidentReplyGoBack_Search_Filter", "IncidentID");
            Datajson = JSONHelper.ToEasyUiGrid(ds);
                return Datajson;
        }
       
        /// <summary>
        /// 空白单打印查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string IncidentPrintBlankList(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string Datajson = "";
            int CurPage = 1;
            int RowCount = 20;
            // Convert.ToInt32 throws on non-numeric page or rows text. The defaults are 1 and 20.
            if (dr.Table.Columns.Contains("page") && !string.IsNullOrEmpty(dr["page"].ToString()))
                CurPage = Convert.ToInt32(dr["page"].ToString());
            if (dr.Table.Columns.Contains("rows") && !string.IsNullOrEmpty(dr["rows"].ToString()))
                RowCount = Convert.ToInt32(dr["rows"].ToString());
            // The choice "全部" is written back into the row as an empty string before
            // BaseFun.ConvertSearchSql reads the row. Other values are written back unchanged.
            if (dr.Table.Columns.Contains("UserCode") && !string.IsNullOrEmpty(dr["UserCode"].ToString()))
                dr["UserCode"] = dr["UserCode"].ToString() == "全部" ? "" : dr["UserCode"].ToString();
            // Each pair names a row column and a type label that BaseFun.ConvertSearchSql uses to
            // build its part of the where string.
            string[,] WhereKeys = {
                { "IncidentNum", "string" },{ "UserCode", "string" }
            };
            string _wheresql = BaseFun.ConvertSearchSql(dr, WhereKeys);
            // The print-time bounds are inclusive and independent of each other. They are appended
            // after the clauses that ConvertSearchSql returns.
            if (dr.Table.Columns.Contains("PrintDateTimeStart") && !string.IsNullOrEmpty(dr["PrintDateTimeStart"].ToString()))
            {
                _wheresql += " and PrintDateTime >='" + SqlText(dr["PrintDateTimeStart"].ToString()) + "'";
            }
            if (dr.Table.Columns.Contains("PrintDateTimeEnd") && !string.IsNullOrEmpty(dr["PrintDateTimeEnd"].ToString()))
            {
                _wheresql += " and PrintDateTime <='" + SqlText(dr["PrintDateTimeEnd"].ToString()) + "'";
            }
            // When a CommIDs column exists but is empty or "0", no community clause is added at
            // all. The login community is applied only when the column is absent, which differs
            // from the other searches.
            if (dr.Table.Columns.Contains("CommIDs"))
            {
                if (!string.IsNullOrEmpty(dr["CommIDs"].ToString()) && dr["CommIDs"].ToString() != "0")
                {
                    _wheresql += " and CommID in( " + SqlIdList(dr["CommIDs"].ToString()) + " ) ";
                }
            }
            else
            {
                if (Bp.LoginCommID != "0")
                {
                    _wheresql += " and CommID = " + Bp.LoginCommID + " ";
                }
            }

            int pageCount, recordCount;
            // The results come from view_HSPR_IncidentJH_Blank_Print_Filter, keyed on IId and
            // sorted by PrintDateTime. This call passes flag 0, where the other searches pass 1.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, _wheresql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "PrintDateTime", 0, "view_HSPR_IncidentJH_Blank_Print_Filter", "IId");
            Datajson = JSONHelper.ToEasyUiGrid(ds);
            return Datajson;
        }
    }
}
