/*
 * Builds payment notices for the logged-in community and user, and lists the notice rows generated
 * earlier. Operate picks one of four paths from OpType. SearchPayment returns a page of this
 * user's earlier rows as EasyUI grid JSON. Each of the three generation paths works the same way:
 * read optional settings from the first input row, query the target rooms or customers, delete
 * this user's earlier rows, then pass the selection and settings to a workNewPayment worker. The
 * worker's final State decides whether the reply starts with "true|" or "false|". Every query and
 * delete uses the login context in Bp (community ID, user code and connection strings).
 */
using BusinessRule;
using Common;
using DBComTables.House;
using ELBELIA.DBUtility;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Transactions;

namespace Libraries
{
    /// <summary>
    /// 打印交费通知单
    /// </summary>
    public class PaymentNotice : PubInfo
    {
        /// <summary>
        /// Picks the handler from OpType; an unrecognised OpType returns an empty string. Data must
        /// hold at least one row, because Rows[0] is read before the switch and an empty table
        /// throws IndexOutOfRangeException.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";

            DataSet ds = new DataSet();

            DataRow DR = Data.Rows[0];
            switch (OpType)
            {
                case "SearchPayment":
                    result = SearchPayment(Data);
                    break;
                case "PaymentRoomAll":
                    result = PaymentRoomAll(Data);
                    break;
                case "PaymentCustAll"://交费通知单_业主
                    result = PaymentCustAll(Data);
                    break;
                case "PaymentOne"://交费通知单_一间房
                    result = PaymentOne(Data);
                    break;
            }
            return result;
        }
        /// <summary>
        /// Returns one page of the current user's notice rows for the current community as EasyUI
        /// grid JSON, with the page number and page size taken from the "page" and "rows" columns.
        /// </summary>
        private string SearchPayment(DataTable Data)
        { 
            DataRow DR = Data.Rows[0];
            StringBuilder SB = new StringBuilder();
            string strCondiction = string.Empty;

            int Filter_SelMode = AppGlobal.StrToInt(DR["SelMode"].ToString());

            // Limits the search to the login community, to rows whose IsEmpty is null or 0, and to
            // the current UserCode. Each user sees only the rows their own last generation run
            // produced.
            SB.Append(" and CommID = " + Bp.LoginCommID + " and isnull(IsEmpty,0) = 0 and UserCode = '" + Bp.LoginUserCode + "' ");

            int pageCount;
            int recordCount;
            string strOrderBy = "RoomID";
            // SelMode 2 sorts by CustID, for rows made by the customer-based path. Any other
            // value, including a missing or non-numeric one, keeps the RoomID sort.
            if (Filter_SelMode == 2)
                strOrderBy = "CustID";

            string strTableName = "view_Report_Payment_Filter";
            // "RepID" is passed as the key column of view_Report_Payment_Filter; pageCount and
            // recordCount are filled by GetList but not returned.
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, SB.ToString(), AppGlobal.StrToInt(DR["page"].ToString()), AppGlobal.StrToInt(DR["rows"].ToString()), strOrderBy, 0, strTableName, "RepID");
            strCondiction = JSONHelper.ToEasyUiGrid(ds);
            return strCondiction;
           
        }

        //交费通知单
        private string PaymentRoomAll(DataTable Data)
        {
            workNewPayment W = new workNewPayment();
            string strRepName = JFTZD();//报表名称

            #region 获取参数值
            DataRow DR = Data.Rows[0];

            // Each optional setting defaults to an empty string when its column is missing. A
            // missing column therefore acts the same as a blank value.
            string ChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                ChargeTypeID = DR["ChargeTypeID"].ToString();
            }
            string RoomState = "";
            if (Data.Columns.Contains("RoomState"))
            {
                RoomState = DR["RoomState"].ToString();
            }

            string tmpSQL1 = "";
            if (Data.Columns.Contains("tmpSQL1"))
            {
                tmpSQL1 = DR["tmpSQL1"].ToString();
            }

            string hCkIsCombShow = "";
            if (Data.Columns.Contains("hCkIsCombShow"))
            {
                hCkIsCombShow = DR["hCkIsCombShow"].ToString();
            }
            // Combined display is "1" only when hCkIsCombShow is exactly "1"; any other text, such
            // as "true", leaves it at "0".
            string strIsComb = "0";
            if (hCkIsCombShow == "1")
            {
                strIsComb = "1";
            }

            string FeesStateDate = "";
            if (Data.Columns.Contains("FeesStateDate"))
            {
                FeesStateDate = DR["FeesStateDate"].ToString();
            }

            string FeesEndDate = "";
            if (Data.Columns.Contains("FeesEndDate"))
            {
                FeesEndDate = DR["FeesEndDate"].ToString();
            }
            string OrderDate = string.Empty;
            if (Data.Columns.Contains("OrderDate"))
            {
                OrderDate = DR["OrderDate"].ToString();
            }

            string PrintContent = "";
            if (Data.Columns.Contains("PrintContent"))
            {
                PrintContent = DR["PrintContent"].ToString();
            }

            string CorpCostIDs = "";
            if (Data.Columns.Contains("CorpCostIDs"))
            {
                CorpCostIDs = DR["CorpCostIDs"].ToString();
            }

            string InscribeName = "";
            if (Data.Columns.Contains("InscribeName"))
            {
                InscribeName = DR["InscribeName"].ToString();
            }

            string DrIsProperty = "";
            if (Data.Columns.Contains("DrIsProperty"))
            {
                DrIsProperty = DR["DrIsProperty"].ToString();
            }

            string DrFeesDateType = "";
            if (Data.Columns.Contains("DrFeesDateType"))
            {
                DrFeesDateType = DR["DrFeesDateType"].ToString();
            }

            string UseRepID = "";
            if (Data.Columns.Contains("UseRepID"))
            {
                UseRepID = DR["UseRepID"].ToString();
            }

            string CompSymbol2 = "";
            if (Data.Columns.Contains("CompSymbol2"))
            {
                CompSymbol2 = DR["CompSymbol2"].ToString();
            }

            string Comp_Amount = "";
            if (Data.Columns.Contains("Comp_Amount"))
            {
                Comp_Amount = DR["Comp_Amount"].ToString();
            }
            string IsBank = "";
            if (Data.Columns.Contains("IsBank"))
            {
                IsBank = DR["IsBank"].ToString();
            }
            #endregion

            #region 获取SQL

            // The room filter always limits rows to the login community and to rooms with IsDelete
            // = 0.
            string strSQL = " and CommID = " + Bp.LoginCommID.ToString() + " and IsDelete = 0 ";
            // A ChargeTypeID that converts to 0 adds no condition, so all charge types are
            // included; the same holds for RoomState below.
            if (AppGlobal.StrToLong(ChargeTypeID.ToString()) != 0)
            {
                strSQL = strSQL + " and ChargeTypeID = " + ChargeTypeID.ToString() + " ";
            }
            if (AppGlobal.StrToInt(RoomState.ToString()) != 0)
            {
                strSQL = strSQL + " and RoomState = " + RoomState.ToString() + " ";
            }
            // IsBank has three states. Empty adds no bank condition. A nonzero number keeps only
            // rooms where both BankIDs and BankAccount are filled. Zero keeps only rooms where
            // either one is null or blank.
            if (IsBank != "")
            {
                if (AppGlobal.StrToInt(IsBank) != 0)//选择银行信息必填的房间
                {
                    strSQL += " And BankIDs <> '' and BankAccount <> '' ";
                }
                else
                {
                    strSQL += " And (isnull(BankIDs,'') = '' or isnull(BankAccount,'') = '') ";//选择银行信息不必填的房间
                }
            }
            // The always-false 1<0 makes this group match only through the terms that ChkSqlTerms
            // returns. The block is skipped for an empty tmpSQL1, because "(1<0 )" alone would
            // exclude every room.
            if (tmpSQL1 != "")
            {
                strSQL = strSQL + " and (1<0 " + AppGlobal.ChkSqlTerms(tmpSQL1) + ")";
            }

            //先查询出本次需要生成的房间信息
            string sql =
                  "select CommID,roomid,custid "
                + "from Tb_HSPR_Fees with(nolock) "
                + "where CommID = " + Bp.LoginCommID.ToString()
                + " and RoomID in "
                + "(select roomid from  pms_base..view_HSPR_Room_AllFilter "
                + " where 1>0  " + strSQL
                + ") ";

            // Grouping gives one row per community, customer and room that has fee rows in
            // Tb_HSPR_Fees. A room with no fee rows is never selected, even if it passes the room
            // filter.
            sql += " group by CommID,CustID,RoomID";
            // The selection runs on the main charge connection, and only the first result table is
            // used.
            DataTable dt = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query(sql).Tables[0];

            //删除已经存在的本次操作的数据
            string mysql = "and CommID = " + Bp.LoginCommID.ToString() + " and UserCode = '" + Bp.LoginUserCode + "' ";
            // Clears this user's earlier generated rows in this community before the worker writes
            // new ones. It must come before dowork, or SearchPayment would list old and new rows
            // together.
            new VelneRo(Bp.ContionString_Burst_Charge_Main).Report_Payment_Base_DeleteMain(mysql);

            // The table is copied because a DataTable can belong to only one DataSet, and the
            // query result already belongs to the DataSet that Query returned.
            DataSet Data1 = new DataSet();
            Data1.Tables.Add(dt.Copy());
            dt.Dispose();
            #endregion

            W.myDataSet = Data1;
            #region 赋值
            W.SQLConnStr_Main = Bp.ContionString_Burst_Charge_Main;
            W.SQLConnStr_Read = Bp.ContionString_Burst_Charge_Read;
            W.SQLConnStr_Base = Bp.LoginSQLConnStr;
            W.iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            W.iCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            W.dFeesStateDate = FeesStateDate.ToString();
            W.dFeesEndDate = FeesEndDate.ToString();
            W.PrintContent = PrintContent;
            W.strCostIDs = CorpCostIDs.ToString();
            W.InscribeName = InscribeName.ToString();
            W.CorpName = Bp.LoginCorpName;
            // The community and user display names are looked up on the base login connection, not
            // on the charge connections.
            W.CommName = AppGlobal.GetCommName(AppGlobal.StrToInt(Bp.LoginCommID), Bp.LoginSQLConnStr);
            W.UserCode = Bp.LoginUserCode;
            W.UserName = AppGlobal.GetUserName(Bp.LoginUserCode, Bp.LoginSQLConnStr);
            W.iLiveType = 0;
            W.iIsProperty = AppGlobal.StrToInt(DrIsProperty.ToString());
            // iCreat 1 marks a room-based run here; PaymentCustAll passes 2, and PaymentOne picks
            // between the two.
            W.iCreat = 1;
            W.strImage = Bp.LoginImgLogo1;
            W.LoginReportWebServiceUrl = Bp.LoginReportWebServiceUrl;
            W.strRepName = strRepName;
            W.iFeesDueDateType = AppGlobal.StrToInt(DrFeesDateType);
            W.iUseRepID = AppGlobal.StrToLong(UseRepID);
            W.CompSymbol = CompSymbol2.ToString();
            // Comp_Amount and CompSymbol2 are passed on as an amount and a comparison symbol. The
            // worker decides how they limit the notices.
            W.dAmount = AppGlobal.StrToDec(Comp_Amount.ToString());
            W.strIsComb = strIsComb;
            W.strRoomState = RoomState;
            W.dOrderDate = OrderDate;
            // All selection, connection and print settings above must be set before dowork,
            // because the worker reads them from its fields.
            W.dowork();
            #endregion

            // Only the 完成 state counts as success. Any other state returns the "false|" prefix,
            // and the text after the bar is the same in both cases.
            if (W.State == BgWorkState.完成)
            {
                return "true|生成成功";
            }
            else
            {
                return "false|生成成功";
            }
        }
        //交费通知单_业主
        private string PaymentCustAll(DataTable Data)
        {
            workNewPayment W = new workNewPayment();
            string strRepName = JFTZD();//报表名称

            #region 获取参数值
            DataRow DR = Data.Rows[0];

            string ChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                ChargeTypeID = DR["ChargeTypeID"].ToString();
            }
            string RoomState = "";
            if (Data.Columns.Contains("RoomState"))
            {
                RoomState = DR["RoomState"].ToString();
            }

            string tmpSQL1 = "";
            if (Data.Columns.Contains("tmpSQL1"))
            {
                tmpSQL1 = DR["tmpSQL1"].ToString();
            }

            string hCkIsCombShow = "";
            if (Data.Columns.Contains("hCkIsCombShow"))
            {
                hCkIsCombShow = DR["hCkIsCombShow"].ToString();
            }
            string strIsComb = "0";
            if (hCkIsCombShow == "1")
            {
                strIsComb = "1";
            }

            string FeesStateDate = "";
            if (Data.Columns.Contains("FeesStateDate"))
            {
                FeesStateDate = DR["FeesStateDate"].ToString();
            }

            string FeesEndDate = "";
            if (Data.Columns.Contains("FeesEndDate"))
            {
                FeesEndDate = DR["FeesEndDate"].ToString();
            }
            string OrderDate = string.Empty;
            if (Data.Columns.Contains("OrderDate"))
            {
                OrderDate = DR["OrderDate"].ToString();
            }

            string PrintContent = "";
            if (Data.Columns.Contains("PrintContent"))
            {
                PrintContent = DR["PrintContent"].ToString();
            }

            string CorpCostIDs = "";
            if (Data.Columns.Contains("CorpCostIDs"))
            {
                CorpCostIDs = DR["CorpCostIDs"].ToString();
            }

            string InscribeName = "";
            if (Data.Columns.Contains("InscribeName"))
            {
                InscribeName = DR["InscribeName"].ToString();
            }

            string DrIsProperty = "";
            if (Data.Columns.Contains("DrIsProperty"))
            {
                DrIsProperty = DR["DrIsProperty"].ToString();
            }

            string DrFeesDateType = "";
            if (Data.Columns.Contains("DrFeesDateType"))
            {
                DrFeesDateType = DR["DrFeesDateType"].ToString();
            }

            string UseRepID = "";
            if (Data.Columns.Contains("UseRepID"))
            {
                UseRepID = DR["UseRepID"].ToString();
            }

            string CompSymbol2 = "";
            if (Data.Columns.Contains("CompSymbol2"))
            {
                CompSymbol2 = DR["CompSymbol2"].ToString();
            }

            string Comp_Amount = "";
            if (Data.Columns.Contains("Comp_Amount"))
            {
                Comp_Amount = DR["Comp_Amount"].ToString();
            }
            string CustTypeID = "";
            if (Data.Columns.Contains("CustTypeID"))
            {
                CustTypeID = DR["CustTypeID"].ToString();
            }

            // HiLiveType defaults to 0 (owners or clients) when the column is missing.
            int HiLiveType = 0;
            if (Data.Columns.Contains("HiLiveType"))
            {
                HiLiveType = AppGlobal.StrToInt(DR["HiLiveType"].ToString());
            }

            string IsBank = "";
            if (Data.Columns.Contains("IsBank"))
            {
                IsBank = DR["IsBank"].ToString();
            }
            #endregion

            #region 获取SQL

            string strSQL1 = " and CommID = " + Bp.LoginCommID.ToString()
                        + " ";

            // A CustTypeID that converts to 0 adds no customer-type condition.
            long CustTypeIDLong = AppGlobal.StrToLong(CustTypeID.ToString());
            if (CustTypeIDLong != 0)
            {
                strSQL1 = strSQL1
                        + " and CustTypeID = " + CustTypeIDLong.ToString()
                        + " ";
            }

            // HiLiveType picks the customer rows used. 0 gives non-deleted rows where LiveType1 is
            // Owner or LiveType2 is Client. 1 keeps owners only, 2 keeps clients only, and 3 keeps
            // LiveType3 = OTher. 4 keeps only deleted rows (IsDelete = 1). Any other value adds no
            // IsDelete or live-type condition, so deleted and current rows are both used.
            switch (HiLiveType)
            {
                case 0:
                    strSQL1 = strSQL1
                            + " and IsDelete = 0 and (LiveType1 = " + TypeRule.TWLiveType.Owner.ToString()
                            + " or LiveType2 = " + TypeRule.TWLiveType.Client.ToString() + ") ";
                    break;
                case 1:
                    strSQL1 = strSQL1
                            + " and IsDelete = 0 and LiveType1 = " + TypeRule.TWLiveType.Owner.ToString()
                            + "";
                    break;
                case 2:
                    strSQL1 = strSQL1
                            + " and IsDelete = 0 and LiveType2 = " +
                            TypeRule.TWLiveType.Client.ToString()
                            + "";
                    break;
                case 3:
                    strSQL1 = strSQL1
                            + " and IsDelete = 0 and LiveType3 = " +
                            TypeRule.TWLiveType.OTher.ToString()
                            + "";
                    break;
                case 4:
                    strSQL1 = strSQL1
                            + " and IsDelete = 1 ";
                    break;
            }

            #region 自动选择银行信息是否必填
            // The same three-way IsBank rule as the room path, applied to the bank columns of the
            // customer table.
            if (IsBank != "")
            {
                if (AppGlobal.StrToInt(IsBank) != 0)//选择银行信息必填的房间
                {
                    strSQL1 += " And BankIDs <> '' and BankAccount <> '' ";
                }
                else
                {
                    strSQL1 += " And (isnull(BankIDs,'') = '' or isnull(BankAccount,'') = '') ";//选择银行信息不必填的房间
                }
            }
            #endregion

            //先查询出本次需要生成的房间信息
            string sql =
              "select CommID,custid "
            + "from Tb_HSPR_Fees with(nolock) "
            + "where CommID = " + Bp.LoginCommID.ToString()
            + " and RoomID in "
            + "(select roomid from  pms_base..Tb_HSPR_Customer "
            + " where 1>0 " + strSQL1
            + ") ";

            // Grouping by CommID and CustID gives one row per customer with no RoomID column. The
            // worker gets customers, not rooms, in this path.
            sql +=
                " group by CommID,CustID";
            DataTable dt = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query(sql).Tables[0];

            //删除已经存在的本次操作的数据
            string mysql = "and CommID = " + Bp.LoginCommID.ToString() + " and UserCode = '" + Bp.LoginUserCode + "' ";
            // The same per-user cleanup as the room path, done after the selection query and
            // before the worker runs.
            new VelneRo(Bp.ContionString_Burst_Charge_Main).Report_Payment_Base_DeleteMain(mysql);

            DataSet Data1 = new DataSet();
            Data1.Tables.Add(dt.Copy());
            dt.Dispose();
            #endregion

            W.myDataSet = Data1;
            #region 赋值
            W.SQLConnStr_Main = Bp.ContionString_Burst_Charge_Main;
            W.SQLConnStr_Read = Bp.ContionString_Burst_Charge_Read;
            W.SQLConnStr_Base = Bp.LoginSQLConnStr;
            W.iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            W.iCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            W.dFeesStateDate = FeesStateDate.ToString();
            W.dFeesEndDate = FeesEndDate.ToString();
            W.PrintContent = PrintContent;
            W.strCostIDs = CorpCostIDs.ToString();
            W.InscribeName = InscribeName.ToString();
            W.CorpName = Bp.LoginCorpName;
            W.CommName = AppGlobal.GetCommName(AppGlobal.StrToInt(Bp.LoginCommID), Bp.LoginSQLConnStr);
            W.UserCode = Bp.LoginUserCode;
            W.UserName = AppGlobal.GetUserName(Bp.LoginUserCode, Bp.LoginSQLConnStr);
            W.iLiveType = 0;
            W.iIsProperty = AppGlobal.StrToInt(DrIsProperty.ToString());
            // iCreat 2 marks a customer-based run.
            W.iCreat = 2;
            W.strImage = Bp.LoginImgLogo1;
            W.LoginReportWebServiceUrl = Bp.LoginReportWebServiceUrl;
            W.strRepName = strRepName;
            W.iFeesDueDateType = AppGlobal.StrToInt(DrFeesDateType);
            W.iUseRepID = AppGlobal.StrToLong(UseRepID);
            W.CompSymbol = CompSymbol2.ToString();
            W.dAmount = AppGlobal.StrToDec(Comp_Amount.ToString());
            W.strIsComb = strIsComb;
            W.strRoomState = RoomState;
            W.dOrderDate = OrderDate;
            W.dowork();
            #endregion

            // Success depends only on the worker reaching 完成, as in the room path.
            if (W.State == BgWorkState.完成)
            {
                return "true|生成成功";
            }
            else
            {
                return "false|生成成功";
            }
        }

        //交费通知单_一间房
        private string PaymentOne(DataTable Data)
        {
            workNewPayment W = new workNewPayment();
            string strRepName = JFTZD();//报表名称

            #region 获取参数值
            DataRow DR = Data.Rows[0];

            string ChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                ChargeTypeID = DR["ChargeTypeID"].ToString();
            }
            string RoomState = "";
            if (Data.Columns.Contains("RoomState"))
            {
                RoomState = DR["RoomState"].ToString();
            }

            string tmpSQL1 = "";
            if (Data.Columns.Contains("tmpSQL1"))
            {
                tmpSQL1 = DR["tmpSQL1"].ToString();
            }

            string hCkIsCombShow = "";
            if (Data.Columns.Contains("hCkIsCombShow"))
            {
                hCkIsCombShow = DR["hCkIsCombShow"].ToString();
            }
            string strIsComb = "0";
            if (hCkIsCombShow == "1")
            {
                strIsComb = "1";
            }

            string FeesStateDate = "";
            if (Data.Columns.Contains("FeesStateDate"))
            {
                FeesStateDate = DR["FeesStateDate"].ToString();
            }

            string FeesEndDate = "";
            if (Data.Columns.Contains("FeesEndDate"))
            {
                FeesEndDate = DR["FeesEndDate"].ToString();
            }

            string PrintContent = "";
            if (Data.Columns.Contains("PrintContent"))
            {
                PrintContent = DR["PrintContent"].ToString();
            }

            string CorpCostIDs = "";
            if (Data.Columns.Contains("CorpCostIDs"))
            {
                CorpCostIDs = DR["CorpCostIDs"].ToString();
            }

            string InscribeName = "";
            if (Data.Columns.Contains("InscribeName"))
            {
                InscribeName = DR["InscribeName"].ToString();
            }

            string DrIsProperty = "";
            if (Data.Columns.Contains("DrIsProperty"))
            {
                DrIsProperty = DR["DrIsProperty"].ToString();
            }

            string DrFeesDateType = "";
            if (Data.Columns.Contains("DrFeesDateType"))
            {
                DrFeesDateType = DR["DrFeesDateType"].ToString();
            }
            string OrderDate = string.Empty;
            if (Data.Columns.Contains("OrderDate"))
            {
                OrderDate = DR["OrderDate"].ToString();
            }
            string UseRepID = "";
            if (Data.Columns.Contains("UseRepID"))
            {
                UseRepID = DR["UseRepID"].ToString();
            }

            string CompSymbol2 = "";
            if (Data.Columns.Contains("CompSymbol2"))
            {
                CompSymbol2 = DR["CompSymbol2"].ToString();
            }

            string Comp_Amount = "";
            if (Data.Columns.Contains("Comp_Amount"))
            {
                Comp_Amount = DR["Comp_Amount"].ToString();
            }
            string CustTypeID = "";
            if (Data.Columns.Contains("CustTypeID"))
            {
                CustTypeID = DR["CustTypeID"].ToString();
            }

            int HiLiveType = 0;
            if (Data.Columns.Contains("HiLiveType"))
            {
                HiLiveType = AppGlobal.StrToInt(DR["HiLiveType"].ToString());
            }

            // RoomID and CustID default to 0 when their columns are missing or their text converts
            // to 0. A zero RoomID sends the run down the customer branch.
            long RoomID = 0;
            if (Data.Columns.Contains("RoomID"))
            {
                RoomID = AppGlobal.StrToLong(DR["RoomID"].ToString());
            }

            long CustID = 0;
            if (Data.Columns.Contains("CustID"))
            {
                CustID = AppGlobal.StrToLong(DR["CustID"].ToString());
            }
            #endregion

            #region 获取SQL

            // This starting filter is replaced in every branch below.
            string strSQL = " and CommID = " + Bp.LoginCommID.ToString() + " ";

            DataTable Dt = new DataTable();

            // With a room given, selects that room only when it is not deleted and is linked to
            // the given CustID.
            if (RoomID != 0)
            {
                strSQL = " and CommID = " + Bp.LoginCommID.ToString() + " and IsDelete = 0 And RoomID =" + RoomID.ToString() + " and CustID = " + CustID.ToString() + " ";
                Dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_Room_AllFilter(strSQL);
            }
            else
            {
                // With no room, a community ID whose first four characters are "1215" selects all
                // non-deleted rooms of the customer through the room filter. Substring(0, 4)
                // throws if the community ID has fewer than four characters.
                if (Bp.LoginCommID.ToString().Substring(0, 4) == "1215")
                {
                    strSQL = " and CommID = " + Bp.LoginCommID.ToString() + " and IsDelete = 0 and CustID = " + CustID.ToString() + " ";
                    Dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_Room_AllFilter(strSQL);
                }
                else
                {
                    // Every other community filters the customer base table by CustID alone, with
                    // no IsDelete condition. A CustID of 0 is sent as "CustID = 0".
                    strSQL = " and CommID = " + Bp.LoginCommID.ToString()
                        + " and CustID = " + CustID.ToString()
                        + "";

                    TbHSPRCustomer TDIn = new TbHSPRCustomer();
                    // The filter text is passed through the SQLEx field of a TbHSPRCustomer
                    // object, which is given by ref to HSPR_Customer_Base_Filter.
                    TDIn.SQLEx = strSQL;

                    Dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_Customer_Base_Filter(ref TDIn);
                }
            }

            //删除已经存在的本次操作的数据
            string mysql = "and CommID = " + Bp.LoginCommID.ToString() + " and UserCode = '" + Bp.LoginUserCode + "' ";
            // Cleanup of earlier rows again happens after selection and before the worker starts.
            new VelneRo(Bp.ContionString_Burst_Charge_Main).Report_Payment_Base_DeleteMain(mysql);

            DataSet Data1 = new DataSet();
            // Copied for the same DataSet ownership reason as in the other paths.
            Data1.Tables.Add(Dt.Copy());
            Dt.Dispose();
            #endregion

            W.myDataSet = Data1;
            #region 赋值
            W.SQLConnStr_Main = Bp.ContionString_Burst_Charge_Main;
            W.SQLConnStr_Read = Bp.ContionString_Burst_Charge_Read;
            W.SQLConnStr_Base = Bp.LoginSQLConnStr;
            W.iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            W.iCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            W.dFeesStateDate = FeesStateDate.ToString();
            W.dFeesEndDate = FeesEndDate.ToString();
            W.PrintContent = PrintContent;
            W.strCostIDs = CorpCostIDs.ToString();
            W.InscribeName = InscribeName.ToString();
            W.CorpName = Bp.LoginCorpName;
            W.CommName = AppGlobal.GetCommName(AppGlobal.StrToInt(Bp.LoginCommID), Bp.LoginSQLConnStr);
            W.UserCode = Bp.LoginUserCode;
            W.UserName = AppGlobal.GetUserName(Bp.LoginUserCode, Bp.LoginSQLConnStr);
            W.iLiveType = 0;
            W.iIsProperty = AppGlobal.StrToInt(DrIsProperty.ToString());
            // iCreat follows the branch taken above: 1 when a room was given, 2 for the
            // customer-based selection.
            if (RoomID != 0)
            {
                W.iCreat = 1;
            }
            else
            {
                W.iCreat = 2;
            }
            W.strImage = Bp.LoginImgLogo1;
            W.LoginReportWebServiceUrl = Bp.LoginReportWebServiceUrl;
            W.strRepName = strRepName;
            W.iFeesDueDateType = AppGlobal.StrToInt(DrFeesDateType);
            W.iUseRepID = AppGlobal.StrToLong(UseRepID);
            W.CompSymbol = CompSymbol2.ToString();
            W.dAmount = AppGlobal.StrToDec(Comp_Amount.ToString());
            W.strIsComb = strIsComb;
            W.strRoomState = RoomState;
            W.dOrderDate = OrderDate;
            W.dowork();
            #endregion

            // The same state check and reply format as the other generation paths.
            if (W.State == BgWorkState.完成)
            {
                return "true|生成成功";
            }
            else
            {
                return "false|生成成功";
            }
        }

        //获取交费通知单
        //交费通知单_业主打印 报表名称
        private string JFTZD()
        {
            string strRepName = "";
            DataTable dr = new VelneRo().System_UseRep_ListFilter(AppGlobal.StrToInt(Bp.LoginCommID), "交费通知单");
            if (dr.Rows.Count > 0)
            {
                DataRow dr1 = dr.Rows[0];
                strRepName = dr1["RepName"].ToString();
            }
            dr.Dispose();
            return strRepName;
        }
    }
}
