/*
 * Turns the first row of a filter DataTable into SQL conditions for an incident search and returns
 * one page of matching rows from view_HSPR_TorroTix_Search_Filter as EasyUI grid JSON.
 * IncidentSearch makes sure Bp.LoginSQLConnStr is set, asks GetSQL for most of the conditions,
 * appends a few of its own, stores the result on Bp.LoginExcelSQL and pages it through
 * BaseGetData.GetList. Most filters are optional: a missing or empty column adds nothing. Values
 * go through SqlText, SqlNumber, SqlNumberList, SqlComparison or AppGlobal helpers before they are
 * joined into the text. GetSQL also queries Tb_HSPR_CorpIncidentType on the login connection, so
 * the connection string must be set before it runs.
 */
namespace Libraries
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Data.SqlClient;
    using Dapper;

    public partial class IncidentAcceptNew_Search : PubInfo
    {
        /// <summary>
        /// Builds a comma list of numbers for an SQL IN clause from a comma-separated string. Each
        /// item is trimmed, stripped of surrounding single or double quotes and passed through
        /// SqlNumber, and it is dropped when SqlNumber gives "NULL". Example: "'12', 7" splits into
        /// "'12'" and " 7", which become "12" and "7" before SqlNumber sees them. When every item
        /// is dropped the result is "NULL", so "in (NULL)" matches no rows instead of leaving an
        /// empty list.
        /// </summary>
        private static string SqlNumberList(string value)
        {
            List<string> numbers = new List<string>();
            foreach (string item in (value ?? "").Split(new char[] { ',' }))
            {
                string number = SqlNumber(item.Trim().Trim(new char[] { '\'', '"' }));
                if (number != "NULL")
                {
                    numbers.Add(number);
                }
            }
            return numbers.Count == 0 ? "NULL" : string.Join(",", numbers);
        }

        /// <summary>
        /// Accepts only the seven listed comparison operators, after trimming, and returns null for
        /// anything else. The caller skips its clause on null, so operator text from the row enters
        /// the query only when it is one of these.
        /// </summary>
        private static string SqlComparison(string value)
        {
            string op = (value ?? "").Trim();
            switch (op)
            {
                case "=":
                case ">":
                case "<":
                case ">=":
                case "<=":
                case "<>":
                case "!=":
                    return op;
            }
            return null;
        }

        /// <summary>
        /// Runs one search page. It takes GetSQL's conditions from the first row of Data, appends
        /// the TaskEqId, hiSearch, SpaceId, CMRIsConsistent, IncidentID, TaskCategory, IsFollowUp
        /// and DispDealWay filters, and returns the page as EasyUI grid JSON. The row must also
        /// hold page and rows, which are read with Convert.ToInt32, so a missing column or
        /// non-numeric text throws instead of falling back to a default. An empty Data table throws
        /// on Rows[0].
        /// </summary>
        private string IncidentSearch(DataTable Data)
        {
            // When none is set yet, the connection string is that of the login company's database;
            // it must be set before GetSQL looks up the selected types and before GetList runs.
            if (Bp.LoginSQLConnStr == "")
            {
                Bp.LoginSQLConnStr = new BusinessRule.VelneRo().GetConnStr(Bp.LoginCorpID);
            }
            // GetSQL returns a chain of AND-joined conditions. Everything below only appends
            // further "and ..." conditions, so the order of these appends does not change which
            // rows match.
            string sql = this.GetSQL(Data);
            DataRow row = Data.Rows[0];
            // TaskEqId selects one device by exact EqId. This is separate from GetSQL's EqId
            // column, which only tests whether any EqId is present.
            if (row.Table.Columns.Contains("TaskEqId") && (row["TaskEqId"].ToString().Trim() != ""))
            {
                sql = sql + " AND EqId='" + SqlText(row["TaskEqId"].ToString()) + "' ";
            }
            if (row.Table.Columns.Contains("hiSearch") && (row["hiSearch"].ToString() != ""))
            {
                // A hiSearch of "0" adds the always-false "1<0", so the query runs but returns no
                // rows. Any other non-empty value adds nothing.
                if (row["hiSearch"].ToString() == "0")
                {
                    sql = sql + " and 1<0 ";
                }
            }
            if (row.Table.Columns.Contains("SpaceId") && (row["SpaceId"].ToString().Trim() != ""))
            {
                // Example: "A,B" builds ",'A','B'", and the Length > 2 test then drops the leading
                // comma to give "'A','B'". The test is charindex(SpaceId, list) > 0, a text
                // search, so a row matches whenever its SpaceId occurs anywhere inside that quoted
                // list. The whole list, quotes included, goes through SqlText.
                string[] spaceIds = row["SpaceId"].ToString().Trim().Split(new char[] { ',' });
                string spaceIdList = "";
                foreach (string spaceId in spaceIds)
                {
                    spaceIdList = spaceIdList + ",'" + spaceId + "'";
                }
                if (spaceIdList.Length > 2)
                {
                    spaceIdList = spaceIdList.Substring(1, spaceIdList.Length - 1);
                }
                sql = sql + " AND charindex(SpaceId,'" + SqlText(spaceIdList) + "')>0";
            }
            if (Data.Columns.Contains("CMRIsConsistent") && !string.IsNullOrEmpty(row["CMRIsConsistent"].ToString()))
            {
                string consistentFilter = string.Empty;
                // "1" and "2" match that exact value and "12" matches either one. "3" matches rows
                // whose CMRIsConsistent is 0 or NULL, because isnull reads NULL as 0. Any other
                // value leaves consistentFilter empty and adds nothing.
                switch (row["CMRIsConsistent"].ToString())
                {
                    case "1":
                        consistentFilter = " and isnull(CMRIsConsistent,0) = 1 ";
                        break;

                    case "2":
                        consistentFilter = " and isnull(CMRIsConsistent,0) = 2 ";
                        break;

                    case "12":
                        consistentFilter = " and isnull(CMRIsConsistent,0) in (1,2) ";
                        break;

                    case "3":
                        consistentFilter = " and isnull(CMRIsConsistent,0) = 0";
                        break;
                }
                sql = sql + consistentFilter;
            }
            string incidentID = "";
            if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(row["IncidentID"].ToString()))
            {
                incidentID = row["IncidentID"].ToString();
            }
            if (incidentID != "")
            {
                // The ID goes through AppGlobal.StrToLong and back to text, so only the text of a
                // long, not the raw input, is placed in the query.
                sql = sql + " and IncidentID = " + AppGlobal.StrToLong(incidentID).ToString();
            }
            if (Data.Columns.Contains("TaskCategory") && !string.IsNullOrWhiteSpace(row["TaskCategory"].ToString()))
            {
                sql = sql + " and TaskCategory = '" + SqlText(row["TaskCategory"].ToString()) + "'";
            }
            if (Data.Columns.Contains("IsFollowUp") && !string.IsNullOrWhiteSpace(row["IsFollowUp"].ToString()))
            {
                string isFollowUp = row["IsFollowUp"].ToString();
                // "1" keeps incidents with at least one row in Tb_HSPR_IncidentForward and "0"
                // keeps those with none. Other values add nothing.
                if (isFollowUp == "1")
                {
                    // The subquery refers to the view by its full name, so it only binds while the
                    // paged query reads from view_HSPR_TorroTix_Search_Filter.
                    sql = sql + " and (SELECT COUNT(1) FROM dbo.Tb_HSPR_IncidentForward AS tfor WHERE tfor.IncidentID = view_HSPR_TorroTix_Search_Filter.IncidentID)> 0 ";
                }
                else if (isFollowUp == "0")
                {
                    sql = sql + " and (SELECT COUNT(1) FROM dbo.Tb_HSPR_IncidentForward AS tfor WHERE tfor.IncidentID = view_HSPR_TorroTix_Search_Filter.IncidentID) = 0 ";
                }
            }
            if (Data.Columns.Contains("DispDealWay") && !string.IsNullOrEmpty(row["DispDealWay"].ToString()))
            {
                string dispDealWay = row["DispDealWay"].ToString();
                // Each of the four labels maps to a fixed combination of DealWay, DispWay,
                // IsSnatch and DrClass, written as literals. The fourth label requires DispWay =
                // 'ERP' like the third and adds DrClass = '2' on top. An unmatched label adds no
                // filter.
                switch (dispDealWay)
                {
                    case "员工APP抢单":
                        sql = sql + " and DealWay = '员工APP' and IsSnatch = 1 ";
                        break;

                    case "员工APP派单":
                        sql = sql + " and DispWay = '员工APP'  ";
                        break;

                    case "ERP派单":
                        sql = sql + " and DispWay = 'ERP'  ";
                        break;

                    case "口头派工":
                        sql = sql + " and DispWay = 'ERP' AND DrClass='2' ";
                        break;
                }
            }
            // Stores the finished condition on Bp before paging, so Bp.LoginExcelSQL holds exactly
            // the filter of the page about to be fetched.
            Bp.LoginExcelSQL = sql;
            int pageCount;
            int recordCount;
            // Page number and page size come from the row's page and rows columns. Sorting is on
            // CommID then IncidentDate, over the same view and IncidentID column that the other
            // paging calls use.
            DataSet list = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sql.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "CommID,IncidentDate", 1, "view_HSPR_TorroTix_Search_Filter", "IncidentID");
            return JSONHelper.ToEasyUiGrid(list);
        }

        /// <summary>
        /// Pages a ready-made condition string over the same view and connection, sorted on
        /// IncidentNum instead of CommID,IncidentDate. The caller supplies page, rows and the whole
        /// condition.
        /// </summary>
        private string GetList(int page, int rows, string strSQL)
        {
            int pageCount;
            int recordCount;
            DataSet list = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSQL.ToString(), page, rows, "IncidentNum", 1, "view_HSPR_TorroTix_Search_Filter", "IncidentID");
            return JSONHelper.ToEasyUiGrid(list);
        }

        /// <summary>
        /// Makes the same paged call as GetList, on Bp.LoginSQLConnStr and sorted on IncidentNum,
        /// and returns the EasyUI grid JSON.
        /// </summary>
        private string GetPrimaryDBList(int page, int rows, string strSQL)
        {
            int pageCount;
            int recordCount;
            DataSet list = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSQL.ToString(), page, rows, "IncidentNum", 1, "view_HSPR_TorroTix_Search_Filter", "IncidentID");
            return JSONHelper.ToEasyUiGrid(list);
        }

        /// <summary>
        /// Builds the shared condition text from the first row of Data. Each column is read only
        /// when the table has it, and missing or empty values add nothing. The exceptions are
        /// IncidentDate and ReserveDate, which always get default bounds, and IsDelete, which
        /// defaults to "0". The result starts with a space and is a chain of "and ..." conditions.
        /// </summary>
        private string GetSQL(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            string str = " ";
            // When the CommIDs column exists it wins. A non-empty value other than "0" becomes an
            // IN list, while an empty or "0" value means no community filter at all, with no
            // fallback to the login community. Only when the column is absent is Bp.LoginCommID
            // used, and a login CommID of "0" likewise adds no filter.
            if (row.Table.Columns.Contains("CommIDs"))
            {
                if (!string.IsNullOrEmpty(row["CommIDs"].ToString()) && (row["CommIDs"].ToString() != "0"))
                {
                    str = " and CommID in( " + SqlNumberList(row["CommIDs"].ToString()) + " ) ";
                }
            }
            else if (!(Bp.LoginCommID == "0"))
            {
                str = " and CommID = " + SqlNumber(Bp.LoginCommID) + " ";
            }
            // The steps below only copy optional columns into locals, with "" for a missing
            // column. The filters themselves are applied further down.
            string dealStateNames = "";
            if (row.Table.Columns.Contains("hiIncidentDealStateName"))
            {
                dealStateNames = row["hiIncidentDealStateName"].ToString();
            }
            string drClass = "";
            if (row.Table.Columns.Contains("DrClass"))
            {
                drClass = row["DrClass"].ToString();
            }
            // IsDelete starts at "0", so a table without this column only finds rows whose
            // IsDelete is 0 or NULL.
            string isDelete = "0";
            if (row.Table.Columns.Contains("IsDelete"))
            {
                isDelete = row["IsDelete"].ToString();
            }
            string infoSource = "";
            if (row.Table.Columns.Contains("hiInfoSource"))
            {
                infoSource = row["hiInfoSource"].ToString();
            }
            string incidentPlace = "";
            if (row.Table.Columns.Contains("IncidentPlace"))
            {
                incidentPlace = row["IncidentPlace"].ToString();
            }
            string incidentNum = "";
            if (row.Table.Columns.Contains("IncidentNum"))
            {
                incidentNum = row["IncidentNum"].ToString();
            }
            string coordinateNum = "";
            if (row.Table.Columns.Contains("CoordinateNum"))
            {
                coordinateNum = row["CoordinateNum"].ToString();
            }
            string custId = "";
            if (row.Table.Columns.Contains("CustID"))
            {
                custId = row["CustID"].ToString();
            }
            string roomSign = "";
            if (row.Table.Columns.Contains("RoomSign"))
            {
                roomSign = row["RoomSign"].ToString();
            }
            string dispTypeState = "";
            if (row.Table.Columns.Contains("DispTypeState"))
            {
                dispTypeState = row["DispTypeState"].ToString();
            }
            string isReply = "";
            if (row.Table.Columns.Contains("IsReply"))
            {
                isReply = row["IsReply"].ToString();
            }
            string isClose = "";
            if (row.Table.Columns.Contains("IsClose"))
            {
                isClose = row["IsClose"].ToString();
            }
            string dueAmount = "";
            if (row.Table.Columns.Contains("DueAmount"))
            {
                dueAmount = row["DueAmount"].ToString();
            }
            string admiMan = "";
            if (row.Table.Columns.Contains("AdmiMan"))
            {
                admiMan = row["AdmiMan"].ToString();
            }
            string dispMan = "";
            if (row.Table.Columns.Contains("DispMan"))
            {
                dispMan = row["DispMan"].ToString();
            }
            string buildSNums = "";
            if (row.Table.Columns.Contains("hiBuildSNum"))
            {
                buildSNums = row["hiBuildSNum"].ToString();
            }
            string regionSNums = "";
            if (row.Table.Columns.Contains("hiRegionSNum"))
            {
                regionSNums = row["hiRegionSNum"].ToString();
            }
            string incidentDate1 = "";
            if (row.Table.Columns.Contains("IncidentDate1"))
            {
                incidentDate1 = row["IncidentDate1"].ToString();
            }
            string incidentDate2 = "";
            if (row.Table.Columns.Contains("IncidentDate2"))
            {
                incidentDate2 = row["IncidentDate2"].ToString();
            }
            string reserveDate1 = "";
            if (row.Table.Columns.Contains("ReserveDate1"))
            {
                reserveDate1 = row["ReserveDate1"].ToString();
            }
            string reserveDate2 = "";
            if (row.Table.Columns.Contains("ReserveDate2"))
            {
                reserveDate2 = row["ReserveDate2"].ToString();
            }
            string dealState = "";
            if (row.Table.Columns.Contains("DealState"))
            {
                dealState = row["DealState"].ToString();
            }
            string mainEndDate1 = "";
            if (row.Table.Columns.Contains("MainEndDate1"))
            {
                mainEndDate1 = row["MainEndDate1"].ToString();
            }
            string mainEndDate2 = "";
            if (row.Table.Columns.Contains("MainEndDate2"))
            {
                mainEndDate2 = row["MainEndDate2"].ToString();
            }
            string dealMan = "";
            if (row.Table.Columns.Contains("DealMan"))
            {
                dealMan = row["DealMan"].ToString();
            }
            string closeUser = "";
            if (row.Table.Columns.Contains("CloseUser"))
            {
                closeUser = row["CloseUser"].ToString();
            }
            string incidentMan = "";
            if (row.Table.Columns.Contains("IncidentMan"))
            {
                incidentMan = row["IncidentMan"].ToString();
            }
            string userName = "";
            if (row.Table.Columns.Contains("UserName"))
            {
                userName = row["UserName"].ToString();
            }
            string regionalPlace = "";
            if (row.Table.Columns.Contains("RegionalPlace"))
            {
                regionalPlace = row["RegionalPlace"].ToString();
            }
            string serviceQualities = "";
            if (row.Table.Columns.Contains("hiServiceQuality"))
            {
                serviceQualities = row["hiServiceQuality"].ToString();
            }
            string phone = "";
            if (row.Table.Columns.Contains("Phone"))
            {
                phone = row["Phone"].ToString();
            }
            string macRoName = "";
            if (row.Table.Columns.Contains("MacRoName"))
            {
                macRoName = row["MacRoName"].ToString();
            }
            string eqId = "";
            if (row.Table.Columns.Contains("EqId"))
            {
                eqId = row["EqId"].ToString();
            }
            if (dealStateNames != "")
            {
                // Example: "Open,,Closed" skips the empty item and builds ",'Open','Closed'", and
                // then the leading comma is removed. Each item goes through SqlText on its own.
                string[] dealStateArray = dealStateNames.Split(new char[] { ',' });
                string dealStateList = "";
                foreach (string dealStateName in dealStateArray)
                {
                    if (dealStateName != "")
                    {
                        dealStateList = dealStateList + ",'" + SqlText(dealStateName) + "'";
                    }
                }
                if (dealStateList.Length > 2)
                {
                    dealStateList = dealStateList.Substring(1, dealStateList.Length - 1);
                }
                str = str + " AND IncidentDealStateName in(" + dealStateList + ")";
            }
            if (regionSNums != "")
            {
                // Uses the same list pattern as the deal-state names: empty items are skipped,
                // each item goes through SqlText, and the leading comma is removed.
                string[] regionArray = regionSNums.Split(new char[] { ',' });
                string regionList = "";
                foreach (string regionSNum in regionArray)
                {
                    if (regionSNum != "")
                    {
                        regionList = regionList + ",'" + SqlText(regionSNum) + "'";
                    }
                }
                if (regionList.Length > 2)
                {
                    regionList = regionList.Substring(1, regionList.Length - 1);
                }
                str = str + " AND RegionSNum in(" + regionList + ")";
            }
            if (row.Table.Columns.Contains("Duty") && !string.IsNullOrEmpty(row["Duty"].ToString()))
            {
                str = str + " and Duty = '" + SqlText(row["Duty"].ToString()) + "' ";
            }
            if (row.Table.Columns.Contains("IncidentSource") && !string.IsNullOrEmpty(row["IncidentSource"].ToString()))
            {
                str = str + " and IncidentSource = '" + SqlText(row["IncidentSource"].ToString()) + "' ";
            }
            string fineTypeFilter = "";
            string bigTypeFilter = "";
            // TypeID loses one character at each end before its items go to SqlNumberList, so
            // "[3,5]" yields "3,5", and a one-character value makes Substring throw. The surviving
            // IDs are then split by IsBigClass in two queries.
            if (row.Table.Columns.Contains("TypeID") && !string.IsNullOrEmpty(row["TypeID"].ToString()))
            {
                IDbConnection cnn = new SqlConnection(Bp.LoginSQLConnStr);
                // STUFF with FOR XML PATH('') joins the matching CorpTypeIDs as ",3,5", and STUFF
                // removes the first comma to give "3,5". With no matching rows the value is NULL,
                // whose ToString is "", so fineTypeFilter stays empty. Only types that are not
                // deleted and have IsBigClass = 0 count here.
                string sql = "SELECT ( STUFF(( SELECT ',' + CONVERT(NVARCHAR(100),CorpTypeID)\r\n                                    FROM Tb_HSPR_CorpIncidentType\r\n                                        WHERE CorpTypeID in (" + SqlNumberList(row["TypeID"].ToString().Substring(1, row["TypeID"].ToString().Length - 2)) + ") AND ISNULL(IsDelete,0)=0 AND IsBigClass = 0 FOR XML PATH('') ), 1, 1, '')) AS CorpTypeID";
                IDataReader reader = cnn.ExecuteReader(sql, null, null, null, null);
                DataTable table = Dapper.DataConversion.ToDataSet(reader).Tables[0];
                if ((table.Rows.Count > 0) && !string.IsNullOrEmpty(table.Rows[0]["CorpTypeID"].ToString()))
                {
                    fineTypeFilter = "  FineCorpTypeID in (" + table.Rows[0]["CorpTypeID"]?.ToString() + ") ";
                }
                reader.Dispose();
                reader.Close();
                // Runs the same query for IsBigClass = 1 types, whose IDs are matched against
                // BigCorpTypeID instead of FineCorpTypeID.
                string bigClassSql = "SELECT ( STUFF(( SELECT ',' + CONVERT(NVARCHAR(100),CorpTypeID)\r\n                                    FROM Tb_HSPR_CorpIncidentType\r\n                                        WHERE CorpTypeID in (" + SqlNumberList(row["TypeID"].ToString().Substring(1, row["TypeID"].ToString().Length - 2)) + ") AND ISNULL(IsDelete,0)=0 AND IsBigClass = 1 FOR XML PATH('') ), 1, 1, '')) AS CorpTypeID";
                IDataReader reader2 = cnn.ExecuteReader(bigClassSql, null, null, null, null);
                DataTable table2 = Dapper.DataConversion.ToDataSet(reader2).Tables[0];
                if ((table2.Rows.Count > 0) && !string.IsNullOrEmpty(table2.Rows[0]["CorpTypeID"].ToString()))
                {
                    bigTypeFilter = "  BigCorpTypeID in (" + table2.Rows[0]["CorpTypeID"]?.ToString() + ") ";
                }
                reader2.Dispose();
                reader2.Close();
            }
            // With both kinds present, a row matches if either its fine type or its big type is
            // selected, e.g. " and (FineCorpTypeID in (3) or BigCorpTypeID in (7))". With only one
            // kind, only that test applies, and with none no type filter is added.
            if (!string.IsNullOrEmpty(fineTypeFilter) && !string.IsNullOrEmpty(bigTypeFilter))
            {
                str = string.Format("{0} and ({1} or {2})", str, string.IsNullOrEmpty(fineTypeFilter) ? "1=1" : fineTypeFilter, string.IsNullOrEmpty(bigTypeFilter) ? "1=1" : bigTypeFilter);
            }
            else if (!string.IsNullOrEmpty(fineTypeFilter))
            {
                str = string.Format("{0} and ({1})", str, fineTypeFilter);
            }
            else if (!string.IsNullOrEmpty(bigTypeFilter))
            {
                str = string.Format("{0} and ({1})", str, bigTypeFilter);
            }
            // A DrClass of "0" counts as no filter. Any other value is compared against DrClass,
            // with NULL read as 0.
            if ((drClass != "") && (drClass != "0"))
            {
                str = str + " and isnull(DrClass,0) = " + SqlNumber(drClass) + " ";
            }
            // The all-label or an empty IsDelete value turns the delete filter off. Any other
            // value goes through SqlNumber and is compared against IsDelete, with NULL read as 0.
            if ((isDelete != "全部") && (isDelete != ""))
            {
                str = str + " and isnull(IsDelete,0) = " + SqlNumber(isDelete) + " ";
            }
            if (infoSource != "")
            {
                // Unlike the other lists, empty items are not skipped here, so "a,,b" also puts ''
                // in the IN list and matches an empty IncidentMode.
                string[] infoSourceArray = infoSource.Split(new char[] { ',' });
                string infoSourceList = "";
                foreach (string mode in infoSourceArray)
                {
                    infoSourceList = infoSourceList + ",'" + SqlText(mode) + "'";
                }
                if (infoSourceList.Length > 2)
                {
                    infoSourceList = infoSourceList.Substring(1, infoSourceList.Length - 1);
                }
                str = str + " AND IncidentMode in (" + infoSourceList + ")";
            }
            if (incidentPlace != "")
            {
                str = str + " and IncidentPlace = '" + SqlText(incidentPlace) + "' ";
            }
            if (incidentNum != "")
            {
                // Text filters of this kind wrap the value from AppGlobal.ToWildcard in % on both
                // sides, so they match anywhere in the column.
                str = str + " and IncidentNum like '%" + AppGlobal.ToWildcard(incidentNum) + "%' ";
            }
            if (coordinateNum != "")
            {
                // A coordinate number also restricts the search to DispType = 1.
                str = str + "and DispType = 1 and CoordinateNum like '%" + AppGlobal.ToWildcard(coordinateNum) + "%'";
            }
            if (custId != "")
            {
                str = str + " and CustID = " + SqlNumber(custId);
            }
            if (phone != "")
            {
                str = str + " and Phone like '%" + AppGlobal.ToWildcard(phone) + "%' ";
            }
            if (roomSign != "")
            {
                str = str + " and RoomSign like '%" + AppGlobal.ToWildcard(roomSign) + "%' ";
            }
            if (dispTypeState != "")
            {
                str = str + " and DispTypeState = '" + SqlText(dispTypeState) + "' ";
            }
            if (isReply != "")
            {
                // "1" asks for replied incidents, and any other non-empty value asks for unreplied
                // ones.
                if (isReply == "1")
                {
                    str = str + " and ReplyDate IS NOT NULL";
                }
                else
                {
                    str = str + " and ReplyDate IS NULL";
                }
            }
            if (dealState != "")
            {
                str = str + " and ISNULL(DealState,0) = " + SqlNumber(dealState) + " ";
            }
            if (isClose != "")
            {
                str = str + " and ISNULL(IsClose,0) = " + SqlNumber(isClose) + " ";
            }
            if (admiMan != "")
            {
                str = str + " and AdmiMan like '%" + AppGlobal.ToWildcard(admiMan) + "%' ";
            }
            if (dispMan != "")
            {
                str = str + " and DispMan like '%" + AppGlobal.ToWildcard(dispMan) + "%' ";
            }
            if (userName != "")
            {
                str = str + " and UserName like '%" + AppGlobal.ToWildcard(userName) + "%' ";
            }
            if (dealMan != "")
            {
                str = str + " and DealMan like '%" + AppGlobal.ToWildcard(dealMan) + "%' ";
            }
            if (closeUser != "")
            {
                // Unlike the other name filters, CloseUser has % only at the end, so it matches
                // names that start with the given text.
                str = str + " and CloseUser like '" + AppGlobal.ToWildcard(closeUser) + "%' ";
            }
            if (incidentMan != "")
            {
                str = str + " and IncidentMan like '%" + AppGlobal.ToWildcard(incidentMan) + "%' ";
            }
            if (regionalPlace != "")
            {
                str = str + " and RegionalPlace like '%" + AppGlobal.ToWildcard(regionalPlace) + "%' ";
            }
            if (row.Table.Columns.Contains("LocalePositionCode") && !string.IsNullOrEmpty(row["LocalePositionCode"].ToString()))
            {
                str = str + " and LocalePositionCode = '" + SqlText(row["LocalePositionCode"].ToString()) + "' ";
            }
            if (row.Table.Columns.Contains("LocalePositionName") && !string.IsNullOrEmpty(row["LocalePositionName"].ToString()))
            {
                str = str + " and LocalePositionName like '%" + AppGlobal.ToWildcard(row["LocalePositionName"].ToString()) + "%' ";
            }
            if (row.Table.Columns.Contains("LocaleFunctionCode") && !string.IsNullOrEmpty(row["LocaleFunctionCode"].ToString()))
            {
                str = str + " and LocaleFunctionCode = '" + SqlText(row["LocaleFunctionCode"].ToString()) + "' ";
            }
            if (row.Table.Columns.Contains("LocaleFunctionName") && !string.IsNullOrEmpty(row["LocaleFunctionName"].ToString()))
            {
                str = str + " and LocaleFunctionName like '%" + AppGlobal.ToWildcard(row["LocaleFunctionName"].ToString()) + "%' ";
            }
            if (serviceQualities != "")
            {
                // ServiceQuality can be filtered twice, by this list from hiServiceQuality and by
                // the exact ServiceQuality column below. When both are given, a row must satisfy
                // both.
                string[] qualityArray = serviceQualities.Split(new char[] { ',' });
                string qualityList = "";
                foreach (string quality in qualityArray)
                {
                    if (quality != "")
                    {
                        qualityList = qualityList + ",'" + SqlText(quality) + "'";
                    }
                }
                if (qualityList.Length > 2)
                {
                    qualityList = qualityList.Substring(1, qualityList.Length - 1);
                }
                str = str + " AND ServiceQuality in(" + qualityList + ")";
            }
            // With no start date the lower bound falls back to 2000-01-01, and with no end date
            // the upper bound falls back to 2049-01-01. The IncidentDate condition is therefore
            // always present, and rows with a NULL IncidentDate never match.
            if (incidentDate1 != "")
            {
                str = str + " and IncidentDate >='" + SqlText(incidentDate1) + "'";
            }
            else
            {
                str = str + " and IncidentDate >='2000-01-01 00:00:00'";
            }
            if (incidentDate2 != "")
            {
                str = str + " and IncidentDate <='" + SqlText(incidentDate2) + "'";
            }
            else
            {
                str = str + " and IncidentDate <='2049-01-01 00:00:00'";
            }
            if (row.Table.Columns.Contains("ReserveDate1"))
            {
                reserveDate1 = row["ReserveDate1"].ToString();
            }
            if (row.Table.Columns.Contains("ReserveDate2"))
            {
                reserveDate2 = row["ReserveDate2"].ToString();
            }
            // ReserveDate gets the same default bounds as IncidentDate, so a search without
            // reserve dates still leaves out incidents whose ReserveDate is NULL.
            if (reserveDate1 != "")
            {
                str = str + " and ReserveDate >='" + SqlText(reserveDate1) + " '";
            }
            else
            {
                str = str + " and ReserveDate >='2000-01-01 00:00:00'";
            }
            if (reserveDate2 != "")
            {
                str = str + " and ReserveDate <='" + SqlText(reserveDate2) + "'";
            }
            else
            {
                str = str + " and ReserveDate <='2049-01-01 00:00:00'";
            }
            string receivingDate1 = "";
            if (row.Table.Columns.Contains("ReceivingDate1"))
            {
                receivingDate1 = row["ReceivingDate1"].ToString();
            }
            string receivingDate2 = "";
            if (row.Table.Columns.Contains("ReceivingDate2"))
            {
                receivingDate2 = row["ReceivingDate2"].ToString();
            }
            // The receiving, arrival, dispatch, main end, close and reply dates below add a bound
            // only for the ends that are given. They get no defaults, so rows with NULL in these
            // columns still pass when no range is set.
            if (receivingDate1 != "")
            {
                str = str + " and ReceivingDate >='" + SqlText(receivingDate1) + " '";
            }
            if (receivingDate2 != "")
            {
                str = str + " and ReceivingDate <='" + SqlText(receivingDate2) + "'";
            }
            string arriveDate1 = "";
            if (row.Table.Columns.Contains("ArriveData1"))
            {
                arriveDate1 = row["ArriveData1"].ToString();
            }
            string arriveDate2 = "";
            if (row.Table.Columns.Contains("ArriveData2"))
            {
                arriveDate2 = row["ArriveData2"].ToString();
            }
            if (arriveDate1 != "")
            {
                str = str + " and ArriveData >= '" + SqlText(arriveDate1) + "'";
            }
            if (arriveDate2 != "")
            {
                str = str + " and ArriveData <= '" + SqlText(arriveDate2) + "'";
            }
            string dispDate1 = "";
            if (row.Table.Columns.Contains("DispDate1"))
            {
                dispDate1 = row["DispDate1"].ToString();
            }
            string dispDate2 = "";
            if (row.Table.Columns.Contains("DispDate2"))
            {
                dispDate2 = row["DispDate2"].ToString();
            }
            if (dispDate1 != "")
            {
                str = str + " and DispDate >='" + SqlText(dispDate1) + " '";
            }
            if (dispDate2 != "")
            {
                str = str + " and DispDate <='" + SqlText(dispDate2) + "'";
            }
            if (mainEndDate1 != "")
            {
                str = str + " and MainEndDate >='" + SqlText(mainEndDate1) + " '";
            }
            if (mainEndDate2 != "")
            {
                str = str + " and MainEndDate <='" + SqlText(mainEndDate2) + "'";
            }
            string closeTime1 = "";
            if (row.Table.Columns.Contains("CloseTime1"))
            {
                closeTime1 = row["CloseTime1"].ToString();
            }
            string closeTime2 = "";
            if (row.Table.Columns.Contains("CloseTime2"))
            {
                closeTime2 = row["CloseTime2"].ToString();
            }
            if (closeTime1 != "")
            {
                str = str + " and CloseTime >='" + SqlText(closeTime1) + " '";
            }
            if (closeTime2 != "")
            {
                str = str + " and CloseTime <='" + SqlText(closeTime2) + "'";
            }
            string replyDate1 = "";
            if (row.Table.Columns.Contains("ReplyDate1"))
            {
                replyDate1 = row["ReplyDate1"].ToString();
            }
            string replyDate2 = "";
            if (row.Table.Columns.Contains("ReplyDate2"))
            {
                replyDate2 = row["ReplyDate2"].ToString();
            }
            if (replyDate1 != "")
            {
                str = str + " and ReplyDate >='" + SqlText(replyDate1) + " '";
            }
            if (replyDate2 != "")
            {
                str = str + " and ReplyDate <='" + SqlText(replyDate2) + "'";
            }
            // The overdue-hours test needs both Operat and a non-zero IsBeoverdueHour. For
            // example, Operat ">=" with 4 adds "and IsBeoverdueHour >= 4", with the number as
            // SqlNumber renders it. An operator outside SqlComparison's list drops the whole
            // clause.
            if ((row.Table.Columns.Contains("Operat") && !string.IsNullOrEmpty(row["Operat"].ToString())) && (row.Table.Columns.Contains("IsBeoverdueHour") && (!string.IsNullOrEmpty(row["IsBeoverdueHour"].ToString()) && (row["IsBeoverdueHour"].ToString() != "0"))))
            {
                string operat = SqlComparison(row["Operat"].ToString());
                if (operat != null)
                {
                    str = str + " and IsBeoverdueHour " + operat + " " + SqlNumber(row["IsBeoverdueHour"].ToString()) + " ";
                }
            }
            string overdueReasons = "";
            if (row.Table.Columns.Contains("hiOverdueReason"))
            {
                overdueReasons = row["hiOverdueReason"].ToString();
            }
            if (overdueReasons != "")
            {
                // The reason text is trimmed as a whole before splitting, so only spaces at its
                // two ends are removed. The items are otherwise handled like the other lists.
                string[] reasonArray = overdueReasons.Trim().Split(new char[] { ',' });
                string reasonList = "";
                foreach (string reason in reasonArray)
                {
                    if (reason != "")
                    {
                        reasonList = reasonList + ",'" + SqlText(reason) + "'";
                    }
                }
                if (reasonList.Length > 2)
                {
                    reasonList = reasonList.Substring(1, reasonList.Length - 1);
                }
                str = str + " AND OverdueReason in(" + reasonList + ")";
            }
            if (row.Table.Columns.Contains("CloseType") && !string.IsNullOrEmpty(row["CloseType"].ToString()))
            {
                str = str + " and CloseType = '" + SqlText(row["CloseType"].ToString()) + "' ";
            }
            if (row.Table.Columns.Contains("ServiceQuality") && !string.IsNullOrEmpty(row["ServiceQuality"].ToString()))
            {
                str = str + " and ServiceQuality = '" + SqlText(row["ServiceQuality"].ToString()) + "' ";
            }
            string isTousu = "";
            if (row.Table.Columns.Contains("IsTousu"))
            {
                isTousu = row["IsTousu"].ToString();
            }
            if (isTousu != "")
            {
                // IsTousu is compared as quoted text against isnull(IsTousu,0).
                str = str + " and isnull(IsTousu,0) ='" + SqlText(isTousu) + "'";
            }
            if (dueAmount != "")
            {
                // Only the two fixed labels are recognised. The first keeps rows with a positive
                // DueAmount and the second keeps rows with zero or NULL. Any other value adds
                // nothing.
                if (dueAmount == "是")
                {
                    str = str + " and isnull(DueAmount,0) > 0 ";
                }
                if (dueAmount == "否")
                {
                    str = str + " and isnull(DueAmount,0) = 0 ";
                }
            }
            if (macRoName != "")
            {
                str = str + " and MacRoName='" + SqlText(macRoName) + "'";
            }
            if (eqId != "")
            {
                // "1" keeps rows that have an EqId, and any other non-empty value keeps rows
                // without one, where NULL and '' both count as none.
                if (eqId == "1")
                {
                    str = str + " and ISNULL(EqId,'')!= '' ";
                }
                else
                {
                    str = str + " and ISNULL(EqId,'') = ''";
                }
            }
            if (row.Table.Columns.Contains("IsBeoverdue") && !string.IsNullOrEmpty(row["IsBeoverdue"].ToString()))
            {
                str = str + " and IsBeoverdue = '" + SqlText(row["IsBeoverdue"].ToString()) + "' ";
            }
            if (buildSNums != "")
            {
                // The hiBuildSNum values use the same list pattern and are matched against
                // BuildName.
                string[] buildArray = buildSNums.Split(new char[] { ',' });
                string buildList = "";
                foreach (string buildName in buildArray)
                {
                    if (buildName != "")
                    {
                        buildList = buildList + ",'" + SqlText(buildName) + "'";
                    }
                }
                if (buildList.Length > 2)
                {
                    buildList = buildList.Substring(1, buildList.Length - 1);
                }
                str = str + " AND BuildName in(" + buildList + ")";
            }
            string replyResult = "";
            if (row.Table.Columns.Contains("ReplyResult"))
            {
                replyResult = row["ReplyResult"].ToString();
            }
            if (replyResult != "")
            {
                // ReplyResult goes through SqlNumber, so it is compared as a number rather than as
                // quoted text.
                str = str + " and ReplyResult=" + SqlNumber(replyResult);
            }
            return str;
        }
    }
}
