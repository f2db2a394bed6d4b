/*
 * ArrearageNotice takes an operation name and a one-row DataTable of request values and sends them
 * to one of four handlers, each of which returns a string. SearchArrearage reads back one page of
 * arrearage report rows for the current community and login user, formatted as grid JSON. The
 * three generation handlers share one pattern. They read optional columns from the first row and
 * build an SQL condition from those values and the login context in Bp. They then select rooms or
 * customers, delete the user's earlier report rows in the charge main database, and pass a copy of
 * the selection to a workNewArrearage worker. Each reports "true|…" or "false|…" depending on the
 * worker's State after dowork returns.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;

using DBComTables;
using BusinessRule;
using TypeRule;

namespace Libraries
{
    /// <summary>
    /// Operate and every handler index Data.Rows[0] directly, so callers must send at least one
    /// row; an empty table throws IndexOutOfRangeException before any work is done.
    /// </summary>
    public class ArrearageNotice : PubInfo
    {
        /// <summary>
        /// Dispatches on OpType with exact, case-sensitive matching. Any name outside the four
        /// cases falls through the switch and returns an empty string rather than a "true|" or
        /// "false|" result.
        /// </summary>
        override public string Operate(string OpType, DataTable Data)
        {
            string strReturn = "";
            DataSet dsGet = new DataSet();
            DataRow myRow = Data.Rows[0];

            switch (OpType)
            {
                case "SearchArrearage":
                    //查询单绑定
                    strReturn = SearchArrearage(Data);
                    break;
                case "ArrearageRoomAll":
                    //生产欠费通知，按房间，ALL
                    strReturn = ArrearageRoomAll(Data);
                    break;
                case "ArrearageCustAll":
                    //生产欠费通知，按客户，ALL
                    strReturn = ArrearageCustAll(Data);
                    break;
                case "ArrearagetOne":
                    //生产欠费通知，按客户或房间，ONE
                    strReturn = ArrearagetOne(Data);
                    break;
            }
            return strReturn;
        }
        #region 查询单
        /// <summary>
        /// Returns one page of the current user's report rows, which the generation handlers below
        /// delete and rebuild for the same CommID and UserCode pair.
        /// </summary>
        private string SearchArrearage(DataTable Data)
        {
            DataRow myRow = Data.Rows[0];
            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
            string strReturn = string.Empty;

            // SelMode 2 switches the key column to CustID; every other value, including a missing
            // or unparsable one, keeps RoomID.
            int SelMode = AppGlobal.StrToInt(myRow["SelMode"].ToString());

            // Limits the view to rows owned by the current community and login user.
            strSQL.Append(" and CommID = " + Bp.LoginCommID + " and UserCode = '" + Bp.LoginUserCode + "' ");

            int iPageCount, iRecordCount;
            string strKeyColList = "RoomID";
            if (SelMode == 2)
                strKeyColList = "CustID";

            string strViewName = "view_Report_Arrearage_Filter";
            // Reads through the read-side charge connection. The page number and page size come
            // from the "page" and "rows" request columns, and "RepID" is passed as the final
            // argument.
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out iPageCount, out iRecordCount,
                strSQL.ToString(), AppGlobal.StrToInt(myRow["page"].ToString()), AppGlobal.StrToInt(myRow["rows"].ToString()),
                strKeyColList, 0, strViewName, "RepID");
            // The DataSet is passed to JSONHelper.ToEasyUiGrid, and its output is returned
            // unchanged.
            strReturn = JSONHelper.ToEasyUiGrid(ds);
            return strReturn;
        }
        #endregion

        #region 按房间ALL
        //按房间 - 生成欠费通知
        private string ArrearageRoomAll(DataTable Data)
        {
            // Each optional parameter below falls back to "" when its column is absent, so a
            // missing column behaves exactly like a blank input.
            DataRow myRow = Data.Rows[0];

            string ChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID"))
                ChargeTypeID = myRow["ChargeTypeID"].ToString();

            string RoomState = "";
            if (Data.Columns.Contains("RoomState"))
                RoomState = myRow["RoomState"].ToString();

            string tmpSQL1 = "";
            if (Data.Columns.Contains("tmpSQL1"))
                tmpSQL1 = myRow["tmpSQL1"].ToString();

            string FeesStateDate = "";
            if (Data.Columns.Contains("FeesStateDate"))
                FeesStateDate = myRow["FeesStateDate"].ToString();

            string FeesEndDate = "";
            if (Data.Columns.Contains("FeesEndDate"))
                FeesEndDate = myRow["FeesEndDate"].ToString();

            string PrintContent = "";
            if (Data.Columns.Contains("PrintContent"))
                PrintContent = myRow["PrintContent"].ToString();

            string CorpCostIDs = "";
            if (Data.Columns.Contains("CorpCostIDs"))
                CorpCostIDs = myRow["CorpCostIDs"].ToString();

            string InscribeName = "";
            if (Data.Columns.Contains("InscribeName"))
                InscribeName = myRow["InscribeName"].ToString();

            string DrIsProperty = "";
            if (Data.Columns.Contains("DrIsProperty"))
                DrIsProperty = myRow["DrIsProperty"].ToString();

            string DrFeesDateType = "";
            if (Data.Columns.Contains("DrFeesDateType"))
                DrFeesDateType = myRow["DrFeesDateType"].ToString();

            string UseRepID = "";
            if (Data.Columns.Contains("UseRepID"))
                UseRepID = myRow["UseRepID"].ToString();

            string CompSymbol2 = "";
            if (Data.Columns.Contains("CompSymbol2"))
                CompSymbol2 = myRow["CompSymbol2"].ToString();

            string Comp_Amount = "";
            if (Data.Columns.Contains("Comp_Amount"))
                Comp_Amount = myRow["Comp_Amount"].ToString();

            string IsBank = "";
            if (Data.Columns.Contains("IsBank"))
                IsBank = myRow["IsBank"].ToString();


            // Room selection always starts from the current community and non-deleted rooms; the
            // optional filters below only narrow it further.
            string where = " and CommID = " + Bp.LoginCommID.ToString() + " and IsDelete = 0 ";
            // A ChargeTypeID that parses to 0, including a blank one, adds no condition. For
            // example, "12" appends " and ChargeTypeID = 12 ". The parsed number, not the raw
            // text, is written into the SQL.
            if (AppGlobal.StrToLong(ChargeTypeID.ToString()) != 0)
            {
                where += " and ChargeTypeID = " + AppGlobal.StrToLong(ChargeTypeID.ToString()).ToString() + " ";
            }
            // RoomState follows the same rule: zero or blank means no room-state filter.
            if (AppGlobal.StrToInt(RoomState.ToString()) != 0)
            {
                where += " and RoomState = " + AppGlobal.StrToInt(RoomState.ToString()).ToString() + " ";
            }

            // IsBank has three outcomes. Blank adds nothing. A non-zero value keeps only rows
            // where both BankIDs and BankAccount are non-empty. Zero keeps rows where either one
            // is null or empty, with isnull treating null as empty.
            if (IsBank != "")
            {
                if (AppGlobal.StrToInt(IsBank) != 0)
                {
                    where += " And BankIDs <> '' and BankAccount <> '' ";
                }
                else
                {
                    where += " And (isnull(BankIDs,'') = '' or isnull(BankAccount,'') = '') ";
                }
            }

            // The leading 1<0 is always false, so rows pass this group only through terms that
            // follow it in the ChkSqlTerms result. If that result adds nothing, the group excludes
            // every room.
            if (tmpSQL1 != "")
            {
                where += " and (1<0 " + AppGlobal.ChkSqlTerms(tmpSQL1) + ")";
            }

            // Rooms are read through the base login connection, while the report rows live under
            // the separate Burst_Charge_Main connection used below.
            VelneRo MyRule = new VelneRo(Bp.LoginSQLConnStr);
            DataTable dtRoom;
            dtRoom = MyRule.HSPR_Room_AllFilter(where);

            // Clears this community's and user's previous report rows before the worker runs. A
            // new generation therefore replaces the earlier result instead of adding to it.
            string sSQL = "and CommID = " + Bp.LoginCommID.ToString() + " and UserCode = '" + Bp.LoginUserCode + "' ";
            VelneRo MyRule_Arrearage = new VelneRo(Bp.ContionString_Burst_Charge_Main);
            MyRule_Arrearage.Report_Arrearage_Base_DeleteMain(sSQL);

            // DataSet.Tables.Add throws if a table already belongs to another DataSet. Adding a
            // copy avoids that whatever the filter returned, and lets the original be disposed at
            // once.
            DataSet dsGet = new DataSet();
            dsGet.Tables.Add(dtRoom.Copy());
            dtRoom.Dispose();

            //做信函
            workNewArrearage initFormControls = new workNewArrearage();
            // The worker receives all its input through these assignments, so every property below
            // must be set before dowork is called.
            initFormControls.myDataSet = dsGet;

            // Two connection strings are passed: the base one for room and customer data and the
            // charge main one where the report rows are cleared.
            initFormControls.SQLConnStr_Base = Bp.LoginSQLConnStr;
            initFormControls.SQLConnStr_Main = Bp.ContionString_Burst_Charge_Main;
            initFormControls.iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            initFormControls.iCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);

            // Only the start date is handed to the worker; the date value is passed on as the raw
            // request text.
            initFormControls.dFeesStateDate = FeesStateDate.ToString();
            initFormControls.PrintContent = PrintContent.ToString();
            initFormControls.strCostIDs = CorpCostIDs.ToString();
            initFormControls.InscribeName = InscribeName.ToString();
            // iLiveType is 0 in all three generation handlers.
            initFormControls.iLiveType = 0;
            // iCreat 1 marks a room-based run. ArrearageCustAll uses 2, and ArrearagetOne picks
            // between them by RoomID.
            initFormControls.iCreat = 1;
            initFormControls.UserCode = Bp.LoginUserCode;
            initFormControls.iIsProperty = AppGlobal.StrToInt(DrIsProperty.ToString());

            initFormControls.LoginRegMode = AppGlobal.StrToInt(Bp.LoginRegMode);
            // Company and community display names are looked up through the base connection on
            // each call before the worker starts.
            initFormControls.CorpName = AppGlobal.GetCorpRegionCode(Bp.LoginCorpRegionCode, Bp.LoginSQLConnStr);
            initFormControls.CommName = AppGlobal.GetCommName(AppGlobal.StrToInt(Bp.LoginCommID), Bp.LoginSQLConnStr);
            initFormControls.strImage = Bp.LoginImgLogo1;
            initFormControls.LoginReportWebServiceUrl = Bp.LoginReportWebServiceUrl;
            // State is read right after dowork returns. Any value other than 完成 at that moment
            // produces the failure string.
            initFormControls.dowork();

            // Callers get a fixed "true|" or "false|" prefix followed by a fixed message.
            if (initFormControls.State == BgWorkState.完成)
            {
                return "true|生成成功";
            }
            else
            {
                return "false|生成失败";
            }
        }
        #endregion

        #region 按客户ALL
        /// <summary>
        /// Follows the same steps as ArrearageRoomAll, but selects customers through
        /// HSPR_Customer_Base_Filter and marks the run with iCreat 2.
        /// </summary>
        private string ArrearageCustAll(DataTable Data)
        {
            DataRow myRow = Data.Rows[0];

            string ChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID"))
                ChargeTypeID = myRow["ChargeTypeID"].ToString();

            string RoomState = "";
            if (Data.Columns.Contains("RoomState"))
                RoomState = myRow["RoomState"].ToString();

            string tmpSQL1 = "";
            if (Data.Columns.Contains("tmpSQL1"))
                tmpSQL1 = myRow["tmpSQL1"].ToString();

            string hCkIsCombShow = "";
            if (Data.Columns.Contains("hCkIsCombShow"))
                hCkIsCombShow = myRow["hCkIsCombShow"].ToString();

            string FeesStateDate = "";
            if (Data.Columns.Contains("FeesStateDate"))
                FeesStateDate = myRow["FeesStateDate"].ToString();

            string FeesEndDate = "";
            if (Data.Columns.Contains("FeesEndDate"))
                FeesEndDate = myRow["FeesEndDate"].ToString();

            string PrintContent = "";
            if (Data.Columns.Contains("PrintContent"))
                PrintContent = myRow["PrintContent"].ToString();

            string CorpCostIDs = "";
            if (Data.Columns.Contains("CorpCostIDs"))
                CorpCostIDs = myRow["CorpCostIDs"].ToString();

            string InscribeName = "";
            if (Data.Columns.Contains("InscribeName"))
                InscribeName = myRow["InscribeName"].ToString();

            string DrIsProperty = "";
            if (Data.Columns.Contains("DrIsProperty"))
                DrIsProperty = myRow["DrIsProperty"].ToString();

            string DrFeesDateType = "";
            if (Data.Columns.Contains("DrFeesDateType"))
                DrFeesDateType = myRow["DrFeesDateType"].ToString();

            string UseRepID = "";
            if (Data.Columns.Contains("UseRepID"))
                UseRepID = myRow["UseRepID"].ToString();

            string CompSymbol2 = "";
            if (Data.Columns.Contains("CompSymbol2"))
                CompSymbol2 = myRow["CompSymbol2"].ToString();

            string Comp_Amount = "";
            if (Data.Columns.Contains("Comp_Amount"))
                Comp_Amount = myRow["Comp_Amount"].ToString();

            string CustTypeID = "";
            if (Data.Columns.Contains("CustTypeID"))
                CustTypeID = myRow["CustTypeID"].ToString();

            int HiLiveType = 0;
            if (Data.Columns.Contains("HiLiveType"))
                HiLiveType = AppGlobal.StrToInt(myRow["HiLiveType"].ToString());

            string IsBank = "";
            if (Data.Columns.Contains("IsBank"))
                IsBank = myRow["IsBank"].ToString();

            // Unlike the room query, this base condition has no IsDelete term; deletion state
            // comes only from the HiLiveType switch below.
            string where = " and CommID = " + Bp.LoginCommID.ToString() + " ";

            // A CustTypeID that parses to 0 or is blank leaves customer types unfiltered.
            if (AppGlobal.StrToLong(CustTypeID.ToString()) != 0)
            {
                where += " and CustTypeID = " + AppGlobal.StrToLong(CustTypeID.ToString()) + " ";
            }

            // HiLiveType chooses which customers are included. For example, 1 appends " and
            // IsDelete = 0 and LiveType1 = " followed by the numeric Owner value. A value outside
            // 0 to 4 adds no case, so both deleted and non-deleted customers of every live type
            // are kept.
            switch (HiLiveType)
            {
                // Case 0, the default when the column is absent, keeps non-deleted customers who
                // are owners in LiveType1 or clients in LiveType2.
                case 0://业主及客户查询 view
                    where += " and IsDelete = 0 and (LiveType1 = " + (int)TypeRule.TWLiveType.Owner +
                        " or LiveType2 = " + (int)TypeRule.TWLiveType.Client + ") ";
                    break;
                case 1://业主
                    where += " and IsDelete = 0 and LiveType1 = " + (int)TypeRule.TWLiveType.Owner;
                    break;
                case 2://客户
                    where += " and IsDelete = 0 and LiveType2 = " + (int)TypeRule.TWLiveType.Client;
                    break;
                case 3://其他
                    where += " and IsDelete = 0 and LiveType3 = " + (int)TypeRule.TWLiveType.OTher;
                    break;
                // Case 4 is the only case that selects deleted customers, with no live-type
                // condition.
                case 4://已删除
                    where += " and IsDelete = 1 ";
                    break;
            }

            // Same three-way bank filter as the room handler: blank, non-zero or zero.
            if (IsBank != "")
            {
                if (AppGlobal.StrToInt(IsBank) != 0)
                {
                    where += " And BankIDs <> '' and BankAccount <> '' ";
                }
                else
                {
                    where += " And (isnull(BankIDs,'') = '' or isnull(BankAccount,'') = '') ";
                }
            }
            // The customer filter is passed through the SQLEx property of a TbHSPRCustomer object,
            // which goes by reference to HSPR_Customer_Base_Filter.
            DBComTables.House.TbHSPRCustomer MyCustomer1 = new DBComTables.House.TbHSPRCustomer();
            MyCustomer1.SQLEx = where;
            VelneRo MyRule = new VelneRo(Bp.LoginSQLConnStr);
            DataTable dtRoom;
            dtRoom = MyRule.HSPR_Customer_Base_Filter(ref MyCustomer1);

            // As in the room handler, earlier report rows for this community and user are cleared
            // before generation.
            string sSQL = "and CommID = " + Bp.LoginCommID.ToString() + " and UserCode = '" + Bp.LoginUserCode + "' ";
            VelneRo MyRule_Arrearage = new VelneRo(Bp.ContionString_Burst_Charge_Main);
            MyRule_Arrearage.Report_Arrearage_Base_DeleteMain(sSQL);

            DataSet dsGet = new DataSet();
            // Copied into a fresh DataSet for the same reason as in the room handler.
            dsGet.Tables.Add(dtRoom.Copy());
            dtRoom.Dispose();

            //做信函
            workNewArrearage initFormControls = new workNewArrearage();
            initFormControls.myDataSet = dsGet;

            initFormControls.SQLConnStr_Base = Bp.LoginSQLConnStr;
            initFormControls.SQLConnStr_Main = Bp.ContionString_Burst_Charge_Main;
            initFormControls.iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            initFormControls.iCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);

            initFormControls.dFeesStateDate = FeesStateDate.ToString();
            initFormControls.PrintContent = PrintContent.ToString();
            initFormControls.strCostIDs = CorpCostIDs.ToString();
            initFormControls.InscribeName = InscribeName.ToString();
            initFormControls.iLiveType = 0;
            // 2 marks a customer-based run, matching the customer selection above.
            initFormControls.iCreat = 2;
            initFormControls.UserCode = Bp.LoginUserCode;

            initFormControls.iIsProperty = AppGlobal.StrToInt(DrIsProperty.ToString());

            initFormControls.LoginRegMode = AppGlobal.StrToInt(Bp.LoginRegMode);
            initFormControls.CorpName = AppGlobal.GetCorpRegionCode(Bp.LoginCorpRegionCode, Bp.LoginSQLConnStr);
            initFormControls.CommName = AppGlobal.GetCommName(AppGlobal.StrToInt(Bp.LoginCommID), Bp.LoginSQLConnStr);
            initFormControls.strImage = Bp.LoginImgLogo1;
            initFormControls.LoginReportWebServiceUrl = Bp.LoginReportWebServiceUrl;
            initFormControls.dowork();

            if (initFormControls.State == BgWorkState.完成)
            {
                return "true|生成成功";
            }
            else
            {
                return "false|生成失败";
            }
        }
        #endregion
        #region 按客户或房间，ONE
        //按客户或房间，ONE
        private string ArrearagetOne(DataTable Data)
        {
            // Builds notices for a single room or customer, picked by the RoomID and CustID
            // columns. Both default to 0 when the column is absent.
            DataRow myRow = Data.Rows[0];

            string ChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID"))
                ChargeTypeID = myRow["ChargeTypeID"].ToString();

            string RoomState = "";
            if (Data.Columns.Contains("RoomState"))
                RoomState = myRow["RoomState"].ToString();

            string tmpSQL1 = "";
            if (Data.Columns.Contains("tmpSQL1"))
                tmpSQL1 = myRow["tmpSQL1"].ToString();

            string hCkIsCombShow = "";
            if (Data.Columns.Contains("hCkIsCombShow"))
                hCkIsCombShow = myRow["hCkIsCombShow"].ToString();

            string FeesStateDate = "";
            if (Data.Columns.Contains("FeesStateDate"))
                FeesStateDate = myRow["FeesStateDate"].ToString();

            string FeesEndDate = "";
            if (Data.Columns.Contains("FeesEndDate"))
                FeesEndDate = myRow["FeesEndDate"].ToString();

            string PrintContent = "";
            if (Data.Columns.Contains("PrintContent"))
                PrintContent = myRow["PrintContent"].ToString();

            string CorpCostIDs = "";
            if (Data.Columns.Contains("CorpCostIDs"))
                CorpCostIDs = myRow["CorpCostIDs"].ToString();

            string InscribeName = "";
            if (Data.Columns.Contains("InscribeName"))
                InscribeName = myRow["InscribeName"].ToString();

            string DrIsProperty = "";
            if (Data.Columns.Contains("DrIsProperty"))
                DrIsProperty = myRow["DrIsProperty"].ToString();

            string DrFeesDateType = "";
            if (Data.Columns.Contains("DrFeesDateType"))
                DrFeesDateType = myRow["DrFeesDateType"].ToString();

            string UseRepID = "";
            if (Data.Columns.Contains("UseRepID"))
                UseRepID = myRow["UseRepID"].ToString();

            string CompSymbol2 = "";
            if (Data.Columns.Contains("CompSymbol2"))
                CompSymbol2 = myRow["CompSymbol2"].ToString();

            string Comp_Amount = "";
            if (Data.Columns.Contains("Comp_Amount"))
                Comp_Amount = myRow["Comp_Amount"].ToString();

            string CustTypeID = "";
            if (Data.Columns.Contains("CustTypeID"))
                CustTypeID = myRow["CustTypeID"].ToString();

            int HiLiveType = 0;
            if (Data.Columns.Contains("HiLiveType"))
                HiLiveType = AppGlobal.StrToInt(myRow["HiLiveType"].ToString());

            long RoomID = 0;
            if (Data.Columns.Contains("RoomID"))
                RoomID = AppGlobal.StrToLong(myRow["RoomID"].ToString());

            long CustID = 0;
            if (Data.Columns.Contains("CustID"))
                CustID = AppGlobal.StrToLong(myRow["CustID"].ToString());

            // This initial condition is overwritten in every branch below.
            string where = " and CommID = " + Bp.LoginCommID.ToString() + " ";

            DataTable dtRoom = new DataTable();
            // A non-zero RoomID always takes the room path, and CustID is still added to the
            // condition. For example, RoomID 8 with no CustID column gives "RoomID =8 and CustID =
            // 0".
            if (RoomID != 0)
            {
                where = " and CommID = " + Bp.LoginCommID.ToString() + " and IsDelete = 0 And RoomID =" + RoomID + " and CustID = " + CustID + " ";
                VelneRo MyRule = new VelneRo(Bp.LoginSQLConnStr);
                dtRoom = MyRule.HSPR_Room_AllFilter(where);
            }
            else
            {//部分项目有不以房间开始的业务，如车库模式
                // Reads the first four characters of the community ID, so an ID shorter than four
                // characters makes Substring throw ArgumentOutOfRangeException.
                if (Bp.LoginCommID.ToString().Substring(0, 4) == "1215")
                {
                    where = " and CommID = " + Bp.LoginCommID.ToString() + " and IsDelete = 0 and CustID = " + CustID + " ";

                    VelneRo MyRule = new VelneRo(Bp.LoginSQLConnStr);
                    dtRoom = MyRule.HSPR_Room_AllFilter(where);
                }
                else
                {
                    //客户欠费通知单
                    where = " and CommID = " + Bp.LoginCommID.ToString() + " and CustID = " + CustID;

                    DBComTables.House.TbHSPRCustomer MyCustomer1 = new DBComTables.House.TbHSPRCustomer();
                    MyCustomer1.SQLEx = where;
                    VelneRo MyRule = new VelneRo(Bp.LoginSQLConnStr);
                    dtRoom = MyRule.HSPR_Customer_Base_Filter(ref MyCustomer1);
                }
            }

            // The single-item run clears all of this user's report rows in the community, not only
            // those for the chosen room or customer.
            string sSQL = "and CommID = " + Bp.LoginCommID.ToString() + " and UserCode = '" + Bp.LoginUserCode + "' ";
            VelneRo MyRule_Arrearage = new VelneRo(Bp.ContionString_Burst_Charge_Main);
            MyRule_Arrearage.Report_Arrearage_Base_DeleteMain(sSQL);

            DataSet dsGet = new DataSet();
            dsGet.Tables.Add(dtRoom.Copy());
            dtRoom.Dispose();

            //做信函
            workNewArrearage initFormControls = new workNewArrearage();
            initFormControls.myDataSet = dsGet;

            initFormControls.SQLConnStr_Base = Bp.LoginSQLConnStr;
            initFormControls.SQLConnStr_Main = Bp.ContionString_Burst_Charge_Main;
            initFormControls.iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            initFormControls.iCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);

            initFormControls.dFeesStateDate = FeesStateDate.ToString();
            initFormControls.PrintContent = PrintContent.ToString();
            initFormControls.strCostIDs = CorpCostIDs.ToString();
            initFormControls.InscribeName = InscribeName.ToString();
            initFormControls.iLiveType = 0;
            // The choice depends only on RoomID. The "1215" branch therefore gets iCreat 2 even
            // though it selected through the room query.
            if (RoomID != 0)
            {
                initFormControls.iCreat = 1;
            }
            else
            {
                initFormControls.iCreat = 2;
            }
            initFormControls.UserCode = Bp.LoginUserCode;

            initFormControls.iIsProperty = AppGlobal.StrToInt(DrIsProperty.ToString());

            initFormControls.LoginRegMode = AppGlobal.StrToInt(Bp.LoginRegMode);
            initFormControls.CorpName = AppGlobal.GetCorpRegionCode(Bp.LoginCorpRegionCode, Bp.LoginSQLConnStr);
            initFormControls.CommName = AppGlobal.GetCommName(AppGlobal.StrToInt(Bp.LoginCommID), Bp.LoginSQLConnStr);
            initFormControls.strImage = Bp.LoginImgLogo1;
            initFormControls.LoginReportWebServiceUrl = Bp.LoginReportWebServiceUrl;
            // Runs the same way as the bulk handlers, and only State decides which string is
            // returned.
            initFormControls.dowork();

            if (initFormControls.State == BgWorkState.完成)
            {
                return "true|生成成功";
            }
            else
            {
                return "false|生成失败";
            }
        }
        #endregion
    }
}
