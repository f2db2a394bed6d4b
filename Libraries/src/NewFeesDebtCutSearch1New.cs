/*
 * Serves a fee-arrears query screen: Operate routes each request type to a private handler that
 * reads its inputs from the first row of the request table. StartTask creates or resets the user's
 * Tb_Task row named "欠费查询" and then calls ExecuteStat, which queues an exec of
 * Proc_HSPR_FeesDebtsCutSearch_NewStatic through Proc_Job_Begin. TakeProgress reads that same task
 * row and calls Proc_Job_End once its Curr value is 100. LoadData pages rows from the per-user
 * view view_HSPR_FeesDebtsCutMultiSearch_<UserCode>_FilterABC with a WHERE fragment built from the
 * request, and stores that fragment in Bp.LoginExcelSQL. NewFeesDebtCutSearch1Sum totals the
 * amount columns of the same view using that stored fragment, so it depends on LoadData having run
 * first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Dapper;
using DapperExtensions;
using ELBELIA.Model;

namespace Libraries
{
    /// <summary>
    /// Request handler for the arrears query; it inherits Operate, Bp and the login details from
    /// PubInfo, and every handler returns a JSON or plain string for the page.
    /// </summary>
    public class NewFeesDebtCutSearch1New : PubInfo
    {
        #region 实现接口
        /// <summary>
        /// 实现接口
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            // An OpType that matches no case falls through the switch, so the caller gets an empty
            // string.
            string retStr = "";
            EasyUiTree oTransform = new EasyUiTree();
            DataSet ds = new DataSet();
            // Data must hold at least one row, because every handler reads its parameters from
            // Rows[0].
            DataRow dr = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();
            switch (OpType)
            {
                case "LoadData":
                    retStr = LoadData(Data);
                    break;
                case "StartTask":
                    retStr = StartTask(Data);
                    break;
                case "TakeProgress":
                    retStr = TakeProgress(Data);
                    break;
                case "NewFeesDebtCutSearch1Sum":
                    retStr = NewFeesDebtCutSearch1Sum(Data);
                    break;
            }
            return retStr;
        }
        #endregion

        #region LoadData
        /// <summary>
        /// LoadData
        /// </summary>
        private string LoadData(DataTable Data)
        {
            // Each optional request column is read only when it is present and otherwise stays "",
            // so a missing column and an empty value mean the same thing to the filters below.
            DataRow dr = Data.Rows[0];
            string strWhere = "";
            string retStr = "";
            DataSet ds = new DataSet();
            int pageCount; int totalCount;
            string conStr = Bp.ContionString_Burst_Charge_Main;
            // This column is read without a Contains check, so the request must always carry it;
            // the value "-1" asks for an empty grid instead of a query.
            string hiIsSQLData = dr["hiIsSQLData"].ToString();
            string viewName = "";
            int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            int CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            string UserCode = Bp.LoginUserCode;
            string EditBeginDate = "";
            // The date inputs get time suffixes so that a begin and end day cover both whole days,
            // for example "D" becomes "D 0:00:00" and "D 23:59:59".
            if (Data.Columns.Contains("EditBeginDate"))
                EditBeginDate = dr["EditBeginDate"].ToString() + " 0:00:00";
            string EditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
                EditEndDate = dr["EditEndDate"].ToString() + " 23:59:59";
            string nYear = "";
            if (Data.Columns.Contains("nYear"))
                nYear = dr["nYear"].ToString();
            string FeesStopEndDate = "";
            if (Data.Columns.Contains("FeesStopEndDate"))
                FeesStopEndDate = dr["FeesStopEndDate"].ToString() + " 23:59:59";
            // FeesDateType is 1 unless the request sends another value.
            int FeesDateType = 1;
            if (Data.Columns.Contains("FeesDateType"))
                FeesDateType = AppGlobal.StrToInt(dr["FeesDateType"].ToString());
            string hSessique = Guid.NewGuid().ToString();
            string hUserCodes = Bp.LoginUserCode;
            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
                CostIDs = dr["CostIDs"].ToString();

            string StanIDs = "";
            if (Data.Columns.Contains("StanIDs"))
                StanIDs = dr["StanIDs"].ToString();
            string RoomIDs = "";
            if (Data.Columns.Contains("RoomIDs"))
                RoomIDs = dr["RoomIDs"].ToString();
            string ParkIDs = "";
            if (Data.Columns.Contains("ParkIDs"))
                ParkIDs = dr["ParkIDs"].ToString();
            string RegionSNums = "";
            if (Data.Columns.Contains("RegionSNums"))
                RegionSNums = dr["RegionSNums"].ToString();

            string CustTypeID = "";
            if (Data.Columns.Contains("CustTypeID"))
                CustTypeID = dr["CustTypeID"].ToString();
            string ChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID"))
                ChargeTypeID = dr["ChargeTypeID"].ToString();
            string RoomState = "";
            if (Data.Columns.Contains("RoomState"))
                RoomState = dr["RoomState"].ToString();
            string RoomID = "";
            if (Data.Columns.Contains("RoomID"))
                RoomID = dr["RoomID"].ToString();
            string CustID = "";
            if (Data.Columns.Contains("CustID"))
                CustID = dr["CustID"].ToString();
            string CarparkIDs = "";
            if (Data.Columns.Contains("CarparkIDs"))
                CarparkIDs = dr["CarparkIDs"].ToString();
            string IsFreeze = "";
            if (Data.Columns.Contains("IsFreeze"))
                IsFreeze = dr["IsFreeze"].ToString();
            string IsProperty = "";
            if (Data.Columns.Contains("IsProperty"))
                IsProperty = dr["IsProperty"].ToString();
            string IsPrec = "";
            if (Data.Columns.Contains("IsPrec"))
                IsPrec = dr["IsPrec"].ToString();
            string ArrearsSubName = "";
            if (Data.Columns.Contains("ArrearsSubName"))
                ArrearsSubName = dr["ArrearsSubName"].ToString();
            string BuildSNums = "";
            if (Data.Columns.Contains("BuildSNums"))
                BuildSNums = dr["BuildSNums"].ToString();
            string IsLateFee = "";
            if (Data.Columns.Contains("IsLateFee"))
                IsLateFee = dr["IsLateFee"].ToString();

            string hPropertyUses = "";
            if (Data.Columns.Contains("hPropertyUses"))
                hPropertyUses = dr["hPropertyUses"].ToString();
            string hPropertyRights = "";
            if (Data.Columns.Contains("hPropertyRights"))
                hPropertyRights = dr["hPropertyRights"].ToString();
            string hParkingPropertyRights = "";
            if (Data.Columns.Contains("hParkingPropertyRights"))
                hParkingPropertyRights = dr["hParkingPropertyRights"].ToString();
            DateTime bData = AppGlobal.StrToDate(EditBeginDate);
            DateTime eData = AppGlobal.StrToDate(EditEndDate);
            string CommIDs = string.Empty;
            // The community id is passed through StrToLong before it is joined into SQL, so the
            // fragment holds the number's text and not the raw input.
            if (Data.Columns.Contains("CommID"))
                CommIDs = AppGlobal.StrToLong(dr["CommID"].ToString()).ToString();
            strWhere = "AND CommID = " + CommIDs + " ";
            strWhere = strWhere + " AND UserCode = '" + Bp.LoginUserCode + "' and StatType = 0 ";
            if (hiIsSQLData == "-1")
            {
                // "1<0" is never true, so any query using this fragment returns no rows; clearing
                // LoginExcelSQL also empties the fragment that NewFeesDebtCutSearch1Sum reads
                // afterwards.
                strWhere = "AND 1<0 ";
                Bp.LoginExcelSQL = "";
                M_view_HSPR_FeesDebtsCutMultiSearch_FilterABC FeesExempt = new M_view_HSPR_FeesDebtsCutMultiSearch_FilterABC();
                // The empty grid is built from one new model instance plus a TotalSize table
                // holding "0", so the page still receives the columns it expects.
                GetEasyUiDs<M_view_HSPR_FeesDebtsCutMultiSearch_FilterABC>(FeesExempt, ref ds);
                retStr = JSONHelper.ToEasyUiGrid(ds);
            }
            else
            {
                string viewFlag = AppGlobal.GetViewSearchFlag(CostIDs, RoomIDs, ParkIDs);
                strWhere = "";
                // This restarts the fragment; every filter after it is appended with a leading
                // "and", so the whole fragment can follow a "where 1=1" clause.
                strWhere = " and CommID = " + CommIDs + " and UserCode = '" + AppGlobal.ChkStr(UserCode) + "' ";

                if (hPropertyUses != "")
                {
                    // Text filters double any single quote so the value stays inside its SQL
                    // string literal.
                    strWhere = strWhere + " and RoomPropertyUses ='" + hPropertyUses.Replace("'", "''") + "'";
                }
                if (hPropertyRights != "")
                {
                    strWhere = strWhere + " and RoomPropertyRights ='" + hPropertyRights.Replace("'", "''") + "' ";
                }
                if (hParkingPropertyRights != "")
                {
                    strWhere = strWhere + " and ParkingPropertyRights ='" + hParkingPropertyRights.Replace("'", "''") + " '";
                }
                if (BuildSNums.ToString() != "")
                {
                    // ToSqlInList normalises the comma list before it goes into IN (...); for
                    // example "3, 5" becomes "3,5" and "A1" becomes "'A1'".
                    strWhere = strWhere + " and BuildSNum in (" + ToSqlInList(BuildSNums) + ") ";
                }
                if (RegionSNums.ToString() != "")
                {
                    strWhere = strWhere + " and RegionSNum in (" + ToSqlInList(RegionSNums) + ") ";
                }
                //产权类型
                if (AppGlobal.StrToLong(CustTypeID) != 0)
                {
                    // Only a non-zero value adds this filter, so 0 means no filter on CustTypeID.
                    strWhere = strWhere + " and CustTypeID = " + AppGlobal.StrToLong(CustTypeID).ToString() + " ";
                }
                //楼栋类型
                if (AppGlobal.StrToLong(ChargeTypeID) != 0)
                {
                    // Same rule as above: a ChargeTypeID of 0 adds no filter.
                    strWhere = strWhere + " and ChargeTypeID = " + AppGlobal.StrToLong(ChargeTypeID).ToString() + " ";
                }
                //房间状态
                int Df_RoomState = AppGlobal.StrToInt(RoomState);
                // A RoomState of 0 adds no filter; any other value picks one of two columns below.
                if (Df_RoomState != 0)
                {
                    //the State >= 1000
                    if (Df_RoomState >= 1000)
                    {
                        // Codes of 1000 or more are matched on RoomState by their remainder, so
                        // 1002 becomes "RoomState = 2"; smaller codes such as 2 are matched on
                        // NowRoomState instead.
                        Df_RoomState = Df_RoomState % 1000;
                        strWhere = strWhere + " and RoomState = " + AppGlobal.ChkStr(Df_RoomState.ToString()) + " ";
                    }
                    else
                        //自由状态
                        strWhere = strWhere + " and NowRoomState = " + AppGlobal.ChkStr(Df_RoomState.ToString()) + " ";
                }
                //支持树形菜单搜索
                if (RoomID != "")
                {
                    // Leading and trailing commas are trimmed before full-width commas are
                    // swapped, so ",12，15," becomes "12,15"; an empty piece left by a trailing
                    // full-width comma is later dropped by ToSqlInList.
                    RoomID = RoomID.TrimEnd(',').TrimStart(',').Replace('，', ',');
                    strWhere = strWhere + " And RoomID IN( " + ToSqlInList(AppGlobal.ChkStr(RoomID)) + ")";
                }
                if (CustID != "")
                {
                    CustID = CustID.TrimEnd(',').TrimStart(',').Replace('，', ',');
                    strWhere = strWhere + " And CustID IN( " + ToSqlInList(AppGlobal.ChkStr(CustID)) + " )";
                }

                if (Data.Columns.Contains("SearchRange"))
                {
                    // SearchRange 1 keeps rows with both bank fields filled, 2 keeps rows where
                    // either is NULL or empty, and any other value adds no bank filter; "<> ''"
                    // also drops NULLs, because a comparison with NULL is not true in SQL.
                    int SearchRange = AppGlobal.StrToInt(dr["SearchRange"].ToString());
                    if (SearchRange == 1)
                    {
                        strWhere = strWhere + " And BankIDs <> '' and BankAccount <> '' ";
                    }
                    if (SearchRange == 2)
                    {
                        strWhere = strWhere + " And (isnull(BankIDs,'') = '' or isnull(BankAccount,'') = '') ";
                    }
                }

                string Bankname = "";
                if (Data.Columns.Contains("BankName"))
                {
                    Bankname = dr["BankName"].ToString();
                    // An empty BankName adds no filter even when the column is present.
                    if (Bankname != "")
                    {
                        strWhere = strWhere + " And BankName = '" + AppGlobal.ChkStr(Bankname) + "' ";
                    }
                }



                if (StanIDs != "")
                {
                    strWhere = strWhere + " And StanID in (" + ToSqlInList(StanIDs) + ") ";
                }

                if (CarparkIDs != "")
                {
                    strWhere = strWhere + " And CarparkID in (" + ToSqlInList(CarparkIDs) + ") ";
                }
                if (CostIDs != "")
                {
                    strWhere = strWhere + " and CostID in (" + ToSqlInList(CostIDs) + ") ";
                }

                // This IN clause is ANDed with the RoomID clause above, so when both inputs are
                // sent a row must appear in both lists.
                if (RoomIDs != "")
                {
                    strWhere = strWhere + " and RoomID in (" + ToSqlInList(RoomIDs) + ") ";
                }
                if (ParkIDs != "")
                {
                    strWhere = strWhere + " and ParkID in (" + ToSqlInList(ParkIDs) + ") ";
                }
                // The month filter needs both columns, a non-empty month and an operator from the
                // IsComparisonOperator list, so the operator is the only free text placed in SQL;
                // with ">=" and "3" it adds "datediff(month,AccountsDueDate,getdate()) >= 3".
                if (Data.Columns.Contains("Comp_Month") && Data.Columns.Contains("CompSymbol1"))
                {
                    string CompSymbol1 = dr["CompSymbol1"].ToString().Trim();
                    // Any other operator text, such as "like", drops the whole month filter
                    // without an error.
                    if (dr["Comp_Month"].ToString() != "" && IsComparisonOperator(CompSymbol1))
                    {
                        int Comp_Month = AppGlobal.StrToInt(dr["Comp_Month"].ToString());
                        strWhere = strWhere + " and datediff(month,AccountsDueDate,getdate())  " + CompSymbol1 + " " + Comp_Month.ToString() + " ";
                    }
                }
                if (Data.Columns.Contains("Comp_Amount") && Data.Columns.Contains("CompSymbol2"))
                {
                    string CompSymbol2 = dr["CompSymbol2"].ToString().Trim();
                    if (dr["Comp_Amount"].ToString() != "" && IsComparisonOperator(CompSymbol2))
                    {
                        decimal Comp_Amount = AppGlobal.StrToDec(dr["Comp_Amount"].ToString());
                        // The amount is written with the invariant culture so the decimal mark is
                        // always a dot, for example 1234.5 and never "1234,5".
                        strWhere = strWhere + " and DebtsAmount " + CompSymbol2 + " " + Comp_Amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ";
                    }
                }
                if (IsProperty != "")
                {
                    int Df_IsProperty = AppGlobal.StrToInt(IsProperty);
                    // isnull(IsProperty,0) counts NULL as 0, so sending "0" also matches rows
                    // where the column is NULL.
                    strWhere = strWhere + " And isnull(IsProperty,0) = " + Df_IsProperty.ToString() + " ";
                }
                if (IsPrec != "")
                {
                    int Df_IsPrec = AppGlobal.StrToInt(IsPrec);
                    strWhere = strWhere + " And isnull(IsPrec,0) = " + Df_IsPrec.ToString() + " ";
                }
                // IsFrozen, not the IsFreeze column read earlier, controls this filter; it is read
                // without a Contains check and only the value "1" adds "IsFreeze = 0".
                if (!string.IsNullOrEmpty(dr["IsFrozen"].ToString()))
                {
                    if (dr["IsFrozen"].ToString() == "1")
                    {
                        strWhere += " and IsFreeze = 0 ";
                    }
                }


                // The finished fragment is saved on Bp so that NewFeesDebtCutSearch1Sum can total
                // exactly the rows this page was filtered to.
                Bp.LoginExcelSQL = strWhere;
                // Each user has a separate view, named by their login code, which the paging call
                // reads from.
                viewName = "view_HSPR_FeesDebtsCutMultiSearch_" + Bp.LoginUserCode + "_FilterABC";



                // page and rows pass through Convert.ToInt32, which throws on non-numeric text;
                // rows are ordered by BuildSNum, RoomSign, CostSNum and FeesID.
                ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out totalCount, strWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "BuildSNum,RoomSign,CostSNum,FeesID", 0, viewName, "StatID");
                retStr = JSONHelper.ToEasyUiGrid(ds);
            }
            return retStr;
        }
        #endregion


        #region NewFeesDebtCutSearch1Sum
        /// <summary>
        /// NewFeesDebtCutSearch1Sum
        /// </summary>
        private string NewFeesDebtCutSearch1Sum(DataTable Data)
        {
            // Inputs are read the same way as in LoadData, except that BuildSNums, IsLateFee and
            // the three property-right columns are not read here.
            DataRow dr = Data.Rows[0];
            string strWhere = "";
            string retStr = "";
            DataSet ds = new DataSet();
            int pageCount; int totalCount;
            string conStr = Bp.ContionString_Burst_Charge_Main;
            string hiIsSQLData = dr["hiIsSQLData"].ToString();
            string viewName = "";
            int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            int CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            string UserCode = Bp.LoginUserCode;
            string EditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
                EditBeginDate = dr["EditBeginDate"].ToString() + " 0:00:00";
            string EditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
                EditEndDate = dr["EditEndDate"].ToString() + " 23:59:59";
            string nYear = "";
            if (Data.Columns.Contains("nYear"))
                nYear = dr["nYear"].ToString();
            string FeesStopEndDate = "";
            if (Data.Columns.Contains("FeesStopEndDate"))
                FeesStopEndDate = dr["FeesStopEndDate"].ToString() + " 23:59:59";
            int FeesDateType = 1;
            if (Data.Columns.Contains("FeesDateType"))
                FeesDateType = AppGlobal.StrToInt(dr["FeesDateType"].ToString());
            string hSessique = Guid.NewGuid().ToString();
            string hUserCodes = Bp.LoginUserCode;
            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
                CostIDs = dr["CostIDs"].ToString();

            string StanIDs = "";
            if (Data.Columns.Contains("StanIDs"))
                StanIDs = dr["StanIDs"].ToString();
            string RoomIDs = "";
            if (Data.Columns.Contains("RoomIDs"))
                RoomIDs = dr["RoomIDs"].ToString();
            string ParkIDs = "";
            if (Data.Columns.Contains("ParkIDs"))
                ParkIDs = dr["ParkIDs"].ToString();
            string RegionSNums = "";
            if (Data.Columns.Contains("RegionSNums"))
                RegionSNums = dr["RegionSNums"].ToString();

            string CustTypeID = "";
            if (Data.Columns.Contains("CustTypeID"))
                CustTypeID = dr["CustTypeID"].ToString();
            string ChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID"))
                ChargeTypeID = dr["ChargeTypeID"].ToString();
            string RoomState = "";
            if (Data.Columns.Contains("RoomState"))
                RoomState = dr["RoomState"].ToString();
            string RoomID = "";
            if (Data.Columns.Contains("RoomID"))
                RoomID = dr["RoomID"].ToString();
            string CustID = "";
            if (Data.Columns.Contains("CustID"))
                CustID = dr["CustID"].ToString();
            string CarparkIDs = "";
            if (Data.Columns.Contains("CarparkIDs"))
                CarparkIDs = dr["CarparkIDs"].ToString();
            string IsFreeze = "";
            if (Data.Columns.Contains("IsFreeze"))
                IsFreeze = dr["IsFreeze"].ToString();
            string IsProperty = "";
            if (Data.Columns.Contains("IsProperty"))
                IsProperty = dr["IsProperty"].ToString();
            string IsPrec = "";
            if (Data.Columns.Contains("IsPrec"))
                IsPrec = dr["IsPrec"].ToString();
            string ArrearsSubName = "";
            if (Data.Columns.Contains("ArrearsSubName"))
                ArrearsSubName = dr["ArrearsSubName"].ToString();
            DateTime bData = AppGlobal.StrToDate(EditBeginDate);
            DateTime eData = AppGlobal.StrToDate(EditEndDate);
            // This branch takes the community from the login (Bp.LoginCommID), not from a CommID
            // request column as LoadData does.
            strWhere = "AND CommID = " + Bp.LoginCommID + " ";
            strWhere = strWhere + " AND UserCode = '" + Bp.LoginUserCode + "' and StatType = 0 ";
            if (hiIsSQLData == "-1")
            {
                strWhere = "AND 1<0 ";
            }
            else
            {
                string viewFlag = AppGlobal.GetViewSearchFlag(CostIDs, RoomIDs, ParkIDs);
                strWhere = "";
                strWhere = " and CommID = " + CommID.ToString() + " and UserCode = '" + AppGlobal.ChkStr(UserCode) + "'";

                if (RegionSNums.ToString() != "")
                {
                    strWhere = strWhere + " and RegionSNum in (" + ToSqlInList(RegionSNums) + ") ";
                }
                //产权类型
                if (AppGlobal.StrToLong(CustTypeID) != 0)
                {
                    strWhere = strWhere + " and CustTypeID = " + AppGlobal.StrToLong(CustTypeID).ToString() + " ";
                }
                //楼栋类型
                if (AppGlobal.StrToLong(ChargeTypeID) != 0)
                {
                    strWhere = strWhere + " and ChargeTypeID = " + AppGlobal.StrToLong(ChargeTypeID).ToString() + " ";
                }
                //房间状态
                int Df_RoomState = AppGlobal.StrToInt(RoomState);
                if (Df_RoomState != 0)
                {
                    //the State >= 1000
                    if (Df_RoomState >= 1000)
                    {
                        Df_RoomState = Df_RoomState % 1000;
                        strWhere = strWhere + " and RoomState = " + AppGlobal.ChkStr(Df_RoomState.ToString()) + " ";
                    }
                    else
                        //自由状态
                        strWhere = strWhere + " and NowRoomState = " + AppGlobal.ChkStr(Df_RoomState.ToString()) + " ";
                }
                //支持树形菜单搜索
                if (RoomID != "")
                {
                    RoomID = RoomID.TrimEnd(',').TrimStart(',').Replace('，', ',');
                    strWhere = strWhere + " And RoomID IN( " + ToSqlInList(AppGlobal.ChkStr(RoomID)) + ")";
                }
                if (CustID != "")
                {
                    CustID = CustID.TrimEnd(',').TrimStart(',').Replace('，', ',');
                    strWhere = strWhere + " And CustID IN( " + ToSqlInList(AppGlobal.ChkStr(CustID)) + " )";
                }

                if (Data.Columns.Contains("SearchRange"))
                {
                    int SearchRange = AppGlobal.StrToInt(dr["SearchRange"].ToString());
                    if (SearchRange == 1)
                    {
                        strWhere = strWhere + " And BankIDs <> '' and BankAccount <> '' ";
                    }
                    if (SearchRange == 2)
                    {
                        strWhere = strWhere + " And (isnull(BankIDs,'') = '' or isnull(BankAccount,'') = '') ";
                    }
                }

                string Bankname = "";
                if (Data.Columns.Contains("BankName"))
                {
                    Bankname = dr["BankName"].ToString();
                    if (Bankname != "")
                    {
                        strWhere = strWhere + " And BankName = '" + AppGlobal.ChkStr(Bankname) + "' ";
                    }
                }



                if (StanIDs != "")
                {
                    strWhere = strWhere + " And StanID in (" + ToSqlInList(StanIDs) + ") ";
                }

                if (CarparkIDs != "")
                {
                    strWhere = strWhere + " And CarparkID in (" + ToSqlInList(CarparkIDs) + ") ";
                }
                if (CostIDs != "")
                {
                    strWhere = strWhere + " and CostID in (" + ToSqlInList(CostIDs) + ") ";
                }
                if (ParkIDs != "")
                {
                    strWhere = strWhere + " and ParkID in (" + ToSqlInList(ParkIDs) + ") ";
                }
                if (Data.Columns.Contains("Comp_Month") && Data.Columns.Contains("CompSymbol1"))
                {
                    string CompSymbol1 = dr["CompSymbol1"].ToString().Trim();
                    if (dr["Comp_Month"].ToString() != "" && IsComparisonOperator(CompSymbol1))
                    {
                        int Comp_Month = AppGlobal.StrToInt(dr["Comp_Month"].ToString());
                        strWhere = strWhere + " and datediff(month,AccountsDueDate,getdate())  " + CompSymbol1 + " " + Comp_Month.ToString() + " ";
                    }
                }
                if (Data.Columns.Contains("Comp_Amount") && Data.Columns.Contains("CompSymbol2"))
                {
                    string CompSymbol2 = dr["CompSymbol2"].ToString().Trim();
                    if (dr["Comp_Amount"].ToString() != "" && IsComparisonOperator(CompSymbol2))
                    {
                        decimal Comp_Amount = AppGlobal.StrToDec(dr["Comp_Amount"].ToString());
                        strWhere = strWhere + " and DebtsAmount " + CompSymbol2 + " " + Comp_Amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ";
                    }
                }
                if (IsProperty != "")
                {
                    int Df_IsProperty = AppGlobal.StrToInt(IsProperty);
                    strWhere = strWhere + " And isnull(IsProperty,0) = " + Df_IsProperty.ToString() + " ";
                }
                if (IsPrec != "")
                {
                    int Df_IsPrec = AppGlobal.StrToInt(IsPrec);
                    strWhere = strWhere + " And isnull(IsPrec,0) = " + Df_IsPrec.ToString() + " ";
                }
            }

            // The query below uses the fragment last stored by LoadData, not the one built above,
            // so the totals follow the filters of the most recent LoadData call; if that call took
            // the "-1" path the stored fragment is empty.
            strWhere = Bp.LoginExcelSQL;
            viewName = "view_HSPR_FeesDebtsCutMultiSearch_" + Bp.LoginUserCode + "_FilterABC";

            // The SELECT returns one aggregate row, fetched as page 1 of size 1; every tax column
            // and LateFeeAmount is wrapped in isnull so that NULL values count as 0 in the sums.
            ds = BaseGetData.GetDataList(Bp.ContionString_Burst_Charge_Main, out pageCount, out totalCount, 1, 1, "DueAmount", 0,
                    "select sum(DueAmount) as DueAmount,sum(PaidAmount) as PaidAmount,sum(PrecAmount) as PrecAmount,sum(WaivAmount) as        WaivAmount " +
                    " ,sum(RefundAmount) as RefundAmount ,sum(DebtsAmount) as DebtsAmount,sum(isnull(LateFeeAmount,0)) as LateFeeAmount " +
                    " ,sum(isnull(DueAmountTax,0)) as DueAmountTax,sum(isnull(DueAmountTaxAmount, 0)) as DueAmountTaxAmount," +
                    " sum(isnull(DebtsAmountTax, 0)) as DebtsAmountTax,sum(isnull(DebtsAmountTaxAmount, 0)) as DebtsAmountTaxAmount," +
                    " sum(isnull(WaivAmountTax, 0)) as WaivAmountTax,sum(isnull(WaivAmountTaxAmount, 0)) as WaivAmountTaxAmount," +
                    " sum(isnull(PrecAmountTax, 0)) as PrecAmountTax ,sum(isnull(PrecAmountTaxAmount, 0)) as PrecAmountTaxAmount," +
                    " sum(isnull(PaidAmountTax, 0)) as PaidAmountTax,sum(isnull(PaidAmountTaxAmount, 0)) as PaidAmountTaxAmount," +
                    " sum(isnull(LateFeeAmountTax, 0)) as LateFeeAmountTax,sum(isnull(LateFeeAmountTaxAmount, 0)) as LateFeeAmountTaxAmount " +
                    "  from " + viewName + " where 1=1 " + strWhere
                    , "DueAmount");
            retStr = JSONHelper.ToEasyUiGrid(ds);
            return retStr;
        }
        #endregion

        #region TakeProgress
        /// <summary>
        /// TakeProgress
        /// </summary>
        private string TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            // The model only supplies UserCode and TaskName to the lookup; its new Id and
            // StartDate are never stored.
            ELBELIA.Model.Task.Tb_Task model = new ELBELIA.Model.Task.Tb_Task();
            model.Id = System.Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "欠费查询";

            // The task row is found by user and task name; the user code has its quotes doubled,
            // while the task name is the fixed text set just above.
            DataTable tbResult = new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            if (tbResult.Rows.Count > 0)
            {
                // Curr reaching 100 marks the job as finished (StartTask sets Amount to 100); from
                // then on, each poll calls Proc_Job_End for the job named "<UserCode>_欠费查询" with a
                // 120-second timeout.
                if (AppGlobal.StrToInt(tbResult.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
                    {
                        string jobName = Bp.LoginUserCode + "_欠费查询";
                        var p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", jobName);
                        conn.Execute("Proc_Job_End", p, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            // All matching task rows are returned as JSON, which is an empty result when the user
            // has never started the task.
            return JSONHelper.FromDataTable(tbResult);
        }
        #endregion
        #region StartTask
        /// <summary>
        /// StartTask
        /// </summary>
        private string StartTask(DataTable Data)
        {
            // The login code and connection string here come from a new BasePage instance, not
            // from the Bp member used by the other handlers.
            BasePage bp = new BasePage();
            DataRow dr = Data.Rows[0];

            ELBELIA.Model.Task.Tb_Task model = new ELBELIA.Model.Task.Tb_Task();
            model.Id = System.Guid.NewGuid().ToString();
            model.UserCode = bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "欠费查询";
            model.MessageInfo = "初始化报表";
            model.SqlEx = "";
            model.Amount = 100;
            model.Curr = 0;

            IDbConnection conn = new SqlConnection(bp.ContionString_Burst_Charge_Main);
            string Msg = "true";

            // The lookup uses the same user and task-name key as TakeProgress, so both handlers
            // work on the same row.
            DataTable tbResult = new ELBELIA.DBUtility.DbHelperSQLP(bp.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];

            // The first run inserts a new task row; later runs reset only the first matching row
            // back to Curr 0 and IsComplete 0, so a poll made after a restart does not see the old
            // 100.
            if (tbResult.Rows.Count == 0)
            {
                conn.Insert(model);
                Msg = "true";
            }
            else
            {
                string sql = "SELECT * FROM Tb_Task A WHERE Id=@Id ";
                // The row is reloaded by Id through Dapper so that Update writes a full model and
                // keeps its other stored fields.
                var model1 = conn.Query<ELBELIA.Model.Task.Tb_Task>(sql, new { Id = tbResult.Rows[0]["Id"].ToString() }).SingleOrDefault();
                model1.Curr = 0;
                model1.IsComplete = 0;
                model1.MessageInfo = "初始化报表";
                conn.Update(model1);
            }
            // The job is queued only after the task row has been reset, so its progress starts
            // from 0; the method returns "true" whether or not a row already existed.
            ExecuteStat(Data);
            return Msg;
        }
        #endregion
        #region ExecuteStat
        /// <summary>
        /// ExecuteStat
        /// </summary>
        private void ExecuteStat(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string UserCode = Bp.LoginUserCode;
            string EditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
                EditBeginDate = dr["EditBeginDate"].ToString() + " 0:00:00";
            string EditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
                EditEndDate = dr["EditEndDate"].ToString() + " 23:59:59";
            string FeesStopEndDate = "";
            if (Data.Columns.Contains("FeesStopEndDate"))
                FeesStopEndDate = dr["FeesStopEndDate"].ToString() + " 23:59:59";
            int FeesDateType = 1;
            if (Data.Columns.Contains("FeesDateType"))
                FeesDateType = AppGlobal.StrToInt(dr["FeesDateType"].ToString());
            // CommID is taken as raw text here, and only its single quotes are doubled before it
            // goes into the command.
            string CommIDs = string.Empty;
            if (Data.Columns.Contains("CommID"))
                CommIDs = dr["CommID"].ToString();

            using (IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
            {
                var p = new DynamicParameters();
                // The statistics call is built as text and not run here; every string argument has
                // its quotes doubled, and a date column that is absent is sent as ''.
                string ExecuteSQL =
                    "exec Proc_HSPR_FeesDebtsCutSearch_NewStatic @CommID='" + CommIDs.Replace("'", "''") + "',@UserCode='" + UserCode.Replace("'", "''") + "',@FeeDueDate1='" + EditBeginDate.Replace("'", "''") + "',@FeeDueDate2='" + EditEndDate.Replace("'", "''") + "',@CutEndDate='" + FeesStopEndDate.Replace("'", "''") + "' " +
                    ",@FeesDateType =" + FeesDateType.ToString() + " ";

                p = new DynamicParameters();
                // Proc_Job_Begin receives the user, the report name and the exec text, and runs as
                // a stored procedure with a 120-second timeout; the job it starts is the one
                // TakeProgress ends through Proc_Job_End.
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "欠费查询");
                p.Add("@ExecuteSQL", ExecuteSQL);
                conn.Execute("Proc_Job_Begin", p, null, 120, CommandType.StoredProcedure);
            }
        }
        #endregion

        #region SqlHelpers
        /// <summary>
        /// Splits the list on commas, trims each item and skips empty ones, so ",,": becomes "" and
        /// an item list like "12, ,7" becomes "12,7".
        /// </summary>
        private static string ToSqlInList(string list)
        {
            List<string> items = new List<string>();
            foreach (string raw in list.Split(','))
            {
                string item = raw.Trim();
                if (item == "")
                    continue;
                long number;
                // Whole numbers, including a leading minus such as "-5", are kept bare; text such
                // as "1.5" or "A" fails the parse and is quoted.
                if (long.TryParse(item, System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out number))
                {
                    items.Add(item);
                    continue;
                }
                // An item that already has surrounding quotes is unwrapped and has its doubled
                // quotes undone first, so "'A''B'" becomes A'B and is quoted back to "'A''B'"
                // rather than being escaped twice.
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                items.Add("'" + item.Replace("'", "''") + "'");
            }
            // The items are joined without spaces, for example "12, 'A''B', C" comes out as
            // "12,'A''B','C'".
            return string.Join(",", items);
        }

        /// <summary>
        /// Exact-match check of the operator text against the seven SQL comparison operators; any
        /// other text, including "" or " &gt; " with spaces, returns false.
        /// </summary>
        private static bool IsComparisonOperator(string symbol)
        {
            switch (symbol)
            {
                case "=":
                case "<>":
                case "!=":
                case ">":
                case ">=":
                case "<":
                case "<=":
                    return true;
                default:
                    return false;
            }
        }
        #endregion

        #region GetEasyUiDs
        /// <summary>
        /// Builds the one-row TotalSize table with the text "0", which the empty grid of LoadData
        /// sends as its total count.
        /// </summary>
        private DataTable DataTableTotalSize()
        {
            DataTable dTotal = new DataTable();
            dTotal.Columns.Add("TotalSize", typeof(string));
            DataRow dr = dTotal.NewRow();
            dr["TotalSize"] = "0";
            dTotal.Rows.Add(dr);
            return dTotal;
        }

        /// <summary>
        /// Wraps the single item in a list, converts it to a DataSet named "RetDataSet" and appends
        /// the TotalSize table; the ref parameter replaces the caller's DataSet.
        /// </summary>
        private void GetEasyUiDs<T>(T t, ref DataSet Ds)
        {
            List<T> InfoList = new List<T>();
            InfoList.Add(t);
            Ds = Common.AppUitls.Current.ToDataSet1(InfoList, "RetDataSet");
            Ds.Tables.Add(DataTableTotalSize());
        }
        #endregion
    }
}
