/*
 * Answers arrears and late-fee report requests. Operate picks a handler by operation name, the
 * handler reads its filters from the first row of the DataTable, and most handlers return grid
 * JSON. When hiIsSQLData is "1", handlers that have a refresh step first rebuild the user's
 * statistics through stored procedures or VelneRo calls, and then page a view filtered by CommID
 * and UserCode; "-1" gives an empty or placeholder result. Filters are SQL text built with
 * SqlIdList, SqlStr and SqlCompSymbol. StartDebLateFeesTask resets a Tb_Task progress row and
 * starts a job, which TakeDebLateFeesProgress polls and ends at 100.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using BusinessRule;
using ELBELIA.DBUtility;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Common;
using DBComTables.House;
using DBComTables.Charges;
using ELBELIA.Model.Task;
using Dapper;
using DapperExtensions;
using ELBELIA.Model;
using System.Transactions;

namespace Libraries
{
    /// <summary>
    /// Inherits from PubInfo and overrides Operate as its only public member. It declares no
    /// fields, so a request's state lives in locals, in Bp and in the per-user rows that the
    /// database calls write.
    /// </summary>
    public class FeesDebtSearchNew : PubInfo
    {   
        /// <summary>
        /// Matches OpType exactly and with case. NewFeesDebtCutSearch2, 4, 5, 6 and DebLateFees are
        /// listed without a call, so, like any name not listed, they return the empty string
        /// instead of raising an error. Every handler reads Data.Rows[0], so a table with no rows
        /// makes the chosen handler throw IndexOutOfRangeException.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = "";

            EasyUiTree easyUiTree = new EasyUiTree();

            switch (OpType)
            {
                case "NewFeesDueSecSearch":
                    strResult = NewFeesDueSecSearch(Data);
                    break;
                case "NewFeesDueSecSearchSum":
                    strResult = NewFeesDueSecSearchSum(Data);
                    break;
                case "NewFeesDebtCutSearch1":
                    strResult = NewFeesDebtCutSearch1(Data);
                    break;
                case "NewFeesDebtCutSearch8":
                    strResult = NewFeesDebtCutSearch8(Data);
                    break;
                case "NewFeesDebtCutSearch1Sum":
                    strResult = NewFeesDebtCutSearch1Sum(Data);
                    break;
                case "NewFeesDebtCutSearch2":                    
                    break;
                case "NewFeesDebtCutSearch3":
                    strResult = NewFeesDebtCutSearch3(Data);
                    break;
                case "NewFeesDebtCutSearch7":
                    strResult = NewFeesDebtCutSearch7(Data);
                    break;
                case "NewFeesDebtCutSearch4":
                    break;
                case "NewFeesDebtCutSearch5":
                    break;
                case "NewFeesDebtCutSearch6":
                    break;
                case "NewFeesDebtCutSearch9":
                    strResult = NewFeesDebtCutSearch9(Data);
                    break;
                case "DebLateFees":
                    break;
                case "StartDebLateFeesTask":
                    strResult = StartDebLateFeesTask(Data);
                    break;
                case "TakeDebLateFeesProgress":
                    strResult = TakeDebLateFeesProgress(Data);
                    break;
                case "NewFeesDebtCutSearch10":
                    strResult = NewFeesDebtCutSearch10(Data);
                    break;
            }

            return strResult;
        }

        #region 欠费查询

        // easy欠费查询
        private string NewFeesDueSecSearch(DataTable Data)
        {
            // Lists one page of the due and arrears detail grid. The row must hold hiIsSQLData,
            // page and rows. Every other filter is read only when its column exists and otherwise
            // defaults to "" (FeesDateType to 1, HDueMode to 0). Control runs through an optional
            // refresh procedure, then either a placeholder result for "-1" or a filtered page of
            // view_HSPR_FeesDueSecCutSearch_Filter, and both paths end in JSONHelper.ToEasyUiGrid.
            DataRow row = Data.Rows[0];

            string easyGridResult = "";
            string optionTree = "";
            DataSet Ds = new DataSet();
            int pageCount;
            int recordCount;

            string connStr = Bp.LoginSQLConnStr;
            // Three-way switch used by the whole method. "1" reruns the statistics procedure
            // before reading, and "-1" builds a placeholder without any query. Any other value,
            // such as "0", reads the view as the last "1" call left it for this community and
            // user.
            string isSqlData = row["hiIsSQLData"].ToString();

            string conStr = "";
            conStr = Bp.ContionString_Burst_Charge_Main;

            int commID = AppGlobal.StrToInt(Bp.LoginCommID);
            int corpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            string userCode = Bp.LoginUserCode;

            // 送帐开始时间
            string EditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                // The suffix turns a day such as yyyy-MM-dd into that day at midnight, and the end
                // date below gets 23:59:59, so the range includes the whole last day. A column
                // that exists but is empty leaves only the time text, while a missing column
                // leaves "".
                EditBeginDate = row["EditBeginDate"].ToString() + " 0:00:00";
            }

            // 送帐结束时间
            string EditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                EditEndDate = row["EditEndDate"].ToString() + " 23:59:59";
            }

            // 欠费年份
            string nYear = "";
            if (Data.Columns.Contains("nYear"))
            {
                nYear = row["nYear"].ToString();
            }

            // 结算日期
            string CutEndDate = "";
            if (Data.Columns.Contains("CutEndDate"))
            {
                CutEndDate = row["CutEndDate"].ToString() + " 23:59:59";
            }

            // 选择日期汇总 1=应收时间 2=账单发生时间
            int FeesDateType = 1;
            if (Data.Columns.Contains("FeesDateType"))
            {
                // Falls back to 1 only when the column is missing. A value that is present is
                // converted by AppGlobal.StrToInt and sent to @FeesDateType unchanged.
                FeesDateType = AppGlobal.StrToInt(row["FeesDateType"].ToString());
            }

            // 合并费用
            string strMergeItem = Guid.NewGuid().ToString();
            string strUserCode = Bp.LoginUserCode;

            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDs = row["CostIDs"].ToString();
            }

            string StanIDs = "";
            if (Data.Columns.Contains("StanIDs"))
            {
                StanIDs = row["StanIDs"].ToString();
            }

            string RoomIDs = "";
            if (Data.Columns.Contains("RoomIDs"))
            {
                RoomIDs = row["RoomIDs"].ToString();
            }

            string ParkIDs = "";
            if (Data.Columns.Contains("ParkIDs"))
            {
                ParkIDs = row["ParkIDs"].ToString();
            }

            string BuildSNums = "";
            if (Data.Columns.Contains("BuildSNums"))
            {
                BuildSNums = row["BuildSNums"].ToString();
            }

            string RegionSNums = "";
            if (Data.Columns.Contains("RegionSNums"))
            {
                RegionSNums = row["RegionSNums"].ToString();
            }

            string ChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                ChargeTypeID = row["ChargeTypeID"].ToString();
            }

            string RoomState = "";
            if (Data.Columns.Contains("RoomState"))
            {
                RoomState = row["RoomState"].ToString();
            }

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

            string CarparkIDs = "";
            if (Data.Columns.Contains("CarparkIDs"))
            {
                CarparkIDs = row["CarparkIDs"].ToString();
            }

            string IsFreeze = "";
            if (Data.Columns.Contains("IsFreeze"))
            {
                IsFreeze = row["IsFreeze"].ToString();
            }

            string IsProperty = "";
            if (Data.Columns.Contains("IsProperty"))
            {
                IsProperty = row["IsProperty"].ToString();
            }

            string IsPrec = "";
            if (Data.Columns.Contains("IsPrec"))
            {
                IsPrec = row["IsPrec"].ToString();
            }

            string ArrearsSubName = "";
            if (Data.Columns.Contains("ArrearsSubName"))
            {
                ArrearsSubName = row["ArrearsSubName"].ToString();
            }
            
            string hPropertyUses = "";
            if (Data.Columns.Contains("hPropertyUses"))
            {
                hPropertyUses = row["hPropertyUses"].ToString();
            }

            string hPropertyRights = "";
            if (Data.Columns.Contains("hPropertyRights"))
            {
                hPropertyRights = row["hPropertyRights"].ToString();
            }

            string hParkingPropertyRights = "";
            if (Data.Columns.Contains("hParkingPropertyRights"))
            {
                hParkingPropertyRights = row["hParkingPropertyRights"].ToString();
            }

            string hCustTypeName = "";
            if (Data.Columns.Contains("hCustTypeName"))
            {
                hCustTypeName = row["hCustTypeName"].ToString();
            }

            string RoomBgTime = "";
            if (Data.Columns.Contains("RoomBgTime"))
            {
                RoomBgTime = row["RoomBgTime"].ToString();
            }

            string RoomEndTime = "";
            if (Data.Columns.Contains("RoomEndTime"))
            {
                RoomEndTime = row["RoomEndTime"].ToString();
            }

            string ParkingBgTime = "";
            if (Data.Columns.Contains("ParkingBgTime"))
            {
                ParkingBgTime = row["ParkingBgTime"].ToString();
            }

            string ParkingEndTime = "";
            if (Data.Columns.Contains("ParkingEndTime"))
            {
                ParkingEndTime = row["ParkingEndTime"].ToString();
            }

            int hDueMode = 0;
            if (Data.Columns.Contains("HDueMode"))
            {
                // Read from the column spelled HDueMode. This handler is the only one that sends a
                // @DueMode parameter to its procedure.
                hDueMode = AppGlobal.StrToInt(row["HDueMode"].ToString());
            }

            // 送帐日期
            DateTime dtEditBeginDate = AppGlobal.StrToDate(EditBeginDate);
            DateTime dtEditEndDate = AppGlobal.StrToDate(EditEndDate);

            // The refresh must finish before the paging query below reads the view, since nothing
            // else in this method writes to it. CommID and UserCode go to the procedure, so the
            // rows it writes carry the keys that the base filter selects on.
            if (isSqlData == "1")
            {
                BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
                SqlParameter[] prams = 
                {
                    new SqlParameter("@CommID", SqlDbType.VarChar)
                    , new SqlParameter("@UserCode", SqlDbType.VarChar)
                    , new SqlParameter("@FeeDueDate1", SqlDbType.DateTime)
                    , new SqlParameter("@FeeDueDate2", SqlDbType.DateTime)
                    , new SqlParameter("@CutEndDate", SqlDbType.DateTime)
                    , new SqlParameter("@FeesDateType", SqlDbType.SmallInt)
                    , new SqlParameter("@DueMode", SqlDbType.Int)
                };
                // The three date parameters receive the strings built above, not parsed DateTime
                // values. Their format is therefore whatever the request sent, plus the time
                // suffix.
                prams[0].Value = Bp.LoginCommID.ToString();
                prams[1].Value = Bp.LoginUserCode.ToString();
                prams[2].Value = EditBeginDate;
                prams[3].Value = EditEndDate;
                prams[4].Value = CutEndDate;
                prams[5].Value = FeesDateType;
                prams[6].Value = hDueMode;
                   
                ELBELIA.DBUtility.DbHelperSQLP Db = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
                Db.RunProcedure("Proc_HSPR_FeesDueSecCutSearch_NewStatic", prams);
            }

            // Base filter that every later clause is appended to. Each appended clause opens with
            // a space and "and", so clauses can be added or removed in any order without touching
            // the others.
            optionTree = "AND CommID = " + Bp.LoginCommID + " ";
            optionTree = optionTree + " AND UserCode = '" + Bp.LoginUserCode + "' and StatType = 0 ";

            // 不能查询SQLServer的情况下
            if (isSqlData == "-1")
            {
                // Clearing it means Bp.LoginExcelSQL keeps no filter from an earlier request while
                // this one returns no real data.
                Bp.LoginExcelSQL = "";

                // Builds the result from one default M_view_HSPR_FeesDueSecCutSearch_Filter item
                // plus a TotalSize table of "0". The grid gets the view's column set and a zero
                // total without any database call. GetEasyUiDs produces the same two-table shape
                // for the other handlers.
                var selectList = new List<M_view_HSPR_FeesDueSecCutSearch_Filter>();
                var selectOne = new M_view_HSPR_FeesDueSecCutSearch_Filter();
                selectList.Add(selectOne);
                Ds = AppUitls.Current.ToDataSet1(selectList, "RetDataSet");
                Ds.Tables.Add(DataTableTotalSize());
            }
            else
            {
                // SqlIdList rebuilds each list, so "3, 5,,8" becomes "3,5,8", and a non-numeric
                // entry throws before any SQL is sent. ChargeTypeID and IsFreeze are reduced to
                // numeric text through AppGlobal, which is why they can be appended below without
                // quotes.
                BuildSNums = SqlIdList(BuildSNums);
                RegionSNums = SqlIdList(RegionSNums);
                CostIDs = SqlIdList(CostIDs);
                StanIDs = SqlIdList(StanIDs);
                CarparkIDs = SqlIdList(CarparkIDs);
                ChargeTypeID = AppGlobal.StrToLong(ChargeTypeID).ToString();
                IsFreeze = AppGlobal.StrToInt(IsFreeze).ToString();

                if (BuildSNums != "")
                {
                    optionTree = optionTree + " and BuildSNum in (" + BuildSNums + ") ";
                }

                if (RegionSNums != "")
                {
                    optionTree = optionTree + " and RegionSNum in (" + RegionSNums + ") ";
                }

                // Customer type is matched by name here, with quotes doubled by SqlStr.
                // NewFeesDueSecSearchSum and NewFeesDebtCutSearch1 do the same, while
                // NewFeesDebtCutSearch1Sum, NewFeesDebtCutSearch3 and NewFeesDebtCutSearch10 match
                // CustTypeID.
                if (hCustTypeName != "")
                {
                    optionTree = optionTree + " and CustTypeName =  '" + SqlStr(hCustTypeName) + "' ";
                }

                if (AppGlobal.StrToLong(ChargeTypeID) != 0)
                {
                    optionTree = optionTree + " and ChargeTypeID =  " + ChargeTypeID + " ";
                }

                // A value of 1000 or more filters RoomState by the remainder, and a smaller
                // nonzero value filters NowRoomState as given. For example, 1003 yields " and
                // RoomState = 3", while 3 yields " and NowRoomState = 3 ". A value that converts
                // to 0 adds no clause. The other handlers that filter on room state apply the same
                // rule.
                if (AppGlobal.StrToInt(RoomState) != 0)
                {
                    if (AppGlobal.StrToInt(RoomState) >= 1000)
                    {
                        int nNewRoomState = AppGlobal.StrToInt(RoomState) % 1000;
                        optionTree = optionTree + " and RoomState = " + nNewRoomState;
                    }
                    else
                    {
                        optionTree = optionTree + " and NowRoomState = " + AppGlobal.StrToInt(RoomState) + " ";
                    }
                }

                // Here RoomID and CustID add a clause only when they convert to a nonzero number.
                // The debt handlers decide by whether the text is empty instead.
                if (AppGlobal.StrToLong(RoomID) != 0)
                {
                    optionTree = optionTree + " and RoomID = " + AppGlobal.StrToLong(RoomID) + " ";
                }

                if (AppGlobal.StrToLong(CustID) != 0)
                {
                    optionTree = optionTree + " and CustID = " + AppGlobal.StrToLong(CustID) + " ";
                }

                // IN clauses are added only when the normalized list is not empty, so sending ""
                // or ",," adds nothing.
                if (CostIDs != "")
                {
                    optionTree = optionTree + " and CostID in (" + CostIDs + ") ";
                }

                if (StanIDs != "")
                {
                    optionTree = optionTree + " and StanID in (" + StanIDs + ") ";
                }

                if (CarparkIDs != "")
                {
                    optionTree = optionTree + " and CarparkID in (" + CarparkIDs + ") ";
                }

                // 0 means no freeze filter. Any other number matches rows whose IsFreeze equals
                // it, with NULL read as 0, so 1 keeps the rows with IsFreeze 1.
                if (AppGlobal.StrToInt(IsFreeze) != 0)
                {
                    optionTree = optionTree + " and isnull(IsFreeze,0) =" + IsFreeze + " ";
                }

                // Property use, property rights and parking rights are compared as quoted text
                // after SqlStr. An empty value adds no clause.
                if (hPropertyUses != "")
                {
                    optionTree = optionTree + " and RoomPropertyUses ='" + SqlStr(hPropertyUses) + "' ";
                }

                if (hPropertyRights != "")
                {
                    optionTree = optionTree + " and RoomPropertyRights ='" + SqlStr(hPropertyRights) + " '";
                }

                if (hParkingPropertyRights != "")
                {
                    optionTree = optionTree + " and ParkingPropertyRights ='" + SqlStr(hParkingPropertyRights) + "' ";
                }

                // Either end of the ActualSubDate range may be empty. A begin day alone gives >=
                // that day at 00:00:00, an end day alone gives <= that day at 23:59:59, and both
                // give an inclusive BETWEEN that covers the whole end day. The day texts are
                // inserted as sent, so their format must be one that SQL Server reads as a date.
                if (RoomBgTime != "" || RoomEndTime != "")
                {
                    if (RoomBgTime != "" && RoomEndTime == "")
                    {
                        optionTree = optionTree + " and ActualSubDate>='" + SqlStr(RoomBgTime) + " 00:00:00'";

                    }
                    else if (RoomBgTime == "" && RoomEndTime != "")
                    {
                        optionTree = optionTree + " and ActualSubDate<='" + SqlStr(RoomEndTime) + " 23:59:59'";
                    }
                    else
                    {
                        optionTree = optionTree + " and (ActualSubDate between '" + SqlStr(RoomBgTime) + " 00:00:00' and '" + SqlStr(RoomEndTime) + " 23:59:59')";
                    }
                }

                // The parking range applies the same three cases to ParkingActualSubDate.
                if (ParkingBgTime != "" || ParkingEndTime != "")
                {
                    if (ParkingBgTime != "" && ParkingEndTime == "")
                    {
                        optionTree = optionTree + " and ParkingActualSubDate>='" + SqlStr(ParkingBgTime) + " 00:00:00'";

                    }
                    else if (ParkingBgTime == "" && ParkingEndTime != "")
                    {
                        optionTree = optionTree + " and ParkingActualSubDate<='" + SqlStr(ParkingEndTime) + " 23:59:59'";
                    }
                    else
                    {
                        optionTree = optionTree + " and (ParkingActualSubDate between '" + SqlStr(ParkingBgTime) + " 00:00:00' and '" + SqlStr(ParkingEndTime) + " 23:59:59')";
                    }
                }

                optionTree += " and StatType <> 1 ";
                // Bp.LoginExcelSQL receives the finished filter after the last clause is added; in
                // the "-1" branch it is cleared instead.
                Bp.LoginExcelSQL = optionTree;

                // page and rows must be present and numeric, because Convert.ToInt32 throws
                // otherwise. Rows come back ordered by BuildSNum, RoomSign, CostSNum and FeesID,
                // with FeesID passed as the key column of the paged view.
                Ds = BaseGetData.GetList(conStr, out pageCount, out recordCount, optionTree,
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "BuildSNum,RoomSign,CostSNum,FeesID", 0, "view_HSPR_FeesDueSecCutSearch_Filter", "FeesID");
            }
            
            // Both branches end here, so the placeholder and a real page are serialized the same
            // way.
            easyGridResult = JSONHelper.ToEasyUiGrid(Ds);

            return easyGridResult;
        }
        
        // easy欠费查询合计
        private string NewFeesDueSecSearchSum(DataTable Data)
        {
            // Returns the totals row for the due grid. It has no refresh of its own, so the sums
            // reflect what the last NewFeesDueSecSearch call with hiIsSQLData "1" wrote for this
            // community and user. Its filter reads fewer columns than the list: property use and
            // rights, parking rights and both ActualSubDate ranges are ignored. With those set,
            // the totals can cover more rows than the list shows.
            DataRow row = Data.Rows[0];

            string easyGridResult = "";
            string optionTree = "";
            DataSet Ds = new DataSet();
            int pageCount;
            int recordCount;

            string connStr = Bp.LoginSQLConnStr;
            string isSqlData = row["hiIsSQLData"].ToString();

            string conStr = "";
            conStr = Bp.ContionString_Burst_Charge_Main;

            int commID = AppGlobal.StrToInt(Bp.LoginCommID);
            int corpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            string userCode = Bp.LoginUserCode;

            // 送帐开始时间
            string EditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                EditBeginDate = row["EditBeginDate"].ToString() + " 0:00:00";
            }

            // 送帐结束时间
            string EditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                EditEndDate = row["EditEndDate"].ToString() + " 23:59:59";
            }

            // 欠费年份
            string nYear = "";
            if (Data.Columns.Contains("nYear"))
            {
                nYear = row["nYear"].ToString();
            }

            // 用户类型
            string hCustTypeName = "";
            if (Data.Columns.Contains("hCustTypeName"))
            {
                hCustTypeName = row["hCustTypeName"].ToString();
            }

            // 结算日期
            string CutEndDate = "";
            if (Data.Columns.Contains("CutEndDate"))
            {
                CutEndDate = row["CutEndDate"].ToString() + " 23:59:59";
            }

            // 选择日期汇总 1=应收时间 2=账单发生时间
            int FeesDateType = 1;
            if (Data.Columns.Contains("FeesDateType"))
            {
                FeesDateType = AppGlobal.StrToInt(row["FeesDateType"].ToString());
            }

            // 合并费用
            string strMergeItem = Guid.NewGuid().ToString();
            string strUserCode = Bp.LoginUserCode;

            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDs = row["CostIDs"].ToString();
            }

            string StanIDs = "";
            if (Data.Columns.Contains("StanIDs"))
            {
                StanIDs = row["StanIDs"].ToString();
            }

            string RoomIDs = "";
            if (Data.Columns.Contains("RoomIDs"))
            {
                RoomIDs = row["RoomIDs"].ToString();
            }

            string ParkIDs = "";
            if (Data.Columns.Contains("ParkIDs"))
            {
                ParkIDs = row["ParkIDs"].ToString();
            }

            string BuildSNums = "";
            if (Data.Columns.Contains("BuildSNums"))
            {
                BuildSNums = row["BuildSNums"].ToString();
            }

            string RegionSNums = "";
            if (Data.Columns.Contains("RegionSNums"))
            {
                RegionSNums = row["RegionSNums"].ToString();
            }

            string ChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                ChargeTypeID = row["ChargeTypeID"].ToString();
            }

            string RoomState = "";
            if (Data.Columns.Contains("RoomState"))
            {
                RoomState = row["RoomState"].ToString();
            }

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

            string CarparkIDs = "";
            if (Data.Columns.Contains("CarparkIDs"))
            {
                CarparkIDs = row["CarparkIDs"].ToString();
            }

            string IsFreeze = "";
            if (Data.Columns.Contains("IsFreeze"))
            {
                IsFreeze = row["IsFreeze"].ToString();
            }

            string IsProperty = "";
            if (Data.Columns.Contains("IsProperty"))
            {
                IsProperty = row["IsProperty"].ToString();
            }

            string IsPrec = "";
            if (Data.Columns.Contains("IsPrec"))
            {
                IsPrec = row["IsPrec"].ToString();
            }

            string ArrearsSubName = "";
            if (Data.Columns.Contains("ArrearsSubName"))
            {
                ArrearsSubName = row["ArrearsSubName"].ToString();
            }

            // 送帐日期
            DateTime dtEditBeginDate = AppGlobal.StrToDate(EditBeginDate);
            DateTime dtEditEndDate = AppGlobal.StrToDate(EditEndDate);

            // 不能查询SQLServer的情况下
            if (isSqlData == "-1")
            {
                // For "-1" no query runs. Ds stays a DataSet with no tables, and that empty set is
                // what gets serialized.
                optionTree = "AND 1<0";
            }
            else
            {
                BuildSNums = SqlIdList(BuildSNums);
                RegionSNums = SqlIdList(RegionSNums);
                CostIDs = SqlIdList(CostIDs);
                StanIDs = SqlIdList(StanIDs);
                CarparkIDs = SqlIdList(CarparkIDs);
                ChargeTypeID = AppGlobal.StrToLong(ChargeTypeID).ToString();
                IsFreeze = AppGlobal.StrToInt(IsFreeze).ToString();

                // Unlike in the list handler, the base filter is built only on this branch, right
                // before the shared clauses.
                optionTree = "AND CommID = " + Bp.LoginCommID + " ";
                optionTree = optionTree + " AND UserCode = '" + Bp.LoginUserCode + "' and StatType = 0 ";

                if (BuildSNums != "")
                {
                    optionTree = optionTree + " and BuildSNum in (" + BuildSNums + ") ";
                }

                if (RegionSNums != "")
                {
                    optionTree = optionTree + " and RegionSNum in (" + RegionSNums + ") ";
                }

                if (hCustTypeName != "")
                {
                    optionTree = optionTree + " and CustTypeName =  '" + SqlStr(hCustTypeName) + "' ";
                }

                if (AppGlobal.StrToLong(ChargeTypeID) != 0)
                {
                    optionTree = optionTree + " and ChargeTypeID =  " + ChargeTypeID + " ";
                }

                if (AppGlobal.StrToInt(RoomState) != 0)
                {
                    if (AppGlobal.StrToInt(RoomState) >= 1000)
                    {
                        int nNewRoomState = AppGlobal.StrToInt(RoomState) % 1000;
                        optionTree = optionTree + " and RoomState = " + nNewRoomState;
                    }
                    else
                    {
                        optionTree = optionTree + " and NowRoomState = " + AppGlobal.StrToInt(RoomState) + " ";
                    }
                }

                if (AppGlobal.StrToLong(RoomID) != 0)
                {
                    optionTree = optionTree + " and RoomID = " + AppGlobal.StrToLong(RoomID) + " ";
                }

                if (AppGlobal.StrToLong(CustID) != 0)
                {
                    optionTree = optionTree + " and CustID = " + AppGlobal.StrToLong(CustID) + " ";
                }

                if (CostIDs != "")
                {
                    optionTree = optionTree + " and CostID in (" + CostIDs + ") ";
                }

                if (StanIDs != "")
                {
                    optionTree = optionTree + " and StanID in (" + StanIDs + ") ";
                }

                if (CarparkIDs != "")
                {
                    optionTree = optionTree + " and CarparkID in (" + CarparkIDs + ") ";
                }

                if (AppGlobal.StrToInt(IsFreeze) != 0)
                {
                    optionTree = optionTree + " and isnull(IsFreeze,0) =" + IsFreeze + " ";
                }

                optionTree += " and StatType <> 1 ";

                // Each column is wrapped in isnull inside SUM, so a NULL amount counts as 0. If no
                // row matches, the single result row holds NULLs, since SQL SUM over no rows gives
                // NULL. The text ends with "where 1=1 " so that optionTree, which begins with AND,
                // can be appended as it is.
                string SQL = "select SUM(isnull(DueAmount, 0)) as DueAmount ";
                SQL += ",SUM(isnull(PaidAmount, 0)) as PaidAmount";
                SQL += ",SUM(isnull(PrecPaidAmount, 0)) as PrecPaidAmount";
                SQL += ",SUM(isnull(PrecOffset1Amount, 0)) as PrecOffset1Amount";
                SQL += ",SUM(isnull(PrecOffset2Amount, 0)) as PrecOffset2Amount";
                SQL += ",SUM(isnull(WaivAmount, 0)) as WaivAmount";
                SQL += ",SUM(isnull(LateFeeAmount, 0)) as LateFeeAmount";
                SQL += ",SUM(isnull(DebtsCutAmount, 0)) as DebtsCutAmount";
                SQL += ",SUM(isnull(LateFeeCutAmount, 0)) as LateFeeCutAmount";
                SQL += ",SUM(isnull(DebtsAmount, 0)) as DebtsAmount";
                SQL += ",SUM(isnull(RefundAmount, 0)) as RefundAmount";
                SQL += ",SUM(isnull(RefundNoAmount, 0)) as RefundNoAmount";
                SQL += ",sum(isnull(DueAmountTax, 0)) as DueAmountTax";
                SQL += ",sum(isnull(DueAmountTaxAmount, 0)) as DueAmountTaxAmount";
                SQL += ",sum(isnull(PaidAmountTax, 0)) as PaidAmountTax";
                SQL += ",sum(isnull(PaidAmountTaxAmount, 0)) as PaidAmountTaxAmount";
                SQL += ",sum(isnull(PrecPaidAmountTax, 0)) as PrecPaidAmountTax";
                SQL += ",sum(isnull(PrecPaidAmountTaxAmount, 0)) as PrecPaidAmountTaxAmount";
                SQL += ",sum(isnull(PrecOffset1AmountTax, 0)) as PrecOffset1AmountTax";
                SQL += ",sum(isnull(PrecOffset1AmountTaxAmount, 0)) PrecOffset1AmountTaxAmount";
                SQL += ",sum(isnull(PrecOffset2AmountTax, 0)) as PrecOffset2AmountTax";
                SQL += ",sum(isnull(PrecOffset2AmountTaxAmount, 0)) as PrecOffset2AmountTaxAmount";
                SQL += ",sum(isnull(WaivAmountTax, 0)) as WaivAmountTax";
                SQL += ",sum(isnull(WaivAmountTaxAmount, 0)) as WaivAmountTaxAmount";
                SQL += ",sum(isnull(LateFeeAmountTax, 0)) as LateFeeAmountTax";
                SQL += ",sum(isnull(LateFeeAmountTaxAmount, 0)) as LateFeeAmountTaxAmount";
                SQL += ",sum(isnull(DebtsCutAmountTax, 0)) as DebtsCutAmountTax";
                SQL += ",sum(isnull(DebtsCutAmountTaxAmount, 0)) as DebtsCutAmountTaxAmount";
                SQL += ",sum(isnull(LateFeeCutAmountTax, 0)) as LateFeeCutAmountTax";
                SQL += ",sum(isnull(LateFeeCutAmountTaxAmount, 0)) as LateFeeCutAmountTaxAmount";
                SQL += ",sum(isnull(DebtsAmountTax, 0)) as DebtsAmountTax";
                SQL += ",sum(isnull(DebtsAmountTaxAmount, 0)) as DebtsAmountTaxAmount";
                SQL += " from view_HSPR_FeesDueSecCutSearch_Filter where 1=1 ";

                // The aggregate has no GROUP BY and so returns exactly one row. Page 1 with a size
                // of 1, with DueAmount named as the sort and key column, fetches that row.
                Ds = BaseGetData.GetDefinitionList(conStr, out pageCount, out recordCount,
                1, 1, "DueAmount", 0, SQL + optionTree, "DueAmount");
            }
            easyGridResult = JSONHelper.ToEasyUiGrid(Ds);

            return easyGridResult;

        }

        #endregion

        #region 欠费请款明细

        // 欠费请款明细
        private string NewFeesDebtCutSearch1(DataTable Data)
        {
            // Lists one page of debt collection detail. With hiIsSQLData "1" it reruns
            // Proc_HSPR_FeesDebtsCutSearch_NewStatic, then reads the per-user view
            // view_HSPR_FeesDebtsCutMultiSearch_<UserCode>_FilterABC. NewFeesDebtCutSearch1Sum and
            // NewFeesDebtCutSearch10 read the same view without refreshing it. The settle date
            // comes from the FeesStopEndDate column, whereas the due search reads CutEndDate.
            DataRow row = Data.Rows[0];

            string easyGridResult = "";
            string optionTree = "";
            DataSet Ds = new DataSet();
            int pageCount;
            int recordCount;

            string connStr = Bp.LoginSQLConnStr;
            string isSqlData = row["hiIsSQLData"].ToString();

            string conStr = "";            
            int commID = AppGlobal.StrToInt(Bp.LoginCommID);
            int corpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            string userCode = Bp.LoginUserCode;

            // 送帐开始时间
            string EditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                EditBeginDate = row["EditBeginDate"].ToString() + " 0:00:00";
            }

            // 送帐结束时间
            string EditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                EditEndDate = row["EditEndDate"].ToString() + " 23:59:59";
            }

            // 欠费年份
            string nYear = "";
            if (Data.Columns.Contains("nYear"))
            {
                nYear = row["nYear"].ToString();
            }

            // 结算日期
            string CutEndDate = "";
            if (Data.Columns.Contains("FeesStopEndDate"))
            {
                CutEndDate = row["FeesStopEndDate"].ToString() + " 23:59:59";
            }

            // 选择日期汇总 1=应收时间 2=账单发生时间
            int FeesDateType = 1;
            if (Data.Columns.Contains("FeesDateType"))
            {
                FeesDateType = AppGlobal.StrToInt(row["FeesDateType"].ToString());
            }

            // 合并费用
            string strMergeItem = Guid.NewGuid().ToString();
            string strUserCode = Bp.LoginUserCode;

            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDs = row["CostIDs"].ToString();
            }

            string StanIDs = "";
            if (Data.Columns.Contains("StanIDs"))
            {
                StanIDs = row["StanIDs"].ToString();
            }

            string RoomIDs = "";
            if (Data.Columns.Contains("RoomIDs"))
            {
                RoomIDs = row["RoomIDs"].ToString();
            }

            string ParkIDs = "";
            if (Data.Columns.Contains("ParkIDs"))
            {
                ParkIDs = row["ParkIDs"].ToString();
            }

            string RegionSNums = "";
            if (Data.Columns.Contains("RegionSNums"))
            {
                RegionSNums = row["RegionSNums"].ToString();
            }

            string CustTypeName = "";
            if (Data.Columns.Contains("CustTypeName"))
            {
                CustTypeName = row["CustTypeName"].ToString();
            }

            string ChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                ChargeTypeID = row["ChargeTypeID"].ToString();
            }

            string RoomState = "";
            if (Data.Columns.Contains("RoomState"))
            {
                RoomState = row["RoomState"].ToString();
            }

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

            string CarparkIDs = "";
            if (Data.Columns.Contains("CarparkIDs"))
            {
                CarparkIDs = row["CarparkIDs"].ToString();
            }

            string IsFreeze = "";
            if (Data.Columns.Contains("IsFreeze"))
            {
                IsFreeze = row["IsFreeze"].ToString();
            }

            string IsProperty = "";
            if (Data.Columns.Contains("IsProperty"))
            {
                IsProperty = row["IsProperty"].ToString();
            }

            string IsPrec = "";
            if (Data.Columns.Contains("IsPrec"))
            {
                IsPrec = row["IsPrec"].ToString();
            }

            string ArrearsSubName = "";
            if (Data.Columns.Contains("ArrearsSubName"))
            {
                ArrearsSubName = row["ArrearsSubName"].ToString();
            }

            string BuildSNums = "";
            if (Data.Columns.Contains("BuildSNums"))
            {
                BuildSNums = row["BuildSNums"].ToString();
            }

            string IsLateFee = "";
            if (Data.Columns.Contains("IsLateFee"))
            {
                IsLateFee = row["IsLateFee"].ToString();
            }

            string hPropertyUses = "";
            if (Data.Columns.Contains("hPropertyUses"))
            {
                hPropertyUses = row["hPropertyUses"].ToString();
            }

            string hPropertyRights = "";
            if (Data.Columns.Contains("hPropertyRights"))
            {
                hPropertyRights = row["hPropertyRights"].ToString();
            }

            string hParkingPropertyRights = "";
            if (Data.Columns.Contains("hParkingPropertyRights"))
            {
                hParkingPropertyRights = row["hParkingPropertyRights"].ToString();
            }

            // 送帐日期
            DateTime dtEditBeginDate = AppGlobal.StrToDate(EditBeginDate);
            DateTime dtEditEndDate = AppGlobal.StrToDate(EditEndDate);

            // Uses the same refresh parameters as the due search, minus @DueMode. The dates are
            // the strings built above, and CutEndDate is the FeesStopEndDate day at 23:59:59.
            if (isSqlData == "1")
            {
                BusinessRule.DbHelperSQL.ConnectionString = Bp.ContionString_Burst_Charge_Main;
                SqlParameter[] prams = 
                {
                    new SqlParameter("@CommID", SqlDbType.VarChar)
                    , new SqlParameter("@UserCode", SqlDbType.VarChar)
                    , new SqlParameter("@FeeDueDate1", SqlDbType.DateTime)
                    , new SqlParameter("@FeeDueDate2", SqlDbType.DateTime)
                    , new SqlParameter("@CutEndDate", SqlDbType.DateTime)
                    , new SqlParameter("@FeesDateType", SqlDbType.SmallInt)
                };
                prams[0].Value = Bp.LoginCommID.ToString();
                prams[1].Value = Bp.LoginUserCode.ToString();
                prams[2].Value = EditBeginDate;
                prams[3].Value = EditEndDate;
                prams[4].Value = CutEndDate;
                prams[5].Value = FeesDateType;

                ELBELIA.DBUtility.DbHelperSQLP Db = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
                Db.RunProcedure("Proc_HSPR_FeesDebtsCutSearch_NewStatic", prams);
            }
            optionTree = "AND CommID = " + Bp.LoginCommID + " ";
            optionTree = optionTree + " AND UserCode = '" + Bp.LoginUserCode + "' and StatType = 0 ";

            // 不能查询SQLServer的情况下
            if (isSqlData == "-1")
            {
                // For "-1" the placeholder comes from a default
                // M_view_HSPR_FeesDebtsCutMultiSearch_FilterABC through GetEasyUiDs, and this
                // branch serializes it itself.
                optionTree = "AND 1<0 ";
                Bp.LoginExcelSQL = "";

                var selectList = new M_view_HSPR_FeesDebtsCutMultiSearch_FilterABC();                
                GetEasyUiDs(selectList, ref Ds);
                easyGridResult = JSONHelper.ToEasyUiGrid(Ds);
            }
            else
            {
                string strViewSearchFlag = AppGlobal.GetViewSearchFlag(CostIDs, RoomIDs, ParkIDs);

                BuildSNums = SqlIdList(BuildSNums);
                RegionSNums = SqlIdList(RegionSNums);
                StanIDs = SqlIdList(StanIDs);
                CarparkIDs = SqlIdList(CarparkIDs);
                CostIDs = SqlIdList(CostIDs);
                RoomIDs = SqlIdList(RoomIDs);
                ParkIDs = SqlIdList(ParkIDs);
                ChargeTypeID = AppGlobal.StrToLong(ChargeTypeID).ToString();
                // RoomID and CustID stay "" when absent or empty, so emptiness, not zero, decides
                // whether a clause is added. A supplied value is replaced by its StrToLong text
                // before use.
                if (RoomID != "")
                {
                    RoomID = AppGlobal.StrToLong(RoomID).ToString();
                }
                if (CustID != "")
                {
                    CustID = AppGlobal.StrToLong(CustID).ToString();
                }

                optionTree = "";
                // The filter restarts here from commID and the user code passed through
                // AppGlobal.ChkStr, dropping the text assigned before the "-1" check.
                optionTree = " and CommID = " + commID + " and UserCode = '" + AppGlobal.ChkStr(userCode) + "' ";

                // Property use and rights are compared as quoted text after SqlStr. An empty value
                // adds nothing.
                if (hPropertyUses != "")
                {
                    optionTree = optionTree + " and RoomPropertyUses ='" + SqlStr(hPropertyUses) + "'";
                }

                if (hPropertyRights != "")
                {
                    optionTree = optionTree + " and RoomPropertyRights ='" + SqlStr(hPropertyRights) + "' ";
                }

                if (hParkingPropertyRights != "")
                {
                    optionTree = optionTree + " and ParkingPropertyRights ='" + SqlStr(hParkingPropertyRights) + " '";
                }

                if (BuildSNums.ToString() != "")
                {
                    optionTree = optionTree + " and BuildSNum in (" + BuildSNums + ") ";
                }

                if (RegionSNums.ToString() != "")
                {
                    optionTree = optionTree + " and RegionSNum in (" + RegionSNums + ") ";
                }

                if (CustTypeName != "")
                {
                    optionTree = optionTree + " and CustTypeName = '" + SqlStr(CustTypeName) + "' ";
                }

                if (AppGlobal.StrToLong(ChargeTypeID) != 0)
                {
                    optionTree = optionTree + " and ChargeTypeID = " + AppGlobal.ChkStr(ChargeTypeID) + " ";
                }

                // Same 1000 rule as the due search: 1005 gives RoomState = 5 and 5 gives
                // NowRoomState = 5. The number passes through AppGlobal.ChkStr before it is
                // appended.
                int intRoomState = AppGlobal.StrToInt(RoomState);
                if (intRoomState != 0)
                {
                    if (intRoomState >= 1000)
                    {
                        intRoomState = (intRoomState % 1000);
                        optionTree = optionTree + " and RoomState = " + AppGlobal.ChkStr(intRoomState.ToString()) + " ";
                    }
                    else
                    {
                        optionTree = optionTree + " and NowRoomState = " + AppGlobal.ChkStr(intRoomState.ToString()) + " ";
                    }
                }

                if (RoomID != "")
                {
                    optionTree = optionTree + " And RoomID = " + AppGlobal.ChkStr(RoomID) + " ";
                }

                if (CustID != "")
                {
                    optionTree = optionTree + " And CustID = " + AppGlobal.ChkStr(CustID) + " ";
                }

                // 1 keeps rows where BankIDs and BankAccount are both non-empty; a NULL in either
                // also fails that test in SQL. 2 keeps rows where either one is NULL or empty.
                // Together, 1 and 2 split the rows between them. Other values, including a missing
                // column, add nothing.
                if (Data.Columns.Contains("SearchRange"))
                {
                    int hSearchRange = AppGlobal.StrToInt(row["SearchRange"].ToString());
                    //有账户
                    if (hSearchRange == 1)
                    {
                        optionTree = optionTree + " And BankIDs <> '' and BankAccount <> '' ";
                    }

                    //无账户
                    if (hSearchRange == 2)
                    {
                        optionTree = optionTree + " And (isnull(BankIDs,'') = '' or isnull(BankAccount,'') = '') ";
                    }
                }

                // Only a non-empty BankName adds a clause, and it is compared for equality after
                // AppGlobal.ChkStr.
                string BankName = "";
                if (Data.Columns.Contains("BankName"))
                {
                    BankName = row["BankName"].ToString();
                    if (BankName != "")
                    {
                        optionTree = optionTree + " And BankName = '" + AppGlobal.ChkStr(BankName) + "' ";
                    }
                }

                if (StanIDs != "")
                {
                    optionTree = optionTree + " And StanID in (" + StanIDs + ") ";
                }

                if (CarparkIDs != "")
                {
                    optionTree = optionTree + " And CarparkID in (" + CarparkIDs + ") ";
                }

                if (CostIDs != "")
                {
                    optionTree = optionTree + " and CostID in (" + CostIDs + ") ";
                }

                // RoomIDs and ParkIDs are list filters applied together with the single RoomID
                // above. A RoomID outside RoomIDs therefore yields no rows.
                if (RoomIDs != "")
                {
                    optionTree = optionTree + " and RoomID in (" + RoomIDs + ") ";
                }

                if (ParkIDs != "")
                {
                    optionTree = optionTree + " and ParkID in (" + ParkIDs + ") ";
                }

                // 滞纳期
                if (Data.Columns.Contains("Comp_Month") && Data.Columns.Contains("CompSymbol1"))
                {
                    // The month clause needs both the Comp_Month and CompSymbol1 columns and a
                    // non-empty Comp_Month. With CompSymbol1 ">=" and Comp_Month "3" it appends "
                    // and datediff(month,AccountsDueDate,getdate())  >= 3 ". datediff counts month
                    // boundaries crossed, so a due date on the last day of the previous month
                    // already counts as 1.
                    if (row["Comp_Month"].ToString() != "")
                    {
                        int Comp_Month = AppGlobal.StrToInt(row["Comp_Month"].ToString());
                        optionTree = optionTree + " and datediff(month,AccountsDueDate,getdate())  " + SqlCompSymbol(row["CompSymbol1"].ToString()) + " " + Comp_Month + " ";
                    }
                }

                // 欠费总金额
                if (Data.Columns.Contains("Comp_Amount") && Data.Columns.Contains("CompSymbol2"))
                {
                    // Same pattern for the amount owed: CompSymbol2 "<" with Comp_Amount "500"
                    // appends " and DebtsAmount < 500 ". The amount goes through
                    // AppGlobal.StrToDec and is written with decimal.ToString.
                    if (row["Comp_Amount"].ToString() != "")
                    {
                        decimal Comp_Amount = AppGlobal.StrToDec(row["Comp_Amount"].ToString());
                        optionTree = optionTree + " and DebtsAmount " + SqlCompSymbol(row["CompSymbol2"].ToString()) + " " + Comp_Amount + " ";
                    }
                }

                // Unlike IsFreeze, any non-empty IsProperty adds a clause. "0" therefore keeps
                // rows whose IsProperty is 0 or NULL, instead of meaning no filter. IsPrec below
                // works the same way.
                if (IsProperty != "")
                {
                    int intIsProperty = AppGlobal.StrToInt(IsProperty);
                    optionTree = optionTree + " And isnull(IsProperty,0) = " + intIsProperty + " ";
                }

                if (IsPrec != "")
                {
                    int intIsPrec = AppGlobal.StrToInt(IsPrec);
                    optionTree = optionTree + " And isnull(IsPrec,0) = " + intIsPrec + " ";
                }

                // Saved after the last clause, so Bp.LoginExcelSQL matches the query below.
                Bp.LoginExcelSQL = optionTree;

                // The view name contains the login user code, so each user pages a view of their
                // own.
                strViewSearchFlag = "view_HSPR_FeesDebtsCutMultiSearch_" + Bp.LoginUserCode + "_FilterABC";

                // Sorted like the due grid but keyed on StatID.
                Ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, optionTree,
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "BuildSNum,RoomSign,CostSNum,FeesID", 0, strViewSearchFlag, "StatID");

                easyGridResult = JSONHelper.ToEasyUiGrid(Ds);
            }
            return easyGridResult;
        }
        
        // 欠费请款明细-房间汇总
        private string NewFeesDebtCutSearch8(DataTable Data)
        {
            // Lists receivable ageing rows. A refresh ("1") runs Proc_ReceivableAging_byg with the
            // raw CorpCostIDs text and the FeesStopEndDate and PaymentTime dates. Those three
            // columns are read without a Contains check, so a refresh request that lacks one
            // throws ArgumentException. The page then comes from
            // Tb_StatisReport_ReceivableAging_byg_Date.
            DataRow row = Data.Rows[0];

            string easyGridResult = "";
            string optionTree = "";
            DataSet Ds = new DataSet();
            int pageCount;
            int recordCount;

            string connStr = Bp.LoginSQLConnStr;
            string isSqlData = row["hiIsSQLData"].ToString();

            string conStr = "";            
            int commID = AppGlobal.StrToInt(Bp.LoginCommID);
            int corpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            string userCode = Bp.LoginUserCode;

            string strStatID = Guid.NewGuid().ToString();
            string strUserCode = Bp.LoginUserCode;

            // Without a refresh, the page reads the ageing table as an earlier "1" call left it
            // for this community and user.
            if (isSqlData == "1")
            {
                BusinessRule.DbHelperSQL.ConnectionString = Bp.ContionString_Burst_Charge_Main;
                SqlParameter[] prams = 
                {
                      new SqlParameter("@CommIDs", SqlDbType.VarChar)
                    , new SqlParameter("@UserCode", SqlDbType.NVarChar)
                    , new SqlParameter("@CorpCostIDs", SqlDbType.VarChar)
                    , new SqlParameter("@FeesEndDate", SqlDbType.DateTime)
                    , new SqlParameter("@PaymentsDate", SqlDbType.DateTime)
                };
                prams[0].Value = Bp.LoginCommID.ToString();
                prams[1].Value = Bp.LoginUserCode.ToString();
                // CorpCostIDs is passed as sent, without SqlIdList, unlike NewFeesDebtCutSearch9,
                // which maps local CostIDs to corp IDs first.
                prams[2].Value = row["CorpCostIDs"].ToString();
                // Unlike the other refreshes, both dates pass through AppGlobal.StrDateToDate
                // instead of going out as text with a time suffix.
                prams[3].Value = AppGlobal.StrDateToDate(row["FeesStopEndDate"].ToString());
                prams[4].Value = AppGlobal.StrDateToDate(row["PaymentTime"].ToString());
                ELBELIA.DBUtility.DbHelperSQLP Db = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
                Db.RunProcedure("Proc_ReceivableAging_byg", prams);
            }

            // This table's community column is CommIDs, which matches the procedure's @CommIDs,
            // while the views elsewhere use CommID.
            optionTree = "AND CommIDs = " + Bp.LoginCommID + " ";
            optionTree = optionTree + " AND UserCode = '" + Bp.LoginUserCode + "'";

            if (isSqlData == "-1")
            {
                // The "-1" placeholder reuses the FilterABC model, so its columns are those of the
                // debt detail grid, not of the ageing table.
                optionTree = "AND 1<0 ";
                Bp.LoginExcelSQL = "";

                var selectList = new M_view_HSPR_FeesDebtsCutMultiSearch_FilterABC();
                GetEasyUiDs(selectList, ref Ds);
                easyGridResult = JSONHelper.ToEasyUiGrid(Ds);
            }
            else
            {
                // The saved filter is only the CommIDs and UserCode pair; this handler adds no
                // other filter columns.
                Bp.LoginExcelSQL = optionTree;

                string strViewSearchFlag = "Tb_StatisReport_ReceivableAging_byg_Date";

                // The extra select list adds sum(ArrearsMoney) over() with an empty window. Each
                // returned row therefore carries the ArrearsMoney total of all rows in its query,
                // beside its own columns. Rows are sorted by Aging, RoomSign, ArrearsMoth and
                // FeesID, with Id as the key.
                Ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, optionTree,
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "Aging,RoomSign,ArrearsMoth,FeesID", 
                0, strViewSearchFlag, "Id", " sum(ArrearsMoney) over() as ArrearsMoneyTotal,* ");

                easyGridResult = JSONHelper.ToEasyUiGrid(Ds);
            }
            return easyGridResult;
        }

        // 欠费请款明细合计
        private string NewFeesDebtCutSearch1Sum(DataTable Data)
        {
            // Returns one totals row for the debt detail grid from the per-user FilterABC view and
            // runs no refresh. Its filter differs from NewFeesDebtCutSearch1: customer type is
            // matched by CustTypeID, and the BuildSNums and property use and rights columns are
            // not read.
            DataRow row = Data.Rows[0];

            string easyGridResult = "";
            string optionTree = "";
            DataSet Ds = new DataSet();
            int pageCount;
            int recordCount;

            string connStr = Bp.ContionString_Burst_Charge_Main;
            string isSqlData = row["hiIsSQLData"].ToString();

            string conStr = "";
            int commID = AppGlobal.StrToInt(Bp.LoginCommID);
            int corpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            string userCode = Bp.LoginUserCode;

            // 送帐开始时间
            string EditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                EditBeginDate = row["EditBeginDate"].ToString() + " 0:00:00";
            }

            // 送帐结束时间
            string EditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                EditEndDate = row["EditEndDate"].ToString() + " 23:59:59";
            }

            // 欠费年份
            string nYear = "";
            if (Data.Columns.Contains("nYear"))
            {
                nYear = row["nYear"].ToString();
            }

            // 结算日期
            string CutEndDate = "";
            if (Data.Columns.Contains("FeesStopEndDate"))
            {
                CutEndDate = row["FeesStopEndDate"].ToString() + " 23:59:59";
            }

            // 选择日期汇总 1=应收时间 2=账单发生时间
            int FeesDateType = 1;
            if (Data.Columns.Contains("FeesDateType"))
            {
                FeesDateType = AppGlobal.StrToInt(row["FeesDateType"].ToString());
            }

            // 合并费用
            string strMergeItem = Guid.NewGuid().ToString();
            string strUserCode = Bp.LoginUserCode;

            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDs = row["CostIDs"].ToString();
            }

            string StanIDs = "";
            if (Data.Columns.Contains("StanIDs"))
            {
                StanIDs = row["StanIDs"].ToString();
            }

            string RoomIDs = "";
            if (Data.Columns.Contains("RoomIDs"))
            {
                RoomIDs = row["RoomIDs"].ToString();
            }

            string ParkIDs = "";
            if (Data.Columns.Contains("ParkIDs"))
            {
                ParkIDs = row["ParkIDs"].ToString();
            }

            string RegionSNums = "";
            if (Data.Columns.Contains("RegionSNums"))
            {
                RegionSNums = row["RegionSNums"].ToString();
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

            string RoomState = "";
            if (Data.Columns.Contains("RoomState"))
            {
                RoomState = row["RoomState"].ToString();
            }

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

            string CarparkIDs = "";
            if (Data.Columns.Contains("CarparkIDs"))
            {
                CarparkIDs = row["CarparkIDs"].ToString();
            }

            string IsFreeze = "";
            if (Data.Columns.Contains("IsFreeze"))
            {
                IsFreeze = row["IsFreeze"].ToString();
            }

            string IsProperty = "";
            if (Data.Columns.Contains("IsProperty"))
            {
                IsProperty = row["IsProperty"].ToString();
            }

            string IsPrec = "";
            if (Data.Columns.Contains("IsPrec"))
            {
                IsPrec = row["IsPrec"].ToString();
            }

            string ArrearsSubName = "";
            if (Data.Columns.Contains("ArrearsSubName"))
            {
                ArrearsSubName = row["ArrearsSubName"].ToString();
            }

            // 送帐日期
            DateTime dtEditBeginDate = AppGlobal.StrToDate(EditBeginDate);
            DateTime dtEditEndDate = AppGlobal.StrToDate(EditEndDate);

            optionTree = "AND CommID = " + Bp.LoginCommID + " ";
            optionTree = optionTree + " AND UserCode = '" + Bp.LoginUserCode + "' and StatType = 0 ";
            if (isSqlData == "-1")
            {
                // For "-1" the sum query below still runs, but "AND 1<0 " matches nothing, so the
                // single result row holds NULL sums. Bp.LoginExcelSQL is set after this branch, so
                // here it receives "AND 1<0 " instead of being cleared.
                optionTree = "AND 1<0 ";
            }
            else
            {
                string strSearchFlag = AppGlobal.GetViewSearchFlag(CostIDs, RoomIDs, ParkIDs);

                RegionSNums = SqlIdList(RegionSNums);
                StanIDs = SqlIdList(StanIDs);
                CarparkIDs = SqlIdList(CarparkIDs);
                CostIDs = SqlIdList(CostIDs);
                RoomIDs = SqlIdList(RoomIDs);
                ParkIDs = SqlIdList(ParkIDs);
                // CustTypeID and ChargeTypeID become numeric text; a value that converts to 0 then
                // adds no clause below.
                CustTypeID = AppGlobal.StrToLong(CustTypeID).ToString();
                ChargeTypeID = AppGlobal.StrToLong(ChargeTypeID).ToString();
                if (RoomID != "")
                {
                    RoomID = AppGlobal.StrToLong(RoomID).ToString();
                }
                if (CustID != "")
                {
                    CustID = AppGlobal.StrToLong(CustID).ToString();
                }

                optionTree = "";
                optionTree = " and CommID = " + commID + " and UserCode = '" + AppGlobal.ChkStr(userCode) + "'";

                if (RegionSNums.ToString() != "")
                {
                    optionTree = optionTree + " and RegionSNum in (" + RegionSNums + ") ";
                }

                if (AppGlobal.StrToLong(CustTypeID) != 0)
                {
                    optionTree = optionTree + " and CustTypeID = " + AppGlobal.ChkStr(CustTypeID) + " ";
                }

                if (AppGlobal.StrToLong(ChargeTypeID) != 0)
                {
                    optionTree = optionTree + " and ChargeTypeID = " + AppGlobal.ChkStr(ChargeTypeID) + " ";
                }

                int intRoomState = AppGlobal.StrToInt(RoomState);
                if (intRoomState != 0)
                {
                    if (intRoomState >= 1000)
                    {
                        intRoomState = (intRoomState % 1000);
                        optionTree = optionTree + " and RoomState = " + AppGlobal.ChkStr(intRoomState.ToString()) + " ";
                    }
                    else
                    {
                        optionTree = optionTree + " and NowRoomState = " + AppGlobal.ChkStr(intRoomState.ToString()) + " ";
                    }
                }

                if (RoomID != "")
                {
                    optionTree = optionTree + " And RoomID = " + AppGlobal.ChkStr(RoomID) + " ";
                }

                if (CustID != "")
                {
                    optionTree = optionTree + " And CustID = " + AppGlobal.ChkStr(CustID) + " ";
                }

                if (Data.Columns.Contains("SearchRange"))
                {
                    int hSearchRange = AppGlobal.StrToInt(row["SearchRange"].ToString());
                    //有账户
                    if (hSearchRange == 1)
                    {
                        optionTree = optionTree + " And BankIDs <> '' and BankAccount <> '' ";
                    }

                    //无账户
                    if (hSearchRange == 2)
                    {
                        optionTree = optionTree + " And (isnull(BankIDs,'') = '' or isnull(BankAccount,'') = '') ";
                    }
                }

                string BankName = "";
                if (Data.Columns.Contains("BankName"))
                {
                    BankName = row["BankName"].ToString();
                    if (BankName != "")
                    {
                        optionTree = optionTree + " And BankName = '" + AppGlobal.ChkStr(BankName) + "' ";
                    }
                }

                if (StanIDs != "")
                {
                    optionTree = optionTree + " And StanID in (" + StanIDs + ") ";                    
                }

                if (CarparkIDs != "")
                {
                    optionTree = optionTree + " And CarparkID in (" + CarparkIDs + ") ";                    
                }

                if (CostIDs != "")
                {
                    optionTree = optionTree + " and CostID in (" + CostIDs + ") ";
                }

                if (RoomIDs != "")
                {
                    optionTree = optionTree + " and RoomID in (" + RoomIDs + ") ";
                }

                if (ParkIDs != "")
                {
                    optionTree = optionTree + " and ParkID in (" + ParkIDs + ") ";
                }

                // 滞纳期
                if (Data.Columns.Contains("Comp_Month") && Data.Columns.Contains("CompSymbol1"))
                {
                    if (row["Comp_Month"].ToString() != "")
                    {
                        int Comp_Month = AppGlobal.StrToInt(row["Comp_Month"].ToString());
                        optionTree = optionTree + " and datediff(month,AccountsDueDate,getdate())  " + SqlCompSymbol(row["CompSymbol1"].ToString()) + " " + Comp_Month + " ";
                    }
                }

                // 欠费总金额
                if (Data.Columns.Contains("Comp_Amount") && Data.Columns.Contains("CompSymbol2"))
                {
                    if (row["Comp_Amount"].ToString() != "")
                    {
                        decimal Comp_Amount = AppGlobal.StrToDec(row["Comp_Amount"].ToString());
                        optionTree = optionTree + " and DebtsAmount " + SqlCompSymbol(row["CompSymbol2"].ToString()) + " " + Comp_Amount + " ";
                    }
                }

                if (IsProperty != "")
                {
                    int intIsProperty = AppGlobal.StrToInt(IsProperty);
                    optionTree = optionTree + " And isnull(IsProperty,0) = " + intIsProperty + " ";
                }

                if (IsPrec != "")
                {
                    int intIsPrec = AppGlobal.StrToInt(IsPrec);
                    optionTree = optionTree + " And isnull(IsPrec,0) = " + intIsPrec + " ";
                }

            }

            Bp.LoginExcelSQL = optionTree;

            string strViewSearchFlag = "view_HSPR_FeesDebtsCutMultiSearch_" + Bp.LoginUserCode + "_FilterABC";

            // The six base amounts are summed without isnull, while the late fee and tax columns
            // are wrapped. SUM skips NULLs either way, so the two forms differ only when every
            // matched value is NULL, giving NULL in one case and 0 in the other. Page 1 with a
            // size of 1 fetches the single aggregate row.
            Ds = BaseGetData.GetDataList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount,
                 1, 1, "DueAmount,PaidAmount,PrecAmount,WaivAmount,RefundAmount,DebtsAmount,LateFeeAmount,DueAmountTax,DueAmountTaxAmount,DebtsAmountTax,DebtsAmountTaxAmount,WaivAmountTax,WaivAmountTaxAmount,PrecAmountTax,PrecAmountTaxAmount,PaidAmountTax,PaidAmountTaxAmount,LateFeeAmountTax,LateFeeAmountTaxAmount", 0, "select sum(DueAmount) as DueAmount,sum(PaidAmount) as PaidAmount,sum(PrecAmount) as PrecAmount,sum(WaivAmount) as        WaivAmount ,sum(RefundAmount) as RefundAmount ,sum(DebtsAmount) as DebtsAmount,sum(isnull(LateFeeAmount,0)) as LateFeeAmount ,sum(isnull(DueAmountTax,0)) as DueAmountTax,sum(isnull(DueAmountTaxAmount, 0)) as DueAmountTaxAmount,sum(isnull(DebtsAmountTax, 0)) as DebtsAmountTax,sum(isnull(DebtsAmountTaxAmount, 0)) as DebtsAmountTaxAmount,sum(isnull(WaivAmountTax, 0)) as WaivAmountTax,sum(isnull(WaivAmountTaxAmount, 0)) as WaivAmountTaxAmount,sum(isnull(PrecAmountTax, 0)) as PrecAmountTax ,sum(isnull(PrecAmountTaxAmount, 0)) as PrecAmountTaxAmount,sum(isnull(PaidAmountTax, 0)) as PaidAmountTax,sum(isnull(PaidAmountTaxAmount, 0)) as PaidAmountTaxAmount,sum(isnull(LateFeeAmountTax, 0)) as LateFeeAmountTax,sum(isnull(LateFeeAmountTaxAmount, 0)) as LateFeeAmountTaxAmount  from " + strViewSearchFlag + " where 1=1 " + optionTree, "DueAmount");

            easyGridResult = JSONHelper.ToEasyUiGrid(Ds);

            return easyGridResult;

        }

        #endregion

        #region 欠费账龄统计

        // 欠费账龄统计-表头
        private string NewFeesDebtCutSearch3(DataTable Data)
        {
            // Builds the ageing grid with one column pair per cost item. A refresh ("1") stores
            // the chosen cost, room and parking IDs under a new StatID and runs the statistics
            // procedure. It then walks the FeesDebtsCutSearchSec steps of VelneRo in a fixed
            // order: delete, insert items, insert initial fees, update fees per item, update
            // statistics, end. The page comes from
            // view_HSPR_FeesDebtsCutSearchSec_<UserCode>_Filter, and FeesDebtSearch2Result
            // reshapes it.
            DataRow row = Data.Rows[0];

            string easyGridResult = "";
            string optionTree = "";
            DataSet Ds = new DataSet();
            int pageCount;
            int recordCount;

            string connStr = Bp.ContionString_Burst_Charge_Main;
            string isSqlData = row["hiIsSQLData"].ToString();

            string conStr = "";
            int commID = AppGlobal.StrToInt(Bp.LoginCommID);
            int corpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            string userCode = Bp.LoginUserCode;

            // 送帐开始时间
            string EditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                EditBeginDate = row["EditBeginDate"].ToString() + " 0:00:00";
            }

            // 送帐结束时间
            string EditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                EditEndDate = row["EditEndDate"].ToString() + " 23:59:59";
            }

            // 欠费年份
            string nYear = "";
            if (Data.Columns.Contains("nYear"))
            {
                nYear = row["nYear"].ToString();
            }

            // 结算日期
            string CutEndDate = "";
            if (Data.Columns.Contains("FeesStopEndDate"))
            {
                CutEndDate = row["FeesStopEndDate"].ToString() + " 23:59:59";
            }

            // 选择日期汇总 1=应收时间 2=账单发生时间
            int FeesDateType = 1;
            if (Data.Columns.Contains("FeesDateType"))
            {
                FeesDateType = AppGlobal.StrToInt(row["FeesDateType"].ToString());
            }

            // 合并费用
            string strMergeItem = Guid.NewGuid().ToString();
            string strUserCode = Bp.LoginUserCode;

            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDs = row["CostIDs"].ToString();
            }

            string StanIDs = "";
            if (Data.Columns.Contains("StanIDs"))
            {
                StanIDs = row["StanIDs"].ToString();
            }

            string RoomIDs = "";
            if (Data.Columns.Contains("RoomIDs"))
            {
                RoomIDs = row["RoomIDs"].ToString();
            }

            string ParkIDs = "";
            if (Data.Columns.Contains("ParkIDs"))
            {
                ParkIDs = row["ParkIDs"].ToString();
            }

            string RegionSNums = "";
            if (Data.Columns.Contains("RegionSNums"))
            {
                RegionSNums = row["RegionSNums"].ToString();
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

            string RoomState = "";
            if (Data.Columns.Contains("RoomState"))
            {
                RoomState = row["RoomState"].ToString();
            }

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

            string CarparkIDs = "";
            if (Data.Columns.Contains("CarparkIDs"))
            {
                CarparkIDs = row["CarparkIDs"].ToString();
            }

            string IsFreeze = "";
            if (Data.Columns.Contains("IsFreeze"))
            {
                IsFreeze = row["IsFreeze"].ToString();
            }

            string IsProperty = "";
            if (Data.Columns.Contains("IsProperty"))
            {
                IsProperty = row["IsProperty"].ToString();
            }

            string IsPrec = "";
            if (Data.Columns.Contains("IsPrec"))
            {
                IsPrec = row["IsPrec"].ToString();
            }

            string ArrearsSubName = "";
            if (Data.Columns.Contains("ArrearsSubName"))
            {
                ArrearsSubName = row["ArrearsSubName"].ToString();
            }

            // 送帐日期
            DateTime dtEditBeginDate = AppGlobal.StrToDate(EditBeginDate);
            DateTime dtEditEndDate = AppGlobal.StrToDate(EditEndDate);

            //---------------------

            CostIDs = SqlIdList(CostIDs);
            // The lists are normalized before the refresh check because both the refresh and the
            // reshaping step use them.
            StanIDs = SqlIdList(StanIDs);
            RoomIDs = SqlIdList(RoomIDs);
            ParkIDs = SqlIdList(ParkIDs);
            RegionSNums = SqlIdList(RegionSNums);
            // CustTypeID and ChargeTypeID become numeric text. RoomID and CustID are converted
            // only when they are not empty, as in the debt detail handler.
            CustTypeID = AppGlobal.StrToLong(CustTypeID).ToString();
            ChargeTypeID = AppGlobal.StrToLong(ChargeTypeID).ToString();
            if (RoomID != "")
            {
                RoomID = AppGlobal.StrToLong(RoomID).ToString();
            }
            if (CustID != "")
            {
                CustID = AppGlobal.StrToLong(CustID).ToString();
            }

            // FeesDebtSearch2Result replaces dtUser through ref, and it then holds the reshaped
            // table that becomes the JSON rows.
            DataTable dtUser = new DataTable();

            // Only "1" recomputes; the reshaping below runs in every case, "-1" included.
            if (isSqlData == "1")
            {
                // strStatID ties together the Ins* rows and the Statist_Insert record of this run.
                // The text passed to Statist_Insert is the report title.
                string strStatID = Guid.NewGuid().ToString();
                AppGlobal.InsCostID(CostIDs, StanIDs, strUserCode, strStatID, Bp.ContionString_Burst_Charge_Main);
                AppGlobal.InsRoomID(RoomIDs, strUserCode, strStatID, Bp.ContionString_Burst_Charge_Main);
                AppGlobal.InsParkID(ParkIDs, strUserCode, strStatID, Bp.ContionString_Burst_Charge_Main);

                // Statist_Insert
                AppGlobal.Statist_Insert(strStatID, AppGlobal.StrToInt(Bp.LoginCorpID), AppGlobal.StrToInt(Bp.LoginCommID), strUserCode, "欠收费用查询");
                // Run is called with the user code before the statistics procedure, and the Sec
                // steps follow it.
                VelneRo oVelneRo = new VelneRo(connStr);
                oVelneRo.HSPR_New_FeesDebtsCutSearch_Run(strUserCode);

                // 开始计算临时表数据
                BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
                SqlParameter[] prams = 
                {
                    new SqlParameter("@CommID", SqlDbType.VarChar)
                    , new SqlParameter("@UserCode", SqlDbType.VarChar)
                    , new SqlParameter("@FeeDueDate1", SqlDbType.DateTime)
                    , new SqlParameter("@FeeDueDate2", SqlDbType.DateTime)
                    , new SqlParameter("@CutEndDate", SqlDbType.DateTime)
                    , new SqlParameter("@FeesDateType", SqlDbType.SmallInt)
                };
                prams[0].Value = Bp.LoginCommID.ToString();
                prams[1].Value = Bp.LoginUserCode.ToString();
                prams[2].Value = EditBeginDate;
                prams[3].Value = EditEndDate;
                prams[4].Value = CutEndDate;
                prams[5].Value = FeesDateType;

                ELBELIA.DBUtility.DbHelperSQLP Db = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
                Db.RunProcedure("Proc_HSPR_FeesDebtsCutSearch_NewStatic", prams);

                var sec = new VelneRo(connStr);
                // These three calls run in this order before the per-item loop: clear the user's
                // previous rows, add the cost items, then add the initial fees.
                sec.HSPR_New_FeesDebtsCutSearchSec_DeleteMain(AppGlobal.StrToInt(Bp.LoginCommID), strUserCode);
                sec.HSPR_New_FeesDebtsCutSearchSec_InsCostItem(AppGlobal.StrToInt(Bp.LoginCommID), strUserCode);
                sec.HSPR_New_FeesDebtsCutSearchSec_InsInitFees(AppGlobal.StrToInt(Bp.LoginCommID), strUserCode);

                // Selects this user's cost items for the community only; CostIDs is not part of
                // this filter.
                string whereSQL = "  and CommID = " + AppGlobal.StrToInt(Bp.LoginCommID) + " and UserCode = '" + strUserCode + "' ";
                var dtSec = sec.HSPR_New_FeesDebtsCutSearchSec_CostItem_Filter(strUserCode, whereSQL);
                // intSec advances only for rows whose CostID converts to a nonzero value. Rows
                // with CostID 0, 12 and 15 give 12 the number 1 and 15 the number 2. Each number
                // goes to FeesUpdateOne along with the IsProperty and IsPrec flags as integers.
                int intSec = 0;
                foreach (DataRow dr in dtSec.Rows)
                {
                    long SecCostID = AppGlobal.StrToLong(dr["CostID"].ToString());
                    if (SecCostID == 0)
                    {
                        continue;
                    }

                    intSec += 1;
                    sec.HSPR_New_FeesDebtsCutSearchSec_FeesUpdateOne(AppGlobal.StrToInt(Bp.LoginCommID), strUserCode
                        , SecCostID, AppGlobal.StrToInt(IsProperty), AppGlobal.StrToInt(IsPrec), intSec);
                }
                dtSec.Dispose();

                // After every item is updated, statistics are updated once and the Sec run is
                // ended for the user.
                sec.HSPR_New_FeesDebtsCutSearchSec_UpdateStatist(AppGlobal.StrToInt(Bp.LoginCommID), strUserCode);
                sec.HSPR_New_FeesDebtsCutSearchSec_End(strUserCode);
            }
            //---------------------

            optionTree = " and CommID = " + commID + " and UserCode = '" + userCode + "' ";

            if (isSqlData == "-1")
            {
                // For "-1" the query still runs with " and 1<0". No data rows match, but the
                // column headers are still built from the user's cost item list.
                optionTree = " and 1<0";

                Bp.LoginExcelSQL = optionTree;

                string strViewSearchFlag = "view_HSPR_FeesDebtsCutSearchSec_" + userCode + "_Filter";

                Ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, optionTree,
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "StatID",
                0, strViewSearchFlag, "StatID");

                // FeesDebtSearch2Result replaces dtUser and reads the user's cost items again to
                // build the headers.
                FeesDebtSearch2Result(CostIDs, ref dtUser, Ds);

                // Tables[1].Rows[0]["TotalSize"] gives the total row count for the grid; the code
                // expects GetList to return that second table.
                easyGridResult = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(Ds.Tables[1].Rows[0]["TotalSize"].ToString()), dtUser);
            }
            else
            {
                // This filter covers region, customer type, charge type, room state, room,
                // customer and bank terms. The cost, standard and parking lists are not in it and
                // reach the database only through the refresh's Ins* calls. CostIDs also limits
                // the header list.
                optionTree = " and CommID = " + commID + " and UserCode = '" + userCode + "' ";

                if (RegionSNums.ToString() != "")
                {
                    optionTree = optionTree + " and RegionSNum in (" + RegionSNums + ") ";
                }

                if (AppGlobal.StrToLong(CustTypeID) != 0)
                {
                    optionTree = optionTree + " and CustTypeID = " + CustTypeID + " ";
                }

                if (AppGlobal.StrToLong(ChargeTypeID) != 0)
                {
                    optionTree = optionTree + " and ChargeTypeID = " + ChargeTypeID + " ";
                }

                int intRoomState = AppGlobal.StrToInt(RoomState);
                if (intRoomState != 0)
                {
                    if (intRoomState >= 1000)
                    {
                        intRoomState = (intRoomState % 1000);
                        optionTree = optionTree + " and RoomState = " + intRoomState + " ";
                    }
                    else
                    {
                        optionTree = optionTree + " and NowRoomState = " + intRoomState + " ";
                    }
                }

                // RoomIDs and RoomID both apply when both are set, so a RoomID outside the list
                // yields no rows.
                if (RoomIDs != "")
                {
                    optionTree = optionTree + " And RoomID in (" + RoomIDs + ") ";
                }

                if (RoomID != "")
                {
                    optionTree = optionTree + " And RoomID = " + RoomID + " ";
                }

                if (CustID != "")
                {
                    optionTree = optionTree + " And CustID = " + CustID + " ";
                }

                if (Data.Columns.Contains("SearchRange"))
                {
                    int hSearchRange = AppGlobal.StrToInt(row["SearchRange"].ToString());
                    //有账户
                    if (hSearchRange == 1)
                    {
                        optionTree = optionTree + " And BankIDs <> '' and BankAccount <> '' ";
                    }

                    //无账户
                    if (hSearchRange == 2)
                    {
                        optionTree = optionTree + " And (isnull(BankIDs,'') = '' or isnull(BankAccount,'') = '') ";
                    }
                }

                string BankName = "";
                if (Data.Columns.Contains("BankName"))
                {
                    BankName = row["BankName"].ToString();
                    if (BankName != "")
                    {
                        optionTree = optionTree + " And BankName = '" + SqlStr(BankName) + "' ";
                    }
                }

                Bp.LoginExcelSQL = optionTree;

                string strViewSearchFlag = "view_HSPR_FeesDebtsCutSearchSec_" + userCode + "_Filter";

                Ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, optionTree,
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "StatID", 0, strViewSearchFlag, "StatID");

                FeesDebtSearch2Result(CostIDs, ref dtUser, Ds);

                easyGridResult = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(Ds.Tables[1].Rows[0]["TotalSize"].ToString()), dtUser);
            }

            return easyGridResult;
        }

        // 欠费账龄统计-满足条件费用表头
        private void FeesDebtSearch2Result(string strCostIDs, ref DataTable EasyGridTable, DataSet Ds)
        {
            // 费用项
            string optionFee = "  and CommID = " + Bp.LoginCommID + " and UserCode = '" + Bp.LoginUserCode + "' ";
            // Reshapes the paged ageing rows into the display table. Columns are seven fixed
            // customer and room fields, then an arrears column and an arrears-period column per
            // cost item, then total arrears, total period and prepaid balance. Item values come
            // from source columns b<i> and e<i>, where i is the item's position in dt, so the
            // third listed item reads b3 and e3. Only CommID, UserCode and, when given, strCostIDs
            // limit the item list.
            if (strCostIDs != "")
            {
                // strCostIDs usually arrives already normalized. SqlIdList on its own output gives
                // the same text, so "7,12" stays "7,12".
                optionFee = optionFee + " and CostID in (" + SqlIdList(strCostIDs) + ") ";
            }

            VelneRo oVelneRo = new VelneRo(Bp.ContionString_Burst_Charge_Main);
            var dt = oVelneRo.HSPR_New_FeesDebtsCutSearchSec_CostItem_Filter(Bp.LoginUserCode, optionFee);

            // 拼凑Table
            EasyGridTable = new DataTable();

            // Fixed columns in display order are customer name, region, room code, room name,
            // building area, room state and phone, all typed as string.
            EasyGridTable.Columns.Add("客户名称", typeof(string));
            EasyGridTable.Columns.Add("组团区域", typeof(string));
            EasyGridTable.Columns.Add("房屋编号", typeof(string));
            EasyGridTable.Columns.Add("房屋名称", typeof(string));
            EasyGridTable.Columns.Add("建筑面积", typeof(string));
            EasyGridTable.Columns.Add("房屋状态", typeof(string));
            EasyGridTable.Columns.Add("联系电话", typeof(string));

            foreach (DataRow dr in dt.Rows)
            {
                string strCostName = dr["CostName"].ToString();
                // A name shared by several items gets its CostSNum appended, so two items named
                // Water with CostSNum 01 and 02 become Water-01 and Water-02. SqlStr doubles
                // quotes, which a DataTable.Select expression also reads as an escaped quote. An
                // item with an empty name gets no columns.
                if (dt.Select(" CostName = '" + SqlStr(strCostName) + "'").Count() > 1)
                {
                    strCostName = strCostName + "-" + dr["CostSNum"].ToString();
                }
                if (strCostName != "")
                {
                    // Names pass through RlpColName, so the value loop must build them the same
                    // way to find these columns.
                    EasyGridTable.Columns.Add(RlpColName(strCostName) + "欠费", typeof(string));
                    EasyGridTable.Columns.Add(RlpColName(strCostName) + "欠费期间", typeof(string));
                }
            }

            // Totals and the prepaid balance close the column list, after every item pair.
            EasyGridTable.Columns.Add("合计欠费", typeof(string));
            EasyGridTable.Columns.Add("合计欠费期间", typeof(string));
            EasyGridTable.Columns.Add("预交余额", typeof(string));

            // 赋值
            foreach (DataRow drs in Ds.Tables[0].Rows)
            {
                // drr is added only after every field is set. A row that throws, for example on a
                // missing b<i> column, is logged and left out instead of being added half-filled.
                try
                {
                    DataRow drr = EasyGridTable.NewRow();
                    drr["客户名称"] = drs["CustName"].ToString();
                    drr["房屋编号"] = drs["RoomSign"].ToString();
                    drr["房屋名称"] = drs["RoomName"].ToString();
                    drr["组团区域"] = drs["RegionName"].ToString();
                    drr["建筑面积"] = drs["BuildArea"].ToString();
                    drr["房屋状态"] = drs["StateName"].ToString();
                    drr["联系电话"] = drs["MobilePhone"].ToString();

                    int i = 0;
                    foreach (DataRow drsec in dt.Rows)
                    {
                        string strSecCostName = drsec["CostName"].ToString();
                        if (dt.Select(" CostName = '" + SqlStr(strSecCostName) + "'").Count() > 1)
                        {
                            strSecCostName = strSecCostName + "-" + drsec["CostSNum"].ToString();
                        }

                        // i advances for every item row, including those skipped by the Contains
                        // checks, so it stays equal to the item's position in dt.
                        i += 1;

                        // The Contains checks skip items whose empty name produced no columns;
                        // their b<i> and e<i> values are then never read.
                        if (drr.Table.Columns.Contains(RlpColName(strSecCostName) + "欠费"))
                        {
                            drr[RlpColName(strSecCostName) + "欠费"] = drs["b" + i.ToString()].ToString();
                        }

                        if (drr.Table.Columns.Contains(RlpColName(strSecCostName) + "欠费期间"))
                        {
                            drr[RlpColName(strSecCostName) + "欠费期间"] = drs["e" + i.ToString()].ToString();
                        }
                    }
                    // TotalAmount, TotalPeriod and PrecAmount fill the three closing columns.
                    drr["合计欠费"] = drs["TotalAmount"].ToString();
                    drr["合计欠费期间"] = drs["TotalPeriod"].ToString();
                    drr["预交余额"] = drs["PrecAmount"].ToString();
                    EasyGridTable.Rows.Add(drr);
                }
                catch(Exception ex)
                {
                    // The exception is written through Logger.Current, and the loop moves on to
                    // the next source row.
                    Logger.Current.WriteLog(ex.ToString());
                }
            }
        }

        // 列名替换
        private string RlpColName(string ColName)
        {
            // Replaces ASCII parentheses with full-width ones, so "Fee(A)" becomes "Fee（A）"; other
            // characters pass through unchanged.
            ColName = ColName.Replace("(", "（");
            ColName = ColName.Replace(")", "）");

            return ColName;
        }        
        
        #endregion

        #region 欠费按组团汇总

        // 欠费按组团汇总
        private string NewFeesDebtCutSearch7(DataTable Data)
        {
            // Summarizes arrears by region. A refresh ("1") fills any empty list from the
            // database, reruns the statistics procedure and clears the user's summary once. Then,
            // for each region, it initializes the region and adds the amounts of every cost item
            // and room state pair. The page comes from view_HSPR_FeesDebtsCutSearchEight_Filter by
            // CommID and UserCode. The Statist record opened with strMergeItem is removed at the
            // end of the refresh.
            DataRow row = Data.Rows[0];

            string easyGridResult = "";
            string optionTree = "";
            DataSet Ds = new DataSet();
            int pageCount;
            int recordCount;

            string connStr = Bp.ContionString_Burst_Charge_Main;
            string isSqlData = row["hiIsSQLData"].ToString();

            string conStr = "";
            int commID = AppGlobal.StrToInt(Bp.LoginCommID);
            int corpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            string userCode = Bp.LoginUserCode;

            // 送帐开始时间
            string EditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                EditBeginDate = row["EditBeginDate"].ToString() + " 0:00:00";
            }

            // 送帐结束时间
            string EditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                EditEndDate = row["EditEndDate"].ToString() + " 23:59:59";
            }

            // 欠费年份
            string nYear = "";
            if (Data.Columns.Contains("nYear"))
            {
                nYear = row["nYear"].ToString();
            }

            // 结算日期
            string CutEndDate = "";
            if (Data.Columns.Contains("FeesStopEndDate"))
            {
                CutEndDate = row["FeesStopEndDate"].ToString() + " 23:59:59";
            }

            // 选择日期汇总 1=应收时间 2=账单发生时间
            int FeesDateType = 1;
            if (Data.Columns.Contains("FeesDateType"))
            {
                FeesDateType = AppGlobal.StrToInt(row["FeesDateType"].ToString());
            }

            // 合并费用
            string strMergeItem = Guid.NewGuid().ToString();
            string strUserCode = Bp.LoginUserCode;

            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDs = row["CostIDs"].ToString();
            }

            string StanIDs = "";
            if (Data.Columns.Contains("StanIDs"))
            {
                StanIDs = row["StanIDs"].ToString();
            }

            string RoomIDs = "";
            if (Data.Columns.Contains("RoomIDs"))
            {
                RoomIDs = row["RoomIDs"].ToString();
            }

            string ParkIDs = "";
            if (Data.Columns.Contains("ParkIDs"))
            {
                ParkIDs = row["ParkIDs"].ToString();
            }

            string RegionSNums = "";
            if (Data.Columns.Contains("RegionSNums"))
            {
                RegionSNums = row["RegionSNums"].ToString();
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

            string RoomState = "";
            if (Data.Columns.Contains("RoomState"))
            {
                RoomState = row["RoomState"].ToString();
            }

            // RoomStates, a comma list, drives the room state loop of the refresh below.
            string RoomStates = "";
            if (Data.Columns.Contains("RoomStates"))
            {
                RoomStates = row["RoomStates"].ToString();
            }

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

            string CarparkIDs = "";
            if (Data.Columns.Contains("CarparkIDs"))
            {
                CarparkIDs = row["CarparkIDs"].ToString();
            }

            string IsFreeze = "";
            if (Data.Columns.Contains("IsFreeze"))
            {
                IsFreeze = row["IsFreeze"].ToString();
            }

            string IsProperty = "";
            if (Data.Columns.Contains("IsProperty"))
            {
                IsProperty = row["IsProperty"].ToString();
            }

            string IsPrec = "";
            if (Data.Columns.Contains("IsPrec"))
            {
                IsPrec = row["IsPrec"].ToString();
            }

            string ArrearsSubName = "";
            if (Data.Columns.Contains("ArrearsSubName"))
            {
                ArrearsSubName = row["ArrearsSubName"].ToString();
            }

            // 送帐日期
            DateTime dtEditBeginDate = AppGlobal.StrToDate(EditBeginDate);
            DateTime dtEditEndDate = AppGlobal.StrToDate(EditEndDate);

            DataTable dtUser = new DataTable();

            if (isSqlData == "1")
            {
                // Registers the run under strMergeItem; Statist_Del at the end of this branch
                // removes the same record.
                AppGlobal.Statist_Insert(strMergeItem, corpID, commID, userCode, "欠收费用按组团汇总");

                //判断费用id是否为空、不为空可用下面语句
                if (CostIDs == "")
                {
                    CostIDs = "";
                    // An empty CostIDs becomes every CostID of the community whose IsDelete is 0
                    // or NULL, comma-joined in the order returned. Regions below are filled the
                    // same way from RegionSNum.
                    DBComTables.Charges.TbHSPRCostItem oCondCost = new DBComTables.Charges.TbHSPRCostItem();
                    oCondCost.SQLEx = " and CommID = " + commID + " and isnull(IsDelete,0) = 0 ";
                    VelneRo oVelneRo = new VelneRo(connStr);
                    DataTable dtCost = oVelneRo.HSPR_CostItem_Base_Filter(ref oCondCost);
                    foreach (DataRow dr in dtCost.Rows)
                    {
                        if (CostIDs != "")
                        {
                            CostIDs = CostIDs + "," + dr["CostID"].ToString();
                        }
                        else
                        {
                            CostIDs = dr["CostID"].ToString();
                        }
                    }
                    dtCost.Dispose();
                }

                //判断组团id是否为空    ------------ 始 ----------
                if (RegionSNums == "")
                {
                    RegionSNums = "";
                    DBComTables.House.TbHSPRRegion oCondRegion = new DBComTables.House.TbHSPRRegion();
                    oCondRegion.SQLEx = " and CommID = " + commID + " and isnull(IsDelete,0) = 0 ";
                    VelneRo oVelneRo = new VelneRo(connStr);


                    DataTable dtRegion = oVelneRo.HSPR_Region_Base_Filter(ref oCondRegion);

                    foreach (DataRow dr in dtRegion.Rows)
                    {
                        if (RegionSNums != "")
                        {
                            RegionSNums = RegionSNums + "," + dr["RegionSNum"].ToString();
                        }
                        else
                        {
                            RegionSNums = dr["RegionSNum"].ToString();
                        }
                    }
                    dtRegion.Dispose();
                }


                var oTbHSPR_RoomState = new DBComTables.House.TbHSPRRoomState();

                // Room states are filtered only on IsDelete, with no CommID condition, unlike cost
                // items and regions.
                oTbHSPR_RoomState.SQLEx = " and isnull(IsDelete,0) = 0 ";
                //判断房屋状态是否为空
    
                if (RoomStates == "")
                {
                    RoomStates = "";
                    VelneRo oVelneRo = new VelneRo(connStr);
                    DataTable dtRoomState = oVelneRo.HSPR_RoomState_Filter(ref oTbHSPR_RoomState);
                    foreach (DataRow dr in dtRoomState.Rows)
                    {
                        if (RoomStates != "")
                        {
                            RoomStates = RoomStates + "," + dr["RoomState"].ToString();
                        }
                        else
                        {
                            RoomStates = dr["RoomState"].ToString();
                        }
                    }
                    dtRoomState.Dispose();
                }

                // Each list becomes an array. An empty list leaves a one-element array holding "",
                // so its loop still runs once on that entry.
                string[] arrCostID = { "" };
                int intArrCostIDLength = 0;
                if (CostIDs != "")
                {
                    arrCostID = CostIDs.Split(',');
                    intArrCostIDLength = arrCostID.Length;
                }

                string[] arrBuildSNum = { "" };
                int intBuildSNumLength = 0;
                if (RegionSNums != "")
                {
                    // arrBuildSNum is filled from RegionSNums, so its entries are region numbers,
                    // which are later sent as @RegionSNum.
                    arrBuildSNum = RegionSNums.Split(',');
                    intBuildSNumLength = arrBuildSNum.Length;
                }

                string[] arrRoomState = { "" };
                int intRoomStateLength = 0;
                if (RoomStates != "")
                {
                    arrRoomState = RoomStates.Split(',');
                    intRoomStateLength = arrRoomState.Length;
                }
                //------------ 终 ----------


                VelneRo oVelneRoNew = new VelneRo(connStr);
                // As in NewFeesDebtCutSearch3, Run is called with the user code before the
                // statistics procedure.
                oVelneRoNew.HSPR_New_FeesDebtsCutSearch_Run(strUserCode);

                // 开始计算临时表数据
                BusinessRule.DbHelperSQL.ConnectionString = Bp.ContionString_Burst_Charge_Main;
                // Same statistics procedure and parameters as NewFeesDebtCutSearch1, run before
                // the region loop reads its results.
                SqlParameter[] prams = 
                {
                    new SqlParameter("@CommID", SqlDbType.VarChar)
                    , new SqlParameter("@UserCode", SqlDbType.VarChar)
                    , new SqlParameter("@FeeDueDate1", SqlDbType.DateTime)
                    , new SqlParameter("@FeeDueDate2", SqlDbType.DateTime)
                    , new SqlParameter("@CutEndDate", SqlDbType.DateTime)
                    , new SqlParameter("@FeesDateType", SqlDbType.SmallInt)
                };
                prams[0].Value = Bp.LoginCommID.ToString();
                prams[1].Value = Bp.LoginUserCode.ToString();
                prams[2].Value = EditBeginDate;
                prams[3].Value = EditEndDate;
                prams[4].Value = CutEndDate;
                prams[5].Value = FeesDateType;

                ELBELIA.DBUtility.DbHelperSQLP Db = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
                Db.RunProcedure("Proc_HSPR_FeesDebtsCutSearch_NewStatic", prams);


                //延续汇总欠收 ==========

                // 只删一遍
                oVelneRoNew.HSPR_FeesDebtsCutSearchEight_DeleteMain(commID, strUserCode);

                // Work grows as regions × cost items × room states. For example, 3 regions, 10
                // items and 4 states mean 3 InsInit procedure calls and 120 ListFilter queries,
                // each followed by one InsUpdate per returned row.
                foreach (string strBuildSNum in arrBuildSNum)
                {
                    int intBuildSNum = AppGlobal.StrToInt(strBuildSNum);

                    // Each region gets its own InsInit call before its items and states are
                    // processed.
                    SqlParameter[] _prams = 
                    {
                      new SqlParameter("@CommID", SqlDbType.VarChar)
                    , new SqlParameter("@UserCode", SqlDbType.VarChar)
                    , new SqlParameter("@RegionSNum", SqlDbType.Int)
                    };

                    _prams[0].Value = commID;
                    _prams[1].Value = strUserCode;
                    _prams[2].Value = intBuildSNum;

                    ELBELIA.DBUtility.DbHelperSQLP _db = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
                    _db.RunProcedure("Proc_HSPR_New_FeesDebtsCutSearchEight_InsInit", _prams);
                    

                    foreach (string strCostID in arrCostID)
                    {
                        foreach (string strRoomState in arrRoomState)
                        {
                            long lngCostID = AppGlobal.StrToLong(strCostID);
                            int intRoomState = AppGlobal.StrToInt(strRoomState);
                            // A pair is skipped when the cost, region or room state number is zero
                            // or less. A region whose number is not positive still gets its
                            // InsInit call above, but no amounts.
                            if (lngCostID <= 0 || intBuildSNum <= 0 || intRoomState <= 0)
                            {
                                continue;
                            }

                            // ListFilter returns the amount rows for one cost item, region and
                            // room state. Each amount is converted with AppGlobal.StrToDec before
                            // the write.
                            DataTable dtAmount = oVelneRoNew.HSPR_New_FeesDebtsCutSearchEight_ListFilter(commID, strUserCode, lngCostID, intBuildSNum, intRoomState);
                            foreach (DataRow dr in dtAmount.Rows)
                            {
                                decimal numDueAmount = AppGlobal.StrToDec(dr["DueAmount"].ToString());
                                decimal numWaivAmount = AppGlobal.StrToDec(dr["WaivAmount"].ToString());
                                decimal numPaidAmount = AppGlobal.StrToDec(dr["PaidAmount"].ToString());
                                decimal numPrecAmount = AppGlobal.StrToDec(dr["PrecAmount"].ToString());
                                decimal numDebtsAmount = AppGlobal.StrToDec(dr["DebtsAmount"].ToString());
                                decimal numRefundAmount = AppGlobal.StrToDec(dr["RefundAmount"].ToString());
                                decimal numLateFeeAmount = AppGlobal.StrToDec(dr["LateFeeAmount"].ToString());

                                // InsUpdate receives the region number but not the cost item or
                                // room state, so rows from different items and states are written
                                // under the same region key.
                                oVelneRoNew.HSPR_FeesDebtsCutSearchEight_InsUpdate(commID, strUserCode, intBuildSNum, numDueAmount, numWaivAmount, numPaidAmount, numPrecAmount, numDebtsAmount, numRefundAmount, numLateFeeAmount);
                            }
                            dtAmount.Dispose();
                        }
                    }
                }
                
                // Runs once after every region is done; the Statist record is then removed.
                oVelneRoNew.HSPR_FeesDebtsCutSearchEight_UpdateStatist(commID, strUserCode);

                AppGlobal.Statist_Del(strMergeItem);
            }
            // Base filter for the read. It is saved to Bp.LoginExcelSQL before the "-1" override,
            // so that case still stores this filter.
            optionTree = " and CommID = " + commID + " and UserCode = '" + userCode + "' ";

            string strViewSearchFlag = "view_HSPR_FeesDebtsCutSearchEight_Filter";

            Bp.LoginExcelSQL = optionTree;

            if (isSqlData == "-1")
            {
                optionTree = " and 1<0";
            }

            // The query runs for "-1" too, with " and 1<0" matching nothing, so the grid gets the
            // view's columns and no rows.
            Ds = BaseGetData.GetList(connStr, out pageCount, out recordCount, optionTree,
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "StatID", 0,
                strViewSearchFlag, "StatID");

            DataTable dt = Ds.Tables[0];
            // Tables[0] holds the page rows, and Tables[1] holds the TotalSize row, which is
            // passed as the grid's total count.
            easyGridResult = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(Ds.Tables[1].Rows[0]["TotalSize"].ToString()), dt);

            return easyGridResult;
        }

        #endregion

        #region 欠费催缴汇总


        // 欠费催缴汇总
        private string NewFeesDebtCutSearch9(DataTable Data)
        {
            // Lists per-room dunning summary rows. Selected local CostIDs are first mapped to
            // CorpCostID values. A refresh ("1") then runs
            // Proc_StatisReport_ReceivableAging_For_Room with them and the settle and dunning
            // dates. The page comes from view_StatisReport_ReceivableAging_For_Room, sorted by
            // CustID and RoomID with ID as the key.
            DataRow row = Data.Rows[0];

            string easyGridResult = "";
            string optionTree = "";
            DataSet Ds = new DataSet();
            int pageCount;
            int recordCount;

            string connStr = Bp.LoginSQLConnStr;
            string isSqlData = row["hiIsSQLData"].ToString();

            string conStr = "";
            int commID = AppGlobal.StrToInt(Bp.LoginCommID);
            string userCode = Bp.LoginUserCode;
            
            // 结算日期
            string FeesStopEndDate = "";
            if (Data.Columns.Contains("FeesStopEndDate"))
            {
                // Both dates get 23:59:59, so each one covers its whole day when sent to its
                // DateTime parameter.
                FeesStopEndDate = row["FeesStopEndDate"].ToString() + " 23:59:59";
            }

            // 催缴日期
            string PaymentTime = "";
            if (Data.Columns.Contains("PaymentTime"))
            {
                PaymentTime = row["PaymentTime"].ToString() + " 23:59:59";
            }

            #region 兼容企管费用编码

            string strCostID = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                strCostID = row["CostIDs"].ToString();
            }

            // Maps local cost IDs to CorpCostID. Items with CorpCostID 5 and 9 build "5,9,", and
            // the Substring drops the final comma to leave "5,9". When no item matches, strCostID
            // keeps the raw text as sent, not the normalized list.
            if (strCostID != "")
            {
                DBComTables.Charges.TbHSPRCostItem dscost = new TbHSPRCostItem();
                dscost.SQLEx = " and CostID in(" + SqlIdList(strCostID) + ") ";
                // This lookup is the only use of the Read connection string in this class; every
                // other call goes to Main or to LoginSQLConnStr.
                DataTable dt = new VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_CostItem_Base_Filter(ref dscost);
                if (dt.Rows.Count > 0)
                {
                    string strCorpCostID = "";
                    foreach (DataRow dr in dt.Rows)
                    {
                        strCorpCostID = strCorpCostID + dr["CorpCostID"].ToString() + ",";
                    }
                    strCorpCostID = strCorpCostID.Substring(0, strCorpCostID.Length - 1);
                    strCostID = strCorpCostID;
                }
            }

            #endregion

            // As elsewhere, only "1" refreshes. Other values except "-1" read the view as it was
            // last written.
            if (isSqlData == "1")
            {
                BusinessRule.DbHelperSQL.ConnectionString = Bp.ContionString_Burst_Charge_Main;
                SqlParameter[] prams = 
                {
                      new SqlParameter("@CommIDs", SqlDbType.VarChar)
                    , new SqlParameter("@UserCode", SqlDbType.VarChar)
                    , new SqlParameter("@CorpCostIDs", SqlDbType.VarChar)
                    , new SqlParameter("@FeesEndDate", SqlDbType.DateTime)
                    , new SqlParameter("@PaymentsDate", SqlDbType.DateTime)
                };
                prams[0].Value = Bp.LoginCommID.ToString();
                prams[1].Value = Bp.LoginUserCode.ToString();
                // @CorpCostIDs gets the mapped list, the raw text when nothing matched, or "" when
                // no CostIDs were sent.
                prams[2].Value = strCostID;
                prams[3].Value = FeesStopEndDate;
                prams[4].Value = PaymentTime;

                ELBELIA.DBUtility.DbHelperSQLP Db = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
                Db.RunProcedure("Proc_StatisReport_ReceivableAging_For_Room", prams);
            }

            optionTree = "AND CommID = " + Bp.LoginCommID + " ";
            optionTree = optionTree + " AND UserCode = '" + Bp.LoginUserCode + "' ";

            if (isSqlData == "-1")
            {
                // For "-1" no query runs: the empty DataSet is serialized and Bp.LoginExcelSQL is
                // cleared.
                optionTree = "AND 1<0 ";
                Bp.LoginExcelSQL = "";
                easyGridResult = JSONHelper.ToEasyUiGrid(Ds);
            }
            else
            {
                Bp.LoginExcelSQL = optionTree;

                String strViewSearchFlag = "view_StatisReport_ReceivableAging_For_Room";

                Ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, optionTree,
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "CustID,RoomID", 0, strViewSearchFlag, "ID");

                easyGridResult = JSONHelper.ToEasyUiGrid(Ds);
            }

            return easyGridResult;
        }

        #endregion

        #region 滞纳金统计

        // 滞纳金统计-易列表
        /// <summary>
        /// 执行计算
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartDebLateFeesTask(DataTable Data)
        {
            // Resets or creates the progress row, then starts the report job through ExecuteStat.
            // The user code here comes from a new BasePage, not from Bp. The row is found by that
            // code plus the fixed task name, the same pair that TakeDebLateFeesProgress queries,
            // and a row is inserted only when that pair has none. The method returns "true" on
            // both paths.
            BasePage bp = new BasePage();

            DataRow row = Data.Rows[0];

            // 进度条开始
            #region 保存进度条初始化

            ELBELIA.Model.Task.Tb_Task tb_task = new ELBELIA.Model.Task.Tb_Task();
            // Id, Amount 100 and Curr 0 are used only when no row exists yet.
            // TakeDebLateFeesProgress treats a Curr of exactly 100, the Amount set here, as
            // finished.
            tb_task.Id = Guid.NewGuid().ToString();
            tb_task.UserCode = bp.LoginUserCode.ToString();
            tb_task.StartDate = DateTime.Now;
            tb_task.TaskName = "未收违约金明细";
            tb_task.MessageInfo = "初始化报表";
            tb_task.SqlEx = "";
            tb_task.Amount = 100;
            tb_task.Curr = 0;
            string tb_Task = "true";
            using (IDbConnection conn = new SqlConnection(bp.ContionString_Burst_Charge_Main))
            {
                // The lookup goes through DbHelperSQLP with the user code and task name written
                // into the SQL text. When several rows match, only the first is used.
                DataTable dt_data = new ELBELIA.DBUtility.DbHelperSQLP(bp.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='"
                    + tb_task.UserCode.ToString() + "' AND TaskName='" + tb_task.TaskName.ToString() + "'").Tables[0];

                if (dt_data.Rows.Count > 0)
                {
                    string id = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                    // Reloads the row as a Tb_Task by Id through Dapper so that DapperExtensions'
                    // Update can write it back. Resetting Curr and IsComplete to 0 stops
                    // TakeDebLateFeesProgress from reading a 100 left by a previous run.
                    Tb_Task task = conn.Query<Tb_Task>(id, new { Id = dt_data.Rows[0]["Id"].ToString() }).SingleOrDefault();
                    task.Curr = 0;
                    task.IsComplete = 0;
                    task.MessageInfo = "初始化报表";
                    conn.Update(task);
                }
                else
                {
                    // A first run for this user inserts the new row with the values set above.
                    conn.Insert(tb_task);
                    tb_Task = "true";
                }
            }
            #endregion
            // Called after the progress row is in place, so the first poll finds a row at 0 rather
            // than no row.
            ExecuteStat(Data);
            // 进度条结束
            return tb_Task;
        }

        /// <summary>
        /// 返回进度条
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeDebLateFeesProgress(DataTable Data)
        {
            // Polled for progress. It reads the user's row for the fixed task name and returns it
            // as JSON whatever its state; the new Tb_Task here only supplies UserCode and TaskName
            // for the query. When no row exists, the returned table is empty and nothing else
            // happens.
            DataRow row = Data.Rows[0];

            ELBELIA.Model.Task.Tb_Task tb_task = new ELBELIA.Model.Task.Tb_Task();
            tb_task.Id = Guid.NewGuid().ToString();
            tb_task.UserCode = Bp.LoginUserCode.ToString();
            tb_task.StartDate = DateTime.Now;
            tb_task.TaskName = "未收违约金明细";

            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + tb_task.UserCode.ToString() + "' AND TaskName='" + tb_task.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                int TaskCurr = AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString());
                // The equality is exact. A row at 99 or at 0 is returned without ending the job,
                // and a row that stays at 100 calls Proc_Job_End again on every poll.
                if (TaskCurr == 100)
                {
                    #region 任务完成后结束作业
                    using (IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
		            {
                        // The job name is the user code, an underscore and the report name, so
                        // each user's job has its own name.
                        string _jobName = Bp.LoginUserCode.ToString() + "_未收违约金明细";
                        DynamicParameters parameter = new DynamicParameters();
                        parameter.Add("@UserCode", Bp.LoginUserCode.ToString(),dbType: DbType.String);
                        parameter.Add("@JobName", _jobName, dbType: DbType.String);


                        // Proc_Job_End gets the user code and job name, with a 120-second command
                        // timeout. The row that is returned is the one read before this call.
                        conn.Execute("Proc_Job_End", param: parameter, commandType: CommandType.StoredProcedure, commandTimeout: 120);
		            }
                    #endregion
                }
            }

            // The query result is returned whether or not the job was ended, so the caller sees
            // the task row as it was stored.
            return JSONHelper.FromDataTable(dt);
        }

        // 违约金统计作业启动
        private void ExecuteStat(DataTable Data)
        {
            // Starts the late-fee report as a job instead of running it inline. Only the
            // community, user, the two edit dates, the settle date from FeesStopEndDate and
            // FeesDateType reach the command text.
            DataRow row = Data.Rows[0];

            DataSet Ds = new DataSet();

            string connStr = Bp.LoginSQLConnStr;
            string isSqlData = row["hiIsSQLData"].ToString();

            int commID = AppGlobal.StrToInt(Bp.LoginCommID);
            int corpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            string userCode = Bp.LoginUserCode;

            // 送帐开始时间
            string EditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                EditBeginDate = row["EditBeginDate"].ToString() + " 0:00:00";
            }

            // 送帐结束时间
            string EditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                EditEndDate = row["EditEndDate"].ToString() + " 23:59:59";
            }

            // 欠费年份
            string nYear = "";
            if (Data.Columns.Contains("nYear"))
            {
                nYear = row["nYear"].ToString();
            }

            // 结算日期
            string CutEndDate = "";
            if (Data.Columns.Contains("FeesStopEndDate"))
            {
                CutEndDate = row["FeesStopEndDate"].ToString() + " 23:59:59";
            }

            // 选择日期汇总 1=应收时间 2=账单发生时间
            int FeesDateType = 1;
            if (Data.Columns.Contains("FeesDateType"))
            {
                FeesDateType = AppGlobal.StrToInt(row["FeesDateType"].ToString());
            }

            // 合并费用
            string strMergeItem = Guid.NewGuid().ToString();
            string strUserCode = Bp.LoginUserCode;

            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDs = row["CostIDs"].ToString();
            }

            string StanIDs = "";
            if (Data.Columns.Contains("StanIDs"))
            {
                StanIDs = row["StanIDs"].ToString();
            }

            string RoomIDs = "";
            if (Data.Columns.Contains("RoomIDs"))
            {
                RoomIDs = row["RoomIDs"].ToString();
            }

            string ParkIDs = "";
            if (Data.Columns.Contains("ParkIDs"))
            {
                ParkIDs = row["ParkIDs"].ToString();
            }

            string RegionSNums = "";
            if (Data.Columns.Contains("RegionSNums"))
            {
                RegionSNums = row["RegionSNums"].ToString();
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

            string RoomState = "";
            if (Data.Columns.Contains("RoomState"))
            {
                RoomState = row["RoomState"].ToString();
            }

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

            string CarparkIDs = "";
            if (Data.Columns.Contains("CarparkIDs"))
            {
                CarparkIDs = row["CarparkIDs"].ToString();
            }

            string IsFreeze = "";
            if (Data.Columns.Contains("IsFreeze"))
            {
                IsFreeze = row["IsFreeze"].ToString();
            }

            string IsProperty = "";
            if (Data.Columns.Contains("IsProperty"))
            {
                IsProperty = row["IsProperty"].ToString();
            }

            string IsPrec = "";
            if (Data.Columns.Contains("IsPrec"))
            {
                IsPrec = row["IsPrec"].ToString();
            }

            string ArrearsSubName = "";
            if (Data.Columns.Contains("ArrearsSubName"))
            {
                ArrearsSubName = row["ArrearsSubName"].ToString();
            }

            string BuildSNums = "";
            if (Data.Columns.Contains("BuildSNums"))
            {
                BuildSNums = row["BuildSNums"].ToString();
            }
            //是否计算违约金
            string IsLateFee = "";
            if (Data.Columns.Contains("IsLateFee"))
            {
                IsLateFee = row["IsLateFee"].ToString();
            }

            string hPropertyUses = "";
            if (Data.Columns.Contains("hPropertyUses"))
            {
                hPropertyUses = row["hPropertyUses"].ToString();
            }

            string hPropertyRights = "";
            if (Data.Columns.Contains("hPropertyRights"))
            {
                hPropertyRights = row["hPropertyRights"].ToString();
            }

            string hParkingPropertyRights = "";
            if (Data.Columns.Contains("hParkingPropertyRights"))
            {
                hParkingPropertyRights = row["hParkingPropertyRights"].ToString();
            }

            // 送帐日期
            DateTime dtEditBeginDate = AppGlobal.StrToDate(EditBeginDate);
            DateTime dtEditEndDate = AppGlobal.StrToDate(EditEndDate);
            // One connection serves the Proc_Job_Begin call and is closed when the using block
            // ends.
            using (IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
            {
                #region SQLSERVER下执行SP改为DAPPER动态Sql加Tb_Task更新进度条处理

                // Values are written into one exec statement, each in single quotes after SqlStr.
                // With user U, dates D1 and D2, settle day S and FeesDateType 1, the text reads
                // exec Proc_HSPR_FeesDebtsCutSearch_NewStaticDebtsLateFees
                // @CommID='<community>',@UserCode='U',@FeeDueDate1='D1 0:00:00',@FeeDueDate2='D2
                // 23:59:59',@CutEndDate = 'S 23:59:59',@FeesDateType = '1'.
                string Sql = "exec Proc_HSPR_FeesDebtsCutSearch_NewStaticDebtsLateFees @CommID='" + Bp.LoginCommID.ToString() + "',@UserCode='" + Bp.LoginUserCode.ToString() + "',@FeeDueDate1='" + SqlStr(EditBeginDate) + "',@FeeDueDate2='" + SqlStr(EditEndDate) + "',@CutEndDate = '" + SqlStr(CutEndDate) + "',@FeesDateType = '" + FeesDateType.ToString() + "'";

                DynamicParameters Sqlparameter = new DynamicParameters();
                Sqlparameter.Add("@UserCode", Bp.LoginUserCode.ToString(), dbType: DbType.String);
                Sqlparameter.Add("@ReportName", "未收违约金明细", dbType: DbType.String);
                Sqlparameter.Add("@ExecuteSQL", Sql, dbType: DbType.String);
                // Proc_Job_Begin receives the statement as @ExecuteSQL, along with the report name
                // and user code. The 120-second timeout covers only this call.
                conn.Execute("Proc_Job_Begin", param: Sqlparameter, commandType: CommandType.StoredProcedure, commandTimeout: 120);
                #endregion
            }

        }
        #endregion


        #region 欠费账龄统计_按物业权属、产权属性查询

        // 欠统统计表头-普通操作
        private string NewFeesDebtCutSearch10(DataTable Data)
        {
            // Pages the same per-user FilterABC view as NewFeesDebtCutSearch1 with nearly the same
            // filter. It runs no refresh and matches customer type by CustTypeID instead of
            // CustTypeName, so it reads what the last refresh wrote for this user.
            DataRow row = Data.Rows[0];

            string easyGridResult = "";
            string optionTree = "";
            DataSet Ds = new DataSet();
            int pageCount;
            int recordCount;

            string connStr = Bp.LoginSQLConnStr;
            string isSqlData = row["hiIsSQLData"].ToString();

            string conStr = "";
            conStr = Bp.ContionString_Burst_Charge_Main;

            int commID = AppGlobal.StrToInt(Bp.LoginCommID);
            int corpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            string userCode = Bp.LoginUserCode;

            // 送帐开始时间
            string EditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                EditBeginDate = row["EditBeginDate"].ToString() + " 0:00:00";
            }

            // 送帐结束时间
            string EditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                EditEndDate = row["EditEndDate"].ToString() + " 23:59:59";
            }

            // 欠费年份
            string nYear = "";
            if (Data.Columns.Contains("nYear"))
            {
                nYear = row["nYear"].ToString();
            }

            // 结算日期
            string CutEndDate = "";
            if (Data.Columns.Contains("FeesStopEndDate"))
            {
                CutEndDate = row["FeesStopEndDate"].ToString() + " 23:59:59";
            }

            // 选择日期汇总 1=应收时间 2=账单发生时间
            int FeesDateType = 1;
            if (Data.Columns.Contains("FeesDateType"))
            {
                FeesDateType = AppGlobal.StrToInt(row["FeesDateType"].ToString());
            }

            // 合并费用
            string strMergeItem = Guid.NewGuid().ToString();
            string strUserCode = Bp.LoginUserCode;

            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDs = row["CostIDs"].ToString();
            }

            string StanIDs = "";
            if (Data.Columns.Contains("StanIDs"))
            {
                StanIDs = row["StanIDs"].ToString();
            }

            string RoomIDs = "";
            if (Data.Columns.Contains("RoomIDs"))
            {
                RoomIDs = row["RoomIDs"].ToString();
            }

            string ParkIDs = "";
            if (Data.Columns.Contains("ParkIDs"))
            {
                ParkIDs = row["ParkIDs"].ToString();
            }

            string RegionSNums = "";
            if (Data.Columns.Contains("RegionSNums"))
            {
                RegionSNums = row["RegionSNums"].ToString();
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

            string RoomState = "";
            if (Data.Columns.Contains("RoomState"))
            {
                RoomState = row["RoomState"].ToString();
            }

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

            string CarparkIDs = "";
            if (Data.Columns.Contains("CarparkIDs"))
            {
                CarparkIDs = row["CarparkIDs"].ToString();
            }

            string IsFreeze = "";
            if (Data.Columns.Contains("IsFreeze"))
            {
                IsFreeze = row["IsFreeze"].ToString();
            }

            string IsProperty = "";
            if (Data.Columns.Contains("IsProperty"))
            {
                IsProperty = row["IsProperty"].ToString();
            }

            string IsPrec = "";
            if (Data.Columns.Contains("IsPrec"))
            {
                IsPrec = row["IsPrec"].ToString();
            }

            string ArrearsSubName = "";
            if (Data.Columns.Contains("ArrearsSubName"))
            {
                ArrearsSubName = row["ArrearsSubName"].ToString();
            }

            string BuildSNums = "";
            if (Data.Columns.Contains("BuildSNums"))
            {
                BuildSNums = row["BuildSNums"].ToString();
            }

            string IsLateFee = "";
            if (Data.Columns.Contains("IsLateFee"))
            {
                IsLateFee = row["IsLateFee"].ToString();
            }

            string hPropertyUses = "";
            if (Data.Columns.Contains("hPropertyUses"))
            {
                hPropertyUses = row["hPropertyUses"].ToString();
            }

            string hPropertyRights = "";
            if (Data.Columns.Contains("hPropertyRights"))
            {
                hPropertyRights = row["hPropertyRights"].ToString();
            }

            string hParkingPropertyRights = "";
            if (Data.Columns.Contains("hParkingPropertyRights"))
            {
                hParkingPropertyRights = row["hParkingPropertyRights"].ToString();
            }

            // 送帐日期
            DateTime dtEditBeginDate = AppGlobal.StrToDate(EditBeginDate);
            DateTime dtEditEndDate = AppGlobal.StrToDate(EditEndDate);

            optionTree = "AND CommID = " + Bp.LoginCommID + " ";
            optionTree = optionTree + " AND UserCode = '" + Bp.LoginUserCode + "' and StatType = 0 ";

            // 不能查询SQLServer的情况下
            if (isSqlData == "-1")
            {
                optionTree = "AND 1<0 ";
                // EasyUI下的查询语句必须有CommID、UserCode，否则分页在前后台传参数的时候就会报错..
                // 故此一律按1=2条件查询ViewUser的Top1没有真实数据行数据
                Bp.LoginExcelSQL = "";

                var selectList = new M_view_HSPR_FeesDebtsCutMultiSearch_FilterABC();
                GetEasyUiDs(selectList, ref Ds);
                easyGridResult = JSONHelper.ToEasyUiGrid(Ds);
            }
            else
            {
                // 动态视图
                string strViewSearchFlag = AppGlobal.GetViewSearchFlag(CostIDs, RoomIDs, ParkIDs);

                BuildSNums = SqlIdList(BuildSNums);
                RegionSNums = SqlIdList(RegionSNums);
                StanIDs = SqlIdList(StanIDs);
                CarparkIDs = SqlIdList(CarparkIDs);
                CostIDs = SqlIdList(CostIDs);
                RoomIDs = SqlIdList(RoomIDs);
                ParkIDs = SqlIdList(ParkIDs);
                CustTypeID = AppGlobal.StrToLong(CustTypeID).ToString();
                ChargeTypeID = AppGlobal.StrToLong(ChargeTypeID).ToString();
                if (RoomID != "")
                {
                    RoomID = AppGlobal.StrToLong(RoomID).ToString();
                }
                if (CustID != "")
                {
                    CustID = AppGlobal.StrToLong(CustID).ToString();
                }

                optionTree = "";
                optionTree = " and CommID = " + commID + " and UserCode = '" + AppGlobal.ChkStr(userCode) + "' ";
                if (hPropertyUses != "")
                {
                    optionTree = optionTree + " and RoomPropertyUses ='" + SqlStr(hPropertyUses) + "'";
                }

                if (hPropertyRights != "")
                {
                    optionTree = optionTree + " and RoomPropertyRights ='" + SqlStr(hPropertyRights) + "' ";
                }

                if (hParkingPropertyRights != "")
                {
                    optionTree = optionTree + " and ParkingPropertyRights ='" + SqlStr(hParkingPropertyRights) + " '";
                }

                if (BuildSNums.ToString() != "")
                {
                    optionTree = optionTree + " and BuildSNum in (" + BuildSNums + ") ";
                }

                if (RegionSNums.ToString() != "")
                {
                    optionTree = optionTree + " and RegionSNum in (" + RegionSNums + ") ";
                }

                // A CustTypeID that converts to 0 adds no clause; otherwise it is matched as a
                // number.
                if (AppGlobal.StrToLong(CustTypeID) != 0)
                {
                    optionTree = optionTree + " and CustTypeID = " + AppGlobal.ChkStr(CustTypeID) + " ";
                }

                if (AppGlobal.StrToLong(ChargeTypeID) != 0)
                {
                    optionTree = optionTree + " and ChargeTypeID = " + AppGlobal.ChkStr(ChargeTypeID) + " ";
                }

                int intRoomState = AppGlobal.StrToInt(RoomState);
                if (intRoomState != 0)
                {
                    if (intRoomState >= 1000)
                    {
                        intRoomState = (intRoomState % 1000);
                        optionTree = optionTree + " and RoomState = " + AppGlobal.ChkStr(intRoomState.ToString()) + " ";
                    }
                    else
                    {
                        optionTree = optionTree + " and NowRoomState = " + AppGlobal.ChkStr(intRoomState.ToString()) + " ";
                    }
                }

                if (RoomID != "")
                {
                    optionTree = optionTree + " And RoomID = " + AppGlobal.ChkStr(RoomID) + " ";
                }

                if (CustID != "")
                {
                    optionTree = optionTree + " And CustID = " + AppGlobal.ChkStr(CustID) + " ";
                }

                // SearchRange, BankName and the Comp_ filters below behave as in
                // NewFeesDebtCutSearch1.
                if (Data.Columns.Contains("SearchRange"))
                {
                    int hSearchRange = AppGlobal.StrToInt(row["SearchRange"].ToString());
                    //有账户
                    if (hSearchRange == 1)
                    {
                        optionTree = optionTree + " And BankIDs <> '' and BankAccount <> '' ";
                    }

                    //无账户
                    if (hSearchRange == 2)
                    {
                        optionTree = optionTree + " And (isnull(BankIDs,'') = '' or isnull(BankAccount,'') = '') ";
                    }
                }

                string BankName = "";
                if (Data.Columns.Contains("BankName"))
                {
                    BankName = row["BankName"].ToString();
                    if (BankName != "")
                    {
                        optionTree = optionTree + " And BankName = '" + AppGlobal.ChkStr(BankName) + "' ";
                    }
                }

                if (StanIDs != "")
                {
                    optionTree = optionTree + " And StanID in (" + StanIDs + ") ";
                }

                if (CarparkIDs != "")
                {
                    optionTree = optionTree + " And CarparkID in (" + CarparkIDs + ") ";
                }

                if (CostIDs != "")
                {
                    optionTree = optionTree + " and CostID in (" + CostIDs + ") ";
                }

                if (RoomIDs != "")
                {
                    optionTree = optionTree + " and RoomID in (" + RoomIDs + ") ";
                }

                if (ParkIDs != "")
                {
                    optionTree = optionTree + " and ParkID in (" + ParkIDs + ") ";
                }

                // 滞纳期
                if (Data.Columns.Contains("Comp_Month") && Data.Columns.Contains("CompSymbol1"))
                {
                    if (row["Comp_Month"].ToString() != "")
                    {
                        int Comp_Month = AppGlobal.StrToInt(row["Comp_Month"].ToString());
                        optionTree = optionTree + " and datediff(month,AccountsDueDate,getdate())  " + SqlCompSymbol(row["CompSymbol1"].ToString()) + " " + Comp_Month + " ";
                    }
                }

                // 欠费总金额
                if (Data.Columns.Contains("Comp_Amount") && Data.Columns.Contains("CompSymbol2"))
                {
                    if (row["Comp_Amount"].ToString() != "")
                    {
                        decimal Comp_Amount = AppGlobal.StrToDec(row["Comp_Amount"].ToString());
                        optionTree = optionTree + " and DebtsAmount " + SqlCompSymbol(row["CompSymbol2"].ToString()) + " " + Comp_Amount + " ";
                    }
                }

                if (IsProperty != "")
                {
                    int intIsProperty = AppGlobal.StrToInt(IsProperty);
                    optionTree = optionTree + " And isnull(IsProperty,0) = " + intIsProperty + " ";
                }

                if (IsPrec != "")
                {
                    int intIsPrec = AppGlobal.StrToInt(IsPrec);
                    optionTree = optionTree + " And isnull(IsPrec,0) = " + intIsPrec + " ";
                }

                Bp.LoginExcelSQL = optionTree;

                strViewSearchFlag = "view_HSPR_FeesDebtsCutMultiSearch_" + Bp.LoginUserCode + "_FilterABC";

                // Same per-user view, sort order and StatID key as NewFeesDebtCutSearch1.
                Ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, optionTree,
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "BuildSNum,RoomSign,CostSNum,FeesID", 0, strViewSearchFlag, "StatID");

                easyGridResult = JSONHelper.ToEasyUiGrid(Ds);
            }


            return easyGridResult;
        }

        #endregion
        // 欠费账龄统计的表也要
        private DataTable DataTableTotalSize()
        {
            // Builds the one-row table TotalSize = "0", stored as text. Placeholder results append
            // it as their second table, the position that other handlers read as
            // Tables[1].Rows[0]["TotalSize"].
            DataTable dt = new DataTable();

            dt.Columns.Add("TotalSize", typeof(string));
            DataRow dr = dt.NewRow();
            dr["TotalSize"] = "0";
            dt.Rows.Add(dr);

            return dt;
        }

        // 约束
        private void GetEasyUiDs<T>(T t, ref DataSet Ds)
        {
            // Wraps t in a one-item list for AppUitls.Current.ToDataSet1 under the table name
            // RetDataSet, then appends the zero TotalSize table. Ds is replaced, not added to, so
            // any tables the caller passed in are dropped.
            List<T> ListT = new List<T>();

            ListT.Add(t);
            Ds = AppUitls.Current.ToDataSet1(ListT, "RetDataSet");
            // 欠缺一个TableName为TotalSizeDataTable...
            Ds.Tables.Add(DataTableTotalSize());
        }

        // SQL字符串转义
        private static string SqlStr(string value)
        {
            // Doubles every single quote so the text can sit inside a '...' SQL literal; for
            // example, it's becomes it''s. null gives "". Callers add the enclosing quotes
            // themselves.
            return value == null ? "" : value.Replace("'", "''");
        }

        // 逗号分隔的数字编号列表
        private static string SqlIdList(string value)
        {
            // Normalizes a comma list of whole numbers. "12, 7,,030" gives "12,7,30": empty
            // entries are dropped, spaces trimmed and leading zeros lost. null, "" or a list of
            // only commas gives "". An entry of only spaces, a non-number or a value beyond the
            // long range makes long.Parse throw FormatException or OverflowException. Running it
            // on its own output returns the same text.
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }
            return string.Join(",", value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => long.Parse(s.Trim()).ToString()));
        }

        // 比较运算符
        private static string SqlCompSymbol(string value)
        {
            // Keeps only <, >, = and !, in their original order: " >= " gives ">=" and "<>x" gives
            // "<>". null, or text without those characters, gives "".
            return new string((value ?? "").Where(c => c == '<' || c == '>' || c == '=' || c == '!').ToArray());
        }
    } 
}
