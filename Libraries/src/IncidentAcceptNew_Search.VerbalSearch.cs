/*
 * Builds SQL filter fragments for incident work-order searches from the first row of a request
 * DataTable, then passes each fragment with paging values to a list method and returns that
 * method's string result. Each search starts from a fixed base condition. It narrows that to the
 * login community, or to every active community of the login organisation, and then appends one "
 * and ..." clause for each criterion that is filled in. Text values are quoted only after
 * EscapeSqlLiteral or ToSqlInList has processed them. The single unquoted clause is built only
 * when IsComparisonOperator and IsNumber both accept its parts. The three search methods follow
 * this pattern and differ in their base filters, their extra clauses and the list method they
 * call.
 */
using System;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Data;
using System.Web.Script.Serialization;

using ELBELIA.DBUtility;
using Newtonsoft.Json;
using System.Web;
using DapperExtensions;
using Model;
using System.Data.Common;
using System.Web.UI.WebControls;

using System.Xml.Serialization;

using System.Security.Cryptography;


namespace Libraries
{
    public partial class IncidentAcceptNew_Search : PubInfo
    {

        /// <summary>
        /// 工单查询--电话录入
        /// </summary>
        private string IncidentVerbalSearch(DataTable Data)
        {
            // Sb holds a series of clauses, and each one begins with " and ". Because of that,
            // clauses can be appended in any order and the finished fragment always starts with "
            // and ". Any new clause must keep that prefix.
            StringBuilder Sb = new StringBuilder();
            string sql = "";
            string sql1 = "";

            // commid decides how results are scoped. A value of 0 means no single community is
            // selected, and control then moves to the organisation scoping below.
            int corpid = AppGlobal.StrToInt(Bp.LoginCorpID);                          //公司
            int commid = AppGlobal.StrToInt(Bp.LoginCommID);                          //小区
            string LoginOrganCorp = Bp.LoginOrganCorp;

            // Only the first row of Data is read, so the table must hold at least one row. The
            // page and rows columns are read at the end without a check, so they must exist.
            DataRow dr = Data.Rows[0];
            // The base filter keeps rows that are not deleted and have DrClass 2. isnull turns a
            // NULL DealState into 0, so rows with no deal state count as 0 and are kept.
            Sb.Append("  and IsDelete = 0   and DrClass = 2  And isnull(DealState,0) = 0 ");

            // A nonzero community id limits results to that one community. The organisation branch
            // below is then skipped, because it requires commid to be 0.
            if (commid != 0)
            {
                Sb.Append(" and CommID = '" + commid.ToString() + "'");
            }

            // This branch runs when there is no community and the login organ code is present but
            // is not "01". It limits results to that organisation's communities. If the code is
            // "01" or empty, no community clause is added at all.
            if (commid == 0 && !string.IsNullOrEmpty(LoginOrganCorp) && LoginOrganCorp != "01")
            {
                // This lookup selects OrganCode by OrganCode, so when the row exists it returns
                // the same code. That result is then used in the community query.
                sql = " select OrganCode from Tb_Sys_Organ where OrganCode = '" + EscapeSqlLiteral(LoginOrganCorp) + "'";
                string OrganCode = DbHelperSQL.GetSingle(sql).ToString();

                sql1 = " select CommID from tb_hspr_community where IsDelete =0 and OrganCode='" + EscapeSqlLiteral(OrganCode) + "'";
                DataSet Da = DbHelperSQL.Query(sql1);
                DataTable dt = Da.Tables[0];
                StringBuilder Sb1 = new StringBuilder();
                // Builds a comma-separated list with no trailing comma. For example, rows 101, 102
                // and 105 give "101,102,105".
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    if (j == 0)
                    {
                        Sb1.Append(dt.Rows[j]["CommID"].ToString());
                    }
                    else
                    {
                        Sb1.Append("," + dt.Rows[j]["CommID"].ToString());
                    }
                }

                // If the organisation has no active community, " and 1 = 0" is appended and no
                // rows match. This avoids an empty "in()", which SQL would reject.
                Sb.Append(Sb1.Length > 0 ? " and CommID in(" + Sb1.ToString() + ")" : " and 1 = 0"); 
            }

           

            string BigCorpTypeID;       //类别
            string IncidentPlace;
            string ReserveDateStart;
            string ReserveDateEnd;
            string IncidentNum;
            string CoordinateNum;

            // Each criterion starts as an empty string, and an empty string means that criterion
            // adds no clause.
            string hiInfoSource = "";
            string RegionSNum = "";
            string BuildSNum = "";
            string UserName = "";
            string RoomSign = "";
            string CustNames = "";
            string Phone = "";
            string IncidentDateStart = "";
            string IncidentDateEnd = "";
            string IncidentSource = "";
            string DealManName = "";
            string IsMore = "";


            BigCorpTypeID = "";
            IncidentPlace = "";
            ReserveDateStart = "";
            ReserveDateEnd = "";
            IncidentNum = "";
            CoordinateNum = "";

            // If the IsMore column is missing, IsMore stays empty, and the advanced branch runs
            // rather than the simple one.
            if (Data.Columns.Contains("IsMore"))
            {
                IsMore = dr["IsMore"].ToString();
            }

            // An IsMore of "0" (after trimming) selects the simple search. It reads only four
            // values, and the shared clauses after the if/else apply them. Any other value,
            // including empty, runs the advanced branch.
            if (IsMore.Trim() == "0")
            {
                if (Data.Columns.Contains("BigCorpTypeID"))
                {
                    // The simple search takes its category from BigCorpTypeID and its room from
                    // RoomSignId. The advanced search reads TypeID and RoomSign instead. Both end
                    // up in the same clauses after the branch.
                    BigCorpTypeID = dr["BigCorpTypeID"].ToString();
                }
                if (dr.Table.Columns.Contains("IncidentSource"))
                {
                    IncidentSource = dr["IncidentSource"].ToString();
                }
                // The source and handler values read here are applied after the branch. There, a
                // value equal to the fixed literal in the matching check is treated as no filter.
                if (Data.Columns.Contains("DealManName") && !string.IsNullOrEmpty(dr["DealManName"].ToString()))
                    DealManName = dr["DealManName"].ToString();
                if (dr.Table.Columns.Contains("RoomSignId"))
                {
                    RoomSign = dr["RoomSignId"].ToString();
                }
            }
            else
            {
                // AchieveMore and, further down, IsBeoverdue both filter the IsBeoverdue column.
                // When both are filled, the two equality clauses are combined with AND.
                if (dr.Table.Columns.Contains("AchieveMore"))
                {
                    if (!string.IsNullOrEmpty(dr["AchieveMore"].ToString()))
                    {
                        Sb.Append(" and IsBeoverdue = '" + EscapeSqlLiteral(dr["AchieveMore"]?.ToString()) + "' ");
                    }
                }

                if (Data.Columns.Contains("TypeID"))
                {
                    BigCorpTypeID = dr["TypeID"].ToString();
                }
                if (Data.Columns.Contains("IncidentNum"))
                {
                    IncidentNum = dr["IncidentNum"].ToString();
                }
                // A DBNull cell converts to "" through ToString(), so a null value acts like a
                // missing column and adds no clause.
                if (IncidentNum != "")
                {
                    Sb.Append(" and IncidentNum = '" + EscapeSqlLiteral(IncidentNum) + "'");
                }
                if (Data.Columns.Contains("CoordinateNum"))
                {
                    CoordinateNum = dr["CoordinateNum"].ToString();
                }
                if (CoordinateNum != "")
                {
                    Sb.Append(" and CoordinateNum = '" + EscapeSqlLiteral(CoordinateNum) + "'");
                }
                if (dr.Table.Columns.Contains("hiInfoSource"))
                {
                    hiInfoSource = dr["hiInfoSource"].ToString();
                }
                if (hiInfoSource != "")
                {
                    Sb.Append(" and IncidentMode='" + EscapeSqlLiteral(hiInfoSource) + "'");
                }

                // In advanced mode the source comes from IncidentSource1 and is applied in the
                // shared clause after the branch, not here.
                if (dr.Table.Columns.Contains("IncidentSource1"))
                {
                    IncidentSource = dr["IncidentSource1"].ToString();
                }
                if (dr.Table.Columns.Contains("RegionSNum"))
                {
                    RegionSNum = dr["RegionSNum"].ToString();
                }
                if (RegionSNum != "")
                {
                    Sb.Append(" and RegionSNum='" + EscapeSqlLiteral(RegionSNum) + "'");
                }

                if (dr.Table.Columns.Contains("UserName"))
                {
                    UserName = dr["UserName"].ToString();
                }
                if (UserName != "")
                {
                    // UserName is a contains match. The value passes through AppGlobal.ToWildcard
                    // rather than EscapeSqlLiteral before it is placed between % signs.
                    Sb.Append(" and UserName like '%" + AppGlobal.ToWildcard(UserName) + "%' ");
                }
                if (dr.Table.Columns.Contains("BuildSNum"))
                {
                    BuildSNum = dr["BuildSNum"].ToString();
                }
                if (BuildSNum != "")
                {
                    Sb.Append(" and BuildSNum='" + EscapeSqlLiteral(BuildSNum) + "'");
                }

                if (dr.Table.Columns.Contains("RoomSign"))
                {
                    RoomSign = dr["RoomSign"].ToString();
                }
                if (dr.Table.Columns.Contains("CustNames"))
                {
                    CustNames = dr["CustNames"].ToString();
                }
                if (CustNames != "")
                {
                    // The customer name must match exactly. This differs from UserName and
                    // RoomSign, which match anywhere in the column.
                    Sb.Append(" and CustName = '" + EscapeSqlLiteral(CustNames) + "'");
                }

                if (Data.Columns.Contains("Phone"))
                {
                    Phone = dr["Phone"].ToString();
                }
                if (Phone != "")
                {
                    // AppendFormat places the escaped phone into a quoted literal, which gives the
                    // same text as string concatenation.
                    Sb.AppendFormat("  and Phone = '{0}'", EscapeSqlLiteral(Phone));
                }

                if (Data.Columns.Contains("IncidentPlace1"))
                {
                    IncidentPlace = dr["IncidentPlace1"].ToString();
                }
                if (IncidentPlace != "")
                {
                    Sb.Append(" and IncidentPlace = '" + EscapeSqlLiteral(IncidentPlace) + "'");
                }

                if (Data.Columns.Contains("RegionalPlace"))
                {
                    if (!string.IsNullOrEmpty(dr["RegionalPlace"].ToString()))
                    {
                        Sb.Append(" and RegionalPlace = '" + EscapeSqlLiteral(dr["RegionalPlace"].ToString()) + "' ");
                    }
                }

                if (Data.Columns.Contains("Duty"))
                {
                    if (!string.IsNullOrEmpty(dr["Duty"].ToString()))
                    {
                        Sb.Append(" and Duty = '" + EscapeSqlLiteral(dr["Duty"].ToString()) + "' ");
                    }
                }

                // IsNullOrWhiteSpace makes a blank date count as not given.
                if (Data.Columns.Contains("IncidentDateStart") && !string.IsNullOrWhiteSpace(dr["IncidentDateStart"].ToString()))
                {
                    IncidentDateStart = dr["IncidentDateStart"].ToString();        //报事日期开始
                }

                if (Data.Columns.Contains("IncidentDateEnd") && !string.IsNullOrWhiteSpace(dr["IncidentDateEnd"].ToString()))
                {
                    IncidentDateEnd = dr["IncidentDateEnd"].ToString();           //报事日期结束
                }

                // The incident date filter is added only when both bounds are given, and BETWEEN
                // includes both ends. A start date given without an end date is ignored.
                if (IncidentDateStart != "" && IncidentDateEnd != "")
                {
                    Sb.Append(" and IncidentDate between '" + EscapeSqlLiteral(IncidentDateStart) + "' and '" + EscapeSqlLiteral(IncidentDateEnd) + "'");
                }

                // The reservation bounds are read whether or not they are blank. Each one is then
                // applied on its own.
                if (Data.Columns.Contains("ReserveDateEnd"))
                {
                    ReserveDateEnd = dr["ReserveDateEnd"].ToString();             //预约日期结束
                }

                if (Data.Columns.Contains("ReserveDateStart"))
                {
                    ReserveDateStart = dr["ReserveDateStart"].ToString();           //预约日期开始
                }

                // The start bound is inclusive and the end bound is exclusive. With a start of D1
                // and an end of D2, rows with D1 <= ReserveDate < D2 are kept. Either bound can be
                // used alone.
                if (ReserveDateStart != "")
                {
                    Sb.Append(" and ReserveDate >= '" + EscapeSqlLiteral(ReserveDateStart) + "'");
                }
                if (ReserveDateEnd != "")
                {
                    Sb.Append(" and ReserveDate < '" + EscapeSqlLiteral(ReserveDateEnd) + "'");
                }

                // The main end date filter needs both columns present and both values non-empty.
                // It then applies an inclusive BETWEEN.
                if (dr.Table.Columns.Contains("MainEndDateStart") && dr.Table.Columns.Contains("MainEndDateEnd"))
                {
                    if (!string.IsNullOrEmpty(dr["MainEndDateStart"].ToString()) && !string.IsNullOrEmpty(dr["MainEndDateEnd"].ToString()))
                    {
                        Sb.Append(" and MainEndDate between '" + EscapeSqlLiteral(dr["MainEndDateStart"]?.ToString()) + "' and '" + EscapeSqlLiteral(dr["MainEndDateEnd"]?.ToString()) + "'");
                    }
                }

                if (dr.Table.Columns.Contains("IsBeoverdue") && !string.IsNullOrEmpty(dr["IsBeoverdue"].ToString()))
                {
                    Sb.Append(" and IsBeoverdue = '" + EscapeSqlLiteral(dr["IsBeoverdue"].ToString()) + "' ");
                }

                // The operator and the hour count go into the SQL without quotes, so they are
                // checked first. The operator must be one of the allowed ones and the hours must
                // parse as a number. Empty hours or "0" skip the clause, and a failed check adds
                // nothing. For example, ">=" and "24" give " and IsBeoverdueHour >= 24 ".
                if (dr.Table.Columns.Contains("Operat") && !string.IsNullOrEmpty(dr["Operat"].ToString()))
                {
                    if (dr.Table.Columns.Contains("IsBeoverdueHour") && !string.IsNullOrEmpty(dr["IsBeoverdueHour"].ToString()) && dr["IsBeoverdueHour"].ToString() != "0")
                    {
                        if (IsComparisonOperator(dr["Operat"].ToString()) && IsNumber(dr["IsBeoverdueHour"].ToString()))
                        {
                            Sb.Append(" and IsBeoverdueHour " + dr["Operat"].ToString() + " " + dr["IsBeoverdueHour"].ToString() + " ");
                        }
                    }
                }

                // This is a contains match. It keeps any row whose AdmiMan includes the escaped
                // value.
                if (Data.Columns.Contains("AdmiMan") && !string.IsNullOrEmpty(dr["AdmiMan"].ToString()))
                {
                    Sb.Append(" and AdmiMan like '%" + EscapeSqlLiteral(dr["AdmiMan"].ToString()) + "%' ");
                }

                // In advanced mode, a filled DispMan replaces any earlier handler value. It is
                // applied later as a contains match on DispMan.
                if (Data.Columns.Contains("DispMan") && !string.IsNullOrEmpty(dr["DispMan"].ToString()))
                {
                    DealManName =dr["DispMan"].ToString();
                }
            }

            // Substring drops the first and last characters, and ToSqlInList quotes the rest. For
            // example, "[3,7]" becomes "3,7", which becomes "'3','7'". A one-character value makes
            // Substring throw ArgumentOutOfRangeException.
            if (BigCorpTypeID != "" && BigCorpTypeID != "报事类别")
            {
                Sb.Append(" and BigCorpTypeID in (" + ToSqlInList(BigCorpTypeID.Substring(1, BigCorpTypeID.Length - 2)) + ") ");
            }
            if (IncidentSource != "" && IncidentSource != "报事来源")
            {
                Sb.Append(" and IncidentSource = '" + EscapeSqlLiteral(IncidentSource) + "'");
            }
            // The handler name is matched anywhere in DispMan.
            if (DealManName != "" && DealManName != "双击选择责任人")
            {
                Sb.Append(" and DispMan like '%"+EscapeSqlLiteral(DealManName)+"%' ");
            }
            // The room filter is a contains match that uses AppGlobal.ToWildcard, the same way
            // UserName does.
            if (RoomSign != "" && RoomSign != "双击选择房号")
            {
                Sb.Append(" and RoomSign like '%" + AppGlobal.ToWildcard(RoomSign) + "%' ");
            }

            // The code maps to a condition as follows. "1" and "2" select that value. "12" selects
            // either value. "3" selects 0 or NULL. Any other code leaves sql_condition empty, so
            // nothing is appended.
            if (Data.Columns.Contains("CMRIsConsistent") && !string.IsNullOrEmpty(dr["CMRIsConsistent"].ToString()))
            {
                string sql_condition = string.Empty;
                switch (dr["CMRIsConsistent"].ToString())
                {
                    case "1":
                        sql_condition = " and isnull(CMRIsConsistent,0) = 1 ";
                        break;
                    case "2":
                        sql_condition = " and isnull(CMRIsConsistent,0) = 2 ";
                        break;
                    case "12":
                        sql_condition = " and isnull(CMRIsConsistent,0) in (1,2) ";
                        break;
                    case "3":
                        sql_condition = " and isnull(CMRIsConsistent,0) = 0";
                        break;
                }

                Sb.Append(sql_condition);
            }
            // page and rows are read from the first row and converted with Convert.ToInt32, which
            // throws if a value is not numeric. They are passed with the finished fragment to
            // GetPrimaryDBList.
            return GetPrimaryDBList(System.Convert.ToInt32(dr["page"]), System.Convert.ToInt32(dr["rows"].ToString()), Sb.ToString());
        }


        /// <summary>
        /// 工单查询--补充报事查询
        /// </summary>
        private string IncidentSupplementarySearch(DataTable Data)
        {
            // This method reads criteria the same way as the phone-entry search. Its base filter
            // has no DrClass condition, it adds no CMRIsConsistent clause, and it always requires
            // IsSupplementary '1'.
            StringBuilder Sb = new StringBuilder();
            string sql = "";
            string sql1 = "";

            int corpid = AppGlobal.StrToInt(Bp.LoginCorpID);                          //公司
            int commid = AppGlobal.StrToInt(Bp.LoginCommID);                          //小区
            string LoginOrganCorp = Bp.LoginOrganCorp;

            DataRow dr = Data.Rows[0];
            // There is no DrClass condition here, so rows of every DrClass are considered before
            // the supplementary flag is applied.
            Sb.Append("  and IsDelete = 0   And isnull(DealState,0) = 0 ");

            if (commid != 0)
            {
                Sb.Append(" and CommID = '" + commid.ToString() + "'");
            }

            // Scoping works the same way: a nonzero community wins, otherwise the organisation's
            // active communities are used, and an organisation with none matches nothing.
            if (commid == 0 && !string.IsNullOrEmpty(LoginOrganCorp) && LoginOrganCorp != "01")
            {
                sql = " select OrganCode from Tb_Sys_Organ where OrganCode = '" + EscapeSqlLiteral(LoginOrganCorp) + "'";
                string OrganCode = DbHelperSQL.GetSingle(sql).ToString();

                sql1 = " select CommID from tb_hspr_community where IsDelete =0 and OrganCode='" + EscapeSqlLiteral(OrganCode) + "'";
                DataSet Da = DbHelperSQL.Query(sql1);
                DataTable dt = Da.Tables[0];
                StringBuilder Sb1 = new StringBuilder();
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    if (j == 0)
                    {
                        Sb1.Append(dt.Rows[j]["CommID"].ToString());
                    }
                    else
                    {
                        Sb1.Append("," + dt.Rows[j]["CommID"].ToString());
                    }
                }

                Sb.Append(Sb1.Length > 0 ? " and CommID in(" + Sb1.ToString() + ")" : " and 1 = 0");
            }



            string BigCorpTypeID;       //类别
            string IncidentPlace;
            string ReserveDateStart;
            string ReserveDateEnd;
            string IncidentNum;
            string CoordinateNum;

            string hiInfoSource = "";
            string RegionSNum = "";
            string BuildSNum = "";
            string UserName = "";
            string RoomSign = "";
            string CustNames = "";
            string Phone = "";
            string IncidentDateStart = "";
            string IncidentDateEnd = "";
            string IncidentSource = "";
            string DealManName = "";
            string IsMore = "";


            BigCorpTypeID = "";
            IncidentPlace = "";
            ReserveDateStart = "";
            ReserveDateEnd = "";
            IncidentNum = "";
            CoordinateNum = "";

            if (Data.Columns.Contains("IsMore"))
            {
                IsMore = dr["IsMore"].ToString();
            }

            // As in the phone-entry search, "0" selects the four-value simple search and anything
            // else selects the advanced criteria.
            if (IsMore.Trim() == "0")
            {
                if (Data.Columns.Contains("BigCorpTypeID"))
                {
                    BigCorpTypeID = dr["BigCorpTypeID"].ToString();
                }
                if (dr.Table.Columns.Contains("IncidentSource"))
                {
                    IncidentSource = dr["IncidentSource"].ToString();
                }
                if (Data.Columns.Contains("DealManName") && !string.IsNullOrEmpty(dr["DealManName"].ToString()))
                    DealManName = dr["DealManName"].ToString();
                if (dr.Table.Columns.Contains("RoomSignId"))
                {
                    RoomSign = dr["RoomSignId"].ToString();
                }
            }
            else
            {
                if (dr.Table.Columns.Contains("AchieveMore"))
                {
                    if (!string.IsNullOrEmpty(dr["AchieveMore"].ToString()))
                    {
                        Sb.Append(" and IsBeoverdue = '" + EscapeSqlLiteral(dr["AchieveMore"]?.ToString()) + "' ");
                    }
                }

                if (Data.Columns.Contains("TypeID"))
                {
                    BigCorpTypeID = dr["TypeID"].ToString();
                }
                if (Data.Columns.Contains("IncidentNum"))
                {
                    IncidentNum = dr["IncidentNum"].ToString();
                }
                if (IncidentNum != "")
                {
                    Sb.Append(" and IncidentNum = '" + EscapeSqlLiteral(IncidentNum) + "'");
                }
                if (Data.Columns.Contains("CoordinateNum"))
                {
                    CoordinateNum = dr["CoordinateNum"].ToString();
                }
                if (CoordinateNum != "")
                {
                    Sb.Append(" and CoordinateNum = '" + EscapeSqlLiteral(CoordinateNum) + "'");
                }
                if (dr.Table.Columns.Contains("hiInfoSource"))
                {
                    hiInfoSource = dr["hiInfoSource"].ToString();
                }
                if (hiInfoSource != "")
                {
                    Sb.Append(" and IncidentMode='" + EscapeSqlLiteral(hiInfoSource) + "'");
                }

                if (dr.Table.Columns.Contains("IncidentSource1"))
                {
                    IncidentSource = dr["IncidentSource1"].ToString();
                }
                if (dr.Table.Columns.Contains("RegionSNum"))
                {
                    RegionSNum = dr["RegionSNum"].ToString();
                }
                if (RegionSNum != "")
                {
                    Sb.Append(" and RegionSNum='" + EscapeSqlLiteral(RegionSNum) + "'");
                }

                if (dr.Table.Columns.Contains("UserName"))
                {
                    UserName = dr["UserName"].ToString();
                }
                if (UserName != "")
                {
                    Sb.Append(" and UserName like '%" + AppGlobal.ToWildcard(UserName) + "%' ");
                }
                if (dr.Table.Columns.Contains("BuildSNum"))
                {
                    BuildSNum = dr["BuildSNum"].ToString();
                }
                if (BuildSNum != "")
                {
                    Sb.Append(" and BuildSNum='" + EscapeSqlLiteral(BuildSNum) + "'");
                }

                if (dr.Table.Columns.Contains("RoomSign"))
                {
                    RoomSign = dr["RoomSign"].ToString();
                }
                if (dr.Table.Columns.Contains("CustNames"))
                {
                    CustNames = dr["CustNames"].ToString();
                }
                if (CustNames != "")
                {
                    Sb.Append(" and CustName = '" + EscapeSqlLiteral(CustNames) + "'");
                }

                if (Data.Columns.Contains("Phone"))
                {
                    Phone = dr["Phone"].ToString();
                }
                if (Phone != "")
                {
                    Sb.AppendFormat("  and Phone = '{0}'", EscapeSqlLiteral(Phone));
                }

                if (Data.Columns.Contains("IncidentPlace1"))
                {
                    IncidentPlace = dr["IncidentPlace1"].ToString();
                }
                if (IncidentPlace != "")
                {
                    Sb.Append(" and IncidentPlace = '" + EscapeSqlLiteral(IncidentPlace) + "'");
                }

                if (Data.Columns.Contains("RegionalPlace"))
                {
                    if (!string.IsNullOrEmpty(dr["RegionalPlace"].ToString()))
                    {
                        Sb.Append(" and RegionalPlace = '" + EscapeSqlLiteral(dr["RegionalPlace"].ToString()) + "' ");
                    }
                }

                if (Data.Columns.Contains("Duty"))
                {
                    if (!string.IsNullOrEmpty(dr["Duty"].ToString()))
                    {
                        Sb.Append(" and Duty = '" + EscapeSqlLiteral(dr["Duty"].ToString()) + "' ");
                    }
                }

                if (Data.Columns.Contains("IncidentDateStart") && !string.IsNullOrWhiteSpace(dr["IncidentDateStart"].ToString()))
                {
                    IncidentDateStart = dr["IncidentDateStart"].ToString();        //报事日期开始
                }

                if (Data.Columns.Contains("IncidentDateEnd") && !string.IsNullOrWhiteSpace(dr["IncidentDateEnd"].ToString()))
                {
                    IncidentDateEnd = dr["IncidentDateEnd"].ToString();           //报事日期结束
                }

                if (IncidentDateStart != "" && IncidentDateEnd != "")
                {
                    Sb.Append(" and IncidentDate between '" + EscapeSqlLiteral(IncidentDateStart) + "' and '" + EscapeSqlLiteral(IncidentDateEnd) + "'");
                }

                if (Data.Columns.Contains("ReserveDateEnd"))
                {
                    ReserveDateEnd = dr["ReserveDateEnd"].ToString();             //预约日期结束
                }

                if (Data.Columns.Contains("ReserveDateStart"))
                {
                    ReserveDateStart = dr["ReserveDateStart"].ToString();           //预约日期开始
                }

                if (ReserveDateStart != "")
                {
                    Sb.Append(" and ReserveDate >= '" + EscapeSqlLiteral(ReserveDateStart) + "'");
                }
                if (ReserveDateEnd != "")
                {
                    Sb.Append(" and ReserveDate < '" + EscapeSqlLiteral(ReserveDateEnd) + "'");
                }

                if (dr.Table.Columns.Contains("MainEndDateStart") && dr.Table.Columns.Contains("MainEndDateEnd"))
                {
                    if (!string.IsNullOrEmpty(dr["MainEndDateStart"].ToString()) && !string.IsNullOrEmpty(dr["MainEndDateEnd"].ToString()))
                    {
                        Sb.Append(" and MainEndDate between '" + EscapeSqlLiteral(dr["MainEndDateStart"]?.ToString()) + "' and '" + EscapeSqlLiteral(dr["MainEndDateEnd"]?.ToString()) + "'");
                    }
                }

                if (dr.Table.Columns.Contains("IsBeoverdue") && !string.IsNullOrEmpty(dr["IsBeoverdue"].ToString()))
                {
                    Sb.Append(" and IsBeoverdue = '" + EscapeSqlLiteral(dr["IsBeoverdue"].ToString()) + "' ");
                }

                // The operator and hours are appended without quotes only after both helper checks
                // pass, and hours of "0" skip the clause.
                if (dr.Table.Columns.Contains("Operat") && !string.IsNullOrEmpty(dr["Operat"].ToString()))
                {
                    if (dr.Table.Columns.Contains("IsBeoverdueHour") && !string.IsNullOrEmpty(dr["IsBeoverdueHour"].ToString()) && dr["IsBeoverdueHour"].ToString() != "0")
                    {
                        if (IsComparisonOperator(dr["Operat"].ToString()) && IsNumber(dr["IsBeoverdueHour"].ToString()))
                        {
                            Sb.Append(" and IsBeoverdueHour " + dr["Operat"].ToString() + " " + dr["IsBeoverdueHour"].ToString() + " ");
                        }
                    }
                }

                if (Data.Columns.Contains("AdmiMan") && !string.IsNullOrEmpty(dr["AdmiMan"].ToString()))
                {
                    Sb.Append(" and AdmiMan like '%" + EscapeSqlLiteral(dr["AdmiMan"].ToString()) + "%' ");
                }

                if (Data.Columns.Contains("DispMan") && !string.IsNullOrEmpty(dr["DispMan"].ToString()))
                {
                    DealManName = dr["DispMan"].ToString();
                }
            }

            // The same first-and-last-character stripping applies here, so the category value must
            // be at least two characters long.
            if (BigCorpTypeID != "" && BigCorpTypeID != "报事类别")
            {
                Sb.Append(" and BigCorpTypeID in (" + ToSqlInList(BigCorpTypeID.Substring(1, BigCorpTypeID.Length - 2)) + ") ");
            }
            if (IncidentSource != "" && IncidentSource != "报事来源")
            {
                Sb.Append(" and IncidentSource = '" + EscapeSqlLiteral(IncidentSource) + "'");
            }
            if (DealManName != "" && DealManName != "双击选择责任人")
            {
                Sb.Append(" and DispMan like '%" + EscapeSqlLiteral(DealManName) + "%' ");
            }
            if (RoomSign != "" && RoomSign != "双击选择房号")
            {
                Sb.Append(" and RoomSign like '%" + AppGlobal.ToWildcard(RoomSign) + "%' ");
            }

            // This is appended after every other clause, so it applies in both the simple and
            // advanced modes.
            Sb.Append(" and IsSupplementary = '1' ");
            // This method passes the fragment to GetList, while the phone-entry search uses
            // GetPrimaryDBList. The paging values come from the same page and rows columns.
            return GetList(System.Convert.ToInt32(dr["page"]), System.Convert.ToInt32(dr["rows"].ToString()), Sb.ToString());
        }



        /// <summary>
        /// 工单查询--电话录入--转单
        /// </summary>
        private string IncidentVerbalPushSearch(DataTable Data)
        {
            // From the request, this method reads only page and rows. Its filter is made of the
            // base condition, the login scope and the warning-push subquery.
            StringBuilder Sb = new StringBuilder();
            string sql = "";
            string sql1 = "";

            int corpid = AppGlobal.StrToInt(Bp.LoginCorpID);                          //公司
            int commid = AppGlobal.StrToInt(Bp.LoginCommID);                          //小区
            string LoginOrganCorp = Bp.LoginOrganCorp;

            DataRow dr = Data.Rows[0];
            // The base filter is the same as the phone-entry search: not deleted, DrClass 2, and
            // DealState NULL or 0.
            Sb.Append("  and IsDelete = 0   and DrClass = 2  And isnull(DealState,0) = 0 ");

            if (commid != 0)
            {
                Sb.Append(" and CommID = '" + commid.ToString() + "'");
            }

            // Organisation scoping works as in the other searches. An organisation with no active
            // community adds " and 1 = 0".
            if (commid == 0 && !string.IsNullOrEmpty(LoginOrganCorp) && LoginOrganCorp != "01")
            {
                sql = " select OrganCode from Tb_Sys_Organ where OrganCode = '" + EscapeSqlLiteral(LoginOrganCorp) + "'";
                string OrganCode = DbHelperSQL.GetSingle(sql).ToString();

                sql1 = " select CommID from tb_hspr_community where IsDelete =0 and OrganCode='" + EscapeSqlLiteral(OrganCode) + "'";
                DataSet Da = DbHelperSQL.Query(sql1);
                DataTable dt = Da.Tables[0];
                StringBuilder Sb1 = new StringBuilder();
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    if (j == 0)
                    {
                        Sb1.Append(dt.Rows[j]["CommID"].ToString());
                    }
                    else
                    {
                        Sb1.Append("," + dt.Rows[j]["CommID"].ToString());
                    }
                }

                Sb.Append(Sb1.Length > 0 ? " and CommID in(" + Sb1.ToString() + ")" : " and 1 = 0");
            }


            // Keeps only incidents that have at least one row in Tb_HSPR_IncidentWarningPush. IN
            // checks membership only, so an incident with several push rows still appears once.
            Sb.Append(" and IncidentID in (select IncidentID from Tb_HSPR_IncidentWarningPush )");

            int pageCount = 0;
            int recordCount = 0;
            // The query pages over view_HSPR_TorroTix_Search_Filter keyed by IncidentID and
            // sorted by IncidentNum. The two totals are returned through out parameters and not
            // used further.
            var ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, Sb.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IncidentNum", 1, "view_HSPR_TorroTix_Search_Filter", "IncidentID");
            // The DataSet from BaseGetData.GetList is turned into the returned string by
            // JSONHelper.ToEasyUiGrid.
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // A null value becomes "", and each single quote is doubled. For example, O'Neil
            // becomes O''Neil, which keeps the value inside its surrounding quoted literal. No
            // other character is changed.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 将逗号分隔的值转换为SQL IN列表
        /// </summary>
        private static string ToSqlInList(string values)
        {
            // Splits on commas, then trims whitespace, then surrounding single or double quotes,
            // then whitespace again. Empty items are dropped and each remaining item is escaped
            // and quoted. For example, " 'a', b ,," gives "'a','b'".
            return string.Join(",", (values ?? "").Split(',')
                .Select(v => v.Trim().Trim('\'', '"').Trim())
                .Where(v => v.Length > 0)
                .Select(v => "'" + EscapeSqlLiteral(v) + "'"));
        }

        /// <summary>
        /// 是否为允许的比较运算符
        /// </summary>
        private static bool IsComparisonOperator(string value)
        {
            // The value is trimmed before the comparison, and null is treated as "", which returns
            // false. Only these seven operators return true.
            switch ((value ?? "").Trim())
            {
                case "=":
                case ">":
                case "<":
                case ">=":
                case "<=":
                case "<>":
                case "!=":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 是否为数字
        /// </summary>
        private static bool IsNumber(string value)
        {
            decimal number;
            // With NumberStyles.Number and the invariant culture, the parse accepts surrounding
            // whitespace, a leading or trailing sign, a '.' decimal point and ',' group
            // separators. For example, "12.5" returns true and "abc" returns false.
            return decimal.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out number);
        }
        
    }
}
