/*
 * Builds a SQL filter for two paged incident searches and returns what GetPrimaryDBList gives for
 * it. The first search starts from DispType 1 and DealState 0; the second starts from DealState 1
 * in the login community. Each search reads its criteria from the first row of the passed
 * DataTable. A criterion is skipped when its column is absent or its value is empty. Every
 * condition is appended to a StringBuilder as a fragment that begins with " and ". An IsMore value
 * chooses between a short and a long criteria set. Quoted user text goes through EscapeSqlText, or
 * through AppGlobal.ToWildcard for the UserName and RoomSign LIKE patterns.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Model;
using ELBELIA.DBUtility;

namespace Libraries
{
    public partial class IncidentAcceptNew_Search : PubInfo
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a SQL string literal without
        /// ending it early; for example it's becomes it''s. A null value becomes the empty string.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Decides whether the overdue-hours condition may be added. The callers place both the
        /// operator and the hour into the SQL unquoted, so this requires the trimmed operator to be
        /// one of the seven listed comparisons and the hours to parse as a decimal. For example
        /// "&gt;=" with "2.5" passes, while "like" or "2h" fails.
        /// </summary>
        private static bool IsSafeHourFilter(string operat, string hours)
        {
            decimal value;
            string[] operators = { "=", ">", "<", ">=", "<=", "<>", "!=" };
            return operators.Contains(operat.Trim()) && decimal.TryParse(hours, out value);
        }

        /// <summary>
        /// Builds the filter for incidents that are not deleted, have DispType 1, DrClass 1 and
        /// DealState 0, then narrows them by community and by the criteria in the first row of
        /// Data. Data must hold at least one row, and that row must have page and rows columns,
        /// because they are converted to Int32 for paging at the end.
        /// </summary>
        string IncidentWrittenSearch(DataTable Data)
        {
            string sq = "";
            string BUILDS = "";

            int cropid = AppGlobal.StrToInt(Bp.LoginCorpID);
            int commid = AppGlobal.StrToInt(Bp.LoginCommID);
            string organid = Bp.LoginOrganCorp;
            // P is a row of Data, so the checks on P.Table.Columns and on Data.Columns below test
            // the same column set. Only this first row is ever read.
            DataRow P = Data.Rows[0];

            StringBuilder SqlStr = new StringBuilder();
            // This base clause is in every result. isnull turns a null DispType or DealState into
            // 0 before the comparison, so a null DealState counts as 0 here.
            SqlStr.Append("  and IsDelete = 0 AND  isnull(DispType,0) = 1  and DrClass = 1  And isnull(DealState,0) = 0 ");
            // A nonzero LoginCommID limits the search to that one community. When it is zero, an
            // organisation code other than "01" limits the search to that organisation's
            // communities. An empty code or "01" adds no community condition at all, which leaves
            // every community in range.
            if (commid != 0)
            {
                SqlStr.Append(" and CommID = '" + commid.ToString() + "'");
            }
            else
            {
                if (commid == 0)
                {
                    if (!string.IsNullOrEmpty(organid))
                    {
                        if (organid != "01")
                        {
                            // Reads the organisation code from Tb_Sys_Organ, then lists the CommID
                            // of each undeleted tb_hspr_community row that carries that code. Both
                            // codes are quote-escaped before they are placed in the queries.
                            sq = " select OrganCode from Tb_Sys_Organ where OrganCode = '"+ EscapeSqlText(organid) +"'";
                            string strb = ELBELIA.DBUtility.DbHelperSQL.GetSingle(sq).ToString();
                            BUILDS = " select CommID from tb_hspr_community where IsDelete =0 and OrganCode='" + EscapeSqlText(strb) + "'";
                            DataSet ds2 = ELBELIA.DBUtility.DbHelperSQL.Query(BUILDS);
                            DataTable dt2 = ds2.Tables[0];

                            StringBuilder sb2 = new StringBuilder();
                            // Joins the CommID values with commas and puts no comma before the
                            // first one. Rows 12, 15 and 20 give "12,15,20", which becomes the
                            // condition " and CommID in(12,15,20)".
                            for (int l = 0; l < dt2.Rows.Count; l++)
                            {
                                if (l == 0)
                                {
                                    sb2.Append(dt2.Rows[l]["CommID"].ToString());
                                }
                                else
                                {
                                    sb2.Append("," + dt2.Rows[l]["CommID"].ToString());
                                }
                            }
                            // When the organisation has no communities, this adds a condition
                            // that matches no rows.
                            SqlStr.Append(sb2.Length > 0 ? " and CommID in(" + sb2.ToString() + ")" : " and 1=0");
                        }
                    }
                }
            }

            // Some of these locals are filled in either mode and turned into conditions only after
            // the mode branches. That is how the type, source, responsible-person and room filters
            // are shared by both modes.
            string BigCorpTypeID = "", StartIncidentDate = "", EndIncidentDate = "", Endedate = "", Startdate = "", incidentsource = "", n32 = "", incidentplace = "", Roomsign = "", incidentperson = "", n3b = "", projectid = "", tel = "", incidentnum = "", incidentplace1 = "";


            // IsMore stays empty when the column is missing. Only the exact trimmed text "0"
            // selects the short criteria set; any other value, the empty string included, runs the
            // long set.
            string IsMore = "";
            if (Data.Columns.Contains("IsMore"))
            {
                IsMore = P["IsMore"].ToString();
            }

            if (IsMore.Trim() == "0")
            {
                // In the short set only source, type, room and the responsible person are read,
                // and all four are applied after the branch. The column names differ from the long
                // set: IncidentSource, BigCorpTypeID and RoomSignId here.
                if (Data.Columns.Contains("IncidentSource"))
                {
                    incidentsource = P["IncidentSource"].ToString();
                }
                if (Data.Columns.Contains("BigCorpTypeID"))
                {
                    BigCorpTypeID = P["BigCorpTypeID"].ToString();
                }
                if (P.Table.Columns.Contains("RoomSignId"))
                {
                    Roomsign = P["RoomSignId"].ToString();
                }
                // DealManName is used only when non-empty. It fills n3b, which later becomes a
                // substring match on DispMan rather than on a handler column.
                if (Data.Columns.Contains("DealManName") && !string.IsNullOrEmpty(P["DealManName"].ToString()))
                {
                    n3b = P["DealManName"].ToString();
                }
            }
            else
            {

                // In the long set, many criteria are appended at once. Source, type and room are
                // stored for the shared step after the branch. AchieveMore and IsBeoverdue both
                // filter the IsBeoverdue column, so both conditions can be appended together.
                if (P.Table.Columns.Contains("AchieveMore"))
                {
                    if (!string.IsNullOrEmpty(P["AchieveMore"].ToString()))
                    {
                        SqlStr.Append(" and IsBeoverdue = '" + EscapeSqlText(P["AchieveMore"].ToString()) + "' ");
                    }
                }
                if (Data.Columns.Contains("Duty"))
                {
                    if (!string.IsNullOrEmpty(P["Duty"].ToString()))
                    {
                        SqlStr.Append(" and Duty = '" + EscapeSqlText(P["Duty"].ToString()) + "' ");
                    }
                }
                // In the long set the source comes from IncidentSource1 and the type from TypeID,
                // not from the short-set columns.
                if (Data.Columns.Contains("IncidentSource1"))
                {
                    incidentsource = P["IncidentSource1"].ToString();
                }

                if (Data.Columns.Contains("IncidentPlace1"))
                {
                    incidentplace1 = P["IncidentPlace1"].ToString();
                }

                if (Data.Columns.Contains("Duty1"))
                {
                    incidentplace = P["Duty1"].ToString();
                }
                if (Data.Columns.Contains("TypeID"))
                {
                    BigCorpTypeID = P["TypeID"].ToString();
                }
                if (P.Table.Columns.Contains("RoomSign"))
                {
                    Roomsign = P["RoomSign"].ToString();
                }
                if (Data.Columns.Contains("IncidentNum"))
                {
                    incidentnum = P["IncidentNum"].ToString();
                }
                // IncidentNum and CoordinateNum are exact matches on the escaped text. An empty
                // value adds nothing.
                if (incidentnum != "")
                {
                    SqlStr.Append(" and IncidentNum = '" + EscapeSqlText(incidentnum) + "'");
                }

                if (Data.Columns.Contains("CoordinateNum"))
                {
                    projectid = P["CoordinateNum"].ToString();
                }
                if (projectid != "")
                {
                    SqlStr.Append(" and CoordinateNum = '" + EscapeSqlText(projectid) + "'");
                }

                string hiInfoSource = "";
                if (P.Table.Columns.Contains("hiInfoSource"))
                {
                    hiInfoSource = P["hiInfoSource"].ToString();
                }
                if (hiInfoSource != "")
                {
                    SqlStr.Append(" and IncidentMode='" + EscapeSqlText(hiInfoSource) + "'");
                }

                if (P.Table.Columns.Contains("IncidentSource1"))
                {
                    n32 = P["IncidentSource1"].ToString();
                }

                string hiRegion = "";
                if (P.Table.Columns.Contains("RegionSNum"))
                {
                    hiRegion = P["RegionSNum"].ToString();
                }
                if (hiRegion != "")
                {
                    SqlStr.Append(" and RegionSNum='" + EscapeSqlText(hiRegion) + "'");
                }
                string UserName = "";
                if (P.Table.Columns.Contains("UserName"))
                {
                    UserName = P["UserName"].ToString();
                }
                if (UserName != "")
                {
                    // UserName is a substring match. Its value goes through AppGlobal.ToWildcard
                    // instead of EscapeSqlText before it is wrapped in % signs.
                    SqlStr.Append(" and UserName like '%" + AppGlobal.ToWildcard(UserName) + "%' ");
                }
                string hiCorp = "";
                if (P.Table.Columns.Contains("BuildSNum"))
                {
                    hiCorp = P["BuildSNum"].ToString();
                }
                if (hiCorp != "")
                {
                    SqlStr.Append(" and BuildSNum='" + EscapeSqlText(hiCorp) + "'");
                }

                if (P.Table.Columns.Contains("RoomSign"))
                {
                    Roomsign = P["RoomSign"].ToString();
                }
                if (P.Table.Columns.Contains("CustNames"))
                {
                    incidentperson = P["CustNames"].ToString();
                }
                // CustNames is compared as an exact match on CustName, not as a substring.
                if (incidentperson != "")
                {
                    SqlStr.Append(" and CustName = '" + EscapeSqlText(incidentperson) + "'");
                }
                if (Data.Columns.Contains("Phone"))
                {
                    tel = P["Phone"].ToString();
                }
                if (tel != "")
                {
                    // AppendFormat parses only the format string. Braces inside the escaped phone
                    // text are therefore copied as they are and not read as format items.
                    SqlStr.AppendFormat("  and Phone = '{0}'", EscapeSqlText(tel));
                }

                if (Data.Columns.Contains("IncidentPlace1"))
                {
                    incidentplace1 = P["IncidentPlace1"].ToString();
                }
                if (incidentplace1 != "")
                {
                    SqlStr.Append(" and IncidentPlace = '" + EscapeSqlText(incidentplace1) + "'");
                }

                if (Data.Columns.Contains("RegionalPlace"))
                {
                    if (!string.IsNullOrEmpty(P["RegionalPlace"].ToString()))
                    {
                        SqlStr.Append(" and RegionalPlace = '" + EscapeSqlText(P["RegionalPlace"].ToString()) + "' ");
                    }
                }

                // The comparison uses isnull(IsTousu,0), so a value of "0" also matches rows whose
                // IsTousu is null.
                if (Data.Columns.Contains("IsTousu"))
                {
                    if (!string.IsNullOrEmpty(P["IsTousu"].ToString()))
                    {
                        SqlStr.Append(" and isnull(IsTousu,0) ='" + EscapeSqlText(P["IsTousu"].ToString()) + "' ");
                    }
                }

                string DrFees = "";
                if (P.Table.Columns.Contains("DrFees"))
                {
                    DrFees = P["DrFees"].ToString();
                }
                // DrFees "0" keeps rows whose DueAmount is null or zero. DrFees "1" keeps rows
                // with a positive DueAmount. Any other non-empty value adds no condition.
                if (DrFees != "")
                {
                    if (DrFees == "0")
                    {
                        SqlStr.Append(" and isnull(DueAmount,0) = 0 ");
                    }
                    else if (DrFees == "1")
                    {
                        SqlStr.Append(" and isnull(DueAmount,0) > 0 ");
                    }
                }

                // A non-empty isBack equal to the literal compared here keeps rows that have no
                // CloseGoBackTime. Any other non-empty value keeps rows that do have one.
                if (P.Table.Columns.Contains("isBack") && !string.IsNullOrEmpty(P["isBack"].ToString()))
                {
                    if (P["isBack"].ToString() == "否")
                    {
                        SqlStr.Append(" and CloseGoBackTime is null ");
                    }
                    else
                    {
                        SqlStr.Append(" and CloseGoBackTime is not null");
                    }
                }

                string ch2 = "";
                if (P.Table.Columns.Contains("EqId"))
                {
                    ch2 = P["EqId"].ToString();
                }
                // EqId "0" keeps rows whose EqId is null or empty. Any other non-empty value
                // appends EqId<>''. In SQL that comparison is not true for a null EqId, so those
                // rows drop out as well.
                if (ch2 != "")
                {
                    if (ch2 == "0")
                    {
                        SqlStr.Append(" and ISNULL(EqId,'')='' ");
                    }
                    else
                    {
                        SqlStr.Append(" and EqId<>''");
                    }
                }

                string wzlx = "";
                if (Data.Columns.Contains("MacRoName"))
                {
                    wzlx = P["MacRoName"].ToString();
                }
                if (wzlx != "")
                {
                    SqlStr.Append("  and MacRoName='" + EscapeSqlText(wzlx) + "'");
                }

                if (P.Table.Columns.Contains("IsBeoverdue") && !string.IsNullOrEmpty(P["IsBeoverdue"].ToString()))
                {
                    SqlStr.Append(" and IsBeoverdue = '" + EscapeSqlText(P["IsBeoverdue"].ToString()) + "' ");
                }

                if (P.Table.Columns.Contains("OverdueReason") && !string.IsNullOrEmpty(P["OverdueReason"].ToString()))
                {
                    SqlStr.Append(" and OverdueReason = '" + EscapeSqlText(P["OverdueReason"].ToString()) + "' ");
                }

                // The operator and the hour go into the SQL unquoted. They are appended only when
                // both are present, the hour text is not "0", and IsSafeHourFilter accepts the
                // pair. For example Operat ">" with IsBeoverdueHour "24" adds " and
                // IsBeoverdueHour > 24 ". If any check fails, the filter is left out without an
                // error.
                if (P.Table.Columns.Contains("Operat") && !string.IsNullOrEmpty(P["Operat"].ToString()))
                {
                    if (P.Table.Columns.Contains("IsBeoverdueHour") && !string.IsNullOrEmpty(P["IsBeoverdueHour"].ToString()) && P["IsBeoverdueHour"].ToString() != "0" && IsSafeHourFilter(P["Operat"].ToString(), P["IsBeoverdueHour"].ToString()))
                    {
                        SqlStr.Append(" and IsBeoverdueHour " + P["Operat"].ToString() + " " + P["IsBeoverdueHour"].ToString() + " ");
                    }
                }

                if (Data.Columns.Contains("IncidentDateStart") && !string.IsNullOrWhiteSpace(P["IncidentDateStart"].ToString()))
                {
                    StartIncidentDate = P["IncidentDateStart"].ToString();
                }

                if (Data.Columns.Contains("IncidentDateEnd") && !string.IsNullOrWhiteSpace(P["IncidentDateEnd"].ToString()))
                {
                    EndIncidentDate = P["IncidentDateEnd"].ToString();
                }

                // IncidentDate is filtered only when both bounds are non-blank. BETWEEN makes both
                // ends inclusive, and a single bound on its own is ignored.
                if (StartIncidentDate != "" && EndIncidentDate != "")
                {
                    SqlStr.Append(" and IncidentDate between '" + EscapeSqlText(StartIncidentDate) + "' and '" + EscapeSqlText(EndIncidentDate) + "'");
                }

                if (Data.Columns.Contains("ReserveDateEnd"))
                {
                    Endedate = P["ReserveDateEnd"].ToString();
                }

                if (Data.Columns.Contains("ReserveDateStart"))
                {
                    Startdate = P["ReserveDateStart"].ToString();
                }
                // Each ReserveDate bound is used on its own. The start is inclusive (>=) and the
                // end is exclusive (<), and they are not checked for blankness beyond the empty
                // string.
                if (Startdate != "")
                {
                    SqlStr.Append(" and ReserveDate >= '" + EscapeSqlText(Startdate) + "'");
                }
                if (Endedate != "")
                {
                    SqlStr.Append(" and ReserveDate < '" + EscapeSqlText(Endedate) + "'");
                }
                string DispDate1 = "";
                if (Data.Columns.Contains("DispDate1") && !string.IsNullOrWhiteSpace(P["DispDate1"].ToString()))
                {
                    DispDate1 = P["DispDate1"].ToString();
                }
                string DispDate2 = "";
                if (Data.Columns.Contains("DispDate2") && !string.IsNullOrWhiteSpace(P["DispDate2"].ToString()))
                {
                    DispDate2 = P["DispDate2"].ToString();
                }
                // DispDate, like ReceivingDate and ArriveData below, follows the IncidentDate
                // rule. Either both bounds are non-blank and BETWEEN is appended, or no condition
                // is added.
                if (DispDate1 != "" && DispDate2 != "")
                {
                    SqlStr.Append(" and DispDate between '" + EscapeSqlText(DispDate1) + "' and '" + EscapeSqlText(DispDate2) + "'");
                }

                string ReceivingDate1 = "";
                if (Data.Columns.Contains("ReceivingDate1") && !string.IsNullOrWhiteSpace(P["ReceivingDate1"].ToString()))
                {
                    ReceivingDate1 = P["ReceivingDate1"].ToString();
                }
                string ReceivingDate2 = "";
                if (Data.Columns.Contains("ReceivingDate2") && !string.IsNullOrWhiteSpace(P["ReceivingDate2"].ToString()))
                {
                    ReceivingDate2 = P["ReceivingDate2"].ToString();
                }
                if (ReceivingDate1 != "" && ReceivingDate2 != "")
                {
                    SqlStr.Append(" and ReceivingDate between '" + EscapeSqlText(ReceivingDate1) + "' and '" + EscapeSqlText(ReceivingDate2) + "'");
                }

                string ArriveData1 = "";
                if (Data.Columns.Contains("ArriveData1") && !string.IsNullOrWhiteSpace(P["ArriveData1"].ToString()))
                {
                    ArriveData1 = P["ArriveData1"].ToString();
                }
                string ArriveData2 = "";
                if (Data.Columns.Contains("ArriveData2") && !string.IsNullOrWhiteSpace(P["ArriveData2"].ToString()))
                {
                    ArriveData2 = P["ArriveData2"].ToString();
                }
                if (ArriveData1 != "" && ArriveData2 != "")
                {
                    SqlStr.Append(" and ArriveData between '" + EscapeSqlText(ArriveData1) + "' and '" + EscapeSqlText(ArriveData2) + "'");
                }

                // MainEndDate needs both columns and both values. IsNullOrEmpty is used here, so a
                // whitespace-only value is accepted, unlike the IsNullOrWhiteSpace checks used for
                // the ranges above.
                if (P.Table.Columns.Contains("MainEndDateStart") && P.Table.Columns.Contains("MainEndDateEnd"))
                {
                    if (!string.IsNullOrEmpty(P["MainEndDateStart"].ToString()) && !string.IsNullOrEmpty(P["MainEndDateEnd"].ToString()))
                    {
                        SqlStr.Append(" and MainEndDate between '" + EscapeSqlText(P["MainEndDateStart"].ToString()) + "' and '" + EscapeSqlText(P["MainEndDateEnd"].ToString()) + "'");
                    }
                }

                // AdmiMan is a substring match on the quote-escaped value.
                if (Data.Columns.Contains("AdmiMan") && !string.IsNullOrEmpty(P["AdmiMan"].ToString()))
                {
                    SqlStr.Append(" and AdmiMan like '%" + EscapeSqlText(P["AdmiMan"].ToString()) + "%' ");
                }
                // In the long set DispMan is stored in n3b, which is the same variable DealManName
                // fills in the short set. The shared DispMan LIKE condition after the branch then
                // uses it.
                if (Data.Columns.Contains("DispMan") && !string.IsNullOrEmpty(P["DispMan"].ToString()))
                {
                    n3b = P["DispMan"].ToString();
                }
                string n2c = "";
                // FinishUser is appended at once as an exact match.
                if (Data.Columns.Contains("FinishUser") && !string.IsNullOrEmpty(P["FinishUser"].ToString()))
                {
                    n2c = P["FinishUser"].ToString();
                    SqlStr.Append(" and FinishUser='" + EscapeSqlText(n2c) + "'");
                }



            }

            //设置查询条件


            if (BigCorpTypeID != "" && BigCorpTypeID != "报事类别")
            {
                // The type is skipped when it is empty or equals the literal compared here. Its
                // first and last characters are dropped before ToSqlInList builds the IN list, so
                // a seven-character value passes its middle five characters. A single-character
                // value makes Substring throw.
                SqlStr.Append(" and BigCorpTypeID in (" + ToSqlInList(BigCorpTypeID.Substring(1, BigCorpTypeID.Length - 2)) + ") ");
            }

            // The source, responsible-person and room filters run in both modes. Each one skips
            // the literal text it is compared against as well as an empty value.
            if (incidentsource != "" && incidentsource != "报事来源")
            {
                SqlStr.Append(" and IncidentSource = '" + EscapeSqlText(incidentsource) + "'");
            }
            if (n3b != "" && n3b != "双击选择责任人")
            {
                SqlStr.Append(" and DispMan like '%" + EscapeSqlText(n3b) + "%' ");
            }
            if (Roomsign != "" && Roomsign != "双击选择房号")
            {
                // The RoomSign substring match uses AppGlobal.ToWildcard, as UserName does.
                SqlStr.Append(" and RoomSign like '%" + AppGlobal.ToWildcard(Roomsign) + "%' ");
            }

            // CMRIsConsistent codes work as follows: "1" and "2" match that value, "12" matches
            // either, and "3" matches 0 or null. Any other code appends an empty string and so
            // adds no condition.
            if (Data.Columns.Contains("CMRIsConsistent") && !string.IsNullOrEmpty(P["CMRIsConsistent"].ToString()))
            {
                string str = string.Empty;
                switch (P["CMRIsConsistent"].ToString())
                {
                    case "1":
                        str = " and isnull(CMRIsConsistent,0) = 1 ";
                        break;
                    case "2":
                        str = " and isnull(CMRIsConsistent,0) = 2 ";
                        break;
                    case "12":
                        str = " and isnull(CMRIsConsistent,0) in (1,2) ";
                        break;
                    case "3":
                        str = " and isnull(CMRIsConsistent,0) = 0";
                        break;
                    default:
                        break;
                }
                SqlStr.Append(str);
            }

            // Page and rows come from the same first row. A missing column or a non-numeric value
            // makes Convert.ToInt32 throw before any query runs. The result of GetPrimaryDBList is
            // returned unchanged.
            return GetPrimaryDBList(Convert.ToInt32(P["page"]),Convert.ToInt32(P["rows"].ToString()),SqlStr.ToString());
        }


        /// <summary>
        /// Builds the filter for undeleted incidents of the login community with DealState 1 and
        /// DrClass 1, narrows it by the first row of Data, and pages it through GetPrimaryDBList.
        /// Unlike IncidentWrittenSearch, it has no organisation fallback.
        /// </summary>
        string IncidentCloseSearch(DataTable Data)
        {
            DataRow P = Data.Rows[0];

            StringBuilder SqlStr = new StringBuilder();
            // LoginCommID is formatted into the SQL without quotes or conversion, so its text must
            // already be a valid SQL number.
            SqlStr.Append(string.Format(" AND IsDelete = 0 And CommID = {0} AND DealState=1 AND DrClass=1 ", Bp.LoginCommID));


            string n28 = "";
            string n33 = "";
            string IncidentSource = "";
            string BigCorpTypeID = "";
            string Duty = "";




            // IsMore goes through AppGlobal.StrToInt. When the column is missing it stays 0 and
            // the short set runs, whereas IncidentWrittenSearch runs its long set in that case.
            int IsMore = 0;
            if (P.Table.Columns.Contains("IsMore"))
            {
                IsMore = AppGlobal.StrToInt(P["IsMore"].ToString());
            }
            if (IsMore == 0)
            {
                if (P.Table.Columns.Contains("IsTousu"))
                {
                    n28 = P["IsTousu"].ToString();
                }
                // The comparison uses isnull(IsTousu,0), so a value of "0" also matches rows whose
                // IsTousu is null.
                if (n28 !="")
                {
                    SqlStr.Append(" and isnull(IsTousu,0) ='" + EscapeSqlText(n28) + "'");
                }

                if (P.Table.Columns.Contains("DrFees"))
                {
                    n33 = P["DrFees"].ToString();
                }
                // DrFees "0" means a null or zero DueAmount and "1" means a positive one. Other
                // values add nothing.
                if (n33 != "")
                {
                    if (n33 == "0")
                    {
                        SqlStr.Append(" and isnull(DueAmount,0) = 0 ");
                    }
                    else if (n33 == "1")
                    {
                        SqlStr.Append(" and isnull(DueAmount,0) > 0 ");
                    }
                }

                if (Data.Columns.Contains("RoleNames"))
                {
                    if (!string.IsNullOrEmpty(P["RoleNames"].ToString()))
                    {
                        // RoleNames is matched against UserName as a substring of the escaped
                        // value.
                        SqlStr.Append(" and UserName like '%" + EscapeSqlText(P["RoleNames"].ToString()) + "%'");
                    }
                }

                if (P.Table.Columns.Contains("IncidentSource"))
                {
                    IncidentSource = P["IncidentSource"].ToString();
                }
                if (IncidentSource != "")
                {
                    SqlStr.Append(" and IncidentSource = '" + EscapeSqlText(IncidentSource) + "' ");
                }

                if (Data.Columns.Contains("BigCorpTypeID"))
                {
                    BigCorpTypeID = P["BigCorpTypeID"].ToString();
                }
                if (BigCorpTypeID != "")
                {
                    // Any non-empty value is used here, with no literal check. As in
                    // IncidentWrittenSearch, the first and last characters are dropped before
                    // ToSqlInList.
                    SqlStr.Append(" and BigCorpTypeID in (" + ToSqlInList(BigCorpTypeID.Substring(1, BigCorpTypeID.Length - 2)) + ") ");
                }
            }
            else
            {
                // The long set reads the suffixed columns RoleNames1, BigCorpTypeID1,
                // IncidentSource1, IsTousu1 and DrFees1 in place of the short-set columns. It
                // reuses the same locals and applies the same rules.
                if (Data.Columns.Contains("RoleNames1"))
                {
                    if (!string.IsNullOrEmpty(P["RoleNames1"].ToString()))
                    {
                        SqlStr.Append(" and UserName like '%" + EscapeSqlText(P["RoleNames1"].ToString()) + "%'");
                    }
                }

                if (Data.Columns.Contains("BigCorpTypeID1"))
                {
                    BigCorpTypeID = P["BigCorpTypeID1"].ToString();
                }
                if (BigCorpTypeID != "")
                {
                    SqlStr.Append(" and BigCorpTypeID in (" + ToSqlInList(BigCorpTypeID.Substring(1, BigCorpTypeID.Length - 2)) + ") ");
                }
                if (P.Table.Columns.Contains("IncidentSource1"))
                {
                    IncidentSource = P["IncidentSource1"].ToString();
                }
                if (IncidentSource != "")
                {
                    SqlStr.Append(" and IncidentSource = '" + EscapeSqlText(IncidentSource) + "' ");
                }

                if (P.Table.Columns.Contains("Duty"))
                {
                    Duty = P["Duty"].ToString();
                }
                if (Duty != "")
                {
                    SqlStr.Append(" and Duty ='" + EscapeSqlText(Duty) + "'");
                }
              
                if (P.Table.Columns.Contains("IsTousu1"))
                {
                    n28 = P["IsTousu1"].ToString();
                }
                if (n28 != "")
                {
                    SqlStr.Append(" and isnull(IsTousu,0) ='" + EscapeSqlText(n28) + "'");
                }

                if (P.Table.Columns.Contains("DrFees1"))
                {
                    n33 = P["DrFees1"].ToString();
                }
                if (n33 != "")
                {
                    if (n33 == "0")
                    {
                        SqlStr.Append(" and isnull(DueAmount,0) = 0 ");
                    }
                    else if (n33 == "1")
                    {
                        SqlStr.Append(" and isnull(DueAmount,0) > 0 ");
                    }
                }

                // IncidentNum and CoordinateNum are exact matches and apply only in the long set.
                string incidentnum = "";
                if (P.Table.Columns.Contains("IncidentNum"))
                {
                    incidentnum = P["IncidentNum"].ToString();
                }
                if (incidentnum != "")
                {
                    SqlStr.Append(" and IncidentNum='" + EscapeSqlText(incidentnum) + "'");
                }

                string projectid = "";
                if (P.Table.Columns.Contains("CoordinateNum"))
                {
                    projectid = P["CoordinateNum"].ToString();
                }
                if (projectid != "")
                {
                    SqlStr.Append(" and CoordinateNum='" + EscapeSqlText(projectid) + "'");
                }

                string ch3 = "";
                if (P.Table.Columns.Contains("CloseGoBackTime"))
                {
                    ch3 = P["CloseGoBackTime"].ToString();
                }
                // CloseGoBackTime "0" keeps rows where isnull(CloseGoBackTime,0) equals 0. Any
                // other non-empty value keeps the remaining rows.
                if (ch3 != "")
                {
                    if (ch3 == "0")
                    {
                        SqlStr.Append(" and isnull(CloseGoBackTime,0)=0 ");
                    }
                    else
                    {
                        SqlStr.Append(" and isnull(CloseGoBackTime,0)!=0 ");
                    }
                }

                string hiInfoSource = "";
                if (P.Table.Columns.Contains("hiInfoSource"))
                {
                    hiInfoSource = P["hiInfoSource"].ToString();
                }
                if (hiInfoSource != "")
                {
                    SqlStr.Append(" and IncidentMode='" + EscapeSqlText(hiInfoSource) + "'");
                }

                string hiRegion = "";
                if (P.Table.Columns.Contains("RegionSNum"))
                {
                    hiRegion = P["RegionSNum"].ToString();
                }
                if (hiRegion != "")
                {
                    SqlStr.Append(" and RegionSNum='" + EscapeSqlText(hiRegion) + "'");
                }


                string CorpSNum = "";
                if (P.Table.Columns.Contains("BuildSNum"))
                {
                    CorpSNum = P["BuildSNum"].ToString();
                }
                // BuildSNum is skipped when it is empty or equals the literal compared here.
                if (CorpSNum != "" && CorpSNum != "全部")
                {
                    SqlStr.Append(" and BuildSNum='" + EscapeSqlText(CorpSNum) + "'");
                }

                if (Data.Columns.Contains("RoomID") && !string.IsNullOrEmpty(P["RoomID"].ToString()))
                {
                    SqlStr.Append(" and RoomID = '" + EscapeSqlText(P["RoomID"].ToString()) + "' ");
                }

                if (Data.Columns.Contains("CustID") && !string.IsNullOrEmpty(P["CustID"].ToString()))
                {
                    SqlStr.Append(" and CustID = '" + EscapeSqlText(P["CustID"].ToString()) + "' ");
                }

                if (Data.Columns.Contains("Phone") && !string.IsNullOrEmpty(P["Phone"].ToString()))
                {
                    SqlStr.Append(" and Phone = '" + EscapeSqlText(P["Phone"].ToString()) + "' ");
                }

                string IncidentPlace = "";
                if (P.Table.Columns.Contains("IncidentPlace"))
                {
                    IncidentPlace = P["IncidentPlace"].ToString();
                }
                // IncidentPlace is skipped when it is empty or equals the literal compared here.
                // Otherwise it is an exact match.
                if (IncidentPlace != "" && IncidentPlace != "报事位置")
                {
                    SqlStr.Append(" and IncidentPlace = '" + EscapeSqlText(IncidentPlace) + "' ");
                }

                if (Data.Columns.Contains("RegionalPlace") && !string.IsNullOrEmpty(P["RegionalPlace"].ToString()))
                {
                    SqlStr.Append(" and RegionalPlace = '" + EscapeSqlText(P["RegionalPlace"].ToString()) + "' ");
                }


                string ch2 = "";
                if (P.Table.Columns.Contains("EqId"))
                {
                    ch2 = P["EqId"].ToString();
                }
                if (ch2 != "")
                {
                    if (ch2 == "0")
                    {
                        SqlStr.Append(" and ISNULL(EqId,'')='' ");
                    }
                    else
                    {
                        SqlStr.Append(" and EqId<>''");
                    }
                }

                string wzlx = "";
                if (Data.Columns.Contains("MacRoName"))
                {
                    wzlx = P["MacRoName"].ToString();
                }
                if (wzlx != "")
                {
                    SqlStr.Append("  and MacRoName='" + EscapeSqlText(wzlx) + "'");
                }

                if (P.Table.Columns.Contains("IsBeoverdue") && !string.IsNullOrEmpty(P["IsBeoverdue"].ToString()))
                {
                    SqlStr.Append(" and IsBeoverdue = '" + EscapeSqlText(P["IsBeoverdue"].ToString()) + "' ");
                }

                if (P.Table.Columns.Contains("OverdueReason") && !string.IsNullOrEmpty(P["OverdueReason"].ToString()))
                {
                    SqlStr.Append(" and OverdueReason = '" + EscapeSqlText(P["OverdueReason"].ToString()) + "' ");
                }

                // This uses the same guarded overdue-hours rule as IncidentWrittenSearch. The
                // operator and hour are appended unquoted only after IsSafeHourFilter accepts them
                // and the hour is not "0".
                if (P.Table.Columns.Contains("Operat") && !string.IsNullOrEmpty(P["Operat"].ToString()))
                {
                    if (P.Table.Columns.Contains("IsBeoverdueHour") && !string.IsNullOrEmpty(P["IsBeoverdueHour"].ToString()) && P["IsBeoverdueHour"].ToString() != "0" && IsSafeHourFilter(P["Operat"].ToString(), P["IsBeoverdueHour"].ToString()))
                    {
                        SqlStr.Append(" and IsBeoverdueHour " + P["Operat"].ToString() + " " + P["IsBeoverdueHour"].ToString() + " ");
                    }
                }

                // The comparison uses isnull(CloseType,0), so a value of "0" also matches rows
                // whose CloseType is null.
                if (P.Table.Columns.Contains("CloseType") && !string.IsNullOrEmpty(P["CloseType"].ToString()))
                {
                    SqlStr.Append(" and isnull(CloseType,0) = '" + EscapeSqlText(P["CloseType"].ToString()) + "' ");
                }

                // In this method AdmiMan, DispMan, DealMan and CloseMan are exact matches.
                // IncidentWrittenSearch uses LIKE for AdmiMan and DispMan instead.
                if (P.Table.Columns.Contains("AdmiMan") && !string.IsNullOrEmpty(P["AdmiMan"].ToString()))
                {
                    SqlStr.Append(" and AdmiMan= '" + EscapeSqlText(P["AdmiMan"].ToString()) + "' ");
                }
                if (P.Table.Columns.Contains("DispMan") && !string.IsNullOrEmpty(P["DispMan"].ToString()))
                {
                    SqlStr.Append(" and DispMan= '" + EscapeSqlText(P["DispMan"].ToString()) + "' ");
                }
                if (P.Table.Columns.Contains("DealMan") && !string.IsNullOrEmpty(P["DealMan"].ToString()))
                {
                    SqlStr.Append(" and DealMan= '" + EscapeSqlText(P["DealMan"].ToString()) + "' ");
                }
                if (P.Table.Columns.Contains("CloseMan") && !string.IsNullOrEmpty(P["CloseMan"].ToString()))
                {
                    SqlStr.Append(" and CloseMan= '" + EscapeSqlText(P["CloseMan"].ToString()) + "' ");
                }
            }


            // IsClose applies in both modes, and only when it parses as an int, which lets it be
            // appended unquoted. It also adds ReplyDate IS NULL, so IsClose "0" keeps rows that
            // have no ReplyDate and an IsClose of 0 or null.
            string IsClose = "";
            if (P.Table.Columns.Contains("IsClose"))
            {
                IsClose = P["IsClose"].ToString();
            }
            int closeFlag;
            if (IsClose != "" && int.TryParse(IsClose, out closeFlag))
            {
                SqlStr.Append(" and ReplyDate IS  NULL and ISNULL(IsClose,0) = " + IsClose + " ");
            }


            // The date bounds from here on apply in both modes, and each bound is used on its own.
            // Starts use >= and ends use <=; the one exception is MainEndDate, whose end uses <.
            string StartIncidentDate = "";
            if (P.Table.Columns.Contains("IncidentDate1"))
            {
                StartIncidentDate = P["IncidentDate1"].ToString();
            }
            string EndIncidentDate = "";
            if (P.Table.Columns.Contains("IncidentDate2"))
            {
                EndIncidentDate = P["IncidentDate2"].ToString();
            }
            if (StartIncidentDate != "")
            {
                SqlStr.Append(" and IncidentDate >='" + EscapeSqlText(StartIncidentDate) + " '");
            }
            if (EndIncidentDate != "")
            {
                SqlStr.Append(" and IncidentDate <='" + EscapeSqlText(EndIncidentDate) + "'");
            }

            // Both ReserveDate bounds are inclusive here, unlike IncidentWrittenSearch, where the
            // end is exclusive.
            string StartReserveDate = "";
            if (Data.Columns.Contains("ReserveDate1"))
            {
                StartReserveDate = P["ReserveDate1"].ToString();
            }
            string EndReserveDate = "";
            if (Data.Columns.Contains("ReserveDate2"))
            {
                EndReserveDate = P["ReserveDate2"].ToString();
            }
            if (StartReserveDate != "")
            {
                SqlStr.Append(" and ReserveDate >='" + EscapeSqlText(StartReserveDate) + " '");
            }
            if (EndReserveDate != "")
            {
                SqlStr.Append(" and ReserveDate <='" + EscapeSqlText(EndReserveDate) + "'");
            }

            // ReceivingDate, like ArriveData below, takes each bound independently. This differs
            // from IncidentWrittenSearch, which needs both bounds.
            string StartReceivingDate = "";
            if (P.Table.Columns.Contains("ReceivingDate1"))
            {
                StartReceivingDate = P["ReceivingDate1"].ToString();
            }
            string EndReceivingDate = "";
            if (P.Table.Columns.Contains("ReceivingDate2"))
            {
                EndReceivingDate = P["ReceivingDate2"].ToString();
            }
            if (StartReceivingDate != "")
            {
                SqlStr.Append(" and ReceivingDate >='" + EscapeSqlText(StartReceivingDate) + " '");
            }
            if (EndReceivingDate != "")
            {
                SqlStr.Append(" and ReceivingDate <='" + EscapeSqlText(EndReceivingDate) + "'");
            }

            string StartArriveData = "";
            if (P.Table.Columns.Contains("ArriveData1"))
            {
                StartArriveData = P["ArriveData1"].ToString();
            }
            string EndArriveData = "";
            if (P.Table.Columns.Contains("ArriveData2"))
            {
                EndArriveData = P["ArriveData2"].ToString();
            }
            if (StartArriveData != "")
            {
                SqlStr.Append(" and ArriveData >= '" + EscapeSqlText(StartArriveData) + "'");
            }
            if (EndArriveData != "")
            {
                SqlStr.Append(" and ArriveData <= '" + EscapeSqlText(EndArriveData) + "'");
            }

            // CloseTime and ReplyDate bounds apply on their own. A ReplyDate range combined with
            // IsClose yields no rows, because IsClose also requires ReplyDate IS NULL.
            string StartCloseTime = "";
            if (P.Table.Columns.Contains("CloseTime1"))
            {
                StartCloseTime = P["CloseTime1"].ToString();
            }
            string EndCloseTime = "";
            if (P.Table.Columns.Contains("CloseTime2"))
            {
                EndCloseTime = P["CloseTime2"].ToString();
            }
            if (StartCloseTime != "")
            {
                SqlStr.Append(" and CloseTime >='" + EscapeSqlText(StartCloseTime) + " '");
            }
            if (EndCloseTime != "")
            {
                SqlStr.Append(" and CloseTime <='" + EscapeSqlText(EndCloseTime) + "'");
            }

            string StartReplyDate = "";
            if (P.Table.Columns.Contains("ReplyDate1"))
            {
                StartReplyDate = P["ReplyDate1"].ToString();
            }
            string EndReplyDate = "";
            if (P.Table.Columns.Contains("ReplyDate2"))
            {
                EndReplyDate = P["ReplyDate2"].ToString();
            }
            if (StartReplyDate != "")
            {
                SqlStr.Append(" and ReplyDate >='" + EscapeSqlText(StartReplyDate) + " '");
            }
            if (EndReplyDate != "")
            {
                SqlStr.Append(" and ReplyDate <='" + EscapeSqlText(EndReplyDate) + "'");
            }

            string StartDispDate = "";
            if (P.Table.Columns.Contains("DispDate1"))
            {
                StartDispDate = P["DispDate1"].ToString();
            }
            string EndDispDate = "";
            if (P.Table.Columns.Contains("DispDate2"))
            {
                EndDispDate = P["DispDate2"].ToString();
            }
            if (StartDispDate != "")
            {
                SqlStr.Append(" and DispDate >='" + EscapeSqlText(StartDispDate) + " '");
            }
            if (EndDispDate != "")
            {
                SqlStr.Append(" and DispDate <='" + EscapeSqlText(EndDispDate) + "'");
            }

            // The MainEndDate end bound is exclusive while its start is inclusive.
            string StartMainEndDate = "";
            if (P.Table.Columns.Contains("MainEndDate1"))
            {
                StartMainEndDate = P["MainEndDate1"].ToString();
            }
            string EndMainEndDate = "";
            if (P.Table.Columns.Contains("MainEndDate2"))
            {
                EndMainEndDate = P["MainEndDate2"].ToString();
            }
            if (StartMainEndDate != "")
            {
                SqlStr.Append(" and MainEndDate >='" + EscapeSqlText(StartMainEndDate) + "'");
            }
            if (EndMainEndDate != "")
            {
                SqlStr.Append(" and MainEndDate <'" + EscapeSqlText(EndMainEndDate) + "'");
            }


            // This uses the same CMRIsConsistent code mapping as IncidentWrittenSearch. An unknown
            // code adds nothing.
            if (Data.Columns.Contains("CMRIsConsistent") && !string.IsNullOrEmpty(P["CMRIsConsistent"].ToString()))
            {
                string str = string.Empty;
                switch (P["CMRIsConsistent"].ToString())
                {
                    case "1":
                        str = " and isnull(CMRIsConsistent,0) = 1 ";
                        break;
                    case "2":
                        str = " and isnull(CMRIsConsistent,0) = 2 ";
                        break;
                    case "12":
                        str = " and isnull(CMRIsConsistent,0) in (1,2) ";
                        break;
                    case "3":
                        str = " and isnull(CMRIsConsistent,0) = 0";
                        break;
                    default:
                        break;
                }
                SqlStr.Append(str);
            }


            // Page and rows are converted as in IncidentWrittenSearch, and the GetPrimaryDBList
            // result is returned unchanged.
            return GetPrimaryDBList(Convert.ToInt32(P["page"]),Convert.ToInt32(P["rows"].ToString()),SqlStr.ToString());
        }
    }
}
