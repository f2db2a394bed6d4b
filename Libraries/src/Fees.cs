/*
 * Handles fee-related requests. Operate maps an OpType string to one handler, and each handler
 * reads the first row of the request DataTable. The handler then assembles SQL filter text from
 * optional columns, passing values through SqlIds or SqlText. Search handlers page a view through
 * BaseGetData and return the JSON from JSONHelper. Action handlers call VelneRo methods, stored
 * procedures or the workFees / workInputFeesBatch* workers, and reply with "true|…", "false|…" or
 * plain "true"/"false". Community, user and connection come from Bp values. FeesSearch can
 * redirect a query to another community by rewriting the "and CommID = " clause built by the
 * filter builders, so those builders must keep that exact spacing.
 */
using DbHelperSQL = ELBELIA.DBUtility.DbHelperSQL;
namespace Libraries
{
    using BusinessRule;
    using DBComTables.Charges;
    using DBComTables.House;
    using Dapper;
    using DapperExtensions;
    using ELBELIA.DBUtility;
    using ICSharpCode.SharpZipLib.GZip;
    using Libraries.核心;
    using NPOI.HSSF.Util;
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;
    using NPOI.XSSF.UserModel;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    using System.Runtime.CompilerServices;
    using System.Text;
    using TWTools;
    using TypeRule;

    /// <summary>
    /// Every handler reads only Data.Rows[0], so each assumes at least one row. An empty table
    /// throws at that access before any SQL is built. Paged handlers also need "page" and "rows"
    /// columns that Convert.ToInt32 can parse.
    /// </summary>
    public class Fees : PubInfo
    {
        /// <summary>
        /// One workFees instance lives as long as this Fees object. FeesBatchCre overwrites its
        /// dataset, connection, period, names, auditing flag and result buffer on every call
        /// instead of creating a new worker, so repeated calls on one object share it.
        /// </summary>
        private workFees feesWork = new workFees();

        /// <summary>
        /// OpType is matched case-sensitively against fixed keys, which mix lower-case and
        /// PascalCase. The handler's string is returned unchanged. A key that matches no case
        /// leaves Result at "" and the caller gets an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";
            switch (OpType)
            {
                case "batchcrefees":
                    Result = this.FeesBatchCre(Data);
                    break;
                case "onecustfees":
                    Result = this.OneCustFeesSearch(Data);
                    break;
                case "IncidentFeesSearch":
                    // IncidentFeesSearchSQL runs first, so the community and incident filter is
                    // complete before IncidentFeesSearch appends its own clause and pages the
                    // view.
                    Result = this.IncidentFeesSearch(Data, this.IncidentFeesSearchSQL(Data));
                    break;
                case "feessearch":
                    // Three keys ("feessearch", "feesbatchdelsearch", "FeesAccoutDuedateSearch")
                    // share FeesSearch as pager. Only the filter builder differs, while view, sort
                    // order, the FromIndex redirect and the IsCharge = 0 clause all come from
                    // FeesSearch.
                    Result = this.FeesSearch(Data, this.FeesSearchSQL(Data));
                    break;
                case "feesbatchdelsearch":
                    Result = this.FeesSearch(Data, this.FeesBatchDelSearch(Data));
                    break;
                case "feescheck":
                    Result = this.FeesCheck(Data);
                    break;
                case "FeesFreezeSearch":
                    Result = this.FeesFreezeSearch(Data);
                    break;
                case "FeesFreeze":
                    Result = this.FeesFreeze(Data);
                    break;
                case "FeesAccoutDuedateSearch":
                    Result = this.FeesSearch(Data, this.FeesAccoutDuedateSearch(Data));
                    break;
                case "FeesAccoutDuedate":
                    Result = this.FeesAccoutDuedate(Data);
                    break;
                case "FeesDelete":
                    Result = this.FeesDelete(Data);
                    break;
                case "FeesMeterAddSearch":
                    Result = this.FeesMeterAddSearch(Data);
                    break;
                case "FeesMeterAdd":
                    // CreData already returns a string: "True" on success or the exception text.
                    // ToString leaves it unchanged.
                    Result = this.CreData(Data).ToString();
                    break;
                case "FeesMeterFeesCre":
                    // FeesMeterFeesCre reports success through its bool and a message through the
                    // ref string. With no auditing required MeterResult stays empty and the reply
                    // is "true|!". When auditing is required the prompt sits between "true|" and
                    // "!". An exception inside gives the fixed failure reply.
                    string MeterResult = "";
                    if (this.FeesMeterFeesCre(Data, ref MeterResult))
                    {
                        Result = "true|" + MeterResult + "!";
                    }
                    else
                    {
                        Result = "false|入账失败!";
                    }
                    break;
                case "SearchFeesDetail":
                    Result = this.SearchFeesDetail(Data);
                    break;
                case "FeesBatchCalc":
                    Result = this.FeesBatchCalc(Data);
                    break;
                case "FeesIns":
                    Result = this.FeesIns(Data);
                    break;
                case "FeesPeriodList":
                    Result = this.FeesPeriodList(Data);
                    break;
                case "FeesAreaSearch":
                    Result = this.FeesAreaSearch(Data);
                    break;
                case "UpdateChargeArea":
                    Result = this.UpdateChargeArea(Data);
                    break;
                case "FeesDueSearch":
                    Result = this.FeesDueSearch(Data);
                    break;
                case "FeesDueSetting":
                    Result = this.FeesDueSetting(Data);
                    break;
                case "CostSplitSearch":
                    Result = this.CostSplitSearch(Data);
                    break;
                case "Callfeessearch":
                    Result = this.Callfeessearch(Data);
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Keeps only ASCII digits and commas, so the result can be spliced into SQL text as a
        /// number or an IN list. Worked: "12, 15;x" becomes "12,15", "-5" becomes "5" because the
        /// minus sign is dropped, and "1.5" becomes "15". Null and "" both give "".
        /// </summary>
        private static string SqlIds(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in value ?? "")
            {
                if ((ch >= '0' && ch <= '9') || ch == ',')
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Doubles every single quote so the value can sit between quotes in SQL text. For example
        /// "a'b" becomes "a''b" and null becomes "". No other character is changed.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Lists fee rows that are not charged and not prepaid (IsCharge = 0, IsPrec null or 0) for
        /// one room and/or customer. The rows come from view_HSPR_Fees_SearchFilter on the
        /// charge-main connection, paged and sorted by CustID, RoomID, CostID.
        /// </summary>
        private string Callfeessearch(DataTable Data)
        {
            string str = "";
            DataRow row = Data.Rows[0];
            string filterstr = "  And IsCharge = 0 and isnull(IsPrec,0)=0 ";
            
            string RoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                RoomID = row["RoomID"].ToString();
            }
            string CustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                CustID = row["CustID"].ToString();
            }
            // With neither key supplied the filter demands RoomID = 0 and CustID = 0. The grid
            // then shows only rows carrying both zero keys instead of the whole community.
            if ((RoomID.ToString() == "") && (CustID.ToString() == ""))
            {
                filterstr = filterstr + " And RoomID = 0 and CustID = 0 ";
            }
            else
            {
                // A value of "0" adds no clause here. For example RoomID "0" with CustID "88"
                // filters by customer alone.
                if ((RoomID.ToString() != "") && (RoomID.ToString() != "0"))
                {
                    filterstr = filterstr + " And RoomID = " + SqlIds(RoomID.ToString()) + " ";
                }
                if ((CustID.ToString() != "") && (CustID.ToString() != "0"))
                {
                    filterstr = filterstr + " And CustID = " + SqlIds(CustID.ToString()) + " ";
                }
            }
            // When Bp.LoginCommID is "0" or empty, the community comes from the first six
            // characters of CustID. For example CustID "123456000789" gives "123456". CustID must
            // then have at least six characters, because Substring(0, 6) throws on a shorter
            // string.
            string CommIDStr = Bp.LoginCommID;
            if ((CommIDStr == "0") || (CommIDStr == ""))
            {
                if (CustID != "")
                {
                    CommIDStr = CustID.Substring(0, 6);
                }
            }
            string viewnamestr = "view_HSPR_Fees_SearchFilter";
            filterstr = filterstr + "  and CommID = " + SqlIds(CommIDStr) + " ";

            int pageCount = 0;
            int recordCount = 0;
            // page and rows come from the request row. A missing column or non-numeric text makes
            // Convert.ToInt32 throw before the query runs.
            System.Data.DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, 
                                                      out pageCount, 
                                                      out recordCount, 
                                                      filterstr.ToString(), 
                                                      Convert.ToInt32(row["page"]), 
                                                      Convert.ToInt32(row["rows"].ToString()),
                                                      "CustID,RoomID,CostID", 
                                                      0, 
                                                      viewnamestr, 
                                                      "FeesID");

            str = JSONHelper.ToEasyUiGrid(ds);
            return str;
        }

        /// <summary>
        /// Pages view_HSPR_Fees_SearchFeesAreaFilter on Bp.LoginSQLConnStr rather than the
        /// charge-main connection used by most other searches. It returns fees whose FeesDueDate
        /// lies between two dates assembled from year, month and day parts. Parks, cost items,
        /// room, customer and buildings can narrow the result further.
        /// </summary>
        public string FeesAreaSearch(DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow row = Data.Rows[0];
            string filterstr = string.Empty;
            string RoomID = "";
            string CustID = "";
            string BuildSNums = "";
            string CreYear1Str = "";
            if (Data.Columns.Contains("CreYear1"))
            {
                CreYear1Str = row["CreYear1"].ToString();
            }
            string CreMonth1Str = "";
            if (Data.Columns.Contains("CreMonth1"))
            {
                CreMonth1Str = row["CreMonth1"].ToString();
            }
            string CreDay1Str = "";
            if (Data.Columns.Contains("CreDay1"))
            {
                CreDay1Str = row["CreDay1"].ToString();
            }
            string CreYear2Str = "";
            if (Data.Columns.Contains("CreYear2"))
            {
                CreYear2Str = row["CreYear2"].ToString();
            }
            string CreMonth2Str = "";
            if (Data.Columns.Contains("CreMonth2"))
            {
                CreMonth2Str = row["CreMonth2"].ToString();
            }
            string CreDay2Str = "";
            if (Data.Columns.Contains("CreDay2"))
            {
                CreDay2Str = row["CreDay2"].ToString();
            }
            // Each date part missing from the request stays an empty string before going through
            // AppGlobal.StrToInt. AppGlobal.CheckDate then turns each year/month/day triple into
            // the text used in the BETWEEN clause.
            int Year1 = AppGlobal.StrToInt(CreYear1Str.ToString());
            int Month1 = AppGlobal.StrToInt(CreMonth1Str.ToString());
            int Day1 = AppGlobal.StrToInt(CreDay1Str.ToString());
            int Year2 = AppGlobal.StrToInt(CreYear2Str.ToString());
            int Month2 = AppGlobal.StrToInt(CreMonth2Str.ToString());
            int Day2 = AppGlobal.StrToInt(CreDay2Str.ToString());
            string BeginDay = AppGlobal.CheckDate(Year1.ToString(), Month1.ToString(), Day1.ToString());
            string EndDay = AppGlobal.CheckDate(Year2.ToString(), Month2.ToString(), Day2.ToString());
            filterstr = "  and CommID = " + Bp.LoginCommID + " ";
            string ParkIDsStr = "";
            if (Data.Columns.Contains("ParkIDs"))
            {
                ParkIDsStr = row["ParkIDs"].ToString();
            }
            // ParkIDs and CostIDs become IN lists. For example ParkIDs "3,7" adds " and ParkID in
            // (3,7) ".
            if (ParkIDsStr != "")
            {
                filterstr = filterstr + " and ParkID in (" + SqlIds(ParkIDsStr) + ") ";
            }
            string CostIDsStr = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDsStr = row["CostIDs"].ToString();
            }
            if (CostIDsStr != "")
            {
                filterstr = filterstr + " and CostID in (" + SqlIds(CostIDsStr) + ") ";
            }
            if (Data.Columns.Contains("RoomID"))
            {
                RoomID = row["RoomID"].ToString();
            }
            if (Data.Columns.Contains("CustID"))
            {
                CustID = row["CustID"].ToString();
            }
            if (Data.Columns.Contains("BuildSNums"))
            {
                BuildSNums = row["BuildSNums"].ToString();
            }
            // Unlike Callfeessearch, RoomID and CustID are applied whenever non-empty, "0"
            // included. When both are absent there is no fallback clause, so the whole community
            // within the date window is listed.
            if (RoomID.ToString() != "")
            {
                filterstr = filterstr + " And RoomID = " + SqlIds(RoomID.ToString()) + " ";
            }
            if (CustID.ToString() != "")
            {
                filterstr = filterstr + " And CustID = " + SqlIds(CustID.ToString()) + " ";
            }
            // The column filtered here is BuildSNums, with an IN list. For example "4,9" adds "
            // And BuildSNums in (4,9) ".
            if (BuildSNums.ToString() != "")
            {
                filterstr = filterstr + " And BuildSNums in (" + SqlIds(BuildSNums.ToString()) + ") ";
            }
            // BETWEEN includes both ends, so fees due exactly on BeginDay or on EndDay are listed.
            filterstr = ((filterstr + " and FeesDueDate between '") + BeginDay + "' and '") + EndDay + "'";
            string viewname = " view_HSPR_Fees_SearchFeesAreaFilter WITH(NOLOCK) ";
            System.Data.DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr,
                                                out pageCount,
                                                out recordCount,
                                                filterstr.ToString(),
                                                Convert.ToInt32(row["page"]),
                                                Convert.ToInt32(row["rows"].ToString()),
                                                "CustID,RoomID,CostID", 0,
                                                viewname, "FeesID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// Sends the new and previous area of one fee, the current Bp.LoginUserName and the reason
        /// to Proc_Tb_HSPR_UpdateChargeArea. It replies "true" only when the procedure's out value
        /// is positive; zero or a negative value gives "false".
        /// </summary>
        public string UpdateChargeArea(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            string Result = "";
            int result = 0;
         
            SqlParameter[] parameters = new SqlParameter[] { 
                new SqlParameter("@FeesID", SqlDbType.BigInt), 
                new SqlParameter("@UpdateArea", SqlDbType.Decimal, 9),     
                new SqlParameter("@UpdateBeforeArea", SqlDbType.Decimal, 9),
                new SqlParameter("@UpdateUser", SqlDbType.NVarChar, 20),
                new SqlParameter("@UpdateReason", SqlDbType.Text) 
                };
            parameters[0].Value = row["FeesID"].ToString();
            // The FeesID, UpdateArea, UpdateBeforeArea and UpdateReason columns must exist. A
            // non-numeric UpdateArea makes Convert.ToDecimal throw, while an empty
            // UpdateBeforeArea is sent as 0.
            parameters[1].Value = Convert.ToDecimal(row["UpdateArea"].ToString());
            parameters[2].Value = (string.IsNullOrEmpty(row["UpdateBeforeArea"].ToString())) ? Convert.ToDecimal(0.0) : Convert.ToDecimal(row["UpdateBeforeArea"].ToString());
            parameters[3].Value = Bp.LoginUserName.ToString();
            parameters[4].Value = row["UpdateReason"].ToString();
            ELBELIA.DBUtility.DbHelperSQL.RunProcedure("[Proc_Tb_HSPR_UpdateChargeArea]", parameters, out result);
            if (result <= 0)
            {
                Result = "false";
            }
            else
            {
                Result = "true";
            }
            return Result;
        }

        /// <summary>
        /// Generates fees for one month in bulk. It refuses the month when CheckFees_IsMonth or
        /// RecknoFees_Check returns a message. Otherwise it loads the matching cost standard
        /// settings, hands them with the period, user and naming data to feesWork, and runs the
        /// worker synchronously through dowork.
        /// </summary>
        private string FeesBatchCre(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            string checkMessage = "";
            string CreYearStr1 = "";
            string NewStr2 = "";
            if (Data.Columns.Contains("CreYear1"))
            {
                CreYearStr1 = row["CreYear1"].ToString();
            }
            string CreMonthStr1 = "";
            if (Data.Columns.Contains("CreMonth1"))
            {
                CreMonthStr1 = row["CreMonth1"].ToString();
            }
            int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            int CreYear1 = AppGlobal.StrToInt(CreYearStr1.ToString());
            int CreMonth1 = AppGlobal.StrToInt(CreMonthStr1.ToString());

            // The period end is forced equal to the start, so both checks below look at one year
            // and month only. For example year Y, month 5 checks month 5 of Y and nothing else.
            int CreYear2 = CreYear1;
            int CreMonth2 = CreMonth1;
            string CostIDsStr = "";
            if (Data.Columns.Contains("CostID"))
            {
                CostIDsStr = row["CostID"].ToString();
            }
            string CustTypeNameers1 = "";
            if (Data.Columns.Contains("CustTypeName"))
            {
                CustTypeNameers1 = row["CustTypeName"].ToString();
            }
            string BuildNames = "";
            if (Data.Columns.Contains("BuildNames"))
            {
                BuildNames = row["BuildNames"].ToString();
            }
            string CostNames = "";
            if (Data.Columns.Contains("CostName"))
            {
                CostNames = row["CostName"].ToString();
            }

            // The checks run in this order and stop at the first message. A month blocked by
            // CheckFees_IsMonth never reaches the closing check, and the worker runs only when
            // both return "".
            checkMessage = this.CheckFees_IsMonth(CommID, CreYear2, CreMonth2, Bp.LoginSQLConnStr, CostIDsStr);
            if (checkMessage != "")
            {
                return checkMessage;
            }
            checkMessage = this.RecknoFees_Check(CreYear2, CreMonth2, Bp.LoginCommID, Bp.LoginSQLConnStr);
            if (checkMessage != "")
            {
                return checkMessage;
            }
            bool bIsAuditing = AppGlobal.GetIsAuditing(AppGlobal.StrToInt(Bp.LoginCommID), TypeRule.TWAuditType.AllFees, Bp.LoginSQLConnStr);
            // The settings filter starts from the login community and adds building, customer type
            // and cost filters only when supplied.
            string filterstr = "  and CommID = " + Bp.LoginCommID + " ";
            string HouseIDsStr = "";
            if (Data.Columns.Contains("BuildSNums"))
            {
                HouseIDsStr = row["BuildSNums"].ToString();
            }
            if (HouseIDsStr.ToString() != "")
            {
                // Request column BuildSNums is matched against column BuildSNum here, as an IN
                // list.
                filterstr = filterstr + " And BuildSNum in (" + SqlIds(HouseIDsStr.ToString()) + ") ";
            }
            string CustTypeIDstr = "";
            if (Data.Columns.Contains("CustTypeID"))
            {
                CustTypeIDstr = row["CustTypeID"].ToString();
            }
            if (CustTypeIDstr.ToString() != "")
            {
                // A CustTypeID that AppGlobal.StrToLong turns into 0 adds no clause, so "0"
                // selects every customer type.
                if (AppGlobal.StrToLong(CustTypeIDstr.ToString()) != 0L)
                {
                    filterstr = filterstr + " And CustTypeID = " + SqlIds(CustTypeIDstr.ToString()) + " ";
                }
            }
            if (CostIDsStr.ToString() != "")
            {
                filterstr = filterstr + " And CostID in (" + SqlIds(CostIDsStr.ToString()) + ") ";
            }
            string FilterStr = filterstr;

            // The filter reaches HSPR_CostStanSetting_Base_Filter in the SQLEx property of the
            // TbHSPRCostStanSetting passed by ref. The settings it returns drive what the worker
            // generates.
            TbHSPRCostStanSetting SearchContent = new TbHSPRCostStanSetting();
            SearchContent.SQLEx = FilterStr;
            VelneRo SerBD = new VelneRo(Bp.LoginSQLConnStr);

            DataTable SearchTable = SerBD.HSPR_CostStanSetting_Base_Filter(ref SearchContent);
            // The result table is copied into a new DataSet before SearchTable is disposed. The
            // copy becomes feesWork.myDataSet, so the worker never holds the disposed table.
            System.Data.DataSet cosSetDataSet = new System.Data.DataSet();
            cosSetDataSet.Tables.Add(SearchTable.Copy());
            SearchTable.Dispose();
            this.feesWork.myDataSet = cosSetDataSet;

            this.feesWork.SQLConnStr = Bp.LoginSQLConnStr;
            this.feesWork.iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            this.feesWork.iCreYear1 = AppGlobal.StrToInt(CreYearStr1.ToString());
            this.feesWork.iCreMonth1 = AppGlobal.StrToInt(CreMonthStr1.ToString());
            this.feesWork.UserCode = Bp.LoginUserCode;
            this.feesWork.UserRoles = Bp.LoginRoles;
            this.feesWork.BuildNames = BuildNames.ToString();
            this.feesWork.CustTypeName = CustTypeNameers1;
            this.feesWork.CostIDs = CostIDsStr.ToString();
            this.feesWork.CostNames = CostNames.ToString();
            this.feesWork.bIsAuditing = bIsAuditing;
            // ResultsOmit is replaced with an empty builder on each call. Messages from an earlier
            // run of the shared worker therefore do not reach this reply.
            this.feesWork.ResultsOmit = new StringBuilder("");
            this.feesWork.dowork();
            // Reply rules: BgWorkState.完成 with omit messages gives "true|" plus those messages.
            // BgWorkState.完成 with none, or any state other than the two tested, gives "".
            // BgWorkState.发生错误 gives "false|" plus ErrMsg.
            if (this.feesWork.State == BgWorkState.完成)
            {
                if (this.feesWork.ResultsOmit.ToString() != "")
                {
                    NewStr2 = "true|" + this.feesWork.ResultsOmit.ToString();
                }
            }
            else if (this.feesWork.State == BgWorkState.发生错误)
            {
                    NewStr2 = "false|" + this.feesWork.ErrMsg.ToString();
            }
            return NewStr2;
        }

        /// <summary>
        /// Returns a message blocking work on an earlier month. The message is returned only when
        /// the year/month is set, HSPR_FeesOffSet_Check is true for the first day of that month
        /// against now, and HSPR_CostItem_CheckIsCre is false for the given cost IDs. In every
        /// other case it returns "".
        /// </summary>
        private string CheckFees_IsMonth(int iCommID, int iYear, int iMonth, string SQLConnStr, string strCostIDs)
        {
            bool isdate = false;
            bool costcre = new VelneRo(SQLConnStr).HSPR_CostItem_CheckIsCre(iCommID, strCostIDs);
            string result = "";
            // year * 100 + month folds the pair into one number. Year 0 with month 0 gives 0 and
            // skips the database check, while any positive combination goes through
            // AppGlobal.CheckDate(year, month, 1).
            if ((iYear * 100) + iMonth > 0)
            {
                DateTime okdate = AppGlobal.CheckDate(iYear, iMonth, 1);
                DateTime now = DateTime.Now;
                 
                    isdate = new VelneRo(SQLConnStr).HSPR_FeesOffSet_Check(iCommID, now, okdate);
                if (isdate && !costcre)
                {
                    result = "不能操作往月的费用!";
                }
                else
                {
                    isdate = false;
                    result = "";
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a message when the month falls in a closed period. If year and month are both
        /// non-zero, it builds the text range from day 1 00:00:00 to day 31 23:59:59 through
        /// AppGlobal.CheckDateTime. It then asks HSPR_RecknoFees_Check about the community and, if
        /// that is true, quotes both bounds in the message. A zero year or month gives "".
        /// </summary>
        private string RecknoFees_Check(int iYear, int iMonth, string CommID, string ConnStr)
        {
            bool isdate = false;
            string result = "";
            if ((iYear != 0) && (iMonth != 0))
            {
                int iCommID = AppGlobal.StrToInt(CommID);
                string DayBegin = AppGlobal.CheckDateTime(iYear.ToString(), iMonth.ToString(),
                    "1", "0", "0", "0");

                string DayEnd = AppGlobal.CheckDateTime(iYear.ToString(), iMonth.ToString(),
                    "31", "23", "59", "59");

                isdate = new VelneRo(ConnStr).HSPR_RecknoFees_Check(iCommID, DayBegin, DayEnd);

                if (isdate)
                {
                    result = DayBegin + "到" + DayEnd + "期间内已经财务扎账！";
                }
            }
            return result;
        }

        /// <summary>
        /// Returns every uncharged fee (IsCharge null or 0) of one room or customer in the
        /// community, unpaged. The JSON comes from JSONHelper.DataTableToEasyUiJson with the row
        /// count as the total.
        /// </summary>
        private string OneCustFeesSearch(DataTable Data)
        {
            string RoomID = "";
            string CustID = "";
            string CostIDstr = "";
            string HandIDstr = "";
            StringBuilder str = new StringBuilder();
            DataRow row = Data.Rows[0];
            str.Append("  and CommID = " + Bp.LoginCommID + " and isnull(IsCharge,0) = 0 ");
            if (Data.Columns.Contains("CustID"))
            {
                CustID = row["CustID"].ToString();
            }
            if (Data.Columns.Contains("RoomID"))
            {
                RoomID = row["RoomID"].ToString();
            }
            if (Data.Columns.Contains("CostID"))
            {
                CostIDstr = row["CostID"].ToString();
            }
            if (Data.Columns.Contains("HandID"))
            {
                HandIDstr = row["HandID"].ToString();
            }
            // The cost filter is an IN list. For example CostID "5,8" adds " And CostID in( 5,8
            // )".
            if (CostIDstr.ToString() != "")
            {
                str.Append(" And CostID in( " + SqlIds(CostIDstr.ToString()) + " )");
            }
            // CustID, RoomID and HandID are added only when AppGlobal.StrToLong gives a non-zero
            // value. A "0" therefore adds no clause for that key.
            if (AppGlobal.StrToLong(CustID.ToString()) != 0L)
            {
                str.Append(" And CustID = " + SqlIds(CustID.ToString()) + " ");
            }
            if (AppGlobal.StrToLong(RoomID.ToString()) != 0L)
            {
                str.Append(" And RoomID = " + SqlIds(RoomID.ToString()) + " ");
            }
            if (AppGlobal.StrToLong(HandIDstr.ToString()) != 0L)
            {
                str.Append(" And HandID = " + SqlIds(HandIDstr.ToString()) + " ");
            }

            TbHSPRFees SearchContent = new TbHSPRFees();
                   // When both RoomID and CustID are empty the filter becomes " and 1<0", which
                   // matches nothing and returns an empty grid. A key equal to "0" still counts as
                   // supplied here, even though no clause was added for it, so only the community
                   // and IsCharge conditions apply.
                   if ((RoomID != "") || (CustID != ""))
                   {
                        SearchContent.SQLEx = str.ToString();
                   }
                   else
                   {
                        SearchContent.SQLEx = " and 1<0";
                   }
            // This query runs on Bp.ContionString_Burst_Charge_Main, while FeesBatchCre and
            // FeesAreaSearch use Bp.LoginSQLConnStr.
            VelneRo SerBD = new VelneRo(Bp.ContionString_Burst_Charge_Main);

            DataTable SearchTable = SerBD.HSPR_Fees_Base_Filter(ref SearchContent);
            string JsonStr = JSONHelper.DataTableToEasyUiJson(SearchTable.Rows.Count, SearchTable);
            return JsonStr;
        }

        /// <summary>
        /// Builds the community filter plus an IncidentID equality when the IncidentID column is
        /// present and non-empty. Without an IncidentID, every fee row of the community matches.
        /// </summary>
        private string IncidentFeesSearchSQL(DataTable Data)
        {
            string IncidentIDstr = string.Empty;
            DataRow row = Data.Rows[0];
            string sqlFilter = "  and CommID = " + Bp.LoginCommID + " ";
            if (Data.Columns.Contains("IncidentID"))
            {
                IncidentIDstr = row["IncidentID"].ToString();
            }
            if (IncidentIDstr != string.Empty)
            {
                sqlFilter = sqlFilter + " And IncidentID = " + SqlIds(IncidentIDstr.ToString()) + " ";
            }
            return sqlFilter;
        }

        /// <summary>
        /// Builds the filter for the general fee search. It starts with "  and CommID = &lt;id&gt;
        /// " in exactly that spacing, which FeesSearch later rewrites when a FromIndex community is
        /// given.
        /// </summary>
        private string FeesSearchSQL(DataTable Data)
        {
            string RoomID = "";
            string CustID = "";
            string CostIDstr = "";
            string ParkIDstr = "";
            string BuildSNums = "";
            DataRow row = Data.Rows[0];
            if (Data.Columns.Contains("CustID"))
            {
                CustID = row["CustID"].ToString();
            }
            if (Data.Columns.Contains("RoomID"))
            {
                RoomID = row["RoomID"].ToString();
            }
            if (Data.Columns.Contains("CostID"))
            {
                CostIDstr = row["CostID"].ToString();
            }
            if (Data.Columns.Contains("ParkID"))
            {
                ParkIDstr = row["ParkID"].ToString();
            }
            if (Data.Columns.Contains("BuildSNums"))
            {
                BuildSNums = row["BuildSNums"].ToString();
            }
            string CommIDStr = Bp.LoginCommID;
            // When Bp.LoginCommID is "0" or empty, the first six characters of CustID stand in for
            // the community. CustID must then have at least six characters or Substring throws.
            if ((CommIDStr == "0") || (CommIDStr == ""))
            {
                CommIDStr = CustID.Substring(0, 6);
            }
            string sqlFilter = "  and CommID = " + SqlIds(CommIDStr) + " ";
            // If no room, customer or building is given, the filter is narrowed to RoomID = 0 And
            // CustID = 0. If any one is given that guard is dropped and only the supplied keys are
            // added. For example BuildSNums "4,9" alone gives " And BuildSNum in (4,9) ".
            if (RoomID.ToString() == "" && CustID.ToString() == "" && string.IsNullOrEmpty(BuildSNums))
            {
                sqlFilter += " And RoomID = 0 And CustID = 0 ";
            }
            else
            {
                if (RoomID.ToString() != "")
                {
                    sqlFilter = sqlFilter + " And RoomID = " + SqlIds(RoomID.ToString()) + " ";
                }
                if (CustID.ToString() != "")
                {
                    sqlFilter = sqlFilter + " And CustID = " + SqlIds(CustID.ToString()) + " ";
                }
                if (!string.IsNullOrEmpty(BuildSNums))
                {
                    sqlFilter = sqlFilter + " And BuildSNum in (" + SqlIds(BuildSNums.ToString()) + ") ";
                }
            }
            // CostID and ParkID are single equalities here, unlike the IN lists used in
            // FeesAreaSearch and FeesBatchDelSearch.
            if (CostIDstr.ToString() != "")
            {
                sqlFilter = sqlFilter + " And CostID = " + SqlIds(CostIDstr.ToString()) + " ";
            }
            if (ParkIDstr.ToString() != "")
            {
                sqlFilter = sqlFilter + " And ParkID = " + SqlIds(ParkIDstr.ToString()) + " ";
            }
            
            return sqlFilter;
        }

        /// <summary>
        /// Shared pager behind four filter builders. It can redirect the query to another
        /// community, then appends "And IsCharge = 0 " and pages view_HSPR_Fees_SearchFilter sorted
        /// by CustID, RoomID, CostID.
        /// </summary>
        private string FeesSearch(DataTable Data, string strSQL)
        {
            int pageCount;
            int recordCount;
            DataRow row = Data.Rows[0];
            string fromIndex = Bp.LoginCommID;
            string commBurstConnectonStr = Bp.ContionString_Burst_Charge_Main;
            // A non-empty FromIndex switches the connection through Bp.GetBurstConnection(id,
            // "Charge", "Main") and also the CommID clause. The Replace matches only the exact
            // text "and CommID = <login id> ". For example, login 101 with FromIndex 205 turns
            // "and CommID = 101 " into "and CommID = 205 ". A clause built with other spacing or
            // other id text is left as it was.
            if (row.Table.Columns.Contains("FromIndex"))
            {
                string fromIndexCommID = row["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(fromIndexCommID))
                {
                    fromIndex = fromIndexCommID;
                    commBurstConnectonStr = Bp.GetBurstConnection(fromIndexCommID, "Charge", "Main");
                    strSQL = strSQL.Replace("and CommID = " + SqlIds(Bp.LoginCommID) + " ", "and CommID = " + SqlIds(fromIndex) + " ");
                }
            }
            // The appended clause has no leading space. The builders feeding this method end in a
            // space or in a closing quote.
            strSQL = strSQL + "And IsCharge = 0 ";
            string viewname = "view_HSPR_Fees_SearchFilter WITH(NOLOCK) ";
            // With no login connection string and no corp ID set, the first four characters of
            // CustID select a connection string that is stored in Bp.LoginSQLConnStr for later
            // calls. For example "12345678" gives "1234". This path needs a CustID column, and the
            // paged query below still runs on commBurstConnectonStr.
            if (Bp.LoginSQLConnStr == "")
            {
                if (Bp.LoginCorpID == "")
                {
                    if (row["CustID"].ToString().Length > 4)
                    {
                        string corpCode = row["CustID"].ToString().Substring(0, 4);
                        Bp.LoginSQLConnStr = new VelneRo().GetConnStr(corpCode);
                    }
                }
            }
            System.Data.DataSet ds = BaseGetData.GetList(commBurstConnectonStr, out pageCount, out recordCount, strSQL.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "CustID,RoomID,CostID", 0, viewname, "FeesID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// Pages the same fee view as FeesSearch but without the IsCharge clause, so charged and
        /// uncharged fees of the incident both appear. "And 1=1 " leaves the filter's meaning
        /// unchanged.
        /// </summary>
        private string IncidentFeesSearch(DataTable Data, string strSQL)
        {
            int pageCount;
            int recordCount;
            DataRow row = Data.Rows[0];
            strSQL = strSQL + "And 1=1 ";
            string viewname = "view_HSPR_Fees_SearchFilter WITH(NOLOCK) ";
            System.Data.DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strSQL.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "CustID,RoomID,CostID", 0, viewname, "FeesID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// Builds the filter for fees that may be deleted in bulk. A fee qualifies while it still
        /// owes money (DebtsAmount &gt; 0) and is not charged, banked, frozen, property-flagged or
        /// prepaid. It must also fall in a FeesDueDate window, with optional RoomID, CustID, HandID
        /// and CostIDs.
        /// </summary>
        private string FeesBatchDelSearch(DataTable Data)
        {
            string RoomIDstr = "";
            string CustIDstr = "";
            string HandIDstr = "";
            DataRow row = Data.Rows[0];
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string CreYear1Str = "";
            if (Data.Columns.Contains("CreYear1"))
            {
                CreYear1Str = row["CreYear1"].ToString();
            }
            string CreMonth1Str = "";
            if (Data.Columns.Contains("CreMonth1"))
            {
                CreMonth1Str = row["CreMonth1"].ToString();
            }
            string CreDay1Str = "";
            if (Data.Columns.Contains("CreDay1"))
            {
                CreDay1Str = row["CreDay1"].ToString();
            }
            string CreYear2Str = "";
            if (Data.Columns.Contains("CreYear2"))
            {
                CreYear2Str = row["CreYear2"].ToString();
            }
            string CreMonth2Str = "";
            if (Data.Columns.Contains("CreMonth2"))
            {
                CreMonth2Str = row["CreMonth2"].ToString();
            }
            string CreDay2Str = "";
            if (Data.Columns.Contains("CreDay2"))
            {
                CreDay2Str = row["CreDay2"].ToString();
            }
            int Year1 = AppGlobal.StrToInt(CreYear1Str.ToString());
            int Month1 = AppGlobal.StrToInt(CreMonth1Str.ToString());
            int Day1 = AppGlobal.StrToInt(CreDay1Str.ToString());
            int Year2 = AppGlobal.StrToInt(CreYear2Str.ToString());
            int Month2 = AppGlobal.StrToInt(CreMonth2Str.ToString());
            int Day2 = AppGlobal.StrToInt(CreDay2Str.ToString());
            // Missing date parts remain empty strings before AppGlobal.StrToInt and
            // AppGlobal.CheckDate produce the window bounds.
            string BeginDay = AppGlobal.CheckDate(Year1.ToString(), Month1.ToString(), Day1.ToString());
            string EndDay = AppGlobal.CheckDate(Year2.ToString(), Month2.ToString(), Day2.ToString());
            string filterstr = "  and CommID = " + iCommID.ToString() + " ";
            // isnull(…, 0) makes a NULL flag count as 0, so rows whose flags were never set stay
            // eligible. Rows with a NULL DebtsAmount count as 0 and are excluded.
            filterstr += " and isnull(IsCharge,0) = 0 and isnull(IsBank,0) = 0 and isnull(IsFreeze,0) = 0 and isnull(IsProperty,0) = 0 and isnull(IsPrec,0) = 0 and isnull(DebtsAmount,0) > 0 ";
            if (Data.Columns.Contains("CustID"))
            {
                CustIDstr = row["CustID"].ToString();
            }
            if (Data.Columns.Contains("RoomID"))
            {
                RoomIDstr =  row["RoomID"].ToString();
            }
            if (Data.Columns.Contains("HandID"))
            {
                HandIDstr = row["HandID"].ToString();
            }
            string CostIDsStr = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDsStr = row["CostIDs"].ToString();
            }
            if (RoomIDstr.ToString() != "")
            {
                filterstr = filterstr + " And RoomID = " + SqlIds(RoomIDstr.ToString()) + " ";
            }
            if (CustIDstr.ToString() != "")
            {
                filterstr = filterstr + " And CustID = " + SqlIds(CustIDstr.ToString()) + " ";
            }
            // HandID is written from the parsed long rather than the raw text, and is skipped when
            // it parses to 0.
            long HandID = AppGlobal.StrToLong(HandIDstr.ToString());
            if (HandIDstr != "" && HandID != 0L)
            {
                filterstr = filterstr + " And HandID = " + HandID.ToString() + " ";
            }
            if (CostIDsStr.ToString() != "")
            {
                filterstr = filterstr + " and CostID in (" + SqlIds(CostIDsStr.ToString()) + ") ";
            }
            // The window compares FeesDueDate inclusively at both ends. FeesAccoutDuedateSearch
            // has the same shape but filters AccountsDueDate.
            return (((filterstr + " and FeesDueDate between '" + BeginDay + "' and '" + EndDay + "'")));
        }

        /// <summary>
        /// Uses the same eligibility flags and optional keys as FeesBatchDelSearch, but the date
        /// window applies to AccountsDueDate. This is the list FeesAccoutDuedate then updates.
        /// </summary>
        private string FeesAccoutDuedateSearch(DataTable Data)
        {
            string RoomIDstr = "";
            string CustIDstr = "";
            string HandIDstr = "";
            DataRow row = Data.Rows[0];
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string CreYear1Str = "";
            if (Data.Columns.Contains("CreYear1"))
            {
                CreYear1Str = row["CreYear1"].ToString();
            }
            string CreMonth1Str = "";
            if (Data.Columns.Contains("CreMonth1"))
            {
                CreMonth1Str = row["CreMonth1"].ToString();
            }
            string CreDay1Str = "";
            if (Data.Columns.Contains("CreDay1"))
            {
                CreDay1Str = row["CreDay1"].ToString();
            }
            string CreYear2Str = "";
            if (Data.Columns.Contains("CreYear2"))
            {
                CreYear2Str = row["CreYear2"].ToString();
            }
            string CreMonth2Str = "";
            if (Data.Columns.Contains("CreMonth2"))
            {
                CreMonth2Str = row["CreMonth2"].ToString();
            }
            string CreDay2Str = "";
            if (Data.Columns.Contains("CreDay2"))
            {
                CreDay2Str = row["CreDay2"].ToString();
            }
            string CostIDsStr = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDsStr = row["CostIDs"].ToString();
            }
            int Year1 = AppGlobal.StrToInt(CreYear1Str.ToString());
            int Month1 = AppGlobal.StrToInt(CreMonth1Str.ToString());
            int Day1 = AppGlobal.StrToInt(CreDay1Str.ToString());
            int Year2 = AppGlobal.StrToInt(CreYear2Str.ToString());
            int Month2 = AppGlobal.StrToInt(CreMonth2Str.ToString());
            int Day2 = AppGlobal.StrToInt(CreDay2Str.ToString());
            string BeginDay = AppGlobal.CheckDate(Year1.ToString(), Month1.ToString(), Day1.ToString());
            string EndDay = AppGlobal.CheckDate(Year2.ToString(), Month2.ToString(), Day2.ToString());
            string filterstr = "  and CommID = " + iCommID.ToString() + " ";
            filterstr += " and isnull(IsCharge,0) = 0 and isnull(IsBank,0) = 0 and isnull(IsFreeze,0) = 0 and isnull(IsProperty,0) = 0 and isnull(IsPrec,0) = 0 and isnull(DebtsAmount,0) > 0 ";
            if (Data.Columns.Contains("CustID"))
            {
                CustIDstr = row["CustID"].ToString();
            }
            if (Data.Columns.Contains("RoomID"))
            {
                RoomIDstr = row["RoomID"].ToString();
            }
            if (Data.Columns.Contains("HandID"))
            {
                HandIDstr = row["HandID"].ToString();
            }
            if (RoomIDstr.ToString() != "")
            {
                filterstr = filterstr + " And RoomID = " + SqlIds(RoomIDstr.ToString()) + " ";
            }
            if (CustIDstr.ToString() != "")
            {
                filterstr = filterstr + " And CustID = " + SqlIds(CustIDstr.ToString()) + " ";
            }
            long HandID = AppGlobal.StrToLong(HandIDstr.ToString());
            if (HandIDstr != "" && HandID != 0L)
            {
                filterstr = filterstr + " And HandID = " + HandID.ToString() + " ";
            }
            // CostIDs is skipped here even when it holds only whitespace, whereas
            // FeesBatchDelSearch tests only for "".
            if (!string.IsNullOrWhiteSpace(CostIDsStr))
            {
                filterstr = filterstr + " and CostID in (" + SqlIds(CostIDsStr.ToString()) + ") ";
            }
            return (((filterstr + " and AccountsDueDate between '" + BeginDay + "' and '" + EndDay + "'")));
        }

        /// <summary>
        /// Pages view_HSPR_FeesMeterAdd_Filter for rows staged under the current user code in this
        /// community with OwnerCustID &gt; 0, sorted by IID. FeesMeterFeesCre reads through
        /// HSPR_FeesMeterAdd_Filter with the same filter text, so it posts exactly the rows this
        /// grid shows.
        /// </summary>
        private string FeesMeterAddSearch(DataTable Data)
        {
            int pageCount;
            int recordCount;
            string isSearch = "";
            DataRow row = Data.Rows[0];
            string filterstr = " and CommID = " + Bp.LoginCommID + " and UserCode = '" + Bp.LoginUserCode + "' and OwnerCustID > 0 ";
            if (Data.Columns.Contains("IsSearch"))
            {
                isSearch = row["IsSearch"].ToString();
            }
            // IsSearch "-1" replaces the whole filter with " and 1<0", so the grid comes back
            // empty. Any other value keeps the user and community filter.
            if (isSearch == "-1")
            {
                filterstr = " and 1<0";
            }
            string viewname = "view_HSPR_FeesMeterAdd_Filter";
            System.Data.DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, filterstr.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "IID", 0, viewname, "IID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// Stages meter rows for the current user. It collects room IDs from SelRoomIDs and,
        /// optionally, from every non-deleted room of one building, then stores them under a fresh
        /// GUID with AppGlobal.InsRoomID. Next it calls HSPR_FeesMeterAdd_Cre with that GUID and
        /// the parsed meter type, price, cost, period, region, customer type, charge type, customer
        /// and room. Returns "True", or the exception message, stack trace and source joined
        /// together.
        /// </summary>
        private string CreData(DataTable Data)
        {
            try
            {
                int intCommID = AppGlobal.StrToInt(Bp.LoginCommID);
                string intUserCode = Bp.LoginUserCode;
                DataRow row = Data.Rows[0];
                string MeterType = "";
                if (Data.Columns.Contains("MeterType"))
                {
                    MeterType = row["MeterType"].ToString();
                }
                string MeterPrice = "";
                if (Data.Columns.Contains("MeterPrice"))
                {
                    MeterPrice = row["MeterPrice"].ToString();
                }
                string costIDstr = "";
                if (Data.Columns.Contains("CostID"))
                {
                    costIDstr = row["CostID"].ToString();
                }
                string CreYear1Str = "";
                if (Data.Columns.Contains("CreYear1"))
                {
                    CreYear1Str = row["CreYear1"].ToString();
                }
                string CreMonth1Str = "";
                if (Data.Columns.Contains("CreMonth1"))
                {
                    CreMonth1Str = row["CreMonth1"].ToString();
                }
                string RegionSNum = "";
                if (Data.Columns.Contains("RegionSNum"))
                {
                    RegionSNum = row["RegionSNum"].ToString();
                }
                string CustTypeID = "";
                if (Data.Columns.Contains("CustTypeID"))
                {
                    CustTypeID = row["CustTypeID"].ToString();
                }
                string ChargeTypeID = "";
                if (Data.Columns.Contains("ChargeTypeID"))
                {
                    ChargeTypeID = row["ChargeTypeID"].ToString();
                }
                string CustIDStr = "";
                if (Data.Columns.Contains("CustID"))
                {
                    CustIDStr = row["CustID"].ToString();
                }
                string RoomIDStr = "";
                if (Data.Columns.Contains("RoomID"))
                {
                    RoomIDStr = row["RoomID"].ToString();
                }
                string strSelRoomIDsstr = "";
                if (Data.Columns.Contains("SelRoomIDs"))
                {
                    // SelRoomIDs is '|'-separated with a leading separator. After '|' becomes ',',
                    // the first character is dropped. For example "|12|15" becomes ",12,15" and
                    // then "12,15".
                    strSelRoomIDsstr = row["SelRoomIDs"].ToString().Replace("|", ",");
                    if (strSelRoomIDsstr.Length > 0)
                    {
                        strSelRoomIDsstr = strSelRoomIDsstr.Substring(1, strSelRoomIDsstr.Length - 1);
                    }
                }
                string BuildSNum = "";
                if (Data.Columns.Contains("BuildSNum"))
                {
                    BuildSNum = row["BuildSNum"].ToString();
                }
                // For a given BuildSNum, the building's non-deleted rooms in the login community
                // are read on Bp.LoginSQLConnStr. A room is appended only when its ID text does
                // not already occur in the list, so "12,15" plus room 20 gives "12,15,20".
                if (BuildSNum != "")
                {
                    // BuildSNum is compared as quoted text and escaped with SqlText, while the
                    // other keys in this class go through SqlIds.
                    string RoomFilterSQL = " and IsDelete = 0 and CommID = " + Bp.LoginCommID + " and BuildSNum = '" + SqlText(BuildSNum) + "' ";

                    TbHSPRRoom RoomC = new TbHSPRRoom();
                    RoomC.SQLEx = RoomFilterSQL;
                    VelneRo bllObj = new VelneRo(Bp.LoginSQLConnStr);

                    DataTable RoomTable = bllObj.HSPR_Room_Base_Filter(ref RoomC);
                    if (RoomTable.Rows.Count > 0)
                    {
                        foreach (DataRow rw in RoomTable.Rows)
                        {
                            if (strSelRoomIDsstr.IndexOf(rw["RoomID"].ToString()) < 0)
                            {
                                strSelRoomIDsstr = strSelRoomIDsstr + "," + rw["RoomID"].ToString();
                            }
                        }
                    }
                }
                // Each parsed value goes to HSPR_FeesMeterAdd_Cre in this order. A missing column
                // reaches it as whatever the AppGlobal converters return for "".
                int intMeterType = AppGlobal.StrToInt(MeterType);
                decimal dclMeterPrice = AppGlobal.StrToDec(MeterPrice);
                long longCostID = AppGlobal.StrToLong(costIDstr);
                int sintCreYear = AppGlobal.StrToInt(CreYear1Str);
                int sintCreMonth = AppGlobal.StrToInt(CreMonth1Str);
                int intRegionSNum = AppGlobal.StrToInt(RegionSNum.ToString());
                long longCustTypeID = AppGlobal.StrToLong(CustTypeID.ToString());
                long longChargeTypeID = AppGlobal.StrToLong(ChargeTypeID.ToString());
                long longCustID = AppGlobal.StrToLong(CustIDStr.ToString());
                long longRoomID = AppGlobal.StrToLong(RoomIDStr.ToString());
                // The GUID ties the room IDs written by InsRoomID to this single
                // HSPR_FeesMeterAdd_Cre call. Both calls use Bp.ContionString_Burst_Charge_Main,
                // so the staged rooms and the creation run against the same database.
                string KeyValue2 = Guid.NewGuid().ToString();
                string UserCode = Bp.LoginUserCode;
                string strInsRoomIDs = strSelRoomIDsstr.ToString();
                AppGlobal.InsRoomID(strInsRoomIDs, UserCode, KeyValue2, Bp.ContionString_Burst_Charge_Main);
                VelneRo bllObj2 = new VelneRo(Bp.ContionString_Burst_Charge_Main);
                bllObj2.HSPR_FeesMeterAdd_Cre(
                                             intCommID, 
                                             intUserCode, 
                                             intMeterType, 
                                             dclMeterPrice, 
                                             longCostID, 
                                             sintCreYear, 
                                             sintCreMonth, 
                                             intRegionSNum, 
                                             longCustTypeID, 
                                             longChargeTypeID, 
                                             longCustID, 
                                             longRoomID, 
                                             UserCode, 
                                             KeyValue2);
                return "True";
            }
            catch (Exception ex)
            {
                // The exception becomes the reply text instead of being rethrown, so Operate
                // passes it back like any other result.
                return (ex.Message + ex.StackTrace + ex.Source);
            }
        }

        /// <summary>
        /// Posts the staged meter rows as fees through the audit tables. It inserts one
        /// TbHSPRAuditingFees header with CreateType 4 and then one detail per staged row of this
        /// user. When the community needs no auditing, it calls the audit methods for the header
        /// and each detail at once. Returns true unless an exception occurs, and Result gets a
        /// prompt only when auditing is required.
        /// </summary>
        private bool FeesMeterFeesCre(DataTable Data, ref string Result)
        {
            string filterstr ;
            DataTable table2;
            try
            {
                DataRow row = Data.Rows[0];
                string CostIDs = "";
                if (Data.Columns.Contains("CostID"))
                {
                    CostIDs = row["CostID"].ToString();
                }
                string CreYear1Str = "";
                if (Data.Columns.Contains("CreYear1"))
                {
                    CreYear1Str = row["CreYear1"].ToString();
                }
                string CreMonth1Str = "";
                if (Data.Columns.Contains("CreMonth1"))
                {
                    CreMonth1Str = row["CreMonth1"].ToString();
                }
                string MeterType = "";
                if (Data.Columns.Contains("MeterType"))
                {
                    MeterType = row["MeterType"].ToString();
                }
                string MeterPrice = "";
                if (Data.Columns.Contains("MeterPrice"))
                {
                    MeterPrice = row["MeterPrice"].ToString();
                }
                string CostNames = "";
                if (Data.Columns.Contains("CostName"))
                {
                    CostNames = row["CostName"].ToString();
                }
                int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                int CreYear1 = AppGlobal.StrToInt(CreYear1Str.ToString());
                int CreMonth1 = AppGlobal.StrToInt(CreMonth1Str.ToString());
                string CostIDsStr = CostIDs.ToString();
                // The auditing flag is read on Bp.LoginSQLConnStr, while the header and details
                // are written on the charge-main connection.
                bool bIsAuditing = AppGlobal.GetIsAuditing(AppGlobal.StrToInt(Bp.LoginCommID), TypeRule.TWAuditType.AllFees, Bp.LoginSQLConnStr);
                long Result2 = 0L;
                long DetailID2 = 0L;
                int CreateType = 4;
                long CostID = AppGlobal.StrToLong(CostIDs.ToString());
                // BCreRange records the request as labelled text. Beyond 250 characters it is cut
                // to 250 and a four-character suffix is added, so the stored text never exceeds
                // 254 characters.
                string BCreRange = "表计类型：" + MeterType;
                BCreRange = ((BCreRange + "/补差单价：" + MeterPrice) + "/年月：" + CreYear1Str + "年" + CreMonth1Str + "月") + "/费用：" + CostNames;
                if (BCreRange.Length > 250)
                {
                    BCreRange = BCreRange.Substring(0, 250) + "...等";
                }
                TbHSPRAuditingFees UpContent = new TbHSPRAuditingFees();
                UpContent.AuditID = 0L;
                UpContent.AuditType = TypeRule.TWAuditType.AllFees;
                UpContent.BCreUserCode = Bp.LoginUserCode;
                UpContent.BCreDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                UpContent.BCreRange = BCreRange;
                UpContent.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                UpContent.CostID = CostID;
                UpContent.CreYear = CreYear1;
                UpContent.CreMonth = CreMonth1;
                // The single period and the start and end periods of the header all hold the one
                // requested year and month.
                UpContent.CreYear1 = CreYear1;
                UpContent.CreMonth1 = CreMonth1;
                UpContent.CreYear2 = CreYear1;
                UpContent.CreMonth2 = CreMonth1;
                UpContent.CreateType = CreateType;
                VelneRo BllObj = new VelneRo(Bp.ContionString_Burst_Charge_Main);
                // Result2 is the new header's ID. It links every detail inserted below and is
                // passed to both audit calls.
                Result2 = BllObj.HSPR_AuditingFees_Base_Insert(ref UpContent);
                // Without auditing, HSPR_AuditingFees_Audit is called with result 1 on the new
                // header before any detail exists. The details get their own audit call in the
                // loop further down.
                if (!bIsAuditing)
                {
                    int iResult = 1;
                    new VelneRo(Bp.LoginSQLConnStr).HSPR_AuditingFees_Audit(Result2, iResult, Bp.LoginUserCode, Bp.LoginRoles);
                }
                // This filter text is identical to FeesMeterAddSearch's, so the rows posted are
                // those that grid listed for this user.
                filterstr = " and CommID = " + Bp.LoginCommID + " and UserCode = '" + Bp.LoginUserCode + "' and OwnerCustID > 0 ";
                table2 = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesMeterAdd_Filter(filterstr);
                // One detail object is reused for every staged row. AuditID is set once and shared
                // by all details, and every other field is reassigned per row before each insert.
                TbHSPRAuditingFeesDetail UpContentDetail = new TbHSPRAuditingFeesDetail();
                UpContentDetail.AuditID = Result2;
                foreach (DataRow rw in table2.Rows)
                {
                    UpContentDetail.CommID = AppGlobal.StrToInt(rw["CommID"].ToString());
                    UpContentDetail.CostID = AppGlobal.StrToLong(rw["CostID"].ToString());
                    UpContentDetail.CustID = AppGlobal.StrToLong(rw["OwnerCustID"].ToString());
                    UpContentDetail.RoomID = AppGlobal.StrToLong(rw["RoomID"].ToString());
                    // FeesDueDate also becomes AccountsDueDate, and LastListDate and ListDate
                    // become the fee's start and end dates. The row's Amount, TotalDosage and
                    // Price are stored as due amount, calculated amount and calculated standard
                    // under the Dosage formula.
                    UpContentDetail.FeesDueDate = rw["FeesDueDate"].ToString();
                    UpContentDetail.FeesStateDate = rw["LastListDate"].ToString();
                    UpContentDetail.FeesEndDate = rw["ListDate"].ToString();
                    UpContentDetail.DueAmount = AppGlobal.StrToDec(rw["Amount"].ToString());
                    UpContentDetail.StanFormula = TypeRule.TWStanFormula.Dosage;
                    UpContentDetail.CalcAmount = rw["TotalDosage"].ToString();
                    UpContentDetail.CalcStan = rw["Price"].ToString();
                    UpContentDetail.CorpStanID = 0L;
                    UpContentDetail.StanID = 0L;
                    UpContentDetail.HandID = 0L;
                    UpContentDetail.MeterSign = "";
                    UpContentDetail.ChargeCycle = 0;
                    UpContentDetail.AccountsDueDate = rw["FeesDueDate"].ToString();
                    // StanMemo ends as
                    // "StartDegree:a|EndDegree:b|Dosage:c|ExtraDosage:d|OldDosage:e|TotalDosage:f|Price:g"
                    // taken from the staged row. For example start 100 and end 130 begin it with
                    // "StartDegree:100|EndDegree:130|".
                    string StanMemo = "";
                    if (StanMemo != "")
                    {
                        StanMemo = StanMemo + "|StartDegree:" + rw["StartDegree"].ToString();
                    }
                    else
                    {
                        StanMemo = "StartDegree:" + rw["StartDegree"].ToString();
                    }
                    if (StanMemo != "")
                    {
                        StanMemo = StanMemo + "|EndDegree:" + rw["EndDegree"].ToString();
                    }
                    else
                    {
                        StanMemo = "EndDegree:" + rw["EndDegree"].ToString();
                    }
                    if (StanMemo != "")
                    {
                        StanMemo = StanMemo + "|Dosage:" + rw["Dosage"].ToString();
                    }
                    else
                    {
                        StanMemo = "Dosage:" + rw["Dosage"].ToString();
                    }
                    if (StanMemo != "")
                    {
                        StanMemo = StanMemo + "|ExtraDosage:" + rw["ExtraDosage"].ToString();
                    }
                    else
                    {
                        StanMemo = "ExtraDosage:" + rw["ExtraDosage"].ToString();
                    }
                    if (StanMemo != "")
                    {
                        StanMemo = StanMemo + "|OldDosage:" + rw["OldDosage"].ToString();
                    }
                    else
                    {
                        StanMemo = "OldDosage:" + rw["OldDosage"].ToString();
                    }
                    if (StanMemo != "")
                    {
                        StanMemo = StanMemo + "|TotalDosage:" + rw["TotalDosage"].ToString();
                    }
                    else
                    {
                        StanMemo = "TotalDosage:" + rw["TotalDosage"].ToString();
                    }
                    if (StanMemo != "")
                    {
                        StanMemo = StanMemo + "|Price:" + rw["Price"].ToString();
                    }
                    else
                    {
                        StanMemo = "Price:" + rw["Price"].ToString();
                    }
                    UpContentDetail.StanMemo = StanMemo;
                    new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_AuditingFeesDetail_Base_Insert(ref UpContentDetail);
                }
                table2.Dispose();
                if (!bIsAuditing)
                {

                    // The details are read back by AuditID because their IIDs come from the
                    // inserts. Each non-zero IID is then passed with the header ID to
                    // HSPR_AuditingFeesDetail_Audit.
                    TbHSPRAuditingFeesDetail SearchContent = new TbHSPRAuditingFeesDetail();
                    SearchContent.SQLEx = " and AuditID = " + Result2.ToString() + " ";
                    
                    DataTable SearchTable = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_AuditingFeesDetail_Base_Filter(ref SearchContent);
                    foreach (DataRow rw in SearchTable.Rows)
                    {
                        DetailID2 = AppGlobal.StrToLong(rw["IID"].ToString());
                        if (DetailID2 != 0L)
                        {
                            new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_AuditingFeesDetail_Audit(DetailID2, Result2);
                        }
                    }
                    SearchTable.Dispose();
                }
                // When no auditing is needed, Result keeps its incoming value, and Operate passes
                // it an empty string.
                if (bIsAuditing)
                {
                    Result = "补差入账需要审核!";
                }
                return true;
            }
            catch
            {
                // Any exception, from the header insert to the last detail audit, ends in false
                // with no message. Steps completed before the failure are not reversed in this
                // method.
                return false;
            }
        }

        private string FeesSporadic(DataTable Data)
        {
            return "";
        }

        /// <summary>
        /// Freezes or unfreezes the fees listed as JSON in AllFees. unFreeze "0" freezes every row
        /// with a non-zero FeesID, using FrzReason and the current user. "1" unfreezes rows having
        /// both FeesID and FreezeID. Any other value changes nothing and returns "".
        /// </summary>
        private string FeesFreeze(DataTable Data)
        {
            string Result = "";
            string unFreeze = "";
            DataRow row = Data.Rows[0];
            if (Data.Columns.Contains("unFreeze"))
            {
                unFreeze = row["unFreeze"].ToString();
            }
            string FrzReason = "";
            if (Data.Columns.Contains("FrzReason"))
            {
                FrzReason = row["FrzReason"].ToString();
            }
            string UserCode = Bp.LoginUserCode;
            // AllFees is parsed before the try block. Malformed JSON or a missing AllFees column
            // therefore propagates as an exception instead of producing the failure reply.
            System.Data.DataTable DT = JSONHelper.JsonToDataTable(row["AllFees"].ToString());
            try
            {
                foreach (DataRow rw in DT.Rows)
                {
                    long FeesID = AppGlobal.StrToLong(rw["FeesID"].ToString());
                    long FreezeID = AppGlobal.StrToLong(rw["FreezeID"].ToString());
                    if (unFreeze == "0")
                    {
                        if (FeesID != 0L)
                        {
                            new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesFreeze_InFreeze(AppGlobal.StrToInt(Bp.LoginCommID), FreezeID, FeesID, UserCode, FrzReason);

                        }
                    }
                    if (unFreeze == "1")
                    {
                        if ((FeesID != 0L) && (FreezeID != 0L))
                        {
                            new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesFreeze_UnFreeze(AppGlobal.StrToInt(Bp.LoginCommID), FreezeID, FeesID, UserCode, FrzReason);
                        }
                    }
                }
                // The success text is set only after the whole loop. An exception part-way through
                // gives the failure text, even though the calls for earlier rows were already
                // made.
                if (unFreeze == "0")
                {
                    Result = "true|冻结成功";
                }
                if (unFreeze == "1")
                {
                    Result = "true|解除冻结成功";
                }
            }
            catch
            {
                if (unFreeze == "0")
                {
                    Result = "false|冻结失败";
                }
                if (unFreeze == "1")
                {
                    Result = "false|解除冻结失败";
                }
            }
            return Result;
        }

        /// <summary>
        /// Deletes the fees listed in AllFees one by one, recording ChangeMemo, the current time
        /// and the user with each. HSPR_Fees_CheckIsDel must return 1 before a deletion, and the
        /// first other answer stops the loop with "false|" plus the error text it supplied.
        /// </summary>
        private string FeesDelete(DataTable Data)
        {
            string Result = "";
            DataRow row = Data.Rows[0];
            string ChangeMemo = row["ChangeMemo"].ToString();
            System.Data.DataTable DT = JSONHelper.JsonToDataTable(row["AllFees"].ToString());
            try
            {
                int tag = 0;
                string strError = "";
                foreach (DataRow rw in DT.Rows)
                {
                    long FeesID = 0;
                    FeesID = AppGlobal.StrToLong(rw["FeesID"].ToString());
                    // Rows whose FeesID parses to 0 are skipped without a check or deletion.
                    if (FeesID != 0)
                    {
                        tag = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_Fees_CheckIsDel(FeesID, ref strError);
                        if (tag == 1)
                        {
                            // The timestamp is formatted to text and parsed back, so it carries
                            // whole seconds only.
                            new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_Fees_DeleteReasons(FeesID, AppGlobal.StrToDate(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), Bp.LoginUserCode, ChangeMemo, 1);
                        }
                        else
                        {
                            Result = "false|" + strError;
                            break;
                        }
                    }
                }
                // Success depends on strError: empty error text after the loop gives the success
                // reply.
                if (strError == "")
                {
                    Result = "true|删除成功";
                }
            }
            catch
            {
                Result = "false|删除失败";
            }
            return Result;
        }

        /// <summary>
        /// Sets new accounts-due, start and end dates for each fee in AllFees by running
        /// Proc_HSPR_Fees_UpdateAccountsDueDate on the charge-main connection, one call per
        /// non-zero FeesID.
        /// </summary>
        private string FeesAccoutDuedate(DataTable Data)
        {
            string Result = "";
            DataRow row = Data.Rows[0];
            System.Data.DataTable DT = JSONHelper.JsonToDataTable(row["AllFees"].ToString());
            try
            {
                foreach (DataRow rw in DT.Rows)
                {
                    long FeesID = AppGlobal.StrToLong(rw["FeesID"].ToString());
                    if (FeesID != 0L)
                    {
                        SqlParameter[] parameters = new SqlParameter[] { 
                            new SqlParameter { ParameterName = "@FeesID", SqlDbType = SqlDbType.BigInt, Size = 20 }, new SqlParameter { ParameterName = "@AccountsDueDate", SqlDbType = SqlDbType.VarChar, Size = 20 }, new SqlParameter { ParameterName = "@FeesStateDate", SqlDbType = SqlDbType.VarChar, Size = 20 }, new SqlParameter { ParameterName = "@FeesEndDate", SqlDbType = SqlDbType.VarChar, Size = 20 }, new SqlParameter { ParameterName = "@UserCode", SqlDbType = SqlDbType.VarChar, Size = 20 }
                        };
                        parameters[0].Value = FeesID;
                        // The three dates come from the request row, not from each fee row, so
                        // every listed fee receives the same values.
                        parameters[1].Value = row["AccountsDueDate"].ToString();
                        parameters[2].Value = row["FeesStateDate"].ToString();
                        parameters[3].Value = row["FeesEndDate"].ToString();
                        parameters[4].Value = Bp.LoginUserCode;
                        // A new DbHelperSQLP and parameter array are built for each fee. An
                        // exception on any fee ends the loop with the failure text.
                        DbHelperSQLP p = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
                        int rowsAffected = 0;
                        p.RunProcedure("Proc_HSPR_Fees_UpdateAccountsDueDate", parameters, out rowsAffected);
                    }
                }
                // rowsAffected is not checked. Success here means that no exception was raised for
                // any fee.
                Result = "true|修改成功";
            }
            catch
            {
                Result = "false|修改失败";
            }
            return Result;
        }

        /// <summary>
        /// Pages view_HSPR_Fees_FreezeFilter for uncharged fees of the community due between day 1
        /// of the start month and day 31 of the end month. Room, customer, cost list and freeze
        /// state can narrow it, and rows are sorted by RoomID, FeesDueDate, CostSNum.
        /// </summary>
        private string FeesFreezeSearch(DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow row = Data.Rows[0];
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string CreYear1Str = "";
            if (Data.Columns.Contains("CreYear1"))
            {
                CreYear1Str = row["CreYear1"].ToString();
            }
            int Year1 = AppGlobal.StrToInt(CreYear1Str.ToString());
            string CreMonth1Str = "";
            if (Data.Columns.Contains("CreMonth1"))
            {
                CreMonth1Str = row["CreMonth1"].ToString();
            }
            int Month1 = AppGlobal.StrToInt(CreMonth1Str.ToString());
            string CreYear2Str = "";
            if (Data.Columns.Contains("CreYear2"))
            {
                CreYear2Str = row["CreYear2"].ToString();
            }
            int Year2 = AppGlobal.StrToInt(CreYear2Str.ToString());
            string CreMonth2Str = "";
            if (Data.Columns.Contains("CreMonth2"))
            {
                CreMonth2Str = row["CreMonth2"].ToString();
            }
            int Month2 = AppGlobal.StrToInt(CreMonth2Str.ToString());
            // Day 1 and day 31 are passed to AppGlobal.CheckDate as text whatever the month, so
            // the window always spans from the start of the first month to the end of the last.
            string BeginDay1 = AppGlobal.CheckDate(Year1.ToString(), Month1.ToString(), "1");
            string EndDay2 = AppGlobal.CheckDate(Year2.ToString(), Month2.ToString(), "31");
            string filterstr = "  and CommID = " + Bp.LoginCommID + " ";
            string RoomIDstr = "";
            if (Data.Columns.Contains("RoomID"))
            {
                RoomIDstr = row["RoomID"].ToString();
            }
            if (RoomIDstr.ToString() != "")
            {
                filterstr = filterstr + " And RoomID = " + SqlIds(RoomIDstr.ToString()) + " ";
            }
            string CustIDstr = "";
            if (Data.Columns.Contains("CustID"))
            {
                CustIDstr = row["CustID"].ToString();
            }
            if (CustIDstr.ToString() != "")
            {
                filterstr = filterstr + " And CustID = " + SqlIds(CustIDstr.ToString()) + " ";
            }
            string CostIDsStr = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDsStr = row["CostIDs"].ToString();
            }
            if (CostIDsStr != "")
            {
                filterstr = filterstr + " and CostID in (" + SqlIds(CostIDsStr) + ") ";
            }
            filterstr = filterstr + " and FeesDueDate between '" + BeginDay1 + "' and '" + EndDay2 + "'";
            string IsFreezeStr = "";
            if (Data.Columns.Contains("SelFreeze"))
            {
                IsFreezeStr = row["SelFreeze"].ToString();
            }
            // SelFreeze is converted with AppGlobal.StrToInt before use, so only a number reaches
            // the SQL. An empty value lists frozen and unfrozen fees together.
            if (IsFreezeStr.ToString() != "")
            {
                filterstr = filterstr + " And IsFreeze = " + AppGlobal.StrToInt(IsFreezeStr).ToString() + " ";
            }
            filterstr = filterstr + " And IsCharge = 0 ";
            // The finished filter, including IsCharge = 0, is also kept in Bp.LoginExcelSQL.
            // Anything added after this line would reach the grid but not that stored copy.
            Bp.LoginExcelSQL = filterstr;
            string viewname = "view_HSPR_Fees_FreezeFilter";
            System.Data.DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, filterstr.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "RoomID ,FeesDueDate ,CostSNum ", 0, viewname, "FeesID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// Decides whether one selected fee may be acted on. The fee arrives as JSON in FeesRow. A
        /// FeesID that is not positive, an empty table or any exception gives the selection error
        /// text. The ownership rule of CheckFees_IsOpt applies only when CostGeneType parses to
        /// non-zero.
        /// </summary>
        private string FeesCheck(DataTable Data)
        {
            string CostGeneTypeStr = "";
            string OperatorType = "";
            string FeesID = "";
            string Result = "true";
            string IsOverAcount = "0";
            try
            {
                DataRow row = Data.Rows[0];
                System.Data.DataTable Table = JSONHelper.JsonToDataTable(row["FeesRow"].ToString());
                if (Table.Rows.Count > 0)
                {
                    FeesID = Table.Rows[0]["FeesID"].ToString();
                    if (Data.Columns.Contains("CostGeneType"))
                    {
                        CostGeneTypeStr = row["CostGeneType"].ToString();
                    }
                    if (Data.Columns.Contains("OperatorType"))
                    {
                        OperatorType = row["OperatorType"].ToString();
                    }
                    if (Data.Columns.Contains("IsOverAcount"))
                    {
                        IsOverAcount = row["IsOverAcount"].ToString();
                    }
                    int CostGeneType = AppGlobal.StrToInt(CostGeneTypeStr.ToString());
                    if (AppGlobal.StrToLong(FeesID) > 0L)
                    {
                        if (CostGeneType != 0)
                        {
                                Result = this.CheckFees_IsOpt(AppGlobal.StrToLong(FeesID), Bp.LoginUserCode, Bp.ContionString_Burst_Charge_Main);
                        }
                    }
                    else
                    {
                        Result = "费用选择错误!";
                    }
                }
                else
                {
                    Result = "费用选择错误!";
                }
            }
            catch
            {
                Result = "费用选择错误!";
            }
            // CheckFees_IsOpt returns "" when the user may go ahead, and that empty string becomes
            // "true" here.
            return (((Result != "") ? Result : "true"));
        }

        /// <summary>
        /// Reads the change rows of the fee with ChangeType = 0 and looks only at the first one.
        /// When that row's UserCode differs from the caller's, it returns a message naming the
        /// row's UserName. No rows, a matching user code or a zero fee ID give "". Worked: with
        /// first row for user B and caller A, the reply names B.
        /// </summary>
        public string CheckFees_IsOpt(long iFeesID, string UserCode, string ConnStr)
        {
            bool isdate = false;
            if (iFeesID != 0)
            {
                string filterstr = " and FeesID = " + iFeesID.ToString() + " and ChangeType = 0 ";
                
                DataTable dt = new VelneRo(ConnStr).HSPR_FeesChange_Filter(filterstr);
                string OptionUserCode = "";
                string strUserName = "";
                if (dt.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];
                    OptionUserCode = row["UserCode"].ToString();
                    strUserName = row["UserName"].ToString();
                    if (OptionUserCode != UserCode)
                    {
                        isdate = true;
                    }
                }
                dt.Dispose();
                if (isdate)
                {
                    return ("应由" + strUserName + "操作！");
                }
            }
            return "";
        }

        private string CheckFees_IsMonth(int iCommID, string strDate, string SQLConnStr)
        {
            bool isdate = false;
            string result = "";
            if (strDate != "")
            {
                
                DateTime okdate = AppGlobal.StrToDate(strDate);
                DateTime now = DateTime.Now;
                isdate = new VelneRo(SQLConnStr).HSPR_FeesOffSet_Check(iCommID, now, okdate);
                if (isdate)
                {
                    result = "不能操作往月的费用！";
                }
            }
            return result;
        }

        private string RecknoFees_Check(string strDate, int CommID, string ConnStr)
        {
            bool isdate = false;
            string result = "";
            if (strDate != "")
            {
                DateTime iDate = AppGlobal.StrToDate(strDate);
                int iCommID = CommID;
                string DayBegin = AppGlobal.CheckDateTime(iDate.Year.ToString(), iDate.Month.ToString(),
                                                          iDate.Day.ToString(), "0", "0", "0");

                string DayEnd = AppGlobal.CheckDateTime(iDate.Year.ToString(), iDate.Month.ToString(),
                                                        iDate.Day.ToString(), "23", "59", "59");

                 isdate = new VelneRo(ConnStr).HSPR_RecknoFees_Check(iCommID, DayBegin, DayEnd);
          
                if (isdate)
                {
                    result = DayBegin + "到" + DayEnd + "期间内已经财务扎账！";
                }
            }
            return result;
        }

        /// <summary>
        /// Pages view_HSPR_FeesDetail_Filter for the detail rows of one ReceID, sorted by RecdID. A
        /// non-zero CommID column adds a CommID clause and also switches to that community's
        /// connection from Burst.GetCommBurstConnectonStr. Otherwise Bp.LoginSQLConnStr is used
        /// with no community clause.
        /// </summary>
        private string SearchFeesDetail(DataTable Data)
        {
            StringBuilder filterstr = new StringBuilder();
            DataRow row = Data.Rows[0];
            long longReceID = AppGlobal.StrToLong(row["ReceID"].ToString());
            int intCommID = 0;
            if (Data.Columns.Contains("CommID"))
            {
                intCommID = AppGlobal.StrToInt(row["CommID"].ToString());
            }
            if (intCommID != 0)
            {
                filterstr.Append(" and CommID = " + AppGlobal.ChkStr(intCommID.ToString()) + " ");
            }
            // ReceID is required and written from its parsed long, so non-numeric text reaches the
            // SQL as whatever AppGlobal.StrToLong returns.
            filterstr.Append(" and ReceID = " + longReceID.ToString() + " ");

            string SQLConnStr = Bp.LoginSQLConnStr;
            if (intCommID != 0)
            {
                SQLConnStr = Burst.GetCommBurstConnectonStr(intCommID.ToString(), Bp.LoginCorpID);
            }
            string viewname = "view_HSPR_FeesDetail_Filter";
            int pageCount;
            int recordCount;
            System.Data.DataSet ds = BaseGetData.GetList(SQLConnStr, out pageCount, out recordCount, filterstr.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "RecdID", 1, viewname, "RecdID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// When FeesBatchCalc is "1", runs workInputFeesBatchCalc synchronously with the cost,
        /// dates, date flags, room filter and customer type from the request. In every case it then
        /// pages view_HSPR_FeesBatchInput_Filter for this user code and community, sorted by IID,
        /// so a call without the flag simply reloads the grid.
        /// </summary>
        private string FeesBatchCalc(DataTable Data)
        {
            string filterstr = " and SearchUserCode = '" + Bp.LoginUserCode + "' and CommID = " + AppGlobal.StrToInt(Bp.LoginCommID).ToString();
            DataRow row = Data.Rows[0];
            string FeesBatchCalcStr = "0";
            if (Data.Columns.Contains("FeesBatchCalc"))
            {
                FeesBatchCalcStr = row["FeesBatchCalc"].ToString();
            }
            if (FeesBatchCalcStr == "1")
            {
                int IsFeesDate = 0;
                if (Data.Columns.Contains("IsFeesDate"))
                {
                    IsFeesDate = AppGlobal.StrToInt(row["IsFeesDate"].ToString());
                }
                int IsAccDate = 0;
                if (Data.Columns.Contains("IsAccDate"))
                {
                    IsAccDate = AppGlobal.StrToInt(row["IsAccDate"].ToString());
                }
                workInputFeesBatchCalc c = new workInputFeesBatchCalc();
                c.SQLConnStr = Bp.ContionString_Burst_Charge_Main;
                c.SearchUserCode = Bp.LoginUserCode;
                c.iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
                // CostID, the four date columns, RoomSQLEx and CustTypeID are required only on the
                // calculation path. If one is missing, the row access throws there, while a reload
                // needs only page and rows.
                c.iSelCostID =  AppGlobal.StrToLong(row["CostID"].ToString());
                c.inFeesStateDate = row["FeesStateDate"].ToString();
                c.inFeesEndDate = row["FeesEndDate"].ToString();
                c.inFeesDueDate = row["FeesDueDate"].ToString();
                c.inAccountsDueDate = row["AccountsDueDate"].ToString();
                c.iIsFeesDate = IsFeesDate;
                c.iIsAccDate = IsAccDate;
                c.RoomSQLEx = AppGlobal.ChkSqlTerms(row["RoomSQLEx"].ToString());
                c.iCustTypeID = AppGlobal.StrToLong(row["CustTypeID"].ToString());
                c.dowork();
            }
            string viewname = "view_HSPR_FeesBatchInput_Filter";
            int pageCount;
            int recordCount;
            System.Data.DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, filterstr.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "IID", 0, viewname, "IID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// Runs workInputFeesBatchIns for the current user and community with the IsSplit flag,
        /// which is 0 when absent. It reports success only when State is BgWorkState.完成, and any
        /// other state returns the failure text followed by ErrMsg.
        /// </summary>
        private string FeesIns(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            int IsSplit = 0;
            if (Data.Columns.Contains("IsSplit"))
            {
                IsSplit = AppGlobal.StrToInt(row["IsSplit"].ToString());
            }
            workInputFeesBatchIns c = new workInputFeesBatchIns();
            c.SQLConnStr = Bp.ContionString_Burst_Charge_Main;
            c.SearchUserCode = Bp.LoginUserCode;
            c.iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            c.iIsSplit = IsSplit;
            c.dowork();
            if (c.State == BgWorkState.完成)
            {
                return "true|费用新增成功";
            }
            return ("false|费用新增失败," + c.ErrMsg);
        }

        /// <summary>
        /// Pages fees whose period overlaps a requested range. It builds a complete SELECT for
        /// BaseGetData.GetDefinitionList instead of a filter fragment. FromIndex switches community
        /// and connection as in FeesSearch, but here comid is set directly, so no text rewrite is
        /// needed.
        /// </summary>
        private string FeesPeriodList(DataTable Data)
        {
            string filterStr = "";
            DataRow row = Data.Rows[0];
            string comid = Bp.LoginCommID;
            string connstr = Bp.ContionString_Burst_Charge_Main;
            if (row.Table.Columns.Contains("FromIndex"))
            {
                string fromIndexCommID = row["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(fromIndexCommID))
                {
                    comid = fromIndexCommID;
                    connstr = Bp.GetBurstConnection(fromIndexCommID, "Charge", "Main");
                }
            }
            string CustID = "";

            string RoomIDstr = "";
            string CostIDstr = "";
            StringBuilder StanIDstr = new StringBuilder();
            string HandIDstr = "";
            string strFeesStateDate = "";
            string strFeesEndDate = "";
            string strTotal = string.Empty;
            // IsTotal "1" prefixes window sums with an empty OVER(), so each returned row carries
            // the same totals. For example, three rows with DueAmount 10, 20 and 30 each show
            // totalDueAmount 60. ISNULL turns a sum over no non-null values into 0.
            if (Data.Columns.Contains("IsTotal")
                && row["IsTotal"].ToString() == "1")
            {
                strTotal = " ISNULL(sum(BuildArea) over(),0) totalBuildArea, \r\n"
                    + " ISNULL(sum(CalcAmount) over(), 0) totalCalcAmount, \r\n"
                    + " ISNULL(sum(CalcAmount2) over(), 0) totalCalcAmount2, \r\n"
                    + " ISNULL(sum(DueAmount) over(), 0) totalDueAmount, \r\n"
                    + " ISNULL(sum(PaidAmount) over(), 0) totalPaidAmount,\r\n"
                    + " ISNULL(sum(PrecAmount) over(), 0) totalPrecAmount,\r\n"
                    + " ISNULL(sum(WaivAmount) over(), 0) totalWaivAmount,\r\n"
                    + " ISNULL(sum(RefundAmount) over(), 0) totalRefundAmount,\r\n"
                    + " ISNULL(sum(DebtsAmount) over(), 0) totalDebtsAmount, ";
            }
            if (Data.Columns.Contains("CustID"))
            {
                CustID = row["CustID"].ToString();
            }
            if (Data.Columns.Contains("RoomID"))
            {
                RoomIDstr = row["RoomID"].ToString();
            }
            
            if (Data.Columns.Contains("CostID"))
            {
                CostIDstr = row["CostID"].ToString();
            }
            if (Data.Columns.Contains("StanID"))
            {
                StanIDstr.Append(row["StanID"].ToString());
            }
            if (Data.Columns.Contains("HandID"))
            {
                HandIDstr = row["HandID"].ToString();
            }
            if (Data.Columns.Contains("FeesStateDate"))
            {
                strFeesStateDate = row["FeesStateDate"].ToString();
            }
            if (Data.Columns.Contains("FeesEndDate"))
            {
                strFeesEndDate = row["FeesEndDate"].ToString();
            }
            // Overlap test: a fee is kept unless it ends before the range start or starts after
            // the range end. With illustrative day numbers, range 10–20 keeps fees 5–12 and 18–25
            // and drops 1–9 and 21–30.
            filterStr = $"select {strTotal}* from view_HSPR_Fees_SearchFilter WITH(NOLOCK)   where CommID = {SqlIds(comid)}" +
                $"and not (FeesEndDate < '{SqlText(strFeesStateDate)}'  or FeesStateDate > '{SqlText(strFeesEndDate)}')";
            // Each key is added only when AppGlobal.StrToLong gives a non-zero value, so "0" means
            // no filter for that key.
            if (AppGlobal.StrToLong(CustID.ToString()) != 0L)
                filterStr = $"{filterStr} and CustID =  {SqlIds(CustID)}";
            if (AppGlobal.StrToLong(RoomIDstr.ToString()) != 0L)
                filterStr = $"{filterStr}  and RoomID = {SqlIds(RoomIDstr)}";
            if (AppGlobal.StrToLong(CostIDstr.ToString()) != 0L)
                filterStr = $"{filterStr}  and CostID = {SqlIds(CostIDstr)}";
            if (AppGlobal.StrToLong(StanIDstr.ToString()) != 0L)
                filterStr = $"{filterStr}  and StanID = {SqlIds(StanIDstr.ToString())}";
            if (AppGlobal.StrToLong(HandIDstr.ToString()) != 0L)
                filterStr = $"{filterStr}  and HandID = {SqlIds(HandIDstr)}";
            int pageCount;
            int recordCount;
            System.Data.DataSet ds = BaseGetData.GetDefinitionList(connstr,
                                                               out pageCount,
                                                               out recordCount,
                                                               Convert.ToInt32(row["page"]),
                                                               Convert.ToInt32(row["rows"].ToString()),
                                                               "FeesID", 0, filterStr, "FeesID");
            string jsonStr = JSONHelper.ToEasyUiGrid(ds);
            return jsonStr;
        }

         /// <summary>
         /// Pages fees that are not charged, banked, frozen, property-flagged or prepaid in the
         /// community. Building, region, car park, park and cost lists can narrow the result. Any
         /// FeesID that already has a non-deleted row in Tb_HSPR_FeesDueTransAudit is excluded.
         /// </summary>
         private string FeesDueSearch(DataTable Data)
        {
            int pageCount,recordCount;
            DataRow row = Data.Rows[0];
            string filterstr = " And isnull(IsCharge,0) = 0 and isnull(IsBank,0)=0 and isnull(IsFreeze,0)=0 and isnull(IsProperty,0)=0 and isnull(IsPrec,0)=0 ";
            long RoomID = 0;
            long CustID = 0;
            string CostIDs = "";
            string BuildingIDS = "";
            string CarparkIDs = "";
            string RegionSNums = "";
            string ParkIDs = "";
            if (Data.Columns.Contains("CustID"))
            {
                CustID = AppGlobal.StrToLong(row["CustID"].ToString());
            }
            if (Data.Columns.Contains("RoomID"))
            {
                RoomID = AppGlobal.StrToLong(row["RoomID"].ToString());
            }
            if (Data.Columns.Contains("CarparkIDs"))
            {
                CarparkIDs = row["CarparkIDs"].ToString();
            }
            if (Data.Columns.Contains("ParkIDs"))
            {
                ParkIDs= row["ParkIDs"].ToString();
            }
            if (Data.Columns.Contains("CostID"))
            {
                CostIDs = row["CostID"].ToString();
            }
            if (Data.Columns.Contains("BuildSNums"))
            {
                BuildingIDS = row["BuildSNums"].ToString();
            }
            if (Data.Columns.Contains("RegionSNums"))
            {
                RegionSNums = row["RegionSNums"].ToString();
            }
            string CommID = Bp.LoginCommID;
            // A login community of "0" or empty falls back to the first six digits of the parsed
            // CustID. For example 123456000789 gives 123456. This fallback needs CustID > 0.
            if (((CommID == "0") || (CommID == "")) && CustID > 0L)
            {
                CommID = CustID.ToString().Substring(0, 6);
            }
            filterstr = (filterstr + "  and CommID = " + CommID + " ");
            // Without a RoomID the clause still requires RoomID > 0, and the same applies to
            // CustID. Fees lacking a room or a customer therefore never appear, and a given value
            // becomes an exact match.
            filterstr += RoomID > 0L ? $" AND RoomID = {RoomID} " : " AND RoomID > 0 ";
            filterstr += CustID > 0L ? $" AND CustID = {CustID} " : " AND CustID > 0 ";
            if (!string.IsNullOrEmpty(BuildingIDS))
            {
                filterstr = filterstr + " And BuildSNum in(" + SqlIds(BuildingIDS.ToString()) + ") ";
            }
            if (!string.IsNullOrEmpty(RegionSNums))
            {
                filterstr = filterstr + " And RegionSNum in(" + SqlIds(RegionSNums) + ")";
            }
            if (!string.IsNullOrEmpty(CarparkIDs))
            {
                filterstr = filterstr + " And CarparkID in(" + SqlIds(CarparkIDs) + ")";
            }
            if (!string.IsNullOrEmpty(ParkIDs))
            {
                filterstr = filterstr + " And ParkID in(" + SqlIds(ParkIDs) + ")";
            }
            if (CostIDs.ToString() != "")
            {
                filterstr = filterstr + " And CostID in(" + SqlIds(CostIDs.ToString()) + ")";
            }

            // The subquery drops fees already listed in Tb_HSPR_FeesDueTransAudit for this
            // community with IsDelete = 0. A fee with a live entry is not offered again until that
            // entry is marked deleted.
            filterstr = filterstr + " and FeesID not in(select FeesID from Tb_HSPR_FeesDueTransAudit where CommID= " + CommID + " and IsDelete=0) ";

            string viewname = "view_HSPR_Fees_SearchFilter";
            // Same connection lookup as FeesSearch: with no login connection and no corp ID, the
            // first four characters of a CustID longer than four characters select the connection
            // stored in Bp.LoginSQLConnStr. The query itself runs on
            // Bp.ContionString_Burst_Charge_Main.
            if (Bp.LoginSQLConnStr == "" && Bp.LoginCorpID == "" && row["CustID"].ToString().Length > 4)
            {
                string id = row["CustID"].ToString().Substring(0, 4);
                Bp.LoginSQLConnStr = new VelneRo().GetConnStr(id);
            }
            System.Data.DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, 
                                                      out pageCount, 
                                                      out recordCount, 
                                                      filterstr.ToString(), 
                                                      Convert.ToInt32(row["page"]), 
                                                      Convert.ToInt32(row["rows"].ToString()), 
                                                      "CustID,RoomID,CostID", 
                                                      0, 
                                                      viewname, 
                                                      "FeesID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

         /// <summary>
         /// Calls HSPR_FeesDueTransSetting with DueTransType 0 for each fee in the comma-separated
         /// FeesIDs, passing CustID, OldCustID, the community and the current user. A missing or
         /// empty CustID or OldCustID stays 0. Any exception makes the reply "false"; otherwise it
         /// is "true", including when FeesIDs is empty.
         /// </summary>
         private string FeesDueSetting(DataTable Data)
         {
             string Result = "";
             DataRow row = Data.Rows[0];
             try
             {
                 long CustID = 0;
                 long OldCustID = 0;
                 string FeesIDs = "";
                 if (Data.Columns.Contains("CustID") && !string.IsNullOrEmpty(row["CustID"].ToString()))
                 {
                     CustID = AppGlobal.StrToLong(row["CustID"].ToString());
                 }
                 if (Data.Columns.Contains("FeesIDs") && !string.IsNullOrEmpty(row["FeesIDs"].ToString()))
                 {
                     FeesIDs = row["FeesIDs"].ToString();
                 }
                 if (Data.Columns.Contains("OldCustID") && !string.IsNullOrEmpty(row["OldCustID"].ToString()))
                 {
                     OldCustID = AppGlobal.StrToLong(row["OldCustID"].ToString());
                 }
                 long CommID = AppGlobal.StrToLong(Bp.LoginCommID);
                 string UserCode = Bp.LoginUserCode;
                 string UserName = Bp.LoginUserName;
                 // The "f" pattern prints the date with hours and minutes only, so seconds are
                 // dropped before AppGlobal.StrToDate parses the text back.
                 DateTime OperateDate = AppGlobal.StrToDate(DateTime.Now.ToString("f"));

                 int DueTransType = 0;
                 if (!string.IsNullOrWhiteSpace(FeesIDs))
                 {
                     // Split keeps empty entries, so "5,,7" yields "5", "" and "7". Entries whose
                     // parsed value is 0 are skipped.
                     string[] arr = FeesIDs.Split(',');
                     foreach (string str in arr)
                     {
                         long FeesID = AppGlobal.StrToLong(str.ToString());
                         if (FeesID != 0L)
                         {
                             new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDueTransSetting(CommID, FeesID, CustID, OldCustID, UserCode, UserName, OperateDate, DueTransType);
                         }
                     }
                 }
                 
                 Result = "true";
             }
             catch (Exception ex)
             {
                 string message = ex.ToString();
                 Result = "false";
             }
             return Result;
         }

         private string FeesDueCancelSetting(DataTable Data)
         {
             string Result = "";
             DataRow row = Data.Rows[0];
             try
             {
                 string IIDs = "";
                 if (Data.Columns.Contains("IIDs") && !string.IsNullOrEmpty(row["IIDs"].ToString()))
                 {
                     IIDs = row["IIDs"].ToString();
                 }
                 int DueTransResult = 1;
                 if (!string.IsNullOrWhiteSpace(IIDs))
                 {
                     string[] arr = IIDs.Split(',');
                     foreach (string str in arr)
                     {
                         string IID = str.ToString();
                         if (IID != "")
                         {
                             new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDueTransCancelSetting(IID, DueTransResult);
                         }
                     }
                 }
                 Result = "true";
             }
             catch (Exception ex)
             {
                 string message = ex.ToString();
                 Result = "false";
             }
             return Result;
         }

         private string FeesDueAuditing(DataTable Data)
         {
             string Result = "";
             DataRow row = Data.Rows[0];
             try
             {
                 string IIDs = "";
                 if (Data.Columns.Contains("IIDs") && !string.IsNullOrEmpty(row["IIDs"].ToString()))
                 {
                     IIDs = row["IIDs"].ToString();
                 }
                 string UserCode = Bp.LoginUserCode;
                 string UserName = Bp.LoginUserName;

                 DateTime OperateDate = AppGlobal.StrToDate(DateTime.Now.ToString("f"));
                 int DueTransResult = 1;
                 if (!string.IsNullOrWhiteSpace(IIDs))
                 {
                     string[] arr = IIDs.Split(',');
                     foreach (string str in arr)
                     {
                         string IID = str.ToString();
                         if (IID != "")
                         {
                             new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDueTransAuditing(IID, UserCode, UserName, OperateDate, DueTransResult);
                         }
                     }
                 }
                 Result = "true";
             }
             catch (Exception ex)
             {
                 string message = ex.ToString();
                 Result = "false";
             }
             return Result;
         }

         private string FeesDueTransSearch(DataTable Data)
         {
             int pageCount,recordCount;
             DataRow row = Data.Rows[0];
             string filterstr = " and IsDelete=0";
             string RoomID = "";
             string CustID = "";
             string CostIDs = "";
             string BuildingIDS = "";
             string IsAuditing="";
             if (Data.Columns.Contains("CustID"))
             {
                 CustID = row["CustID"].ToString();
             }
             if (Data.Columns.Contains("RoomID"))
             {
                 RoomID = row["RoomID"].ToString();
             }
             if (Data.Columns.Contains("CostID"))
             {
                 CostIDs = row["CostID"].ToString();
             }
             if (Data.Columns.Contains("BuildSNums"))
             {
                 BuildingIDS = row["BuildSNums"].ToString();
             }
             if (Data.Columns.Contains("IsAuditing"))
             {
                 IsAuditing = row["IsAuditing"].ToString();
             }

             int commID = 0;
             if (Data.Columns.Contains("CommID") && row["CommID"].ToString() != "-1")
             {
                 commID = AppGlobal.StrToInt(row["CommID"].ToString());
             }

             int iCommID = 0;
             if (commID > 0)
             {
                 iCommID = commID;
             }
             else
             {
                 iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
             }

             filterstr = filterstr + " and CommID = " + iCommID.ToString() + " and IsAuditing=" + SqlIds(IsAuditing) ;
             if ((RoomID != "") && (RoomID != "0"))
             {
                 filterstr = filterstr + " And RoomID = " + SqlIds(RoomID.ToString()) + " ";
             }
             if (CustID != "")
             {
                 filterstr = filterstr + " And CustID = " + SqlIds(CustID.ToString()) + " ";
             }
             if (!string.IsNullOrEmpty(BuildingIDS))
             {
                 filterstr = filterstr + " And BuildSNum in(" + SqlIds(BuildingIDS.ToString()) + ") ";
             }
             if (CostIDs != "")
             {
                 filterstr = filterstr + " And CostID = " + SqlIds(CostIDs.ToString()) + " ";
             }
             Bp.LoginExcelSQL = filterstr;

             string viewname = "view_HSPR_FeesDueTrans_SearchFilter";
             if (Bp.LoginSQLConnStr == "" && Bp.LoginCorpID == "" && row["CustID"].ToString().Length > 4)
             {
                 string id = row["CustID"].ToString().Substring(0, 4);
                 Bp.LoginSQLConnStr = new VelneRo().GetConnStr(id);
             }
             System.Data.DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, 
                                                       out pageCount, 
                                                       out recordCount, 
                                                       filterstr.ToString(), 
                                                       Convert.ToInt32(row["page"]), 
                                                       Convert.ToInt32(row["rows"].ToString()), 
                                                       "CustID,RoomID,CostID", 
                                                       0, 
                                                       viewname, 
                                                       "FeesID");
             return JSONHelper.ToEasyUiGrid(ds);
         }

         /// <summary>
         /// Pages view_HSPR_Fees_Search_NEW_Filter for uncharged fees of the community, sorted by
         /// CustID, RoomID, CostID. Optional filters are customer, room, cost list, park, building
         /// and region lists, standard list, charge type and a due-date window.
         /// </summary>
         private string CostSplitSearch(DataTable Data)
         {
             int pageCount,recordCount;
             DataRow row = Data.Rows[0];
             string filterstr = "";
             string RoomID = "";
             string CustID = "";
             string CostIDs = "";
             string ParkID = "";
             string BuildingIDS = "";
             string RegionIDS = "";
             string StanIDs = "";
             string ChargeTypeID="";
             string EditEndDate = "";
             string EditBeginDate = "";
             filterstr = filterstr + "And IsCharge = 0 and CommID=" + Bp.LoginCommID;
             if (Data.Columns.Contains("CustID"))
             {
                 CustID = row["CustID"].ToString();
             }
             if (Data.Columns.Contains("RoomID"))
             {
                 RoomID = row["RoomID"].ToString();
             }
             if (Data.Columns.Contains("CostID"))
             {
                 CostIDs = row["CostID"].ToString();
             }
             if (Data.Columns.Contains("ParkID"))
             {
                 ParkID = row["ParkID"].ToString();
             }
             if (Data.Columns.Contains("BuildSNum"))
             {
                 BuildingIDS = row["BuildSNum"].ToString();
             }
             if (Data.Columns.Contains("RegionSNum"))
             {
                 RegionIDS = row["RegionSNum"].ToString();
             }
             if (Data.Columns.Contains("StanIDs"))
             {
                 StanIDs = row["StanIDs"].ToString();
             }
             if (Data.Columns.Contains("ChargeTypeID"))
             {
                 ChargeTypeID = row["ChargeTypeID"].ToString();
             }
             if (Data.Columns.Contains("EditBeginDate"))
             {
                 EditBeginDate = row["EditBeginDate"].ToString();
             }
             if (Data.Columns.Contains("EditEndDate"))
             {
                 // " 23:59:59" is appended to the end date, which is then compared with a strict
                 // "<". Due dates on that day are kept up to, but not including, that final
                 // second. The start compare is a strict ">" as well, so a due date exactly equal
                 // to EditBeginDate is left out.
                 EditEndDate = row["EditEndDate"].ToString()+" 23:59:59";
             }


             if (CustID != "")
             {
                 filterstr = filterstr + "And CustID="+SqlIds(CustID);
             }
             if (RoomID != "")
             {
                 filterstr = filterstr + "And RoomID="+SqlIds(RoomID);
             }
             if (CostIDs != "")
             {
                 filterstr = filterstr + "And CostID in("+SqlIds(CostIDs)+")";
             }
             if (ParkID != "")
             {
                 filterstr = filterstr + "And ParkID="+SqlIds(ParkID);
             }
             if (BuildingIDS != "")
             {
                 // BuildSNum and RegionSNum lose their first character before SqlIds, so a value
                 // with a leading separator such as ",3,5" becomes "3,5". The first character is
                 // removed in every case.
                 filterstr = filterstr + "And BuildSNum in("+SqlIds(BuildingIDS.Substring(1))+")";
             }
             if (RegionIDS != "")
             {
                 filterstr = filterstr + "And RegionSNum in("+SqlIds(RegionIDS.Substring(1))+")";
             }
             if (StanIDs != "")
             {
                 // StanIDs and CostIDs are IN lists, while CustID, RoomID, ParkID and ChargeTypeID
                 // are single equalities.
                 filterstr = filterstr + "And StanID in("+SqlIds(StanIDs)+")";
             }
             if (ChargeTypeID != "")
             {
                 filterstr = filterstr + "And ChargeTypeID="+SqlIds(ChargeTypeID);
             }
             if (EditBeginDate != "")
             {
                 filterstr = filterstr + "And FeesDueDate>'"+SqlText(EditBeginDate)+"'";
             }
             if (EditEndDate != "")
             {
                 filterstr = filterstr + "And FeesDueDate<'" + SqlText(EditEndDate) + "'";
             }
             string viewname = "view_HSPR_Fees_Search_NEW_Filter WITH(NOLOCK) ";
               System.Data.DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, 
                                                        out pageCount, 
                                                        out recordCount, 
                                                        filterstr.ToString(), 
                                                        Convert.ToInt32(row["page"]), 
                                                        Convert.ToInt32(row["rows"].ToString()), 
                                                        "CustID,RoomID,CostID", 
                                                        0, 
                                                        viewname, 
                                                        "FeesID");
             return JSONHelper.ToEasyUiGrid(ds);
         }
    }
}
