/*
 * Builds paged complaint searches. Each of the four query methods reads filter values from the
 * first row of a DataTable and appends " and ..." conditions to a SQL text fragment. It stores
 * that fragment in Bp.LoginExcelSQL, then passes it to BaseGetData.GetList with the row's "page"
 * and "rows" values, a sort column, a view name and a key column name. JSONHelper.ToEasyUiGrid
 * turns the resulting DataSet into the returned string. Text values become quoted literals after
 * EscapeSqlValue doubles their apostrophes, and comma-separated id lists are rebuilt by ToIdList
 * from AppGlobal.StrToLong results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// 投诉受理查询
    /// </summary>
    public partial class IncidentAcceptNew_Search : PubInfo
    {
        /// <summary>
        /// 投诉提醒
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private String IncidentReminderListNew(DataTable Data)
        {
            // ReturnData ends up holding either the grid string or, if any step throws, the error
            // text built in the catch block, so this method hands back a string in every case
            // instead of raising an exception.
            string ReturnData = "";
            try
            {
                // Only the first row carries filters and paging values; an empty table makes
                // Rows[0] throw, and the catch below turns that into error text.
                DataRow drIncident = Data.Rows[0];
              
                string IncidentID = "";
                // Unlike the other three searches, this one always excludes deleted rows: a row
                // passes only when IsDelete is null or 0. Every later filter is appended as a
                // separate condition that starts with " and ".
                string strSql = " AND isnull(IsDelete,0) = 0 ";
                
                // Community scope: when the request has a CommIDs column, that column alone
                // decides the scope and Bp.LoginCommID is not consulted.
                if (drIncident.Table.Columns.Contains("CommIDs"))
                {
                    // An empty CommIDs value or exactly "0" adds no CommID condition. Otherwise
                    // ToIdList splits the list on commas and trims each piece, so "3, 8" gives two
                    // entries in the IN list.
                    if (!string.IsNullOrEmpty(drIncident["CommIDs"].ToString()) && drIncident["CommIDs"].ToString() != "0")
                    {
                        strSql = strSql + " and CommID in( " + ToIdList(drIncident["CommIDs"].ToString()) + " ) ";
                    }
                }
                else
                {
                    // Without a CommIDs column the login's community applies. A LoginCommID of "0"
                    // adds no condition at all.
                    if (Bp.LoginCommID == "0")
                    {
                    }
                    else
                    {
                       // Any other LoginCommID is appended as written, without quotes and without
                       // passing through StrToLong.
                       strSql = strSql + " and CommID = "+Bp.LoginCommID+" ";
                    }
                }

                #region 投诉编号
                // In this method a value made only of whitespace counts as absent. The finish and
                // close searches below skip only an exactly empty string, so they would still add
                // a condition for spaces.
                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(drIncident["IncidentID"].ToString()))
                {
                    IncidentID = drIncident["IncidentID"].ToString();
                }
                // IncidentID stays "" when the column is missing or blank, so this test alone
                // decides whether the condition is added.
                if (IncidentID != "")
                {
                    // Numeric filters go through AppGlobal.StrToLong, and the converted result is
                    // concatenated without quotes rather than the raw request text.
                    strSql = strSql + " and IncidentID = " + AppGlobal.StrToLong(IncidentID);
                }
                #endregion

                #region 投诉编号
                string IncidentNum = "";
                // The IncidentNum filter is a contains match here; the finish and close searches
                // require the whole number to be equal instead.
                if (Data.Columns.Contains("IncidentNum") && !string.IsNullOrWhiteSpace(drIncident["IncidentNum"].ToString()))
                {
                    IncidentNum = drIncident["IncidentNum"].ToString();
                }
                if (IncidentNum != "")
                {
                    // The value is wrapped in % wildcards, so a row matches when its IncidentNum
                    // contains the given characters anywhere. EscapeSqlValue doubles apostrophes
                    // so they stay inside the literal.
                    strSql = strSql + " and IncidentNum like '%" + EscapeSqlValue(IncidentNum) + "%'";
                }
                #endregion

                #region 工单编号
                string CoordinateNum = "";
                if (Data.Columns.Contains("CoordinateNum") && !string.IsNullOrWhiteSpace(drIncident["CoordinateNum"].ToString()))
                {
                    CoordinateNum = drIncident["CoordinateNum"].ToString();
                }
                if (CoordinateNum != "")
                {
                    // CoordinateNum uses the same contains match as IncidentNum.
                    strSql = strSql + " and CoordinateNum like '%" + EscapeSqlValue(CoordinateNum) + "%'";
                }
                #endregion

                #region 投诉等级
                string DrClass = "";
                // A DrClass of "0" counts as no filter, exactly like an empty value.
                if (Data.Columns.Contains("DrClass") && !string.IsNullOrWhiteSpace(drIncident["DrClass"].ToString()) && drIncident["DrClass"].ToString() != "0")
                {
                    DrClass = drIncident["DrClass"].ToString();
                }
                if (DrClass != "")
                {
                    // DrClass is converted through StrToLong and compared unquoted.
                    strSql = strSql + " and DrClass = " + AppGlobal.StrToLong(DrClass);
                }
                #endregion

                #region 信息渠道
                string hiInfoSource = "";
                // The hiInfoSource request value is a comma list of channels, matched against the
                // IncidentMode column.
                if (Data.Columns.Contains("hiInfoSource") && !string.IsNullOrWhiteSpace(drIncident["hiInfoSource"].ToString()))
                {
                    hiInfoSource = drIncident["hiInfoSource"].ToString();
                }
                if (hiInfoSource != "")
                {
                    // Each comma-separated piece is quoted and escaped on its own. For "A,B" the
                    // loop builds ",'A','B'", and the Substring call drops the leading comma,
                    // giving "IncidentMode in ('A','B')". Pieces are not trimmed, so "A, B"
                    // produces ' B' with its space.
                    string[] hisays = hiInfoSource.Split(',');
                    string isStr = "";
                    foreach (string sayst in hisays)
                    {
                        isStr = isStr + ",'" + EscapeSqlValue(sayst) + "'";
                    }
                    if (isStr.Length > 2)
                        isStr = isStr.Substring(1, isStr.Length - 1);
                    strSql = strSql + " AND IncidentMode in (" + isStr + ")";
                }

                #endregion

                #region 房屋编号
                string RoomID = "";
                // RoomID and CustID are exact numeric matches after StrToLong.
                if (Data.Columns.Contains("RoomID") && !string.IsNullOrWhiteSpace(drIncident["RoomID"].ToString()))
                {
                    RoomID = drIncident["RoomID"].ToString();
                }
                if (RoomID != "")
                {
                    strSql = strSql + " and RoomID = "+AppGlobal.StrToLong(RoomID);
                }
                #endregion

                #region 房屋客户号
                string CustID = "";
                if (Data.Columns.Contains("CustID") && !string.IsNullOrWhiteSpace(drIncident["CustID"].ToString()))
                {
                    CustID = drIncident["CustID"].ToString();
                }
                if (CustID != "")
                {
                    strSql = strSql + " and CustID = "+AppGlobal.StrToLong(CustID);
                }
                #endregion

                #region 客户电话

                string Phone = "";
                // Phone must equal the given text exactly, with no wildcards.
                if (Data.Columns.Contains("Phone") && !string.IsNullOrWhiteSpace(drIncident["Phone"].ToString()))
                {
                    Phone = drIncident["Phone"].ToString();
                }
                if (Phone != "")
                {
                    strSql = strSql + " and Phone = '" + EscapeSqlValue(Phone) +"'";
                }
                #endregion

                #region 投诉地点

                string IncidentPlace = "";
                // IncidentPlace is an exact match, while RegionalPlace below uses a contains
                // match.
                if (Data.Columns.Contains("IncidentPlace") && !string.IsNullOrWhiteSpace(drIncident["IncidentPlace"].ToString()))
                {
                    IncidentPlace = drIncident["IncidentPlace"].ToString();
                }
                if (IncidentPlace != "")
                {
                    strSql = strSql + " and IncidentPlace = '" + EscapeSqlValue(IncidentPlace) +"'";
                }
                
                #endregion

                #region 地域

                string RegionalPlace = "";
                if (Data.Columns.Contains("RegionalPlace") && !string.IsNullOrWhiteSpace(drIncident["RegionalPlace"].ToString()))
                {
                    RegionalPlace = drIncident["RegionalPlace"].ToString();
                }
                if (RegionalPlace != "")
                {
                    strSql = strSql + " and RegionalPlace like '%" + EscapeSqlValue(RegionalPlace) + "%'";
                }
                
                #endregion

                #region 事由

                string Duty = "";
                // Duty is an exact text match.
                if (Data.Columns.Contains("Duty") && !string.IsNullOrWhiteSpace(drIncident["Duty"].ToString()))
                {
                    Duty = drIncident["Duty"].ToString();
                }
                if (Duty != "")
                {
                    strSql = strSql + " and Duty = '" + EscapeSqlValue(Duty) + "'";
                }
                
                #endregion

                #region 大类 小类 

                string BigCorpTypeID = "";

                // BigCorpTypeID is read whenever its column exists, even if blank. It only has an
                // effect when the isBigCorpTypeID column is also present and non-empty, and the
                // ids are then matched against FineCorpTypeID.
                if (drIncident.Table.Columns.Contains("BigCorpTypeID"))
                {
                    BigCorpTypeID = drIncident["BigCorpTypeID"].ToString();
                }

                if (drIncident.Table.Columns.Contains("isBigCorpTypeID") && !string.IsNullOrEmpty(drIncident["isBigCorpTypeID"].ToString()) )
                {

                        if (BigCorpTypeID != "")
                        {
                            // The first and last characters of BigCorpTypeID are cut off before
                            // ToIdList splits the rest, so ",4,9," becomes "4,9". A one-character
                            // value makes Substring throw, and the catch returns error text.
                            strSql = strSql + " and FineCorpTypeID in (" + ToIdList(BigCorpTypeID.Substring(1, BigCorpTypeID.Length - 2)) + ") ";
                        }
                    
                }
                
                #endregion
                
                #region 是否投诉

                string IsTousu = "";
                // IsTousu is compared as a converted number here, whereas the finish and close
                // searches compare it with a quoted string.
                if (Data.Columns.Contains("IsTousu") && !string.IsNullOrWhiteSpace(drIncident["IsTousu"].ToString()))
                {
                    IsTousu = drIncident["IsTousu"].ToString();
                }
                if (IsTousu != "")
                {
                    strSql = strSql + " and IsTousu = "+AppGlobal.StrToLong(IsTousu);
                }
                #endregion

                #region 超时原因

                string hiOverdueReason = "";
                // The request key is hiOverdueReason, but the condition targets the OverdueReason
                // column with a contains match.
                if (Data.Columns.Contains("hiOverdueReason") && !string.IsNullOrWhiteSpace(drIncident["hiOverdueReason"].ToString()))
                {
                    hiOverdueReason = drIncident["hiOverdueReason"].ToString();
                }
                if (hiOverdueReason != "")
                {
                        strSql = strSql + " and OverdueReason like '%" + EscapeSqlValue(hiOverdueReason) + "%'";
                }
                #endregion

                #region 受理人员

                string AdmiMan = "";
                // AdmiMan, DispMan, DealMan and UserName all use contains matches in this search;
                // the other searches use exact equality for their person fields.
                if (Data.Columns.Contains("AdmiMan") && !string.IsNullOrWhiteSpace(drIncident["AdmiMan"].ToString()))
                {
                    AdmiMan = drIncident["AdmiMan"].ToString();
                }
                if (AdmiMan != "")
                {
                    strSql = strSql + " and AdmiMan like '%" + EscapeSqlValue(AdmiMan) + "%'";
                }
                #endregion

                #region 投诉日期
                // Each end of a date range is optional and independent of the other. When given,
                // the bound is inclusive and goes into the SQL as a quoted literal, exactly as the
                // request supplied it.
                string IncidentDate1 = "";
                if (Data.Columns.Contains("IncidentDate1") && !string.IsNullOrWhiteSpace(drIncident["IncidentDate1"].ToString()))
                {
                    IncidentDate1 = drIncident["IncidentDate1"].ToString();
                }
                string IncidentDate2 = "";
                if (Data.Columns.Contains("IncidentDate2") && !string.IsNullOrWhiteSpace(drIncident["IncidentDate2"].ToString()))
                {
                    IncidentDate2 = drIncident["IncidentDate2"].ToString();
                }
                if (IncidentDate1 != "")
                {
                    strSql = strSql + " and IncidentDate >='" + EscapeSqlValue(IncidentDate1) + "'";
                }
                if (IncidentDate2 != "")
                {
                    strSql = strSql + " and IncidentDate <='" + EscapeSqlValue(IncidentDate2) + "'";
                }
                #endregion

                #region 预约日期
                // The reserve-date keys here are ReserveDate1 and ReserveDate2. The finish and
                // close searches read ReserveStatrDate and ReserveEndDate instead.
                string ReserveDate1 = "";
                if (Data.Columns.Contains("ReserveDate1") && !string.IsNullOrWhiteSpace(drIncident["ReserveDate1"].ToString()))
                {
                    ReserveDate1 = drIncident["ReserveDate1"].ToString();
                }
                string ReserveDate2 = "";
                if (Data.Columns.Contains("ReserveDate2") && !string.IsNullOrWhiteSpace(drIncident["ReserveDate2"].ToString()))
                {
                    ReserveDate2 = drIncident["ReserveDate2"].ToString();
                }
                if (ReserveDate1 != "")
                {
                    strSql = strSql + " and ReserveDate >='" + EscapeSqlValue(ReserveDate1) + "'";
                }
                if (ReserveDate2 != "")
                {
                    strSql = strSql + " and ReserveDate <='" + EscapeSqlValue(ReserveDate2) + "'";
                }
                #endregion

                #region 安排日期
                // Dispatch dates filter the DispDate column, inclusive on both ends.
                string DispStartDate = "";
                if (Data.Columns.Contains("DispStartDate") && !string.IsNullOrWhiteSpace(drIncident["DispStartDate"].ToString()))
                {
                    DispStartDate = drIncident["DispStartDate"].ToString();
                }
                string DispEndDate = "";
                if (Data.Columns.Contains("DispEndDate") && !string.IsNullOrWhiteSpace(drIncident["DispEndDate"].ToString()))
                {
                    DispEndDate = drIncident["DispEndDate"].ToString();
                }
                if (DispStartDate != "")
                {
                    strSql = strSql + " and DispDate >='" + EscapeSqlValue(DispStartDate) + "'";
                }
                if (DispEndDate != "")
                {
                    strSql = strSql + " and DispDate <='" + EscapeSqlValue(DispEndDate) + "'";
                }
                #endregion

                #region 提醒日期
                string RemindersStartDate = "";
                // The reminder date range filters RemindersDate, the same column GetList is asked
                // to sort on below.
                if (Data.Columns.Contains("RemindersStartDate") && !string.IsNullOrWhiteSpace(drIncident["RemindersStartDate"].ToString()))
                {
                    RemindersStartDate = drIncident["RemindersStartDate"].ToString();
                }
                string RemindersEndDate = "";
                if (Data.Columns.Contains("RemindersEndDate") && !string.IsNullOrWhiteSpace(drIncident["RemindersEndDate"].ToString()))
                {
                    RemindersEndDate = drIncident["RemindersEndDate"].ToString();
                }
                if (RemindersStartDate != "")
                {
                    strSql = strSql + " and RemindersDate >='" + EscapeSqlValue(RemindersStartDate) + "'";
                }
                if (RemindersEndDate != "")
                {
                    strSql = strSql + " and RemindersDate <='" + EscapeSqlValue(RemindersEndDate) + "'";
                }
                #endregion

                #region 安排人员

                string DispMan = "";
                if (Data.Columns.Contains("DispMan") && !string.IsNullOrWhiteSpace(drIncident["DispMan"].ToString()))
                {
                    DispMan = drIncident["DispMan"].ToString();
                }
                if (DispMan != "")
                {
                    strSql = strSql + " and DispMan like '%" + EscapeSqlValue(DispMan) + "%'";
                }
                #endregion

                #region 处理人员

                string DealMan = "";
                if (Data.Columns.Contains("DealMan") && !string.IsNullOrWhiteSpace(drIncident["DealMan"].ToString()))
                {
                    DealMan = drIncident["DealMan"].ToString();
                }
                if (DealMan != "")
                {
                    strSql = strSql + " and DealMan like '%" + EscapeSqlValue(DealMan) + "%'";
                }
                
                #endregion
               

                #region 片区编号
                string RegionSNum = "";
                // RegionSNum must match exactly as a quoted string.
                if (Data.Columns.Contains("RegionSNum") && !string.IsNullOrWhiteSpace(drIncident["RegionSNum"].ToString()))
                {
                    RegionSNum = drIncident["RegionSNum"].ToString();
                }
                if (RegionSNum != "")
                {
                    strSql = strSql + " and RegionSNum = '"+EscapeSqlValue(RegionSNum)+"'";
                }
                #endregion

                #region 区域名称
                string UserName = "";
                // The UserName request value filters the view's UserName column with a contains
                // match.
                if (Data.Columns.Contains("UserName") && !string.IsNullOrWhiteSpace(drIncident["UserName"].ToString()))
                {
                    UserName = drIncident["UserName"].ToString();
                }
                if (UserName != "")
                {
                    strSql = strSql + " and UserName like '%" + EscapeSqlValue(UserName) + "%'";
                }
                #endregion

                #region 楼栋编号

                string BuildSNum = "";
                // BuildSNum must match exactly as a quoted string.
                if (Data.Columns.Contains("BuildSNum") && !string.IsNullOrWhiteSpace(drIncident["BuildSNum"].ToString()))
                {
                    BuildSNum = drIncident["BuildSNum"].ToString();
                }
                if (BuildSNum != "")
                {
                    strSql = strSql + " and BuildSNum = '"+EscapeSqlValue(BuildSNum)+"'";
                }
                
                #endregion

                #region 投诉来源

                string IncidentSource = "";
                // IncidentSource must match exactly as a quoted string.
                if (Data.Columns.Contains("IncidentSource") && !string.IsNullOrWhiteSpace(drIncident["IncidentSource"].ToString()))
                {
                    IncidentSource = drIncident["IncidentSource"].ToString();
                }
                if (IncidentSource != "")
                {
                    strSql = strSql + " and IncidentSource = '" + EscapeSqlValue(IncidentSource) + "'";
                }
                #endregion

                #region 业主维修费
                string DueAmount = "";
                if (Data.Columns.Contains("DueAmount") && !string.IsNullOrWhiteSpace(drIncident["DueAmount"].ToString()))
                {
                    DueAmount = drIncident["DueAmount"].ToString();
                }
                if (DueAmount != "")
                {
                    // Only the exact text 是 selects rows with a positive DueAmount. Any other
                    // non-empty value selects rows whose DueAmount is null or 0.
                    if (DueAmount == "是")
                    {
                        strSql += " and ISNULL(DueAmount,0) > 0";
                    }
                    else
                    {
                        strSql += " and ISNULL(DueAmount,0) = 0"; 
                    }
                }
                #endregion

                #region 设备编号
                string EqId = "";
                if (Data.Columns.Contains("EqId") && !string.IsNullOrWhiteSpace(drIncident["EqId"].ToString()))
                {
                    EqId = drIncident["EqId"].ToString();
                }
                if (EqId != "")
                {
                    // An EqId of "1" keeps rows that have a non-empty equipment id. Any other
                    // non-empty value keeps rows whose EqId is null or empty.
                    if (EqId == "1")
                    {
                        strSql += " and ISNULL(EqId,'')!= '' ";
                    }
                    else
                    {
                        strSql += " and ISNULL(EqId,'') = ''"; 
                    }
                }
                #endregion

                #region 维修人员
                string MacRoName = "";
                // MacRoName is read whenever its column exists, without the whitespace check used
                // by the other filters in this method. A value made of spaces therefore adds an
                // equality test against those spaces.
                if (Data.Columns.Contains("MacRoName"))
                {
                    MacRoName = drIncident["MacRoName"].ToString();
                }
                if (MacRoName != "")
                {
                    strSql = strSql + " and MacRoName='" + EscapeSqlValue(MacRoName) + "'";
                }
                #endregion


                // The finished fragment is stored on Bp before the query runs. It replaces
                // whatever an earlier search left in LoginExcelSQL and stays set even if GetList
                // then throws.
                Bp.LoginExcelSQL = strSql;

                int pageCount = 0;
                int recordCount = 0;
                // page and rows come from the same first row. A missing column, or a rows value
                // that is not an integer string, throws here and is reported by the catch. The
                // query targets VIEW_HSPR_IncidentRemindersInfo_New_Filter, sorted on
                // RemindersDate, with InfoID as the key column.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(drIncident["page"]), Convert.ToInt32(drIncident["rows"].ToString()),
                      "RemindersDate", 1, "VIEW_HSPR_IncidentRemindersInfo_New_Filter", "InfoID");

                // The DataSet from GetList is turned into the string returned to the caller.
                ReturnData = JSONHelper.ToEasyUiGrid(ds);
            }
            catch (Exception ex)
            {
                // The returned text is 出现错误 followed by ex.ToString(), which includes the
                // exception type, message and stack trace.
                ReturnData = "出现错误" + ex.ToString();
            }
            return ReturnData;
        }
        /// <summary>
        /// 投诉结转查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private String IncidentTransmitSearchNew(DataTable Data)
        {
            // This search loads a connection string for Bp.LoginCorpID when none is set yet. The
            // loaded value stays on Bp for later calls, while the other searches use
            // LoginSQLConnStr as they find it.
            if (Bp.LoginSQLConnStr == "")
            {
                Bp.LoginSQLConnStr = new BusinessRule.VelneRo().GetConnStr(Bp.LoginCorpID);
            }

            // The base condition text comes from GetSQL for the same table, and every filter below
            // is appended after it. GetSQL runs before Rows[0] is read here.
            string SQL = GetSQL(Data);

            // There is no try/catch in this method, so an empty table or a missing page or rows
            // column throws to the caller.
            DataRow drIncident = Data.Rows[0];

            #region 空间名称

            // Filters in this method are skipped when the value is blank after Trim, but the
            // untrimmed text is what goes into the literal.
            if (drIncident.Table.Columns.Contains("SpaceId") && drIncident["SpaceId"].ToString().Trim() != "")
            {
                // The SpaceId values are quoted and comma-joined, so "S1,S2" becomes 'S1','S2'.
                // That whole text is then escaped again and placed in one literal, so the database
                // sees the text 'S1','S2' including its quotes. charindex then keeps rows whose
                // SpaceId occurs anywhere inside that text.
                string[] talkCodes = drIncident["SpaceId"].ToString().Trim().Split(',');
                string Codes = "";
                foreach (string talkCode in talkCodes)
                {
                    Codes = Codes + ",'" + EscapeSqlValue(talkCode) + "'";
                }
                if (Codes.Length > 2)
                    Codes = Codes.Substring(1, Codes.Length - 1);
                SQL = SQL + " AND charindex(SpaceId,'" + EscapeSqlValue(Codes) + "')>0";
            }

            #endregion
            
             #region 结转日期
             // The start of the transmit range is inclusive, while the end bound uses a strict
             // less-than, unlike most other ranges in this file.
             if (drIncident.Table.Columns.Contains("TransmitDate1") && drIncident["TransmitDate1"].ToString().Trim() != "")
             {
                 SQL = SQL + " AND TransmitDateTime>='" + EscapeSqlValue(drIncident["TransmitDate1"].ToString()) + "' ";
             }

             if (drIncident.Table.Columns.Contains("TransmitDate2") && drIncident["TransmitDate2"].ToString().Trim() != "")
             {
                 SQL = SQL + " AND TransmitDateTime<'" + EscapeSqlValue(drIncident["TransmitDate2"].ToString()) + "' ";
             }

             #endregion

             #region 结转人
             // The TranMan request value is matched exactly against the view's UserName column.
             if (drIncident.Table.Columns.Contains("TranMan") && drIncident["TranMan"].ToString().Trim() != "")
             {
                 SQL = SQL + " AND UserName='" + EscapeSqlValue(drIncident["TranMan"].ToString()) + "' ";
             }

             #endregion

            // The full text, including the part returned by GetSQL, is stored before querying.
            Bp.LoginExcelSQL = SQL;

            int pageCount = 0;
            int recordCount = 0;
 
            // The query targets View_HSPR_IncidentTransmit_New_Filter, sorted on
            // "CommID,IncidentDate", with IID as the key column.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, SQL.ToString(), Convert.ToInt32(drIncident["page"]), Convert.ToInt32(drIncident["rows"].ToString()),
                  "CommID,IncidentDate", 1, "View_HSPR_IncidentTransmit_New_Filter", "IID");

            string strResult = JSONHelper.ToEasyUiGrid(ds);

            return strResult;
        }
        /// <summary>
        /// 投诉完成
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private String IncidentCancelFinishNew(DataTable Data)
        {
            // In this finish search there is no try/catch, and filters are skipped only when the
            // value is exactly empty. Most text filters are exact equality rather than contains
            // matches.
            string ReturnData = "";

            int pageCount = 0;
            int recordCount = 0;

            DataRow drIncident = Data.Rows[0];

            #region 是否完成和返回
            // The base conditions keep only rows with a non-zero CloseGoBackTime and DrClass 1.
            // Deleted rows are excluded only if an IsDelete value is supplied below.
            string strSql = "   and ISNULL(CloseGoBackTime,0)!=0 AND DrClass=1 ";

            //默认权限
            if (drIncident.Table.Columns.Contains("CommIDs"))
            {
                // The CommIDs and LoginCommID scoping follows the same rules as in the reminder
                // search.
                if (!string.IsNullOrEmpty(drIncident["CommIDs"].ToString()) && drIncident["CommIDs"].ToString() != "0")
                {
                    strSql = strSql + " and CommID in( " + ToIdList(drIncident["CommIDs"].ToString()) + " ) ";
                }
            }
            else
            {
                if (Bp.LoginCommID == "0")
                {
                }
                else
                {
                    strSql = strSql + " and CommID = " + Bp.LoginCommID + " ";
                }
            }

            #endregion

            #region 逻辑删除
            // IsDelete is compared as a quoted string with ISNULL(IsDelete,0). So "0" selects rows
            // whose flag is null or 0, and "1" selects flagged rows.
            string IsDelete = "";
            if (drIncident.Table.Columns.Contains("IsDelete"))
            {
                IsDelete = drIncident["IsDelete"].ToString();
            }

            if (IsDelete != "")
            {
                strSql = strSql + " and ISNULL(IsDelete,0)='" + EscapeSqlValue(IsDelete) + "'";
            }
            #endregion

            #region 投诉编号
            // IncidentNum must match in full here; there is no wildcard.
            string IncidentNum = "";
            if (drIncident.Table.Columns.Contains("IncidentNum"))
            {
                IncidentNum = drIncident["IncidentNum"].ToString();
            }

            if (IncidentNum != "")
            {
                strSql = strSql + " and IncidentNum='" + EscapeSqlValue(IncidentNum) + "'";
            }
            #endregion

            #region

            // CoordinateNum must also match exactly.
            string CoordinateNum = "";
            if (drIncident.Table.Columns.Contains("CoordinateNum"))
            {
                CoordinateNum = drIncident["CoordinateNum"].ToString();
            }

            if (CoordinateNum != "")
            {
                strSql = strSql + " and CoordinateNum='" + EscapeSqlValue(CoordinateNum) + "'";
            }
            #endregion

            #region 投诉级别
            string SelClass = "";
            if (drIncident.Table.Columns.Contains("SelClass"))
            {
                SelClass = drIncident["SelClass"].ToString();
            }

            // SelClass is matched against the first character of ClassID, so "2" keeps every row
            // whose ClassID starts with 2.
            if (SelClass != "")
            {
                strSql = strSql + " and substring(ClassID,1,1)='" + EscapeSqlValue(SelClass) + "'";
            }
            #endregion

            #region 信息渠道
            string InfoSource = "";
            if (drIncident.Table.Columns.Contains("InfoSource"))
            {
                InfoSource = drIncident["InfoSource"].ToString();
            }

            // InfoSource is a single value matched against IncidentMode, not a comma list as in
            // the reminder search.
            if (InfoSource != "")
            {
                strSql = strSql + " and IncidentMode='" + EscapeSqlValue(InfoSource) + "'";
            }
            #endregion

            #region 投诉来源
            string IncidentSource = "";
            if (drIncident.Table.Columns.Contains("IncidentSource"))
            {
                IncidentSource = drIncident["IncidentSource"].ToString();
            }

            if (IncidentSource != "")
            {
                strSql = strSql + " and IncidentSource='" + EscapeSqlValue(IncidentSource) + "'";
            }
            #endregion

            #region 区域编号
            string RegionSNum = "";
            if (drIncident.Table.Columns.Contains("RegionSNum"))
            {
                RegionSNum = drIncident["RegionSNum"].ToString();
            }

            if (RegionSNum != "")
            {
                strSql = strSql + " and RegionSNum='" + EscapeSqlValue(RegionSNum) + "'";
            }

            #endregion

            #region 楼栋编号
            string BuildSNum = "";
            if (drIncident.Table.Columns.Contains("BuildSNum"))
            {
                BuildSNum = drIncident["BuildSNum"].ToString();
            }

            if (BuildSNum != "")
            {
                strSql = strSql + " and BuildSNum='" + EscapeSqlValue(BuildSNum) + "'";
            }
            #endregion

            #region
            string RoomSign = "";
            if (drIncident.Table.Columns.Contains("RoomSign"))
            {
                RoomSign = drIncident["RoomSign"].ToString();
            }

            if (RoomSign != "")
            {
                strSql = strSql + " and RoomSign='" + EscapeSqlValue(RoomSign) + "'";
            }
            #endregion

            #region
            // CustName and RoomSign are available here as exact filters but are not offered by the
            // reminder search.
            string CustName = "";
            if (drIncident.Table.Columns.Contains("CustName"))
            {
                CustName = drIncident["CustName"].ToString();
            }

            if (CustName != "")
            {
                strSql = strSql + " and CustName='" + EscapeSqlValue(CustName) + "'";
            }
            #endregion

            #region 电话
            string Phone = "";
            if (drIncident.Table.Columns.Contains("Phone"))
            {
                Phone = drIncident["Phone"].ToString();
            }

            if (Phone != "")
            {
                strSql = strSql + " and Phone='" + EscapeSqlValue(Phone) + "'";
            }
            #endregion

            #region 投诉地点
            string IncidentPlace = "";
            if (drIncident.Table.Columns.Contains("IncidentPlace"))
            {
                IncidentPlace = drIncident["IncidentPlace"].ToString();
            }

            if (IncidentPlace != "")
            {
                strSql = strSql + " and IncidentPlace='" + EscapeSqlValue(IncidentPlace) + "'";
            }
            #endregion

            #region 地域
            string RegionalPlace = "";
            if (drIncident.Table.Columns.Contains("RegionalPlace"))
            {
                RegionalPlace = drIncident["RegionalPlace"].ToString();
            }

            if (RegionalPlace != "")
            {
                strSql = strSql + " and RegionalPlace='" + EscapeSqlValue(RegionalPlace) + "'";
            }
            #endregion

            #region 投诉类型
            string Duty = "";
            if (drIncident.Table.Columns.Contains("Duty"))
            {
                Duty = drIncident["Duty"].ToString();
            }

            if (Duty != "")
            {
                strSql = strSql + " and Duty='" + EscapeSqlValue(Duty) + "'";
            }
            #endregion

            #region 是否投诉
            string IsTousu = "";
            if (drIncident.Table.Columns.Contains("IsTousu"))
            {
                IsTousu = drIncident["IsTousu"].ToString();
            }

            // IsTousu is compared as a quoted string, so the request value is used as written
            // rather than converted.
            if (IsTousu != "")
            {
                strSql = strSql + " and IsTousu='" + EscapeSqlValue(IsTousu) + "'";
            }
            #endregion

            #region 业主维修费
            string DueAmount = "";
            if (drIncident.Table.Columns.Contains("DueAmount"))
            {
                DueAmount = drIncident["DueAmount"].ToString();
            }

            if (DueAmount != "")
            {
                // As in the reminder search, only 是 selects a positive DueAmount, and any other
                // non-empty value selects null or 0.
                if (DueAmount == "是")
                {
                    strSql += " and ISNULL(DueAmount,0) > 0";
                }
                else
                {
                    strSql += " and ISNULL(DueAmount,0) = 0";
                }
            }
            #endregion

            #region 设备
            string EqId = "";
            if (drIncident.Table.Columns.Contains("EqId"))
            {
                EqId = drIncident["EqId"].ToString();
            }

            // Any non-empty EqId value, including "0", adds the same condition, which keeps rows
            // whose EqId is neither null nor 0.
            if (EqId != "")
            {
                strSql += " and ISNULL(EqId,0)!=0" ;
            }
            #endregion

            #region 时间
            string IncidentDate1 = "";
            if (drIncident.Table.Columns.Contains("IncidentDate1"))
            {
                IncidentDate1 = drIncident["IncidentDate1"].ToString();
            }
            string IncidentDate2 = "";
            if (drIncident.Table.Columns.Contains("IncidentDate2"))
            {
                IncidentDate2 = drIncident["IncidentDate2"].ToString();
            }
            // The IncidentDate, ReserveDate, DispDate and MainEndDate ranges in this method are
            // inclusive on both ends.
            if (IncidentDate1 != "")
            {
                strSql = strSql + " and IncidentDate >='" + EscapeSqlValue(IncidentDate1) + "'";
            }
            if (IncidentDate2 != "")
            {
                strSql = strSql + " and IncidentDate <='" + EscapeSqlValue(IncidentDate2) + "'";
            }
            #endregion

            #region 预约时间
            // The request keys are ReserveStatrDate and ReserveEndDate exactly as written; a
            // column under any other name is not read.
            string ReserveStatrDate = "";
            if (drIncident.Table.Columns.Contains("ReserveStatrDate"))
            {
                ReserveStatrDate = drIncident["ReserveStatrDate"].ToString();
            }
            string ReserveEndDate = "";
            if (drIncident.Table.Columns.Contains("ReserveEndDate"))
            {
                ReserveEndDate = drIncident["ReserveEndDate"].ToString();
            }
            if (ReserveStatrDate != "")
            {
                strSql = strSql + " and ReserveDate >='" + EscapeSqlValue(ReserveStatrDate) + "'";
            }
            if (ReserveEndDate != "")
            {
                strSql = strSql + " and ReserveDate <='" + EscapeSqlValue(ReserveEndDate) + "'";
            }
            #endregion

            #region 安排时间
            string DispStartDate = "";
            if (drIncident.Table.Columns.Contains("DispStartDate"))
            {
                DispStartDate = drIncident["DispStartDate"].ToString();
            }
            string DispEndDate = "";
            if (drIncident.Table.Columns.Contains("DispEndDate"))
            {
                DispEndDate = drIncident["DispEndDate"].ToString();
            }
            if (DispStartDate != "")
            {
                strSql = strSql + " and DispDate >='" + EscapeSqlValue(DispStartDate) + "'";
            }
            if (DispEndDate != "")
            {
                strSql = strSql + " and DispDate <='" + EscapeSqlValue(DispEndDate) + "'";
            }
            #endregion

            #region 主管完成
            string MainEndDate1 = "";
            if (drIncident.Table.Columns.Contains("MainEndDate1"))
            {
                MainEndDate1 = drIncident["MainEndDate1"].ToString();
            }
            string MainEndDate2 = "";
            if (drIncident.Table.Columns.Contains("MainEndDate2"))
            {
                MainEndDate2 = drIncident["MainEndDate2"].ToString();
            }
            if (MainEndDate1 != "")
            {
                strSql = strSql + " and MainEndDate >='" + EscapeSqlValue(MainEndDate1) + "'";
            }
            if (MainEndDate2 != "")
            {
                strSql = strSql + " and MainEndDate <='" + EscapeSqlValue(MainEndDate2) + "'";
            }
            #endregion

            #region 结转返回日期
            string CloseGoBackStartTime = "";
            if (drIncident.Table.Columns.Contains("CloseGoBackStartTime"))
            {
                CloseGoBackStartTime = drIncident["CloseGoBackStartTime"].ToString();
            }
            string CloseGoBackEndTime = "";
            if (drIncident.Table.Columns.Contains("CloseGoBackEndTime"))
            {
                CloseGoBackEndTime = drIncident["CloseGoBackEndTime"].ToString();
            }
            // The CloseGoBackTime start bound uses >= and the end bound uses a strict <.
            if (CloseGoBackStartTime != "")
            {
                strSql = strSql + " and CloseGoBackTime >='" + EscapeSqlValue(CloseGoBackStartTime) + "'";
            }
            if (CloseGoBackEndTime != "")
            {
                strSql = strSql + " and CloseGoBackTime <'" + EscapeSqlValue(CloseGoBackEndTime) + "'";
            }
            #endregion

            #region 受理人
            string AdmiMan = "";
            if (drIncident.Table.Columns.Contains("AdmiMan"))
            {
                AdmiMan = drIncident["AdmiMan"].ToString();
            }

            if (AdmiMan != "")
            {
                strSql = strSql + " and AdmiMan='" + EscapeSqlValue(AdmiMan) + "'";
            }
            #endregion

            #region 安排人
            string DispMan = "";
            if (drIncident.Table.Columns.Contains("DispMan"))
            {
                DispMan = drIncident["DispMan"].ToString();
            }

            if (DispMan != "")
            {
                strSql = strSql + " and DispMan='" + EscapeSqlValue(DispMan) + "'";
            }
            #endregion

            #region 处理人
            // The FinishUser request value filters the FinishUser column exactly.
            string FinishUser = "";
            if (drIncident.Table.Columns.Contains("FinishUser"))
            {
                FinishUser = drIncident["FinishUser"].ToString();
            }

            if (FinishUser != "")
            {
                strSql = strSql + " and FinishUser='" + EscapeSqlValue(FinishUser) + "'";
            }
            #endregion

            #region 结转人
            // CloseGoBackUser is matched exactly, just like the other person fields in this
            // method.
            string CloseGoBackUser = "";
            if (drIncident.Table.Columns.Contains("CloseGoBackUser"))
            {
                CloseGoBackUser = drIncident["CloseGoBackUser"].ToString();
            }

            if (CloseGoBackUser != "")
            {
                strSql = strSql + " and CloseGoBackUser='" + EscapeSqlValue(CloseGoBackUser) + "'";
            }
            #endregion

            // The fragment is stored on Bp before the query, as in the other searches.
            Bp.LoginExcelSQL = strSql.ToString();


            // The query targets VIEW_HSPR_IncidentCloseGoBack_Search_New_filter, sorted on
            // IncidentDate, with IncidentID as the key column. A rows value that is not an integer
            // string throws to the caller.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(drIncident["page"]), Convert.ToInt32(drIncident["rows"].ToString()),
                    "IncidentDate", 1, "VIEW_HSPR_IncidentCloseGoBack_Search_New_filter", "IncidentID");

            ReturnData = JSONHelper.ToEasyUiGrid(ds);

            return ReturnData;
        }

        /// <summary>
        /// 投诉关闭
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private String IncidentCancelColsedNew(DataTable Data)
        {
            // This close search repeats the finish search filter by filter. It swaps the
            // CloseGoBack range, FinishUser and CloseGoBackUser for a CloseTime range, a
            // ReplyGoBackTime range, CloseUser and ReplyGoBackUser.
            string ReturnData = "";
            int pageCount = 0;
            int recordCount = 0;

            DataRow drIncident = Data.Rows[0];

            #region 是否完成和返回
            // The base conditions keep only rows with a non-zero ReplyGoBackTime and DrClass 1.
            // Deleted rows are filtered only when IsDelete is supplied.
            string strSql = " and ISNULL(ReplyGoBackTime,0)!=0 and DrClass=1 ";
            //默认权限
            if (drIncident.Table.Columns.Contains("CommIDs"))
            {
                // The community scope rules match the other searches: a CommIDs column wins, and
                // "0" or an empty value adds nothing.
                if (!string.IsNullOrEmpty(drIncident["CommIDs"].ToString()) && drIncident["CommIDs"].ToString() != "0")
                {
                    strSql = strSql + " and CommID in( " + ToIdList(drIncident["CommIDs"].ToString()) + " ) ";
                }
            }
            else
            {
                if (Bp.LoginCommID == "0")
                {
                }
                else
                {
                    strSql = strSql + " and CommID = " + Bp.LoginCommID + " ";
                }
            }

            #endregion

            #region 逻辑删除
            string IsDelete = "";
            if (drIncident.Table.Columns.Contains("IsDelete"))
            {
                IsDelete = drIncident["IsDelete"].ToString();
            }

            if (IsDelete != "")
            {
                strSql = strSql + " and ISNULL(IsDelete,0)='" + EscapeSqlValue(IsDelete) + "'";
            }
            #endregion

            #region 投诉编号
            string IncidentNum = "";
            if (drIncident.Table.Columns.Contains("IncidentNum"))
            {
                IncidentNum = drIncident["IncidentNum"].ToString();
            }

            if (IncidentNum != "")
            {
                strSql = strSql + " and IncidentNum='" + EscapeSqlValue(IncidentNum) + "'";
            }
            #endregion

            #region

            string CoordinateNum = "";
            if (drIncident.Table.Columns.Contains("CoordinateNum"))
            {
                CoordinateNum = drIncident["CoordinateNum"].ToString();
            }

            if (CoordinateNum != "")
            {
                strSql = strSql + " and CoordinateNum='" + EscapeSqlValue(CoordinateNum) + "'";
            }
            #endregion

            #region 投诉分类
            string SelClass = "";
            if (drIncident.Table.Columns.Contains("SelClass"))
            {
                SelClass = drIncident["SelClass"].ToString();
            }

            if (SelClass != "")
            {
                // A SelClass value keeps rows whose ClassID begins with that value's text.
                strSql = strSql + " and substring(ClassID,1,1)='" + EscapeSqlValue(SelClass) + "'";
            }
            #endregion

            #region 投诉渠道
            string InfoSource = "";
            if (drIncident.Table.Columns.Contains("InfoSource"))
            {
                InfoSource = drIncident["InfoSource"].ToString();
            }

            if (InfoSource != "")
            {
                strSql = strSql + " and IncidentMode='" + EscapeSqlValue(InfoSource) + "'";
            }
            #endregion

            #region 投诉来源
            string IncidentSource = "";
            if (drIncident.Table.Columns.Contains("IncidentSource"))
            {
                IncidentSource = drIncident["IncidentSource"].ToString();
            }

            if (IncidentSource != "")
            {
                strSql = strSql + " and IncidentSource='" + EscapeSqlValue(IncidentSource) + "'";
            }
            #endregion

            #region 楼宇编号
            string RegionSNum = "";
            if (drIncident.Table.Columns.Contains("RegionSNum"))
            {
                RegionSNum = drIncident["RegionSNum"].ToString();
            }

            if (RegionSNum != "")
            {
                strSql = strSql + " and RegionSNum='" + EscapeSqlValue(RegionSNum) + "'";
            }

            #endregion

            #region 楼栋编号
            string BuildSNum = "";
            if (drIncident.Table.Columns.Contains("BuildSNum"))
            {
                BuildSNum = drIncident["BuildSNum"].ToString();
            }

            if (BuildSNum != "")
            {
                strSql = strSql + " and BuildSNum='" + EscapeSqlValue(BuildSNum) + "'";
            }
            #endregion

            #region
            string RoomSign = "";
            if (drIncident.Table.Columns.Contains("RoomSign"))
            {
                RoomSign = drIncident["RoomSign"].ToString();
            }

            if (RoomSign != "")
            {
                strSql = strSql + " and RoomSign='" + EscapeSqlValue(RoomSign) + "'";
            }
            #endregion

            #region
            string CustName = "";
            if (drIncident.Table.Columns.Contains("CustName"))
            {
                CustName = drIncident["CustName"].ToString();
            }

            if (CustName != "")
            {
                strSql = strSql + " and CustName='" + EscapeSqlValue(CustName) + "'";
            }
            #endregion

            #region 投诉人电话
            string Phone = "";
            if (drIncident.Table.Columns.Contains("Phone"))
            {
                Phone = drIncident["Phone"].ToString();
            }

            if (Phone != "")
            {
                strSql = strSql + " and Phone='" + EscapeSqlValue(Phone) + "'";
            }
            #endregion

            #region 投诉地点
            string IncidentPlace = "";
            if (drIncident.Table.Columns.Contains("IncidentPlace"))
            {
                IncidentPlace = drIncident["IncidentPlace"].ToString();
            }

            if (IncidentPlace != "")
            {
                strSql = strSql + " and IncidentPlace='" + EscapeSqlValue(IncidentPlace) + "'";
            }
            #endregion

            #region 投诉地点分类
            string RegionalPlace = "";
            if (drIncident.Table.Columns.Contains("RegionalPlace"))
            {
                RegionalPlace = drIncident["RegionalPlace"].ToString();
            }

            if (RegionalPlace != "")
            {
                strSql = strSql + " and RegionalPlace='" + EscapeSqlValue(RegionalPlace) + "'";
            }
            #endregion

            #region 投诉类别
            string Duty = "";
            if (drIncident.Table.Columns.Contains("Duty"))
            {
                Duty = drIncident["Duty"].ToString();
            }

            if (Duty != "")
            {
                strSql = strSql + " and Duty='" + EscapeSqlValue(Duty) + "'";
            }
            #endregion

            #region 是否投诉
            string IsTousu = "";
            if (drIncident.Table.Columns.Contains("IsTousu"))
            {
                IsTousu = drIncident["IsTousu"].ToString();
            }

            if (IsTousu != "")
            {
                strSql = strSql + " and IsTousu='" + EscapeSqlValue(IsTousu) + "'";
            }
            #endregion

            #region 业主维修费
            string DueAmount = "";
            if (drIncident.Table.Columns.Contains("DueAmount"))
            {
                DueAmount = drIncident["DueAmount"].ToString();
            }

            if (DueAmount != "")
            {
                // Only the exact text 是 selects a positive DueAmount.
                if (DueAmount == "是")
                {
                    strSql += " and ISNULL(DueAmount,0) > 0";
                }
                else
                {
                    strSql += " and ISNULL(DueAmount,0) = 0";
                }
            }
            #endregion

            #region 设备编号
            string EqId = "";
            if (drIncident.Table.Columns.Contains("EqId"))
            {
                EqId = drIncident["EqId"].ToString();
            }

            // As in the finish search, any non-empty EqId adds the same not-null-or-zero
            // condition.
            if (EqId != "")
            {
                strSql += " and ISNULL(EqId,0)!=0" ;
            }
            #endregion

            #region 投诉时间
            string IncidentDate1 = "";
            if (drIncident.Table.Columns.Contains("IncidentDate1"))
            {
                IncidentDate1 = drIncident["IncidentDate1"].ToString();
            }
            string IncidentDate2 = "";
            if (drIncident.Table.Columns.Contains("IncidentDate2"))
            {
                IncidentDate2 = drIncident["IncidentDate2"].ToString();
            }
            if (IncidentDate1 != "")
            {
                strSql = strSql + " and IncidentDate >='" + EscapeSqlValue(IncidentDate1) + "'";
            }
            if (IncidentDate2 != "")
            {
                strSql = strSql + " and IncidentDate <='" + EscapeSqlValue(IncidentDate2) + "'";
            }
            #endregion

            #region 预约时间
            string ReserveStatrDate = "";
            if (drIncident.Table.Columns.Contains("ReserveStatrDate"))
            {
                ReserveStatrDate = drIncident["ReserveStatrDate"].ToString();
            }
            string ReserveEndDate = "";
            if (drIncident.Table.Columns.Contains("ReserveEndDate"))
            {
                ReserveEndDate = drIncident["ReserveEndDate"].ToString();
            }
            if (ReserveStatrDate != "")
            {
                strSql = strSql + " and ReserveDate >='" + EscapeSqlValue(ReserveStatrDate) + "'";
            }
            if (ReserveEndDate != "")
            {
                strSql = strSql + " and ReserveDate <='" + EscapeSqlValue(ReserveEndDate) + "'";
            }
            #endregion

            #region 安排时间
            string DispStartDate = "";
            if (drIncident.Table.Columns.Contains("DispStartDate"))
            {
                DispStartDate = drIncident["DispStartDate"].ToString();
            }
            string DispEndDate = "";
            if (drIncident.Table.Columns.Contains("DispEndDate"))
            {
                DispEndDate = drIncident["DispEndDate"].ToString();
            }
            if (DispStartDate != "")
            {
                strSql = strSql + " and DispDate >='" + EscapeSqlValue(DispStartDate) + "'";
            }
            if (DispEndDate != "")
            {
                strSql = strSql + " and DispDate <='" + EscapeSqlValue(DispEndDate) + "'";
            }
            #endregion

            #region 主管完成
            string MainEndDate1 = "";
            if (drIncident.Table.Columns.Contains("MainEndDate1"))
            {
                MainEndDate1 = drIncident["MainEndDate1"].ToString();
            }
            string MainEndDate2 = "";
            if (drIncident.Table.Columns.Contains("MainEndDate2"))
            {
                MainEndDate2 = drIncident["MainEndDate2"].ToString();
            }
            if (MainEndDate1 != "")
            {
                strSql = strSql + " and MainEndDate >='" + EscapeSqlValue(MainEndDate1) + "'";
            }
            if (MainEndDate2 != "")
            {
                strSql = strSql + " and MainEndDate <='" + EscapeSqlValue(MainEndDate2) + "'";
            }
            #endregion

            #region 关闭日期
            string CloseTime1 = "";
            if (drIncident.Table.Columns.Contains("CloseTime1"))
            {
                CloseTime1 = drIncident["CloseTime1"].ToString();
            }
            string CloseTime2 = "";
            if (drIncident.Table.Columns.Contains("CloseTime2"))
            {
                CloseTime2 = drIncident["CloseTime2"].ToString();
            }
            if (CloseTime1 != "")
            {
                // The CloseTime range is inclusive on both ends.
                strSql = strSql + " and CloseTime >='" + EscapeSqlValue(CloseTime1) + "'";
            }
            if (CloseTime2 != "")
            {
                strSql = strSql + " and CloseTime <='" + EscapeSqlValue(CloseTime2) + "'";
            }
            #endregion

            #region 回访返回日期
            string ReplyGoBackStartTime = "";
            if (drIncident.Table.Columns.Contains("ReplyGoBackStartTime"))
            {
                ReplyGoBackStartTime = drIncident["ReplyGoBackStartTime"].ToString();
            }
            string ReplyGoBackEndTime = "";
            if (drIncident.Table.Columns.Contains("ReplyGoBackEndTime"))
            {
                ReplyGoBackEndTime = drIncident["ReplyGoBackEndTime"].ToString();
            }
            if (ReplyGoBackStartTime != "")
            {
                // Unlike the CloseGoBackTime range in the finish search, the ReplyGoBackTime end
                // bound here is inclusive.
                strSql = strSql + " and ReplyGoBackTime >='" + EscapeSqlValue(ReplyGoBackStartTime) + "'";
            }
            if (ReplyGoBackEndTime != "")
            {
                strSql = strSql + " and ReplyGoBackTime <='" + EscapeSqlValue(ReplyGoBackEndTime) + "'";
            }
            #endregion

            #region 受理人
            string AdmiMan = "";
            if (drIncident.Table.Columns.Contains("AdmiMan"))
            {
                AdmiMan = drIncident["AdmiMan"].ToString();
            }

            if (AdmiMan != "")
            {
                strSql = strSql + " and AdmiMan='" + EscapeSqlValue(AdmiMan) + "'";
            }
            #endregion

            #region 安排人
            string DispMan = "";
            if (drIncident.Table.Columns.Contains("DispMan"))
            {
                DispMan = drIncident["DispMan"].ToString();
            }

            if (DispMan != "")
            {
                strSql = strSql + " and DispMan='" + EscapeSqlValue(DispMan) + "'";
            }
            #endregion

            #region  关闭人
            string CloseUser = "";
            if (drIncident.Table.Columns.Contains("CloseUser"))
            {
                CloseUser = drIncident["CloseUser"].ToString();
            }

            if (CloseUser != "")
            {
                // CloseUser and ReplyGoBackUser are exact text matches.
                strSql = strSql + " and CloseUser='" + EscapeSqlValue(CloseUser) + "'";
            }

            #endregion

            #region 回访人
            string ReplyGoBackUser = "";
            if (drIncident.Table.Columns.Contains("ReplyGoBackUser"))
            {
                ReplyGoBackUser = drIncident["ReplyGoBackUser"].ToString();
            }

            if (ReplyGoBackUser != "")
            {
                strSql = strSql + " and ReplyGoBackUser='" + EscapeSqlValue(ReplyGoBackUser) + "'";
            }
            #endregion

            // The fragment is stored before querying, so LoginExcelSQL holds this search's
            // conditions even if GetList throws.
            Bp.LoginExcelSQL = strSql.ToString();
            // The query targets view_HSPR_IncidentReplyGoBack_Search_New_Filter, sorted on
            // IncidentDate, with IncidentID as the key column. Exceptions propagate to the caller.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSql.ToString(),
                Convert.ToInt32(drIncident["page"]), 
                Convert.ToInt32(drIncident["rows"].ToString()),
                      "IncidentDate", 1, "view_HSPR_IncidentReplyGoBack_Search_New_Filter", "IncidentID");

            ReturnData = JSONHelper.ToEasyUiGrid(ds);

            return ReturnData;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Doubles every apostrophe, so it's becomes it''s, and a null input becomes an empty
            // string. Every caller in this file places the result between single quotes.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 将逗号分隔的编号转换为数字列表
        /// </summary>
        private static string ToIdList(string ids)
        {
            // Splits on commas, trims each piece and skips blanks, so " 4, ,9" gives two entries.
            // Each kept piece is replaced by the text of AppGlobal.StrToLong's result.
            List<string> list = new List<string>();
            foreach (string id in ids.Split(','))
            {
                if (id.Trim() != "")
                {
                    list.Add(AppGlobal.StrToLong(id.Trim()).ToString());
                }
            }
            // Pieces are joined with commas and no spaces. An input of only commas or spaces
            // returns an empty string, which the caller places between its parentheses as is.
            return string.Join(",", list);
        }

    }
}
