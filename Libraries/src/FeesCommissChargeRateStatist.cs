/*
 * Computes and serves a fee charge-rate statistic for the logged-in community, plus a
 * multi-community due-fee rate table. Operate copies the optional columns of the first request row
 * into instance fields and then dispatches on OpType. One branch can recompute the figures, and
 * every grid branch reads back rows filtered to the current community and user.
 * GetCommissChargeRateStatist reads those fields, so Operate must fill them first. It stages the
 * cost, room and park IDs under a fresh strOptCode, then runs a fixed sequence of filter calls and
 * per-cost writes through VelneRo, and finishes with two rate-update calls. Progress goes to
 * BaseRunProcProcess as pages 1 to 13.
 */
using Common;
using ReportSuper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Transactions;
using DBComTables;
using DBComTables.House;
using BusinessRule;

namespace Libraries
{
    /// <summary>
    /// Request state lives in instance fields rather than being passed as arguments. Operate sets
    /// them and the private statistic method reads them. A field whose column is absent from the
    /// request keeps its earlier value, either the initializer or whatever an earlier Operate call
    /// on the same instance stored.
    /// </summary>
    public class FeesCommissChargeRateStatist : PubInfo
    {
        /// <summary>
        /// Corporation and community numbers come from the login via AppGlobal.StrToInt. iCommID
        /// scopes every delete, filter and write in the statistic run.
        /// </summary>
        private int iCorpID = 0;
        private int iCommID = 0;
        /// <summary>
        /// Region serial numbers are passed as given to every filter call in the statistic run.
        /// This class neither parses nor checks them.
        /// </summary>
        private String RegionSNums = "";
        /// <summary>
        /// Charge type number, parsed with AppGlobal.StrToLong and passed unchanged to each filter
        /// and detail call.
        /// </summary>
        private long iChargeTypeID = 0;

        /// <summary>
        /// Room-state selection text from the request, forwarded as is to each filter and detail
        /// call.
        /// </summary>
        private String RoomStates = "";       
        /// <summary>
        /// Cost ID list. It is only handed to AppGlobal.InsCostID, which stages it under strOptCode
        /// before the filter passes run.
        /// </summary>
        private String strCostIDs = "";
        /// <summary>
        /// Room ID list. When the request leaves it empty, the statistic run may fill it from the
        /// selected buildings or building units before it is staged with InsRoomID.
        /// </summary>
        private String strRoomIDs = "";
        /// <summary>
        /// Car park IDs are passed straight into the filter calls, whereas park IDs (the next
        /// field) are only staged through InsParkID.
        /// </summary>
        private String strCarparkIDs = "";
        private String strParkIDs = "";
        /// <summary>
        /// A new GUID on every Operate call, so the IDs staged in one statistic run can be told
        /// apart from those of other runs and users.
        /// </summary>
        private String strOptCode = "";
        private String strOptUserCode = "";
        /// <summary>
        /// Cleared on every Operate call and never set again in this class, so every filter call
        /// receives an empty building value. The building selection acts only through strRoomIDs.
        /// </summary>
        private String strBuildSNums = "";
        /// <summary>
        /// Read from hiIsPrec. A value of 1 enables the extra prec-receipt summary passes and is
        /// also passed to the prec filter and the final rate update.
        /// </summary>
        private int iIsPrec = 0;
        /// <summary>
        /// Fee due date range. The values pass through AppGlobal.StrDateToDate and get no time
        /// part, unlike the charge dates below.
        /// </summary>
        private String strFeeDueDate1 = "";
        private String strFeeDueDate2 = "";
        /// <summary>
        /// Charge date range. Operate adds " 00:00:00" to the start and " 23:59:59" to the end so
        /// that both end days are covered in full.
        /// </summary>
        private String strChargeDate1 = "";
        private String strChargeDate2 = "";

        /// <summary>
        /// Customer type number, forwarded to every filter and detail call. It stays at the field
        /// default when the request omits CustTypeID.
        /// </summary>
        private long iCustTypeID;
        /// <summary>
        /// When true, each nonzero summary write is followed by a matching detail insert/update.
        /// The final detail rate update also runs only in this case.
        /// </summary>
        private bool IsDetail;
        /// <summary>
        /// Connection string and user code copied from the login on every Operate call. Most
        /// VelneRo instances in the statistic run are built on this string.
        /// </summary>
        private String SQLConnStr = "";
        private String strUserCode = "";
        /// <summary>
        /// Detail type and statistic ID are used only by the detail grid branch, to pick the rows
        /// of one summary line.
        /// </summary>
        private String DetailType = "";
        private String StatID = "";
        /// <summary>
        /// Path handed to AppPrint before printing. It comes only from the ApplicationPath request
        /// column.
        /// </summary>
        private String ApplicationPath = "";
        /// <summary>
        /// Comma-separated building serial numbers. If non-empty, they are turned into room IDs at
        /// the start of the statistic run.
        /// </summary>
        private String BuildSNums = "";
        /// <summary>
        /// Starts as an empty table, so the Rows.Count test in the statistic run sees zero when no
        /// building selection was sent. When filled from SelectBuild JSON, it must have BuildSNum
        /// and UnitSNum columns.
        /// </summary>
        private DataTable BuildDataTable = new DataTable();
        /// <summary>
        /// Returns a JSON string for the branch named by OpType. An OpType that matches no case
        /// returns the empty string. Every request value is taken from the first row of Data.
        /// </summary>
        public override String Operate(String OpType, DataTable Data)
        {
            // Bp supplies every login value used below (connection string, user, corporation,
            // community), so it is assigned before any field is read.
            Bp = new BasePage();
            String RetValue = "";

            // Indexing Rows[0] throws IndexOutOfRangeException when Data has no rows, so callers
            // must send at least one row.
            DataRow row = Data.Rows[0];
            EasyUiTree eTree = new EasyUiTree();
            DataTable dt;
            System.Data.DataSet ds = new DataSet();

            String partWhere = "";
            int pageCount;
            int recordCount;
            // Unlike the optional columns, hiIsSQLData is read without a Contains check. A request
            // without this column throws ArgumentException before any branch runs.
            String hiIsSQLData = row["hiIsSQLData"].ToString();
            String srvget;
                 
            AppPrint xlsPrint;
            
            // Each optional column is read only when present. An absent column leaves the field
            // unchanged, so values from an earlier call on the same instance can carry over.
            if (Data.Columns.Contains("EditBeginDate"))
            {
                strFeeDueDate1 = AppGlobal.StrDateToDate(row["EditBeginDate"].ToString());
            }
            if (Data.Columns.Contains("EditEndDate"))
            {
                strFeeDueDate2 = AppGlobal.StrDateToDate(row["EditEndDate"].ToString());
            }

            if (Data.Columns.Contains("ChargeBeginDate"))
            {
                // The time suffixes widen the charge range to whole days. For example, equal start
                // and end days cover that day from midnight to the last second.
                strChargeDate1 = AppGlobal.StrDateToDate(row["ChargeBeginDate"].ToString()) + " 00:00:00";
            }
            if (Data.Columns.Contains("ChargeEndDate"))
            {
                strChargeDate2 = AppGlobal.StrDateToDate(row["ChargeEndDate"].ToString()) + " 23:59:59";
            }

            // The login values are copied into fields because GetCommissChargeRateStatist uses the
            // fields, not Bp, for most of its calls.
            SQLConnStr = Bp.LoginSQLConnStr;
            strUserCode = Bp.LoginUserCode;
            iCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            
            if (Data.Columns.Contains("RegionSNums"))
            {
                RegionSNums = row["RegionSNums"].ToString();
            }
            if (Data.Columns.Contains("BuildSNums"))
            {
                BuildSNums = row["BuildSNums"].ToString();
            }
            // An empty SelectBuild string leaves BuildDataTable as it was, so
            // JSONHelper.JsonToDataTable never sees an empty string.
            if (Data.Columns.Contains("SelectBuild"))
            {
                if (row["SelectBuild"].ToString() != "")
                {
                    BuildDataTable = JSONHelper.JsonToDataTable(row["SelectBuild"].ToString());
                }
            }
            
            if (Data.Columns.Contains("CustTypeID"))
            {
                iCustTypeID = AppGlobal.StrToLong(row["CustTypeID"].ToString());
            }
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                iChargeTypeID = AppGlobal.StrToLong(row["ChargeTypeID"].ToString());
            }
            if (Data.Columns.Contains("RoomStates"))
            {
                RoomStates = row["RoomStates"].ToString();
            }
            if (Data.Columns.Contains("CostIDs"))
            {
                strCostIDs = row["CostIDs"].ToString();
            }
            if (Data.Columns.Contains("RoomIDs"))
            {
                strRoomIDs = row["RoomIDs"].ToString();
            }
            if (Data.Columns.Contains("ParkIDs"))
            {
                strParkIDs = row["ParkIDs"].ToString();
            }
            if (Data.Columns.Contains("CarparkIDs"))
            {
                strCarparkIDs = row["CarparkIDs"].ToString();
            }
            if (Data.Columns.Contains("EditBeginDate"))
            {
                strFeeDueDate1 = AppGlobal.StrDateToDate(row["EditBeginDate"].ToString());
            }
            // A fresh key for each Operate call, including calls that only page or print, though
            // only the statistic run stages data under it.
            strOptCode = Guid.NewGuid().ToString();
            // strOptUserCode and strUserCode both hold the login user code. The staging and filter
            // calls take the first, and the delete and write calls take the second.
            strOptUserCode = Bp.LoginUserCode;
            

            // Reset before the branches run, so no earlier value reaches the filter calls.
            strBuildSNums = "";

            if (Data.Columns.Contains("hiIsPrec"))
            {
                iIsPrec = AppGlobal.StrToInt(row["hiIsPrec"].ToString());
            }

            // Unlike the other fields, IsDetail is reset on every call, so only an explicit "1"
            // turns detail rows on.
            IsDetail = false;
            if (Data.Columns.Contains("IsDetail"))
            {
                if (row["IsDetail"].ToString() == "1")
                {
                    IsDetail = true;
                }
            }
            if (Data.Columns.Contains("hiStatID"))
            {
                StatID = row["hiStatID"].ToString();
            }
            if (Data.Columns.Contains("ApplicationPath"))
            {
                ApplicationPath = row["ApplicationPath"].ToString();
            }
            if (Data.Columns.Contains("hiDetailType"))
            {
                DetailType = row["hiDetailType"].ToString();
            }

          
            // Each case leaves its JSON in RetValue. Falling out of the switch with no matching
            // case returns the initial empty string.
            switch (OpType)
            {
                case "CommissChargeRateStatist":
                    // m is the first progress page and dataCount the total. The statistic run
                    // advances the page once after the delete, once after each of the due and paid
                    // passes, three times in each of the two iTypeID loops, and three more times
                    // at the end: 1 + 12 = 13.
                    int m = 1;
                    int dataCount = 13;
                    // Opens the progress record for this user at 0 of 99 before any work. Later
                    // UpdateProcess calls report against dataCount instead.
                    BaseRunProcProcess.Current.SetProcess(Bp.LoginUserCode, 0, 99, AppGlobal.StrToInt(Bp.LoginCorpID), iCommID);
                    // A hiIsSQLData of "-1" returns an empty grid without querying anything. A
                    // blank model object is wrapped into a data set with a TotalSize of "0". The
                    // partWhere built here is never used, because the case breaks right away.
                    if (hiIsSQLData == "-1")
                    {

                        partWhere += " and 1<0 ";
                        ELBELIA.Model.M_view_HSPR_FeesCommissChargeRate_Filter rate_t1 = new ELBELIA.Model.M_view_HSPR_FeesCommissChargeRate_Filter();
                        
                        GetEasyUiDs(rate_t1, ref ds);

                        RetValue = JSONHelper.ToEasyUiGrid(ds);

                        break;
                    }
                    // Only "1" recomputes the statistic. Any other value, apart from "-1", just
                    // pages through rows already stored for this community and user.
                    if (hiIsSQLData == "1")
                    {
                        GetCommissChargeRateStatist(m,dataCount);
                    }

                    // Grid rows are scoped to the login community and user, matching the scope the
                    // statistic run deletes and rewrites.
                    partWhere += "  and CommID = " + Bp.LoginCommID + " and UserCode = '" + Bp.LoginUserCode + "' ";
                    srvget = "view_HSPR_FeesCommissChargeRate_Filter";

                    // The page and rows request columns are required, and Convert.ToInt32 throws
                    // FormatException on non-numeric text. Rows are ordered by StatID.
                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, partWhere,
                                              Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "StatID", 0, srvget, "StatID");

                    RetValue = JSONHelper.ToEasyUiGrid(ds);

                    break;

                // Pages detail rows for one summary line, picked by StatID and DetailType within
                // the login community and user.
                case "CommissChargeRateStatistDetail":
                    
                    partWhere += " and CommID = " + Bp.LoginCommID + " and UserCode = '" + Bp.LoginUserCode + "' ";
                    // StatID goes through StrToLong before being put into the filter, so only a
                    // number reaches the SQL text.
                    long StatIDL = AppGlobal.StrToLong(StatID);
                    partWhere += " and StatID = " + StatIDL.ToString() + " ";
                    // Single quotes are doubled so that a DetailType containing a quote stays
                    // inside the SQL string literal.
                    partWhere += " and DetailType = '" + DetailType.Replace("'", "''") + "' ";
                    srvget = "view_HSPR_FeesCommissChargeRateDetail_Filter";

                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, partWhere,
                                              Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "IID", 0, srvget, "IID");

                    RetValue = JSONHelper.ToEasyUiGrid(ds);

                    break;
                // Exports the stored statistic to a spreadsheet and returns the generated file
                // names rather than grid rows.
                case "CommissChargeRateStatistPrint":
                    // The date fields are cleared first so the header shows empty ranges when no
                    // stored rows exist. Otherwise the values from the request would appear.
                    strChargeDate1 = "";
                    strChargeDate2 = "";
                    strFeeDueDate1 = "";
                    strFeeDueDate2 = "";
                    partWhere += "  and CommID = " + Bp.LoginCommID + " and UserCode = '" + Bp.LoginUserCode + "' ";

                    // The header dates come from the first stored row. Charge dates are used as
                    // stored, while fee due dates are reformatted by StrDateToDate.
                    dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_FeesCommissChargeRate_Filter(partWhere);
                    if (dt.Rows.Count > 0)
                    {
                        DataRow roww = dt.Rows[0];
                        strChargeDate1 = roww["ChargeDate1"].ToString();
                        strChargeDate2 = roww["ChargeDate2"].ToString();
                        strFeeDueDate1 = AppGlobal.StrDateToDate(roww["FeeDueDate1"].ToString());
                        strFeeDueDate2 = AppGlobal.StrDateToDate(roww["FeeDueDate2"].ToString());
                    }
                    DataRow[] retdr;
                    int hj;
                    // hj counts the rows whose ChargeRateType is 2. The merge commands below place
                    // that many rows, plus the closing rows, at the bottom of the sheet.
                    retdr = dt.Select("ChargeRateType = 2");
                    hj = retdr.Length;
                    
                    // SerialNum numbers the rows 1 to n in their current order before printing.
                    // With three rows, the values are 1, 2 and 3.
                    dt.Columns.Add("SerialNum", typeof(int));

                    int dKeyInt = 0;
                    foreach (DataRow rowsend in dt.Rows)
                    {
                        dKeyInt++;
                        rowsend["SerialNum"] = dKeyInt;
                    }
                    // AcceptChanges commits the SerialNum edits so the table reaches Print with no
                    // pending row changes.
                    dt.AcceptChanges();


                    int nRow = dt.Rows.Count;
                    xlsPrint = new AppPrint();
                    xlsPrint.UserName = Bp.LoginUserName;
                    xlsPrint.UserCode = Bp.LoginUserCode;
                    xlsPrint.Rnd = AppGlobal.ReportRnd();
                    // Header texts go into row 2 at columns 2, 8 and 14. The project name is
                    // looked up from the login community number.
                    xlsPrint.SetCell(2, 2, "项目名称："+AppGlobal.GetCommName(AppGlobal.StrToInt(Bp.LoginCommID), Bp.LoginSQLConnStr));
                    xlsPrint.SetCell(2, 8, "费用时间从：" + strFeeDueDate1 + "到:" + strFeeDueDate2);
                    xlsPrint.SetCell(2, 14, "收款时间从：" + strChargeDate1 + "到:" + strChargeDate2);
                    int rowt;
                    // The sheet rows are offset by 5 from the data rows. With nRow = 10 and hj =
                    // 2, rowt = 10 + 5 - 2 - 1 - 1 = 11, so row 11 gets columns 3 and 4 merged.
                    rowt = nRow+5-hj-1-1;
                    xlsPrint.SetCommand("MergeCells " + rowt.ToString() + ",3," + rowt.ToString() + ",4", true);

                    // The loop runs hj + 1 times, from i = hj down to 0. With nRow = 10 and hj =
                    // 2, it merges rows 12, 13 and 14, each across columns 5 to 27 and 3 to 4.
                    for (int i = hj; i >= 0; i--)
                    {
                        rowt = nRow + 5 - i - 1;
                        xlsPrint.SetCommand("MergeCells " + rowt.ToString() + ",5," + rowt.ToString() + ",27", true);
                        xlsPrint.SetCommand("MergeCells " + rowt.ToString() + ",3," + rowt.ToString() + ",4", true);
                    }
                    // This is row nRow + 4, the same row the loop handled at i = 0, so the last
                    // sheet row gets both merges again.
                    rowt = nRow + 5 - 1;
                    xlsPrint.SetCommand("MergeCells " + rowt.ToString() + ",5," + rowt.ToString() + ",27", true);
                    xlsPrint.SetCommand("MergeCells " + rowt.ToString() + ",3," + rowt.ToString() + ",4", true);
                    xlsPrint.ApplicationPath = ApplicationPath;
                    // Print takes the table by ref with the community number and report title. The
                    // file names it produces are read back from PrintEtFileName and PrintFileName.
                    xlsPrint.Print(ref dt, AppGlobal.StrToInt(Bp.LoginCommID),"收费率统计");

                    // The reply is a single-row table with the two printed file names, serialized
                    // with a count of 1.
                    DataTable printFileDT;
                    DataRow rowPrint;
                    printFileDT = new DataTable();
                    printFileDT.Columns.Add("EtFileName", typeof(String));
                    printFileDT.Columns.Add("FileName", typeof(String));
                    rowPrint = printFileDT.NewRow();
                    rowPrint["EtFileName"] = xlsPrint.PrintEtFileName;
                    rowPrint["FileName"] = xlsPrint.PrintFileName;
                    printFileDT.Rows.Add(rowPrint);
                    RetValue = JSONHelper.DataTableToEasyUiJson(1, printFileDT);
                    break;
                // The due-fee rate table has its own parameter handling in FeesDueFeesRate and
                // uses no field set above except Bp.
                case "FeesDueFeesRate":
                    RetValue = FeesDueFeesRate(Data);
                    break;
            }
            return RetValue;
        }
        /// <summary>
        /// Builds the one-row TotalSize table ("0") that is added next to an empty grid data set,
        /// so the grid JSON reports zero records.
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
        /// Turns a comma list into numbers only, for use inside an SQL "in (...)". Each item is
        /// trimmed of spaces and single quotes and kept only if it parses as a long. For example,
        /// "12, '7',abc" becomes "12,7".
        /// </summary>
        private static String ToNumberList(String values)
        {
            List<String> items = new List<String>();
            // A null input is treated as empty. Splitting an empty string gives one empty item,
            // which fails to parse, so the method returns "NULL".
            foreach (String item in (values ?? "").Split(','))
            {
                long number;
                if (long.TryParse(item.Trim().Trim('\''), out number))
                {
                    items.Add(number.ToString());
                }
            }
            // When nothing parses, the result is "NULL", so the caller's "in (NULL)" matches no
            // rows rather than producing invalid SQL.
            return items.Count > 0 ? String.Join(",", items) : "NULL";
        }

        /// <summary>
        /// Wraps one object in a list, converts it through AppUitls.Current.ToDataSet1 into a data
        /// set named RetDataSet, and adds the TotalSize table. Ds is replaced, not filled.
        /// </summary>
        private void GetEasyUiDs<T>(T t, ref System.Data.DataSet Ds)
        {
            List<T> list = new List<T>();
            list.Add(t);
            Ds = AppUitls.Current.ToDataSet1(list, "RetDataSet");
            Ds.Tables.Add(DataTableTotalSize());
        }

        /// <summary>
        /// Rebuilds the stored statistic for the login community and user. It clears earlier
        /// results, works out and stages IDs, runs the due, paid, offset, waiver, receipt and
        /// refund passes per TypeWay code, writes the summary rows, and finishes with the rate
        /// updates. Exceptions are reported as progress text and not rethrown.
        /// </summary>
        private void  GetCommissChargeRateStatist(int m, int dataCount)
        {
            // A separate GUID from strOptCode. It identifies only the Statist_Insert registration,
            // which is removed again in finally.
            String thisSessionCode = Guid.NewGuid().ToString();
            try
            {
                AppGlobal.Statist_Insert(thisSessionCode, iCorpID, iCommID, strOptUserCode, "收费率");
                // progressPage starts at m and is increased after each stage. progresspagecount
                // stays at dataCount, so the reported fraction runs up to 13 of 13.
                int progressPage = m;
                int progresspagecount = dataCount;
                
                int iIsAutoDe = 0;

                int iTypeID = 0;
                long lCostID = 0;
                long commissCostID = 0;
                long recordCount = 0;
                int IsProperty = 0;
                int iIsProperty = 0;
                String TypeWay = "";
                decimal SumDueAmount = 0;
                decimal SumPaidAmount = 0;
                decimal SumLateFeeAmount = 0;
                decimal SumOffsetAmount = 0;
                decimal PreviousPrecOffsetAmount = 0;
                decimal PreviousPrecReceAmount = 0;
                decimal PreviousPrecRefundAmount = 0;
                String WhereStr;
                string Remark = "";
                int IsSummary;
                // Previous results for this community and user are deleted before anything is
                // written. Without this, the insert/update writes below would work on stale rows
                // from an earlier run.
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, progressPage, progresspagecount, "HSPR_FeesCommissChargeRate_MultiDeleteMain");
                new VelneRo(this.SQLConnStr).HSPR_FeesCommissChargeRate_MultiDeleteMain(
                                this.iCommID,
                                this.strUserCode);
                progressPage++;
                // Building serial numbers are resolved to room IDs through the room table, limited
                // to the login community. Only numeric values reach the "in" list, through
                // ToNumberList.
                if (BuildSNums != "")
	            {
		            TbHSPRRoom roomt = new TbHSPRRoom();
                    roomt.SQLEx = " and CommID = " + Bp.LoginCommID + " and BuildSNum in (" + ToNumberList(BuildSNums) + ")";
                    DataTable ddmm = new VelneRo(Bp.LoginSQLConnStr).HSPR_Room_Base_Filter(ref roomt);
                    if (ddmm.Rows.Count>0)
                    {
                        // Rooms from the buildings are used only when the request gave no room
                        // IDs, so an explicit room list takes precedence over the building
                        // selection.
                        if (strRoomIDs == "")
                        {
                            foreach (DataRow drmm in ddmm.Rows)
                            {
                                // Wrapping the list in commas lets IndexOf match whole IDs only.
                                // With the list ",5,12", a search for ",1," fails while ",12,"
                                // succeeds, so each RoomID is added once.
                                string s = strRoomIDs + ",";
                                if (s.IndexOf("," + drmm["RoomID"].ToString() + ",") < 0)
                                {
                                    strRoomIDs = strRoomIDs + "," + drmm["RoomID"].ToString();
                                }
                            }
                        // Each ID was added with a leading comma, so the first character is
                        // dropped. The table has at least one row here, so the string is never
                        // empty at this point.
                        strRoomIDs = strRoomIDs.Substring(1, strRoomIDs.Length - 1);
                        }                            
                    }
                }

                // The building-unit selection is a second, independent source of room IDs. It also
                // applies only when strRoomIDs is still empty after the building serial number
                // step.
                if (BuildDataTable.Rows.Count>0)
                {
                    String uBuildSNums = "";
                    String uUnitSNums = "";
                    foreach (DataRow drb in BuildDataTable.Rows)
                    {
                        // The same comma-wrapping check removes duplicate building and unit
                        // numbers gathered from the selected rows.
                        string s = uBuildSNums + ",";
                        if (s.IndexOf("," + drb["BuildSNum"].ToString() + ",") < 0)
                        {
                            uBuildSNums = uBuildSNums + "," + drb["BuildSNum"].ToString();
                        }
                        s = uUnitSNums + ",";
                        if (s.IndexOf("," + drb["UnitSNum"].ToString() + ",") < 0)
                        {
                            uUnitSNums = uUnitSNums + "," + drb["UnitSNum"].ToString();
                        }
                    }
                    // At least one row exists, so both lists hold at least one leading-comma entry
                    // and Substring(1) cannot fail.
                    uBuildSNums = uBuildSNums.Substring(1, uBuildSNums.Length - 1);
                    uUnitSNums = uUnitSNums.Substring(1, uUnitSNums.Length - 1);
                    TbHSPRRoom roomt = new TbHSPRRoom();
                    // Buildings and units are matched as two separate lists, so rooms in any
                    // selected building with any selected unit number qualify. Selections (1,3)
                    // and (2,5) also match building 1 with unit 5.
                    roomt.SQLEx = " and CommID = " + Bp.LoginCommID + " and BuildSNum in (" + ToNumberList(uBuildSNums) + ") and UnitSNum  in (" + ToNumberList(uUnitSNums) + ") ";
                    DataTable ddmm = new VelneRo(Bp.LoginSQLConnStr).HSPR_Room_Base_Filter(ref roomt);
                    if (ddmm.Rows.Count > 0)
                    {
                        if (strRoomIDs == "")
                        {
                            foreach (DataRow drmm in ddmm.Rows)
                            {
                                string s = strRoomIDs + ",";
                                if (s.IndexOf("," + drmm["RoomID"].ToString() + ",") < 0)
                                {
                                    strRoomIDs = strRoomIDs + "," + drmm["RoomID"].ToString();
                                }
                            }
                            strRoomIDs = strRoomIDs.Substring(1, strRoomIDs.Length - 1);
                        }
                    }
                }


                // The cost, room and park lists are staged under strOptUserCode and strOptCode.
                // The filter calls below receive the same two values.
                AppGlobal.InsCostID(strCostIDs, strOptUserCode, strOptCode, this.SQLConnStr);
                AppGlobal.InsRoomID(strRoomIDs, strOptUserCode, strOptCode, this.SQLConnStr);
                AppGlobal.InsParkID(strParkIDs, strOptUserCode, strOptCode, this.SQLConnStr);

                // iTypeID 0 is used for the due pass. The later offset, waiver, receipt and refund
                // passes run once with 0 and once with 1.
                iTypeID = 0;

                string[] fieldWay;
                
                // The due pass runs one filter call per listed code. Each returned row gives a
                // cost's due total, written with Remark "_DueAmount" and IsSummary 0.
                fieldWay = new string[] { "Fe", "Fef", "Fab", "Feb" };
                IsSummary = 0;
                Remark = "_DueAmount";
                foreach (string TypeWay0 in fieldWay)
                {
                    TypeWay = TypeWay0;
                    // WhereStr is only the text shown in the progress record. It names the call
                    // and the TypeWay/Remark pair being processed.
                    WhereStr = "HSPR_FeesCommissChargeRate_MultiDueFilter(" + TypeWay + Remark + ")";
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, progressPage, progresspagecount, WhereStr);
                    DataTable pData = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_MultiDueFilter(iCommID, 
                                    strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                    strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, TypeWay, strOptUserCode, strOptCode, iTypeID);
                    // Each row gives one cost. The cost's own due total is written first, and a
                    // linked commission cost, if any, is written second as its own cost row.
                    foreach (DataRow row1 in pData.Rows)
                    {
                        lCostID = AppGlobal.StrToLong(row1["CostID"].ToString());
                        SumDueAmount = AppGlobal.StrToDec(row1["SumDueAmount"].ToString());
                        recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                                    this.iCommID,
                                    this.strUserCode,
                                    this.strFeeDueDate1,
                                    this.strFeeDueDate2,
                                    this.strChargeDate1,
                                    this.strChargeDate2,
                                    IsSummary,
                                    lCostID,
                                    TypeWay,
                                    Remark,
                                    SumDueAmount);
                        // A detail row is written only when the summary write returned a nonzero
                        // value and IsDetail is set. The returned value is passed on to the detail
                        // call.
                        if (recordCount!=0)
                        {
                            if (IsDetail)
                            {
                                IsProperty = 0;
                                new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiDueInsUpdate(iCommID,
                                            strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                            strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                            lCostID, TypeWay, Remark, IsSummary, recordCount, IsProperty, iTypeID);
                            }
                        }
                        // A CommisionCostID of 0 means the row has no commission part, and the
                        // commission write is skipped.
                        commissCostID = AppGlobal.StrToLong(row1["CommisionCostID"].ToString());
                        if (commissCostID != 0)
                        {
                            SumDueAmount = AppGlobal.StrToDec(row1["SumCommissDueAmount"].ToString());
                            recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                            iCommID,
                            strUserCode,
                            strFeeDueDate1,
                            strFeeDueDate2,
                            strChargeDate1,
                            strChargeDate2,
                            IsSummary,
                            commissCostID,
                            TypeWay,
                            Remark,
                            SumDueAmount
                            );
                            if (recordCount != 0)
                            {
                                if (IsDetail)
                                {
                                    IsProperty = 1;
                                    // The commission's detail call still receives lCostID, the
                                    // base cost, and is marked with IsProperty 1 instead of 0.
                                    new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiDueInsUpdate(iCommID,
                                        strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                        strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                        lCostID, TypeWay, Remark, IsSummary, recordCount, IsProperty, iTypeID);
                                }
                            }
                        }
                    }
                    // Each filter table is disposed as soon as its rows are written, so at most a
                    // few result tables are open at a time across the many calls.
                    pData.Dispose();
                }

                // This ends progress page 2, the due pass. The paid pass follows.
                progressPage++;
                string[] fieldWay1;

                // These 16 codes are used by the paid, advance-paid, prec-offset, prec-receipt and
                // prec-refund passes. The waiver pass has its own longer list.
                fieldWay1 = new string[] {"Fe_Ce",
                                        "Fe_Ccd",
                                        "Fe_Ceb",
                                        "Fe_Ced",
                                        "Fe_Ceh",
                                        "Fe_Ca",
                                        "Fef_Ca",
                                        "Fef_Ccd",
                                        "Fef_Cab",
                                        "Fef_Cad",
                                        "Fab_Cc",
                                        "Fab_Ccd",
                                        "Fab_Cab",
                                        "Feb_Cc",
                                        "Feb_Ccd",
                                        "Feb_Cab"
                };
                IsSummary = 0;
                Remark = "_PaidAmount";
                // For each code, a paid filter and then an advance-paid filter run. Both write
                // with Remark "_PaidAmount", so their amounts go to the same TypeWay/Remark pair.
                foreach (string TypeWay1 in fieldWay1)
                {
                    TypeWay = TypeWay1;
                    WhereStr = "HSPR_FeesCommissChargeRate_MultiPaidFilter(" + TypeWay1 + Remark + ")";
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, progressPage, progresspagecount, WhereStr);
                    DataTable pData1 = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_MultiPaidFilter(
                                    iCommID,
                                    strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                    strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, TypeWay, strOptUserCode, strOptCode);
                    DataTable pData2;
                    foreach (DataRow row1 in pData1.Rows)
                    {
                        // Only rows with IsProperty 0 are written in the paid filter. Rows with
                        // any other value are skipped entirely.
                        iIsProperty = AppGlobal.StrToInt(row1["IsProperty"].ToString());
                        if (iIsProperty == 0)
                        {
                            lCostID = AppGlobal.StrToLong(row1["CostID"].ToString());
                            SumPaidAmount = AppGlobal.StrToDec(row1["SumPaidAmount"].ToString());
                            SumLateFeeAmount = AppGlobal.StrToDec(row1["SumLateFeeAmount"].ToString());
                            recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                                    iCommID,
                                    strUserCode,
                                    strFeeDueDate1,
                                    strFeeDueDate2,
                                    strChargeDate1,
                                    strChargeDate2,
                                    IsSummary,
                                    lCostID,
                                    TypeWay1,
                                    Remark,
                                    SumPaidAmount
                                    );
                            if (recordCount!=0)
                            {
                                if (IsDetail)
                                {
                                    IsProperty = 0;
                                    new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiPaidInsUpdate(iCommID,
                                            strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                            strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                            lCostID, TypeWay1, Remark, IsSummary, recordCount, IsProperty, iTypeID);
                                }
                            }

                            commissCostID = AppGlobal.StrToLong(row1["CommisionCostID"].ToString());
                            if (commissCostID != 0)
                            {
                                SumPaidAmount = AppGlobal.StrToDec(row1["SumCommissPaidAmount"].ToString());
                                SumLateFeeAmount = AppGlobal.StrToDec(row1["SumCommissLateFeeAmount"].ToString());
                                recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                                    iCommID,
                                    strUserCode,
                                    strFeeDueDate1,
                                    strFeeDueDate2,
                                    strChargeDate1,
                                    strChargeDate2,
                                    IsSummary,
                                    commissCostID,
                                    TypeWay1,
                                    Remark,
                                    SumPaidAmount
                                    );
                                if (recordCount!=0)
                                {
                                    if (IsDetail)
                                    {
                                        IsProperty = 1;
                                        new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiPaidInsUpdate(iCommID,
                                            strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                            strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                            lCostID, TypeWay1, Remark, IsSummary, recordCount, IsProperty, iTypeID);
                                    }
                                }
                            }
                            
                        }
                    }
                    pData1.Dispose();

                    // The advance-paid results are written for the same code right after the paid
                    // results, before the next code is processed.
                    WhereStr = "HSPR_FeesCommissChargeRate_MultiAdvancePaidFilter(" + TypeWay1 + Remark + ")";
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, progressPage, progresspagecount, WhereStr);

                    pData2 = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_MultiAdvancePaidFilter(
                                    iCommID,
                                    strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                    strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, TypeWay, strOptUserCode, strOptCode);
                    // Unlike the paid filter, this loop does not check IsProperty, so every
                    // returned row is written.
                    foreach (DataRow row1 in pData2.Rows)
                    {
                        lCostID = AppGlobal.StrToLong(row1["CostID"].ToString());
                        SumPaidAmount = AppGlobal.StrToDec(row1["SumPaidAmount"].ToString());
                        SumLateFeeAmount = AppGlobal.StrToDec(row1["SumLateFeeAmount"].ToString());
                        recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                                iCommID,
                                strUserCode,
                                strFeeDueDate1,
                                strFeeDueDate2,
                                strChargeDate1,
                                strChargeDate2,
                                IsSummary,
                                lCostID,
                                TypeWay1,
                                Remark,
                                SumPaidAmount
                                );
                        if (recordCount!=0)
                        {
                            if (IsDetail)
                            {
                                IsProperty = 0;
                                new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiAdvancePaidInsUpdate(iCommID,
                                        strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                        strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                        lCostID, TypeWay1, Remark, IsSummary, recordCount, IsProperty, iTypeID);
                            }
                        }

                        commissCostID = AppGlobal.StrToLong(row1["CommisionCostID"].ToString());
                        if (commissCostID != 0)
                        {
                            SumPaidAmount = AppGlobal.StrToDec(row1["SumCommissPaidAmount"].ToString());
                            SumLateFeeAmount = AppGlobal.StrToDec(row1["SumCommissLateFeeAmount"].ToString());
                            recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                                iCommID,
                                strUserCode,
                                strFeeDueDate1,
                                strFeeDueDate2,
                                strChargeDate1,
                                strChargeDate2,
                                IsSummary,
                                commissCostID,
                                TypeWay1,
                                Remark,
                                SumPaidAmount
                                );
                            if (recordCount!=0)
                            {
                                if (IsDetail)
                                {
                                    IsProperty = 1;
                                    new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiAdvancePaidInsUpdate(iCommID,
                                        strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                        strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                        lCostID, TypeWay1, Remark, IsSummary, recordCount, IsProperty, iTypeID);
                                }
                            }
                        }
                    }
                    pData2.Dispose();
                }

                // Both values of j run the same four passes: prec offset, waiver, prec receipt and
                // prec refund. The j value goes to the filters as iTypeID, and each loop adds
                // three progress pages.
                progressPage++;
                for (int j = 0; j < 2; j++)
                {
                    String[] fieldWay3;
                    String[] fieldWay4;
                    // iTypeID is set again before each pass within the loop. Every assignment uses
                    // the same j.
                    iTypeID = j;
                    fieldWay3 = new string[] {
                                        "Fe_Ce",
                                        "Fe_Ccd",
                                        "Fe_Ceb",
                                        "Fe_Ced",
                                        "Fe_Ceh",
                                        "Fe_Ca",
                                        "Fef_Ca",
                                        "Fef_Ccd",
                                        "Fef_Cab",
                                        "Fef_Cad",
                                        "Fab_Cc",
                                        "Fab_Ccd",
                                        "Fab_Cab",
                                        "Feb_Cc",
                                        "Feb_Ccd",
                                        "Feb_Cab"
                    };
                    IsSummary = 0;
                    // The prec-offset pass writes with Remark "_PrecAmount", then the matching
                    // deletion filter writes negated amounts under the same keys.
                    Remark = "_PrecAmount";
                    foreach (string TypeWay3 in fieldWay3)
                    {
                        TypeWay = TypeWay3;
                        WhereStr = "HSPR_FeesCommissChargeRate_MultiPrecOffsetFilter(" + TypeWay3 + Remark + ")";
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, progressPage, progresspagecount, WhereStr);
                        DataTable pData3 = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_MultiPrecOffsetFilter(
                                        iCommID,
                                        strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                        strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, TypeWay, strOptUserCode, strOptCode, 
                                        iTypeID);
                        DataTable pData4;
                        foreach (DataRow row12 in pData3.Rows)
                        {
                            iIsProperty = AppGlobal.StrToInt(row12["IsProperty"].ToString());
                            // Only IsProperty 0 rows are written. The commission part of such a
                            // row is handled inside the same block.
                            if (iIsProperty == 0)
                            {
                                lCostID = AppGlobal.StrToLong(row12["CostID"].ToString());
                                SumOffsetAmount = AppGlobal.StrToDec(row12["SumOffsetAmount"].ToString());
                                // IsAutoPrec decides the remark. A value other than 1 writes to
                                // "_PrecAmount", while 1 writes the main cost to
                                // "_PrecPayOffAmount".
                                iIsAutoDe = AppGlobal.StrToInt(row12["IsAutoPrec"].ToString());
                                if (iIsAutoDe != 1)
                                {
                                    recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                                            iCommID,
                                            strUserCode,
                                            strFeeDueDate1,
                                            strFeeDueDate2,
                                            strChargeDate1,
                                            strChargeDate2,
                                            IsSummary,
                                            lCostID,
                                            TypeWay3,
                                            Remark,
                                            SumOffsetAmount
                                            );
                                }
                                if (recordCount != 0)
                                {
                                    if (IsDetail)
                                    {
                                        IsProperty = 0;
                                        new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiPrecOffsetInsUpdate(iCommID,
                                                strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                                strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                                lCostID, TypeWay3, Remark, IsSummary, recordCount, IsProperty, iTypeID);
                                    }
                                }

                                // An automatic prec row goes to "_PrecPayOffAmount" and gets no
                                // detail call of its own.
                                if (iIsAutoDe == 1)
                                {
                                    recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                                        iCommID,
                                        strUserCode,
                                        strFeeDueDate1,
                                        strFeeDueDate2,
                                        strChargeDate1,
                                        strChargeDate2,
                                        IsSummary,
                                        lCostID,
                                        TypeWay3,
                                        "_PrecPayOffAmount",
                                        SumOffsetAmount
                                        );
                                }

                                // For the commission cost, an automatic row uses Remark + "1"
                                // ("_PrecAmount1") rather than "_PrecPayOffAmount".
                                commissCostID = AppGlobal.StrToLong(row12["CommisionCostID"].ToString());
                                if (commissCostID != 0)
                                {
                                    SumOffsetAmount = AppGlobal.StrToDec(row12["SumCommissOffsetAmount"].ToString());
                                    iIsAutoDe = AppGlobal.StrToInt(row12["IsAutoPrec"].ToString());
                                    if (iIsAutoDe != 1)
                                    {
                                        recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                                            iCommID,
                                            strUserCode,
                                            strFeeDueDate1,
                                            strFeeDueDate2,
                                            strChargeDate1,
                                            strChargeDate2,
                                            IsSummary,
                                            commissCostID,
                                            TypeWay3,
                                            Remark,
                                            SumOffsetAmount
                                            );
                                    }
                                    if (recordCount != 0)
                                    {
                                        if (IsDetail)
                                        {
                                            IsProperty = 1;
                                            new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiPrecOffsetInsUpdate(iCommID,
                                                    strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                                    strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                                    lCostID, TypeWay3, Remark, IsSummary, recordCount, IsProperty, iTypeID);
                                        }
                                    }
                                    // IsAutoPrec is read again from the same row, so this branch
                                    // is the exact opposite of the non-automatic test above.
                                    iIsAutoDe = AppGlobal.StrToInt(row12["IsAutoPrec"].ToString());
                                    if (iIsAutoDe == 1)
                                    {
                                        recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                                                iCommID,
                                                strUserCode,
                                                strFeeDueDate1,
                                                strFeeDueDate2,
                                                strChargeDate1,
                                                strChargeDate2,
                                                IsSummary,
                                                commissCostID,
                                                TypeWay3,
                                                Remark + "1",
                                                SumOffsetAmount
                                                );
                                    }
                                }

                                
                            }
                        }
                        pData3.Dispose();

                        // The deletion filter for the same code and iTypeID runs after the
                        // additions. Its amounts are written negated, so they offset the earlier
                        // prec amounts.
                        WhereStr = "HSPR_FeesCommissChargeRate_MultiPrecOffsetDelFilter(" + TypeWay3 + Remark + ")";
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, progressPage, progresspagecount, WhereStr);

                        pData4 = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_MultiPrecOffsetDelFilter(
                                        iCommID,
                                        strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                        strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, TypeWay, strOptUserCode, strOptCode,
                                        iTypeID);
                        // The progress text is reset to the bare call name before the deletion
                        // rows are written.
                        WhereStr = "HSPR_FeesCommissChargeRate_MultiPrecOffsetDelFilter";
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, progressPage, progresspagecount, WhereStr);
                        foreach (DataRow row1 in pData4.Rows)
                        {
                            iIsProperty = AppGlobal.StrToInt(row1["IsProperty"].ToString());
                            if (iIsProperty == 0)
                            {
                                lCostID = AppGlobal.StrToLong(row1["CostID"].ToString());
                                // Subtracting from 0 flips the sign. A SumOffsetAmount of 30 is
                                // written as -30 under the same cost, TypeWay and Remark as the
                                // addition.
                                SumOffsetAmount = 0 - AppGlobal.StrToDec(row1["SumOffsetAmount"].ToString());
                                iIsAutoDe = AppGlobal.StrToInt(row1["IsAutoPrec"].ToString());
                                if (iIsAutoDe != 1)
                                {
                                    recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                                            iCommID,
                                            strUserCode,
                                            strFeeDueDate1,
                                            strFeeDueDate2,
                                            strChargeDate1,
                                            strChargeDate2,
                                            IsSummary,
                                            lCostID,
                                            TypeWay3,
                                            Remark,
                                            SumOffsetAmount
                                            );
                                }
                                if (recordCount != 0)
                                {
                                    if (IsDetail)
                                    {
                                        IsProperty = 0;
                                        new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiPrecOffsetDelInsUpdate(iCommID,
                                                strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                                strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                                lCostID, TypeWay3, Remark, IsSummary, recordCount, IsProperty, iTypeID);
                                    }
                                }

                                if (iIsAutoDe == 1)
                                {
                                    recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                                        iCommID,
                                        strUserCode,
                                        strFeeDueDate1,
                                        strFeeDueDate2,
                                        strChargeDate1,
                                        strChargeDate2,
                                        IsSummary,
                                        lCostID,
                                        TypeWay3,
                                        "_PrecPayOffAmount",
                                        SumOffsetAmount
                                        );
                                }

                                commissCostID = AppGlobal.StrToLong(row1["CommisionCostID"].ToString());
                                if (commissCostID != 0)
                                {
                                    // The commission part of a deletion is negated the same way
                                    // and follows the same automatic/non-automatic remark split as
                                    // the addition pass.
                                    SumOffsetAmount = 0 - AppGlobal.StrToDec(row1["SumCommissOffsetAmount"].ToString());
                                    iIsAutoDe = AppGlobal.StrToInt(row1["IsAutoPrec"].ToString());
                                    if (iIsAutoDe != 1)
                                    {
                                        recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                                            iCommID,
                                            strUserCode,
                                            strFeeDueDate1,
                                            strFeeDueDate2,
                                            strChargeDate1,
                                            strChargeDate2,
                                            IsSummary,
                                            commissCostID,
                                            TypeWay3,
                                            Remark,
                                            SumOffsetAmount
                                            );
                                    }
                                    if (recordCount != 0)
                                    {
                                        if (IsDetail)
                                        {
                                            IsProperty = 1;
                                            new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiPrecOffsetDelInsUpdate(iCommID,
                                                    strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                                    strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                                    lCostID, TypeWay3, Remark, IsSummary, recordCount, IsProperty, iTypeID);
                                        }
                                    }

                                    if (iIsAutoDe == 1)
                                    {
                                        recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                                                iCommID,
                                                strUserCode,
                                                strFeeDueDate1,
                                                strFeeDueDate2,
                                                strChargeDate1,
                                                strChargeDate2,
                                                IsSummary,
                                                commissCostID,
                                                TypeWay3,
                                                Remark + "1",
                                                SumOffsetAmount
                                                );
                                    }
                                }

                                
                            }
                        }
                        pData4.Dispose();
                                    
                    }


                    progressPage++;
                    // The waiver pass uses its own 22-code list, which adds several codes not
                    // found in the other lists.
                    fieldWay4 = new string[] { "Fe_Ce",
                                        "Fe_Ccd",
                                        "Fe_Ceb",
                                        "Fe_Ced",
                                        "Fe_Ceh",
                                        "Fe_Ca",
                                        "Fe_Cea",
                                        "Fe_Cab",
                                        "Fef_Ca",
                                        "Fef_Ccd",
                                        "Fef_Cab",
                                        "Fef_Cad",
                                        "Fef_Ceh",
                                        "Fab_Ca",
                                        "Fab_Ccd",
                                        "Fab_Cab",
                                        "Fab_Ceh",
                                        "Fab_Cc",
                                        "Feb_Ca",
                                        "Feb_Ccd",
                                        "Feb_Cab",
                                        "Feb_Ceh"
                    
                    };
                    iTypeID = j;
                    IsSummary = 0;
                    // Waiver amounts are written with Remark "_WaivAmount". There is no IsAutoPrec
                    // split here.
                    Remark = "_WaivAmount";
                    foreach (string TypeWay4 in fieldWay4)
                    {
                        TypeWay = TypeWay4;
                        WhereStr = "HSPR_FeesCommissChargeRate_MultiWaivOffsetFilter(" + TypeWay4 + Remark + ")";
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, progressPage, progresspagecount, WhereStr);
                        DataTable pData3 = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_MultiWaivOffsetFilter(
                                        iCommID,
                                        strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                        strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, TypeWay, strOptUserCode, strOptCode, 
                                        iTypeID);
                        DataTable pData4;
                        foreach (DataRow row12 in pData3.Rows)
                        {
                            iIsProperty = AppGlobal.StrToInt(row12["IsProperty"].ToString());
                            if (iIsProperty == 0)
                            {
                                lCostID = AppGlobal.StrToLong(row12["CostID"].ToString());
                                SumOffsetAmount = AppGlobal.StrToDec(row12["SumOffsetAmount"].ToString());
                                // Every IsProperty 0 waiver row is written directly, then its
                                // commission cost, if any, with the commission amount.
                                recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                                        iCommID,
                                        strUserCode,
                                        strFeeDueDate1,
                                        strFeeDueDate2,
                                        strChargeDate1,
                                        strChargeDate2,
                                        IsSummary,
                                        lCostID,
                                        TypeWay4,
                                        Remark,
                                        SumOffsetAmount
                                        );
                                if (recordCount!=0)
                                {
                                    if (IsDetail)
                                    {
                                        IsProperty = 0;
                                    new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiWaivOffsetInsUpdate(iCommID,
                                        strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                        strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                        lCostID, TypeWay4, Remark, IsSummary, recordCount, IsProperty, iTypeID);
                                    }
                                }

                                commissCostID = AppGlobal.StrToLong(row12["CommisionCostID"].ToString());
                                if (commissCostID != 0)
                                {
                                    SumOffsetAmount = AppGlobal.StrToDec(row12["SumCommissOffsetAmount"].ToString());
                                    recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                                        iCommID,
                                        strUserCode,
                                        strFeeDueDate1,
                                        strFeeDueDate2,
                                        strChargeDate1,
                                        strChargeDate2,
                                        IsSummary,
                                        commissCostID,
                                        TypeWay4,
                                        Remark,
                                        SumOffsetAmount
                                        );
                                    if (recordCount!=0)
                                    {
                                        if (IsDetail)
                                        {
                                            IsProperty = 1;
                                        new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiWaivOffsetInsUpdate(iCommID,
                                                strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                                strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                                lCostID, TypeWay4, Remark, IsSummary, recordCount, IsProperty, iTypeID);
                                        }
                                    }


                                }
                                
                                
                            }
                        }
                        pData3.Dispose();

                        WhereStr = "HSPR_FeesCommissChargeRate_MultiWaivOffsetDelFilter(" + TypeWay4 + Remark + ")";
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, progressPage, progresspagecount, WhereStr);

                        pData4 = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_MultiWaivOffsetDelFilter(
                                        iCommID,
                                        strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                        strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, TypeWay, strOptUserCode, strOptCode, 
                                        iTypeID);
                        foreach (DataRow row1 in pData4.Rows)
                        {
                            iIsProperty = AppGlobal.StrToInt(row1["IsProperty"].ToString());
                            if (iIsProperty == 0)
                            {
                                lCostID = AppGlobal.StrToLong(row1["CostID"].ToString());
                                // Waiver deletions are negated before writing, so a deletion of 40
                                // reduces the matching "_WaivAmount" entry by 40 in the amount
                                // sent.
                                SumOffsetAmount = 0 - AppGlobal.StrToDec(row1["SumOffsetAmount"].ToString());
                                recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                                        iCommID,
                                        strUserCode,
                                        strFeeDueDate1,
                                        strFeeDueDate2,
                                        strChargeDate1,
                                        strChargeDate2,
                                        IsSummary,
                                        lCostID,
                                        TypeWay4,
                                        Remark,
                                        SumOffsetAmount
                                        );
                                if (recordCount!=0)
                                {
                                    if (IsDetail)
                                    {
                                        IsProperty = 0;
                                    new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiWaivOffsetDelInsUpdate(iCommID,
                                            strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                            strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                            lCostID, TypeWay4, Remark, IsSummary, recordCount, IsProperty, iTypeID);
                                    }
                                }

                                commissCostID = AppGlobal.StrToLong(row1["CommisionCostID"].ToString());
                                if (commissCostID != 0)
                                {
                                    SumOffsetAmount = 0 - AppGlobal.StrToDec(row1["SumCommissOffsetAmount"].ToString());
                                    recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                                        iCommID,
                                        strUserCode,
                                        strFeeDueDate1,
                                        strFeeDueDate2,
                                        strChargeDate1,
                                        strChargeDate2,
                                        IsSummary,
                                        commissCostID,
                                        TypeWay4,
                                        Remark,
                                        SumOffsetAmount
                                        );
                                    if (recordCount!=0)
                                    {
                                        if (IsDetail)
                                        {
                                            IsProperty = 1;
                                        new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiWaivOffsetDelInsUpdate(iCommID,
                                                strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                                strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                                lCostID, TypeWay4, Remark, IsSummary, recordCount, IsProperty, iTypeID);
                                        }
                                    }
                                    
                                }
                                
                                
                            }
                        }
                        pData4.Dispose();


                    }

                    progressPage++;
                    string[] fieldWay5;
                
                    // The prec-receipt pass uses the same 16 codes as the paid pass but calls the
                    // prec-receipt filter with the current iTypeID.
                    fieldWay5 = new string[] {"Fe_Ce",
                                        "Fe_Ccd",
                                        "Fe_Ceb",
                                        "Fe_Ced",
                                        "Fe_Ceh",
                                        "Fe_Ca",
                                        "Fef_Ca",
                                        "Fef_Ccd",
                                        "Fef_Cab",
                                        "Fef_Cad",
                                        "Fab_Cc",
                                        "Fab_Ccd",
                                        "Fab_Cab",
                                        "Feb_Cc",
                                        "Feb_Ccd",
                                        "Feb_Cab"
                
                    };
                    iTypeID = j;
                    IsSummary = 0;
                    Remark = "_PaidAmount";
                    foreach (string TypeWay5 in fieldWay5)
                    {
                        TypeWay = TypeWay5;
                        WhereStr = "HSPR_FeesCommissChargeRate_MultiPrecReceFilter(" + TypeWay5 + Remark + ")";
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, progressPage, progresspagecount, WhereStr);
                        DataTable pData3 = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_MultiPrecReceFilter(
                                        iCommID,
                                        strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                        strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, TypeWay, strOptUserCode, strOptCode,
                                        iTypeID);
                        foreach (DataRow row12 in pData3.Rows)
                        {
                            iIsProperty = AppGlobal.StrToInt(row12["IsProperty"].ToString());
                            if (iIsProperty == 0)
                            {
                                lCostID = AppGlobal.StrToLong(row12["CostID"].ToString());
                                SumPaidAmount = AppGlobal.StrToDec(row12["SumPaidAmount"].ToString());
                                SumLateFeeAmount = AppGlobal.StrToDec(row12["SumLateFeeAmount"].ToString());
                                // The summary write uses Remark + "1" ("_PaidAmount1"), so receipt
                                // amounts go under a different key from the paid pass's
                                // "_PaidAmount".
                                recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                                        iCommID,
                                        strUserCode,
                                        strFeeDueDate1,
                                        strFeeDueDate2,
                                        strChargeDate1,
                                        strChargeDate2,
                                        IsSummary,
                                        lCostID,
                                        TypeWay5,
                                        Remark + "1",
                                        SumPaidAmount
                                        );
                                if (recordCount!=0)
                                {
                                    if (IsDetail)
                                    {
                                        IsProperty = 0;
                                    // The detail call gets the plain Remark "_PaidAmount" while
                                    // the summary row used "_PaidAmount1". The two calls
                                    // deliberately differ here.
                                    new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiPrecReceInsUpdate(iCommID,
                                        strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                        strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                        lCostID, TypeWay5, Remark, IsSummary, recordCount, IsProperty, iTypeID);
                                    }
                                }

                                commissCostID = AppGlobal.StrToLong(row12["CommisionCostID"].ToString());
                                if (commissCostID != 0)
                                {
                                    SumPaidAmount = AppGlobal.StrToDec(row12["SumCommissPaidAmount"].ToString());
                                    SumLateFeeAmount = AppGlobal.StrToDec(row12["SumCommissLateFeeAmount"].ToString());
                                    recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                                        iCommID,
                                        strUserCode,
                                        strFeeDueDate1,
                                        strFeeDueDate2,
                                        strChargeDate1,
                                        strChargeDate2,
                                        IsSummary,
                                        commissCostID,
                                        TypeWay5,
                                        Remark + "1",
                                        SumPaidAmount
                                        );
                                    if (recordCount!=0)
                                    {
                                        if (IsDetail)
                                        {
                                            IsProperty = 1;
                                        new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiPrecReceInsUpdate(iCommID,
                                                strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                                strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                                lCostID, TypeWay5, Remark, IsSummary, recordCount, IsProperty, iTypeID);
                                        }
                                    }
                                }

                                
                            }
                        }
                        pData3.Dispose();
                    }
                
                    
                    string[] fieldWay6 ;

                    // The prec-refund pass repeats the receipt pass with the refund filter and
                    // detail call. It writes to the same "_PaidAmount1" key.
                    fieldWay6 = new string[] {"Fe_Ce",
                                        "Fe_Ccd",
                                        "Fe_Ceb",
                                        "Fe_Ced",
                                        "Fe_Ceh",
                                        "Fe_Ca",
                                        "Fef_Ca",
                                        "Fef_Ccd",
                                        "Fef_Cab",
                                        "Fef_Cad",
                                        "Fab_Cc",
                                        "Fab_Ccd",
                                        "Fab_Cab",
                                        "Feb_Cc",
                                        "Feb_Ccd",
                                        "Feb_Cab"
                                        };
                    iTypeID = j;
                    IsSummary = 0;
                    Remark = "_PaidAmount";
                    foreach (string TypeWay6 in fieldWay6)
                    {
                        TypeWay = TypeWay6;
                        WhereStr = "HSPR_FeesCommissChargeRate_MultiPrecRefundFilter(" + TypeWay6 + Remark + ")";
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, progressPage, progresspagecount, WhereStr);
                        DataTable pData3 = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_MultiPrecRefundFilter(
                                        iCommID,
                                        strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                        strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, TypeWay, strOptUserCode, strOptCode,
                                        iTypeID);
                        foreach (DataRow row1 in pData3.Rows)
                        {
                            iIsProperty = AppGlobal.StrToInt(row1["IsProperty"].ToString());
                            if (iIsProperty == 0)
                            {
                                lCostID = AppGlobal.StrToLong(row1["CostID"].ToString());
                                SumPaidAmount = AppGlobal.StrToDec(row1["SumPaidAmount"].ToString());
                                SumLateFeeAmount = AppGlobal.StrToDec(row1["SumLateFeeAmount"].ToString());
                                recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                                        iCommID,
                                        strUserCode,
                                        strFeeDueDate1,
                                        strFeeDueDate2,
                                        strChargeDate1,
                                        strChargeDate2,
                                        IsSummary,
                                        lCostID,
                                        TypeWay6,
                                        Remark + "1",
                                        SumPaidAmount
                                        );
                                if (recordCount!=0)
                                {
                                    if (IsDetail)
                                    {
                                        IsProperty = 0;
                                    new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiPrecRefundInsUpdate(iCommID,
                                        strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                        strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                        lCostID, TypeWay6, Remark, IsSummary, recordCount, IsProperty, iTypeID);
                                    }
                                }

                                commissCostID = AppGlobal.StrToLong(row1["CommisionCostID"].ToString());
                                if (commissCostID != 0)
                                {
                                    SumPaidAmount = AppGlobal.StrToDec(row1["SumCommissPaidAmount"].ToString());
                                    SumLateFeeAmount = AppGlobal.StrToDec(row1["SumCommissLateFeeAmount"].ToString());
                                    recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                                        iCommID,
                                        strUserCode,
                                        strFeeDueDate1,
                                        strFeeDueDate2,
                                        strChargeDate1,
                                        strChargeDate2,
                                        IsSummary,
                                        commissCostID,
                                        TypeWay6,
                                        Remark + "1",
                                        SumPaidAmount
                                        );
                                    if (recordCount!=0)
                                    {
                                        if (IsDetail)
                                        {
                                            IsProperty = 1;
                                        new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiPrecRefundInsUpdate(iCommID,
                                                strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                                strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                                lCostID, TypeWay6, Remark, IsSummary, recordCount, IsProperty, iTypeID);
                                        }
                                    }

                                }

                                
                            }
                        }
                        pData3.Dispose();

                    }
                    // This ends the third progress page of the current j iteration. After j = 1,
                    // the page count reaches 10.
                    progressPage++;
                }


                // Summary rows use IsSummary 2 with cost 0, TypeWay "Fe" and Remark "_DueAmount",
                // separating them from the per-cost rows written with IsSummary 0.
                iTypeID = 0;
                IsSummary = 2;
                Remark = "_DueAmount";
                TypeWay = "Fe";

                // A zero-amount write for cost 0 creates the summary row first. Its return value,
                // not the loop writes below, decides whether the prec detail call runs.
                recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                        iCommID,
                        strUserCode,
                        strFeeDueDate1,
                        strFeeDueDate2,
                        strChargeDate1,
                        strChargeDate2,
                        IsSummary,
                        0,
                        TypeWay,
                        Remark,
                        0
                        );

                WhereStr = "HSPR_FeesCommissChargeRate_MultiPrecFilter(" + TypeWay + Remark + ")";
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, progressPage, progresspagecount, WhereStr);
                // The prec filter is the only filter here that receives iIsPrec. Its rows carry an
                // AccountWay and a SumPrecAmount.
                DataTable pDataPrec = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_MultiPrecFilter(
                            iCommID,
                            strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                            strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, TypeWay, strOptUserCode, strOptCode, iIsPrec);
                foreach (DataRow row12 in pDataPrec.Rows)
                {
                    lCostID = 0;
                    // Each row gives its SumPrecAmount to the offset amount when AccountWay is
                    // PreCosts, or to the refund amount when it is PreRefund. The other amount is
                    // set to 0.
                    int accountWay = AppGlobal.StrToInt(row12["AccountWay"].ToString());
                    
                    if (accountWay == (int)TypeRule.TWAccountWay.PreCosts)
                    {
                        PreviousPrecOffsetAmount = AppGlobal.StrToDec(row12["SumPrecAmount"].ToString());
                    }
                    else
                    {
                        PreviousPrecOffsetAmount = 0;
                    }
                    if (accountWay == (int)TypeRule.TWAccountWay.PreRefund)
                    {
                        PreviousPrecRefundAmount = AppGlobal.StrToDec(row12["SumPrecAmount"].ToString());
                    }
                    else
                    {
                        PreviousPrecRefundAmount = 0;
                    }
                    // Two writes go to the same cost 0 summary key for every row, one with the
                    // offset amount and one with the refund amount. A row that matches neither
                    // AccountWay writes zero twice.
                    new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                            iCommID,
                            strUserCode,
                            strFeeDueDate1,
                            strFeeDueDate2,
                            strChargeDate1,
                            strChargeDate2,
                            IsSummary,
                            lCostID,
                            TypeWay,
                            Remark,
                            PreviousPrecOffsetAmount
                            );
                    
                    new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                            iCommID,
                            strUserCode,
                            strFeeDueDate1,
                            strFeeDueDate2,
                            strChargeDate1,
                            strChargeDate2,
                            IsSummary,
                            lCostID,
                            TypeWay,
                            Remark,
                            PreviousPrecRefundAmount
                            );
                }
                pDataPrec.Dispose();
                // recordCount still holds the result of the initial zero-amount write, because the
                // loop writes discard their return values.
                if (recordCount!=0)
                {
                    if (IsDetail)
                    {
                        IsProperty = 0;
                        new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiPrecInsUpdate(iCommID,
                                strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                lCostID, TypeWay, Remark, IsSummary, recordCount, IsProperty, iTypeID);
                    }
                }
                
                progressPage++;
                // With iIsPrec set to 1, prec receipts with TypeWay "Fe" are also written into the
                // IsSummary 2 row for cost 0.
                if (iIsPrec == 1)
                {
                    iTypeID = 0;
                    iTypeID = 0;
                    IsSummary = 2;
                    Remark = "_DueAmount";
                    TypeWay = "Fe";
                    WhereStr = "HSPR_FeesCommissChargeRate_MultiPrecReceFilter(" + TypeWay + Remark + ")";
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, progressPage, progresspagecount, WhereStr);
                    DataTable pData7 = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_MultiPrecReceFilter(
                            iCommID,
                            strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                            strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, TypeWay, strOptUserCode, strOptCode,
                            iTypeID);
                    foreach (DataRow row12 in pData7.Rows)
                    {
                        iIsProperty = AppGlobal.StrToInt(row12["IsProperty"].ToString());
                        if (iIsProperty == 0)
                        {
                            // lCostID is forced to 0 so the receipt amount lands on the summary
                            // row rather than on the row's own cost.
                            lCostID = 0;
                            PreviousPrecReceAmount = AppGlobal.StrToDec(row12["SumPaidAmount"].ToString());
                            SumLateFeeAmount = 0;
                            recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                                    iCommID,
                                    strUserCode,
                                    strFeeDueDate1,
                                    strFeeDueDate2,
                                    strChargeDate1,
                                    strChargeDate2,
                                    IsSummary,
                                    lCostID,
                                    TypeWay,
                                    Remark,
                                    PreviousPrecReceAmount
                                    );
                            if (recordCount!=0)
                            {
                                if (IsDetail)
                                {
                                    IsProperty = 0;
                                    new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiPrecReceInsUpdate(iCommID,
                                            strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                            strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                            lCostID, TypeWay, Remark, IsSummary, recordCount, IsProperty, iTypeID);
                                }
                            }

                            commissCostID = AppGlobal.StrToLong(row12["CommisionCostID"].ToString());
                            // commissCostID is cleared so the commission amount folds into the
                            // cost-0 summary row. The main amount was written above, so this
                            // write adds only the commission.
                            if (commissCostID != 0)
                            {
                                commissCostID = 0;
                                PreviousPrecReceAmount = AppGlobal.StrToDec(row12["SumCommissPaidAmount"].ToString());
                                SumLateFeeAmount = 0;
                                recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                                    iCommID,
                                    strUserCode,
                                    strFeeDueDate1,
                                    strFeeDueDate2,
                                    strChargeDate1,
                                    strChargeDate2,
                                    IsSummary,
                                    commissCostID,
                                    TypeWay,
                                    Remark,
                                    PreviousPrecReceAmount
                                    );
                                if (recordCount!=0)
                                {
                                    if (IsDetail)
                                    {
                                        IsProperty = 1;
                                        new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiPrecReceInsUpdate(iCommID,
                                                strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                                strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                                lCostID, TypeWay, Remark, IsSummary, recordCount, IsProperty, iTypeID);
                                    }
                                }
                            }
                        }
                    }
                    pData7.Dispose();
                    
                    
                }

                // These four totals feed the IsSummary 3 row. Each starts at 0 and stays 0 when
                // its query returns no rows.
                decimal SumStatAmount = 0;
                decimal SumPrecAmount = 0;
                decimal PrecOffsetAmount = 0;
                decimal PrecReceAmount = 0;
                
                iTypeID = 0;
                TypeWay = "";

                // Remark here still holds "_DueAmount" from the summary section, so it only
                // affects the progress text.
                WhereStr = "HSPR_FeesCommissChargeRate_MultiPreCostsFilter(" + TypeWay + Remark + ")";
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, progressPage, progresspagecount, WhereStr);

                DataTable pData8 = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_MultiPreCostsFilter(
                        iCommID,
                        strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                        strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, TypeWay, strOptUserCode, strOptCode);
                // The loop overwrites SumStatAmount on each row, so the last row's SumPrecAmount
                // is kept. With no rows, the value stays 0.
                foreach (DataRow row12 in pData8.Rows)
                {
                    lCostID = 0;
                    SumStatAmount = AppGlobal.StrToDec(row12["SumPrecAmount"].ToString());
                }
                pData8.Dispose();


                IsSummary = 3;
                TypeWay = "3";
                WhereStr = "HSPR_FeesCommissChargeRate_MultiPrecStat(" + TypeWay + Remark + ")";
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, progressPage, progresspagecount, WhereStr);

                DataTable pDataStat = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_MultiPrecStat(
                        iCommID,
                        strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                        strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, TypeWay, strOptUserCode, strOptCode);
                // Only the first row of each stat query is read. An empty result leaves the
                // corresponding total at 0.
                if (pDataStat.Rows.Count>0)
                {
                    DataRow row12 = pDataStat.Rows[0];
                    SumPrecAmount = AppGlobal.StrToDec(row12["SumPrecAmount"].ToString());
                    
                }
                pDataStat.Dispose();

                IsSummary = 3;
                TypeWay = "3";
                WhereStr = "HSPR_FeesCommissChargeRate_MultiPrecOffsetStat(" + TypeWay + Remark + ")";
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, progressPage, progresspagecount, WhereStr);

                DataTable pData5 = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_MultiPrecOffsetStat(
                        iCommID,
                        strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                        strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, TypeWay, strOptUserCode, strOptCode);
                if (pData5.Rows.Count > 0)
                {
                    DataRow row12 = pData5.Rows[0];
                    PrecOffsetAmount = AppGlobal.StrToDec(row12["SumOffsetAmount"].ToString());
                }
                pData5.Dispose();

                IsSummary = 3;
                TypeWay = "3";
                WhereStr = "HSPR_FeesCommissChargeRate_MultiPrecOffsetDelStat(" + TypeWay + Remark + ")";
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, progressPage, progresspagecount, WhereStr);
                DataTable pData6 = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_MultiPrecOffsetDelStat(
                        iCommID,
                        strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                        strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, TypeWay, strOptUserCode, strOptCode);
                // The deletion total is subtracted from the offset total. Offsets of 80 with
                // deletions of 20 give a PrecOffsetAmount of 60.
                if (pData6.Rows.Count > 0)
                {
                    DataRow row12 = pData6.Rows[0];
                    PrecOffsetAmount = PrecOffsetAmount - AppGlobal.StrToDec(row12["SumOffsetAmount"].ToString());
                }
                pData6.Dispose();
                // The prec receipts with TypeWay "7" count only when iIsPrec is 1. Otherwise
                // PrecReceAmount stays 0.
                if (iIsPrec==1)
                {
                    iTypeID = 0;
                    TypeWay = "7";
                    WhereStr = "HSPR_FeesCommissChargeRate_MultiPrecReceFilter(" + TypeWay + Remark + ")";
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, progressPage, progresspagecount, WhereStr);

                    DataTable pData2c = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_MultiPrecReceFilter(
                        iCommID,
                        strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                        strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, TypeWay, strOptUserCode, strOptCode,
                        iTypeID);
                    // For each IsProperty 0 row, the paid amount plus any commission paid amount
                    // replaces PrecReceAmount, so the last such row determines the value.
                    foreach (DataRow row12 in pData2c.Rows)
                    {
                        iIsProperty = AppGlobal.StrToInt(row12["IsProperty"].ToString());
                        if (iIsProperty == 0)
                        {
                            lCostID = 0;
                            PrecReceAmount = AppGlobal.StrToDec(row12["SumPaidAmount"].ToString());
                            commissCostID = AppGlobal.StrToLong(row12["CommisionCostID"].ToString());
                            if (commissCostID != 0)
                            {
                                PrecReceAmount = PrecReceAmount + AppGlobal.StrToDec(row12["SumCommissPaidAmount"].ToString());
                            }
                        }
                    }
                    pData2c.Dispose();
                }
                
                // For example, 500 - 200 + 60 - 40 = 320: the pre-cost total minus the prec total,
                // plus net offsets, minus prec receipts.
                SumStatAmount = SumStatAmount - SumPrecAmount + PrecOffsetAmount - PrecReceAmount;
                IsSummary = 3;
                Remark = "_DueAmount";
                TypeWay = "Fe";
                // The result is written as a single IsSummary 3 row for cost 0 under TypeWay "Fe"
                // and Remark "_DueAmount".
                recordCount = new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_InsUpdateOne(
                        iCommID,
                        strUserCode,
                        strFeeDueDate1,
                        strFeeDueDate2,
                        strChargeDate1,
                        strChargeDate2,
                        IsSummary,
                        lCostID,
                        TypeWay,
                        Remark,
                        SumStatAmount
                        );
                // A nonzero write with IsDetail set triggers the detail calls for pre-costs, then
                // for the three stat queries with TypeWay "3", then for receipts with TypeWay "7"
                // when iIsPrec is 1.
                if (recordCount!=0)
                {
                    if (IsDetail)
                    {
                        IsProperty = 0;
                        new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiPreCostsInsUpdate(iCommID,
                                strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                lCostID, TypeWay, Remark, IsSummary, recordCount, IsProperty, iTypeID);

                        TypeWay = "3";
                        new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiPrecStatInsUpdate(iCommID,
                                strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                lCostID, TypeWay, Remark, IsSummary, recordCount, IsProperty, iTypeID);

                        TypeWay = "3";
                        new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiPrecOffsetStatInsUpdate(iCommID,
                                strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                lCostID, TypeWay, Remark, IsSummary, recordCount, IsProperty, iTypeID);

                        TypeWay = "3";
                        new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiPrecOffsetDelStatInsUpdate(iCommID,
                                strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                lCostID, TypeWay, Remark, IsSummary, recordCount, IsProperty, iTypeID);

                        if (iIsPrec == 1)
                        {
                            TypeWay = "7";
                            // This repeats the nonzero recordCount test already passed by the
                            // enclosing block, so it is always true at this point.
                            if (recordCount != 0)
                            {
                                IsProperty = 0;
                                new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_MultiPrecReceInsUpdate(iCommID,
                                        strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                        strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, RoomStates, iIsProperty, strOptUserCode, strOptCode,
                                        lCostID, TypeWay, Remark, IsSummary, recordCount, IsProperty, iTypeID);
                            }
                        }
                    }

                    
                }
                
                


                progressPage++;
                // The rate update runs after all amounts are written, over the same community,
                // user and date ranges, with iIsPrec passed along.
                WhereStr = "HSPR_FeesCommissChargeRate_UpdateRate";
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, progressPage, progresspagecount, WhereStr);
                new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRate_UpdateRate(
                    iCommID,
                    strUserCode,
                    strFeeDueDate1,
                    strFeeDueDate2,
                    strChargeDate1,
                    strChargeDate2,
                    iIsPrec
                    );
                
                progressPage++;
                // The detail rate update runs only when detail rows were produced. Its progress is
                // reported after the call, not before as in the other steps.
                if (IsDetail)
                {
                    WhereStr = "HSPR_FeesCommissChargeRateDetail_UpdateRate";
                    new VelneRo(SQLConnStr).HSPR_FeesCommissChargeRateDetail_UpdateRate(
                    iCommID,
                    strUserCode,
                    strFeeDueDate1,
                    strFeeDueDate2,
                    strChargeDate1,
                    strChargeDate2);
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, progressPage, progresspagecount, WhereStr);
                }
            }
            catch (System.Exception ex)
            {
                // The exception message becomes the progress text at page 0 of dataCount, and the
                // exception is not rethrown. Operate then goes on to page whatever rows were
                // stored.
                string str = ex.Message.ToString();
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, 0, dataCount, str);
                AppGlobal.Statist_Del(thisSessionCode);
            }
            finally
            {
                // The session registration from Statist_Insert is removed whether the run finished
                // or failed.
                AppGlobal.Statist_Del(thisSessionCode);
            }
        }

        /// <summary>
        /// Returns JSON for a per-community due-fee rate table. It optionally runs
        /// workMultiDueFeesRate first, then reshapes the view rows into one column group per room
        /// state.
        /// </summary>
        private String FeesDueFeesRate(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            int pageCount, recordCount;

            string field = "";
            string hiIsSQLData = row["hiIsSQLData"].ToString();
            string partWhere = "";
            System.Data.DataSet ds = new DataSet();
            DataTable dt = new DataTable();

            // The first four columns are fixed. Three columns per undeleted room state and three
            // total columns are added once the room states are loaded.
            dt.Columns.Add("区域", typeof(string));
            dt.Columns.Add("项目名称", typeof(string));
            dt.Columns.Add("FeesDueDate1", typeof(string));
            dt.Columns.Add("FeesDueDate2", typeof(string));
            TbHSPRRoomState roomstate;
            DataTable roomstatedt;
            int iA;

            // A hiIsSQLData of "-1" skips the computation, and "1<0" makes the view query return
            // no rows, which leads to the blank-row output.
            if (hiIsSQLData == "-1")
            {

                partWhere += " and 1<0 ";
            }
            else
            {
                // If Bp.Statist_IsStat() returns false, the method returns the empty string
                // instead of grid JSON, before any work is done.
                if (Bp.Statist_IsStat() == false)
                {
                    return "";
                }
                String strS = "";
                if (Data.Columns.Contains("EditBeginDate"))
                {
                    strS = row["EditBeginDate"].ToString();
                }

                String strE = "";
                if (Data.Columns.Contains("EditEndDate"))
                {
                    strE = row["EditEndDate"].ToString();
                }

                // The raw request text gets a time suffix directly, without StrDateToDate, and the
                // end time is 23:59:50.
                string strFeeDueDate1 = strS + " 0:00:00";
                string strFeeDueDate2 = strE + " 23:59:50";

                String CommIDs = "";
                if (Data.Columns.Contains("CommIDs"))
                {
                    CommIDs = row["CommIDs"].ToString();
                }
                String CommNames = "";
                if (Data.Columns.Contains("CommNames"))
                {
                    CommNames = row["CommNames"].ToString();
                }
                String IsCorp = "";
                if (Data.Columns.Contains("IsCorp"))
                {
                    IsCorp = row["IsCorp"].ToString();
                }

                string strCommIDs = CommIDs.ToString().Trim();
                string strCommNames = CommNames.ToString();
                // When no communities are given and IsCorp is "1", the list is built from the
                // user's organization entry nodes.
                if (CommIDs == "")
                {
                    if (IsCorp == "1")
                    {
                        DataTable dtt = new VelneRo(Bp.LoginSQLConnStr).Sys_Organ_GetEntryNodes(Bp.LoginUserCode, Bp.LoginOrganCode);
                        if (dtt.Rows.Count > 0)
                        {
                            string iComms = "";
                            string iCommNames = "";
                            foreach (DataRow drt in dtt.Rows)
                            {
                                // Nodes whose InPopedom is "0" are skipped. For InPopedom values
                                // 0, 12 and 15 named A, B and C, the result is "12,15" with names
                                // "B,C".
                                if (drt["InPopedom"].ToString() != "0")
                                {
                                    iComms = iComms + "," + drt["InPopedom"].ToString();
                                    iCommNames = iCommNames + "," + drt["OrganName"].ToString();
                                }
                            }
                            // Both lists are trimmed together, so the ID and name lists stay
                            // aligned by position.
                            if (iComms.Length > 0)
                            {
                                iComms = iComms.Substring(1);
                                iCommNames = iCommNames.Substring(1);
                            }
                            strCommIDs = iComms;
                            strCommNames = iCommNames;
                        }
                    }
                }
                String CostIDs = "";
                if (Data.Columns.Contains("CostIDs"))
                {
                    CostIDs = row["CostIDs"].ToString();
                }
                String CostNames = "";
                if (Data.Columns.Contains("CostNames"))
                {
                    CostNames = row["CostNames"].ToString();
                }
                String RegionSNums = "";
                if (Data.Columns.Contains("RegionSNums"))
                {
                    RegionSNums = row["RegionSNums"].ToString();
                }

                string strCorpCostIDs = CostIDs.ToString();
                string strCostNames = CostNames.ToString();
                string strRegionSNums = RegionSNums.ToString();
                // The worker takes the parameters as properties and runs synchronously through
                // dowork(). Its State afterwards decides whether the view is read.
                var workfeesdatesrate = new workMultiDueFeesRate();
                workfeesdatesrate.SQLConnStr = Bp.LoginSQLConnStr;
                workfeesdatesrate.strUserCode = Bp.LoginUserCode;
                workfeesdatesrate.iCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
                workfeesdatesrate.strCommIDs = strCommIDs;
                workfeesdatesrate.strCorpCostIDs = strCorpCostIDs;
                workfeesdatesrate.strCostNames = strCostNames;
                workfeesdatesrate.strRegionSNums = strRegionSNums;
                workfeesdatesrate.strFeeDueDate1 = strFeeDueDate1;
                workfeesdatesrate.strFeeDueDate2 = strFeeDueDate2;
                workfeesdatesrate.strCommNames = strCommNames;
                workfeesdatesrate.dowork();
                // Only a worker state of 完成 lets the user's rows through. Any other state adds
                // "1<0", so the view returns nothing.
                if (workfeesdatesrate.State == BgWorkState.完成)
                {
                    partWhere += " and UserCode = '" + Bp.LoginUserCode + "' ";
                }
                else
                {
                    partWhere += " and 1<0 ";
                }

            }

            // The view is paged with the request's page and rows values and ordered by StatID,
            // like the other grid queries.
            field = "view_HSPR_FeesCorpDueFeesRate_Filter";

            ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, partWhere,
                                      Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "StatID", 0, field, "StatID");
            // The room states with IsDelete = 0 decide the dynamic columns. Their order also gives
            // the 1-based suffix used to read CalcNum, SettleNum and ChargeRate.
            roomstate = new TbHSPRRoomState();
            roomstate.SQLEx = " and IsDelete = 0 ";
            roomstatedt = new VelneRo(Bp.LoginSQLConnStr).HSPR_RoomState_Filter(ref roomstate);
            // When no room states are returned, not even the total columns are added.
            if (roomstatedt.Rows.Count > 0)
            {
                foreach (DataRow rs in roomstatedt.Rows)
                {
                    string strState = rs["StateName"].ToString();
                    dt.Columns.Add(strState + "当前计费户数", typeof(string));
                    dt.Columns.Add(strState + "结清户数", typeof(string));
                    dt.Columns.Add(strState + "收费率", typeof(string));
                }
                dt.Columns.Add("合计当前计费户数", typeof(string));
                dt.Columns.Add("合计结清户数", typeof(string));
                dt.Columns.Add("合计收费率", typeof(string));
            }
            iA = 0;
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow drr in ds.Tables[0].Rows)
                {
                    DataRow drt = dt.NewRow();
                    drt["区域"] = drr["OrganName"].ToString();
                    drt["项目名称"] = drr["CommName"].ToString();
                    drt["FeesDueDate1"] = drr["FeeDueDate1"].ToString();
                    drt["FeesDueDate2"] = drr["FeeDueDate2"].ToString();
                    if (roomstatedt.Rows.Count > 0)
                    {
                        // iA restarts for each view row. The second state in roomstatedt reads
                        // CalcNum2, SettleNum2 and ChargeRate2 from that row.
                        iA = 0;
                        foreach (DataRow rrs in roomstatedt.Rows)
                        {
                            string strState = rrs["StateName"].ToString();
                            iA++;
                            drt[strState + "当前计费户数"] = drr["CalcNum" + iA.ToString()].ToString();
                            drt[strState + "结清户数"] = drr["SettleNum" + iA.ToString()].ToString();
                            // The rate is normalized through StrToDec and gets a "%" suffix. A
                            // value that StrToDec cannot parse is shown in whatever form it
                            // returns.
                            drt[strState + "收费率"] = AppGlobal.StrToDec(drr["ChargeRate"+iA.ToString()].ToString()).ToString() + "%";
                        }
                        drt["合计当前计费户数"] = drr["CalcTotalNum"].ToString();
                        drt["合计结清户数"] = drr["SettleTotalNum"].ToString();
                        drt["合计收费率"] = AppGlobal.StrToDec(drr["ChargeTotalRate"].ToString()).ToString() + "%";
                        // A view row is added to the output only when room states exist, so an
                        // empty room-state table drops every data row.
                        dt.Rows.Add(drt);
                    }
                }
            }
            else
            {
                // With no view rows, a single blank row is returned so the grid still shows the
                // column layout. It too is added only when room states exist.
                DataRow drt = dt.NewRow();
                drt["区域"] = "";
                drt["项目名称"] = "";
                drt["FeesDueDate1"] = "";
                drt["FeesDueDate2"] = "";
                if (roomstatedt.Rows.Count > 0)
                {
                    foreach (DataRow rrs in roomstatedt.Rows)
                    {
                        string strState = rrs["StateName"].ToString();
                        iA++;
                        drt[strState + "当前计费户数"] = "";
                        drt[strState + "结清户数"] = "";
                        drt[strState + "收费率"] = "";
                    }
                    drt["合计当前计费户数"] = "";
                    drt["合计结清户数"] = "";
                    drt["合计收费率"] = "";
                    dt.Rows.Add(drt);
                }
            }
            // The record count sent is the number of reshaped rows on this page, not the total
            // count reported by GetList.
            return JSONHelper.DataTableToEasyUiJson(dt.Rows.Count, dt);
        }
    }
}
