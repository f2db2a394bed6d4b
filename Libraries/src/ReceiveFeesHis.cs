/*
 * Answers report requests by operation name: Operate reads the first row of the form table and
 * routes to one query method per operation. Most methods turn that row's fields into a SQL
 * condition string that starts with " and CommID = " plus the number parsed from Bp.LoginCommID,
 * then pass it with the page and rows values to BaseGetData.GetList and return the result through
 * JSONHelper as EasyUI grid JSON. Some methods first call a VelneRo method for the same community,
 * customer and room. FeesHisDetail, FeesHisDetail2 and WaivStatements also store their condition
 * string in Bp.LoginExcelSQL. PrecStatements can first rebuild and insert statement rows in blocks
 * of ten fees before listing them.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using Model;
using KernelDev;
using BusinessRule;
using ELBELIA.DBUtility;
using DBComTables;
using TWTools;

namespace Libraries
{
    /// <summary>
    /// Subclass of PubInfo that overrides Operate. Each private method handles one report and
    /// expects the form data as a DataTable whose row 0 carries the fields, including "page" and
    /// "rows" for paging.
    /// </summary>
    public class ReceiveFeesHis : PubInfo
    {
                
               
        /// <summary>
        /// Row 0 of Data is read up front, so Data must hold at least one row, or the indexer
        /// throws before any report runs.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            // Stays empty when OpType matches none of the cases below, so an unknown operation
            // returns an empty string rather than an error.
            string r = "";
            #region 请求数据
            EasyUiTree tree = new EasyUiTree();
            System.Data.DataSet ds = new DataSet();
            // Every handler re-reads this same row 0 for its own fields.
            DataRow dr = Data.Rows[0]; //Form表单数据
            StringBuilder Sql = new StringBuilder();
            DBComTables.House.TbHSPRPublicMeter m = new DBComTables.House.TbHSPRPublicMeter();
            m = (DBComTables.House.TbHSPRPublicMeter)BaseModel<DBComTables.House.TbHSPRPublicMeter>.ToModel(dr);
            m.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            #endregion
            // Matching is exact and case-sensitive. The "2" cases differ from their plain versions
            // mainly in how a RoomID of -1 is treated and, for AdvanceFeesReceipts2, in which
            // connection string is queried.
            switch (OpType)
            {
                case "CustomerBillSign": //客户账单签收管理
                    r = CustomerBillSign(Data);
                    break;
                case "FeesHisDetail": //历史收费明细
                    r = FeesHisDetail(Data);
                    break;
                case "AdvanceFeesReceipts": //预收款收据管理
                    r = AdvanceFeesReceipts(Data);
                    break;
                case "PrecStatements": //预交款项对账单
                    r = PrecStatements(Data);
                    break;
                case "WaivStatements": //收费减免明细
                    r = WaivStatements(Data);
                    break;
                case "PrecOffsetStatements": //预交冲抵明细查询
                    r = PrecOffsetStatements(Data);
                    break;
                ////////////////////////////////////院系管理//////////////////////////////////////////////////////
                case "CustomerBillSign2": //客户账单签收管理
                    r = CustomerBillSign2(Data);
                    break;
                case "FeesHisDetail2": //历史收费明细
                    r = FeesHisDetail2(Data);
                    break;
                case "AdvanceFeesReceipts2": //预收款收据管理
                    r = AdvanceFeesReceipts2(Data);
                    break;
            }
            return r;

        }

        /// <summary>
        /// Splits a comma list, trims each piece, passes it through AppGlobal.StrToLong and joins
        /// the resulting long values back with commas, so input "12, 5" becomes "12,5". Callers
        /// place the result straight inside an SQL "in (...)" clause and call it only with
        /// non-empty text.
        /// </summary>
        private static string ToIdList(string ids)
        {
            // Each element is produced by long.ToString, so the joined text contains only the
            // numbers StrToLong returned.
            return string.Join(",", ids.Split(',').Select(x => AppGlobal.StrToLong(x.Trim()).ToString()));
        }

        #region 客户账单签收管理
        /// <summary>
        /// Builds the customer bill-sign grid. It refreshes data for the chosen customer or room
        /// through VelneRo, then filters view_HSPR_CustomerBillSign_Filter.
        /// </summary>
        private string CustomerBillSign(DataTable Data)
        {
            DataRow dr = Data.Rows[0]; //Form表单数据
            string tCustID = "";
            // A field missing from the form table is treated the same as an empty field, and
            // StrToLong then yields the value the checks below compare against 0.
            if (Data.Columns.Contains("CustID")) tCustID = dr["CustID"].ToString();
            string tRoomID = "";
            if (Data.Columns.Contains("RoomID")) tRoomID = dr["RoomID"].ToString();

            int CommID; int TotalCount;
            CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            long iCustID = AppGlobal.StrToLong(tCustID.ToString());
            long iRoomID = AppGlobal.StrToLong(tRoomID.ToString());

            // The refresh runs before the query so the view reflects it. It runs only when a
            // community is known and at least one of customer or room is non-zero.
            if (CommID != 0 && (iCustID != 0 || iRoomID != 0))
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_CustomerBillSign_InsUpdate(CommID, iCustID, iRoomID);

            // Every search is limited to the login community and to rows with Isdelete = 0.
            string tSQLEx = "  and CommID = " + CommID + " and Isdelete = 0  "; ;
            // Customer wins over room: with a customer the room is only an extra narrowing.
            // Example: CustID "15" and RoomID "" give " and CustID = 15 ".
            if (iCustID != 0)
            {
                tSQLEx = tSQLEx + " and CustID = " + iCustID + " ";
                if (iRoomID != 0)
                {
                    tSQLEx = tSQLEx + " and RoomID = " + iRoomID + " ";
                }
            }
            else
            {
                if (iRoomID != 0)
                {
                    tSQLEx = tSQLEx + " and RoomID = " + iRoomID + " ";
                }
                else
                {
                    // With neither customer nor room given, the filter is forced to rows where
                    // both are 0, not left open to the whole community.
                    tSQLEx += " and CustID = 0 and RoomID = 0 ";
                }
            }

            string tPassportID = "";
            if (Data.Columns.Contains("UserName")) tPassportID = dr["UserName"].ToString();
            if (tPassportID != "")
            {
                // Single quotes are doubled so the value stays inside the SQL string literal.
                tSQLEx = tSQLEx + " and UserName = '" + tPassportID.Replace("'", "''") + "' ";
            }
            string tBillsSign = "";
            if (Data.Columns.Contains("BillsSign")) tBillsSign = dr["BillsSign"].ToString();
            if (tBillsSign != "")
            {
                tSQLEx = tSQLEx + " and BillsSign = '" + tBillsSign.Replace("'", "''") + "' ";
            }
            string tBillsDate1 = ""; if (Data.Columns.Contains("BillsDate1")) tBillsDate1 = dr["BillsDate1"].ToString();
            string tBillsDate2 = ""; if (Data.Columns.Contains("BillsDate2")) tBillsDate2 = dr["BillsDate2"].ToString();
            // Only BillsDate1 decides whether the range is added. BillsDate2 is used as it stands,
            // even when empty or absent.
            if (tBillsDate1 != "")
            {
                tSQLEx = tSQLEx + " and BillsDate between '" + tBillsDate1.Replace("'", "''") + "' and '" + tBillsDate2.Replace("'", "''") + "' ";
            }

            // hiChargeMode, when present, excludes that charge mode instead of selecting it.
            if (Data.Columns.Contains("hiChargeMode") && string.IsNullOrEmpty(dr["hiChargeMode"].ToString()) == false)
                tSQLEx = tSQLEx + " and ChargeMode != '" + dr["hiChargeMode"].ToString().Replace("'", "''") + "' ";

            string procName = "view_HSPR_CustomerBillSign_Filter";

            // The form must carry "page" and "rows" columns with numeric text, or Convert.ToInt32
            // throws. GetList sorts by BillsDate and overwrites CommID through its first out
            // parameter, so CommID no longer holds the community after this call.
            System.Data.DataSet myDS = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out CommID, out TotalCount, tSQLEx.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "BillsDate", 1, procName,"IID");

            return JSONHelper.ToEasyUiGrid(myDS);
        }
        #endregion

        #region 历史收费明细
        /// <summary>
        /// Lists fee payment history from view_HSPR_FeesHisDetail_Filter. It uses the same
        /// customer/room rules as CustomerBillSign plus cost, HandID and charge-date filters, and
        /// optionally merges rows through CombRow.
        /// </summary>
        private string FeesHisDetail(DataTable Data)
        {
            int CommID; int TotalCount;
            DataRow dr = Data.Rows[0]; //Form表单数据
            string tCustID = "";
            if (Data.Columns.Contains("CustID")) tCustID = dr["CustID"].ToString();
            string tRoomID = "";
            if (Data.Columns.Contains("RoomID")) tRoomID = dr["RoomID"].ToString();
            string tCostID = ""; if (Data.Columns.Contains("CostID")) tCostID = dr["CostID"].ToString();
            string tHandID = ""; if (Data.Columns.Contains("HandID")) tHandID = dr["HandID"].ToString();
            // Both bounds default to the current time in "yyyy-MM-dd HH:mm:ss" when their columns
            // are absent. If both are absent the ChargeDate range is a single instant.
            string tBeginDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (Data.Columns.Contains("BeginDate")) tBeginDate = dr["BeginDate"].ToString();
            string tEndDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (Data.Columns.Contains("EndDate")) tEndDate = dr["EndDate"].ToString();


            CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            long iCustID = AppGlobal.StrToLong(tCustID.ToString());
            long iRoomID = AppGlobal.StrToLong(tRoomID.ToString());

            // The refresh here is HSPR_FeesHisDetail_InsUpdate, not the bill-sign one, and it runs
            // under the same non-zero conditions.
            if (CommID != 0 && (iCustID != 0 || iRoomID != 0))
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesHisDetail_InsUpdate(CommID, iCustID, iRoomID);

            long iCostID = AppGlobal.StrToLong(tCostID.ToString());
            // Unlike the bill-sign query, there is no Isdelete condition here.
            string tSQLEx = "and CommID = " + CommID + " ";
            if (iCustID != 0)
            {
                tSQLEx = tSQLEx + " and CustID = " + iCustID + " ";
                if (iRoomID != 0)
                {
                    tSQLEx = tSQLEx + " and RoomID = " + iRoomID + " ";
                }
            }
            else
            {
                if (iRoomID != 0)
                {
                    tSQLEx = tSQLEx + " and RoomID = " + iRoomID + " ";
                }
                else
                {
                    tSQLEx += " and CustID = 0 and RoomID = 0 ";
                }
            }
            // A CostID of 0, or text StrToLong turns into 0, adds no cost condition.
            if (iCostID != 0)
            {
                tSQLEx = tSQLEx + " and CostID = " + iCostID + " ";
            }
            // The raw text decides whether HandID is filtered, but the value is inserted as the
            // number StrToLong returns.
            if (tHandID.ToString() != "")
            {
                tSQLEx = tSQLEx + " And HandID = " + AppGlobal.StrToLong(tHandID) + " ";
            }
            // The ChargeDate range is always appended, using the defaults above when the form gave
            // no dates.
            tSQLEx = tSQLEx + " and ChargeDate between '" + tBeginDate.Replace("'", "''") + "' and '" + tEndDate.Replace("'", "''") + "' ";

            string tPassportID = "";
            if (Data.Columns.Contains("UserName")) tPassportID = dr["UserName"].ToString();
            if (tPassportID != "")
            {
                tSQLEx = tSQLEx + " and UserName = '" + tPassportID.Replace("'", "''") + "' ";
            }
            string tBillsSign = "";
            if (Data.Columns.Contains("BillsSign")) tBillsSign = dr["BillsSign"].ToString();
            if (tBillsSign != "")
            {
                tSQLEx = tSQLEx + " and BillsSign = '" + tBillsSign.Replace("'", "''") + "' ";
            }

            // The finished condition string is stored before the query, so the stored text matches
            // exactly what the grid was filtered with.
            Bp.LoginExcelSQL = tSQLEx;
            string procName = "view_HSPR_FeesHisDetail_Filter";
            // Results are paged and sorted by IID. CombRow relies on this order because it merges
            // only adjacent rows.
            System.Data.DataSet myDS = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out CommID, out TotalCount, tSQLEx.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 1, procName, "IID");

            string tCkIsCombShow = "";
            if (Data.Columns.Contains("CkIsCombShow")) tCkIsCombShow = dr["CkIsCombShow"].ToString();
            System.Data.DataTable myTable = null;
            // With CkIsCombShow "1" the current page is merged and returned with TotalCount from
            // GetList. That count is taken before merging, so it can exceed the number of rows
            // sent.
            if (tCkIsCombShow == "1")
            {
                myTable = CombRow(myDS.Tables[0]);
                return JSONHelper.DataTableToEasyUiJson(TotalCount, myTable);
            }
            else
            {
                myTable = myDS.Tables[0];
                return JSONHelper.ToEasyUiGrid(myDS);
            }
        }
        /// <summary>
        /// Collapses runs of consecutive rows that share CostID, CustID, RoomID and HandID into one
        /// row. The run's ChargeAmount and LateFeeAmount are summed, and the other copied fields
        /// are taken from the run's last row. The result has the input table's schema, and columns
        /// not set below, such as UserCode, BillsSign and Memo, are left empty.
        /// </summary>
        private System.Data.DataTable CombRow(System.Data.DataTable dTable)
        {
            // Clone copies only the columns, so the source schema must already contain
            // FeeDueYearMonth or the assignment further down throws.
            System.Data.DataTable myTable = dTable.Clone();
            int iCommID = 0;
            long iCustID = 0;
            long iRoomID = 0;
            long iCostID = 0;
            string strFeesDueDate1 = "";
            string strFeesDueDate2 = "";
            decimal decChargeAmount1;
            decChargeAmount1 = 0;
            decimal decLateFeeAmount2;
            decLateFeeAmount2 = 0;
            string tUserCode = "";
            string tBillsSign = "";
            string tMemo = "";
            string tCostName = "";
            string tTags = "";
            string iChargeMode = "";
            long iHandID = 0;
            string tUserName = "";
            string tCustName = "";
            long lCustTypeID = 0;
            string tRoomSign = "";
            long lChargeTypeID = 0;
            string tParkName = "";
            bool IsStored = false;
            long iCustID2 = 0;
            long iRoomID2 = 0;
            long iCostID2 = 0;
            long iHandID2 = 0;

            // Running totals for the current run, reset after each output row.
            decimal decChargeAmount3;
            decChargeAmount3 = 0;
            decimal decLateFeeAmount4;
            decLateFeeAmount4 = 0;
            string strFeeDueYearMonth5 = "";
            int iMyRow = dTable.Rows.Count;
            // The index drives the look-ahead to the next row, which foreach alone does not
            // provide.
            int i = 0;
            foreach (System.Data.DataRow dr in dTable.Rows)
            {
                iCommID = AppGlobal.StrToInt(dr["CommID"].ToString());
                iCustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                iRoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                iCostID = AppGlobal.StrToLong(dr["CostID"].ToString());
                strFeesDueDate1 = AppGlobal.StrDateToDate(dr["FeesDueDate"].ToString());
                strFeesDueDate2 = AppGlobal.StrDateToDate(dr["ChargeDate"].ToString());
                decChargeAmount1 = AppGlobal.StrToDec(dr["ChargeAmount"].ToString());
                decLateFeeAmount2 = AppGlobal.StrToDec(dr["LateFeeAmount"].ToString());
                tUserCode = dr["UserCode"].ToString().Trim();
                tBillsSign = dr["BillsSign"].ToString().Trim();
                tMemo = dr["Memo"].ToString().Trim();
                tCostName = dr["CostName"].ToString().Trim();
                tTags = dr["Tags"].ToString().Trim();
                iChargeMode = dr["ChargeMode"].ToString().Trim();
                iHandID = AppGlobal.StrToLong(dr["HandID"].ToString());
                tUserName = dr["UserName"].ToString().Trim();
                tCustName = dr["CustName"].ToString().Trim();
                lCustTypeID = AppGlobal.StrToLong(dr["CustTypeID"].ToString());
                tRoomSign = dr["RoomSign"].ToString().Trim();
                lChargeTypeID = AppGlobal.StrToLong(dr["ChargeTypeID"].ToString());
                tParkName = dr["ParkName"].ToString().Trim();
                // A row is written out only when the next row belongs to a different group or when
                // it is the last row. Example: A (cost 1, 100, late 5), B (same group, 50, 0), C
                // (cost 2, 30, 0) yields 150/5 for A+B and 30/0 for C.
                if (i < iMyRow - 1)
                {
                    DataRow dr2 = dTable.Rows[i + 1];
                    iCustID2 = AppGlobal.StrToLong(dr2["CustID"].ToString());
                    iRoomID2 = AppGlobal.StrToLong(dr2["RoomID"].ToString());
                    iCostID2 = AppGlobal.StrToLong(dr2["CostID"].ToString());
                    iHandID2 = AppGlobal.StrToLong(dr2["HandID"].ToString());
                    // Same group as the next row: add this row's amounts and keep going without
                    // emitting.
                    if (iCostID2 == iCostID && iCustID2 == iCustID && iRoomID2 == iRoomID && iHandID2 == iHandID)
                    {
                        decChargeAmount3 += decChargeAmount1;
                        decLateFeeAmount4 += decLateFeeAmount2;
                        IsStored = false;
                    }
                    else
                    {
                        IsStored = true;
                    }
                }
                else
                {
                    IsStored = true;
                }
                if (IsStored == true)
                {
                    // Either branch leaves the accumulator equal to the previous total plus this
                    // row's amount, since the zero case assigns exactly that.
                    if (decChargeAmount3 != 0)
                    { decChargeAmount3 += decChargeAmount1; }
                    else { decChargeAmount3 = decChargeAmount1; }
                    if (decLateFeeAmount4 != 0)
                    { decLateFeeAmount4 += decLateFeeAmount2; }
                    else { decLateFeeAmount4 = decLateFeeAmount2; }
                    // The month label comes from the last row of the run. Year and month are
                    // joined with 年 and 月 and not zero-padded, so month 3 shows as "3" rather than
                    // "03".
                    if (strFeesDueDate1 != "")
                    {
                        DateTime dtDueDate = AppGlobal.StrToDate(strFeesDueDate1);
                        // If the due date is empty the label stays "", because it is cleared after
                        // every emitted row.
                        strFeeDueYearMonth5 = dtDueDate.Year.ToString() + "年" + dtDueDate.Month.ToString() + "月";
                    }
                    DataRow dr3 = myTable.NewRow();
                    dr3["CommID"] = iCommID;
                    dr3["CostID"] = iCostID;
                    dr3["CustID"] = iCustID;
                    dr3["RoomID"] = iRoomID;
                    dr3["HandID"] = iHandID;
                    dr3["ChargeAmount"] = decChargeAmount3;
                    dr3["LateFeeAmount"] = decLateFeeAmount4;
                    dr3["FeeDueYearMonth"] = strFeeDueYearMonth5;
                    dr3["CostName"] = tCostName;
                    dr3["CustName"] = tCustName;
                    dr3["CustTypeID"] = lCustTypeID;
                    dr3["RoomSign"] = tRoomSign;
                    dr3["ChargeTypeID"] = lChargeTypeID;
                    dr3["ParkName"] = tParkName;
                    myTable.Rows.Add(dr3);
                    // Each added row is marked unchanged at once, so the returned table has no
                    // pending additions.
                    myTable.AcceptChanges();
                    decChargeAmount3 = 0;
                    decLateFeeAmount4 = 0;
                    strFeeDueYearMonth5 = "";
                    IsStored = false;
                }
                i++;
            }
            return myTable;
        }
        #endregion

        #region 预收款收据管理
        /// <summary>
        /// Lists advance-payment receipts from view_HSPR_AdvanceFeesReceipts_Filter with the same
        /// customer/room rules as CustomerBillSign. It triggers the same bill-sign refresh.
        /// </summary>
        private string AdvanceFeesReceipts(DataTable Data)
        {
            DataRow dr = Data.Rows[0]; //Form表单数据
            string tCustID = "";
            if (Data.Columns.Contains("CustID")) tCustID = dr["CustID"].ToString();
            string tRoomID = "";
            if (Data.Columns.Contains("RoomID")) tRoomID = dr["RoomID"].ToString();

            int CommID; int TotalCount;
            CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            long iCustID = AppGlobal.StrToLong(tCustID.ToString());
            long iRoomID = AppGlobal.StrToLong(tRoomID.ToString());

            // This calls HSPR_CustomerBillSign_InsUpdate, the bill-sign refresh, not a
            // receipt-specific one.
            if (CommID != 0 && (iCustID != 0 || iRoomID != 0))
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_CustomerBillSign_InsUpdate(CommID, iCustID, iRoomID);

            string tSQLEx = "  and CommID = " + CommID + " and Isdelete = 0  "; ;
            if (iCustID != 0)
            {
                tSQLEx = tSQLEx + " and CustID = " + iCustID + " ";
                if (iRoomID != 0)
                {
                    tSQLEx = tSQLEx + " and RoomID = " + iRoomID + " ";
                }
            }
            else
            {
                if (iRoomID != 0)
                {
                    tSQLEx = tSQLEx + " and RoomID = " + iRoomID + " ";
                }
                else
                {
                    tSQLEx += " and CustID = 0 and RoomID = 0 ";
                }
            }
            string procName = "view_HSPR_AdvanceFeesReceipts_Filter";

            // Unlike its other handlers, this query runs against Bp.LoginSQLConnStr and is sorted
            // and keyed by ReceID.
            System.Data.DataSet myDS = BaseGetData.GetList(Bp.LoginSQLConnStr, out CommID, out TotalCount, tSQLEx.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ReceID", 1, procName, "ReceID");

            return JSONHelper.ToEasyUiGrid(myDS);
        }
        #endregion

        #region 预交款项对账单
        /// <summary>
        /// Lists the advance-payment statements in view_HSPR_PrecStatements_Filter. With IsStatic
        /// "1" it first deletes the community's statements and regenerates them: one inserted
        /// record per block of up to ten fees with a positive PrecAmount, per customer row found.
        /// </summary>
        private string PrecStatements(DataTable Data)
        {
            DataRow dr = Data.Rows[0]; //Form表单数据
            string tIsStatic = "";
            if (Data.Columns.Contains("IsStatic")) tIsStatic = dr["IsStatic"].ToString();
            string tCustID = "";
            if (Data.Columns.Contains("CustID")) tCustID = dr["CustID"].ToString();
            string tRoomID = "";
            if (Data.Columns.Contains("RoomID")) tRoomID = dr["RoomID"].ToString();
            int CommID;
            int TotalCount;
            CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            long iCustID = AppGlobal.StrToLong(tCustID.ToString());
            long iRoomID = AppGlobal.StrToLong(tRoomID.ToString());
            string tFeesStateDate = ""; if (Data.Columns.Contains("FeesStateDate")) tFeesStateDate = dr["FeesStateDate"].ToString();
            string tFeesEndDate = ""; if (Data.Columns.Contains("FeesEndDate")) tFeesEndDate = dr["FeesEndDate"].ToString();
            string tSelType = ""; if (Data.Columns.Contains("SelType")) tSelType = dr["SelType"].ToString();
            string tTelPhone = ""; if (Data.Columns.Contains("TelPhone")) tTelPhone = dr["TelPhone"].ToString();
            // Both dates are normalised once and reused in every per-customer fee query and saved
            // on each statement. The raw text is kept only for the printed period.
            string StrStartDate = AppGlobal.StrDateToDate(tFeesStateDate.ToString());
            string StrEndDate = AppGlobal.StrDateToDate(tFeesEndDate.ToString());

            // Regeneration runs only for the exact text "1". Any other value just lists what is
            // stored.
            if (tIsStatic == "1")
            {
                // Deletion covers the whole community before any insert, so a regeneration for one
                // customer also removes statements of other customers in that community.
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PrecStatements_Delete(CommID);
                //获取客户对账单需要的所有户室
                string strWhere = " And a.CommID = " + CommID + " ";
                // The customer condition is always added, even when iCustID is 0. A room is added
                // whenever RoomID text is non-empty.
                strWhere += " and b.CustID = " + iCustID.ToString() + " ";
                if (tRoomID.ToString() != "")
                {
                    strWhere = strWhere + " and b.RoomID = " + iRoomID + " ";
                }
                System.Data.DataTable customerLiveDT = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_CostStanSetting_RoomSQlFilter(CommID, 0, 0, 0, 0, "", strWhere);
                
                // A single model is reused for every insert. Customer, dates, row data and command
                // data are overwritten before each insert.
                DBComTables.Charges.TbReportPrecStatements tbReportModel = new DBComTables.Charges.TbReportPrecStatements();
                tbReportModel.CommID = CommID;
                tbReportModel.GenerationDate = System.DateTime.Now.ToString("yyyy-MM-dd");
                string FlStr = "";

                foreach (DataRow dr1 in customerLiveDT.Rows)
                {
                    long lCustID = AppGlobal.StrToLong(dr1["CustID"].ToString());
                    // Only fees with PrecAmount > 0 and FeesDueDate inside the normalised range
                    // are taken for this customer.
                    string strWhere2 = " and CommID = " + CommID + " and CustID = " + lCustID + " and FeesDueDate between '" + StrStartDate + "' and '" + StrEndDate + "' and PrecAmount >0  ";
                    if (tSelType.ToString() != "")
                    {

                        // SelType "1" keeps fees with isprec 1, "2" keeps those with isprec 0 or
                        // null, and any other value adds no condition.
                        if (tSelType.ToString() == "1")
                        {
                            strWhere2 = strWhere2 + " and isnull(isprec,0) = 1  ";
                        }
                        if (tSelType.ToString() == "2")
                        {
                            strWhere2 = strWhere2 + " and isnull(isprec,0) = 0 ";
                        }
                    }
                    DBComTables.Charges.TbHSPRFees m = new DBComTables.Charges.TbHSPRFees();
                    m.SQLEx = strWhere2;
                    System.Data.DataTable dtable = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_Fees_Base_Filter(ref m);


                    int iRow = dtable.Rows.Count;
                    if (iRow > 0)
                    {
                        tbReportModel.CustID = lCustID;
                        tbReportModel.StartDate = StrStartDate;
                        tbReportModel.EndDate = StrEndDate;
                        tbReportModel.IsEmpty = 0;
                        int iMyCount = 0;
                        // Ceiling of rows over ten, giving the number of statement blocks.
                        // Example: 23 fees give 2 + 1 = 3 blocks, 20 fees give exactly 2.
                        if (iRow % 10 == 0)
                        {
                            iMyCount = iRow / 10;
                        }
                        else
                        {
                            iMyCount = iRow / 10 + 1;
                        }
                        for (int j = 0; j < iMyCount; j++)
                        {
                            // Mydx is the exclusive end index of this block, clamped to the row
                            // count. For the third block of 23 fees, k runs 20..22.
                            int Mydx = (j + 1) * 10;
                            int MyXh = 0;

                            StringBuilder MyBuilder = new StringBuilder("");
                            StringBuilder MyBuilder1 = new StringBuilder("");
                            decimal dSumMoney = 0;
                            decimal dCDSumMoney = 0;
                            if (Mydx > iRow)
                            {
                                Mydx = iRow;
                            }
                            MyBuilder.Append("<ROW>");
                            // Address, postcode, recipient and customer name always come from the
                            // first fee row, so every block for this customer repeats the same
                            // header.
                            string tdz = dtable.Rows[0]["Address"].ToString();
                            // Addresses over 16 characters get a line break and four full-width
                            // spaces after the 16th character. This is skipped when the last "-"
                            // sits at index 3. With no hyphen, LastIndexOf returns -1 and the
                            // break is added.
                            if (tdz.Length > 16)
                            {
                                if (tdz.LastIndexOf("-") != 3)
                                {
                                    tdz = tdz.Substring(0, 16) + "\r\n" + "　　　　" + tdz.Substring(16, tdz.Length - 16);
                                }
                            }
                            MyBuilder.Append("<yjdz>" + "\r\n" + "　　　　" + dtable.Rows[0]["PostCode"].ToString() + "\r\n" + "　　　　" + tdz + "\r\n" + "　　　　" + dtable.Rows[0]["Recipient"].ToString() + "</yjdz>");
                            MyBuilder.Append("<yqr>" + dtable.Rows[0]["CustName"].ToString() + "</yqr>");
                            MyBuilder.Append("<fyqj>" + tFeesStateDate + "至" + tFeesEndDate + "</fyqj>");
                            // MyXh numbers the slots 1..10 within the block and suffixes each
                            // element name, so the first fee of every block writes dybh1, fymc1
                            // and so on.
                            for (int k = j * 10; k < Mydx; k++)
                            {
                                MyXh = MyXh + 1;
                                FlStr = "dybh" + MyXh.ToString();
                                MyBuilder.Append("<" + FlStr + ">" + dtable.Rows[k]["RoomSign"].ToString() + "</" + FlStr + ">");
                                FlStr = "fymc" + MyXh.ToString();
                                MyBuilder.Append("<" + FlStr + ">" + dtable.Rows[k]["CostName"].ToString() + "</" + FlStr + ">");
                                FlStr = "fyqz" + MyXh.ToString();
                                string strFeesStateDate = "";
                                string strEndDate = "";
                                // Empty fee dates stay empty text, so one missing side still
                                // yields the "至" separator with a blank on that side.
                                if (dtable.Rows[k]["FeesStatedate"].ToString() != "")
                                {
                                    strFeesStateDate = AppGlobal.StrToDate(dtable.Rows[k]["FeesStatedate"].ToString()).ToString("yyyy-MM-dd");
                                }
                                if (dtable.Rows[k]["FeesEnddate"].ToString() != "")
                                {
                                    strEndDate = AppGlobal.StrToDate(dtable.Rows[k]["FeesEnddate"].ToString()).ToString("yyyy-MM-dd");
                                }
                                MyBuilder.Append("<" + FlStr + ">" + strFeesStateDate + "至" + strEndDate + "</" + FlStr + ">");
                                // Fees with a MeterSign get start and end readings from the
                                // StanMemo text. Others get empty qs and zs elements, so each slot
                                // always has both.
                                if (dtable.Rows[k]["MeterSign"].ToString() != "")
                                {
                                    FlStr = "qs" + MyXh.ToString();
                                    MyBuilder.Append("<" + FlStr + ">" + AppGlobal.GetStanMemoValue(dtable.Rows[k]["StanMemo"].ToString(), "StartDegree") + "</" + FlStr + ">");
                                    FlStr = "zs" + MyXh.ToString();
                                    MyBuilder.Append("<" + FlStr + ">" + AppGlobal.GetStanMemoValue(dtable.Rows[k]["StanMemo"].ToString(), "EndDegree") + "</" + FlStr + ">");
                                }
                                else
                                {
                                    FlStr = "qs" + MyXh.ToString();
                                    MyBuilder.Append("<" + FlStr + "></" + FlStr + ">");
                                    FlStr = "zs" + MyXh.ToString();
                                    MyBuilder.Append("<" + FlStr + "></" + FlStr + ">");
                                }
                                FlStr = "ysje" + MyXh.ToString();
                                MyBuilder.Append("<" + FlStr + ">" + dtable.Rows[k]["DueAmount"].ToString() + "</" + FlStr + ">");
                                // Sums are per block, not per customer: both totals start at zero
                                // for every block of ten.
                                dSumMoney = dSumMoney + AppGlobal.StrToDec(dtable.Rows[k]["DueAmount"].ToString());
                                FlStr = "cdje" + MyXh.ToString();
                                MyBuilder.Append("<" + FlStr + ">" + dtable.Rows[k]["PrecAmount"].ToString() + "</" + FlStr + ">");
                                dCDSumMoney = dCDSumMoney + AppGlobal.StrToDec(dtable.Rows[k]["PrecAmount"].ToString());
                                // Looks up the offset detail for this fee and prints the first
                                // row's PreDate. At least one matching row must exist, or Rows[0]
                                // throws and regeneration stops part-way.
                                string strWhere1 = " and CommID = " + Bp.LoginCommID + " and CustID = " + lCustID.ToString() + " and FeesID = " + dtable.Rows[k]["FeesID"].ToString() + "  ";

                                DBComTables.Charges.TbHSPROffsetPreDetail m1 = new DBComTables.Charges.TbHSPROffsetPreDetail();
                                m1.SQLEx = strWhere1;
                                System.Data.DataTable dt = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_OffsetPreDetail_Base_Filter(ref m1);
                                FlStr = "cdsj" + MyXh.ToString();
                                MyBuilder.Append("<" + FlStr + ">" + AppGlobal.StrToDate(dt.Rows[0]["PreDate"].ToString()).ToString("yyyy年MM月dd日") + "</" + FlStr + ">");
                            }
                            // Empty elements fill the slots after the last fee up to 10, so every
                            // ROW carries all ten slots. Example: a last block with 3 fees emits
                            // slots 4..10 empty.
                            for (int i1 = MyXh + 1; i1 <= 10; i1++)
                            {
                                FlStr = "dybh" + i1.ToString();
                                MyBuilder.Append("<" + FlStr + "></" + FlStr + ">");
                                FlStr = "fymc" + i1.ToString();
                                MyBuilder.Append("<" + FlStr + "></" + FlStr + ">");
                                FlStr = "fyqz" + i1.ToString();
                                MyBuilder.Append("<" + FlStr + "></" + FlStr + ">");
                                FlStr = "qs" + i1.ToString();
                                MyBuilder.Append("<" + FlStr + "></" + FlStr + ">");
                                FlStr = "zs" + i1.ToString();
                                MyBuilder.Append("<" + FlStr + "></" + FlStr + ">");
                                FlStr = "ysje" + i1.ToString();
                                MyBuilder.Append("<" + FlStr + "></" + FlStr + ">");
                                FlStr = "cdje" + i1.ToString();
                                MyBuilder.Append("<" + FlStr + "></" + FlStr + ">");
                                FlStr = "cdsj" + i1.ToString();
                                MyBuilder.Append("<" + FlStr + "></" + FlStr + ">");
                            }
                            dtable.Dispose();
                            // The balance is fetched again for every block, so each record of a
                            // customer carries the same yjye value read at its own insert.
                            decimal djAmount = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCosts_Account_Filter(AppGlobal.StrToInt(Bp.LoginCommID), lCustID, 0, true);
                            //图片
                            MyBuilder1.Append("<COMMAND>InsertCellImage ( 2 + $RowNum$ * " + 24 + "),2,\"../images/LF_Logo1.jpg\"," + 402 + "</COMMAND>");

                            MyBuilder.Append("<yszje>" + dSumMoney.ToString() + "</yszje>");
                            MyBuilder.Append("<cdzje>" + dCDSumMoney.ToString() + "</cdzje>");
                            MyBuilder.Append("<yjye>" + djAmount.ToString() + "</yjye>");
                            MyBuilder.Append("<lxdh>" + tTelPhone + "</lxdh>");
                            MyBuilder.Append("<gs>" + AppGlobal.GetCorpRegionCode(Bp.LoginCorpRegionCode, Bp.LoginSQLConnStr) + "</gs>");
                            // The community name is followed by the literal "管理处", and the print
                            // date is the current date in 年月日 form.
                            MyBuilder.Append("<glc>" + AppGlobal.GetCommName(AppGlobal.StrToInt(Bp.LoginCommID), Bp.LoginSQLConnStr).ToString() + "管理处" + "</glc>");
                            MyBuilder.Append("<nyr>" + System.DateTime.Now.ToString("yyyy年MM月dd日") + "</nyr>");
                            MyBuilder.Append("</ROW>");
                            tbReportModel.Rowdata = MyBuilder.ToString();
                            tbReportModel.CommandData = MyBuilder1.ToString();
                            tbReportModel.IsEmpty = 0;
                            // One insert per block, so a customer with 23 qualifying fees gets
                            // three statement records.
                            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PrecStatements_Insert(ref tbReportModel);
                        }
                    }
                }

            }
            // The listing step runs whether or not regeneration happened. It filters by community
            // and, when CustID text is non-empty, by the parsed customer.
            string tSQLEx = " and CommID = " + CommID + " ";

            if (tCustID != "")
                tSQLEx = tSQLEx + " and CustID = " + iCustID;

            string procName = "view_HSPR_PrecStatements_Filter";
            // Sorted by CustID. The sort argument here is 0, where the other queries pass 1.
            System.Data.DataSet myDS = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out CommID, out TotalCount, tSQLEx.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "CustID", 0, procName, "CustID");

            return JSONHelper.ToEasyUiGrid(myDS);
        }
        #endregion

        #region 收费减免明细
        /// <summary>
        /// 收费减免明细
        /// </summary>
        /// <returns></returns>

        private string WaivStatements(DataTable Data)
        {
            // Lists fee waivers from view_HSPR_OffsetWaivDetail_Filter. Each filter is added only
            // when its column exists and holds non-empty text; a DBNull cell's ToString() is
            // empty, so the text test is what skips it. Numeric fields pass through StrToLong,
            // CostID may be a comma list, and memo and reason match by substring.
            string jsonResult = "";
            StringBuilder Sql = new StringBuilder();
            System.Data.DataSet dataSet = new DataSet();
            string dStarteTime = "";
            string dEndTime = "";

            int recordCount;
            int pageCount;
            #region Form表单数据
            DataRow dr = Data.Rows[0]; //Form表单数据
            #endregion
            // The community comes directly from Bp.LoginCommID as text here, not from a parsed
            // number as in the other handlers.
            Sql.Append("  and CommID = " + Bp.LoginCommID);
            if (Data.Columns.Contains("IsDel") && dr["IsDel"] != null && dr["IsDel"].ToString() != "")
            {
                Sql.Append(" and isnull(IsDelete,0) =" + AppGlobal.StrToLong(dr["IsDel"].ToString()));
            }
            if (Data.Columns.Contains("RoomID") && dr["RoomID"] != null && dr["RoomID"].ToString() != "")
            {
                Sql.Append(" and RoomID=" + AppGlobal.StrToLong(dr["RoomID"].ToString()));
            }
            if (Data.Columns.Contains("CustID") && dr["CustID"] != null && dr["CustID"].ToString() != "")
            {
                Sql.Append(" and CustID=" + AppGlobal.StrToLong(dr["CustID"].ToString()));
            }
            if (Data.Columns.Contains("CostID") && dr["CostID"] != null && dr["CostID"].ToString() != "")
            {
                // CostID may hold several ids. ToIdList turns "12, 5" into "in (12,5)".
                Sql.Append(" and CostID in (" + ToIdList(dr["CostID"].ToString()) + ")");
            }
            if (Data.Columns.Contains("CustTypeID") && dr["CustTypeID"] != null && dr["CustTypeID"].ToString() != "")
            {
                Sql.Append(" and CustTypeID=" + AppGlobal.StrToLong(dr["CustTypeID"].ToString()));
            }
            if (Data.Columns.Contains("WaivMemo") && dr["WaivMemo"] != null && dr["WaivMemo"].ToString() != "")
            {
                // Memo and reason match anywhere in the field, with the search text passed through
                // AppGlobal.ToWildcard before being wrapped in %.
                Sql.Append(" and WaivMemo like '%" + AppGlobal.ToWildcard(dr["WaivMemo"].ToString()) + "%'");
            }
            if (Data.Columns.Contains("WaivReason") && dr["WaivReason"] != null && dr["WaivReason"].ToString() != "")
            {
                Sql.Append(" and WaivReason like '%" + AppGlobal.ToWildcard(dr["WaivReason"].ToString()) + "%'");
            }
            if (Data.Columns.Contains("EditBeginDate") && dr["EditBeginDate"] != null && dr["EditBeginDate"].ToString() != "")
            {
                // A start date covers from the start of its day and an end date through the end of
                // its day, so one date in both fields selects that whole day.
                dStarteTime = AppGlobal.StrDateToDate(dr["EditBeginDate"].ToString()) + " 00:00:00";
            }
            if (Data.Columns.Contains("EditEndDate") && dr["EditEndDate"] != null && dr["EditEndDate"].ToString() != "")
            {
                dEndTime = AppGlobal.StrDateToDate(dr["EditEndDate"].ToString()) + " 23:59:59";
            }
            // The WaivDate range is appended on every call, using whatever bounds were set above,
            // including unset ones.
            Sql.Append(" and WaivDate between '" + dStarteTime.Replace("'", "''") + "' and '" + dEndTime.Replace("'", "''") + "' ");
            Bp.LoginExcelSQL = Sql.ToString();

            string procName = "view_HSPR_OffsetWaivDetail_Filter";
            // Paged with OffsetID as the sort column and WaivID as the key, and stored in
            // Bp.LoginExcelSQL just above.
            dataSet = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, Sql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "OffsetID", 1, procName, "WaivID");
            jsonResult = JSONHelper.ToEasyUiGrid(dataSet);
            return jsonResult;

        }
        #endregion    

        #region 预交冲抵明细查询

        /// <summary>
        /// Lists advance-payment offset details from view_HSPR_OffsetPreDetail_CommissFilter,
        /// filtered by building, region, room, parking, customer, cost, standard, due-date and
        /// offset-date ranges, and carry-over state.
        /// </summary>
        private string PrecOffsetStatements(DataTable Data)
        {
            string jsonResult = "";
            System.Data.DataSet dataSet = new DataSet();

            #region Form表单数据
            DataRow dr = Data.Rows[0]; //Form表单数据
            #endregion

            int pageCount, recordCount;
            StringBuilder Sql = new StringBuilder();
            string tIsSQLData = "";
            if (Data.Columns.Contains("hiIsSQLData") && dr["hiIsSQLData"] != null && dr["hiIsSQLData"].ToString() != "")
            {
                tIsSQLData = dr["hiIsSQLData"].ToString();
            }
            // hiIsSQLData "-1" replaces all filters with a condition that is always false. The
            // query still runs and returns an empty grid.
            if (tIsSQLData == "-1")
            {
                Sql.Append(" and 1<0 ");
            }
            else
            {
                Sql.Append("  and CommID = " + Bp.LoginCommID + " ");
                // The literal "全部" for BuildSNum, SelType or IsProperty is treated like an empty
                // field: no condition.
                if (Data.Columns.Contains("BuildSNum") && dr["BuildSNum"] != null && dr["BuildSNum"].ToString() != "" && dr["BuildSNum"].ToString() != "全部")
                {
                    Sql.Append(" and BuildSNum=" + AppGlobal.StrToLong(dr["BuildSNum"].ToString()));
                }
                if (Data.Columns.Contains("RegionSNum") && dr["RegionSNum"] != null && dr["RegionSNum"].ToString() != "")
                {
                    Sql.Append(" and RegionSNum=" + AppGlobal.StrToLong(dr["RegionSNum"].ToString()));
                }
                if (Data.Columns.Contains("IsDel") && dr["IsDel"] != null && dr["IsDel"].ToString() != "")
                {
                    Sql.Append(" and isnull(IsDelete,0)=" + AppGlobal.StrToLong(dr["IsDel"].ToString()));
                }
                if (Data.Columns.Contains("RoomID") && dr["RoomID"] != null && dr["RoomID"].ToString() != "")
                {
                    Sql.Append(" and RoomID=" + AppGlobal.StrToLong(dr["RoomID"].ToString()));
                }
                if (Data.Columns.Contains("ParkName") && dr["ParkName"] != null && dr["ParkName"].ToString() != "")
                {
                    Sql.Append(" and ParkName like '%" + AppGlobal.ChkStr(dr["ParkName"].ToString()) + "%' ");
                }
                if (Data.Columns.Contains("CustID") && dr["CustID"] != null && dr["CustID"].ToString() != "")
                {
                    Sql.Append(" and CustID=" + AppGlobal.StrToLong(dr["CustID"].ToString()));
                }
                if (Data.Columns.Contains("SelType") && dr["SelType"] != null && dr["SelType"].ToString() != "" && dr["SelType"].ToString() != "全部")
                {
                    // "1" keeps rows with FeesCount > 0, and any other value keeps rows where
                    // FeesCount is 0 or null. IsProperty below appends the same conditions, so "1"
                    // and "0" together match nothing.
                    if (dr["SelType"].ToString() == "1")
                    {
                        Sql.Append(" and FeesCount > 0");
                    }
                    else
                    {
                        Sql.Append(" and isnull(FeesCount,0) = 0");
                    }
                }

                if (Data.Columns.Contains("DrPreRange") && dr["DrPreRange"] != null && dr["DrPreRange"].ToString() != "")
                {
                    // Only the exact text 单户预交冲抵 selects that PreRange. Any other non-empty value
                    // selects every other PreRange.
                    if (dr["DrPreRange"].ToString() == "单户预交冲抵")
                    {
                        Sql.Append(" and PreRange='" + dr["DrPreRange"].ToString() + "'");
                    }
                    else
                    {
                        Sql.Append(" and PreRange <> '单户预交冲抵'");
                    }
                }
                if (Data.Columns.Contains("CostID") && dr["CostID"] != null && dr["CostID"].ToString() != "")
                {
                    Sql.Append(" and CostID in(" + ToIdList(dr["CostID"].ToString()) + " )");
                }
                if (Data.Columns.Contains("StanID") && dr["StanID"] != null && dr["StanID"].ToString() != "")
                {
                    Sql.Append(" and StanID=" + AppGlobal.StrToLong(dr["StanID"].ToString()));
                }
                // Only EditBeginDate is checked. EditEndDate is then read directly, so that column
                // must also exist, and if it is empty the upper bound is just " 23:59:59".
                if (Data.Columns.Contains("EditBeginDate") && dr["EditBeginDate"] != null && dr["EditBeginDate"].ToString() != "")
                {
                    string dStarteTime = dr["EditBeginDate"].ToString().Replace("'", "''") + " 00:00:00";
                    string dEndTime = dr["EditEndDate"].ToString().Replace("'", "''") + " 23:59:59";
                    Sql.Append(" and FeesDueDate between '" + dStarteTime + "' and '" + dEndTime + "' ");
                }

                // Both offset dates must be present. A row matches if either its PreDate or its
                // DelDate falls in the range.
                if (Data.Columns.Contains("ChongdiBeginDate") && dr["ChongdiBeginDate"] != null && dr["ChongdiBeginDate"].ToString() != "" &&
                    Data.Columns.Contains("ChongdiEndDate") && dr["ChongdiEndDate"] != null && dr["ChongdiEndDate"].ToString() != "")
                {
                    string dStarteTime = dr["ChongdiBeginDate"].ToString().Replace("'", "''") + " 00:00:00";
                    string dEndTime = dr["ChongdiEndDate"].ToString().Replace("'", "''") + " 23:59:59";
                    Sql.Append(" and ((PreDate between '" + dStarteTime + "' and '" + dEndTime + "')  or (DelDate between '" + dStarteTime + "' and '" + dEndTime + "')) ");
                }


                //是否已结转
                if (Data.Columns.Contains("IsProperty") && dr["IsProperty"] != null && dr["IsProperty"].ToString() != "" && dr["IsProperty"].ToString() != "全部")
                {
                    if (dr["IsProperty"].ToString() == "1")
                    {
                        Sql.Append(" and FeesCount > 0");
                    }
                    else
                    {
                        Sql.Append(" and isnull(FeesCount,0) = 0");
                    }
                }
            }
            Bp.LoginExcelSQL = Sql.ToString();
            string procName = "view_HSPR_OffsetPreDetail_CommissFilter";
            // Sorted by PreDate and keyed by IID, after the same condition string was stored in
            // Bp.LoginExcelSQL.
            dataSet = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, Sql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "PreDate", 1, procName, "IID");
            jsonResult = JSONHelper.ToEasyUiGrid(dataSet);
            return jsonResult;

        }
        #endregion

        #region 学院
        #region 客户账单签收管理
        /// <summary>
        /// Same as CustomerBillSign except for how customer and room combine. With a customer only
        /// CustID is used, RoomID -1 with no customer uses a subquery, and hiChargeMode is not
        /// read.
        /// </summary>
        private string CustomerBillSign2(DataTable Data)
        {
            DataRow dr = Data.Rows[0]; //Form表单数据
            string tCustID = "";
            if (Data.Columns.Contains("CustID")) tCustID = dr["CustID"].ToString();
            string tRoomID = "";
            if (Data.Columns.Contains("RoomID")) tRoomID = dr["RoomID"].ToString();

            int CommID; int TotalCount;
            CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            long iCustID = AppGlobal.StrToLong(tCustID.ToString());
            long iRoomID = AppGlobal.StrToLong(tRoomID.ToString());

            // A RoomID of -1 counts as non-zero, so the refresh also runs for that case with
            // CustID 0.
            if (CommID != 0 && (iCustID != 0 || iRoomID != 0))
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_CustomerBillSign_InsUpdate(CommID, iCustID, iRoomID);

            string tSQLEx = "  and CommID = " + CommID + " and Isdelete = 0  "; ;
            if (iCustID != 0)
            {
                // With a customer given, any room value is ignored.
                tSQLEx = tSQLEx + " and CustID = " + iCustID + " ";
            }
            else
            {
                if (iRoomID != 0 && iRoomID != -1)
                {
                    tSQLEx = tSQLEx + " and RoomID = " + iRoomID + " ";
                }
                else if (iRoomID == -1)
                {
                    // Reached only when iCustID is 0, so the subquery is built with CustID = 0.
                    tSQLEx = tSQLEx + " and RoomID in (select RoomID from Tb_HSPR_Customerlive where CustID = "+ iCustID +" ) ";
                }
                else 
                {
                    tSQLEx += " and CustID = 0 and RoomID = 0 ";
                }
            }

            string tPassportID = "";
            if (Data.Columns.Contains("UserName")) tPassportID = dr["UserName"].ToString();
            if (tPassportID != "")
            {
                tSQLEx = tSQLEx + " and UserName = '" + tPassportID.Replace("'", "''") + "' ";
            }
            string tBillsSign = "";
            if (Data.Columns.Contains("BillsSign")) tBillsSign = dr["BillsSign"].ToString();
            if (tBillsSign != "")
            {
                tSQLEx = tSQLEx + " and BillsSign = '" + tBillsSign.Replace("'", "''") + "' ";
            }
            string tBillsDate1 = ""; if (Data.Columns.Contains("BillsDate1")) tBillsDate1 = dr["BillsDate1"].ToString();
            string tBillsDate2 = ""; if (Data.Columns.Contains("BillsDate2")) tBillsDate2 = dr["BillsDate2"].ToString();
            if (tBillsDate1 != "")
            {
                tSQLEx = tSQLEx + " and BillsDate between '" + tBillsDate1.Replace("'", "''") + "' and '" + tBillsDate2.Replace("'", "''") + "' ";
            }
            string procName = "view_HSPR_CustomerBillSign_Filter";

            System.Data.DataSet myDS = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out CommID, out TotalCount, tSQLEx.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "BillsDate", 1, procName, "IID");
            return JSONHelper.ToEasyUiGrid(myDS);
        }
        #endregion

        #region 历史收费明细
        /// <summary>
        /// Same as FeesHisDetail except for the RoomID -1 branch and the count passed back for
        /// merged rows.
        /// </summary>
        private string FeesHisDetail2(DataTable Data)
        {
            int CommID; int TotalCount;
            DataRow dr = Data.Rows[0]; //Form表单数据
            string tCustID = "";
            if (Data.Columns.Contains("CustID")) tCustID = dr["CustID"].ToString();
            string tRoomID = "";
            if (Data.Columns.Contains("RoomID")) tRoomID = dr["RoomID"].ToString();
            string tCostID = ""; if (Data.Columns.Contains("CostID")) tCostID = dr["CostID"].ToString();
            string tHandID = ""; if (Data.Columns.Contains("HandID")) tHandID = dr["HandID"].ToString();
            string tBeginDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (Data.Columns.Contains("BeginDate")) tBeginDate = dr["BeginDate"].ToString();
            string tEndDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (Data.Columns.Contains("EndDate")) tEndDate = dr["EndDate"].ToString();
            CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            long iCustID = AppGlobal.StrToLong(tCustID.ToString());
            long iRoomID = AppGlobal.StrToLong(tRoomID.ToString());

            if (CommID != 0 && (iCustID != 0 || iRoomID != 0))
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesHisDetail_InsUpdate(CommID, iCustID, iRoomID);

            long iCostID = AppGlobal.StrToLong(tCostID.ToString());
            string tSQLEx = "and CommID = " + CommID + " ";
            if (iCustID != 0)
            {
                tSQLEx = tSQLEx + " and CustID = " + iCustID + " ";
                if (iRoomID != 0)
                {
                    tSQLEx = tSQLEx + " and RoomID = " + iRoomID + " ";
                }
            }
            else
            {
                if (iRoomID != 0 && iRoomID != -1)
                {
                    tSQLEx = tSQLEx + " and RoomID = " + iRoomID + " ";
                }
                else if (iRoomID == -1)
                {
                    // This subquery names the table with the PMS_Base.dbo prefix, unlike the -1
                    // branches of CustomerBillSign2 and AdvanceFeesReceipts2. As there, iCustID is
                    // 0 in this branch.
                    tSQLEx = tSQLEx + " and RoomID in (select RoomID from PMS_Base.dbo.Tb_HSPR_Customerlive where CustID = " + iCustID + " ) ";
                }
                else
                {
                    tSQLEx += " and CustID = 0 and RoomID = 0 ";
                }
            }
            if (iCostID != 0)
            {
                tSQLEx = tSQLEx + " and CostID = " + iCostID + " ";
            }
            if (tHandID.ToString() != "")
            {
                tSQLEx = tSQLEx + " And HandID = " + AppGlobal.StrToLong(tHandID) + " ";
            }
            string tPassportID = "";
            if (Data.Columns.Contains("UserName")) tPassportID = dr["UserName"].ToString();
            if (tPassportID != "")
            {
                tSQLEx = tSQLEx + " and UserName = '" + tPassportID.Replace("'", "''") + "' ";
            }
            string tBillsSign = "";
            if (Data.Columns.Contains("BillsSign")) tBillsSign = dr["BillsSign"].ToString();
            if (tBillsSign != "")
            {
                tSQLEx = tSQLEx + " and BillsSign = '" + tBillsSign.Replace("'", "''") + "' ";
            }
            // The ChargeDate range is added after the user and sign filters. Since all parts are
            // joined by "and", the order does not change the result.
            tSQLEx = tSQLEx + " and ChargeDate between '" + tBeginDate.Replace("'", "''") + "' and '" + tEndDate.Replace("'", "''") + "' ";
            Bp.LoginExcelSQL = tSQLEx;
            string procName = "view_HSPR_FeesHisDetail_Filter";
            System.Data.DataSet myDS = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out CommID, out TotalCount, tSQLEx.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 1, procName, "IID");

            string tCkIsCombShow = "";
            if (Data.Columns.Contains("CkIsCombShow")) tCkIsCombShow = dr["CkIsCombShow"].ToString();
            System.Data.DataTable myTable = null;
            if (tCkIsCombShow == "1")
            {
                myTable = CombRow(myDS.Tables[0]);
                // The total sent is the number of merged rows on this page, not GetList's
                // TotalCount as in FeesHisDetail.
                return JSONHelper.DataTableToEasyUiJson(myTable.Rows.Count, myTable);
            }
            else
            {
                myTable = myDS.Tables[0];
                return JSONHelper.ToEasyUiGrid(myDS);
            }
        }
        #endregion

        #region 预收款收据管理
        /// <summary>
        /// Same as AdvanceFeesReceipts with the customer/room rules of CustomerBillSign2. The query
        /// runs against Bp.ContionString_Burst_Charge_Main instead of Bp.LoginSQLConnStr.
        /// </summary>
        private string AdvanceFeesReceipts2(DataTable Data)
        {
            DataRow dr = Data.Rows[0]; //Form表单数据
            string tCustID = "";
            if (Data.Columns.Contains("CustID")) tCustID = dr["CustID"].ToString();
            string tRoomID = "";
            if (Data.Columns.Contains("RoomID")) tRoomID = dr["RoomID"].ToString();

            int CommID; int TotalCount;
            CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            long iCustID = AppGlobal.StrToLong(tCustID.ToString());
            long iRoomID = AppGlobal.StrToLong(tRoomID.ToString());

            if (CommID != 0 && (iCustID != 0 || iRoomID != 0))
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_CustomerBillSign_InsUpdate(CommID, iCustID, iRoomID);

            string tSQLEx = "  and CommID = " + CommID + " and Isdelete = 0  "; ;
            if (iCustID != 0)
            {
                tSQLEx = tSQLEx + " and CustID = " + iCustID + " ";
            }
            else
            {
                if (iRoomID != 0 && iRoomID != -1)
                {
                    tSQLEx = tSQLEx + " and RoomID = " + iRoomID + " ";
                }
                else if (iRoomID == -1)
                {
                    // Reached only when iCustID is 0, so the subquery is built with CustID = 0.
                    tSQLEx = tSQLEx + " and RoomID in (select RoomID from Tb_HSPR_Customerlive where CustID = " + iCustID + " ) ";
                }
                else
                {
                    tSQLEx += " and CustID = 0 and RoomID = 0 ";
                }
            }
            string procName = "view_HSPR_AdvanceFeesReceipts_Filter";

            // Sorted and keyed by ReceID, like AdvanceFeesReceipts.
            System.Data.DataSet myDS = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out CommID, out TotalCount, tSQLEx.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ReceID", 1, procName, "ReceID");

            return JSONHelper.ToEasyUiGrid(myDS);
        }
        #endregion
        #endregion
    }
}
