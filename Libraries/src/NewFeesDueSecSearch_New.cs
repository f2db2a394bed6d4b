/*
 * Builds the receivable-fees report for the logged-in user by sending an operation name to one of
 * four handlers, each of which reads its inputs from the first row of the supplied DataTable.
 * StartTask inserts or resets a Tb_Task row under a fixed task name and then gives the exec text
 * for the statistics procedure to Proc_Job_Begin. TakeProgress reads that same task row and calls
 * Proc_Job_End once its Curr value equals 100. LoadData and NewFeesDueSecSearchSum query a view
 * whose name embeds the login user code, filtered to that user's rows, and return a page of rows
 * or a single row of sums as EasyUI grid JSON. All SQL text is built by concatenation: SqlSafe
 * doubles single quotes, SqlInList turns comma lists into quoted IN lists, and numeric filters are
 * passed through AppGlobal integer parsing before they are appended.
 */
using Common;
using Dapper;
using DapperExtensions;
using ELBELIA.DBUtility;
using ELBELIA.Model.Task;
using ELBELIA.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Libraries
{


    /// <summary>
    /// 操作类型，存储过程，执行结果
    /// </summary>
    public class NewFeesDueSecSearch_New : PubInfo
    {
        /// <summary>
        /// Matches OpType exactly against four case-sensitive names and returns whatever JSON
        /// string the chosen handler builds; each handler reads its own parameters from Data.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string _StrJson = "";
            EasyUiTree item = new EasyUiTree();
            DataSet Ds = new DataSet();
            // Row 0 is read before the switch, so a DataTable with no rows throws here for every
            // OpType, even one that matches no case.
            DataRow dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            switch (OpType)
            {
                case "LoadData": //--往来单位应收明细表
                    _StrJson = LoadData(Data);
                    break;
                case "StartTask": //--启动任务
                    _StrJson = StartTask(Data);
                    break;
                case "TakeProgress": //--取进度
                    _StrJson = TakeProgress(Data);
                    break;
                case "NewFeesDueSecSearchSum":  //--汇总统计
                    _StrJson = NewFeesDueSecSearchSum(Data);
                    break;
            }
            // An OpType that matches no case leaves _StrJson as "", so the caller receives an
            // empty string rather than an error.
            return _StrJson;
        }



        /// <summary>
        /// Collects optional filter values from the request row, turns them into a chain of AND
        /// clauses, and either returns a placeholder grid without touching the database
        /// (hiIsSQLData "-1") or fetches one page of the per-user view. A filter whose column is
        /// missing from Data stays "" (or 0) and its clause is skipped.
        /// </summary>
        private string LoadData(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string _StrJson = "";
            string strJson = "";
            DataSet _Ds = new DataSet();
            int pageCount, recordCount;
            string loginUserCode = Bp.LoginSQLConnStr;
            // hiIsSQLData is read without a Columns.Contains check, so Data must have this column;
            // only the exact text "-1" selects the placeholder path.
            string sIsSQLData = dr["hiIsSQLData"].ToString();
            string connString = string.Empty;
            connString = Bp.ContionString_Burst_Charge_Main;
            int iCommId = AppGlobal.StrToInt(Bp.LoginCorpID);
            string sUserCode = Bp.LoginUserCode;

            //获取前台查询参数

            string FeeDueDate1 = "";
            // The begin date gets " 0:00:00" and the end date gets " 23:59:59" appended, so a date
            // range from the form covers both of its whole days. If a column is absent the string
            // stays "" without a time suffix.
            if (Data.Columns.Contains("EditBeginDate"))
            {
                FeeDueDate1 = dr["EditBeginDate"].ToString() + " 0:00:00";
            }


            string CommID = string.Empty;
            if (Data.Columns.Contains("CommID"))
            {
                CommID = dr["CommID"].ToString();
            }


            string FeeDueDate2 = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                FeeDueDate2 = dr["EditEndDate"].ToString() + " 23:59:59";
            }


            string nYear = "";
            if (Data.Columns.Contains("nYear"))
            {
                nYear = dr["nYear"].ToString();
            }

            string CutEndDate = "";
            if (Data.Columns.Contains("CutEndDate"))
            {
                CutEndDate = dr["CutEndDate"].ToString() + " 23:59:59";
            }

            // FeesDateType falls back to 1 when the column is absent; AppGlobal.StrToInt turns the
            // text into an int.
            int FeesDateType = 1;
            if (Data.Columns.Contains("FeesDateType"))
            {
                FeesDateType = AppGlobal.StrToInt(dr["FeesDateType"].ToString());
            }

            string sRandomCode = Guid.NewGuid().ToString();
            string sFilterUser = Bp.LoginUserCode;
            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDs = dr["CostIDs"].ToString();
            }
            string StanIDs = "";
            if (Data.Columns.Contains("StanIDs"))
            {
                StanIDs = dr["StanIDs"].ToString();
            }
            string RoomIDs = "";
            if (Data.Columns.Contains("RoomIDs"))
            {
                RoomIDs = dr["RoomIDs"].ToString();
            }
            string ParkIDs = "";
            if (Data.Columns.Contains("ParkIDs"))
            {
                ParkIDs = dr["ParkIDs"].ToString();
            }
            string BuildSNums = "";
            if (Data.Columns.Contains("BuildSNums"))
            {
                BuildSNums = dr["BuildSNums"].ToString();
            }
            string RegionSNums = "";
            if (Data.Columns.Contains("RegionSNums"))
            {
                RegionSNums = dr["RegionSNums"].ToString();
            }

            string ChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                ChargeTypeID = dr["ChargeTypeID"].ToString();
            }
            string RoomState = "";
            if (Data.Columns.Contains("RoomState"))
            {
                RoomState = dr["RoomState"].ToString();
            }

            string RoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                RoomID = dr["RoomID"].ToString();
            }
            string CustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                CustID = dr["CustID"].ToString();
            }
            string CarparkIDs = "";
            if (Data.Columns.Contains("CarparkIDs"))
            {
                CarparkIDs = dr["CarparkIDs"].ToString();
            }
            string IsFreeze = "";
            if (Data.Columns.Contains("IsFreeze"))
            {
                IsFreeze = dr["IsFreeze"].ToString();
            }
            string IsProperty = "";
            if (Data.Columns.Contains("IsProperty"))
            {
                IsProperty = dr["IsProperty"].ToString();
            }
            string IsPrec = "";
            if (Data.Columns.Contains("IsPrec"))
            {
                IsPrec = dr["IsPrec"].ToString();
            }

            string ArrearsSubName = "";
            if (Data.Columns.Contains("ArrearsSubName"))
            {
                ArrearsSubName = dr["ArrearsSubName"].ToString();
            }
            string hPropertyUses = "";
            if (Data.Columns.Contains("hPropertyUses"))
            {
                hPropertyUses = dr["hPropertyUses"].ToString();
            }
            string hPropertyRights = "";
            if (Data.Columns.Contains("hPropertyRights"))
            {
                hPropertyRights = dr["hPropertyRights"].ToString();
            }
            string hParkingPropertyRights = "";
            if (Data.Columns.Contains("hParkingPropertyRights"))
            {
                hParkingPropertyRights = dr["hParkingPropertyRights"].ToString();
            }
            string hCustTypeName = "";
            if (Data.Columns.Contains("hCustTypeName"))
            {
                hCustTypeName = dr["hCustTypeName"].ToString();
            }

            string tRoomBgTime = "";
            if (Data.Columns.Contains("RoomBgTime"))
            {
                tRoomBgTime = dr["RoomBgTime"].ToString();
            }
            string tRoomEndTime = "";
            if (Data.Columns.Contains("RoomEndTime"))
            {
                tRoomEndTime = dr["RoomEndTime"].ToString();
            }
            string tParkingBgTime = "";
            if (Data.Columns.Contains("ParkingBgTime"))
            {
                tParkingBgTime = dr["ParkingBgTime"].ToString();
            }
            string tParkingEndTime = "";
            if (Data.Columns.Contains("ParkingEndTime"))
            {
                tParkingEndTime = dr["ParkingEndTime"].ToString();
            }

            // The column name here is "HDueMode" with a capital H; when it is absent the mode
            // stays 0.
            int hDueMode = 0;
            if (Data.Columns.Contains("HDueMode"))
            {
                hDueMode = AppGlobal.StrToInt(dr["HDueMode"].ToString());
            }
            
            //获得账务月份的起止时间
            DateTime dBeginDate = AppGlobal.StrToDate(FeeDueDate1);
            DateTime dEndDate = AppGlobal.StrToDate(FeeDueDate2);

            // Every query is limited to rows whose UserCode is the logged-in user and whose
            // StatType is 0. The fragment starts with AND so it can follow an existing condition,
            // as the "where 1=1" in the summary query shows.
            _StrJson = _StrJson + " AND UserCode = '" + Bp.LoginUserCode + "' and StatType = 0 ";

            // Placeholder path: clears Bp.LoginExcelSQL, then builds a DataSet holding one
            // default-constructed filter-view model row plus a second table with TotalSize "0".
            // This is the same shape GetEasyUiDs produces, so the grid gets one empty row and a
            // zero total without any query.
            if (sIsSQLData == "-1")
            {
                Bp.LoginExcelSQL = "";
                List<ELBELIA.Model.M_view_HSPR_FeesDueSecCutSearch_Filter> M_view_HSPR_FeesDueSecCutSearch_Filter_list = new List<ELBELIA.Model.M_view_HSPR_FeesDueSecCutSearch_Filter>();
                ELBELIA.Model.M_view_HSPR_FeesDueSecCutSearch_Filter M_view_HSPR_FeesDueSecCutSearch_Filter_ins = new ELBELIA.Model.M_view_HSPR_FeesDueSecCutSearch_Filter();
                M_view_HSPR_FeesDueSecCutSearch_Filter_list.Add(M_view_HSPR_FeesDueSecCutSearch_Filter_ins);
                _Ds = Common.AppUitls.Current.ToDataSet1(M_view_HSPR_FeesDueSecCutSearch_Filter_list, "RetDataSet");
                _Ds.Tables.Add(DataTableTotalSize());
            }
            else
            {
                // CommID is parsed with StrToLong and written back with ToString, so only the
                // formatted number is placed in the SQL, unquoted.
                if (!string.IsNullOrEmpty(CommID))
                {
                    _StrJson = _StrJson + " and CommID = " + AppGlobal.StrToLong(CommID).ToString();
                }
                //取楼栋
                if (BuildSNums != "")
                {
                    // SqlInList quotes each comma-separated value. For example, BuildSNums "3,
                    // 'A',5" becomes " and BuildSNum in ('3','A','5') ".
                    _StrJson = _StrJson + " and BuildSNum in (" + SqlInList(BuildSNums) + ") ";
                }
                //取地区
                if (RegionSNums != "")
                {
                    _StrJson = _StrJson + " and RegionSNum in (" + SqlInList(RegionSNums) + ") ";
                }
                //取客户类别
                if (hCustTypeName != "")
                {
                    // Free-text filters go through SqlSafe, which doubles embedded single quotes
                    // so the value stays inside its SQL string literal.
                    _StrJson = _StrJson + " and CustTypeName =  '" + SqlSafe(hCustTypeName) + "' ";
                }
                //取收费类型
                if (AppGlobal.StrToLong(ChargeTypeID) != 0)
                {
                    _StrJson = _StrJson + " and ChargeTypeID =  " + AppGlobal.StrToLong(ChargeTypeID).ToString() + " ";
                }
                //取房屋状态
                if (AppGlobal.StrToInt(RoomState) != 0)
                {
                    // RoomState values below 1000 compare against NowRoomState, and values of 1000
                    // or more compare their remainder against RoomState. For example, 7 gives
                    // "NowRoomState = 7" and 1002 gives "RoomState = 2"; 0 or unparsable text adds
                    // no clause.
                    if (AppGlobal.StrToInt(RoomState) < 1000)
                    {
                        _StrJson = _StrJson + " and NowRoomState = " + AppGlobal.StrToInt(RoomState).ToString() + " ";
                    }
                    else
                    {
                        int iNewLowRoomState = AppGlobal.StrToInt(RoomState) % 1000;
                        _StrJson = _StrJson + " and RoomState = " + iNewLowRoomState.ToString();
                    }
                }
                //取房间
                if (AppGlobal.StrToLong(RoomID) != 0)
                {
                    // RoomID and CustID filters apply only when they parse to a nonzero long, so
                    // "" and "0" both mean no filter.
                    _StrJson = _StrJson + " and RoomID = " + AppGlobal.StrToLong(RoomID).ToString() + " ";
                }
                //取客户
                if (AppGlobal.StrToLong(CustID) != 0)
                {
                    _StrJson = _StrJson + " and CustID = " + AppGlobal.StrToLong(CustID).ToString() + " ";
                }
                //取费用项目
                if (CostIDs != "")
                {
                    _StrJson = _StrJson + " and CostID in (" + SqlInList(CostIDs) + ") ";
                }
                //取收费标准
                if (StanIDs != "")
                {
                    _StrJson = _StrJson + " and StanID in (" + SqlInList(StanIDs) + ") ";
                }
                //取车辆
                if (CarparkIDs != "")
                {
                    _StrJson = _StrJson + " and CarparkID in (" + SqlInList(CarparkIDs) + ") ";
                }
                //是否欠费冻结
                if (IsFreeze != "")
                {
                    // isnull(IsFreeze,0) counts rows with a NULL IsFreeze as 0, so the value "0"
                    // matches those rows together with explicit zeros. Any non-empty text is
                    // parsed with StrToInt before it is appended.
                    _StrJson = _StrJson + " and isnull(IsFreeze,0) =" + AppGlobal.StrToInt(IsFreeze).ToString() + " ";
                }
                //取车位
                if (ParkIDs != "")
                {
                    _StrJson = _StrJson + " and ParkID in (" + SqlInList(ParkIDs) + ")";
                }
                //取产权用途
                if (hPropertyUses != "")
                {
                    _StrJson = _StrJson + " and RoomPropertyUses ='" + SqlSafe(hPropertyUses) + "' ";
                }
                // 取产权方1
                if (hPropertyRights != "")
                {
                    _StrJson = _StrJson + " and RoomPropertyRights ='" + SqlSafe(hPropertyRights) + " '";
                }
                //取产权方2
                if (hParkingPropertyRights != "")
                {
                    _StrJson = _StrJson + " and ParkingPropertyRights ='" + SqlSafe(hParkingPropertyRights) + "' ";
                }
                //开始截止时间段
                if (tRoomBgTime != "" || tRoomEndTime != "")
                {
                    // Each date range has three cases. Only a begin date gives ">= begin
                    // 00:00:00", only an end date gives "<= end 23:59:59", and both give an
                    // inclusive BETWEEN over whole days. Because the time is appended, the inputs
                    // must be date-only strings.
                    if (tRoomBgTime != "" && tRoomEndTime == "")
                    {
                        _StrJson = _StrJson + " and ActualSubDate>='" + SqlSafe(tRoomBgTime) + " 00:00:00'";
                    }
                    else if (tRoomBgTime == "" && tRoomEndTime != "")
                    {
                        _StrJson = _StrJson + " and ActualSubDate<='" + SqlSafe(tRoomEndTime) + " 23:59:59'";
                    }
                    else
                    {
                        _StrJson = _StrJson + " and (ActualSubDate between '" + SqlSafe(tRoomBgTime) + " 00:00:00' and '" + SqlSafe(tRoomEndTime) + " 23:59:59')";
                    }
                }

                //车位截止时间段
                if (tParkingBgTime != "" || tParkingEndTime != "")
                {
                    // Parking dates are handled the same way as the room dates above, but against
                    // ParkingActualSubDate, and the two ranges are ANDed together when both are
                    // given.
                    if (tParkingBgTime != "" && tParkingEndTime == "")
                    {
                        _StrJson = _StrJson + " and ParkingActualSubDate>='" + SqlSafe(tParkingBgTime) + " 00:00:00'";
                    }
                    else if (tParkingBgTime == "" && tParkingEndTime != "")
                    {
                        _StrJson = _StrJson + " and ParkingActualSubDate<='" + SqlSafe(tParkingEndTime) + " 23:59:59'";
                    }
                    else
                    {
                        _StrJson = _StrJson + " and (ParkingActualSubDate between '" + SqlSafe(tParkingBgTime) + " 00:00:00' and '" + SqlSafe(tParkingEndTime) + " 23:59:59')";
                    }
                }

                //取客户类型
                string CustTypeID = "";
                // CustTypeID is read only on this database path and is compared against the view
                // column named 客户类别 as a quoted string.
                if (Data.Columns.Contains("CustTypeID"))
                {
                    CustTypeID = dr["CustTypeID"].ToString();
                }
                if (CustTypeID != "")
                {
                    _StrJson = _StrJson + " and 客户类别 =  '" + SqlSafe(CustTypeID) + "' ";
                }

                //台账类型

                _StrJson = _StrJson + " and StatType <> 1 ";



                // The full filter fragment, including the StatType clauses, is stored in
                // Bp.LoginExcelSQL only after every clause has been appended, so it matches the
                // query run below.
                Bp.LoginExcelSQL = _StrJson;

                // The "page" and "rows" columns are required, and Convert.ToInt32 throws if either
                // is missing or not numeric. The view name is built from the login user code, rows
                // are ordered by BuildSNum, RoomSign, CostSNum, FeesID, and FeesID is passed as
                // the key column; GetList also returns the page and record counts.
                _Ds = BaseGetData.GetList(connString, out pageCount, out recordCount, _StrJson, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "BuildSNum,RoomSign,CostSNum,FeesID", 0, "view_HSPR_FeesDueSecCutSearch_" + Bp.LoginUserCode + "_Filter", "FeesID");


            }

            // Both paths end here, so the caller always gets EasyUI grid JSON built from whichever
            // DataSet was produced.
            strJson = JSONHelper.ToEasyUiGrid(_Ds);
            return strJson;

        }





        //汇总统计
        private string NewFeesDueSecSearchSum(DataTable Data)
        {
            // Computes one row of totals over the same per-user view with the shared filters:
            // community, building, region, customer type, charge type, room state, room, customer,
            // cost, park, standard, carpark and freeze. It has no property-use, property-right or
            // date-range clauses, and it does not set Bp.LoginExcelSQL.
            DataRow dr = Data.Rows[0];
            string _StrJson = "";
            string strJson = "";
            DataSet _Ds = new DataSet();
            int pageCount, recordCount;
            string loginUserCode = Bp.LoginSQLConnStr;
            // As in LoadData, hiIsSQLData must exist as a column; "-1" skips the query entirely.
            string sIsSQLData = dr["hiIsSQLData"].ToString();
            string connString = string.Empty;

            connString = Bp.ContionString_Burst_Charge_Main;


            int iCommID1 = AppGlobal.StrToInt(Bp.LoginCommID);
            int iCommId = AppGlobal.StrToInt(Bp.LoginCorpID);
            string sUserCode = Bp.LoginUserCode;


            //获取前台查询参数
            string FeeDueDate1 = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                FeeDueDate1 = dr["EditBeginDate"].ToString() + " 0:00:00";
            }

            string CommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                CommID = dr["CommID"].ToString();
            }


            string FeeDueDate2 = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                FeeDueDate2 = dr["EditEndDate"].ToString() + " 23:59:59";
            }


            string nYear = "";
            if (Data.Columns.Contains("nYear"))
            {
                nYear = dr["nYear"].ToString();
            }

            string hCustTypeName = "";
            if (Data.Columns.Contains("hCustTypeName"))
            {
                hCustTypeName = dr["hCustTypeName"].ToString();
            }


            string CutEndDate = "";
            if (Data.Columns.Contains("CutEndDate"))
            {
                CutEndDate = dr["CutEndDate"].ToString() + " 23:59:59";
            }

            int FeesDateType = 1;
            if (Data.Columns.Contains("FeesDateType"))
            {
                FeesDateType = AppGlobal.StrToInt(dr["FeesDateType"].ToString());
            }

            string sRandomCode = Guid.NewGuid().ToString();
            string sFilterUser = Bp.LoginUserCode;

            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDs = dr["CostIDs"].ToString();
            }
            string StanIDs = "";
            if (Data.Columns.Contains("StanIDs"))
            {
                StanIDs = dr["StanIDs"].ToString();
            }
            string RoomIDs = "";
            if (Data.Columns.Contains("RoomIDs"))
            {
                RoomIDs = dr["RoomIDs"].ToString();
            }
            string ParkIDs = "";
            if (Data.Columns.Contains("ParkIDs"))
            {
                ParkIDs = dr["ParkIDs"].ToString();
            }
            string BuildSNums = "";
            if (Data.Columns.Contains("BuildSNums"))
            {
                BuildSNums = dr["BuildSNums"].ToString();
            }
            string RegionSNums = "";
            if (Data.Columns.Contains("RegionSNums"))
            {
                RegionSNums = dr["RegionSNums"].ToString();
            }
            string CustTypeID = "";
            if (Data.Columns.Contains("CustTypeID"))
            {
                CustTypeID = dr["CustTypeID"].ToString();
            }

            string ChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                ChargeTypeID = dr["ChargeTypeID"].ToString();
            }
            string RoomState = "";
            if (Data.Columns.Contains("RoomState"))
            {
                RoomState = dr["RoomState"].ToString();
            }

            string RoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                RoomID = dr["RoomID"].ToString();
            }
            string CustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                CustID = dr["CustID"].ToString();
            }
            string CarparkIDs = "";
            if (Data.Columns.Contains("CarparkIDs"))
            {
                CarparkIDs = dr["CarparkIDs"].ToString();
            }
            string IsFreeze = "";
            if (Data.Columns.Contains("IsFreeze"))
            {
                IsFreeze = dr["IsFreeze"].ToString();
            }
            string IsProperty = "";
            if (Data.Columns.Contains("IsProperty"))
            {
                IsProperty = dr["IsProperty"].ToString();
            }
            string IsPrec = "";
            if (Data.Columns.Contains("IsPrec"))
            {
                IsPrec = dr["IsPrec"].ToString();
            }

            string ArrearsSubName = "";
            if (Data.Columns.Contains("ArrearsSubName"))
            {
                ArrearsSubName = dr["ArrearsSubName"].ToString();
            }

            //获得账务月份的起止时间
            DateTime dBeginDate = AppGlobal.StrToDate(FeeDueDate1);
            DateTime dEndDate = AppGlobal.StrToDate(FeeDueDate2);

            // On the "-1" path only the fragment is set and no query runs, so _Ds stays an empty
            // DataSet and that empty set is what gets converted to grid JSON below.
            if (sIsSQLData == "-1")
            {
                _StrJson = "AND 1<0";
            }
            else
            {
                // Here the user and StatType restriction is added only on the database path,
                // unlike LoadData, which adds it before branching.
                _StrJson = _StrJson + " AND UserCode = '" + Bp.LoginUserCode + "' and StatType = 0 ";
                if (!string.IsNullOrEmpty(CommID))
                {
                    _StrJson = _StrJson + " and CommID =" + AppGlobal.StrToLong(CommID).ToString();
                }
                //取楼栋
                if (BuildSNums != "")
                {
                    _StrJson = _StrJson + " and BuildSNum in (" + SqlInList(BuildSNums) + ") ";
                }
                //取地区
                if (RegionSNums != "")
                {
                    _StrJson = _StrJson + " and RegionSNum in (" + SqlInList(RegionSNums) + ") ";
                }

                //取客户类别
                if (hCustTypeName != "")
                {
                    _StrJson = _StrJson + " and CustTypeName =  '" + SqlSafe(hCustTypeName) + "' ";
                }

                //取收费类型
                if (AppGlobal.StrToLong(ChargeTypeID) != 0)
                {
                    _StrJson = _StrJson + " and ChargeTypeID =  " + AppGlobal.StrToLong(ChargeTypeID).ToString() + " ";
                }
                //取客户类别
                if (CustTypeID != "")
                {
                    _StrJson = _StrJson + " and 客户类别 =  '" + SqlSafe(CustTypeID) + "' ";
                }
                //取房屋状态
                if (AppGlobal.StrToInt(RoomState) != 0)
                {
                    // Uses the same room-state split as LoadData: below 1000 filters NowRoomState,
                    // otherwise RoomState gets the value modulo 1000. For example, 1005 becomes
                    // RoomState = 5.
                    if (AppGlobal.StrToInt(RoomState) < 1000)
                    {
                        _StrJson = _StrJson + " and NowRoomState = " + AppGlobal.StrToInt(RoomState).ToString() + " ";
                    }
                    else
                    {
                        int iNewLowRoomState = AppGlobal.StrToInt(RoomState) % 1000;
                        _StrJson = _StrJson + " and RoomState = " + iNewLowRoomState.ToString();
                    }
                }
                //取房间
                if (AppGlobal.StrToLong(RoomID) != 0)
                {
                    _StrJson = _StrJson + " and RoomID = " + AppGlobal.StrToLong(RoomID).ToString() + " ";
                }
                //取客户
                if (AppGlobal.StrToLong(CustID) != 0)
                {
                    _StrJson = _StrJson + " and CustID = " + AppGlobal.StrToLong(CustID).ToString() + " ";
                }

                //取费用项目
                if (CostIDs != "")
                {
                    _StrJson = _StrJson + " and CostID in (" + SqlInList(CostIDs) + ") ";
                }
                //取车位
                if (ParkIDs != "")
                {
                    _StrJson = _StrJson + " and ParkID in (" + SqlInList(ParkIDs) + ")";
                }
                //取收费标准
                if (StanIDs != "")
                {
                    _StrJson = _StrJson + " and StanID in (" + SqlInList(StanIDs) + ") ";
                }
                //取车辆
                if (CarparkIDs != "")
                {
                    _StrJson = _StrJson + " and CarparkID in (" + SqlInList(CarparkIDs) + ") ";
                }
                //是否欠费冻结
                if (IsFreeze != "")
                {
                    // NULL IsFreeze counts as 0 here as well, so summary totals and the detail
                    // grid select the same freeze rows.
                    _StrJson = _StrJson + " and isnull(IsFreeze,0) =" + AppGlobal.StrToInt(IsFreeze).ToString() + " ";
                }

                //台账类型
                _StrJson = _StrJson + " and StatType <> 1 ";

                //取所有台账类型数据
                string sSql = "select SUM(isnull(DueAmount, 0)) as DueAmount ";
                sSql += ",SUM(isnull(PaidAmount, 0)) as PaidAmount";
                sSql += ",SUM(isnull(PrecPaidAmount, 0)) as PrecPaidAmount";
                sSql += ",SUM(isnull(PrecOffset1Amount, 0)) as PrecOffset1Amount";
                sSql += ",SUM(isnull(PrecOffset2Amount, 0)) as PrecOffset2Amount";
                sSql += ",SUM(isnull(WaivAmount, 0)) as WaivAmount";
                sSql += ",SUM(isnull(LateFeeAmount, 0)) as LateFeeAmount";
                sSql += ",SUM(isnull(DebtsCutAmount, 0)) as DebtsCutAmount";
                sSql += ",SUM(isnull(LateFeeCutAmount, 0)) as LateFeeCutAmount";
                sSql += ",SUM(isnull(DebtsAmount, 0)) as DebtsAmount";
                sSql += ",SUM(isnull(RefundAmount, 0)) as RefundAmount";
                sSql += ",SUM(isnull(RefundNoAmount, 0)) as RefundNoAmount";
                sSql += ",sum(isnull(DueAmountTax, 0)) as DueAmountTax";
                sSql += ",sum(isnull(DueAmountTaxAmount, 0)) as DueAmountTaxAmount";
                sSql += ",sum(isnull(PaidAmountTax, 0)) as PaidAmountTax";
                sSql += ",sum(isnull(PaidAmountTaxAmount, 0)) as PaidAmountTaxAmount";
                sSql += ",sum(isnull(PrecPaidAmountTax, 0)) as PrecPaidAmountTax";
                sSql += ",sum(isnull(PrecPaidAmountTaxAmount, 0)) as PrecPaidAmountTaxAmount";
                sSql += ",sum(isnull(PrecOffset1AmountTax, 0)) as PrecOffset1AmountTax";
                // This column has no "as" keyword, which T-SQL accepts for a column alias, so the
                // result is still named PrecOffset1AmountTaxAmount.
                sSql += ",sum(isnull(PrecOffset1AmountTaxAmount, 0)) PrecOffset1AmountTaxAmount";
                sSql += ",sum(isnull(PrecOffset2AmountTax, 0)) as PrecOffset2AmountTax";
                sSql += ",sum(isnull(PrecOffset2AmountTaxAmount, 0)) as PrecOffset2AmountTaxAmount";
                sSql += ",sum(isnull(WaivAmountTax, 0)) as WaivAmountTax";
                sSql += ",sum(isnull(WaivAmountTaxAmount, 0)) as WaivAmountTaxAmount";
                sSql += ",sum(isnull(LateFeeAmountTax, 0)) as LateFeeAmountTax";
                sSql += ",sum(isnull(LateFeeAmountTaxAmount, 0)) as LateFeeAmountTaxAmount";
                sSql += ",sum(isnull(DebtsCutAmountTax, 0)) as DebtsCutAmountTax";
                sSql += ",sum(isnull(DebtsCutAmountTaxAmount, 0)) as DebtsCutAmountTaxAmount";
                sSql += ",sum(isnull(LateFeeCutAmountTax, 0)) as LateFeeCutAmountTax";
                sSql += ",sum(isnull(LateFeeCutAmountTaxAmount, 0)) as LateFeeCutAmountTaxAmount";
                sSql += ",sum(isnull(DebtsAmountTax, 0)) as DebtsAmountTax";
                sSql += ",sum(isnull(DebtsAmountTaxAmount, 0)) as DebtsAmountTaxAmount";
                // "where 1=1" gives the AND-prefixed filter fragment a condition to attach to, so
                // the fragment can be appended without checking whether it is empty.
                sSql += " from view_HSPR_FeesDueSecCutSearch_" + Bp.LoginUserCode + "_Filter where 1=1 ";
                // The aggregate yields exactly one row, so the helper is asked for page 1 with
                // page size 1, sorted and keyed on the DueAmount alias; the full SQL including
                // filters is passed as one string.
                _Ds = BaseGetData.GetDefinitionList(connString, out pageCount, out recordCount, 1, 1, "DueAmount", 0, sSql + _StrJson, "DueAmount");
            }
            strJson = JSONHelper.ToEasyUiGrid(_Ds);
            return strJson;
        }





        private string TakeProgress(DataTable Data)
        {
            // The Tb_Task model here only supplies UserCode and the fixed task name for the
            // lookup; its Id and StartDate are generated but not stored.
            DataRow dr = Data.Rows[0];
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "应收查询_实表";
            DbHelperSQLP SqlPHelper = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
            // Task rows are found by user code plus the constant task name, and StartTask uses the
            // same pair when it inserts or resets, which is what links a progress poll to the run
            // it started.
            DataTable dtSourceTask = SqlPHelper.Query("SELECT  * FROM Tb_Task WHERE UserCode='" + SqlSafe(model.UserCode.ToString()) + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            if (dtSourceTask.Rows.Count > 0)
            {
                //自动执行完成
                if (AppGlobal.StrToInt(dtSourceTask.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.ContionString_Burst_Charge_Main))
                    {
                        // The job name is the login user code joined to the task name with an
                        // underscore, for example "u1_应收查询_实表" for user code "u1".
                        string strProName = Bp.LoginUserCode + "_" + "应收查询_实表";

                        var parameters = new DynamicParameters();

                        parameters.Add("@UserCode", Bp.LoginUserCode);
                        parameters.Add("@JobName", strProName);

                        // Dapper's Execute takes (sql, param, transaction, commandTimeout,
                        // commandType), so this runs the stored procedure with no transaction and
                        // a 120-second timeout.
                        conn.Execute("Proc_Job_End", parameters, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            // The task rows are returned as JSON whether or not the job was ended, so the caller
            // can read Curr, MessageInfo and the other columns on every poll.
            return JSONHelper.FromDataTable(dtSourceTask);
        }

        private string StartTask(DataTable Data)
        {
            // A new BasePage instance supplies the user code and connection string here, while the
            // other handlers read them from Bp.
            BasePage bp = new BasePage();
            DataRow dr = Data.Rows[0];
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "应收查询_实表";
            model.MessageInfo = "初始化报表";
            model.SqlEx = "";
            // Amount 100 and Curr 0 give the progress scale whose end point TakeProgress checks
            // for with Curr == 100.
            model.Amount = 100;
            model.Curr = 0;
            System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(bp.ContionString_Burst_Charge_Main);
            DbHelperSQLP SqlPHelper = new DbHelperSQLP(bp.ContionString_Burst_Charge_Main);
            String Ret = "true";
            DataTable dtSourceTask = SqlPHelper.Query("SELECT  * FROM Tb_Task WHERE UserCode='" + SqlSafe(model.UserCode.ToString()) + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            // If no task exists for this user and task name, the new model is inserted through
            // DapperExtensions' Insert; otherwise the existing row is reset in place, so each user
            // keeps one task row per task name.
            if (dtSourceTask.Rows.Count <= 0)
            {
                conn.Insert(model);
                Ret = "true";
            }
            else
            {
                string strSql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // The row is re-read by the Id just found so that DapperExtensions can Update a
                // full entity. The Id must still exist at this point, because the next line uses
                // the result directly.
                Tb_Task taskModel = conn.Query<Tb_Task>(strSql, new { Id = dtSourceTask.Rows[0]["Id"].ToString()}).SingleOrDefault();
                taskModel.Curr = 0;
                taskModel.IsComplete = 0;
                taskModel.MessageInfo = "初始化报表";
                // Only Curr, IsComplete and MessageInfo change; the other columns keep their
                // previous values, including StartDate.
                conn.Update(taskModel);
            }
            // The statistics job is requested only after the task row has been inserted or reset,
            // so a poll made after this call sees Curr 0 rather than a stale 100 from the last
            // run. "true" is returned on both paths.
            ExecuteStat(Data);
            return Ret;
        }



        private void ExecuteStat(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            string sUserCode = Bp.LoginUserCode;

            //获取前台查询参数
            string FeeDueDate1 = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                FeeDueDate1 = dr["EditBeginDate"].ToString() + " 0:00:00";
            }

            string FeeDueDate2 = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                FeeDueDate2 = dr["EditEndDate"].ToString() + " 23:59:59";
            }

            string CutEndDate = "";
            if (Data.Columns.Contains("CutEndDate"))
            {
                CutEndDate = dr["CutEndDate"].ToString() + " 23:59:59";
            }

            int FeesDateType = 1;
            if (Data.Columns.Contains("FeesDateType"))
            {
                FeesDateType = AppGlobal.StrToInt(dr["FeesDateType"].ToString());
            }



            int hDueMode = 0;
            if (Data.Columns.Contains("HDueMode"))
            {
                hDueMode = AppGlobal.StrToInt(dr["HDueMode"].ToString());
            }

            string CommID = string.Empty;
            if (Data.Columns.Contains("CommID"))
            {
                CommID = dr["CommID"].ToString();
            }


            using (IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.ContionString_Burst_Charge_Main))
            {
                DynamicParameters parameters = new DynamicParameters();

                // String values are quoted and escaped with SqlSafe, while the two ints are
                // inlined unquoted. For example, CommID "12" with defaults gives "...
                // @CommID='12',... @FeesDateType =1,@DueMode=0 ".
                string sqlQuery = "exec Proc_HSPR_FeesDueSecCutSearch_NewStatic1_New "
          + "@CommID='" + SqlSafe(CommID) + "',"
          + "@UserCode='" + SqlSafe(sUserCode) + "',"
          + "@FeeDueDate1='" + SqlSafe(FeeDueDate1) + "',"
          + "@FeeDueDate2='" + SqlSafe(FeeDueDate2) + "',"
          + "@CutEndDate='" + SqlSafe(CutEndDate) + "' ,"
          + "@FeesDateType =" + FeesDateType.ToString() + ","
          + "@DueMode=" + hDueMode.ToString() + " ";



                // A fresh DynamicParameters replaces the earlier one before the three job
                // parameters are added.
                parameters = new DynamicParameters();

                parameters.Add("@UserCode", Bp.LoginUserCode);
                parameters.Add("@ReportName", "应收查询_实表");
                // The statement is passed as a parameter value, so it reaches Proc_Job_Begin as
                // data together with @ReportName, which is the same task name used in Tb_Task.
                parameters.Add("@ExecuteSQL", sqlQuery);

                //存储过程执行方式
                conn.Execute("Proc_Job_Begin", parameters, null, 120, CommandType.StoredProcedure);
            }
        }


        /// <summary>
        /// Builds a one-row, one-column table with TotalSize "0" as a string. It is added as the
        /// second table of placeholder DataSets alongside the RetDataSet rows.
        /// </summary>
        private DataTable DataTableTotalSize()
        {
            DataTable dttotal = new DataTable();
            dttotal.Columns.Add("TotalSize", typeof(string));
            DataRow drtotal = dttotal.NewRow();
            drtotal["TotalSize"] = "0";
            dttotal.Rows.Add(drtotal);
            return dttotal;
        }



        /// <summary>
        /// Wraps a single object in a list, converts it to a DataSet with a "RetDataSet" table, and
        /// appends the zero TotalSize table. Through the ref parameter, the caller's DataSet
        /// variable is replaced with a new one rather than filled.
        /// </summary>
        private void GetEasyUiDs<T>(T t, ref DataSet Ds)
        {
            List<T> m_list = new List<T>();
            m_list.Add(t);
            Ds = Common.AppUitls.Current.ToDataSet1(m_list, "RetDataSet");
            Ds.Tables.Add(DataTableTotalSize());
        }

        private static string SqlSafe(string value)
        {
            // A null value becomes "" and each single quote is doubled. For example, a'b becomes
            // a''b, which SQL Server reads back as a'b inside a quoted literal.
            return value == null ? "" : value.Replace("'", "''");
        }

        private static string SqlInList(string values)
        {
            List<string> items = new List<string>();
            // A null list is treated as "". Each comma-separated item is trimmed of spaces, then
            // of surrounding single quotes, then of spaces again, so already-quoted input is not
            // quoted twice.
            foreach (string item in (values ?? "").Split(','))
            {
                string v = item.Trim().Trim('\'').Trim();
                // Empty items are dropped, so " 1, '2' ,," becomes "'1','2'".
                if (v != "")
                {
                    items.Add("'" + SqlSafe(v) + "'");
                }
            }
            // If every item was empty the result is "NULL", which makes the clause "in (NULL)".
            // That clause matches no rows instead of producing invalid SQL with an empty list.
            return items.Count == 0 ? "NULL" : string.Join(",", items);
        }
    }
}
