/*
 * Three request handlers each take an operation code and a DataTable whose first row carries the
 * parameters. Each one dispatches through a switch and returns a string. Searches build a SQL
 * filter fragment, add a clause only for parameter columns that are present and non-empty, and
 * pass it with the page and rows values to a paged list call whose result becomes EasyUI grid
 * JSON. Writes go through VelneRo calls and report "true" or "false". Advertising and ParkingLend
 * read the first row before dispatching, so an empty table throws in both, whatever the operation
 * code.
 */
using System;
using BusinessRule;
using DBComTables.TELTEVIA;
using DBComTables;
using System.Text;
using System.Data;

namespace Libraries
{
    #region "Advertising.广告牌收费"
    /// <summary>
    /// Handles read-only searches over advertising regions and boards. Every query is limited to
    /// the logged-in community ID.
    /// </summary>
    public class Advertising : PubInfo
    {
        /// <summary>
        /// Matches the operation code exactly, including case, against four search names. Any other
        /// code returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string ReturnStr = "";
            DataSet ds = new DataSet();
            // Row 0 is read before the switch, so a table with no rows throws
            // IndexOutOfRangeException even when the operation code matches nothing.
            DataRow dr = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();

            switch (OpType)
            {
                case "SearchAdvertisingRegional"://搜索
                    ReturnStr = SearchAdvertisingRegional(Data);
                    break;
                case "SearchAdvertisingBase":
                    ReturnStr = SearchAdvertisingBase(Data);
                    break;
                case "SearchAdvertisingSelBase":
                    ReturnStr = SearchAdvertisingSelBase(Data);
                    break;
                case "SearchAdvertisingCancelBase":
                    ReturnStr = SearchAdvertisingCancelBase(Data);
                    break;
            }

            return ReturnStr;
        }

        /// <summary>
        /// Unlike the other searches, this one is not paged. The filter travels in model.SQLEx to
        /// HSPR_AdvertisingRegional_Base_Filter, and the resulting table is serialised with
        /// DataTableToEasyUiJson rather than ToEasyUiGrid.
        /// </summary>
        private string SearchAdvertisingRegional(DataTable Data)
        {
            string Ret = "";
            StringBuilder strWhere = new StringBuilder();
            DataRow dr = Data.Rows[0];
            strWhere.Append("  and CommID = " + Bp.LoginCommID + "  ");
            // A clause is added only when the column exists, the value is not null and its text is
            // non-empty. A DBNull value gives an empty string from ToString, so it is skipped as
            // well.
            if (Data.Columns.Contains("RegionalName") && dr["RegionalName"] != null && dr["RegionalName"].ToString() != "")
            {
                // The region name is matched as a substring by wrapping it in % on both sides.
                strWhere.Append(" And RegionalName like '%" + AppGlobal.ChkStr(dr["RegionalName"].ToString()) + "%'");
            }
            TbHSPRAdvertisingRegional model = new TbHSPRAdvertisingRegional();

            model.SQLEx = strWhere.ToString();
            DataTable dt = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_AdvertisingRegional_Base_Filter(ref model);


            Ret = JSONHelper.DataTableToEasyUiJson(dt);
            return Ret;
        }
        /// <summary>
        /// Builds a paged list of boards from view_HSPR_Advertising_Filter. For example, RegionalID
        /// "5" and AdvertisingSign "A" give "and CommID = &lt;id&gt; And RegionalID = '5' And
        /// AdvertisingSign LIKE '%A%'".
        /// </summary>
        private string SearchAdvertisingBase(DataTable Data)
        {
            string Ret = "";
            DataSet ds = new DataSet();
            StringBuilder strWhere = new StringBuilder();
            DataRow dr = Data.Rows[0];
            int PageTotal, DataTotal;
            string v = "";
            strWhere.Append("  and CommID = " + Bp.LoginCommID + "  ");
            if (Data.Columns.Contains("RegionalID") && dr["RegionalID"] != null && dr["RegionalID"].ToString() != "")
            {
                strWhere.Append(" And RegionalID = '" + AppGlobal.ChkStr(dr["RegionalID"].ToString()) + "'");
            }
            if (Data.Columns.Contains("RegionalName") && dr["RegionalName"] != null && dr["RegionalName"].ToString() != "")
            {
                // Here the region name must match exactly, while the regional search matches it by
                // substring.
                strWhere.Append(" And RegionalName = '" + AppGlobal.ChkStr(dr["RegionalName"].ToString()) + "'");
            }
            if (Data.Columns.Contains("AdvertisingSign") && dr["AdvertisingSign"] != null && dr["AdvertisingSign"].ToString() != "")
            {
                strWhere.Append(" And AdvertisingSign LIKE '%" + AppGlobal.ChkStr(dr["AdvertisingSign"].ToString()) + "%'");
            }
            BasePage b = new BasePage();
            b.LoginExcelSQL = strWhere.ToString();
            v = "view_HSPR_Advertising_Filter";

            // The page and rows columns are read without a Contains check. A missing column throws
            // ArgumentException, and non-numeric text throws FormatException. Results are sorted
            // by AdvertisingID, which also serves as the key column.
            ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out PageTotal, out DataTotal, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "AdvertisingID", 1, v, "AdvertisingID");
            Ret = JSONHelper.ToEasyUiGrid(ds);

            return Ret;
        }
        /// <summary>
        /// Works the same way as SearchAdvertisingBase, but reads view_HSPR_AdvertisingSel_Filter
        /// and offers no region-name filter.
        /// </summary>
        private string SearchAdvertisingSelBase(DataTable Data)
        {
            string Ret = "";
            DataSet ds = new DataSet();
            StringBuilder strWhere = new StringBuilder();
            DataRow dr = Data.Rows[0];
            int PageTotal, DataTotal;
            string v = "";
            strWhere.Append("  and CommID = " + Bp.LoginCommID + "  ");
            if (Data.Columns.Contains("RegionalID") && dr["RegionalID"] != null && dr["RegionalID"].ToString() != "")
            {
                strWhere.Append(" And RegionalID = '" + AppGlobal.ChkStr(dr["RegionalID"].ToString()) + "'");
            }
            if (Data.Columns.Contains("AdvertisingSign") && dr["AdvertisingSign"] != null && dr["AdvertisingSign"].ToString() != "")
            {
                strWhere.Append(" And AdvertisingSign like '%" + AppGlobal.ChkStr(dr["AdvertisingSign"].ToString()) + "%'");
            }

            BasePage b = new BasePage();
            b.LoginExcelSQL = strWhere.ToString();
            v = "view_HSPR_AdvertisingSel_Filter";

            ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out PageTotal, out DataTotal, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "AdvertisingID", 1, v, "AdvertisingID");
            Ret = JSONHelper.ToEasyUiGrid(ds);

            return Ret;
        }
        /// <summary>
        /// Searches view_HSPR_AdvertisingCancel_Filter with only a substring sign filter. Results
        /// are sorted and keyed by IID instead of AdvertisingID.
        /// </summary>
        private string SearchAdvertisingCancelBase(DataTable Data)
        {
            string Ret = "";
            DataSet ds = new DataSet();
            StringBuilder strWhere = new StringBuilder();
            DataRow dr = Data.Rows[0];
            int PageTotal, DataTotal;
            string v = "";
            strWhere.Append("  and CommID = " + Bp.LoginCommID + "  ");
            if (Data.Columns.Contains("AdvertisingSign") && dr["AdvertisingSign"] != null && dr["AdvertisingSign"].ToString() != "")
            {
                strWhere.Append(" And AdvertisingSign like '%" + AppGlobal.ChkStr(dr["AdvertisingSign"].ToString()) + "%'");
            }

            BasePage b = new BasePage();
            b.LoginExcelSQL = strWhere.ToString();
            v = "view_HSPR_AdvertisingCancel_Filter";

            ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out PageTotal, out DataTotal, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 1, v, "IID");
            Ret = JSONHelper.ToEasyUiGrid(ds);

            return Ret;
        }
    }
    #endregion

    #region "优联停车"
    public class ParkingLend : PubInfo
    {
        /// <summary>
        /// Copies up to fifteen optional columns into strings first. A missing column leaves its
        /// string empty, and a DBNull value also yields an empty string. Two models are then built
        /// from the same row before the switch decides which of them, if any, is used.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string ret = "";
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();
            int PageTotal, DataTotal;
            string strOrderID = "";
            string strParkID = "";
            string strCustID = "";
            string strCustID2 = "";
            string strRooMID = "";
            string strRooMID2 = "";
            string strChargeCycle = "";
            string strCancelDate = "";
            string strCancelCause = "";
            string strHanding = "";
            string strHandDate = "";
            string strHandMan = "";
            string strPropertyRight = "";
            string strStanID = "";
            string strPayType = "";

            // HandID is stored in strOrderID. Later cases use it as the hand ID in filters and
            // cancel records.
            if (Data.Columns.Contains("ParkID"))
            {
                strParkID = dr["ParkID"].ToString();
            }
            if (Data.Columns.Contains("HandID"))
            {
                strOrderID = dr["HandID"].ToString();
            }
            if (Data.Columns.Contains("CustID"))
            {
                strCustID = dr["CustID"].ToString();
            }
            if (Data.Columns.Contains("CustID2"))
            {
                strCustID2 = dr["CustID2"].ToString();
            }
            if (Data.Columns.Contains("RoomID"))
            {
                strRooMID = dr["RoomID"].ToString();
            }
            if (Data.Columns.Contains("RoomID2"))
            {
                strRooMID2 = dr["RoomID2"].ToString();
            }
            if (Data.Columns.Contains("ChargeCycle"))
            {
                strChargeCycle = dr["ChargeCycle"].ToString();
            }
            if (Data.Columns.Contains("CancelDate"))
            {
                strCancelDate = dr["CancelDate"].ToString();
            }
            if (Data.Columns.Contains("CancelCause"))
            {
                strCancelCause = dr["CancelCause"].ToString();
            }
            if (Data.Columns.Contains("Handling"))
            {
                strHanding = dr["Handling"].ToString();
            }
            if (Data.Columns.Contains("HandDate"))
            {
                strHandDate = dr["HandDate"].ToString();
            }
            if (Data.Columns.Contains("HandMan"))
            {
                strHandMan = dr["HandMan"].ToString();
            }
            if (Data.Columns.Contains("PropertyRight"))
            {
                strPropertyRight = dr["PropertyRight"].ToString();
            }
            if (Data.Columns.Contains("StanID"))
            {
                strStanID = dr["StanID"].ToString();
            }
            if (Data.Columns.Contains("PayType"))
            {
                strPayType = dr["PayType"].ToString();
            }
            #region
            TbHSPRParking Model = new TbHSPRParking();
            // The model is filled from the row's matching columns. ParkID and CommID are then
            // overwritten, so the session community always wins over any CommID sent in the
            // request.
            Model = BaseModel<TbHSPRParking>.ToModel(dr);
            Model.ParkID = AppGlobal.StrToLong(strParkID);
            Model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            #endregion
            #region
            TbHSPRParkingHand ModelHand = new TbHSPRParkingHand();
            // CommID is forced to the session community here too. ParkID is left as mapped from
            // the row unless the insert case replaces it.
            ModelHand = BaseModel<TbHSPRParkingHand>.ToModel(dr);
            ModelHand.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            #endregion

            switch (OpType)
            {
                case "searchparkinglead"://搜索搜索停车场费用缴费项目
                    strWhere.Append("  and CommID = " + AppGlobal.ChkStr(Bp.LoginCommID));
                    // A missing HandID does not drop the condition. It becomes HandID=-1, so the
                    // fee search is still tied to one specific hand ID value.
                    if (strOrderID != "")
                    {
                        strWhere.Append(" and HandID=" + AppGlobal.StrToLong(strOrderID).ToString());
                    }
                    else
                    {
                        strWhere.Append(" and HandID=-1");
                    }
                    if (strCustID != "")
                    {
                        strWhere.Append(" and CustID=" + AppGlobal.StrToLong(strCustID).ToString());
                    }
                    if (strRooMID != "")
                    {
                        strWhere.Append(" and RoomID=" + AppGlobal.StrToLong(strRooMID).ToString());
                    }
                    string ParkingViewName = "view_HSPR_HandFees_Filter";
                    // Uses LoginSQLConnStr, sorts by FeesDueDate and keys rows by FeesID.
                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageTotal, out DataTotal, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "FeesDueDate", 1, ParkingViewName, "FeesID");
                    ret = JSONHelper.ToEasyUiGrid(ds);
                    break;
                // The order of the two calls matters here. The parking record is inserted first,
                // and the ID it returns becomes ModelHand.ParkID. The hand record then takes its
                // customer and room from CustID2 and RoomID2 rather than CustID and RoomID, and
                // passes 0 as the final argument.
                case "insert"://保存停车场信息
                    try
                    {
                        long lRetID = 0;
                        lRetID = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_Parking_Insert(ref Model);
                        ModelHand.ParkID = lRetID;
                        ModelHand.CustID = AppGlobal.StrToLong(strCustID2);
                        ModelHand.RoomID = AppGlobal.StrToLong(strRooMID2);
                        new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_ParkingHand_Base_Insert(ref ModelHand, AppGlobal.StrToInt(strChargeCycle), 0);
                        ret = "true";
                    }
                    catch (Exception e)
                    {
                        // Any exception from either insert is caught here and reported only as
                        // "false".
                        string s = e.ToString();
                        ret = "false";
                    }
                    break;
                // Runs four calls in a fixed order: update the parking record, update the
                // temporary customer, room and property-right data, insert the hand record, then
                // apply the cost standard. PayType is passed to both the hand insert and the cost
                // setting.
                case "insertparkinglend"://保存优联停车信息
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_Parking_Base_Update(ref Model, AppGlobal.StrToInt(strChargeCycle), Bp.LoginUserCode);
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_Parking_Base_Update_Tmp(AppGlobal.StrToInt(Bp.LoginCommID), AppGlobal.StrToLong(strParkID), AppGlobal.StrToLong(strCustID), AppGlobal.StrToLong(strRooMID), strPropertyRight);
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_ParkingHand_Base_Insert(ref ModelHand, AppGlobal.StrToInt(strChargeCycle), AppGlobal.StrToInt(strPayType));
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_ParkingCostSetting(AppGlobal.StrToLong(strParkID), AppGlobal.StrToLong(strStanID), AppGlobal.StrToInt(strPayType));
                        string sWhere = "and ParkID = " + AppGlobal.StrToLong(strParkID).ToString() + " and IsDelete = 0";
                        TbHSPRParkingHand ParkHandModel = new TbHSPRParkingHand();
                        ParkHandModel.SQLEx = sWhere;
                        DataTable dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_ParkingHand_Base_Filter(ref ParkHandModel);
                        ret = "true";
                    }
                    catch (Exception e)
                    {
                        string s = e.ToString();
                        ret = "false";
                    }
                    break;
                // Uses the same first two calls as insertparkinglend. It then updates the hand
                // record with 0 as the final argument and applies no cost standard.
                case "editparkinglend"://修改优联停车信息
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_Parking_Base_Update(ref Model, AppGlobal.StrToInt(strChargeCycle), Bp.LoginUserCode);
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_Parking_Base_Update_Tmp(AppGlobal.StrToInt(Bp.LoginCommID), AppGlobal.StrToLong(strParkID), AppGlobal.StrToLong(strCustID), AppGlobal.StrToLong(strRooMID), strPropertyRight);
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_ParkingHand_Base_Update(ref ModelHand, AppGlobal.StrToInt(strChargeCycle), 0);
                        ret = "true";
                    }
                    catch (Exception e)
                    {
                        string s = e.ToString();
                        ret = "false";
                    }
                    break;
                // Builds a cancellation record from the request fields and the session user code,
                // and writes it through ContionString_Burst_Charge_Main. The record's Handling
                // property is filled from the HandMan column.
                case "parkingcancel"://优联停车退款
                    try
                    {
                        TbHSPRParkingCancel ihspr_parkingCancel = new TbHSPRParkingCancel();
                        ihspr_parkingCancel.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                        ihspr_parkingCancel.CustID = AppGlobal.StrToLong(strCustID);
                        ihspr_parkingCancel.RoomID = AppGlobal.StrToLong(strRooMID);
                        ihspr_parkingCancel.HandID = AppGlobal.StrToLong(strOrderID);
                        ihspr_parkingCancel.ParkID = AppGlobal.StrToLong(strParkID);
                        ihspr_parkingCancel.CancelDate = strCancelDate;
                        ihspr_parkingCancel.CancelCause = strCancelCause;
                        ihspr_parkingCancel.Handling = strHandMan;
                        ihspr_parkingCancel.HandDate = strHandDate;
                        ihspr_parkingCancel.UserCode = Bp.LoginUserCode;
                        new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_ParkingCancel_Base_Insert(ref ihspr_parkingCancel);
                        ret = "true";
                    }
                    catch (Exception e)
                    {
                        string s = e.ToString();
                        ret = "false";
                    }
                    break;
                // Builds the same fields as parkingcancel, but into TbHSPRParkingLendCancel. It
                // writes through LoginSQLConnStr with HSPR_ParkingLendCancel_Base_Insert.
                case "parkingLendcancel"://优联停车退款
                    try
                    {
                        TbHSPRParkingLendCancel ihspr_parkingCancel = new TbHSPRParkingLendCancel();
                        ihspr_parkingCancel.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                        ihspr_parkingCancel.CustID = AppGlobal.StrToLong(strCustID);
                        ihspr_parkingCancel.RoomID = AppGlobal.StrToLong(strRooMID);
                        ihspr_parkingCancel.HandID = AppGlobal.StrToLong(strOrderID);
                        ihspr_parkingCancel.ParkID = AppGlobal.StrToLong(strParkID);
                        ihspr_parkingCancel.CancelDate = strCancelDate;
                        ihspr_parkingCancel.CancelCause = strCancelCause;
                        ihspr_parkingCancel.Handling = strHandMan;
                        ihspr_parkingCancel.HandDate = strHandDate;
                        ihspr_parkingCancel.UserCode = Bp.LoginUserCode;
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_ParkingLendCancel_Base_Insert(ref ihspr_parkingCancel);
                        ret = "true";
                    }
                    catch (Exception e)
                    {
                        string s = e.ToString();
                        ret = "false";
                    }
                    break;
                #region
                case "abovefeesparking"://查询优联停车
                    strWhere.Append(" and CommID = " + Bp.LoginCommID + " ");
                    if (Data.Columns.Contains("CustID") && dr["CustID"] != null && dr["CustID"].ToString() != "")
                    {
                        // The customer filter is applied to the view's NCustID column, not to
                        // CustID.
                        strWhere.Append(" and NCustID  =" + AppGlobal.StrToLong(dr["CustID"].ToString()).ToString());
                    }

                    string FeesViewName = "view_HSPR_ParkingSel_Filter";
                    // Sorts by ParkName and keys rows by ParkID.
                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageTotal, out DataTotal, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ParkName", 1, FeesViewName, "ParkID");
                    ret = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "abovehandparking"://查询临时缴费
                    // IsDelete = 0 is always part of this filter, so rows flagged as deleted never
                    // appear.
                    strWhere.Append(" and CommID = " + Bp.LoginCommID + " And IsDelete = 0 ");
                    if (Data.Columns.Contains("CustID") && dr["CustID"] != null && dr["CustID"].ToString() != "")
                    {
                        strWhere.Append(" and CustID  =" + AppGlobal.StrToLong(dr["CustID"].ToString()).ToString());
                    }
                    if (Data.Columns.Contains("ParkName") && dr["ParkName"] != null && dr["ParkName"].ToString() != "")
                    {
                        strWhere.Append(" and ParkName like '%" + AppGlobal.ChkStr(dr["ParkName"].ToString()) + "%'");
                    }
                    if (Data.Columns.Contains("BillsSign") && dr["BillsSign"] != null && dr["BillsSign"].ToString() != "")
                    {
                        strWhere.Append(" and BillsSign like '%" + AppGlobal.ChkStr(dr["BillsSign"].ToString()) + "%'");
                    }

                    string HandGViewName = "view_HSPR_ParkingCarSignHand_Filter";
                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageTotal, out DataTotal, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "CarSignID", 1, HandGViewName, "CarSignID");
                    ret = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "deleteparking"://删除临时缴费项目
                    try
                    {
                        string strCarSignID = "";
                        // When CarSignID is absent or empty, the empty string is still passed to
                        // StrToLong and then to the delete call.
                        if (Data.Columns.Contains("CarSignID") && dr["CarSignID"] != null && dr["CarSignID"].ToString() != "")
                        {
                            strCarSignID = dr["CarSignID"].ToString();
                        }
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_ParkingCarSignHand_Delete(AppGlobal.StrToLong(strCarSignID));
                        ret = "true";
                    }
                    catch
                    {
                        ret = "false";
                    }
                    break;
                #endregion
                #region
                case "FeesMultiSearch"://费用统一处理高级搜索
                    ret = FeesMultiSearch(Data);
                    break;
                #endregion
                #region//删除前检查
                case "DelFeesCheck":
                    ret = DelFeesCheck(Data);
                    break;
                #endregion
            }
            return ret;
        }
        #region
        #region //费用统一处理高级搜索
        /// <summary>
        /// Each call creates a new GUID as an operation code. It then calls InsCostID, InsRoomID
        /// and InsParkID with that code and the user code. The project, room and bank-account lists
        /// are always empty here, and only ParkIDs comes from the request. GetViewSearchFlag picks
        /// the query type from the three lists, and that type is passed to
        /// HSPR_Fees_MultiSearch_CutPage.
        /// </summary>
        private string FeesMultiSearch(DataTable Data)
        {
            string ret = "";
            StringBuilder strWhere = new StringBuilder();
            DataRow dr = Data.Rows[0];
            string strOptCode = Guid.NewGuid().ToString();
            string strUserCode = Bp.LoginUserCode;
            string strRooMIDs = "";
            String strProjIDs = "";
            string strBankAcc = "";
            string strParkIDs = "";
            string strHandIDs = "";
            if (Data.Columns.Contains("ParkIDs") && dr["ParkIDs"] != null)
            {
                strParkIDs = dr["ParkIDs"].ToString();
            }
            if (Data.Columns.Contains("HandID") && dr["HandID"] != null)
            {
                strHandIDs = dr["HandID"].ToString();
            }
            AppGlobal.InsCostID(strProjIDs, strBankAcc, strUserCode, strOptCode, Bp.LoginSQLConnStr);
            AppGlobal.InsRoomID(strRooMIDs, strUserCode, strOptCode, Bp.LoginSQLConnStr);
            AppGlobal.InsParkID(strParkIDs, strUserCode, strOptCode, Bp.LoginSQLConnStr);
            string QueryType = AppGlobal.GetViewSearchFlag(strProjIDs, strRooMIDs, strParkIDs);  //返回数据库视图查询方式
            string FlagFeesGridQryType = QueryType;
            strWhere.Append("  and CommID = " + Bp.LoginCommID + "  ");
            // The HandID clause is always appended. When the column is missing, StrToLong receives
            // an empty string.
            strWhere.Append("  and HandID = " + AppGlobal.StrToLong(strHandIDs).ToString() + "  ");
            // When park IDs were sent, rows are narrowed to the same user code and GUID that were
            // passed to InsParkID on this call.
            if (strParkIDs != "")
            {
                strWhere.Append(" and OptUserCode_nn = '" + AppGlobal.ChkStr(strUserCode) + "' and OptCode_nn = '" + AppGlobal.ChkStr(strOptCode) + "' ");
            }
            #region 日期范围
            // Year, month and day are not reset between the start date and the end date. If only
            // nYear1, nMonth1 and nDay1 are sent, the end date reuses the same day with time
            // 23:59:59.
            int year = 0,
                month = 0,
                day = 0;
            if (Data.Columns.Contains("nYear1") && dr["nYear1"] != null)
            {
                year = AppGlobal.StrToInt(dr["nYear1"].ToString());
            }
            if (Data.Columns.Contains("nMonth1") && dr["nMonth1"] != null)
            {
                month = AppGlobal.StrToInt(dr["nMonth1"].ToString());
            }
            if (Data.Columns.Contains("nDay1") && dr["nDay1"] != null)
            {
                day = AppGlobal.StrToInt(dr["nDay1"].ToString());
            }
            string sBeginDate = AppGlobal.CheckDateTime(year.ToString(), month.ToString(), day.ToString(), "00", "00", "00");
            if (Data.Columns.Contains("nYear2") && dr["nYear2"] != null)
            {
                year = AppGlobal.StrToInt(dr["nYear2"].ToString());
            }
            if (Data.Columns.Contains("nMonth2") && dr["nMonth2"] != null)
            {
                month = AppGlobal.StrToInt(dr["nMonth2"].ToString());
            }
            if (Data.Columns.Contains("nDay2") && dr["nDay2"] != null)
            {
                day = AppGlobal.StrToInt(dr["nDay2"].ToString());
            }
            string sEndDate = AppGlobal.CheckDateTime(year.ToString(), month.ToString(), day.ToString(), "23", "59", "59");
            // The date filter is added only when both CheckDateTime results are non-empty.
            if (sBeginDate != "" && sEndDate != "")
            {
                // FeesDateType is read without a Contains check, so a missing column throws
                // ArgumentException. A value of "1" filters on FeesDueDate, and any other value
                // filters on AccountsDueDate.
                if (dr["FeesDateType"].ToString() == "1")
                {
                    strWhere.Append(" And FeesDueDate between '" + sBeginDate + "' and '" + sEndDate + "' ");
                }
                else
                {
                    strWhere.Append(" And AccountsDueDate between '" + sBeginDate + "' and '" + sEndDate + "' ");
                }
            }
            #endregion
            int PageTotal = 0, DataTotal = 0;
            if (Data.Columns.Contains("IsFreeze") && dr["IsFreeze"] != null && dr["IsFreeze"].ToString() != "")
            {
                int nValue = AppGlobal.StrToInt(dr["IsFreeze"].ToString());
                // isnull treats a NULL IsFreeze as 0. The request value is first parsed to an
                // integer, so only its numeric form reaches the SQL.
                strWhere.Append(" and isnull(IsFreeze,0) = " + AppGlobal.ChkStr(nValue.ToString()) + " ");
            }
            DataTable dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_Fees_MultiSearch_CutPage(out PageTotal, out DataTotal, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), FlagFeesGridQryType);
            ret = JSONHelper.DataTableToEasyUiJson(dt);
            return ret;
        }
        #endregion
        #region//删除前检查
        /// <summary>
        /// 功能描述:删除缴费前检查
        /// </summary>
        /// <returns></returns>
        private string DelFeesCheck(DataTable Data)
        {
            // With no strDate the result is a bare "false". Otherwise the result is
            // "flag|message". HSPR_FeesOffSet_Check is given the session community, the current
            // time and the parsed date, and a true result gives "false|" followed by the message.
            string Ret = "false";
            StringBuilder strWhere = new StringBuilder();
            DataRow dr = Data.Rows[0];
            string strDateTime = "";
            if (Data.Columns.Contains("strDate") && dr["strDate"] != null && dr["strDate"].ToString() != "")
            {
                strDateTime = dr["strDate"].ToString();
            }
            if (strDateTime != "")
            {
                DateTime dtDate = AppGlobal.StrToDate(strDateTime);
                DateTime dtDateNow = System.DateTime.Now;
                Boolean bIsCheck = new VelneRo(Bp.LoginSQLConnStr).HSPR_FeesOffSet_Check(AppGlobal.StrToInt(Bp.LoginCommID), dtDateNow, dtDate);
                if (bIsCheck)
                {
                    Ret = "false|" + "不能操作往月的费用";
                }
                else
                {
                    Ret = "true|" + "可以删除";
                }
            }
            return Ret;
        }
        #endregion
        #endregion
    }
    #endregion
    #region
    // Library for CommInfoMonitor
    public class CommInfoMonitor : PubInfo
    {
        /// <summary>
        /// Matches three operation codes. Rows are not read here, so an unknown code returns an
        /// empty string even for an empty table.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string ret = string.Empty;
            switch (OpType)
            {
                case "List":
                    ret = List(Data);
                    break;
                case "Del":
                    ret = Del(Data);
                    break;
                case "Shield":
                    ret = Shield(Data);
                    break;
            }
            return ret;
        }
        /// <summary>
        /// 功能描述: 查询社区消息
        /// 参数含义：
        ///     Data.Columns[0].ColumnName = "page"
        ///     Data.Columns[1].ColumnName = "rows"
        ///     
        /// </summary>
        /// <returns></returns>
        private string List(DataTable Data)
        {
            // MsgType, UserName, MsgContent, StartDate, EndDate, IsDelete, page and rows are all
            // read without Contains checks. Each must exist as a column, or the indexer throws
            // ArgumentException.
            DataRow dr = Data.Rows[0];
            string sSQLEx = string.Empty;
            if (dr["MsgType"] != null && dr["MsgType"].ToString() != "")
            {
                sSQLEx += " AND MsgType='" + AppGlobal.ChkStr(dr["MsgType"].ToString()) + "'";
            }

            if (dr["UserName"] != null && dr["UserName"].ToString() != "")
            {
                sSQLEx += " AND UserName like '%" + AppGlobal.ChkStr(dr["UserName"].ToString()) + "%'";
            }

            if (dr["MsgContent"] != null && dr["MsgContent"].ToString() != "")
            {
                sSQLEx += " AND MsgContent like '%" + AppGlobal.ChkStr(dr["MsgContent"].ToString()) + "%'";
            }
            string strTemp = "";
            if (dr["StartDate"] != null && dr["StartDate"].ToString() != "")
            {
                strTemp = AppGlobal.ChkStr(dr["StartDate"].ToString());
                // The dates are wrapped in convert(datetime, ...) so the database parses them.
                // Both bounds are inclusive.
                strTemp = string.Format("convert(datetime, '{0}')", strTemp);
                sSQLEx += " AND MsgDate >= " + strTemp;
            }
            if (dr["EndDate"] != null && dr["EndDate"].ToString() != "")
            {
                strTemp = AppGlobal.ChkStr(dr["EndDate"].ToString());
                strTemp = string.Format("convert(datetime, '{0}')", strTemp);
                sSQLEx += " AND MsgDate <= " + strTemp;
            }
            // An IsDelete value of "-1" applies no filter. A value of "0" matches 0 or NULL. Any
            // other value, for example "2", matches IsDelete=1.
            if (dr["IsDelete"] != null && dr["IsDelete"].ToString() != "-1")
            {
                strTemp = AppGlobal.ChkStr(dr["IsDelete"].ToString());

                if (strTemp == "0")
                    sSQLEx += " AND (IsDelete=0 or IsDelete is null)";
                else
                    sSQLEx += " And IsDelete=1";
            }

            int PageTotal, DataTotal;
            string v = "View_HSPR_CommActivitiesMessage_Filter_New";
            // Sorts by MsgDate and keys rows by MsgCode, reading from
            // View_HSPR_CommActivitiesMessage_Filter_New.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageTotal, out DataTotal, sSQLEx.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "MsgDate", 1, v, "MsgCode");
            String Ret = JSONHelper.ToEasyUiGrid(ds);
            return Ret;
        }

        /// <summary>
        /// 功能描述: 删除社区消息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Del(DataTable Data)
        {
            // There is no try block here, so a failure in the delete call propagates to the
            // caller. Otherwise the result is "true".
            DataRow dr = Data.Rows[0];
            VelneRo busiRule = new VelneRo(Bp.LoginSQLConnStr);
            busiRule.HSPR_CommActivitiesMessage_Delete(dr["MsgCode"].ToString());
            return "true";
        }

        /// <summary>
        /// 功能描述: 屏蔽社区消息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Shield(DataTable Data)
        {
            // Like Del, this requires a MsgCode column and lets exceptions propagate. It returns
            // "true" only after the shield call completes.
            DataRow dr = Data.Rows[0];
            VelneRo busiRule = new VelneRo(Bp.LoginSQLConnStr);
            busiRule.HSPR_CommActivitiesMessage_Shield(dr["MsgCode"].ToString());
            return "true";
        }
    }
    #endregion
}
