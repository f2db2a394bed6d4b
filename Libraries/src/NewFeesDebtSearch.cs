/*
 * Serves paged debt reports: Operate picks a report method by OpType, and each method reads its
 * options from the first row of the request table. A StaticType column picks a stage. The begin,
 * process, end and, for the per-room and yearly reports, summary stages hand the work to helper
 * classes such as FeesDebtSearchOne and answer "true|" plus a counter. The result stage builds an
 * SQL condition from the request and pages through a view whose name contains the login user code.
 * The counter k and the row total DataCount are fields reloaded from each request, and nothing
 * here enforces the order of the stages. Lists and comparison symbols enter the SQL only through
 * SqlInList and SqlCompareOperator, and numbers are written back from parsed values; the per-room
 * and yearly pages are rebuilt into tables with one column per cost item or per year, and a
 * placeholder grid is returned when there is no StaticType or hiIsSQLData is not "1".
 */
#region 欠费查询
namespace Libraries
{
    using Common;
    using BusinessRule;
    using System.Data;
    using System.Collections.Generic;
    using System;
    using ELBELIA.Model;
    using System.Linq;
    using Dapper;

    /// <summary>
    /// Every public entry goes through the Operate override. The fields k and DataCount keep their
    /// values between calls on the same instance, so a report can read a value left by an earlier
    /// request when the current one lacks that column.
    /// </summary>
    public class NewFeesDebtSearch : PubInfo
    {
        /// <summary>
        /// Stage counter returned after "true|". Each report method overwrites it from a k column
        /// when the request has one, passes it by ref to the process stage, and adds one at end and
        /// summary; without a k column the last value held by this instance is used.
        /// </summary>
        int k;
        /// <summary>
        /// Row total handed to the process stage. It is reloaded from a DataCount column when
        /// present, otherwise it keeps the last value or its initial 0.
        /// </summary>
        int DataCount = 0;
        /// <summary>
        /// Returns the chosen report method's string unchanged; an OpType not listed in the switch
        /// returns an empty string. Data.Rows[0] is read before dispatch, so an empty request table
        /// throws here.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string retStr = "";
            DataRow dataRow = Data.Rows[0];
            EasyUiTree eutTree = new EasyUiTree();
            DataSet dsDataSet = new DataSet();
            switch (OpType)
            {

                case "FeesDebtSearch1":
                    retStr = FeesDebtSearch1(Data);
                    break;
                case "DebtsCutGetSum":
                    retStr = DebtsCutGetSum(Data);
                    break;
                case "FeesDebtSearch2":
                    retStr = FeesDebtSearch2(Data);
                    break;
                case "FeesDebtSearch3":
                    retStr = FeesDebtSearch3(Data);
                    break;
                case "FeesDebtSearch4":
                    retStr = FeesDebtSearch4(Data);
                    break;
                case "FeesDebtSearch5":
                    retStr = FeesDebtSearch5(Data);
                    break;
                case "FeesDebtSearch6":
                    retStr = FeesDebtSearch6(Data);
                    break;
                case "FeesDebtSearch7":
                    retStr = FeesDebtSearch7(Data);
                    break;
                case "MultiFeesDebtSearch7":
                    retStr = MultiFeesDebtSearch7(Data);
                    break;
            }
            return retStr;
        }

        /// <summary>
        /// Turns ASCII parentheses into full-width ones, so "Fee(A)" becomes "Fee（A）".
        /// FeesDebtSearch2Result passes cost-based names through this both when adding a column and
        /// when writing a cell. If only one of those two places used it, names with parentheses
        /// would stop matching and their cells would stay empty.
        /// </summary>
        string RlpColName(string ColName)
        {
           
            ColName = ColName.Replace("(", "（");
            ColName = ColName.Replace(")", "）");
            return ColName;
        }

        /// <summary>
        /// Turns a comma-separated request value into the body of an SQL IN list, one literal per
        /// item. For example " 007, 'A'B', x," becomes "7,'A''B','x'": the number is written back
        /// as a parsed long, a quoted item has its outer quotes stripped and inner quotes doubled,
        /// other text is quoted and escaped the same way, and the blank last item is dropped.
        /// </summary>
        private static string SqlInList(string values)
        {
            List<string> items = new List<string>();
            foreach (string part in values.Split(','))
            {
                string item = part.Trim();
                long number;
                // An item already wrapped in single quotes is unwrapped before escaping, so a
                // caller sending 'abc' or abc gets the same literal 'abc'.
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                {
                    items.Add("'" + item.Substring(1, item.Length - 2).Replace("'", "''") + "'");
                }
                else if (long.TryParse(item, out number))
                {
                    // The parsed long is written instead of the raw text, so an unquoted item
                    // carries only digits and an optional sign; "+12" becomes "12" and " 007"
                    // becomes "7".
                    items.Add(number.ToString());
                }
                else if (item.Length > 0)
                {
                    items.Add("'" + item.Replace("'", "''") + "'");
                }
            }
            // With no usable items the result is NULL, so a caller's "col in (NULL)" matches no
            // rows instead of producing "in ()", which SQL Server rejects as a syntax error.
            return items.Count > 0 ? string.Join(",", items) : "NULL";
        }

        /// <summary>
        /// Lets a comparison symbol from the request into SQL only if, after trimming, it is one of
        /// the seven operators listed. A null symbol becomes an empty string and fails the check.
        /// </summary>
        private static string SqlCompareOperator(string symbol)
        {
            string op = (symbol ?? "").Trim();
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
            // Any other symbol throws. No caller in this class catches the exception, so it leaves
            // Operate and no grid is returned for that request.
            throw new ArgumentException("CompSymbol");
        }

        /// <summary>
        /// 欠费查询-明细查询
        /// 2014-11-17 09:28:56
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string FeesDebtSearch1(DataTable Data)
        {
            // The request must carry a StaticType column and an hiIsSQLData value of "1" before
            // any stage runs; otherwise the placeholder grid is returned. Every option is read as
            // text first, and an absent column leaves an empty string, which each filter below
            // treats as no condition.
            DataRow dataRow = Data.Rows[0];
            string retStr = "";
            string Update_Flag = "";
            DataSet ds = new DataSet();
            int pageCount;
            int recordCount;
           string strConstion = string.Empty;
            string connectstring = string.Empty;
            int CommID = 0;
            #region
            // CommIDs is read as one number here. A missing or empty column leaves CommID at 0.
            if (Data.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(dataRow["CommIDs"].ToString()))
            {
                CommID = AppGlobal.StrToInt(dataRow["CommIDs"].ToString());
            }
            // Only a positive CommID looks up a community connection string. It is also stored on
            // Bp.ContionString_Burst_Charge_Main, which the totals query and the other reports
            // start from. With CommID 0, connectstring stays empty, and that empty value is what
            // the stage calls and GetList receive.
            if (CommID > 0)
            {
                connectstring = Libraries.核心.Burst.GetCommBurstConnectonStr(CommID.ToString(), Bp.LoginCorpID);
                Bp.ContionString_Burst_Charge_Main = connectstring;
            }
            #endregion

            string strWhere = "";
            int iCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            string strUserCode = Bp.LoginUserCode;
            string sBeginDate = "";
            // The time suffixes make a date-only value span the whole day: a value D becomes "D
            // 0:00:00" for the start and "D 23:59:59" for the end. A missing column leaves the
            // string empty, with no suffix.
            if (Data.Columns.Contains("EditBeginDate")) sBeginDate = dataRow["EditBeginDate"].ToString() + " 0:00:00";
            string sEndDate = "";
            if (Data.Columns.Contains("EditEndDate")) sEndDate = dataRow["EditEndDate"].ToString() + " 23:59:59";
            string Year = "";
            if (Data.Columns.Contains("nYear")) Year = dataRow["nYear"].ToString();
            string strFeesStopEndDate = "";
            if (Data.Columns.Contains("FeesStopEndDate")) strFeesStopEndDate = dataRow["FeesStopEndDate"].ToString() + " 23:59:59";
            int iFeesDateType = 1;
            // FeesDateType defaults to 1 when the request has no such column.
            if (Data.Columns.Contains("FeesDateType")) iFeesDateType = AppGlobal.StrToInt(dataRow["FeesDateType"].ToString());

            string strTransaction = System.Guid.NewGuid().ToString();
            string strOpUser = Bp.LoginUserCode;
            string strCostIDs = "";
            if (Data.Columns.Contains("CostIDs")) strCostIDs = dataRow["CostIDs"].ToString();
            string strStanIDs = "";
            if (Data.Columns.Contains("StanIDs")) strStanIDs = dataRow["StanIDs"].ToString();
            string strRoomIDs = "";
            if (Data.Columns.Contains("RoomIDs")) strRoomIDs = dataRow["RoomIDs"].ToString();
            string strBuildSNums = "";
            if (Data.Columns.Contains("BuildSNums")) strBuildSNums = dataRow["BuildSNums"].ToString();
            string strParkIDs = "";
            if (Data.Columns.Contains("ParkIDs")) strParkIDs = dataRow["ParkIDs"].ToString();
            string strRegionSNums = "";
            if (Data.Columns.Contains("RegionSNums")) strRegionSNums = dataRow["RegionSNums"].ToString();
            string strCustTypeID = "";
            if (Data.Columns.Contains("CustTypeID")) strCustTypeID = dataRow["CustTypeID"].ToString();
            string strChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID")) strChargeTypeID = dataRow["ChargeTypeID"].ToString();
            string strRoomState = "";
            if (Data.Columns.Contains("RoomState")) strRoomState = dataRow["RoomState"].ToString();
            string strRoomID = "";
            if (Data.Columns.Contains("RoomID")) strRoomID = dataRow["RoomID"].ToString();
            string strCustID = "";
            if (Data.Columns.Contains("CustID")) strCustID = dataRow["CustID"].ToString();
            string strCarparkIDs = "";
            if (Data.Columns.Contains("CarparkIDs")) strCarparkIDs = dataRow["CarparkIDs"].ToString();
            string strIsFreeze = "";
            if (Data.Columns.Contains("IsFreeze")) strIsFreeze = dataRow["IsFreeze"].ToString();
            string strIsProperty = "";
            if (Data.Columns.Contains("IsProperty")) strIsProperty = dataRow["IsProperty"].ToString();
            string strIsPrec = "";
            if (Data.Columns.Contains("IsPrec")) strIsPrec = dataRow["IsPrec"].ToString();
            string ArrearsSubName = "";
            if (Data.Columns.Contains("ArrearsSubName")) ArrearsSubName = dataRow["ArrearsSubName"].ToString();

            DateTime varReDate = AppGlobal.StrToDate(sBeginDate);
            DateTime vareDate = AppGlobal.StrToDate(sEndDate);

            // This SetProcess call runs on every request that reaches this point, whatever stage
            // or placeholder path follows, with the fixed arguments 0 and 99 and the CommID found
            // above.
            BaseRunProcProcess.Current.SetProcess(Bp.LoginUserCode, 0, 99, AppGlobal.StrToInt(Bp.LoginCorpID), CommID);

            #region 统计功能

            string strStaticType = "";
            // StaticType selects the stage. A request without this column falls through to the
            // placeholder grid in the outer else.
            if (Data.Columns.Contains("StaticType"))
            {
                strStaticType= dataRow["StaticType"].ToString();
                // k and DataCount are copied into the instance fields so that the process stage
                // can update k by ref and the new value can be sent back.
                if (Data.Columns.Contains("k"))
                {
                    k = AppGlobal.StrToInt(dataRow["k"].ToString());
                }
                if (Data.Columns.Contains("DataCount"))
                {
                    DataCount = AppGlobal.StrToInt(dataRow["DataCount"].ToString());
                }
                #region 
               

                // hiPropertyRights is read inside the StaticType branch but only the result stage
                // uses it, as an escaped RoomPropertyRights condition.
                string strPropertyRights = string.Empty;
                if (Data.Columns.Contains("hiPropertyRights"))
                {
                    strPropertyRights = dataRow["hiPropertyRights"].ToString();
                }


                #endregion

            // The indexer throws if the request has StaticType but no hiIsSQLData column. Any
            // value other than "1" yields the placeholder grid.
            string hiIsSQLData = dataRow["hiIsSQLData"].ToString();

                if (hiIsSQLData == "1")
            {

            // begin answers "true|1", process lets FeesDebtSearchOne move k, end adds one to k,
            // and result returns a page. This report has no summary stage, so "summary" or any
            // unknown StaticType returns an empty string.
            switch (strStaticType)
            {

                case "begin":
                    FeesDebtSearchOne.FeesDebtsStaticBegin(Data, iCorpID, CommID, strUserCode, strCostIDs, strStanIDs, strRoomIDs, strParkIDs, connectstring);
                    retStr = "true|1";
                    break;

                case "process":
                    // k goes in by ref, so whatever FeesDebtSearchOne.FeesDebtsStaticProcess
                    // leaves in it is the number sent back after "true|".
                    FeesDebtSearchOne.FeesDebtsStaticProcess(Data, CommID, strUserCode, ref k, DataCount, connectstring);
                    retStr = "true|" + k.ToString();
                    break;

                case "end":
                    // k is raised before the call. An end request carrying k = 5 answers "true|6".
                    k++;
                    FeesDebtSearchOne.FeesDebtsStaticEnd(Data, strUserCode, connectstring);
                    retStr = "true|" + k.ToString();
                    break;

                case "result":
                    string LoginSearchFlag = AppGlobal.GetViewSearchFlag(strCostIDs, strRoomIDs, strParkIDs);

                    strWhere = "";
                    // Each fragment begins with " and", so the string is a list of extra
                    // conditions handed to GetList, not a whole WHERE clause. The base conditions
                    // keep this community and this user's rows where either the debt or the late
                    // fee is above zero; the user code goes through AppGlobal.ChkStr before being
                    // placed inside quotes.
                    strWhere = " and CommID = " + CommID.ToString() + " and UserCode = '" + AppGlobal.ChkStr(strUserCode) + "' and (DebtsAmount > 0 or LateFeeAmount > 0) ";


                    // Lists go through SqlInList. A value such as "," is not empty here but has no
                    // items, so it becomes "in (NULL)" and the page comes back with no rows.
                    if (strRegionSNums.ToString() != "") strWhere = strWhere + " and RegionSNum in (" + SqlInList(strRegionSNums) + ") ";
                    if (strBuildSNums != "") strWhere = strWhere + " and BuildSNum in (" + SqlInList(strBuildSNums) + ")";
                    // A type value that AppGlobal.StrToLong turns into 0 adds no condition.
                    // Otherwise the parsed number, not the raw text, is written into the SQL.
                    if (AppGlobal.StrToLong(strCustTypeID) != 0) strWhere = strWhere + " and CustTypeID = " + AppGlobal.StrToLong(strCustTypeID).ToString() + " ";
    
                    if (AppGlobal.StrToLong(strChargeTypeID) != 0) strWhere = strWhere + " and ChargeTypeID = " + AppGlobal.StrToLong(strChargeTypeID).ToString() + " ";
                    if (!string.IsNullOrEmpty(strPropertyRights))
                    {
                        strWhere = strWhere + " and RoomPropertyRights = '" + AppGlobal.ChkStr(strPropertyRights) + "'";
                    }
                        // RoomState carries both a code and a target column. A value of 1000 or
                        // more matches the RoomState column against the value mod 1000, and any
                        // other nonzero value matches NowRoomState. For example, 1003 adds
                        // "RoomState = 3", 2005 adds "RoomState = 5", and 3 adds "NowRoomState =
                        // 3".
                        int iRoomState = AppGlobal.StrToInt(strRoomState);
                        if (iRoomState != 0)
                        {
                            if (iRoomState >= 1000)
                            {
                                iRoomState = iRoomState % 1000;
                                strWhere = strWhere + " and RoomState = " + AppGlobal.ChkStr(iRoomState.ToString()) + " ";
                            }
                            else
                            {
                                strWhere = strWhere + " and NowRoomState = " + AppGlobal.ChkStr(iRoomState.ToString()) + " ";
                            }

                        }
                        // RoomID and CustID are single values, written back as parsed longs.
                        if (strRoomID != "")
                        {
                            strWhere = strWhere + " And RoomID = " + AppGlobal.StrToLong(strRoomID).ToString() + " ";
                        }

                        if (strCustID != "")
                        {
                            strWhere = strWhere + " And CustID = " + AppGlobal.StrToLong(strCustID).ToString() + " ";
                        }

                        // SearchRange 1 keeps rows where both BankIDs and BankAccount are filled,
                        // and 2 keeps rows where either is null or empty. Any other number adds
                        // nothing.
                        if (Data.Columns.Contains("SearchRange"))
                        {
                            int iSearchRange = AppGlobal.StrToInt(dataRow["SearchRange"].ToString());
                            if (iSearchRange == 1)
                            {
                                strWhere = strWhere + " And BankIDs <> '' and BankAccount <> '' ";
                            }
                            if (iSearchRange == 2)
                            {
                                strWhere = strWhere + " And (isnull(BankIDs,'') = '' or isnull(BankAccount,'') = '') ";
                            }
                        }
                        string strBankName = "";
                        if (Data.Columns.Contains("BankName"))
                        {
                            strBankName = dataRow["BankName"].ToString();
                            if (strBankName != "")
                            {
                                strWhere = strWhere + " And BankName = '" + AppGlobal.ChkStr(strBankName) + "' ";
                            }
                        }
                        if (strStanIDs != "")
                        {
                            strWhere = strWhere + " And StanID in (" + SqlInList(strStanIDs) + ") ";
                        }
                        if (strCarparkIDs != "")
                        {
                            strWhere = strWhere + " And CarparkID in (" + SqlInList(strCarparkIDs) + ") ";
                        }

                        // The request's CostIDs are compared with CorpCostID, and the subquery
                        // turns them into this community's CostID values from
                        // PMS_Base.dbo.Tb_TELTEVIA_CostItem. Only those costs are kept.
                        if (strCostIDs != "")
                        {
                            strWhere = strWhere + " and CostID in (SELECT CostID FROM PMS_Base.dbo.Tb_TELTEVIA_CostItem WHERE " +
                                " CommID=" + CommID + " AND " +
                                " CorpCostID IN (" + SqlInList(strCostIDs) + ") )";
                        }

                           if (strRoomIDs != "") strWhere = strWhere + " and RoomID in (" + SqlInList(strRoomIDs) + ")";
                        // ParkIDs do not filter on parking IDs directly. They keep only rows
                        // marked with this operator's user code in OptUserCode_nn and with the
                        // code FeesDebtSearchOne.StatCodeOf returns for that user in OptCode_nn.
                        if (strParkIDs != "") strWhere = strWhere + " and OptUserCode_nn = '" + strOpUser + "' and OptCode_nn = '" + FeesDebtSearchOne.StatCodeOf(strOpUser) + "' ";

                        //逾期查询
                        if (Data.Columns.Contains("Comp_Month") && Data.Columns.Contains("CompSymbol1"))
                        {
                            // The overdue test needs both the value column and its symbol column,
                            // and a non-empty value. SQL Server's datediff(month, ...) counts
                            // month boundaries crossed, so a due date on the last day of a month
                            // counts as 1 month old on the next day. Comp_Month 3 with ">=" keeps
                            // rows whose AccountsDueDate lies at least three boundaries back.
                            if (dataRow["Comp_Month"].ToString() != "")
                            {
                                int iMonth = AppGlobal.StrToInt(dataRow["Comp_Month"].ToString());
                                strWhere = strWhere + " and datediff(month,AccountsDueDate,getdate())  " + SqlCompareOperator(dataRow["CompSymbol1"].ToString()) + " " + iMonth.ToString() + " ";
                            }
                        }

                        // Same pattern on DebtsAmount: Comp_Amount 500 with ">" adds "DebtsAmount
                        // > 500". The symbol is checked by SqlCompareOperator and the amount is
                        // written back from a parsed decimal.
                        if (Data.Columns.Contains("Comp_Amount") && Data.Columns.Contains("CompSymbol2"))
                        {
                            if (dataRow["Comp_Amount"].ToString() != "")
                            {
                                Decimal decAmount = AppGlobal.StrToDec(dataRow["Comp_Amount"].ToString());
                                strWhere = strWhere + " and DebtsAmount " + SqlCompareOperator(dataRow["CompSymbol2"].ToString()) + " " + decAmount.ToString() + " ";
                            }
                        }

                        // The flag filters treat a NULL column as 0 through isnull. A value of "0"
                        // therefore also matches rows where the flag column is null.
                        if (strIsProperty != "")
                        {
                            int iIsProperty = AppGlobal.StrToInt(strIsProperty);
                            strWhere = strWhere + " And isnull(IsProperty,0) = " + iIsProperty.ToString() + " ";
                        }

                        if (strIsPrec != "")
                        {
                            int iIsPrec = AppGlobal.StrToInt(strIsPrec);
                            strWhere = strWhere + " And isnull(IsPrec,0) = " + iIsPrec.ToString() + " ";
                        }

                        if (strIsFreeze != "")
                        {
                            int iIsFreeze = AppGlobal.StrToInt(strIsFreeze);
                            strWhere = strWhere + " And isnull(IsFreeze,0) = " + iIsFreeze.ToString() + " ";
                        }
                      // The finished condition is kept on Bp.LoginExcelSQL. The placeholder paths
                      // set that property to an empty string instead.
                      Bp.LoginExcelSQL = strWhere;
                        #region//赋值给provider中的Globalsql
                        // The view name embeds the login user code, as the UserCode condition
                        // does. GetList returns one page sorted by building, room, cost and fee.
                        // The page and rows columns must be present and convertible to integers,
                        // or Convert.ToInt32 throws.
                        Update_Flag = "view_TELTEVIA_FeesDebtsCutMultiSearch_" + Bp.LoginUserCode + "_FilterABC";
                        ds = BaseGetData.GetList(connectstring, out pageCount, out recordCount, strWhere, Convert.ToInt32(dataRow["page"]), Convert.ToInt32(dataRow["rows"].ToString()), "BuildSNum,RoomSign,CostSNum,FeesID", 0, Update_Flag, "StatID");
                        // The DataSet goes straight to ToEasyUiGrid. This report does no
                        // reshaping, unlike the per-room and yearly reports.
                        retStr = JSONHelper.ToEasyUiGrid(ds);
                    #endregion
                    break;
            }
             return retStr;
            }
            else
            {
                // The placeholder DataSet comes from GetEasyUiDs, built from a one-item list
                // holding a new model instance, with a TotalSize table holding 0 appended.
                strWhere = "AND 1<0 ";
                Bp.LoginExcelSQL = "";
                M_view_TELTEVIA_FeesDebtsCutMultiSearch_FilterABC m = new M_view_TELTEVIA_FeesDebtsCutMultiSearch_FilterABC();
                GetEasyUiDs<M_view_TELTEVIA_FeesDebtsCutMultiSearch_FilterABC>(m, ref ds);
                return JSONHelper.ToEasyUiGrid(ds);
            }
                
            }
            else
            {
                // Same placeholder, for a request with no StaticType column.
                strWhere = "AND 1<0 ";
                Bp.LoginExcelSQL = "";
                M_view_TELTEVIA_FeesDebtsCutMultiSearch_FilterABC m = new M_view_TELTEVIA_FeesDebtsCutMultiSearch_FilterABC();
                GetEasyUiDs<M_view_TELTEVIA_FeesDebtsCutMultiSearch_FilterABC>(m, ref ds);
                return JSONHelper.ToEasyUiGrid(ds); 
            }
            #endregion


        }

        /// <summary>
        /// 欠费查询-明细查询合计
        /// 2014-11-19 15:57:41
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string DebtsCutGetSum(DataTable Data)
        {
            // Computes the totals row for the detail grid: eight sums over the same per-user view
            // that FeesDebtSearch1 pages through, with nearly the same filters. There are no
            // stages here. hiIsSQLData is read at once, so that column must exist.
            DataRow dataRow = Data.Rows[0];
            int pageCount;
            int recordCount;
            // Starts from the connection string left on Bp. CommIDs are read, and the string is
            // looked up and stored again, only when Bp.LoginCommID gives 0.
            string connectstring = Bp.ContionString_Burst_Charge_Main;
            string sqlText = "";
            // " 1 > 0" is always true. It lets every later fragment starting with " and" be
            // appended, so the result is a complete condition that can follow "where".
            string strWhere = " 1 > 0";
            string hiIsSQLData = dataRow["hiIsSQLData"].ToString();
            int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            int iCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            string strUserCode = Bp.LoginUserCode;
            if (CommID == 0)
            {
                if (Data.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(dataRow["CommIDs"].ToString()))
                {
                    CommID = AppGlobal.StrToInt(dataRow["CommIDs"].ToString());
                }
                if (CommID > 0)
                {
                    connectstring = Libraries.核心.Burst.GetCommBurstConnectonStr(CommID.ToString(), Bp.LoginCorpID);
                    Bp.ContionString_Burst_Charge_Main = connectstring;
                }
            }

            string sBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate")) sBeginDate = dataRow["EditBeginDate"].ToString() + " 0:00:00";
            string sEndDate = "";
            if (Data.Columns.Contains("EditEndDate")) sEndDate = dataRow["EditEndDate"].ToString() + " 23:59:59";
            string Year = "";
            if (Data.Columns.Contains("nYear")) Year = dataRow["nYear"].ToString();
            string strFeesStopEndDate = "";
            if (Data.Columns.Contains("FeesStopEndDate")) strFeesStopEndDate = dataRow["FeesStopEndDate"].ToString() + " 23:59:59";
            int iFeesDateType = 1;
            if (Data.Columns.Contains("FeesDateType")) iFeesDateType = AppGlobal.StrToInt(dataRow["FeesDateType"].ToString());

            string strTransaction = System.Guid.NewGuid().ToString();
            string strOpUser = Bp.LoginUserCode;
            string strCostIDs = "";
            if (Data.Columns.Contains("CostIDs")) strCostIDs = dataRow["CostIDs"].ToString();
            string strStanIDs = "";
            if (Data.Columns.Contains("StanIDs")) strStanIDs = dataRow["StanIDs"].ToString();
            string strRoomIDs = "";
            if (Data.Columns.Contains("RoomIDs")) strRoomIDs = dataRow["RoomIDs"].ToString();
            string strParkIDs = "";
            if (Data.Columns.Contains("ParkIDs")) strParkIDs = dataRow["ParkIDs"].ToString();
            string strRegionSNums = "";
            if (Data.Columns.Contains("RegionSNums")) strRegionSNums = dataRow["RegionSNums"].ToString();
            string strCustTypeID = "";
            if (Data.Columns.Contains("CustTypeID")) strCustTypeID = dataRow["CustTypeID"].ToString();
            string strChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID")) strChargeTypeID = dataRow["ChargeTypeID"].ToString();
            string strRoomState = "";
            if (Data.Columns.Contains("RoomState")) strRoomState = dataRow["RoomState"].ToString();
            string strRoomID = "";
            if (Data.Columns.Contains("RoomID")) strRoomID = dataRow["RoomID"].ToString();
            string strCustID = "";
            if (Data.Columns.Contains("CustID")) strCustID = dataRow["CustID"].ToString();
            string strCarparkIDs = "";
            if (Data.Columns.Contains("CarparkIDs")) strCarparkIDs = dataRow["CarparkIDs"].ToString();
            string strIsFreeze = "";
            if (Data.Columns.Contains("IsFreeze")) strIsFreeze = dataRow["IsFreeze"].ToString();
            string strIsProperty = "";
            if (Data.Columns.Contains("IsProperty")) strIsProperty = dataRow["IsProperty"].ToString();
            string strIsPrec = "";
            if (Data.Columns.Contains("IsPrec")) strIsPrec = dataRow["IsPrec"].ToString();
            string ArrearsSubName = "";
            if (Data.Columns.Contains("ArrearsSubName")) ArrearsSubName = dataRow["ArrearsSubName"].ToString();

            DateTime varReDate = AppGlobal.StrToDate(sBeginDate);
            DateTime vareDate = AppGlobal.StrToDate(sEndDate);

            BaseRunProcProcess.Current.SetProcess(Bp.LoginUserCode, 0, 99, AppGlobal.StrToInt(Bp.LoginCorpID), CommID);


            string LoginSearchFlag = AppGlobal.GetViewSearchFlag(strCostIDs, strRoomIDs, strParkIDs);

            // Same community, user and positive debt or late fee conditions as the detail grid.
            strWhere= strWhere + " and CommID = " + CommID.ToString() + " and UserCode = '" + AppGlobal.ChkStr(strUserCode) + "'"
                + "and (DebtsAmount > 0 or LateFeeAmount > 0)"; ;
            // Unlike the detail grid, this query has no BuildSNums filter and no property-rights
            // filter.
            if (strRegionSNums.ToString() != "") strWhere = strWhere + " and RegionSNum in (" + SqlInList(strRegionSNums) + ") ";
            if (AppGlobal.StrToLong(strCustTypeID) != 0) strWhere = strWhere + " and CustTypeID = " + AppGlobal.StrToLong(strCustTypeID).ToString() + " ";

            if (AppGlobal.StrToLong(strChargeTypeID) != 0) strWhere = strWhere + " and ChargeTypeID = " + AppGlobal.StrToLong(strChargeTypeID).ToString() + " ";
            int iRoomState = AppGlobal.StrToInt(strRoomState);
            if (iRoomState != 0)
            {
                if (iRoomState >= 1000)
                {
                    iRoomState = iRoomState % 1000;
                    strWhere = strWhere + " and RoomState = " + AppGlobal.ChkStr(iRoomState.ToString()) + " ";
                }
                else
                {
                    strWhere = strWhere + " and NowRoomState = " + AppGlobal.ChkStr(iRoomState.ToString()) + " ";
                }

            }
            if (strRoomID != "")
            {
                strWhere = strWhere + " And RoomID = " + AppGlobal.StrToLong(strRoomID).ToString() + " ";
            }

            if (strCustID != "")
            {
                strWhere = strWhere + " And CustID = " + AppGlobal.StrToLong(strCustID).ToString() + " ";
            }

            if (Data.Columns.Contains("SearchRange"))
            {
                int iSearchRange = AppGlobal.StrToInt(dataRow["SearchRange"].ToString());
                if (iSearchRange == 1)
                {
                    strWhere = strWhere + " And BankIDs <> '' and BankAccount <> '' ";
                }
                if (iSearchRange == 2)
                {
                    strWhere = strWhere + " And (isnull(BankIDs,'') = '' or isnull(BankAccount,'') = '') ";
                }
            }
            string strBankName = "";
            if (Data.Columns.Contains("BankName"))
            {
                strBankName = dataRow["BankName"].ToString();
                if (strBankName != "")
                {
                    strWhere = strWhere + " And BankName = '" + AppGlobal.ChkStr(strBankName) + "' ";
                }
            }
            if (strStanIDs != "")
            {
                strWhere = strWhere + " And StanID in (" + SqlInList(strStanIDs) + ") ";
            }
            if (strCarparkIDs != "")
            {
                strWhere = strWhere + " And CarparkID in (" + SqlInList(strCarparkIDs) + ") ";
            }

            if (strCostIDs != "")
            {
                strWhere = strWhere + " and CostID in (SELECT CostID FROM PMS_Base.dbo.Tb_TELTEVIA_CostItem WHERE " +
                    " CommID=" + CommID + " AND " +
                    " CorpCostID IN (" + SqlInList(strCostIDs) + ") )";
            }
            // Here RoomIDs and ParkIDs each add only a UserCode condition for the operator. When
            // both are present the condition appears twice, which selects the same rows as once.
            if (strRoomIDs != "") strWhere = strWhere + " and UserCode='" + strOpUser + "'";
            if (strParkIDs != "") strWhere = strWhere + " and UserCode='" + strOpUser + "'";

            //逾期查询
            if (Data.Columns.Contains("Comp_Month") && Data.Columns.Contains("CompSymbol1"))
            {
                if (dataRow["Comp_Month"].ToString() != "")
                {
                    int iMonth = AppGlobal.StrToInt(dataRow["Comp_Month"].ToString());
                    strWhere = strWhere + " and datediff(month,AccountsDueDate,getdate())  " + SqlCompareOperator(dataRow["CompSymbol1"].ToString()) + " " + iMonth.ToString() + " ";
                }
            }

            if (Data.Columns.Contains("Comp_Amount") && Data.Columns.Contains("CompSymbol2"))
            {
                if (dataRow["Comp_Amount"].ToString() != "")
                {
                    Decimal decAmount = AppGlobal.StrToDec(dataRow["Comp_Amount"].ToString());
                    strWhere = strWhere + " and DebtsAmount " + SqlCompareOperator(dataRow["CompSymbol2"].ToString()) + " " + decAmount.ToString() + " ";
                }
            }

            if (strIsProperty != "")
            {
                int iIsProperty = AppGlobal.StrToInt(strIsProperty);
                strWhere = strWhere + " And isnull(IsProperty,0) = " + iIsProperty.ToString() + " ";
            }

            if (strIsPrec != "")
            {
                int iIsPrec = AppGlobal.StrToInt(strIsPrec);
                strWhere = strWhere + " And isnull(IsPrec,0) = " + iIsPrec.ToString() + " ";
            }

            if (strIsFreeze != "")
            {
                int iIsFreeze = AppGlobal.StrToInt(strIsFreeze);
                strWhere = strWhere + " And isnull(IsFreeze,0) = " + iIsFreeze.ToString() + " ";
            }
            Bp.LoginExcelSQL = strWhere;

            // The convention differs from the stage methods: here only "-1" hides data. It
            // replaces the filter with " 1<0 ", which no row meets, and a SUM over no rows is NULL
            // in SQL Server, so every total comes back NULL. Any other value, including an empty
            // one, keeps the built filter.
            if (hiIsSQLData == "-1")
            {
                strWhere = " 1<0 ";
            }
            // This assignment comes after the -1 check, so the stored condition is the one that
            // actually runs.
            Bp.LoginExcelSQL = strWhere;
            // isnull inside each SUM makes a set of matching rows whose values are all null total
            // 0 instead of NULL. It does not help when no row matches at all.
            sqlText = "select sum(isnull(DueAmount,0)) as DueAmount," +
                "sum(isnull(DebtsAmount, 0)) as DebtsAmount," +
                "sum(isnull(WaivAmount, 0)) as WaivAmount," +
                "sum(isnull(PrecAmount, 0)) as PrecAmount," +
                "sum(isnull(PaidAmount, 0)) as PaidAmount," +
                "sum(isnull(RefundAmount, 0)) as RefundAmount," +
                "sum(isnull(PrecBalance, 0)) as PrecBalance," +
                "sum(isnull(LateFeeAmount, 0)) as LateFeeAmount" +
                " from view_TELTEVIA_FeesDebtsCutMultiSearch_" + Bp.LoginUserCode + "_FilterABC where " + strWhere;

            // Asks for page 1 of size 10 sorted by DueAmount. An aggregate with no GROUP BY yields
            // exactly one row either way.
            DataSet dataSet = BaseGetData.GetDefinitionList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, 1, 10, "DueAmount", 0, sqlText, "DueAmount");

            return JSONHelper.ToEasyUiGrid(dataSet);
        }

        /// <summary>
        /// 欠费查询-楼栋/房屋统计
        /// 2014-11-21 15:06:04
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string FeesDebtSearch2(DataTable Data)
        {
            // Produces a per-room grid over view_TELTEVIA_FeesDebtsCutSearchSec_<user>_Filter.
            // Unlike the detail grid, it takes the community and connection string only from Bp
            // and adds a summary stage. It also rebuilds each page through FeesDebtSearch2Result
            // into a table with two columns per cost item.
            DataRow dataRow = Data.Rows[0];
            string retStr = "";
            string Update_Flag = "";
            DataSet ds = new DataSet();
            int pageCount;
            int recordCount;
            #region
            string strConstion = string.Empty;
            string connectstring = Bp.ContionString_Burst_Charge_Main;
            #endregion

            string strWhere = "";
            DataTable EasyGridTable = new DataTable();
            int CommID = AppGlobal.StrToInt(Bp.LoginCommID);

            int iCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            string strUserCode = Bp.LoginUserCode;

            string sBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate")) sBeginDate = dataRow["EditBeginDate"].ToString() + " 0:00:00";
            string sEndDate = "";
            if (Data.Columns.Contains("EditEndDate")) sEndDate = dataRow["EditEndDate"].ToString() + " 23:59:59";
            string Year = "";
            if (Data.Columns.Contains("nYear")) Year = dataRow["nYear"].ToString();
            string strFeesStopEndDate = "";
            if (Data.Columns.Contains("FeesStopEndDate")) strFeesStopEndDate = dataRow["FeesStopEndDate"].ToString() + " 23:59:59";
            int iFeesDateType = 1;
            if (Data.Columns.Contains("FeesDateType")) iFeesDateType = AppGlobal.StrToInt(dataRow["FeesDateType"].ToString());

            string strTransaction = System.Guid.NewGuid().ToString();
            string strOpUser = Bp.LoginUserCode;
            string strCostIDs = "";
            if (Data.Columns.Contains("CostIDs")) strCostIDs = dataRow["CostIDs"].ToString();
            string strStanIDs = "";
            if (Data.Columns.Contains("StanIDs")) strStanIDs = dataRow["StanIDs"].ToString();
            string strRoomIDs = "";
            if (Data.Columns.Contains("RoomIDs")) strRoomIDs = dataRow["RoomIDs"].ToString();
            string strParkIDs = "";
            if (Data.Columns.Contains("ParkIDs")) strParkIDs = dataRow["ParkIDs"].ToString();
            string strRegionSNums = "";
            if (Data.Columns.Contains("RegionSNums")) strRegionSNums = dataRow["RegionSNums"].ToString();
            string strCustTypeID = "";
            if (Data.Columns.Contains("CustTypeID")) strCustTypeID = dataRow["CustTypeID"].ToString();
            string strChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID")) strChargeTypeID = dataRow["ChargeTypeID"].ToString();
            string strRoomState = "";
            if (Data.Columns.Contains("RoomState")) strRoomState = dataRow["RoomState"].ToString();
            string strRoomID = "";
            if (Data.Columns.Contains("RoomID")) strRoomID = dataRow["RoomID"].ToString();
            string strCustID = "";
            if (Data.Columns.Contains("CustID")) strCustID = dataRow["CustID"].ToString();
            string strCarparkIDs = "";
            if (Data.Columns.Contains("CarparkIDs")) strCarparkIDs = dataRow["CarparkIDs"].ToString();
            string strIsFreeze = "";
            if (Data.Columns.Contains("IsFreeze")) strIsFreeze = dataRow["IsFreeze"].ToString();
            string strIsProperty = "";
            if (Data.Columns.Contains("IsProperty")) strIsProperty = dataRow["IsProperty"].ToString();
            string strIsPrec = "";
            if (Data.Columns.Contains("IsPrec")) strIsPrec = dataRow["IsPrec"].ToString();
            string ArrearsSubName = "";
            if (Data.Columns.Contains("ArrearsSubName")) ArrearsSubName = dataRow["ArrearsSubName"].ToString();

            DateTime varReDate = AppGlobal.StrToDate(sBeginDate);
            DateTime vareDate = AppGlobal.StrToDate(sEndDate);

            BaseRunProcProcess.Current.SetProcess(Bp.LoginUserCode, 0, 99, AppGlobal.StrToInt(Bp.LoginCorpID), CommID);

            #region 统计功能

            if (Data.Columns.Contains("StaticType"))
            {
                string strStaticType = dataRow["StaticType"].ToString();
                if (Data.Columns.Contains("k"))
                {
                    k = AppGlobal.StrToInt(dataRow["k"].ToString());
                }
                if (Data.Columns.Contains("DataCount"))
                {
                    DataCount = AppGlobal.StrToInt(dataRow["DataCount"].ToString());
                }
                // As in the detail grid, hiIsSQLData must exist once StaticType does, and only "1"
                // runs a stage.
                string hiIsSQLData = dataRow["hiIsSQLData"].ToString();

                if (hiIsSQLData == "1")
                {

                switch (strStaticType)
                {
                    case "begin":
                        FeesDebtSearchOne.FeesDebtsStaticBegin(Data, iCorpID, CommID, strUserCode, strCostIDs, strStanIDs, strRoomIDs, strParkIDs, connectstring);
                        retStr = "true|1";
                        break;

                    case "process":
                        FeesDebtSearchOne.FeesDebtsStaticProcess(Data, CommID, strUserCode, ref k, DataCount, connectstring);
                        retStr = "true|" + k.ToString();
                        break;
                    case "end":
                        k++;
                        FeesDebtSearchOne.FeesDebtsStaticEnd(Data, strUserCode, connectstring);
                        retStr = "true|" + k.ToString();
                        break;
                    // summary raises k by one first. It then hands the cost IDs and the IsProperty
                    // and IsPrec values to FeesDebtSearchTwo.FeesDebtsStaticToCustomer; the result
                    // stage below adds no condition for those flags.
                    case "summary":
                        k++;
                        FeesDebtSearchTwo.FeesDebtsStaticToCustomer(Data, CommID, strUserCode, strCostIDs, strIsProperty, strIsPrec, connectstring);
                        retStr = "true|" + k.ToString();
                        break;
                    case "result":
                        // The result filter tests TotalAmount > 0 instead of the debt and late fee
                        // columns used by the detail grid.
                        strWhere = " and CommID = " + CommID.ToString() + " and UserCode = '" + strUserCode + "' ";
                        strWhere += " and (TotalAmount > 0) ";


                        if (strRegionSNums.ToString() != "") strWhere = strWhere + " and RegionSNum in (" + SqlInList(strRegionSNums) + ") ";
                        if (AppGlobal.StrToLong(strCustTypeID) != 0) strWhere = strWhere + " and CustTypeID = " + AppGlobal.StrToLong(strCustTypeID).ToString() + " ";
                        if (AppGlobal.StrToLong(strChargeTypeID) != 0) strWhere = strWhere + " and ChargeTypeID = " + AppGlobal.StrToLong(strChargeTypeID).ToString() + " ";
                        int iRoomState = AppGlobal.StrToInt(strRoomState);
                        if (iRoomState != 0)
                        {
                            if (iRoomState >= 1000)
                            {
                                iRoomState = iRoomState % 1000;
                                strWhere = strWhere + " and RoomState = " + iRoomState.ToString() + " ";
                            }
                            else
                            {
                                strWhere = strWhere + " and NowRoomState = " + iRoomState.ToString() + " ";
                            }

                        }
                        // RoomIDs filter directly here as an IN list, unlike the totals query,
                        // where they only add a UserCode condition.
                        if (strRoomIDs != "")
                        {
                            strWhere = strWhere + " And RoomID in (" + SqlInList(strRoomIDs) + ") ";
                        }

                        if (strRoomID != "")
                        {
                            strWhere = strWhere + " And RoomID = " + AppGlobal.StrToLong(strRoomID).ToString() + " ";
                        }

                        if (strCustID != "")
                        {
                            strWhere = strWhere + " And CustID = " + AppGlobal.StrToLong(strCustID).ToString() + " ";
                        }

                        if (Data.Columns.Contains("SearchRange"))
                        {
                            int iSearchRange = AppGlobal.StrToInt(dataRow["SearchRange"].ToString());
                            if (iSearchRange == 1)
                            {
                                strWhere = strWhere + " And BankIDs <> '' and BankAccount <> '' ";
                            }
                            if (iSearchRange == 2)
                            {
                                strWhere = strWhere + " And (isnull(BankIDs,'') = '' or isnull(BankAccount,'') = '') ";
                            }
                        }
                        string strBankName = "";
                        if (Data.Columns.Contains("BankName"))
                        {
                            strBankName = dataRow["BankName"].ToString();
                            if (strBankName != "")
                            {
                                strWhere = strWhere + " And BankName = '" + AppGlobal.ChkStr(strBankName) + "' ";
                            }
                        }


                        //逾期查询
                        if (Data.Columns.Contains("Comp_Month") && Data.Columns.Contains("CompSymbol1"))
                        {
                            if (dataRow["Comp_Month"].ToString() != "")
                            {
                                int iMonth = AppGlobal.StrToInt(dataRow["Comp_Month"].ToString());
                                // In this report, overdue months are measured from FeeDueDate1,
                                // and the amount test below is on TotalAmount.
                                strWhere = strWhere + " and datediff(month,FeeDueDate1,getdate())  " + SqlCompareOperator(dataRow["CompSymbol1"].ToString()) + " " + iMonth.ToString() + " ";
                            }
                        }

                        if (Data.Columns.Contains("Comp_Amount") && Data.Columns.Contains("CompSymbol2"))
                        {
                            if (dataRow["Comp_Amount"].ToString() != "")
                            {
                                Decimal decAmount = AppGlobal.StrToDec(dataRow["Comp_Amount"].ToString());
                                strWhere = strWhere + " and TotalAmount " + SqlCompareOperator(dataRow["CompSymbol2"].ToString()) + " " + decAmount.ToString() + " ";
                            }
                        }

                        Bp.LoginExcelSQL = strWhere;

                        #region//赋值给provider中的Globalsql
                        Update_Flag = "view_TELTEVIA_FeesDebtsCutSearchSec_" + Bp.LoginUserCode + "_Filter";
                        // Pages are sorted by StatID. The returned DataSet must hold a second
                        // table whose first row has TotalSize, because the JSON call below reads
                        // it from there.
                        ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strWhere, Convert.ToInt32(dataRow["page"]), Convert.ToInt32(dataRow["rows"].ToString()), "StatID", 0, Update_Flag, "StatID");


                        // The page is not sent as is: FeesDebtSearch2Result rebuilds it into
                        // EasyGridTable. The total count still comes from ds.Tables[1], so rows
                        // dropped while rebuilding do not change the reported total.
                        FeesDebtSearch2Result(strCostIDs, ref EasyGridTable, ds);

                        retStr = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), EasyGridTable);
                        #endregion
                        break;
                }

                return retStr;
                }
                else
                {
                    // Even the placeholder goes through FeesDebtSearch2Result, so the cost-item
                    // columns for this user still appear. TotalSize comes from the table
                    // GetEasyUiDs appends.
                    strWhere = "AND 1<0 ";
                    Bp.LoginExcelSQL = "";
                    M_view_TELTEVIA_FeesDebtsCutSearchSec_Filter m = new M_view_TELTEVIA_FeesDebtsCutSearchSec_Filter();
                    GetEasyUiDs<M_view_TELTEVIA_FeesDebtsCutSearchSec_Filter>(m, ref ds);
                    FeesDebtSearch2Result(strCostIDs, ref EasyGridTable, ds);

                    retStr = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), EasyGridTable);
                    return retStr;
                }
            }
            else
            {
                // Same placeholder, for a request with no StaticType column.
                strWhere = "AND 1<0 ";
                Bp.LoginExcelSQL = "";
                M_view_TELTEVIA_FeesDebtsCutSearchSec_Filter m = new M_view_TELTEVIA_FeesDebtsCutSearchSec_Filter();
                GetEasyUiDs<M_view_TELTEVIA_FeesDebtsCutSearchSec_Filter>(m, ref ds);
                FeesDebtSearch2Result(strCostIDs, ref EasyGridTable, ds);

                retStr = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), EasyGridTable);
                return retStr;
            }
            #endregion
        }

        #region 组合返回表datatable
        /// <summary>
        /// Builds the per-room grid: six fixed text columns, two columns per cost item, then three
        /// total columns, and one row per source row. Cost items come from VelneRo's cost-item
        /// query for this community and user; when CostIDs are given, they are matched against
        /// CostID itself, with no CorpCostID mapping.
        /// </summary>
        private void FeesDebtSearch2Result(string strCostIDs, ref DataTable EasyGridTable, DataSet Ds)
        {
            // The community and user code come from Bp here, not from the caller's request.
            string strWhere = "  and CommID = " + Bp.LoginCommID + " and UserCode = '" + Bp.LoginUserCode + "' ";
            if (strCostIDs != "")
            {
                strWhere = strWhere + " and CostID in (" + SqlInList(strCostIDs) + ") ";
            }
            DataTable CostDt = null;

          CostDt=  new VelneRo(Bp.ContionString_Burst_Charge_Main) .TELTEVIA_New_FeesDebtsCutSearchSec_CostItem_Filter(Bp.LoginUserCode, strWhere);
            

            EasyGridTable = new DataTable();
            EasyGridTable.Columns.Add("客户名称", typeof(string));
            EasyGridTable.Columns.Add("组团区域", typeof(string));
            EasyGridTable.Columns.Add("房屋编号", typeof(string));
            EasyGridTable.Columns.Add("建筑面积", typeof(string));
            EasyGridTable.Columns.Add("房屋状态", typeof(string));
            EasyGridTable.Columns.Add("联系电话", typeof(string));

            #region 动态列

            // Cost items that share a CostName get "-" plus their CostSNum appended, so each pair
            // of columns is distinct. Two items named Water with CostSNum 1 and 2 give Water-1欠费,
            // Water-1欠费期间, Water-2欠费 and Water-2欠费期间. A name used only once stays unchanged.
            foreach (DataRow dr in CostDt.Rows)
            {
                string ColName = dr["CostName"].ToString();
                IEnumerable<DataRow> CostName = CostDt.Select(" CostName = '" + AppGlobal.ChkStr(ColName) + "'");
                if (CostName.Count() > 1)
                {
                    ColName = ColName + '-' + dr["CostSNum"].ToString();
                }
                // An item with an empty name gets no columns. The fill loop below checks Contains
                // before each write, so such items are simply skipped there.
                if (ColName != "")
                {
                    EasyGridTable.Columns.Add(RlpColName(ColName) + "欠费", typeof(string));
                    EasyGridTable.Columns.Add(RlpColName(ColName) + "欠费期间", typeof(string));
                }
            }

            // The total columns are added after every cost-item pair, so they always sit at the
            // right end of the grid.
            EasyGridTable.Columns.Add("合计欠费", typeof(string));
            EasyGridTable.Columns.Add("合计欠费期间", typeof(string));
            EasyGridTable.Columns.Add("预交余额", typeof(string));

            #endregion

            #region 初始化
            // Each source row is copied inside its own try block. A missing column or a failed
            // write is logged through Logger, and only that row is left out.
            foreach (DataRow dr in Ds.Tables[0].Rows)
            {
                try
                {
                    DataRow NewRow = EasyGridTable.NewRow();
                    NewRow["客户名称"] = dr["CustName"].ToString();
                    NewRow["房屋编号"] = dr["RoomSign"].ToString();
                    NewRow["组团区域"] = dr["RegionName"].ToString();
                    NewRow["建筑面积"] = dr["BuildArea"].ToString();
                    NewRow["房屋状态"] = dr["StateName"].ToString();
                    NewRow["联系电话"] = dr["MobilePhone"].ToString();
                    #region 动态列赋值

                    // The name disambiguation is repeated here exactly as when the columns were
                    // made, so the names looked up match the column names.
                    foreach (DataRow CostName in CostDt.Rows)
                    {
                        string ColName = CostName["CostName"].ToString();
                        IEnumerable<DataRow> cnCostName = CostDt.Select(" CostName = '" + AppGlobal.ChkStr(ColName) + "'");
                        if (cnCostName.Count() > 1)
                        {
                            ColName = ColName + '-' + CostName["CostSNum"].ToString();
                        }
                        // ColSNum picks the source columns. An item with ColSNum 3 takes its
                        // amount from b3 and its period from e3 in the page row.
                        int ColSNum = AppGlobal.StrToInt(CostName["ColSNum"].ToString());
                        if (NewRow.Table.Columns.Contains(RlpColName(ColName) + "欠费"))
                        {
                            NewRow[RlpColName(ColName) + "欠费"] = dr["b" + ColSNum.ToString()].ToString();
                        }
                        if (NewRow.Table.Columns.Contains(RlpColName(ColName) + "欠费期间"))
                        {
                            NewRow[RlpColName(ColName) + "欠费期间"] = dr["e" + ColSNum.ToString()].ToString();
                        }
                    }

                    #endregion
                    NewRow["合计欠费"] = dr["TotalAmount"].ToString();
                    NewRow["合计欠费期间"] = dr["TotalPeriod"].ToString();
                    NewRow["预交余额"] = dr["PrecAmount"].ToString();
                    EasyGridTable.Rows.Add(NewRow);
                }
                catch (Exception ex)
                {
                    Logger.Current.WriteLog(ex.ToString());
                }

            }

            #endregion

        }
        #endregion

        /// <summary>
        /// 欠费查询-综合统计
        /// 2014-11-19 15:57:41
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string FeesDebtSearch3(DataTable Data)
        {
            return "";
        }

        /// <summary>
        /// 收费情况检查
        /// 2014-11-19 15:57:41
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string FeesDebtSearch4(DataTable Data)
        {
            return "";
        }

        /// <summary>
        /// 欠费明细统计
        /// 2014-11-19 15:57:41
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string FeesDebtSearch5(DataTable Data)
        {
            return "";
        }

        /// <summary>
        /// 欠费月递增统计
        /// 2014-11-19 15:57:41
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string FeesDebtSearch6(DataTable Data)
        {
            return "";
        }



        /// <summary>
        /// 欠费年递增统计
        /// 2014-11-19 15:57:41
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string FeesDebtSearch7(DataTable Data)
        {
            // Produces a yearly debt grid over
            // view_TELTEVIA_FeesDebtsCutSearchSeven_<user>_Filter, with one column per year. The
            // community and connection string come from Bp. Building numbers are first turned into
            // a room list, so that the stages and the result filter can work by room.
            DataRow dataRow = Data.Rows[0];
            string retStr = "";
            string Update_Flag = "";
            DataSet ds = new DataSet();
            int pageCount;
            int recordCount;
            #region
            string strConstion = string.Empty;
            string connectstring = Bp.ContionString_Burst_Charge_Main;
            #endregion

            string strWhere = "";
            DataTable EasyGridTable = new DataTable();
            int CommID = AppGlobal.StrToInt(Bp.LoginCommID);

            int iCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            string strUserCode = Bp.LoginUserCode;

            string sBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate")) sBeginDate = dataRow["EditBeginDate"].ToString() + " 0:00:00";
            string sEndDate = "";
            if (Data.Columns.Contains("EditEndDate")) sEndDate = dataRow["EditEndDate"].ToString() + " 23:59:59";
            string Year = "";
            if (Data.Columns.Contains("nYear")) Year = dataRow["nYear"].ToString();
            string strFeesStopEndDate = "";
            if (Data.Columns.Contains("FeesStopEndDate")) strFeesStopEndDate = dataRow["FeesStopEndDate"].ToString() + " 23:59:59";
            int iFeesDateType = 1;
            if (Data.Columns.Contains("FeesDateType")) iFeesDateType = AppGlobal.StrToInt(dataRow["FeesDateType"].ToString());

            string strTransaction = System.Guid.NewGuid().ToString();
            string strOpUser = Bp.LoginUserCode;
            string strCostIDs = "";
            if (Data.Columns.Contains("CostIDs")) strCostIDs = dataRow["CostIDs"].ToString();
            string strStanIDs = "";
            if (Data.Columns.Contains("StanIDs")) strStanIDs = dataRow["StanIDs"].ToString();
            string strRoomIDs = "";
            if (Data.Columns.Contains("RoomIDs")) strRoomIDs = dataRow["RoomIDs"].ToString();
            string strParkIDs = "";
            if (Data.Columns.Contains("ParkIDs")) strParkIDs = dataRow["ParkIDs"].ToString();
            string strRegionSNums = "";
            if (Data.Columns.Contains("RegionSNums")) strRegionSNums = dataRow["RegionSNums"].ToString();
            string strCustTypeID = "";
            if (Data.Columns.Contains("CustTypeID")) strCustTypeID = dataRow["CustTypeID"].ToString();
            string strChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID")) strChargeTypeID = dataRow["ChargeTypeID"].ToString();
            string strRoomState = "";
            if (Data.Columns.Contains("RoomState")) strRoomState = dataRow["RoomState"].ToString();
            string strRoomID = "";
            if (Data.Columns.Contains("RoomID")) strRoomID = dataRow["RoomID"].ToString();
            string strCustID = "";
            if (Data.Columns.Contains("CustID")) strCustID = dataRow["CustID"].ToString();
            string strCarparkIDs = "";
            if (Data.Columns.Contains("CarparkIDs")) strCarparkIDs = dataRow["CarparkIDs"].ToString();
            string strIsFreeze = "";
            if (Data.Columns.Contains("IsFreeze")) strIsFreeze = dataRow["IsFreeze"].ToString();
            string strIsProperty = "";
            if (Data.Columns.Contains("IsProperty")) strIsProperty = dataRow["IsProperty"].ToString();
            string strIsPrec = "";
            if (Data.Columns.Contains("IsPrec")) strIsPrec = dataRow["IsPrec"].ToString();
            string ArrearsSubName = "";
            if (Data.Columns.Contains("ArrearsSubName")) ArrearsSubName = dataRow["ArrearsSubName"].ToString();

            string strBuildSNums = "";
            // A non-blank BuildSNums value replaces whatever RoomIDs the request held, using a
            // separate query on Bp.LoginSQLConnStr. This runs before any stage, so begin already
            // receives the derived room list; a blank value leaves RoomIDs as sent.
            if (Data.Columns.Contains("BuildSNums"))
            {
                strBuildSNums = dataRow["BuildSNums"].ToString();
                if (!string.IsNullOrWhiteSpace(strBuildSNums.Trim()))
                {
                    // Dapper's ExecuteScalar opens the connection if it is closed, and the using
                    // block disposes it once the room list has been read.
                    using (var conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr))
                    {
                        // FOR XML PATH('') concatenates ",id" for each room, and STUFF removes the
                        // leading comma. For example, rooms 11 and 12 give "11,12". No match gives
                        // NULL, which is turned into an empty string.
                        string strBuildSql = string.Format("SELECT (STUFF((SELECT ',' + CAST(RoomID as VARCHAR) FROM Tb_TELTEVIA_Room WHERE BuildSNum IN" +
                                                                   "({0}) and CommID={1} FOR XML PATH('')), 1, 1, ''))", SqlInList(strBuildSNums), CommID);
                        // If no room matches, strRoomIDs becomes empty, which removes the RoomID
                        // filter. The BuildSNum condition in the result stage still applies.
                        strRoomIDs = conn.ExecuteScalar<string>(strBuildSql) ?? "";
                    }
                }
            }

            DateTime varReDate = AppGlobal.StrToDate(sBeginDate);
            DateTime vareDate = AppGlobal.StrToDate(sEndDate);
            // Both values start at the current year and stay there unless GetMaxMinMonth finds a
            // row.
            int MaxYear = DateTime.Now.Year;
            int MinYear = DateTime.Now.Year;

            BaseRunProcProcess.Current.SetProcess(Bp.LoginUserCode, 0, 99, AppGlobal.StrToInt(Bp.LoginCorpID), CommID);

            #region 统计功能

            if (Data.Columns.Contains("StaticType"))
            {
                string strStaticType = dataRow["StaticType"].ToString();
                if (Data.Columns.Contains("k"))
                {
                    k = AppGlobal.StrToInt(dataRow["k"].ToString());
                }
                if (Data.Columns.Contains("DataCount"))
                {
                    DataCount = AppGlobal.StrToInt(dataRow["DataCount"].ToString());
                }

                string hiIsSQLData = dataRow["hiIsSQLData"].ToString();

                if (hiIsSQLData == "1")
            {

                // Same stage names as the per-room report. Only summary differs, and an unknown
                // StaticType returns an empty string.
                switch (strStaticType)
                {
                    case "begin":
                        FeesDebtSearchOne.FeesDebtsStaticBegin(Data, iCorpID, CommID, strUserCode, strCostIDs, strStanIDs, strRoomIDs, strParkIDs, connectstring);
                        retStr = "true|1";
                        break;

                    case "process":
                        FeesDebtSearchOne.FeesDebtsStaticProcess(Data, CommID, strUserCode, ref k, DataCount, connectstring);
                        retStr = "true|" + k.ToString();
                        break;
                    case "end":
                        k++;
                        FeesDebtSearchOne.FeesDebtsStaticEnd(Data, strUserCode, connectstring);
                        retStr = "true|" + k.ToString();
                        break;
                    // summary raises k by one, then calls
                    // FeesDebtSearchSeven.FeesDebtsStaticToYear with just the community, user and
                    // connection string.
                    case "summary":
                        k++;
                        FeesDebtSearchSeven.FeesDebtsStaticToYear(CommID, strUserCode, connectstring);
                        retStr = "true|" + k.ToString();
                        break;
                    case "result":
                        // This report's result has no RegionSNums, overdue-month or amount tests.
                        // Building numbers are filtered by BuildSNum, alongside the RoomID list
                        // derived from them.
                        strWhere = " and CommID = " + CommID.ToString() + " and UserCode = '" + strUserCode + "' ";
                        strWhere += " and (TotalAmount > 0) ";
                        if (strBuildSNums.ToString() != "")
                        {
                            strWhere = strWhere + " and BuildSNum in (" + SqlInList(strBuildSNums) + ") ";
                        }
                        if (AppGlobal.StrToLong(strCustTypeID) != 0) strWhere = strWhere + " and CustTypeID = " + AppGlobal.StrToLong(strCustTypeID).ToString() + " ";
                        if (AppGlobal.StrToLong(strChargeTypeID) != 0) strWhere = strWhere + " and ChargeTypeID = " + AppGlobal.StrToLong(strChargeTypeID).ToString() + " ";
                        int iRoomState = AppGlobal.StrToInt(strRoomState);
                        if (iRoomState != 0)
                        {
                            if (iRoomState >= 1000)
                            {
                                iRoomState = iRoomState % 1000;
                                strWhere = strWhere + " and RoomState = " + iRoomState.ToString() + " ";
                            }
                            else
                            {
                                strWhere = strWhere + " and NowRoomState = " + iRoomState.ToString() + " ";
                            }

                        }
                        if (strRoomIDs != "")
                        {
                            strWhere = strWhere + " And RoomID in (" + SqlInList(strRoomIDs) + ") ";
                        }

                        if (strRoomID != "")
                        {
                            strWhere = strWhere + " And RoomID = " + AppGlobal.StrToLong(strRoomID).ToString() + " ";
                        }

                        if (strCustID != "")
                        {
                            strWhere = strWhere + " And CustID = " + AppGlobal.StrToLong(strCustID).ToString() + " ";
                        }

                        if (Data.Columns.Contains("SearchRange"))
                        {
                            int iSearchRange = AppGlobal.StrToInt(dataRow["SearchRange"].ToString());
                            if (iSearchRange == 1)
                            {
                                strWhere = strWhere + " And BankIDs <> '' and BankAccount <> '' ";
                            }
                            if (iSearchRange == 2)
                            {
                                strWhere = strWhere + " And (isnull(BankIDs,'') = '' or isnull(BankAccount,'') = '') ";
                            }
                        }
                        string strBankName = "";
                        if (Data.Columns.Contains("BankName"))
                        {
                            strBankName = dataRow["BankName"].ToString();
                            if (strBankName != "")
                            {
                                strWhere = strWhere + " And BankName = '" + AppGlobal.ChkStr(strBankName) + "' ";
                            }
                        }

                        // Here CostIDs add the operator's UserCode condition and a direct CostID
                        // IN list, without the CorpCostID mapping used by the detail grid.
                        if (strCostIDs != "")
                        {
                            strWhere = strWhere + " and UserCode='" + strOpUser + "'";
                            strWhere = strWhere + " AND CostID IN(" + SqlInList(strCostIDs) + ")";
                        }
                        Bp.LoginExcelSQL = strWhere;

                        #region//赋值给provider中的Globalsql
                        Update_Flag = "view_TELTEVIA_FeesDebtsCutSearchSeven_" + Bp.LoginUserCode + "_Filter";
                        // After the page is fetched, GetMaxMinMonth reads this user's year range.
                        // FeesDebtSearch7Result then lays the page out with that many year
                        // columns.
                        ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strWhere, Convert.ToInt32(dataRow["page"]), Convert.ToInt32(dataRow["rows"].ToString()), "StatID", 0, Update_Flag, "StatID");
                        GetMaxMinMonth(CommID, strUserCode, Bp.ContionString_Burst_Charge_Main, ref MaxYear, ref MinYear);
                        FeesDebtSearch7Result(ref EasyGridTable, ds, MaxYear, MinYear);

                        retStr = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), EasyGridTable);
                        #endregion
                        break;
                }

                return retStr;
                }else
                {
                    // The placeholder reads the year range too, so the empty grid has the same
                    // year columns a real result would have.
                    GetMaxMinMonth(CommID, strUserCode, Bp.ContionString_Burst_Charge_Main, ref MaxYear, ref MinYear);
                    strWhere = "AND 1<0 ";
                    Bp.LoginExcelSQL = "";
                    M_view_TELTEVIA_FeesDebtsCutSearchSeven_Filter m = new M_view_TELTEVIA_FeesDebtsCutSearchSeven_Filter();
                    GetEasyUiDs<M_view_TELTEVIA_FeesDebtsCutSearchSeven_Filter>(m, ref ds);
                    FeesDebtSearch7Result(ref EasyGridTable, ds, MaxYear, MinYear);

                    retStr = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), EasyGridTable);
                    return retStr;
                }
            }
            else
            {
                // Same placeholder, for a request with no StaticType column.
                GetMaxMinMonth(CommID, strUserCode, Bp.ContionString_Burst_Charge_Main, ref MaxYear, ref MinYear);
                strWhere = "AND 1<0 ";
                Bp.LoginExcelSQL = "";
                M_view_TELTEVIA_FeesDebtsCutSearchSeven_Filter m = new M_view_TELTEVIA_FeesDebtsCutSearchSeven_Filter();
                GetEasyUiDs<M_view_TELTEVIA_FeesDebtsCutSearchSeven_Filter>(m, ref ds);
                FeesDebtSearch7Result(ref EasyGridTable, ds, MaxYear, MinYear);

                retStr = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), EasyGridTable);
                return retStr;
            }
            #endregion
        }

        /// <summary>
        /// Reads MaxYear and MinYear from the first row of VelneRo's max/min query for this
        /// community and user. With no rows, both ref values keep what the caller passed, which in
        /// this class is the current year.
        /// </summary>
        private void GetMaxMinMonth(int iCommID, string strUserCode, string SQLConnStr, ref int MaxYear, ref int MinYear)
        {
            DataTable dt = new VelneRo(SQLConnStr).TELTEVIA_New_FeesDebtsCutSearchSeven_MaxMin_Filter(iCommID, strUserCode);
            if (dt.Rows.Count > 0)
            {
                MaxYear = AppGlobal.StrToInt(dt.Rows[0]["MaxYear"].ToString());
                MinYear = AppGlobal.StrToInt(dt.Rows[0]["MinYear"].ToString());
            }
            // The table is created here and never returned, so it is disposed before the method
            // ends.
            dt.Dispose();
        }

        #region 组合返回表OShoufei
        /// <summary>
        /// Lays out the yearly grid: ten fixed text columns, then one column per year counting down
        /// from the current year, then one row per source row. A year column is named by the year
        /// followed by 年, and its cell comes from the source column Amount followed by how many
        /// years back that year is.
        /// </summary>
        private void FeesDebtSearch7Result(ref DataTable EasyGridTable, DataSet Ds, int MaxYear, int MinYear)
        {
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string strUserCode = Bp.LoginUserCode;
            EasyGridTable = new DataTable();

            EasyGridTable.Columns.Add("客户名称", typeof(string));
            EasyGridTable.Columns.Add("组团区域", typeof(string));
            EasyGridTable.Columns.Add("楼宇名称", typeof(string));
            EasyGridTable.Columns.Add("房屋编号", typeof(string));
            EasyGridTable.Columns.Add("建筑面积", typeof(string));
            EasyGridTable.Columns.Add("房屋状态", typeof(string));
            EasyGridTable.Columns.Add("车位编号", typeof(string));
            EasyGridTable.Columns.Add("联系电话", typeof(string));
            EasyGridTable.Columns.Add("费用项目", typeof(string));
            EasyGridTable.Columns.Add("欠费金额", typeof(string));

            #region 动态列
            int iYear = System.DateTime.Now.Year;
            // Years are added newest first, and the loop stops at the first year below MinYear,
            // giving at most 51 columns. If the current year is Y and MinYear is Y-2, the columns
            // are Y, Y-1 and Y-2; a MinYear above Y gives no year columns at all.
            for (int i = 0; i <= 50; i++)
            {
                int iSub = 0 - i;
                iYear = System.DateTime.Now.AddYears(iSub).Year;
                if (iYear < MinYear)
                {
                    break;
                }
                if (iYear > 0)
                {
                    EasyGridTable.Columns.Add(iYear.ToString() + "年", typeof(string));
                }
            }
            #endregion

            #region 初始化
            foreach (DataRow dr in Ds.Tables[0].Rows)
            {
                try
                {
                    DataRow NewRow = EasyGridTable.NewRow();
                    NewRow["客户名称"] = dr["CustName"].ToString();
                    NewRow["组团区域"] = dr["RegionName"].ToString();
                    NewRow["楼宇名称"] = dr["BuildName"].ToString();
                    NewRow["房屋编号"] = dr["RoomSign"].ToString();
                    NewRow["建筑面积"] = dr["BuildArea"].ToString();
                    NewRow["房屋状态"] = dr["StateName"].ToString();
                    NewRow["车位编号"] = dr["ParkName"].ToString();
                    NewRow["联系电话"] = dr["MobilePhone"].ToString();
                    NewRow["费用项目"] = dr["CostName"].ToString();
                    NewRow["欠费金额"] = dr["TotalAmount"].ToString();
                    #region 动态列赋值
                    // Offset i maps to year Y-i and to source column Amount i, so Amount0 is the
                    // current year and Amount2 is two years back. Contains is checked first, so
                    // for a year with no column the Amount value is never read.
                    for (int i = 0; i <= 20; i++)
                    {
                        int iSub = 0 - i;
                        iYear = System.DateTime.Now.AddYears(iSub).Year;
                        if (NewRow.Table.Columns.Contains(iYear.ToString() + "年"))
                            NewRow[iYear.ToString() + "年"] = dr["Amount" + i.ToString()].ToString();
                    }

                    #endregion
                    EasyGridTable.Rows.Add(NewRow);
                }
                catch (Exception ex)
                {
                    // A failing row is logged and left out. The TotalSize the caller reports does
                    // not change.
                    Logger.Current.WriteLog(ex.ToString());
                }

            }

            #endregion

        }

       #endregion

        /// <summary>
        /// 欠费年递增统计-多个项目
        /// 2015-02-06
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string MultiFeesDebtSearch7(DataTable Data)
        {
            // Yearly debt across communities, handled by FeesDebtsSearchCorp instead of the
            // single-community helpers. CommID is 0 and the cost, standard, room and park lists
            // are empty strings when handed to the stage calls, and each stage call also receives
            // the whole request table Data.
            DataRow dataRow = Data.Rows[0];
            string retStr = "";
            string Update_Flag = "";
            DataSet ds = new DataSet();
            int pageCount;
            int recordCount;
            #region
            string strConstion = string.Empty;
            string connectstring = Bp.ContionString_Burst_Charge_Main;
            #endregion

            string strWhere = "";
            DataTable EasyGridTable = new DataTable();

            int CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            int CommID = 0;
            string strUserCode = Bp.LoginUserCode;
            string strCommIDs = "";
            if (Data.Columns.Contains("CommIDs"))
            {
                // CommIDs is kept as raw text in strCommIDs. It is not parsed into CommID.
                strCommIDs = dataRow["CommIDs"].ToString();
            }

            string sBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate")) sBeginDate = dataRow["EditBeginDate"].ToString() + " 0:00:00";
            string sEndDate = "";
            if (Data.Columns.Contains("EditEndDate")) sEndDate = dataRow["EditEndDate"].ToString() + " 23:59:59";
            string strFeesStopEndDate = "";
            if (Data.Columns.Contains("FeesStopEndDate")) strFeesStopEndDate = dataRow["FeesStopEndDate"].ToString() + " 23:59:59";
            int iFeesDateType = 1;
            if (Data.Columns.Contains("FeesDateType")) iFeesDateType = AppGlobal.StrToInt(dataRow["FeesDateType"].ToString());

            string strTransaction = System.Guid.NewGuid().ToString();
            string strOpUser = Bp.LoginUserCode;
            string strCostIDs = "";
            string strStanIDs = "";
            string strRoomIDs = "";
            string strParkIDs = "";

            string strIsProperty = "";
            if (Data.Columns.Contains("IsProperty")) strIsProperty = dataRow["IsProperty"].ToString();
            string strIsPrec = "";
            if (Data.Columns.Contains("IsPrec")) strIsPrec = dataRow["IsPrec"].ToString();

            DateTime varReDate = AppGlobal.StrToDate(sBeginDate);
            DateTime vareDate = AppGlobal.StrToDate(sEndDate);
            // SetProcess is called with CommID 0 for this report.
            BaseRunProcProcess.Current.SetProcess(Bp.LoginUserCode, 0, 99, AppGlobal.StrToInt(Bp.LoginCorpID), CommID);

            #region 统计功能

            if (Data.Columns.Contains("StaticType"))
            {
                string strStaticType = dataRow["StaticType"].ToString();
                if (Data.Columns.Contains("k"))
                {
                    k = AppGlobal.StrToInt(dataRow["k"].ToString());
                }
                if (Data.Columns.Contains("DataCount"))
                {
                    DataCount = AppGlobal.StrToInt(dataRow["DataCount"].ToString());
                }
                string hiIsSQLData = dataRow["hiIsSQLData"].ToString();

                if (hiIsSQLData == "1")
                {
                    // Same stage names as the single-community yearly report, but every stage goes
                    // to FeesDebtsSearchCorp.
                    switch (strStaticType)
                    {
                        case "begin":
                            FeesDebtsSearchCorp.FeesDebtsStaticBegin(Data, CorpID, CommID, strUserCode, strCostIDs, strStanIDs, strRoomIDs, strParkIDs, connectstring);
                            retStr = "true|1";
                            break;

                        case "process":
                            FeesDebtsSearchCorp.FeesDebtsStaticProcess(Data, CommID, strUserCode, ref k, DataCount, connectstring);
                            retStr = "true|" + k.ToString();
                            break;
                        case "end":
                            k++;
                            FeesDebtsSearchCorp.FeesDebtsStaticEnd(Data, strUserCode, connectstring);
                            retStr = "true|" + k.ToString();
                            break;
                        case "summary":
                            k++;
                            // summary raises k by one, then passes the request's IsProperty and
                            // IsPrec values to FeesDebtsSearchCorp.FeesDebtsStaticToYear.
                            FeesDebtsSearchCorp.FeesDebtsStaticToYear(Data, CommID, strUserCode, strIsProperty, strIsPrec, connectstring);
                            retStr = "true|" + k.ToString();
                            break;
                        case "result":
                            // With CommID 0, the filter asks the per-user view for rows with
                            // CommID = 0, this user's code and TotalAmount above zero. No other
                            // request filter is applied.
                            strWhere = " and CommID = " + CommID.ToString() + " and UserCode = '" + strUserCode + "' ";
                            strWhere += " and (TotalAmount > 0) ";
                            Bp.LoginExcelSQL = strWhere;

                            #region//赋值给provider中的Globalsql
                            // Reads the same per-user view name as the single-community yearly
                            // report.
                            Update_Flag = "view_TELTEVIA_FeesDebtsCutSearchSeven_" + Bp.LoginUserCode + "_Filter";
                            ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strWhere, Convert.ToInt32(dataRow["page"]), Convert.ToInt32(dataRow["rows"].ToString()), "StatID", 0, Update_Flag, "StatID");


                            MultiFeesDebtSearch7Result(ref EasyGridTable, ds);

                            retStr = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), EasyGridTable);
                            #endregion
                            break;
                    }

                    return retStr;
                }
                else
                {
                   
                    // The placeholder needs no year range, because MultiFeesDebtSearch7Result
                    // always builds the same year columns.
                    strWhere = "AND 1<0 ";
                    Bp.LoginExcelSQL = "";
                    M_view_TELTEVIA_FeesDebtsCutSearchSeven_Filter m = new M_view_TELTEVIA_FeesDebtsCutSearchSeven_Filter();
                    GetEasyUiDs<M_view_TELTEVIA_FeesDebtsCutSearchSeven_Filter>(m, ref ds);
                    MultiFeesDebtSearch7Result(ref EasyGridTable, ds);

                    retStr = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), EasyGridTable);
                    return retStr;
                }
            }
            else
            {
               
                strWhere = "AND 1<0 ";
                Bp.LoginExcelSQL = "";
                M_view_TELTEVIA_FeesDebtsCutSearchSeven_Filter m = new M_view_TELTEVIA_FeesDebtsCutSearchSeven_Filter();
                GetEasyUiDs<M_view_TELTEVIA_FeesDebtsCutSearchSeven_Filter>(m, ref ds);
                MultiFeesDebtSearch7Result(ref EasyGridTable, ds);

                retStr = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), EasyGridTable);
                return retStr;
            }
            #endregion
        }

        #region 组合返回表OShoufei
        /// <summary>
        /// Lays out the multi-community grid: three fixed columns, then a column for the current
        /// year and each of the 50 years before it, 51 in all, with no MinYear cut-off.
        /// </summary>
        private void MultiFeesDebtSearch7Result(ref DataTable EasyGridTable, DataSet Ds)
        {
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string strUserCode = Bp.LoginUserCode;
            EasyGridTable = new DataTable();

            EasyGridTable.Columns.Add("项目名称", typeof(string));
            EasyGridTable.Columns.Add("费用项目", typeof(string));
            EasyGridTable.Columns.Add("欠费金额", typeof(string));

            #region 动态列
            int iYear = System.DateTime.Now.Year;
            for (int i = 0; i <= 50; i++)
            {
                int iSub = 0 - i;
                iYear = System.DateTime.Now.AddYears(iSub).Year;
                if (iYear > 0)
                {
                    EasyGridTable.Columns.Add(iYear.ToString() + "年", typeof(string));
                }
            }
            #endregion

            #region 初始化
            foreach (DataRow dr in Ds.Tables[0].Rows)
            {
                try
                {
                    DataRow NewRow = EasyGridTable.NewRow();
                    NewRow["项目名称"] = dr["CommName"].ToString();
                    NewRow["费用项目"] = dr["CostName"].ToString();
                    NewRow["欠费金额"] = dr["TotalAmount"].ToString();

                    #region 动态列赋值
                    // Each row needs Amount0 through Amount50, with Amount i going to year Y-i. A
                    // missing one throws, and the row is logged and left out.
                    for (int i = 0; i <= 50; i++)
                    {
                        int iSub = 0 - i;
                        iYear = System.DateTime.Now.AddYears(iSub).Year;
                        if (NewRow.Table.Columns.Contains(iYear.ToString() + "年"))
                            NewRow[iYear.ToString() + "年"] = dr["Amount" + i.ToString()].ToString();
                    }
                    #endregion
                    EasyGridTable.Rows.Add(NewRow);
                }
                catch (Exception ex)
                {
                    Logger.Current.WriteLog(ex.ToString());
                }
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Builds a one-column, one-row table holding TotalSize "0" as text. Placeholder callers
        /// read it from Tables[1].Rows[0] and parse it with AppGlobal.StrToInt.
        /// </summary>
        private DataTable DataTableTotalSize()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("TotalSize", typeof(string));
            DataRow dr = dt.NewRow();
            dr["TotalSize"] = "0";
            dt.Rows.Add(dr);
            return dt;
        }

        /// <summary>
        /// Replaces Ds with a DataSet that AppUitls.Current.ToDataSet1 builds from a one-item list
        /// holding t, named RetDataSet, then appends the TotalSize table. Callers read TotalSize
        /// from Tables[1], which is this appended table when ToDataSet1 returns a single table.
        /// </summary>
        private void GetEasyUiDs<T>(T t, ref DataSet Ds)
        {
            List<T> ls = new List<T>();
            ls.Add(t);

            // Ds is passed by ref because it is replaced outright; the DataSet the caller passed
            // in is not reused.
            Ds= AppUitls.Current.ToDataSet1(ls, "RetDataSet");
            
            Ds.Tables.Add(DataTableTotalSize());
        }
    }
}
#endregion
