/*
 * Answers the receivable-fee grid queries and returns each result as an EasyUI grid JSON string.
 * Operate switches on OpType and reads its filters from the first row of the incoming table. It
 * builds a WHERE fragment and passes it to GetList, which runs the paging procedure
 * Proc_System_TurnPage over the chosen view. For SelectFeesDueSeach with hiIsSQLData "1", a chain
 * of VelneRo procedures first fills per-user rows, with progress reported through
 * BaseRunProcProcess. EscapeSql and SqlInList prepare text and comma lists before they are placed
 * into SQL.
 */
using BusinessRule;
using Common;
using DBComTables.House;
using Model;
using ELBELIA.Model.House;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Libraries
{
    /// <summary>
    /// Overrides Operate from PubInfo; the class has no fields, so each request works on locals,
    /// apart from the static DbHelperSQL.ConnectionString that GetList assigns.
    /// </summary>
    public class FeesDueSeach : PubInfo
    {
        /// <summary>
        /// 数据处理
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            // An OpType that matches no case leaves tal as the empty string, and that is what
            // Operate returns.
            string tal = "";
            // Only the first row is read. An empty table throws here, and the DataRow indexer
            // throws for any column read below without a Columns.Contains check.
            DataRow pr = Data.Rows[0];
            EasyUiTree aa = new EasyUiTree();
            DataSet aw;
            string where = "";
            int PageCount;
            int Counts;
            // This value picks the mode of every case. "1" builds the full filter, and in
            // SelectFeesDueSeach it also fills the rows. "-1" returns an empty template grid. Any
            // other value queries the view with only the basic community and user filter.
            string hiIsSQLData = pr["hiIsSQLData"].ToString();
            switch (OpType)
            {
                //-------------应收费用查询-----------------------------
                case "SelectFeesDueSeach":
                    {
                        string connionStr = string.Empty;
                        connionStr = Bp.ContionString_Burst_Charge_Main;
                        int LoginID = AppGlobal.StrToInt(Bp.LoginCommID);
                        int LoginCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
                        string LoginUserCode = Bp.LoginUserCode;
                        // The fixed times turn the two day strings into a range that includes both
                        // whole days, from midnight of the first day to the last second of the
                        // second.
                        string BeginDate = pr["EditBeginDate"].ToString() + " 0:00:00";
                        string EndDate = pr["EditEndDate"].ToString() + " 23:59:59";
                        // Used only when the FeesDateType column is absent. The value is passed on
                        // to the init procedures, which decide what it selects.
                        int FeesDateType = 1;//按收费时间
                        if (Data.Columns.Contains("FeesDateType"))
                        {
                            FeesDateType = AppGlobal.StrToInt(pr["FeesDateType"].ToString());
                        }

                        // StatID keys the cost, room and park lists and the init call. It is
                        // separate from statID below, which only brackets the
                        // Statist_Insert/Statist_Del pair.
                        string StatID = System.Guid.NewGuid().ToString();
                        string LoginName = Bp.LoginUserCode;
                        string TCostIDs = pr["CostIDs"].ToString();
                        string TStanIDs = pr["StanIDs"].ToString();
                        string TRoomIDs = pr["RoomIDs"].ToString();
                        string TParkIDs = pr["ParkIDs"].ToString();
                        // BuildSNums is optional here, so an empty string means no building
                        // expansion.
                        string TBuildSNums = "";
                        if (Data.Columns.Contains("BuildSNums"))
                        {
                            TBuildSNums = pr["BuildSNums"].ToString();
                        }
                        // Starts the progress bar with a 0 to 99 range because the real step count
                        // is not known yet. It is reset at the SetProcess call after the month
                        // count is computed.
                        BaseRunProcProcess.Current.SetProcess(Bp.LoginUserCode, 0, 99, AppGlobal.StrToInt(Bp.LoginCorpID), LoginID);
                        if (hiIsSQLData == "1")
                        {
                            //处理选择查询条件
                            if (TRoomIDs == "")
                            {
                                // Buildings are expanded into rooms only when no explicit room
                                // list was sent and at least one building number was given.
                                if (TBuildSNums != "")
                                {
                                    TbHSPRRoom HSPR_Room = new TbHSPRRoom();
                                    // SQLEx limits the room filter to the login community and the
                                    // chosen buildings. SqlInList quotes each building number, so
                                    // "1,2" becomes '1','2'.
                                    HSPR_Room.SQLEx = " and CommID= " + Bp.LoginCommID + " and BuildSNum in (" + SqlInList(TBuildSNums) + ")";

                                    VelneRo roomRule = new VelneRo(Bp.ContionString_Burst_Charge_Main);
                                    DataTable dt = roomRule.HSPR_Room_Base_Filter(ref HSPR_Room);
                                    if (dt.Rows.Count > 0)
                                    {
                                        foreach (DataRow Row in dt.Rows)
                                        {
                                            // Each room is appended after a comma to a string that
                                            // starts empty, so rooms 5 and 7 give ",5,7" with a
                                            // leading comma.
                                            TRoomIDs = TRoomIDs + (String)"," + Row["RoomID"].ToString();
                                        }
                                    }
                                }
                            }

                            // The cost, room and park lists are written under StatID and the user
                            // code before HSPR_FeesDueCutSearch_InsInitFees, which receives the
                            // same StatID.
                            AppGlobal.InsCostID(TCostIDs, TStanIDs, Bp.LoginUserCode, StatID.ToString(), connionStr);  //存入存储过程
                            AppGlobal.InsRoomID(TRoomIDs, Bp.LoginUserCode, StatID.ToString(), connionStr);  //存入存储过程
                            AppGlobal.InsParkID(TParkIDs, Bp.LoginUserCode, StatID.ToString(), connionStr);  //存入存储过程

                            string ViewPacc = AppGlobal.GetViewSearchFlag(TCostIDs, TRoomIDs, TParkIDs);

                            string statID = System.Guid.NewGuid().ToString();
                            // Registers this run under statID; Statist_Del near the end of this
                            // block removes it after the last procedure.
                            AppGlobal.Statist_Insert(statID, LoginCorpID, LoginID, LoginUserCode, "应收费用查询");/*单笔操作一条数据进行统计*/
                            DateTime T1 = AppGlobal.StrToDate(BeginDate);
                            DateTime T2 = AppGlobal.StrToDate(EndDate);
                            // Counts finished steps for the progress bar; it ends equal to sumNum.
                            int holdNum = 0;//计数器
                            String regionSNums = pr["RegionSNums"].ToString();
                            String custTypeID = "";
                            if (Data.Columns.Contains("CustTypeID"))
                            {
                                custTypeID = pr["CustTypeID"].ToString();
                            }
                            String chargeTypeID = "";
                            if (Data.Columns.Contains("ChargeTypeID"))
                            {
                                chargeTypeID = pr["ChargeTypeID"].ToString();
                            }
                            String g_roomState = "";
                            if (Data.Columns.Contains("RoomState"))
                            {
                                g_roomState = pr["RoomState"].ToString();
                            }
                            // RoomID, CustID and CarparkIDs have no Contains check, so they must
                            // be present. CarparkIDs is a separate column from the ParkIDs list
                            // stored above.
                            string roomid = pr["RoomID"].ToString();
                            string custid = pr["CustID"].ToString();
                            string parkid = pr["CarparkIDs"].ToString();
                            string freezeStat = "";
                            if (Data.Columns.Contains("IsFreeze"))
                            {
                                freezeStat = pr["IsFreeze"].ToString();
                            }
                            string propertyRights = string.Empty;
                            if (Data.Columns.Contains("hiPropertyRights"))
                            {
                                propertyRights = pr["hiPropertyRights"].ToString();
                            }
                            VelneRo rule = new VelneRo(connionStr);
                            // Sends every filter gathered above in one call. It runs before the
                            // minimum due date is read, because that date is taken from the rows
                            // this call works on.
                            rule.HSPR_FeesDueCutSearch_InsInitFees(LoginID, LoginUserCode, BeginDate, EndDate, regionSNums, custTypeID, chargeTypeID, g_roomState, roomid, custid, TStanIDs, parkid, freezeStat, StatID, LoginName, FeesDateType, propertyRights);
                            string minFeesDate = rule.HSPR_FeesDueCutSearch_FilterMinDueDate(LoginID, LoginUserCode);
                            // An empty result from the minimum-date query makes the month loop
                            // count from the current time.
                            DateTime T0 = (minFeesDate == "") ? DateTime.Now : AppGlobal.StrToDate(minFeesDate);

                            int TMons = AppGlobal.CompDateMonth(T0, T2);
                            // The loop below makes TMons + 1 calls and the stat step adds one
                            // more. For TMons = 3 that is four monthly calls plus one, so sumNum =
                            // 5 and holdNum reaches 5.
                            int sumNum = TMons + 2;

                            BaseRunProcProcess.Current.SetProcess(Bp.LoginUserCode, 0, sumNum, AppGlobal.StrToInt(Bp.LoginCorpID), LoginID);/*开始存储过程,进度条*/
                            decimal ProcNum = Convert.ToDecimal(sumNum);
                            int iIndex = 0;
                            // iIndex is increased before the call, so the procedure gets 1 through
                            // TMons + 1, never 0.
                            while (iIndex <= TMons)
                            {
                                iIndex++;
                                rule.HSPR_FeesDueCutSearchSec_InsInitFees(LoginID, LoginUserCode, BeginDate, EndDate, minFeesDate, FeesDateType, iIndex);
                                holdNum++;
                                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, holdNum, sumNum, "Proc_HSPR_FeesDueCutSearchSec_InsInitFees");/*更新进度条*/
                            }
                            holdNum++;
                            // Runs once, after all monthly steps, as the final counted step.
                            rule.HSPR_FeesDueCutSearchSec_Stat(LoginID, LoginUserCode);
                            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, holdNum, sumNum, "Proc_HSPR_FeesDueCutSearchSec_Stat");/*更新进度条*/
                            AppGlobal.Statist_Del(statID);
                            // Forces the bar to its full value with an empty step name once every
                            // procedure has returned.
                            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, sumNum, sumNum, "");/*结束存储过程*/
                        }
                        //查询条件
                        where = "AND CommID = " + Bp.LoginCommID + " ";
                        where = where + " AND UserCode = '" + Bp.LoginUserCode + "' and StatType = 0 ";
                        // MobilePhone must be a column. Single quotes are doubled before the value
                        // goes inside the LIKE pattern, so any part of the number matches.
                        if (pr["MobilePhone"].ToString() != "")
                        {
                            where = where + " AND MobilePhone like '%" + EscapeSql(pr["MobilePhone"].ToString()) + "%'";
                        }

                        // Template mode skips the query. It returns one default-constructed row
                        // plus a one-row TotalSize table and clears the stored export filter.
                        if (hiIsSQLData == "-1")
                        {
                            Bp.LoginExcelSQL = "";
                            List<M_view_HSPR_FeesDueCutSearch_Filter> mList = new List<M_view_HSPR_FeesDueCutSearch_Filter>();
                            M_view_HSPR_FeesDueCutSearch_Filter mTemp = new M_view_HSPR_FeesDueCutSearch_Filter();
                            mList.Add(mTemp);
                            // Names the table RetDataSet, the same name GetList gives its result.
                            aw = AppUitls.Current.ToDataSet1((IList)mList, "RetDataSet");
                            aw.Tables.Add(DataTableTotalSize());
                        }
                        else
                        {
                            // Stores the exact WHERE fragment in Bp.LoginExcelSQL before the paged
                            // query runs.
                            Bp.LoginExcelSQL = where;
                            // page and rows come from the request. Sort flag 0 orders by building,
                            // room, cost and fee id, and FeesID is the key handed to the paging
                            // procedure.
                            aw = GetList(out PageCount, out Counts, where, Convert.ToInt32(pr["page"]),
                                Convert.ToInt32(pr["rows"].ToString()), "BuildSNum,RoomSign,CostSNum,FeesID", 0, "view_HSPR_FeesDueCutSearch_Filter", "FeesID");
                        }
                        tal = JSONHelper.ToEasyUiGrid(aw);
                    }
                    break;
                // Calls none of the fill procedures. It only reads StatType 1 rows already in the
                // view for this user and community.
                case "SelectFeesDueSeachSum":
                    //查询条件 
                    where = "AND CommID = " + Bp.LoginCommID + " ";
                    where = where + " AND UserCode = '" + Bp.LoginUserCode + "' and StatType = 1 ";
                    // Page 1 with ten rows is fixed, whatever paging the request carries.
                    aw = GetList(out PageCount, out Counts, where, 1,
                        10, "BuildSNum,RoomSign,CostSNum,FeesID", 0, "view_HSPR_FeesDueCutSearch_Filter", "FeesID");
                    tal = JSONHelper.ToEasyUiGrid(aw);
                    break;
                //-------------应收费用变更查询-----------------------------
                case "FeesEditSeach":
                    where = "  and CommID = " + Bp.LoginCommID + " ";
                    // Outside mode "1" the filter stays at CommID only, so every change record of
                    // the community can be returned.
                    if (hiIsSQLData == "1")
                    {
                        where = "  and CommID = " + Bp.LoginCommID + " ";
                        string regionSNums = pr["RegionSNums"].ToString();
                        // Region numbers go through SqlInList, so each one is compared as a quoted
                        // string.
                        if (regionSNums != "")
                        {
                            where = where + " and RegionSNum in (" + SqlInList(regionSNums) + ") ";
                        }
                        if (Data.Columns.Contains("CustTypeID"))
                        {
                            string custTypeID = pr["CustTypeID"].ToString();
                            // A type id that converts to 0 adds no condition, so 0 works as "any".
                            if (AppGlobal.StrToLong(custTypeID) != 0)
                            {
                                where = where + " and CustTypeID = " + AppGlobal.StrToLong(custTypeID) + " ";
                            }
                        }
                        if (Data.Columns.Contains("ChargeTypeID"))
                        {
                            string chargeTypeID = pr["ChargeTypeID"].ToString();
                            if (AppGlobal.StrToLong(chargeTypeID) != 0)
                            {
                                where = where + " and ChargeTypeID = " + AppGlobal.StrToLong(chargeTypeID) + " ";
                            }
                        }
                        if (Data.Columns.Contains("RoomState"))
                        {
                            int iNowRoomState = AppGlobal.StrToInt(pr["RoomState"].ToString());
                            if (iNowRoomState != 0)
                            {
                                // Codes of 1000 and above filter RoomState on the remainder; 1003
                                // becomes RoomState = 3. Smaller nonzero codes filter
                                // NowRoomState, for example 3 gives NowRoomState = 3.
                                if (iNowRoomState >= 1000)
                                {
                                    iNowRoomState = iNowRoomState % 1000;
                                    where = where + " and RoomState = " + iNowRoomState + " ";
                                }
                                else
                                {
                                    where = where + " and NowRoomState = " + iNowRoomState + " ";
                                }
                            }
                        }
                        // BuildType is optional; an empty value adds no condition.
                        if (Data.Columns.Contains("BuildType"))
                        {
                            string strBuildType = pr["BuildType"].ToString();
                            if (strBuildType != "")
                            {
                                where = where + " and BuildType = '" + EscapeSql(strBuildType) + "'";
                            }
                        }
                        string roomid = pr["RoomID"].ToString();
                        if (roomid != "")
                        {
                            where = where + " And RoomID = " + AppGlobal.StrToLong(roomid) + " ";
                        }
                        string custid = pr["CustID"].ToString();
                        if (custid != "")
                        {
                            where = where + " And CustID = " + AppGlobal.StrToLong(custid) + " ";
                        }
                        // Building, cost and standard lists each become an IN list of quoted
                        // values.
                        string buildSs = pr["BuildSNums"].ToString();
                        if (buildSs != "")
                        {
                            where = where + " And BuildSNum in (" + SqlInList(buildSs) + ") ";
                        }
                        string costids = pr["CostIDs"].ToString();
                        if (costids != "")
                        {
                            where = where + " And CostID in (" + SqlInList(costids) + ") ";
                        }
                        string stanids = pr["StanIDs"].ToString();
                        if (stanids != "")
                        {
                            where = where + " And StanID in (" + SqlInList(stanids) + ") ";
                        }
                        string BeginDate = pr["SetBeginDate"].ToString() + " 0:00:00";
                        string EndDate = pr["SetEndDate"].ToString() + " 23:59:59";
                        // ChangeDate is filtered only when both bounds are non-empty; one bound
                        // alone is ignored.
                        if (pr["SetBeginDate"].ToString() != "" && pr["SetEndDate"].ToString() != "")
                        {
                            where = where + " And ChangeDate between '" + EscapeSql(BeginDate) + "' and '" + EscapeSql(EndDate) + "' ";
                        }
                        // Chooses the column for the fee-date range below: 1 (or a missing column)
                        // uses FeesDueDate, any other value uses AccountsDueDate.
                        int FeesDateType = 1;
                        if (Data.Columns.Contains("FeesDateType"))
                        {
                            FeesDateType = AppGlobal.StrToInt(pr["FeesDateType"].ToString());
                        }
                        // Both columns must exist and both values must be non-empty before a
                        // fee-date range is added.
                        if (Data.Columns.Contains("EditBeginDate") && Data.Columns.Contains("EditEndDate"))
                        {
                            string FBeginDate = pr["EditBeginDate"].ToString() + " 0:00:00";
                            string FEndDate = pr["EditEndDate"].ToString() + " 23:59:59";
                            if (pr["EditBeginDate"].ToString() != "" && pr["EditEndDate"].ToString() != "")
                            {
                                if (FeesDateType == 1)
                                {
                                    where = where + " And FeesDueDate between '" + EscapeSql(FBeginDate) + "' and '" + EscapeSql(FEndDate) + "' ";
                                }
                                else
                                {
                                    where = where + " And AccountsDueDate between '" + EscapeSql(FBeginDate) + "' and '" + EscapeSql(FEndDate) + "' ";
                                }
                            }
                        }
                        string UserName = pr["UserName"].ToString();
                        // The trimmed user name is passed through AppGlobal.ChkStr and matched
                        // with LIKE anywhere in UserName.
                        if (UserName != "")
                        {
                            where = where + " and UserName like '%" + AppGlobal.ChkStr(UserName.Trim()) + "%' ";
                        }
                        if (Data.Columns.Contains("ChangeType"))
                        {
                            string changeType = pr["ChangeType"].ToString();
                            // Every other value, including an empty one, adds an exact
                            // ChangeTypeName match. Only the literal "全部" (all) skips this filter.
                            if (changeType != "全部")
                            {
                                where = where + " and ChangeTypeName =  '" + EscapeSql(changeType) + "' ";
                            }
                        }
                    }
                    // Template mode returns one blank change-record row and the TotalSize table
                    // without querying.
                    if (hiIsSQLData == "-1")
                    {
                        List<M_view_HSPR_FeesChange_Filter> mList = new List<M_view_HSPR_FeesChange_Filter>();
                        M_view_HSPR_FeesChange_Filter mTemp = new M_view_HSPR_FeesChange_Filter();
                        mList.Add(mTemp);
                        aw = AppUitls.Current.ToDataSet1((IList)mList, "RetDataSet");
                        aw.Tables.Add(DataTableTotalSize());
                    }
                    else
                    {
                        Bp.LoginExcelSQL = where;
                        // Sort flag 1 on ChangeDate, keyed by ChangeID, over the change view.
                        aw = GetList(out PageCount, out Counts, where, Convert.ToInt32(pr["page"]),
                            Convert.ToInt32(pr["rows"].ToString()), "ChangeDate", 1, "view_HSPR_FeesChange_Filter", "ChangeID");

                    }
                    tal = JSONHelper.ToEasyUiGrid(aw);
                    break;

                //-------------应收费用历史查询-----------------------------
                case "FeesDelSearch":
                    where = "  and CommID = " + Bp.LoginCommID + " ";
                    // Builds the same filters as FeesEditSeach except that the change range uses
                    // ChangeTime and there is no ChangeType filter.
                    if (hiIsSQLData == "1")
                    {
                        where = "  and CommID = " + Bp.LoginCommID + " ";
                        string regionSNums = pr["RegionSNums"].ToString();
                        if (regionSNums != "")
                        {
                            where = where + " and RegionSNum in (" + SqlInList(regionSNums) + ") ";
                        }
                        if (Data.Columns.Contains("CustTypeID"))
                        {
                            string custTypeID = pr["CustTypeID"].ToString();
                            if (AppGlobal.StrToLong(custTypeID) != 0)
                            {
                                where = where + " and CustTypeID = " + AppGlobal.StrToLong(custTypeID) + " ";
                            }
                        }
                        if (Data.Columns.Contains("ChargeTypeID"))
                        {
                            string chargeTypeID = pr["ChargeTypeID"].ToString();
                            if (AppGlobal.StrToLong(chargeTypeID) != 0)
                            {
                                where = where + " and ChargeTypeID = " + AppGlobal.StrToLong(chargeTypeID) + " ";
                            }
                        }
                        if (Data.Columns.Contains("RoomState"))
                        {
                            int iNowRoomState = AppGlobal.StrToInt(pr["RoomState"].ToString());
                            if (iNowRoomState != 0)
                            {
                                if (iNowRoomState >= 1000)
                                {
                                    iNowRoomState = iNowRoomState % 1000;
                                    where = where + " and RoomState = " + iNowRoomState + " ";
                                }
                                else
                                {
                                    where = where + " and NowRoomState = " + iNowRoomState + " ";
                                }
                            }
                        }
                        if (Data.Columns.Contains("BuildType"))
                        {
                            string strBuildType = pr["BuildType"].ToString();
                            if (strBuildType != "")
                            {
                                where = where + " and BuildType = '" + EscapeSql(strBuildType) + "'";
                            }
                        }
                        string roomid = pr["RoomID"].ToString();
                        if (roomid != "")
                        {
                            where = where + " And RoomID = " + AppGlobal.StrToLong(roomid) + " ";
                        }
                        string custid = pr["CustID"].ToString();
                        if (custid != "")
                        {
                            where = where + " And CustID = " + AppGlobal.StrToLong(custid) + " ";
                        }
                        string buildSNums = pr["BuildSNums"].ToString();
                        if (buildSNums != "")
                        {
                            where = where + " And BuildSNum in (" + SqlInList(buildSNums) + ") ";
                        }
                        string costIDs = pr["CostIDs"].ToString();
                        if (costIDs != "")
                        {
                            where = where + " And CostID in (" + SqlInList(costIDs) + ") ";
                        }
                        string stanIDs = pr["StanIDs"].ToString();
                        if (stanIDs != "")
                        {
                            where = where + " And StanID in (" + SqlInList(stanIDs) + ") ";
                        }
                        string BeginDate = pr["SetBeginDate"].ToString() + " 0:00:00";
                        string EndDate = pr["SetEndDate"].ToString() + " 23:59:59";
                        // The same whole-day range as the change query, here against ChangeTime of
                        // the history view.
                        if (pr["SetBeginDate"].ToString() != "" && pr["SetEndDate"].ToString() != "")
                        {
                            where = where + " And ChangeTime between '" + EscapeSql(BeginDate) + "' and '" + EscapeSql(EndDate) + "' ";
                        }
                        int FeesDateType = 1;
                        if (Data.Columns.Contains("FeesDateType"))
                        {
                            FeesDateType = AppGlobal.StrToInt(pr["FeesDateType"].ToString());
                        }
                        if (Data.Columns.Contains("EditBeginDate") && Data.Columns.Contains("EditEndDate"))
                        {
                            string FBeginDate = pr["EditBeginDate"].ToString() + " 0:00:00";
                            string FEndDate = pr["EditEndDate"].ToString() + " 23:59:59";
                            if (pr["EditBeginDate"].ToString() != "" && pr["EditEndDate"].ToString() != "")
                            {
                                // Uses the same FeesDateType choice as the change query: 1 selects
                                // FeesDueDate, anything else AccountsDueDate.
                                if (FeesDateType == 1)
                                {
                                    where = where + " And FeesDueDate between '" + EscapeSql(FBeginDate) + "' and '" + EscapeSql(FEndDate) + "' ";
                                }
                                else
                                {
                                    where = where + " And AccountsDueDate between '" + EscapeSql(FBeginDate) + "' and '" + EscapeSql(FEndDate) + "' ";
                                }
                            }
                        }
                        string UserName = pr["UserName"].ToString();
                        if (UserName != "")
                        {
                            where = where + " and UserName like '%" + AppGlobal.ChkStr(UserName.Trim()) + "%' ";
                        }
                    }
                    // Template mode returns one blank history row and the TotalSize table.
                    if (hiIsSQLData == "-1")
                    {
                        List<M_view_HSPR_FeesHis_Filter> mList = new List<M_view_HSPR_FeesHis_Filter>();
                        M_view_HSPR_FeesHis_Filter mTemp = new M_view_HSPR_FeesHis_Filter();
                        mList.Add(mTemp);
                        aw = AppUitls.Current.ToDataSet1((IList)mList, "RetDataSet");
                        aw.Tables.Add(DataTableTotalSize());
                    }
                    else
                    {
                        Bp.LoginExcelSQL = where;
                        // Sort flag 1 on ChangeTime, keyed by IID, over the history view.
                        aw = GetList(out PageCount, out Counts, where, Convert.ToInt32(pr["page"]),
                            Convert.ToInt32(pr["rows"].ToString()), "ChangeTime", 1, "view_HSPR_FeesHis_Filter", "IID");
                    }
                    tal = JSONHelper.ToEasyUiGrid(aw);
                    break;

            }
            // Every matched case has put a grid JSON string in tal by now.
            return tal;
        }

        /// <summary>
        /// 分页数据
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="StrCondition">条件</param>
        /// <param name="PageIndex">当前页</param>
        /// <param name="PageSize">当前记录数</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="Sort">升、降序</param>
        /// <param name="SQLView">视图</param>
        /// <param name="SQLParaKey">主键</param>
        /// <returns></returns>
        public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string SQLParaKey)
        {
            // Each call uses the charge database connection, whichever case called it.
            string connionStr = string.Empty;
            //连接数据库字符串
            connionStr = Bp.ContionString_Burst_Charge_Main;
            // Sets a static connection string that other users of DbHelperSQL also see. The paging
            // call itself uses its own DbHelperSQLP instance.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.ContionString_Burst_Charge_Main.ToString();
            // Order matters: PageCount and Counts are read back by position, indexes 7 and 8,
            // after the call.
            SqlParameter[] parameters = {		
                    new SqlParameter("@FldName", SqlDbType.VarChar, 255),						
                    new SqlParameter("@PageSize", SqlDbType.Int),
                    new SqlParameter("@PageIndex", SqlDbType.Int),
                    new SqlParameter("@FldSort", SqlDbType.VarChar, 1000),
                    new SqlParameter("@Sort", SqlDbType.Int),
                    new SqlParameter("@StrCondition", SqlDbType.VarChar, 8000),
                    new SqlParameter("@Id", SqlDbType.VarChar, 50),
                    new SqlParameter("@PageCount", SqlDbType.Int,4, ParameterDirection.Output, false, 0, 0, String.Empty,DataRowVersion.Default,null),
                    new SqlParameter("@Counts", SqlDbType.Int,4, ParameterDirection.Output, false, 0, 0, String.Empty,DataRowVersion.Default,null)};
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // The procedure gets a full SELECT statement. "WHERE 1=1" lets every caller's fragment
            // start with AND; an empty condition returns the whole view.
            parameters[5].Value = "SELECT * FROM " + SQLView + " WHERE 1=1 " + StrCondition;
            // The key column name is passed as text; @FldName is always "*", so all view columns
            // are returned.
            parameters[6].Value = SQLParaKey;
            /*调用存储过程通用读取数据,并且返回记录总数和总页码*/
            ELBELIA.DBUtility.DbHelperSQLP P = new ELBELIA.DBUtility.DbHelperSQLP(connionStr);
            string ProcName = "Proc_System_TurnPage";
            // The returned DataSet holds the page the procedure produced, in a table named
            // RetDataSet.
            DataSet ds = P.RunProcedure(ProcName, parameters, "RetDataSet");
            // The output values are set only after RunProcedure returns. A null value from the
            // procedure converts to 0.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return ds;
        }
        /// <summary>
        /// 排序合计大小，用于刷新easyu分页合计
        /// </summary>
        /// <returns></returns>
        private DataTable DataTableTotalSize()
        {

            // Builds a one-column table with a single TotalSize row of "0"; the template branches
            // attach it as the second table.
            DataTable dt = new DataTable();
            dt.Columns.Add("TotalSize", typeof(string));
            DataRow dr = dt.NewRow();
            dr["TotalSize"] = "0";
            dt.Rows.Add(dr);
            return dt;

        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">字符串</param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote, so a'b becomes a''b and stays one string literal. A null
            // input is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 将逗号分隔的值列表转换为带引号的SQL IN列表
        /// </summary>
        /// <param name="value">逗号分隔的值</param>
        /// <returns></returns>
        private static string SqlInList(string value)
        {
            // Splits on commas and trims each part, so " 3, '5',,7" becomes '3','5','7'.
            List<string> items = new List<string>();
            foreach (string part in value.Split(','))
            {
                string item = part.Trim();
                // Strips one pair of surrounding quotes from items already quoted, so they are not
                // quoted twice; a lone "'" is too short to strip.
                if (item.Length > 1 && item.StartsWith("'") && item.EndsWith("'"))
                {
                    item = item.Substring(1, item.Length - 2);
                }
                // Empty parts, for example from doubled or leading commas, are dropped, so ",5,7"
                // gives '5','7'.
                if (item != "")
                {
                    items.Add("'" + EscapeSql(item) + "'");
                }
            }
            // An input with no non-empty items returns an empty string.
            return string.Join(",", items);
        }
    }
}
