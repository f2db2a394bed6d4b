/*
 * Builds SQL filter fragments from the first row of a DataTable of search conditions, runs paged
 * queries or a stored procedure with them, and returns the rows as EasyUI grid JSON. The list
 * methods all follow the same path: read optional columns from the row, append an " and …" clause
 * for each non-empty value, pass the fragment with the row's "page" and "rows" values to
 * BaseGetData.GetList, and convert the resulting DataSet. Several methods also write their
 * fragment to the shared Bp.LoginExcelSQL, so its value is whatever the last such method stored.
 * In IncidentFees, the fee-statistics procedure runs before the paged read of the fee details
 * table for the same user code. Most methods catch exceptions and return the prefix 出现错误 plus the
 * exception text in place of JSON. The two fee methods have no such catch.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
//日常事件查询
namespace Libraries
{
    public partial class IncidentAcceptNew_Search : PubInfo
    {
        /// <summary>
        /// 逗号分隔的编号列表，逐个转换为数字
        /// </summary>
        private static string ToSafeIdList(string value)
        {
            // A null value is treated as empty text. Splitting an empty string still yields one
            // empty item, so the result is one converted item and never an empty list.
            string[] items = (value ?? "").Split(',');
            // Rewrites the array in place. The item count and order stay the same, so the number
            // of ids in an IN list equals the number of commas plus one.
            for (int index = 0; index < items.Length; index++)
            {
                // Trims first so that input written as "3, 5" converts " 5" as "5". Each item is
                // replaced by the text of AppGlobal.StrToLong's result, so only that conversion's
                // numeric output reaches the SQL.
                items[index] = AppGlobal.StrToLong(items[index].Trim()).ToString();
            }
            // Rejoins without spaces. For example, "3, 5" becomes "3,5", ready to sit inside an IN
            // ( ) clause.
            return string.Join(",", items);
        }

        #region 转发报表

        /// <summary>
        /// 转发管置科时限外分派
        /// </summary>
        /// <param name="Data">查询条件在这里</param>
        private string SelectForwardList(DataTable Data)
        {
            // Stays empty only until the try block assigns either grid JSON or the error text, so
            // the method never returns null.
            string reValue = "";

            // Everything, including reading the first row and converting "page" and "rows", is
            // inside this try. A missing row or column comes back as the error string instead of
            // an exception.
            try
            {
                // Only the first row is read. An empty table throws here, and the catch below
                // turns that into the error string.
                DataRow dr = Data.Rows[0];

                // Holds the raw text only while checking for blankness. The number written into
                // SQL comes from StrToLong further down.
                string IncidentID = "";//事件编码

                // Excludes rows whose IsDelete is set, counting NULL as not deleted. The fragment
                // starts with AND rather than WHERE, which is the form every method here hands to
                // BaseGetData.GetList. Each later clause also starts with " and", so clauses can
                // be appended in any order.
                string sqlWhere = @" AND isnull(IsDelete,0) = 0 ";
                //公司
                if (dr.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(dr["CommIDs"].ToString()) && dr["CommIDs"].ToString() != "0")
                {
                    // An explicit company list takes priority over the login company. Each id goes
                    // through ToSafeIdList, so "3, 5" produces "CommID in( 3,5 )".
                    sqlWhere += " and CommID in( " + ToSafeIdList(dr["CommIDs"].ToString()) + " ) ";
                }
                else
                {
                    // With no usable CommIDs, a login company of "0" adds no company clause, so
                    // all companies are searched. Any other login company restricts the search to
                    // that one company.
                    if (Bp.LoginCommID == "0")
                    {
                    }
                    else
                    {
                        // The login company value is concatenated as it stands, without quotes, so
                        // CommID is compared as a number.
                        sqlWhere += " and CommID = " + Bp.LoginCommID + " ";
                    }
                }
                //项目
                if (!string.IsNullOrEmpty(Bp.LoginOrganCode) && Bp.LoginOrganCode != "0" && Bp.LoginOrganCode != "01")
                {
                    // The organisation clause is added on top of the company clause unless the
                    // login organ code is empty, "0" or "01". In those three cases the search is
                    // not limited by organisation.
                    sqlWhere += " and OrganCode = " + Bp.LoginOrganCode + " ";
                }
                //事件编码
                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(dr["IncidentID"].ToString()))
                {
                    // Blank or whitespace-only input counts as absent, which is the same test used
                    // for most of the fields that follow.
                    IncidentID = dr["IncidentID"].ToString();
                }
                if (IncidentID != "")
                {
                    // The id is inserted as a number, not a quoted string. Any text is reduced to
                    // StrToLong's result before it reaches SQL.
                    sqlWhere = sqlWhere + @" and IncidentID = " + AppGlobal.StrToLong(IncidentID).ToString();
                }

                string IncidentNum = "";//事件编号
                // Unlike IncidentID, the incident number is matched as a substring.
                if (Data.Columns.Contains("IncidentNum") && !string.IsNullOrWhiteSpace(dr["IncidentNum"].ToString()))
                {
                    IncidentNum = dr["IncidentNum"].ToString();
                }
                if (IncidentNum != "")
                {
                    // The value goes through EscapeSqlText and is then wrapped in %…%. Entering
                    // part of a number, for example its last few characters, still finds the
                    // incident.
                    string objwhere = @" and IncidentNum like '%" + EscapeSqlText(IncidentNum) + "%'";
                    sqlWhere = sqlWhere + objwhere;
                }

                string CoordinateNum = "";//协调单编号
                if (Data.Columns.Contains("CoordinateNum") && !string.IsNullOrWhiteSpace(dr["CoordinateNum"].ToString()))
                {
                    CoordinateNum = dr["CoordinateNum"].ToString();
                }
                if (CoordinateNum != "")
                {
                    // The coordination-sheet number is matched as a substring, the same way as
                    // IncidentNum.
                    string objwhere = @" and CoordinateNum like '%" + EscapeSqlText(CoordinateNum) + "%'";
                    sqlWhere = sqlWhere + objwhere;
                }

                string DrClass = "";//类别
                // A DrClass of "0" is treated like no value, so selecting class 0 does not filter
                // by class.
                if (Data.Columns.Contains("DrClass") && !string.IsNullOrWhiteSpace(dr["DrClass"].ToString()) && dr["DrClass"].ToString()!="0")
                {
                    DrClass = dr["DrClass"].ToString();
                }
                if (DrClass != "")
                {
                    // DrClass is converted to a number before insertion, the same way as
                    // IncidentID.
                    string objwhere = @" and DrClass = " + AppGlobal.StrToLong(DrClass).ToString();
                    sqlWhere = sqlWhere + objwhere;
                }

                string HiInfoSource = "";//信息来源
                // The input column is named hiInfoSource, but the SQL column it filters is
                // IncidentMode.
                if (Data.Columns.Contains("hiInfoSource") && !string.IsNullOrWhiteSpace(dr["hiInfoSource"].ToString()))
                {
                    HiInfoSource = dr["hiInfoSource"].ToString();
                }
                if (HiInfoSource != "")
                {
                    // The input is a comma-separated list of sources. Each source is escaped and
                    // single-quoted separately, so it can be compared as text inside IN.
                    string[] InfoSource = HiInfoSource.Split(',');
                    string Info = "";
                    foreach (string source in InfoSource)
                    {
                        // Each pass prepends a comma. "A,B" builds ",'A','B'".
                        Info += ",'" + EscapeSqlText(source) + "'";
                    }
                    // Substring(1, Length - 1) drops only the leading comma and keeps the rest.
                    // ",'A','B'" becomes "'A','B'".
                    if (Info.Length > 2) Info = Info.Substring(1, Info.Length - 1);
                    // The result is an IN clause. An incident passes if its IncidentMode equals
                    // any one of the selected sources.
                    sqlWhere += " AND IncidentMode in (" + Info + ")";
                }
                string RoomID = "";//房间
                if (Data.Columns.Contains("RoomID") && !string.IsNullOrWhiteSpace(dr["RoomID"].ToString()))
                {
                    RoomID = dr["RoomID"].ToString();
                }
                if (RoomID != "")
                {
                    // RoomID is converted to a number and compared for equality.
                    string objwhere = @" and RoomID = " + AppGlobal.StrToLong(RoomID).ToString();
                    sqlWhere = sqlWhere + objwhere;
                }

                string CustID = "";//客户
                if (Data.Columns.Contains("CustID") && !string.IsNullOrWhiteSpace(dr["CustID"].ToString()))
                {
                    CustID = dr["CustID"].ToString();
                }
                if (CustID != "")
                {
                    // CustID is converted to a number and compared for equality.
                    string objwhere = @" and CustID = " + AppGlobal.StrToLong(CustID).ToString();
                    sqlWhere = sqlWhere + objwhere;
                }

                string Phone = "";//电话
                if (Data.Columns.Contains("Phone") && !string.IsNullOrWhiteSpace(dr["Phone"].ToString()))
                {
                    Phone = dr["Phone"].ToString();
                }
                if (Phone != "")
                {
                    // Phone is matched as a substring, so entering part of a number still finds
                    // the record.
                    string objwhere = @" and Phone like '%" + EscapeSqlText(Phone) + "%'";
                    sqlWhere = sqlWhere + objwhere;
                }

                string IncidentPlace = "";//发生地点
                if (Data.Columns.Contains("IncidentPlace") && !string.IsNullOrWhiteSpace(dr["IncidentPlace"].ToString()))
                {
                    IncidentPlace = dr["IncidentPlace"].ToString();
                }
                if (IncidentPlace != "")
                {
                    // The place must match exactly. The regional place below uses LIKE instead.
                    string objwhere = @" and IncidentPlace = '" + EscapeSqlText(IncidentPlace) + "'";
                    sqlWhere = sqlWhere + objwhere;
                }

                string RegionalPlace = "";//地区
                if (Data.Columns.Contains("RegionalPlace") && !string.IsNullOrWhiteSpace(dr["RegionalPlace"].ToString()))
                {
                    RegionalPlace = dr["RegionalPlace"].ToString();
                }
                if (RegionalPlace != "")
                {
                    // RegionalPlace is matched as a substring.
                    string objwhere = @" and RegionalPlace like '%" + EscapeSqlText(RegionalPlace) + "%'";
                    sqlWhere = sqlWhere + objwhere;
                }

                string Duty = "";//责任部门
                if (Data.Columns.Contains("Duty") && !string.IsNullOrWhiteSpace(dr["Duty"].ToString()))
                {
                    Duty = dr["Duty"].ToString();
                }
                if (Duty != "")
                {
                    // The responsible department must match the escaped text exactly.
                    string objwhere = @" and Duty = '" + EscapeSqlText(Duty) + "'";
                    sqlWhere = sqlWhere + objwhere;
                }


                // BigCorpTypeID is read whether or not it is blank. It is only used when
                // isBigCorpTypeID is also non-empty.
                string TypeID = "";
                if (dr.Table.Columns.Contains("BigCorpTypeID"))
                {
                    TypeID = dr["BigCorpTypeID"].ToString();
                }
                // The isBigCorpTypeID column acts as a switch. Without it, or when it is empty, a
                // supplied BigCorpTypeID is ignored.
                if (dr.Table.Columns.Contains("isBigCorpTypeID") && !string.IsNullOrEmpty(dr["isBigCorpTypeID"].ToString()))
                {
                    if (TypeID != "")
                    {
                        // Substring(1, Length - 2) strips the first and last characters before the
                        // list is normalised. For example, "[4,9]" gives "4,9" and then
                        // "FineCorpTypeID in (4,9)". The value must be at least two characters
                        // long, because a single character makes Substring throw, and that
                        // exception is caught below.
                        sqlWhere +=
                            " and FineCorpTypeID in (" + ToSafeIdList(TypeID.Substring(1, TypeID.Length - 2)) + ") ";
                    }
                }
                string IsTousu = "";//是否投诉
                if (Data.Columns.Contains("IsTousu") && !string.IsNullOrWhiteSpace(dr["IsTousu"].ToString()))
                {
                    IsTousu = dr["IsTousu"].ToString();
                }
                if (IsTousu != "")
                {
                    // IsTousu is compared as a number after conversion.
                    string objwhere = @" and IsTousu = " + AppGlobal.StrToLong(IsTousu).ToString();
                    sqlWhere = sqlWhere + objwhere;
                }

                string ForwardType = "";//转发类型
                if (Data.Columns.Contains("ForwardType") && !string.IsNullOrWhiteSpace(dr["ForwardType"].ToString()))
                {
                    ForwardType = dr["ForwardType"].ToString();
                }
                if (ForwardType != "")
                {
                    // ForwardType is compared as quoted, escaped text.
                    string objwhere = @" and ForwardType = '" + EscapeSqlText(ForwardType) + "'";
                    sqlWhere = sqlWhere + objwhere;
                }

                string ForwardUser = "";//转发人
                if (Data.Columns.Contains("ForwardUser") && !string.IsNullOrWhiteSpace(dr["ForwardUser"].ToString()))
                {
                    ForwardUser = dr["ForwardUser"].ToString();
                }
                if (ForwardUser != "")
                {
                    // The forwarding user is matched as a substring.
                    string objwhere = @" and ForwardUser like '%" + EscapeSqlText(ForwardUser) + "%'";
                    sqlWhere = sqlWhere + objwhere;
                }

                string hiOverdueReason = "";//超时原因
                if (Data.Columns.Contains("hiOverdueReason") && !string.IsNullOrWhiteSpace(dr["hiOverdueReason"].ToString()))
                {
                    hiOverdueReason = dr["hiOverdueReason"].ToString();
                }
                if (hiOverdueReason != "")
                {
                    // The input column is hiOverdueReason, but the filtered column is
                    // OverdueReason, matched as a substring.
                    string objwhere = @" and OverdueReason like '%" + EscapeSqlText(hiOverdueReason) + "%'";
                    sqlWhere = sqlWhere + objwhere;
                }


                string AdmiMan = "";//受理人
                if (Data.Columns.Contains("AdmiMan") && !string.IsNullOrWhiteSpace(dr["AdmiMan"].ToString()))
                {
                    AdmiMan = dr["AdmiMan"].ToString();
                }
                if (AdmiMan != "")
                {
                    // AdmiMan is matched as a substring.
                    string objwhere = @" and AdmiMan like '%" + EscapeSqlText(AdmiMan) + "%'";
                    sqlWhere = sqlWhere + objwhere;
                }
                //发生时间
                string IncidentDate1 = "";
                // Both range ends are read first and then applied independently. Either end may be
                // given alone to get an open-ended range.
                if (Data.Columns.Contains("IncidentDate1") && !string.IsNullOrWhiteSpace(dr["IncidentDate1"].ToString()))
                {
                    IncidentDate1 = dr["IncidentDate1"].ToString();
                }

                string IncidentDate2 = "";
                if (Data.Columns.Contains("IncidentDate2") && !string.IsNullOrWhiteSpace(dr["IncidentDate2"].ToString()))
                {
                    IncidentDate2 = dr["IncidentDate2"].ToString();
                }
                if (IncidentDate1 != "")
                {
                    // The date text is passed as an escaped string literal, so SQL Server converts
                    // it when comparing.
                    string objwhere = @" and IncidentDate >='" + EscapeSqlText(IncidentDate1) + "'";
                    sqlWhere = sqlWhere + objwhere;
                }
                if (IncidentDate2 != "")
                {
                    // The upper bound is inclusive here. IncidentFees uses a strict < for the same
                    // field.
                    string objwhere = @" and IncidentDate <='" + EscapeSqlText(IncidentDate2) + "'";
                    sqlWhere = sqlWhere + objwhere;
                }
                //预约时间
                string ReserveDate1 = "";
                if (Data.Columns.Contains("ReserveDate1") && !string.IsNullOrWhiteSpace(dr["ReserveDate1"].ToString()))
                {
                    ReserveDate1 = dr["ReserveDate1"].ToString();
                }

                string ReserveDate2 = "";
                if (Data.Columns.Contains("ReserveDate2") && !string.IsNullOrWhiteSpace(dr["ReserveDate2"].ToString()))
                {
                    ReserveDate2 = dr["ReserveDate2"].ToString();
                }
                if (ReserveDate1 != "")
                {
                    // The reservation range works the same way as the incident-date range: both
                    // ends are optional and both are inclusive.
                    string objwhere = @" and ReserveDate >='" + EscapeSqlText(ReserveDate1) + "'";
                    sqlWhere = sqlWhere + objwhere;
                }
                if (ReserveDate2 != "")
                {
                    string objwhere = @" and ReserveDate <='" + EscapeSqlText(ReserveDate2) + "'";
                    sqlWhere = sqlWhere + objwhere;
                }
                //转发时间
                string ForwardDateTime1 = "";
                if (Data.Columns.Contains("ForwardDateTime1") && !string.IsNullOrWhiteSpace(dr["ForwardDateTime1"].ToString()))
                {
                    ForwardDateTime1 = dr["ForwardDateTime1"].ToString();
                }

                string ForwardDateTime2 = "";
                if (Data.Columns.Contains("ForwardDateTime2") && !string.IsNullOrWhiteSpace(dr["ForwardDateTime2"].ToString()))
                {
                    ForwardDateTime2 = dr["ForwardDateTime2"].ToString();
                }
                if (ForwardDateTime1 != "")
                {
                    // The forwarding-time range also has optional, inclusive ends.
                    string objwhere = @" and ForwardDateTime >='" + EscapeSqlText(ForwardDateTime1) + "'";
                    sqlWhere = sqlWhere + objwhere;
                }
                if (ForwardDateTime2 != "")
                {
                    string objwhere = @" and ForwardDateTime <='" + EscapeSqlText(ForwardDateTime2) + "'";
                    sqlWhere = sqlWhere + objwhere;
                }
                string DispMan = "";//调度员
                if (Data.Columns.Contains("DispMan") && !string.IsNullOrWhiteSpace(dr["DispMan"].ToString()))
                {
                    DispMan = dr["DispMan"].ToString();
                }
                if (DispMan != "")
                {
                    // DispMan is matched as a substring.
                    string objwhere = @" and DispMan like '%" + EscapeSqlText(DispMan) + "%'";
                    sqlWhere = sqlWhere + objwhere;
                }

                string IncidentMan = "";//报事人
                if (Data.Columns.Contains("IncidentMan") && !string.IsNullOrWhiteSpace(dr["IncidentMan"].ToString()))
                {
                    IncidentMan = dr["IncidentMan"].ToString();
                }
                if (IncidentMan != "")
                {
                    // The reporter name must match exactly, while the handler name below uses
                    // LIKE.
                    string objwhere = @" and IncidentMan = '" + EscapeSqlText(IncidentMan) + "'";
                    sqlWhere = sqlWhere + objwhere;
                }

                string DealMan = "";//处理人
                if (Data.Columns.Contains("DealMan") && !string.IsNullOrWhiteSpace(dr["DealMan"].ToString()))
                {
                    DealMan = dr["DealMan"].ToString();
                }
                if (DealMan != "")
                {
                    // DealMan is matched as a substring.
                    string objwhere = @" and DealMan like '%" + EscapeSqlText(DealMan) + "%'";
                    sqlWhere = sqlWhere + objwhere;
                }
                string RegionSNum = "";//分区
                if (Data.Columns.Contains("RegionSNum") && !string.IsNullOrWhiteSpace(dr["RegionSNum"].ToString()))
                {
                    RegionSNum = dr["RegionSNum"].ToString();
                }
                if (RegionSNum != "")
                {
                    // RegionSNum is compared as exact escaped text.
                    string objwhere = @" and RegionSNum = '" + EscapeSqlText(RegionSNum) + "'";
                    sqlWhere = sqlWhere + objwhere;
                }
                string UserName = "";//投诉人
                if (Data.Columns.Contains("UserName") && !string.IsNullOrWhiteSpace(dr["UserName"].ToString()))
                {
                    UserName = dr["UserName"].ToString();
                }
                if (UserName != "")
                {
                    // UserName is matched as a substring.
                    string objwhere = @" and UserName like '%" + EscapeSqlText(UserName) + "%'";
                    sqlWhere = sqlWhere + objwhere;
                }
                string BuildSNum = "";//分期
                if (Data.Columns.Contains("BuildSNum") && !string.IsNullOrWhiteSpace(dr["BuildSNum"].ToString()))
                {
                    BuildSNum = dr["BuildSNum"].ToString();
                }
                if (BuildSNum != "")
                {
                    // BuildSNum is compared as exact escaped text.
                    string objwhere = @" and BuildSNum = '" + EscapeSqlText(BuildSNum) + "'";
                    sqlWhere = sqlWhere + objwhere;
                }
                string IncidentSource = "";//信息来源
                if (Data.Columns.Contains("IncidentSource") && !string.IsNullOrWhiteSpace(dr["IncidentSource"].ToString()))
                {
                    IncidentSource = dr["IncidentSource"].ToString();
                }
                if (IncidentSource != "")
                {
                    // IncidentSource is compared as exact escaped text.
                    string objwhere = @" and IncidentSource = '" + EscapeSqlText(IncidentSource) + "'";
                    sqlWhere = sqlWhere + objwhere;
                }
                string DueAmount = "";//是否欠费
                if (Data.Columns.Contains("DueAmount") && !string.IsNullOrWhiteSpace(dr["DueAmount"].ToString()))
                {
                    DueAmount = dr["DueAmount"].ToString();
                }
                if (DueAmount != "")
                {
                    // Only the exact text "是" selects incidents with an amount above zero. Any
                    // other non-blank value selects incidents whose amount is zero or NULL.
                    if (DueAmount == "是")
                    {
                        // ISNULL maps a missing DueAmount to 0, so such incidents count as having
                        // no amount due.
                        sqlWhere += @" and ISNULL(DueAmount,0) > 0";
                    }
                    else
                    {
                        sqlWhere += @" and ISNULL(DueAmount,0) = 0";
                    }
                }

                string EqId = "";//是否设备
                if (Data.Columns.Contains("EqId") && !string.IsNullOrWhiteSpace(dr["EqId"].ToString()))
                {
                    EqId = dr["EqId"].ToString();
                }
                if (EqId != "")
                {
                    // Only "1" selects incidents with an equipment id. Any other non-blank value
                    // selects those whose EqId is NULL or empty.
                    if (EqId == "1")
                    {
                        sqlWhere += @" and ISNULL(EqId,'')!= '' ";
                    }
                    else
                    {
                        sqlWhere += @" and ISNULL(EqId,'') = ''";
                    }
                }

                string MacRoName = "";//维修所在位置
                // Unlike the other fields, this one is checked only for emptiness and not for
                // whitespace. A value made only of spaces still produces an exact-match clause.
                if (Data.Columns.Contains("MacRoName"))
                {
                    MacRoName = dr["MacRoName"].ToString();
                }
                if (MacRoName != "")
                {
                    sqlWhere += @" and MacRoName='" + EscapeSqlText(MacRoName) + "'";
                }

                // Stores the finished fragment on the shared Bp object, overwriting any value an
                // earlier call left there.
                Bp.LoginExcelSQL = sqlWhere;

                // GetList fills pageCount and recordCount through out parameters. The page number
                // and page size come from the row's "page" and "rows" columns; a missing column or
                // non-numeric text throws and is caught below. Rows are ordered by IncidentDate
                // from view_HSPR_IncidentForward_Search_Filter, keyed on IID.
                int pageCount = 0;
                int recordCount = 0;

                //查询事件数据
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sqlWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IncidentDate", 1, "view_HSPR_IncidentForward_Search_Filter", "IID");

                // Converts the whole DataSet to the EasyUI grid format. The three history lists
                // further down convert only the first table instead.
                reValue = JSONHelper.ToEasyUiGrid(ds);
            }
            catch (Exception ex)
            {
                // The full exception text is returned to the caller in place of JSON. Callers have
                // to recognise the 出现错误 prefix to tell an error from data.
                reValue = "出现错误" + ex.ToString();
            }
            return reValue;
        }

        /// <summary>
        /// 外部转派记录列表
        /// </summary>
        /// <param name="Data">查询条件在这里</param>
        private string SelectTransmitList(DataTable Data)
        {
            string reValue = "";

            try
            {
                DataRow dr = Data.Rows[0];

                // There is no deletion or company clause here. Without an IncidentID, the fragment
                // stays empty and every row of View_HSPR_TransmitInfo is paged through.
                string sqlWhere = string.Empty;

                // Uses IsNullOrEmpty rather than IsNullOrWhiteSpace. Whitespace-only input still
                // adds a clause, using whatever StrToLong makes of it.
                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrEmpty(dr["IncidentID"].ToString()))
                {
                    // The id is reduced to a number before insertion, as in the other IncidentID
                    // filters.
                    sqlWhere = " AND IncidentID=" + AppGlobal.StrToLong(dr["IncidentID"]?.ToString()).ToString();
                }

                // Required out targets for GetList. Rows are ordered by TransmitDateTime and keyed
                // on IID.
                int pageCount = 0;
                       int recordCount = 0;

                //查询事件数据
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sqlWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "TransmitDateTime", 1, "View_HSPR_TransmitInfo", "IID");

                // Converts the full DataSet, the same as SelectForwardList.
                reValue = JSONHelper.ToEasyUiGrid(ds);
            }
            catch (Exception ex)
            {
                // Returns the same error-string form as the other search methods.
                reValue = "出现错误" + ex.ToString();
            }
            return reValue;
        }
        #endregion

        #region 费用统计

        /// <summary>
        /// 费用管理数据统计
        /// </summary>
        /// <param name="Data">查询条件在这里</param>
        private string IncidentFees(DataTable Data)
        {
            // This method has no try block, so a missing row, a bad "page" value or a failure
            // inside IncidentFees_TJ propagates to the caller as an exception.
            string reValue = "";
            int pageCount = 0;
                   int recordCount = 0;
                   // Only the first row supplies conditions, and an empty table throws here.
                   DataRow dr = Data.Rows[0];

            // Besides excluding deleted rows, this restricts the details to the current login
            // user's UserCode. That is the same user code IncidentFees_TJ passes to its procedure.
            string sqlWhere = @" AND isnull(IsDelete,0) = 0 And UserCode = '" + Bp.LoginUserCode + "' ";
            //公司
            if (dr.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(dr["CommIDs"].ToString()) && dr["CommIDs"].ToString() != "0")
            {
                // The same company selection as SelectForwardList: an explicit list normalised by
                // ToSafeIdList, otherwise the login company unless it is "0".
                sqlWhere += " and CommID in( " + ToSafeIdList(dr["CommIDs"].ToString()) + " ) ";
            }
            else
            {
                if (Bp.LoginCommID == "0")
                {
                }
                else
                {
                    sqlWhere += " and CommID = " + Bp.LoginCommID + " ";
                }
            }
            //项目
            if (!string.IsNullOrEmpty(Bp.LoginOrganCode) && Bp.LoginOrganCode != "0" && Bp.LoginOrganCode != "01")
            {
                // The organisation clause uses the same rule as in SelectForwardList: it is
                // skipped for an empty code, "0" or "01".
                sqlWhere += " and OrganCode = " + Bp.LoginOrganCode + " ";
            }
            //是否有效
            string IsDelete = "";
            // The values below are read without a blankness test. A present column with an empty
            // value simply adds no clause, because each clause checks for "".
            if (dr.Table.Columns.Contains("IsDelete"))
            {
                IsDelete = dr["IsDelete"].ToString();
            }
            //事件编号
            string IncidentNum = "";
            if (dr.Table.Columns.Contains("IncidentNum"))
            {
                IncidentNum = dr["IncidentNum"].ToString();
            }
            //协调单编号
            string CoordinateNum = "";
            if (dr.Table.Columns.Contains("CoordinateNum"))
            {
                CoordinateNum = dr["CoordinateNum"].ToString();
            }
            string SelClass = "";
            if (dr.Table.Columns.Contains("SelClass"))
            {
                SelClass = dr["SelClass"].ToString();
            }
            //信息来源
            string InfoSource = "";
            if (dr.Table.Columns.Contains("InfoSource"))
            {
                InfoSource = dr["InfoSource"].ToString();
            }
            //事件分类
            string IncidentSource = "";
            if (dr.Table.Columns.Contains("IncidentSource"))
            {
                IncidentSource = dr["IncidentSource"].ToString();
            }
            string RegionSNum = "";
            if (dr.Table.Columns.Contains("RegionSNum"))
            {
                RegionSNum = dr["RegionSNum"].ToString();
            }
            string BuildSNum = "";
            if (dr.Table.Columns.Contains("BuildSNum"))
            {
                BuildSNum = dr["BuildSNum"].ToString();
            }
            string RoomSign = "";
            if (dr.Table.Columns.Contains("RoomSign"))
            {
                RoomSign = dr["RoomSign"].ToString();
            }
            string CustName = "";
            // If both CustNames and CustName columns exist, the later read wins, so CustName takes
            // priority.
            if (dr.Table.Columns.Contains("CustNames"))
            {
                CustName = dr["CustNames"].ToString();
            }
            if (dr.Table.Columns.Contains("CustName"))
            {
                CustName = dr["CustName"].ToString();
            }
            string Phone = "";
            if (dr.Table.Columns.Contains("Phone"))
            {
                Phone = dr["Phone"].ToString();
            }
            //发生地点
            string IncidentPlace = "";
            if (dr.Table.Columns.Contains("IncidentPlace") && !string.IsNullOrEmpty(dr["IncidentPlace"].ToString()))
            {
                IncidentPlace = dr["IncidentPlace"].ToString();
            }
            string RegionalPlace = "";
            if (dr.Table.Columns.Contains("RegionalPlace") && !string.IsNullOrEmpty(dr["RegionalPlace"].ToString()))
            {
                RegionalPlace = dr["RegionalPlace"].ToString();
            }
            string Duty = "";
            if (dr.Table.Columns.Contains("Duty") && !string.IsNullOrEmpty(dr["Duty"].ToString()))
            {
                Duty = dr["Duty"].ToString();
            }
            string IsTousu = "";
            if (dr.Table.Columns.Contains("IsTousu") && !string.IsNullOrEmpty(dr["IsTousu"].ToString()))
            {
                IsTousu = dr["IsTousu"].ToString();
            }
            string ParkingSpaceNo = "";
            // The EqId column is read into ParkingSpaceNo. Any non-empty value, whatever its
            // content, adds the same "has equipment" clause below.
            if (dr.Table.Columns.Contains("EqId"))
            {
                ParkingSpaceNo = dr["EqId"].ToString();
            }
            string IncidentDate1 = "";
            if (dr.Table.Columns.Contains("IncidentDate1"))
            {
                IncidentDate1 = dr["IncidentDate1"].ToString();
            }
            string IncidentDate2 = "";
            if (dr.Table.Columns.Contains("IncidentDate2"))
            {
                IncidentDate2 = dr["IncidentDate2"].ToString();
            }
            string ReserveStatrDate = "";
            if (dr.Table.Columns.Contains("ReserveStatrDate"))
            {
                ReserveStatrDate = dr["ReserveStatrDate"].ToString();
            }
            string ReserveEndDate = "";
            if (dr.Table.Columns.Contains("ReserveEndDate"))
            {
                ReserveEndDate = dr["ReserveEndDate"].ToString();
            }
            string AdmiMan = "";
            if (dr.Table.Columns.Contains("AdmiMan") && !string.IsNullOrEmpty(dr["AdmiMan"].ToString()))
            {
                AdmiMan = dr["AdmiMan"].ToString();
            }
            string DealMan = "";
            if (dr.Table.Columns.Contains("DealMan") && !string.IsNullOrEmpty(dr["DealMan"].ToString()))
            {
                DealMan = dr["DealMan"].ToString();
            }
            string CostID = "";
            // CostID is read here, but no clause below refers to it.
            if (dr.Table.Columns.Contains("CostID") && !string.IsNullOrEmpty(dr["CostID"].ToString()))
            {
                CostID = dr["CostID"].ToString();
            }

            if (IsDelete != "")
            {
                // IsDelete is compared as quoted text, unlike the numeric comparisons in
                // SelectForwardList.
                sqlWhere = sqlWhere + @" and IsDelete='" + EscapeSqlText(IsDelete) + "'";
            }

            if (IncidentNum != "")
            {
                // In the fee search, text fields use exact equality rather than LIKE. A partial
                // incident number matches nothing.
                sqlWhere = sqlWhere + @" and IncidentNum='" + EscapeSqlText(IncidentNum) + "'";
            }
            if (CoordinateNum != "")
            {
                sqlWhere = sqlWhere + @" and CoordinateNum='" + EscapeSqlText(CoordinateNum) + "'";
            }
            if (SelClass != "")
            {
                // Compares only the first character of ClassID. A SelClass of "2" matches every
                // class id that begins with 2.
                sqlWhere = sqlWhere + @" and substring(ClassID,1,1)='" + EscapeSqlText(SelClass) + "'";
            }
            if (InfoSource != "")
            {
                // InfoSource here is a single value compared to IncidentMode, not the comma list
                // handled in SelectForwardList.
                sqlWhere = sqlWhere + @" and IncidentMode='" + EscapeSqlText(InfoSource) + "'";
            }
            if (IncidentSource != "")
            {
                sqlWhere = sqlWhere + @" and IncidentSource='" + EscapeSqlText(IncidentSource) + "'";
            }
            if (RegionSNum != "")
            {
                sqlWhere = sqlWhere + @" and RegionSNum='" + EscapeSqlText(RegionSNum) + "'";
            }
            if (BuildSNum != "")
            {
                sqlWhere = sqlWhere + @" and BuildSNum='" + EscapeSqlText(BuildSNum) + "'";
            }
            if (RoomSign != "")
            {
                sqlWhere = sqlWhere + @" and RoomSign='" + EscapeSqlText(RoomSign) + "'";
            }
            if (CustName != "")
            {
                sqlWhere = sqlWhere + @" and CustName='" + EscapeSqlText(CustName) + "'";
            }
            if (Phone != "")
            {
                sqlWhere = sqlWhere + @" and Phone='" + EscapeSqlText(Phone) + "'";
            }
            if (IncidentPlace != "")
            {
                sqlWhere = sqlWhere + @" and IncidentPlace='" + EscapeSqlText(IncidentPlace) + "'";
            }
            if (RegionalPlace != "")
            {
                sqlWhere = sqlWhere + @" and RegionalPlace='" + EscapeSqlText(RegionalPlace) + "'";
            }
            if (Duty != "")
            {
                sqlWhere = sqlWhere + @" and Duty='" + EscapeSqlText(Duty) + "'";
            }
            if (IsTousu != "")
            {
                sqlWhere = sqlWhere + @" and IsTousu='" + EscapeSqlText(IsTousu) + "'";
            }
            if (ParkingSpaceNo != "")
            {
                // ISNULL(EqId,0) != 0 keeps only rows with a non-zero equipment id, whatever
                // ParkingSpaceNo contained.
                sqlWhere += @" and ISNULL(EqId,0)!=0";
            }
            if (IncidentDate1 != "")
            {
                sqlWhere = sqlWhere + @" and IncidentDate >='" + EscapeSqlText(IncidentDate1) + "'";
            }
            if (IncidentDate2 != "")
            {
                // Upper date bounds are exclusive here, so passing the day after the last wanted
                // day includes that whole last day.
                sqlWhere = sqlWhere + @" and IncidentDate <'" + EscapeSqlText(IncidentDate2) + "'";
            }
            if (ReserveStatrDate != "")
            {
                sqlWhere = sqlWhere + @" and ReserveDate >='" + EscapeSqlText(ReserveStatrDate) + "'";
            }
            if (ReserveEndDate != "")
            {
                // The reservation end is exclusive for the same reason as the incident end.
                sqlWhere = sqlWhere + @" and ReserveDate <'" + EscapeSqlText(ReserveEndDate) + "'";
            }
            if (AdmiMan != "")
            {
                sqlWhere = sqlWhere + @" and AdmiMan='" + EscapeSqlText(AdmiMan) + "'";
            }
            if (DealMan != "")
            {
                sqlWhere = sqlWhere + @" and DealMan='" + EscapeSqlText(DealMan) + "'";
            }

            // The fee search reads its type list from the TypeID column, while SelectForwardList
            // reads BigCorpTypeID. The stripping rule is the same.
            string TypeID = "";
            if (dr.Table.Columns.Contains("TypeID"))
            {
                TypeID = dr["TypeID"].ToString();
            }
            if (dr.Table.Columns.Contains("isBigCorpTypeID") && !string.IsNullOrEmpty(dr["isBigCorpTypeID"].ToString()))
            {
                if (TypeID != "")
                {
                    // The first and last characters are dropped before normalising, as in
                    // SelectForwardList. TypeID must be at least two characters long, because a
                    // single character makes Substring throw.
                    sqlWhere +=
                        " and FineCorpTypeID in (" + ToSafeIdList(TypeID.Substring(1, TypeID.Length - 2)) + ") ";
                }
            }

            // Runs the statistics procedure through IncidentFees_TJ before the paged read of the
            // details table queried with the same user code. Its JSON result is not used here. It
            // also writes Bp.LoginExcelSQL, which the next line overwrites.
            IncidentFees_TJ(Data);

            // Set after IncidentFees_TJ, so the shared value ends up as this method's unprefixed
            // fragment and not the aliased one built there.
            Bp.LoginExcelSQL = sqlWhere.ToString();

            // Pages through Tb_HSPR_IncidentFeesSeach_Details ordered by IncidentDate and keyed on
            // FeesID, using the row's "page" and "rows" values.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sqlWhere.ToString(),
                Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IncidentDate", 1,
                "Tb_HSPR_IncidentFeesSeach_Details", "FeesID");

            reValue = JSONHelper.ToEasyUiGrid(ds);

            return reValue;
        }

        /// <summary>
        /// Builds an alias-qualified copy of the fee filter and runs
        /// Proc_HSPR_IncidentFeesSeach_Details with it. It returns the procedure's first result set
        /// as EasyUI JSON. Like IncidentFees, it has no try block.
        /// </summary>
        private string IncidentFees_TJ(DataTable Data)
        {
            string reValue = "";

            DataRow dr = Data.Rows[0];

            // Starts from the login company. A non-empty CommIDs column other than "0" replaces
            // it.
            string CommIDs = Bp.LoginCommID;
            if (dr.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(dr["CommIDs"].ToString()) && dr["CommIDs"].ToString() != "0")
            {
                CommIDs = dr["CommIDs"].ToString();
            }
            // When the resolved company value is exactly "99999", the procedure is not run and an
            // empty string is returned.
            if (CommIDs == "99999")
                return "";

            // Columns here carry the table prefixes b, m, c, D and bb. This fragment only works
            // inside a query that defines those aliases, which is why it differs from the
            // unprefixed one in IncidentFees.
            string sqlWhere = @" AND isnull(b.IsDelete,0) = 0 ";

            //是否有效
            string IsDelete = "";
            // Reads the same optional conditions as IncidentFees, with the same rules: CustName
            // overrides CustNames, and EqId feeds ParkingSpaceNo.
            if (dr.Table.Columns.Contains("IsDelete"))
            {
                IsDelete = dr["IsDelete"].ToString();
            }
            //事件编号
            string IncidentNum = "";
            if (dr.Table.Columns.Contains("IncidentNum"))
            {
                IncidentNum = dr["IncidentNum"].ToString();
            }
            //协调单编号
            string CoordinateNum = "";
            if (dr.Table.Columns.Contains("CoordinateNum"))
            {
                CoordinateNum = dr["CoordinateNum"].ToString();
            }
            string SelClass = "";
            if (dr.Table.Columns.Contains("SelClass"))
            {
                SelClass = dr["SelClass"].ToString();
            }
            //信息来源
            string InfoSource = "";
            if (dr.Table.Columns.Contains("InfoSource"))
            {
                InfoSource = dr["InfoSource"].ToString();
            }
            //事件分类
            string IncidentSource = "";
            if (dr.Table.Columns.Contains("IncidentSource"))
            {
                IncidentSource = dr["IncidentSource"].ToString();
            }
            string RegionSNum = "";
            if (dr.Table.Columns.Contains("RegionSNum"))
            {
                RegionSNum = dr["RegionSNum"].ToString();
            }
            string BuildSNum = "";
            if (dr.Table.Columns.Contains("BuildSNum"))
            {
                BuildSNum = dr["BuildSNum"].ToString();
            }
            string RoomSign = "";
            if (dr.Table.Columns.Contains("RoomSign"))
            {
                RoomSign = dr["RoomSign"].ToString();
            }
            string CustName = "";
            if (dr.Table.Columns.Contains("CustNames"))
            {
                CustName = dr["CustNames"].ToString();
            }
            if (dr.Table.Columns.Contains("CustName"))
            {
                CustName = dr["CustName"].ToString();
            }
            string Phone = "";
            if (dr.Table.Columns.Contains("Phone"))
            {
                Phone = dr["Phone"].ToString();
            }
            //发生地点
            string IncidentPlace = "";
            if (dr.Table.Columns.Contains("IncidentPlace") && !string.IsNullOrEmpty(dr["IncidentPlace"].ToString()))
            {
                IncidentPlace = dr["IncidentPlace"].ToString();
            }
            string RegionalPlace = "";
            if (dr.Table.Columns.Contains("RegionalPlace") && !string.IsNullOrEmpty(dr["RegionalPlace"].ToString()))
            {
                RegionalPlace = dr["RegionalPlace"].ToString();
            }
            string Duty = "";
            if (dr.Table.Columns.Contains("Duty") && !string.IsNullOrEmpty(dr["Duty"].ToString()))
            {
                Duty = dr["Duty"].ToString();
            }
            string IsTousu = "";
            if (dr.Table.Columns.Contains("IsTousu") && !string.IsNullOrEmpty(dr["IsTousu"].ToString()))
            {
                IsTousu = dr["IsTousu"].ToString();
            }
            string ParkingSpaceNo = "";
            if (dr.Table.Columns.Contains("EqId"))
            {
                ParkingSpaceNo = dr["EqId"].ToString();
            }
            string IncidentDate1 = "";
            if (dr.Table.Columns.Contains("IncidentDate1"))
            {
                IncidentDate1 = dr["IncidentDate1"].ToString();
            }
            string IncidentDate2 = "";
            if (dr.Table.Columns.Contains("IncidentDate2"))
            {
                IncidentDate2 = dr["IncidentDate2"].ToString();
            }
            string ReserveStatrDate = "";
            if (dr.Table.Columns.Contains("ReserveStatrDate"))
            {
                ReserveStatrDate = dr["ReserveStatrDate"].ToString();
            }
            string ReserveEndDate = "";
            if (dr.Table.Columns.Contains("ReserveEndDate"))
            {
                ReserveEndDate = dr["ReserveEndDate"].ToString();
            }
            string AdmiMan = "";
            if (dr.Table.Columns.Contains("AdmiMan") && !string.IsNullOrEmpty(dr["AdmiMan"].ToString()))
            {
                AdmiMan = dr["AdmiMan"].ToString();
            }
            string DealMan = "";
            if (dr.Table.Columns.Contains("DealMan") && !string.IsNullOrEmpty(dr["DealMan"].ToString()))
            {
                DealMan = dr["DealMan"].ToString();
            }
            string CostID = "";
            if (dr.Table.Columns.Contains("CostID") && !string.IsNullOrEmpty(dr["CostID"].ToString()))
            {
                CostID = dr["CostID"].ToString();
            }

            if (IsDelete != "")
            {
                // There are no company, organisation or user clauses in this fragment. Those go to
                // the procedure as the @CommIDList and @UserCode parameters instead.
                sqlWhere = sqlWhere + @" and b.IsDelete='" + EscapeSqlText(IsDelete) + "'";
            }

            if (IncidentNum != "")
            {
                sqlWhere = sqlWhere + @" and b.IncidentNum='" + EscapeSqlText(IncidentNum) + "'";
            }
            if (CoordinateNum != "")
            {
                sqlWhere = sqlWhere + @" and b.CoordinateNum='" + EscapeSqlText(CoordinateNum) + "'";
            }
            if (SelClass != "")
            {
                // The first character of ClassID is compared, qualified with the m alias.
                sqlWhere = sqlWhere + @" and substring(m.ClassID,1,1)='" + EscapeSqlText(SelClass) + "'";
            }
            if (InfoSource != "")
            {
                sqlWhere = sqlWhere + @" and b.IncidentMode='" + EscapeSqlText(InfoSource) + "'";
            }
            if (IncidentSource != "")
            {
                sqlWhere = sqlWhere + @" and b.IncidentSource='" + EscapeSqlText(IncidentSource) + "'";
            }
            if (RegionSNum != "")
            {
                sqlWhere = sqlWhere + @" and c.RegionSNum='" + EscapeSqlText(RegionSNum) + "'";
            }
            if (BuildSNum != "")
            {
                sqlWhere = sqlWhere + @" and BuildSNum='" + EscapeSqlText(BuildSNum) + "'";
            }
            if (RoomSign != "")
            {
                sqlWhere = sqlWhere + @" and c.RoomSign='" + EscapeSqlText(RoomSign) + "'";
            }
            if (CustName != "")
            {
                // The customer name is compared on the D alias, not on b.
                sqlWhere = sqlWhere + @" and D.CustName='" + EscapeSqlText(CustName) + "'";
            }
            if (Phone != "")
            {
                sqlWhere = sqlWhere + @" and b.Phone='" + EscapeSqlText(Phone) + "'";
            }
            if (IncidentPlace != "")
            {
                sqlWhere = sqlWhere + @" and b.IncidentPlace='" + EscapeSqlText(IncidentPlace) + "'";
            }
            if (RegionalPlace != "")
            {
                // RegionalPlace is qualified with bb, a separate alias from b.
                sqlWhere = sqlWhere + @" and bb.RegionalPlace='" + EscapeSqlText(RegionalPlace) + "'";
            }
            if (Duty != "")
            {
                sqlWhere = sqlWhere + @" and b.Duty='" + EscapeSqlText(Duty) + "'";
            }
            if (IsTousu != "")
            {
                sqlWhere = sqlWhere + @" and b.IsTousu='" + EscapeSqlText(IsTousu) + "'";
            }
            if (ParkingSpaceNo != "")
            {
                // Any non-empty EqId input requires a non-zero b.EqId.
                sqlWhere += @" and ISNULL(b.EqId,0)!=0";
            }
            if (IncidentDate1 != "")
            {
                sqlWhere = sqlWhere + @" and b.IncidentDate >='" + EscapeSqlText(IncidentDate1) + "'";
            }
            if (IncidentDate2 != "")
            {
                // The upper bound is exclusive, matching IncidentFees.
                sqlWhere = sqlWhere + @" and b.IncidentDate <'" + EscapeSqlText(IncidentDate2) + "'";
            }
            if (ReserveStatrDate != "")
            {
                sqlWhere = sqlWhere + @" and b.ReserveDate >='" + EscapeSqlText(ReserveStatrDate) + "'";
            }
            if (ReserveEndDate != "")
            {
                sqlWhere = sqlWhere + @" and b.ReserveDate <'" + EscapeSqlText(ReserveEndDate) + "'";
            }
            if (AdmiMan != "")
            {
                sqlWhere = sqlWhere + @" and b.AdmiMan='" + EscapeSqlText(AdmiMan) + "'";
            }
            if (DealMan != "")
            {
                sqlWhere = sqlWhere + @" and b.DealMan='" + EscapeSqlText(DealMan) + "'";
            }
            // Stores this aliased fragment on Bp.LoginExcelSQL. When the call comes from
            // IncidentFees, that method replaces it right afterwards.
            Bp.LoginExcelSQL = sqlWhere.ToString();

            // The three parameters are declared as VarChar without a size. They carry the company
            // text, the whole filter fragment and the login user code.
            SqlParameter[] parameters ={
                                          new SqlParameter("@CommIDList", SqlDbType.VarChar),
                                          new SqlParameter("@SqlWhere", SqlDbType.VarChar),
                                          new SqlParameter("@UserCode", SqlDbType.VarChar)
                                      };
            // The company value is passed as it stands, not normalised by ToSafeIdList, so a comma
            // list reaches @CommIDList as typed.
            parameters[0].Value = CommIDs;
            parameters[1].Value = sqlWhere;
            parameters[2].Value = Bp.LoginUserCode;

            // A helper is created per call from the login connection string.
            ELBELIA.DBUtility.DbHelperSQLP DbSQLP = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr);
            string sqlStr = "Proc_HSPR_IncidentFeesSeach_Details";
#pragma warning disable CS0618 // 类型或成员已过时
            DataSet dsP = DbSQLP.RunProcedure(sqlStr, parameters, "RetDataSet");
#pragma warning restore CS0618 // 类型或成员已过时

            // Converts the returned DataSet with the same grid converter used by the paged lists.
            reValue = JSONHelper.ToEasyUiGrid(dsP);
            return reValue;
        }
        #endregion

        #region 关闭超时问题单查询

        /// <summary>
        /// 显示数据查询
        /// </summary>
        /// <param name="Data">查询条件在这里</param>
        private string SelectCloseBackList(DataTable Data)
        {
            // Lists the close-and-return history of one incident from Tb_HSPR_IncidentCloseGoBack,
            // ordered by CloseGoBackTime and keyed on GoBackIID.
            string reValue = "";

            try
            {
                // Only the first row is read. An empty table is reported through the error string.
                DataRow dr = Data.Rows[0];

                string IncidentID = "";//事件编码
                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(dr["IncidentID"].ToString()))
                {
                    IncidentID = dr["IncidentID"].ToString();
                }
                // Unlike SelectTransmitList, the IncidentID clause is always added, even when no
                // id was supplied, so this list is scoped to a single id value.
                string sqlWhere = " AND IncidentID=" + AppGlobal.StrToLong(IncidentID).ToString();
                //查询数据
                int pageCount = 0;
                       // Required out targets for GetList. The row must contain numeric "page" and
                       // "rows" values.
                       int recordCount = 0;

                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sqlWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "CloseGoBackTime", 1, "Tb_HSPR_IncidentCloseGoBack", "GoBackIID");

                // Converts only the first table with DataTableToEasyUiJson, unlike the grid
                // conversion used for the forward and fee lists.
                reValue = JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
            }
            catch (Exception ex)
            {
                // Errors come back as 出现错误 followed by the exception text.
                reValue = "出现错误" + ex.ToString();
            }
            return reValue;
        }
        #endregion

        #region 回复超时问题单查询

        /// <summary>
        /// 回复超时问题单
        /// </summary>
        /// <param name="Data">查询条件</param>
        private string SelectReplyList(DataTable Data)
        {
            // Lists reply records from Tb_HSPR_IncidentReply for one incident, ordered by
            // ReplyDate and keyed on IID.
            string reValue = "";

            try
            {
                DataRow dr = Data.Rows[0];

                string IncidentID = "";//事件编码
                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(dr["IncidentID"].ToString()))
                {
                    IncidentID = dr["IncidentID"].ToString();
                }
                // The clause is always added, so the list is always restricted to one IncidentID
                // value.
                string sqlWhere = " AND IncidentID=" + AppGlobal.StrToLong(IncidentID).ToString();
                //查询数据
                int pageCount = 0;
                       int recordCount = 0;

                // Paging uses the row's "page" and "rows" values, the same as the other lists.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sqlWhere.ToString(),
                     Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ReplyDate", 1, "Tb_HSPR_IncidentReply", "IID");

                // Only the first table is converted, as in SelectCloseBackList.
                reValue = JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
            }
            catch (Exception ex)
            {
                // Returns the same error-string form as the other search methods.
                reValue = "出现错误" + ex.ToString();
            }
            return reValue;
        }

        /// <summary>
        /// 回复超时问题单
        /// </summary>
        /// <param name="Data">查询条件</param>
        private string SelectReplyBackList(DataTable Data)
        {
            // Lists reply-return records from Tb_HSPR_IncidentReplyGoBack for one incident,
            // ordered by ReplyGoBackTime and keyed on ReplyGoBackIID. Its summary text matches
            // SelectReplyList, but it reads a different table.
            string reValue = "";

            try
            {
                DataRow dr = Data.Rows[0];

                string IncidentID = "";//事件编码
                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(dr["IncidentID"].ToString()))
                {
                    IncidentID = dr["IncidentID"].ToString();
                }
                // The clause is always added, so the result is always scoped to one IncidentID
                // value.
                string sqlWhere = " AND IncidentID=" + AppGlobal.StrToLong(IncidentID).ToString();
                //查询数据
                int pageCount = 0;
                       int recordCount = 0;

                // Page number and size come from the row. Non-numeric values throw and are caught
                // below.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sqlWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ReplyGoBackTime", 1, "Tb_HSPR_IncidentReplyGoBack", "ReplyGoBackIID");

                // Only the first table is converted, as in the other two history lists.
                reValue = JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
            }
            catch (Exception ex)
            {
                // Errors come back as 出现错误 followed by the exception text.
                reValue = "出现错误" + ex.ToString();
            }
            return reValue;
        }
        #endregion

    }
}
