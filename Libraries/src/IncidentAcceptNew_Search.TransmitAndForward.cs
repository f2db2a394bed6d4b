/*
 * Turns the search fields in the first row of a DataTable into SQL WHERE fragments, runs paged
 * queries over incident views, and returns the page as EasyUI grid JSON text. Each search method
 * starts from a fixed base condition and appends one " and ..." clause for each filled-in column.
 * It then narrows by the login's community and organization codes read from Bp, stores the
 * finished fragment in Bp.LoginExcelSQL, and passes it to BaseGetData.GetList. Text values are
 * quoted after EscapeSql. GetsqlByMore only returns a fragment for a caller to append, and
 * JudeAssignedPost returns a single count.
 */
using System;
using System.Data;
using System.Globalization;
using System.Transactions;
using System.Web;
using System.Web.Services;
using ELBELIA.Model;
using ELBELIA.BLL;
using ELBELIA.Common;
using Newtonsoft.Json;
using System.Web.Script.Serialization;

namespace Libraries
{
    /// <summary>
    /// 事件受理查询功能。
    /// </summary>
    public partial class IncidentAcceptNew_Search : PubInfo
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles every single quote so the value can sit inside a '...' literal; for example
            // a'b becomes a''b, which SQL Server reads back as a'b. A null input comes back as
            // null, and concatenating that null adds nothing between the quotes.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 统计高级里面的条件
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetsqlByMore(DataTable Data)
        {
            // The fragment starts empty and every clause added below begins with " and ", so the
            // result is either empty or ready to be appended after an existing condition.
            string sql = string.Empty;
            // Only the first row is read; a table with no rows makes Rows[0] throw
            // IndexOutOfRangeException.
            DataRow Row = Data.Rows[0];

            #region 统计高级里面的条件
            // Each filter needs both the column and a non-empty value; a DBNull cell becomes an
            // empty string through ToString, so a null field adds no clause. The AchieveMore field
            // is matched against the IsBeoverdue column, the same column the IsBeoverdue field
            // filters further down.
            if (Row.Table.Columns.Contains("AchieveMore"))
            {
                if (!string.IsNullOrEmpty(Row["AchieveMore"].ToString()))
                {
                    sql += "" + " and IsBeoverdue = '" + EscapeSql(Row["AchieveMore"]?.ToString()) + "' ";
                }
            }
            if (Row.Table.Columns.Contains("IncidentNum"))
            {
                if (!string.IsNullOrEmpty(Row["IncidentNum"].ToString()))
                {
                    // LIKE clauses wrap the escaped text in % on both sides, so an IncidentNum of
                    // 123 matches any number that contains 123 anywhere, such as 0123 or 91234.
                    sql += "" + " and IncidentNum like '%" + EscapeSql(Row["IncidentNum"]?.ToString()) + "%'";
                }
            }
            if (Row.Table.Columns.Contains("CoordinateNum"))
            {
                if (!string.IsNullOrEmpty(Row["CoordinateNum"].ToString()))
                {
                    sql += "" + " and CoordinateNum like '%" + EscapeSql(Row["CoordinateNum"]?.ToString()) + "%'";
                }
            }
            if (Row.Table.Columns.Contains("InfoSource"))
            {
                if (!string.IsNullOrEmpty(Row["InfoSource"].ToString()))
                {
                    // The InfoSource field filters the IncidentMode column. Fields ending in More
                    // map to columns without that suffix, so IncidentSourceMore filters
                    // IncidentSource and IncidentPlaceMore filters IncidentPlace.
                    sql += "" + " and IncidentMode = '" + EscapeSql(Row["InfoSource"]?.ToString()) + "'";
                }
            }
            if (Row.Table.Columns.Contains("IncidentSourceMore"))
            {
                if (!string.IsNullOrEmpty(Row["IncidentSourceMore"].ToString()))
                {
                    sql += "" + " and IncidentSource = '" + EscapeSql(Row["IncidentSourceMore"]?.ToString()) + "'";
                }
            }
            if (Row.Table.Columns.Contains("DispMan"))
            {
                if (!string.IsNullOrEmpty(Row["DispMan"].ToString()))
                {
                    sql += "" + " and DispMan like '%" + EscapeSql(Row["DispMan"]?.ToString()) + "%'";
                }
            }
            
            // RoomSign, CustID, IncidentPlace, RegionalPlace and Duty are compared with = against
            // a quoted string, so only an exact value matches, with no partial matching.
            if (Row.Table.Columns.Contains("RoomSign"))
            {
                if (!string.IsNullOrEmpty(Row["RoomSign"].ToString()))
                {
                    sql += "" + " and RoomSign = '" + EscapeSql(Row["RoomSign"]?.ToString()) + "'";
                }
            }
            if (Row.Table.Columns.Contains("CustID"))
            {
                if (!string.IsNullOrEmpty(Row["CustID"].ToString()))
                {
                    sql += "" + " and CustID = '" + EscapeSql(Row["CustID"]?.ToString()) + "'";
                }
            }
            if (Row.Table.Columns.Contains("Phone"))
            {
                if (!string.IsNullOrEmpty(Row["Phone"].ToString()))
                {
                    sql += "" + " and Phone like '%" + EscapeSql(Row["Phone"]?.ToString()) + "%'";
                }
            }
            if (Row.Table.Columns.Contains("IncidentPlaceMore"))
            {
                if (!string.IsNullOrEmpty(Row["IncidentPlaceMore"].ToString()))
                {
                    sql += "" + " and IncidentPlace = '" + EscapeSql(Row["IncidentPlaceMore"]?.ToString()) + "'";
                }
            }
            if (Row.Table.Columns.Contains("RegionalPlace"))
            {
                if (!string.IsNullOrEmpty(Row["RegionalPlace"].ToString()))
                {
                    sql += "" + " and RegionalPlace = '" + EscapeSql(Row["RegionalPlace"]?.ToString()) + "'";
                }
            }
            if (Row.Table.Columns.Contains("Duty"))
            {
                if (!string.IsNullOrEmpty(Row["Duty"].ToString()))
                {
                    sql += "" + " and Duty = '" + EscapeSql(Row["Duty"]?.ToString()) + "'";
                }
            }
            if (Row.Table.Columns.Contains("Duty"))
            {
                if (!string.IsNullOrEmpty(Row["Duty"].ToString()))
                {
                    sql += "" + " and Duty = '" + EscapeSql(Row["Duty"]?.ToString()) + "'";
                }
            }
            if (Row.Table.Columns.Contains("BigCorpTypeID"))
            {
                if (!string.IsNullOrEmpty(Row["BigCorpTypeID"].ToString()))
                {
                    // The value loses its first and last characters before going to SqlInList, so
                    // a wrapped list such as [3,5] becomes 3,5 inside IN ( ). A one-character
                    // value makes Substring throw ArgumentOutOfRangeException, because the length
                    // argument becomes -1.
                    sql += "" + " and BigCorpTypeID in (" + SqlInList(Row["BigCorpTypeID"].ToString().Substring(1, Row["BigCorpTypeID"].ToString().Length - 2)) + ") ";
                }
            }
            
            if (Row.Table.Columns.Contains("AdmiMan"))
            {
                if (!string.IsNullOrEmpty(Row["AdmiMan"].ToString()))
                {
                    sql += "" + " and AdmiMan like '%" + EscapeSql(Row["AdmiMan"]?.ToString()) + "%'";
                }
            }
            // A date range is applied only when both its start and end fields are filled; if
            // either one is missing, the other is ignored as well. BETWEEN includes both ends, so
            // a start S and an end E keep rows stamped exactly at S or at E.
            if (Row.Table.Columns.Contains("IncidentDateStart") && Row.Table.Columns.Contains("IncidentDateEnd"))
            {
                if (!string.IsNullOrEmpty(Row["IncidentDateStart"].ToString()) && !string.IsNullOrEmpty(Row["IncidentDateEnd"].ToString()))
                {
                    sql += "" + " and IncidentDate between '" + EscapeSql(Row["IncidentDateStart"]?.ToString()) + "' and '" + EscapeSql(Row["IncidentDateEnd"]?.ToString()) + "'";
                }
            }
            if (Row.Table.Columns.Contains("ReserveDateStart") && Row.Table.Columns.Contains("ReserveDateEnd"))
            {
                if (!string.IsNullOrEmpty(Row["ReserveDateStart"].ToString()) && !string.IsNullOrEmpty(Row["ReserveDateEnd"].ToString()))
                {
                    sql += "" + " and ReserveDate between '" + EscapeSql(Row["ReserveDateStart"]?.ToString()) + "' and '" + EscapeSql(Row["ReserveDateEnd"]?.ToString()) + "'";
                }
            }
            if (Row.Table.Columns.Contains("MainEndDateStart") && Row.Table.Columns.Contains("MainEndDateEnd"))
            {
                if (!string.IsNullOrEmpty(Row["MainEndDateStart"].ToString()) && !string.IsNullOrEmpty(Row["MainEndDateEnd"].ToString()))
                {
                    sql += "" + " and MainEndDate between '" + EscapeSql(Row["MainEndDateStart"]?.ToString()) + "' and '" + EscapeSql(Row["MainEndDateEnd"]?.ToString()) + "'";
                }
            }
            // The IsBeoverdue field adds its own equality clause. If AchieveMore is also filled,
            // both clauses apply to the same column, and only rows equal to both values remain.
            if (Row.Table.Columns.Contains("IsBeoverdue"))
            {
                if (!string.IsNullOrEmpty(Row["IsBeoverdue"].ToString()))
                {
                    sql += "" + " and IsBeoverdue = '" + EscapeSql(Row["IsBeoverdue"]?.ToString()) + "'";
                }
            }
            
            // The overdue-hours comparison needs an Operat value and an IsBeoverdueHour value that
            // is neither empty nor the exact string "0". A value such as 0.0 passes this test and
            // yields a comparison with 0.0.
            if (Row.Table.Columns.Contains("Operat") && !string.IsNullOrEmpty(Row["Operat"].ToString()))
            {
                if (Row.Table.Columns.Contains("IsBeoverdueHour") && !string.IsNullOrEmpty(Row["IsBeoverdueHour"].ToString()) && Row["IsBeoverdueHour"].ToString() != "0")
                {
                    string operat = Row["Operat"].ToString().Trim();
                    decimal hour;
                    // The operator goes into the SQL as text, so after trimming it must equal one
                    // of the seven listed comparisons. The hour must parse as a decimal under
                    // invariant culture. If either check fails, the clause is dropped without any
                    // error being reported.
                    if (Array.IndexOf(new[] { "=", ">", "<", ">=", "<=", "<>", "!=" }, operat) >= 0
                        && decimal.TryParse(Row["IsBeoverdueHour"].ToString().Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out hour))
                    {
                        // Writing the parsed decimal back with invariant culture keeps a dot as
                        // the decimal point. For example, Operat ">=" and hour " 2.5 " give " and
                        // IsBeoverdueHour >= 2.5 ".
                        sql += "" + " and IsBeoverdueHour " + operat + " " + hour.ToString(CultureInfo.InvariantCulture) + " ";
                    }
                }
            }
            if (Row.Table.Columns.Contains("DealMan"))
            {
                if (!string.IsNullOrEmpty(Row["DealMan"].ToString()))
                {
                    sql += "" + " and DealMan like '%" + EscapeSql(Row["DealMan"]?.ToString()) + "%'";
                }
            }
            if (Row.Table.Columns.Contains("DealMan"))
            {
                if (!string.IsNullOrEmpty(Row["DealMan"].ToString()))
                {
                    sql += "" + " and DealMan like '%" + EscapeSql(Row["DealMan"]?.ToString()) + "%'";
                }
            }
            // The literal 否 keeps rows whose CloseGoBackTime is null. Any other non-empty isBack
            // value keeps rows where CloseGoBackTime is set.
            if (Row.Table.Columns.Contains("isBack"))
            {
                if (!string.IsNullOrEmpty(Row["isBack"].ToString()))
                {
                    if (Row["isBack"].ToString() == "否")
                    {
                        sql += "" + " and CloseGoBackTime is null";
                    }
                    else
                    {
                        sql += "" + " and CloseGoBackTime is not null";
                    }
                }
            }
            #endregion
            // An empty string means that no field produced a clause.
            return sql;
        }

        /// <summary>
        /// 判断事件处理指派岗位
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string JudeAssignedPost(DataTable Data)
        {
            //已指派岗位
            string sql = string.Format(@"select COUNT(1) from view_Sys_UserRole_Filter2 where sysRolecode in(
                        select RoleCode from Tb_HSPR_IncidentTypeAssignedPost where CorpTypeID in
                        (select BigCorpTypeID from view_HSPR_TorroTix_Search_Filter where IncidentID in ({0})))", SqlInList(Data.Rows[0]["IncidentID"].ToString()));
            // The query chains three lookups. The incidents whose IDs are in the IncidentID list
            // give their BigCorpTypeID values. Those values select role codes from
            // Tb_HSPR_IncidentTypeAssignedPost. The query then counts rows of
            // view_Sys_UserRole_Filter2 that hold any of those roles. GetSingle's scalar is
            // returned as text, such as "0" or "3", and the query runs on whatever
            // Bp.LoginSQLConnStr holds at the time of the call.
            return (new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).GetSingle(sql)).ToString();
        }

        /// <summary>
        /// 事件处理回访管理
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string IncidentCancelFinish(DataTable Data)
        {
            string retStr = "";
            int pageCount = 0;
            int recordCount = 0;
            DataRow Row = Data.Rows[0];
            // The base condition keeps only rows with DrClass 1 and a CloseGoBackTime. ISNULL maps
            // a null time to 0, so such a row fails the != 0 test and is left out.
            string _sql = "   and ISNULL(CloseGoBackTime,0)!=0 AND DrClass=1 ";
            // Community scope: a CommIDs list other than "0" takes priority. Otherwise a login
            // CommID of "0" adds no community filter, and any other login CommID limits rows to
            // that one community. For example, an empty CommIDs and a LoginCommID of 12 give " and
            // CommID = 12 ".
            if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString()) && Row["CommIDs"].ToString() != "0")
            {
                _sql += " and CommID in( " + SqlInList(Row["CommIDs"].ToString()) + " ) ";
            }
            else
            {
                if (Bp.LoginCommID == "0")
                {

                }
                else
                {
                    _sql += " and CommID = " + Bp.LoginCommID + " ";
                }
            }
            // Organization scope is skipped for an empty code and for the codes "0" and "01". Any
            // other code is appended without quotes, so the comparison is written as a bare
            // literal.
            if (!string.IsNullOrEmpty(Bp.LoginOrganCode) && Bp.LoginOrganCode != "0" && Bp.LoginOrganCode != "01")
            {
                _sql += " and OrganCode = " + Bp.LoginOrganCode + " ";
            }
            // Each field is read into a local only when its column exists. A missing column or a
            // DBNull cell leaves the local as "", and the checks below treat "" as "do not filter
            // on this field".
            string mark = "";
            if (Row.Table.Columns.Contains("IsDelete"))
            {
                mark = Row["IsDelete"].ToString();
            }
            string IncidentNum = "";
            if (Row.Table.Columns.Contains("IncidentNum"))
            {
                IncidentNum = Row["IncidentNum"].ToString();
            }
            string CoordinateNum = "";
            if (Row.Table.Columns.Contains("CoordinateNum"))
            {
                CoordinateNum = Row["CoordinateNum"].ToString();
            }
            string SelClass = "";
            if (Row.Table.Columns.Contains("SelClass"))
            {
                SelClass = Row["SelClass"].ToString();
            }
            string InfoSource = "";
            if (Row.Table.Columns.Contains("InfoSource"))
            {
                InfoSource = Row["InfoSource"].ToString();
            }
            string IncidentSource = "";
            if (Row.Table.Columns.Contains("IncidentSource"))
            {
                IncidentSource = Row["IncidentSource"].ToString();
            }
            string RegionSNum = "";
            if (Row.Table.Columns.Contains("RegionSNum"))
            {
                RegionSNum = Row["RegionSNum"].ToString();
            }
            string BuildSNum = "";
            if (Row.Table.Columns.Contains("BuildSNum"))
            {
                BuildSNum = Row["BuildSNum"].ToString();
            }
            string RoomSign = "";
            if (Row.Table.Columns.Contains("RoomSign"))
            {
                RoomSign = Row["RoomSign"].ToString();
            }
            string CustName = "";
            if (Row.Table.Columns.Contains("CustName"))
            {
                CustName = Row["CustName"].ToString();
            }
            string Phone = "";
            if (Row.Table.Columns.Contains("Phone"))
            {
                Phone = Row["Phone"].ToString();
            }
            string IncidentPlace = "";
            if (Row.Table.Columns.Contains("IncidentPlace"))
            {
                IncidentPlace = Row["IncidentPlace"].ToString();
            }
            string RegionalPlace = "";
            if (Row.Table.Columns.Contains("RegionalPlace"))
            {
                RegionalPlace = Row["RegionalPlace"].ToString();
            }
            string Duty = "";
            if (Row.Table.Columns.Contains("Duty"))
            {
                Duty = Row["Duty"].ToString();
            }
            string IsTousu = "";
            if (Row.Table.Columns.Contains("IsTousu"))
            {
                IsTousu = Row["IsTousu"].ToString();
            }
            string DueAmount = "";
            if (Row.Table.Columns.Contains("DueAmount"))
            {
                DueAmount = Row["DueAmount"].ToString();
            }
            string EqId = "";
            if (Row.Table.Columns.Contains("EqId"))
            {
                EqId = Row["EqId"].ToString();
            }
            string IncidentDate1 = "";
            if (Row.Table.Columns.Contains("IncidentDate1"))
            {
                IncidentDate1 = Row["IncidentDate1"].ToString();
            }
            string IncidentDate2 = "";
            if (Row.Table.Columns.Contains("IncidentDate2"))
            {
                IncidentDate2 = Row["IncidentDate2"].ToString();
            }
            string ReserveStatrDate = "";
            if (Row.Table.Columns.Contains("ReserveStatrDate"))
            {
                ReserveStatrDate = Row["ReserveStatrDate"].ToString();
            }
            string ReserveEndDate = "";
            if (Row.Table.Columns.Contains("ReserveEndDate"))
            {
                ReserveEndDate = Row["ReserveEndDate"].ToString();
            }
            string DispStartDate = "";
            if (Row.Table.Columns.Contains("DispStartDate"))
            {
                DispStartDate = Row["DispStartDate"].ToString();
            }
            string DispEndDate = "";
            if (Row.Table.Columns.Contains("DispEndDate"))
            {
                DispEndDate = Row["DispEndDate"].ToString();
            }
            string MainEndDate1 = "";
            if (Row.Table.Columns.Contains("MainEndDate1"))
            {
                MainEndDate1 = Row["MainEndDate1"].ToString();
            }
            string MainEndDate2 = "";
            if (Row.Table.Columns.Contains("MainEndDate2"))
            {
                MainEndDate2 = Row["MainEndDate2"].ToString();
            }
            string CloseGoBackStartTime = "";
            if (Row.Table.Columns.Contains("CloseGoBackStartTime"))
            {
                CloseGoBackStartTime = Row["CloseGoBackStartTime"].ToString();
            }
            string CloseGoBackEndTime = "";
            if (Row.Table.Columns.Contains("CloseGoBackEndTime"))
            {
                CloseGoBackEndTime = Row["CloseGoBackEndTime"].ToString();
            }
            string AdmiMan = "";
            if (Row.Table.Columns.Contains("AdmiMan"))
            {
                AdmiMan = Row["AdmiMan"].ToString();
            }
            string DispMan = "";
            if (Row.Table.Columns.Contains("DispMan"))
            {
                DispMan = Row["DispMan"].ToString();
            }
            string FinishUser = "";
            if (Row.Table.Columns.Contains("FinishUser"))
            {
                FinishUser = Row["FinishUser"].ToString();
            }
            string CloseGoBackUser = "";
            if (Row.Table.Columns.Contains("CloseGoBackUser"))
            {
                CloseGoBackUser = Row["CloseGoBackUser"].ToString();
            }
            // Unlike GetsqlByMore, these filters use exact equality, so an IncidentNum of 123 does
            // not match 0123. IsDelete is compared after ISNULL maps null to 0, so a mark of "0"
            // also keeps rows that have no IsDelete value.
            if (mark != "")
            {
                _sql += " and ISNULL(IsDelete,0)='" + EscapeSql(mark) + "'";
            }
            if (IncidentNum != "")
            {
                _sql += " and IncidentNum='" + EscapeSql(IncidentNum) + "'";
            }
            if (CoordinateNum != "")
            {
                _sql += " and CoordinateNum='" + EscapeSql(CoordinateNum) + "'";
            }
            if (SelClass != "")
            {
                // SelClass is compared with the first character of ClassID, so a SelClass of 2
                // keeps ClassIDs such as 201 and 25.
                _sql += " and substring(ClassID,1,1)='" + EscapeSql(SelClass) + "'";
            }
            if (InfoSource!="")
            {
                _sql += " and IncidentMode='"+ EscapeSql(InfoSource) + "'";
            }
            if (IncidentSource != "")
            {
                _sql += " and IncidentSource='" + EscapeSql(IncidentSource) + "'";
            }
            if (RegionSNum != "")
            {
                _sql += " and RegionSNum='" + EscapeSql(RegionSNum) + "'";
            }
            if (BuildSNum != "")
            {
                _sql += " and BuildSNum='" + EscapeSql(BuildSNum) + "'";
            }
            if (RoomSign != "")
            {
                _sql += " and RoomSign='" + EscapeSql(RoomSign) + "'";
            }
            if (CustName != "")
            {
                _sql += " and CustName='" + EscapeSql(CustName) + "'";
            }
            if (Phone != "")
            {
                _sql += " and Phone='" + EscapeSql(Phone) + "'";
            }
            if (IncidentPlace != "")
            {
                _sql += " and IncidentPlace='" + EscapeSql(IncidentPlace) + "'";
            }
            if (RegionalPlace != "")
            {
                _sql += " and RegionalPlace='" + EscapeSql(RegionalPlace) + "'";
            }
            if (Duty != "")
            {
                _sql += " and Duty='" + EscapeSql(Duty) + "'";
            }
            if (IsTousu != "")
            {
                _sql += " and IsTousu='" + EscapeSql(IsTousu) + "'";
            }
            if (DueAmount != "")
            {
                // A DueAmount of 是 keeps rows whose amount is positive. Any other non-empty value
                // keeps rows whose amount is null or zero.
                if (DueAmount=="是")
                {
                    _sql += " and ISNULL(DueAmount,0) > 0";
                }
                else
                {
                    _sql += " and ISNULL(DueAmount,0) = 0";
                }
            }
            if (EqId != "")
            {
                // The value of the EqId field is not used. Any non-empty input keeps only rows
                // whose EqId is neither null nor 0.
                _sql += " and ISNULL(EqId,0)!=0";
            }
            // Each bound of these date ranges is applied on its own, so a start with no end
            // filters from that point onward. The >= and <= comparisons include both ends.
            if (IncidentDate1 != "")
            {
                _sql += " and IncidentDate >='" + EscapeSql(IncidentDate1) + "'";
            }
            if (IncidentDate2 != "")
            {
                _sql += " and IncidentDate <='" + EscapeSql(IncidentDate2) + "'";
            }
            if (ReserveStatrDate != "")
            {
                _sql += " and ReserveDate >='" + EscapeSql(ReserveStatrDate) + "'";
            }
            if (ReserveEndDate != "")
            {
                _sql += " and ReserveDate <='" + EscapeSql(ReserveEndDate) + "'";
            }
            if (DispStartDate != "")
            {
                _sql += " and DispDate >='" + EscapeSql(DispStartDate) + "'";
            }
            if (DispEndDate != "")
            {
                _sql += " and DispDate <='" + EscapeSql(DispEndDate) + "'";
            }
            if (MainEndDate1 != "")
            {
                _sql += " and MainEndDate >='" + EscapeSql(MainEndDate1) + "'";
            }
            if (MainEndDate2 != "")
            {
                _sql += " and MainEndDate <='" + EscapeSql(MainEndDate2) + "'";
            }
            if (CloseGoBackStartTime != "")
            {
                _sql += " and CloseGoBackTime >='" + EscapeSql(CloseGoBackStartTime) + "'";
            }
            if (CloseGoBackEndTime != "")
            {
                // The CloseGoBackTime end bound uses < rather than <=, unlike the other end bounds
                // in this method. A row timed exactly at CloseGoBackEndTime is therefore excluded.
                _sql += " and CloseGoBackTime <'" + EscapeSql(CloseGoBackEndTime) + "'";
            }
            if (AdmiMan != "")
            {
                _sql += " and AdmiMan='" + EscapeSql(AdmiMan) + "'";
            }
            if (DispMan != "")
            {
                _sql += " and DispMan='" + EscapeSql(DispMan) + "'";
            }
            if (FinishUser != "")
            {
                _sql += " and FinishUser='" + EscapeSql(FinishUser) + "'";
            }
            if (CloseGoBackUser != "")
            {
                _sql += " and CloseGoBackUser='" + EscapeSql(CloseGoBackUser) + "'";
            }
            string TypeID = "";
            if (Row.Table.Columns.Contains("TypeID"))
            {
                TypeID = Row["TypeID"].ToString();
            }
            // The type list is taken from the TypeID column but applied only when isBigCorpTypeID
            // is non-empty. It loses its first and last characters, as in GetsqlByMore, and then
            // filters FineCorpTypeID.
            if (Row.Table.Columns.Contains("isBigCorpTypeID") && !string.IsNullOrEmpty(Row["isBigCorpTypeID"].ToString()))
            {
                if (TypeID != "")
                {
                    _sql += " and FineCorpTypeID in (" + SqlInList(TypeID.Substring(1, TypeID.Length - 2)) +") ";
                }
            }
            // The finished fragment replaces whatever Bp.LoginExcelSQL held before the query runs.
            // It stays stored even if GetList then throws.
            Bp.LoginExcelSQL = _sql.ToString();
            // The page and rows columns must exist and be numeric, or Convert.ToInt32 throws. The
            // call also passes the sort field IncidentDate, the view
            // VIEW_HSPR_IncidentCloseGoBack_Search_filter and the key IncidentID, and GetList
            // reports the page count and record count through the out arguments.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, _sql.ToString(), Convert.ToInt32(Row["page"])
                               , Convert.ToInt32(Row["rows"].ToString()), "IncidentDate", 1, "VIEW_HSPR_IncidentCloseGoBack_Search_filter", "IncidentID");
            // The whole DataSet goes to JSONHelper.ToEasyUiGrid, and that text is the method's
            // result.
            retStr = JSONHelper.ToEasyUiGrid(ds);
            return retStr;
        }

        /// <summary>
        /// 事件转发查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string IncidentTransmitSearch(DataTable Data)
        {
            int pageCount, recordCount;
            // When the session has no connection string, that of the login company's database is
            // used and stored on the session, before GetSQL reads from it.
            if (Bp.LoginSQLConnStr == "")
            {
                Bp.LoginSQLConnStr = new BusinessRule.VelneRo().GetConnStr(Bp.LoginCorpID);
            }
            // GetSQL supplies the starting condition from the same table. Every clause below is
            // appended to whatever text it returns.
            string sql = GetSQL(Data);
            DataRow Row = Data.Rows[0];
           
            #region
            // A value made only of spaces counts as absent. SpaceId is a comma list turned into
            // quoted items: 12,34 first becomes ,'12','34', and after the leading comma is cut it
            // becomes '12','34'.
            if (Row.Table.Columns.Contains("SpaceId") && Row["SpaceId"].ToString().Trim() != "")
            {
                string[] arr = Row["SpaceId"].ToString().Trim().Split(',');
                string strs = "";
                foreach (var item in arr)
                {
                    strs += ",'" + item + "'";
                }
                if (strs.Length > 2)
                    strs = strs.Substring(1, strs.Length - 1);
                // EscapeSql doubles the item quotes so that the whole list forms one SQL literal,
                // and CHARINDEX keeps a row when its SpaceId appears anywhere in that text.
                // Because this is a substring test, a SpaceId of 2 also matches the text '12'.
                sql += " AND charindex(SpaceId,'" + EscapeSql(strs) + "')>0";
            }
            // Uses the same community rule as IncidentCancelFinish: a CommIDs list other than "0"
            // first, otherwise the login CommID unless that is "0".
            if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString()) && Row["CommIDs"].ToString() != "0")
            {
                sql += " and CommID in( " + SqlInList(Row["CommIDs"].ToString()) + " ) ";
            }
            else
            {
                if (Bp.LoginCommID == "0")
                {

                }
                else
                {
                    sql += " and CommID = " + Bp.LoginCommID + " ";
                }
            }
            // Uses the same organization rule: empty, "0" and "01" add no clause, and any other
            // code is appended unquoted.
            if (!string.IsNullOrEmpty(Bp.LoginOrganCode) && Bp.LoginOrganCode != "0" && Bp.LoginOrganCode != "01")
            {
                sql += " and OrganCode = " + Bp.LoginOrganCode + " ";
            }
            // Here the type list comes from the BigCorpTypeID column, not TypeID. It is still
            // applied only when isBigCorpTypeID is non-empty, and it loses its first and last
            // characters before SqlInList.
            string TypeID = "";
            if (Row.Table.Columns.Contains("BigCorpTypeID"))
            {
                TypeID = Row["BigCorpTypeID"].ToString();
            }
            if (Row.Table.Columns.Contains("isBigCorpTypeID") && !string.IsNullOrEmpty(Row["isBigCorpTypeID"].ToString()))
            {
                if (TypeID != "")
                {
                    sql += " and FineCorpTypeID in (" + SqlInList(TypeID.Substring(1, TypeID.Length - 2)) + ") ";
                }
            }
            // TransmitDate1 is an inclusive lower bound and TransmitDate2 an exclusive upper bound
            // on TransmitDateTime, and each one applies on its own. The emptiness test uses the
            // trimmed value, but the untrimmed value is what gets quoted.
            if (Row.Table.Columns.Contains("TransmitDate1") && Row["TransmitDate1"].ToString().Trim() != "")
            {
                sql += " AND TransmitDateTime>='" + EscapeSql(Row["TransmitDate1"].ToString()) + "' ";
            }
            if (Row.Table.Columns.Contains("TransmitDate2") && Row["TransmitDate2"].ToString().Trim() != "")
            {
                sql += " AND TransmitDateTime<'" + EscapeSql(Row["TransmitDate2"].ToString()) + "' ";
            }
            // TranMan is matched exactly against the view's UserName column.
            if (Row.Table.Columns.Contains("TranMan") && Row["TranMan"].ToString().Trim() != "")
            {
                sql += " AND UserName='" + EscapeSql(Row["TranMan"].ToString()) + "' ";
            }
            // The fragment, including GetSQL's part, overwrites Bp.LoginExcelSQL before the query
            // runs.
            Bp.LoginExcelSQL = sql;
            // Rows are sorted by CommID and then IncidentDate, read from
            // View_HSPR_IncidentTransmit_Filter and keyed by IID. Missing or non-numeric page or
            // rows values make Convert.ToInt32 throw, because this method has no catch.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sql.ToString(), Convert.ToInt32(Row["page"])
                , Convert.ToInt32(Row["rows"].ToString()), "CommID,IncidentDate", 1, "View_HSPR_IncidentTransmit_Filter", "IID");
            string retStr = JSONHelper.ToEasyUiGrid(ds);
            #endregion
            return retStr;
        }
        /// <summary>
        /// 主办单位转办抢单查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SelectForwardListNew(DataTable Data)
        {
            string retStr = "";
            // Everything runs inside try. A missing row, a non-numeric page or a failed query
            // therefore comes back as ordinary result text instead of an exception.
            try
            {
                DataRow row = Data.Rows[0];
                string ForwardID = "";
                // The base condition keeps rows whose IsDelete is null or 0.
                string strWhere = " AND isnull(IsDelete,0) = 0 ";
                // The community rule differs from the other searches. When a CommIDs column exists
                // but is empty or "0", no community filter is added and the login CommID is
                // ignored. The login CommID applies only when the column is missing altogether.
                if (row.Table.Columns.Contains("CommIDs"))
                {
                    if (!string.IsNullOrEmpty(row["CommIDs"].ToString()) && row["CommIDs"].ToString() != "0")
                    {
                        strWhere += " and CommID in( " + SqlInList(row["CommIDs"].ToString()) + " ) ";
                    }
                }
                else
                {
                    if (Bp.LoginCommID == "0")
                    {

                    }
                    else
                    {
                        strWhere += " and CommID = " + Bp.LoginCommID + " ";
                    }
                }
                // Fields in this method are read with IsNullOrWhiteSpace, so a value made only of
                // spaces counts as empty.
                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(row["IncidentID"].ToString()))
                {
                    ForwardID = row["IncidentID"].ToString();
                }
                if (ForwardID != "")
                {
                    // IncidentID, DrClass, RoomID, CustID and IsTousu pass through
                    // AppGlobal.StrToLong and are written unquoted as whole numbers rather than as
                    // quoted text.
                    strWhere = strWhere + " and IncidentID = " + AppGlobal.StrToLong(ForwardID).ToString();
                }
                string IncidentNum = "";
                if (Data.Columns.Contains("IncidentNum") && !string.IsNullOrWhiteSpace(row["IncidentNum"].ToString()))
                {
                    IncidentNum = row["IncidentNum"].ToString();
                }
                if (IncidentNum != "")
                {
                    strWhere = strWhere + " and IncidentNum like '%" + EscapeSql(IncidentNum) + "%'";
                }
                string CoordinateNum = "";
                if (Data.Columns.Contains("CoordinateNum") && !string.IsNullOrWhiteSpace(row["CoordinateNum"].ToString()))
                {
                    CoordinateNum = row["CoordinateNum"].ToString(); ;
                }
                if (CoordinateNum != "")
                {
                    strWhere = strWhere + " and CoordinateNum like '%" + EscapeSql(CoordinateNum) + "%'";
                }
                string DrClass = "";
                // A DrClass of "0" is treated like an empty field, so it widens the search instead
                // of filtering for class 0.
                if (Data.Columns.Contains("DrClass") && !string.IsNullOrWhiteSpace(row["DrClass"].ToString()) && row["DrClass"].ToString() != "0")
                {
                    DrClass = row["DrClass"].ToString();
                }
                if (DrClass != "")
                {
                    strWhere = strWhere + " and DrClass = " + AppGlobal.StrToLong(DrClass).ToString();
                }

                string InfoSource = "";
                if (Data.Columns.Contains("hiInfoSource") && !string.IsNullOrWhiteSpace(row["hiInfoSource"].ToString()))
                {
                    InfoSource = row["hiInfoSource"].ToString();
                }
                if (InfoSource != "")
                {
                    // hiInfoSource is a comma list whose items are escaped and quoted one by one.
                    // A,B builds ,'A','B', Substring(1) drops the leading comma, and the clause
                    // becomes IncidentMode in ('A','B').
                    string[] arr = InfoSource.Split(',');
                    string strs = "";
                    foreach (var item in arr)
                    {
                        strs += ",'" + EscapeSql(item) + "'";
                    }
                    if (strs.Length > 2)
                        strs = strs.Substring(1, strs.Length - 1);
                    strWhere = strWhere + " AND IncidentMode in (" + strs + ")";
                }
                string RoomID = "";
                if (Data.Columns.Contains("RoomID") && !string.IsNullOrWhiteSpace(row["RoomID"].ToString()))
                {
                    RoomID = row["RoomID"].ToString();
                }
                if (RoomID != "")
                {
                    strWhere = strWhere + " and RoomID = " + AppGlobal.StrToLong(RoomID).ToString();
                }

                string CustID = "";
                if (Data.Columns.Contains("CustID") && !string.IsNullOrWhiteSpace(row["CustID"].ToString()))
                {
                    CustID = row["CustID"].ToString();
                }
                if (CustID != "")
                {
                    strWhere = strWhere + " and CustID = " + AppGlobal.StrToLong(CustID).ToString();
                }

                string Phone = "";
                if (Data.Columns.Contains("Phone") && !string.IsNullOrWhiteSpace(row["Phone"].ToString()))
                {
                    Phone = row["Phone"].ToString();
                }
                if (Phone != "")
                {
                    strWhere = strWhere + " and Phone like '%" + EscapeSql(Phone) + "%'";
                }
                string IncidentPlace = "";
                if (Data.Columns.Contains("IncidentPlace") && !string.IsNullOrWhiteSpace(row["IncidentPlace"].ToString()))
                {
                    IncidentPlace = row["IncidentPlace"].ToString();
                }
                if (IncidentPlace != "")
                {
                    strWhere = strWhere + " and IncidentPlace = '" + EscapeSql(IncidentPlace) + "'";
                }
                string RegionalPlace = "";
                if (Data.Columns.Contains("RegionalPlace") && !string.IsNullOrWhiteSpace(row["RegionalPlace"].ToString()))
                {
                    RegionalPlace = row["RegionalPlace"].ToString();
                }
                if (RegionalPlace != "")
                {
                    // RegionalPlace uses LIKE here, whereas IncidentPlace, Duty, RegionSNum,
                    // BuildSNum and IncidentSource below require exact matches.
                    strWhere = strWhere + " and RegionalPlace like '%" + EscapeSql(RegionalPlace) + "%'";
                }
                string Duty = "";
                if (Data.Columns.Contains("Duty") && !string.IsNullOrWhiteSpace(row["Duty"].ToString()))
                {
                    Duty = row["Duty"].ToString();
                }
                if (Duty != "")
                {
                    strWhere = strWhere + " and Duty = '" + EscapeSql(Duty) + "'";
                }
                string TypeID = "";
                if (row.Table.Columns.Contains("BigCorpTypeID"))
                {
                    TypeID = row["BigCorpTypeID"].ToString();
                }
                // The type list comes from BigCorpTypeID and needs a non-empty isBigCorpTypeID. It
                // loses its first and last characters, as in the other searches.
                if (row.Table.Columns.Contains("isBigCorpTypeID") && !string.IsNullOrEmpty(row["isBigCorpTypeID"].ToString()))
                {
                    if (TypeID != "")
                    {
                        strWhere = strWhere + " and  FineCorpTypeID in (" + SqlInList(TypeID.Substring(1, TypeID.Length - 2)) + ") ";
                    }
                }
                string IsTousu = "";
                if (Data.Columns.Contains("IsTousu") && !string.IsNullOrWhiteSpace(row["IsTousu"].ToString()))
                {
                    IsTousu = row["IsTousu"].ToString();
                }
                if (IsTousu != "")
                {
                    strWhere = strWhere + " and IsTousu = " + AppGlobal.StrToLong(IsTousu).ToString();
                }

                string ForwardType = "";
                if (Data.Columns.Contains("ForwardType") && !string.IsNullOrWhiteSpace(row["ForwardType"].ToString()))
                {
                    ForwardType = row["ForwardType"].ToString();
                }
                if (ForwardType != "")
                {
                    strWhere = strWhere + " and ForwardType = '" + EscapeSql(ForwardType) + "'";
                }
                string ForwardUser = "";
                if (Data.Columns.Contains("ForwardUser") && !string.IsNullOrWhiteSpace(row["ForwardUser"].ToString()))
                {
                    ForwardUser = row["ForwardUser"].ToString();
                }
                if (ForwardUser != "")
                {
                    strWhere = strWhere + " and ForwardUser like '%" + EscapeSql(ForwardUser) + "%'";
                }
                string OverdueReason = "";
                // The hiOverdueReason field filters the OverdueReason column with a substring
                // match.
                if (Data.Columns.Contains("hiOverdueReason") && !string.IsNullOrWhiteSpace(row["hiOverdueReason"].ToString()))
                {
                    OverdueReason = row["hiOverdueReason"].ToString();
                }
                if (OverdueReason != "")
                {
                    strWhere = strWhere + " and OverdueReason like '%" + EscapeSql(OverdueReason) + "%'";
                }

                string AdmiMan = "";
                if (Data.Columns.Contains("AdmiMan") && !string.IsNullOrWhiteSpace(row["AdmiMan"].ToString()))
                {
                    AdmiMan = row["AdmiMan"].ToString();
                }
                if (AdmiMan != "")
                {
                    strWhere = strWhere + " and AdmiMan like '%" + EscapeSql(AdmiMan) + "%'";
                }
                string IncidentDate1 = "";
                if (Data.Columns.Contains("IncidentDate1") && !string.IsNullOrWhiteSpace(row["IncidentDate1"].ToString()))
                {
                    IncidentDate1 = row["IncidentDate1"].ToString();
                }
                string IncidentDate2 = "";
                if (Data.Columns.Contains("IncidentDate2") && !string.IsNullOrWhiteSpace(row["IncidentDate2"].ToString()))
                {
                    IncidentDate2 = row["IncidentDate2"].ToString();
                }
                // Each date bound in this method is inclusive and applies on its own, so
                // IncidentDate1 with no IncidentDate2 keeps everything from that point onward.
                if (IncidentDate1 != "")
                {
                    strWhere = strWhere + " and IncidentDate >='" + EscapeSql(IncidentDate1) + "'";
                }
                if (IncidentDate2 != "")
                {
                    strWhere = strWhere + " and IncidentDate <='" + EscapeSql(IncidentDate2) + "'";
                }
                string ReserveDate1 = "";
                if (Data.Columns.Contains("ReserveDate1") && !string.IsNullOrWhiteSpace(row["ReserveDate1"].ToString()))
                {
                    ReserveDate1 = row["ReserveDate1"].ToString();
                }
                string ReserveDate2 = "";
                if (Data.Columns.Contains("ReserveDate2") && !string.IsNullOrWhiteSpace(row["ReserveDate2"].ToString()))
                {
                    ReserveDate2 = row["ReserveDate2"].ToString();
                }
                if (ReserveDate1 != "")
                {
                    strWhere = strWhere + " and ReserveDate >='" + EscapeSql(ReserveDate1) + "'";
                }
                if (ReserveDate2 != "")
                {
                    strWhere = strWhere + " and ReserveDate <='" + EscapeSql(ReserveDate2) + "'";
                }
                string ForwardDateTime1 = "";

                if (Data.Columns.Contains("ForwardDateTime1") && !string.IsNullOrWhiteSpace(row["ForwardDateTime1"].ToString()))
                {
                    ForwardDateTime1 = row["ForwardDateTime1"].ToString();
                }
                string ForwardDateTime2 = "";
                if (Data.Columns.Contains("ForwardDateTime2") && !string.IsNullOrWhiteSpace(row["ForwardDateTime2"].ToString()))
                {
                    ForwardDateTime2 = row["ForwardDateTime2"].ToString();
                }
                // ForwardDateTime bounds are both inclusive here, unlike the exclusive upper bound
                // that IncidentTransmitSearch uses for TransmitDateTime.
                if (ForwardDateTime1 != "")
                {
                    strWhere = strWhere + " and ForwardDateTime >='" + EscapeSql(ForwardDateTime1) + "'";
                }
                if (ForwardDateTime2 != "")
                {
                    strWhere = strWhere + " and ForwardDateTime <='" + EscapeSql(ForwardDateTime2) + "'";
                }
                string DispMan = "";
                if (Data.Columns.Contains("DispMan") && !string.IsNullOrWhiteSpace(row["DispMan"].ToString()))
                {
                    DispMan = row["DispMan"].ToString();
                }
                if (DispMan != "")
                {
                    strWhere = strWhere + " and DispMan like '%" + EscapeSql(DispMan) + "%'";
                }
                string IncidentMan = "";
                if (Data.Columns.Contains("IncidentMan") && !string.IsNullOrWhiteSpace(row["IncidentMan"].ToString()))
                {
                    IncidentMan = row["IncidentMan"].ToString();
                }
                if (IncidentMan != "")
                {
                    strWhere = strWhere + " and IncidentMan = '" + EscapeSql(IncidentMan) + "'";
                }
                string DealMan = "";
                if (Data.Columns.Contains("DealMan") && !string.IsNullOrWhiteSpace(row["DealMan"].ToString()))
                {
                    DealMan = row["DealMan"].ToString();
                }
                if (DealMan != "")
                {
                    strWhere = strWhere + " and DealMan like '%" + EscapeSql(DealMan) + "%'";
                }

                string RegionSNum = "";
                if (Data.Columns.Contains("RegionSNum") && !string.IsNullOrWhiteSpace(row["RegionSNum"].ToString()))
                {
                    RegionSNum = row["RegionSNum"].ToString();
                }
                if (RegionSNum != "")
                {
                    strWhere = strWhere + " and RegionSNum = '" + EscapeSql(RegionSNum) + "'";
                }
                string UserName = "";
                if (Data.Columns.Contains("UserName") && !string.IsNullOrWhiteSpace(row["UserName"].ToString()))
                {
                    UserName = row["UserName"].ToString();
                }
                if (UserName != "")
                {
                    strWhere = strWhere + " and UserName like '%" + EscapeSql(UserName) + "%'";
                }

                string BuildSNum = "";
                if (Data.Columns.Contains("BuildSNum") && !string.IsNullOrWhiteSpace(row["BuildSNum"].ToString()))
                {
                    BuildSNum = row["BuildSNum"].ToString();
                }
                if (BuildSNum != "")
                {
                    strWhere = strWhere + " and BuildSNum = '" + EscapeSql(BuildSNum) + "'";
                }
                string IncidentSource = "";
                if (Data.Columns.Contains("IncidentSource") && !string.IsNullOrWhiteSpace(row["IncidentSource"].ToString()))
                {
                    IncidentSource = row["IncidentSource"].ToString();
                }
                if (IncidentSource != "")
                {
                    strWhere = strWhere + " and IncidentSource = '" + EscapeSql(IncidentSource) + "'";
                }
                string DueAmount = "";
                if (Data.Columns.Contains("DueAmount") && !string.IsNullOrWhiteSpace(row["DueAmount"].ToString()))
                {
                    DueAmount = row["DueAmount"].ToString();
                }
                if (DueAmount != "")
                {
                    // A DueAmount of 是 keeps positive amounts. Any other non-empty value keeps
                    // rows whose amount is null or zero.
                    if (DueAmount == "是")
                    {
                        strWhere += " and ISNULL(DueAmount,0) > 0";
                    }
                    else
                    {
                        strWhere += " and ISNULL(DueAmount,0) = 0";
                    }
                }
                string EqId = "";
                if (Data.Columns.Contains("EqId") && !string.IsNullOrWhiteSpace(row["EqId"].ToString()))
                {
                    EqId = row["EqId"].ToString();
                }
                if (EqId != "")
                {
                    // An EqId of "1" keeps rows whose EqId is non-empty, and any other value keeps
                    // rows where it is null or empty. The comparison is with '' here, not with 0
                    // as in IncidentCancelFinish.
                    if (EqId=="1")
                    {
                        strWhere += " and ISNULL(EqId,'')!= '' ";
                    }
                    else
                    {
                        strWhere += " and ISNULL(EqId,'') = ''";
                    }
                }

                string MacRoName = "";
                // MacRoName skips the whitespace check used above, so a value made only of spaces
                // still adds an equality filter.
                if (Data.Columns.Contains("MacRoName"))
                {
                    MacRoName = row["MacRoName"].ToString();
                }
                if (MacRoName != "")
                {
                    strWhere = strWhere + " and MacRoName='" + EscapeSql(MacRoName) + "'";
                }

                // The fragment replaces Bp.LoginExcelSQL before the query runs, so it is stored
                // even if the query then fails.
                Bp.LoginExcelSQL = strWhere;
                int pageCount = 0;
                int recordCount = 0;
                // Rows come from view_HSPR_IncidentForwardNew_Search_Filter, sorted by
                // ForwardDateTime and keyed by IID.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere.ToString(), Convert.ToInt32(row["page"])
                    , Convert.ToInt32(row["rows"].ToString()), "ForwardDateTime", 1, "view_HSPR_IncidentForwardNew_Search_Filter", "IID");
                // Only the first table of the DataSet is converted, and the converter is
                // JSONHelper.DataTableToEasyUiJson, not ToEasyUiGrid.
                retStr = JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
               
            }
            catch (Exception ex)
            {
                // ex.ToString gives the exception type, message and stack trace after the fixed
                // prefix, so a caller cannot tell an error from data by type alone.
                retStr = "出现错误" + ex.ToString();
            }
            return retStr;
        }

        /// <summary>
        ///获取动态列
        /// </summary>
        /// <returns></returns>
        private string GetDynamicsColumn(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow Row = Data.Rows[0];
            // The condition stays empty, so no filter is applied.
            string _sql = "";

            // The call pages through Tb_HSPR_IncidentForward sorted by ForwardDateTime and keyed
            // by IID. Only the page and rows values of the first row are used.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, _sql.ToString(), Convert.ToInt32(Row["page"])
             , Convert.ToInt32(Row["rows"].ToString()), "ForwardDateTime", 1, "Tb_HSPR_IncidentForward", "IID");
            // The DataSet is returned as EasyUI grid JSON, in the same way as in
            // IncidentCancelFinish.
            string retStr = JSONHelper.ToEasyUiGrid(ds);
            return retStr;
        }
    }
}
