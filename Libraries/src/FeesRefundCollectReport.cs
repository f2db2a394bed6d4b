/*
 * Builds a per-cost-item refund and collection summary for the logged-in user's community and
 * returns one page of it as EasyUI grid JSON. Operate copies filter values from the first input
 * row into instance fields. When no cost items were chosen, it fills in every provisional cost
 * item. For RefundCollect it clears the user's earlier report rows, stages cost, room and park IDs
 * under a fresh statistics ID, and seeds one zeroed row per cost item. It then writes per-CostID
 * sums from a fixed series of queries into named amount columns. A roll-up call follows, and
 * GetList pages the result view through a stored procedure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Common;
using DBComTables.Charges;
using DBComTables.TELTEVIA;
using ELBELIA.Model;

namespace Libraries
{
    /// <summary>
    /// 费用退款
    /// </summary>
    public class FeesRefundCollectReport : PubInfo
    {
        /// <summary>
        /// Supplies the login context read throughout Operate and GetList: the community ID,
        /// corporation ID, user code and SQL connection string. It also holds the Excel export
        /// condition, which Operate writes back on both paths.
        /// </summary>
        private BasePage Bp = new BasePage();
        /// <summary>
        /// Comma-separated cost item IDs. When Operate finds the list empty, it fills it from the
        /// provisional cost item nodes. The list then drives both the staged cost ID insert and the
        /// seeding of one report row per cost item.
        /// </summary>
        private string strCostIDs = "";
        /// <summary>
        /// Like the other filter fields here, this is assigned only when its column exists in the
        /// input table. On an instance that is called more than once, a missing column leaves the
        /// value from the previous call in place.
        /// </summary>
        private string strStanIDs = "";
        private string strRoomIDs = "";
        private string strParkIDs = "";
        private string strRegionSNums = "";
        private string strCustTypeID = "";
        private string strChargeTypeID = "";
        private string strRoomState = "";
        private string strBuildType = "";
        private string strRoomID = "";
        private string strCustID = "";
        private string strBankName = "";
        private string strCarparkIDs = "";
        /// <summary>
        /// Passed unchanged as the date-type argument of every amount query. It is the only filter
        /// converted to a number as soon as it is read, and it stays 1 when the input has no
        /// FeesDateType column.
        /// </summary>
        private int iFeesDateType = 1;
        private string strChargeMode = "";
        private string strStartBillsSign = "";
        private string strEndBillsSign = "";
        private string strIsProperty = "";
        private string strRenderType = "";
        private string strChargeUserCode = "";
        /// <summary>
        /// Start of the reporting period. It is the upper bound of every opening-balance query, the
        /// lower bound of every period query, and, through AppGlobal.StrToDate, the BeginDate
        /// stored on each seeded row.
        /// </summary>
        private string strStartDate = "";
        /// <summary>
        /// Upper bound of every period query and, converted by AppGlobal.StrToDate, the EndDate
        /// stored on each seeded row.
        /// </summary>
        private string strEndDate = "";
        /// <summary>
        /// Passed as a string to every amount query, next to the region serial numbers and carpark
        /// IDs, without any conversion or splitting in this class.
        /// </summary>
        private string strBuildSNums = "";
        private string strFeesDueStartDate = "";
        private string strFeesDueEndDate = "";
        private string strFlag = "";
        private string strUserCode = "";
        private string strIsCombRow = "";
        private string strIsDel = "0";
        /// <summary>
        /// Parsed with AppGlobal.StrToInt at each amount query call and passed as the list-type
        /// argument. It stays "1" when the input has no ListType column.
        /// </summary>
        private string strListType = "1";
        private string strChexiaoBeginDate = "";
        private string strChexiaoEndDate = "";

        /// <summary>
        /// Returns EasyUI grid JSON for the RefundCollect operation and an empty string for any
        /// other OpType. Data must have at least one row and a hiIsSQLData column, because both are
        /// read before the switch. The build path also needs page and rows columns, which are
        /// converted with Convert.ToInt32 when the paged query runs.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            // Stays empty unless the RefundCollect case assigns it, so any other OpType gets an
            // empty string back.
            var msg = "";
            // Only the first row is read; any further rows in Data are ignored.
            var dr = Data.Rows[0];
            var jb = new EasyUiTree();

            // Filled either by GetList on the build path or by GetEasyUiDs on the no-query path,
            // and then serialized into msg.
            var ds = new DataSet();
            // Receive the page count and total row count from the paging procedure's output
            // parameters. Operate does not pass them on to the caller.
            int pageCount, recordCount;
            // Holds the WHERE fragment applied to the result view. On the build path the same text
            // is also stored as the Excel export condition.
            var strCondition = "";
            
            //是否查询SQL数据
            var hiIsSQLData = dr["hiIsSQLData"].ToString();

            if (Data.Columns.Contains("IsCombRow")) strIsCombRow = dr["IsCombRow"].ToString();
            // The community ID scopes every business-rule call, the seeded rows and the final view
            // filter. It is converted from the string held in the login context.
            var CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            // Used for every BusinessRule.VelneRo instance and for the ID staging helpers. GetList
            // instead runs its paging procedure through PubConstant.PrivateConnectionString.
            var strSQLConnStr = Bp.LoginSQLConnStr;

            // A new GUID per call tags the staged cost, room and park IDs and is passed to each
            // amount query. Each run's staged ID sets therefore carry their own key.
            var iStatisticsID = Guid.NewGuid().ToString();
            var strUserCode = Bp.LoginUserCode; //用户账号
            if (iStatisticsID == "") iStatisticsID = Guid.NewGuid().ToString();

            // The ID lists are comma-separated strings and are passed on as they are. Only the
            // cost list is later normalized by ToIdList, when it is spliced into SQL text for
            // seeding.
            if (Data.Columns.Contains("CostIDs")) strCostIDs = dr["CostIDs"].ToString();
            if (Data.Columns.Contains("StanIDs")) strStanIDs = dr["StanIDs"].ToString();
            if (Data.Columns.Contains("RoomIDs")) strRoomIDs = dr["RoomIDs"].ToString();
            if (Data.Columns.Contains("ParkIDs")) strParkIDs = dr["ParkIDs"].ToString();
            if (Data.Columns.Contains("RegionSNums")) strRegionSNums = dr["RegionSNums"].ToString();
            if (Data.Columns.Contains("CustTypeID")) strCustTypeID = dr["CustTypeID"].ToString();
            if (Data.Columns.Contains("ChargeTypeID")) strChargeTypeID = dr["ChargeTypeID"].ToString();
            if (Data.Columns.Contains("RoomState")) strRoomState = dr["RoomState"].ToString();
            if (Data.Columns.Contains("BuildType")) strBuildType = dr["BuildType"].ToString();
            if (Data.Columns.Contains("RoomID")) strRoomID = dr["RoomID"].ToString();
            if (Data.Columns.Contains("CustID")) strCustID = dr["CustID"].ToString();
            if (Data.Columns.Contains("BankName")) strBankName = dr["BankName"].ToString();
            // The input column here is CarparkID. The field filled from it is passed to every
            // amount query as the carpark list argument.
            if (Data.Columns.Contains("CarparkID")) strCarparkIDs = dr["CarparkID"].ToString();
            // Converted to int here, unlike the other filters, which stay strings until each query
            // call converts them with AppGlobal.StrToInt or StrToLong.
            if (Data.Columns.Contains("FeesDateType")) iFeesDateType = AppGlobal.StrToInt(dr["FeesDateType"].ToString());
            if (Data.Columns.Contains("ChargeMode")) strChargeMode = dr["ChargeMode"].ToString();
            if (Data.Columns.Contains("StartBillsSign")) strStartBillsSign = dr["StartBillsSign"].ToString();
            if (Data.Columns.Contains("EndBillsSign")) strEndBillsSign = dr["EndBillsSign"].ToString();
            if (Data.Columns.Contains("IsProperty")) strIsProperty = dr["IsProperty"].ToString();
            if (Data.Columns.Contains("RenderType")) strRenderType = dr["RenderType"].ToString();
            if (Data.Columns.Contains("BuildSNums")) strBuildSNums = dr["BuildSNums"].ToString();
            // The input column UserCode fills the charge-user filter. It is kept apart from the
            // login user code, which keys the report rows, the progress record and the final view
            // filter.
            if (Data.Columns.Contains("UserCode")) strChargeUserCode = dr["UserCode"].ToString();
            if (Data.Columns.Contains("IsDel")) strIsDel = dr["IsDel"].ToString();
            strFlag = AppGlobal.GetViewSearchFlag(strCostIDs, strRoomIDs, strParkIDs);

            // SetBeginDate and SetEndDate define the report period. They are kept as strings for
            // the query calls and converted by AppGlobal.StrToDate only when the seeded rows are
            // built.
            if (Data.Columns.Contains("SetBeginDate")) strStartDate = dr["SetBeginDate"].ToString();
            if (Data.Columns.Contains("SetEndDate")) strEndDate = dr["SetEndDate"].ToString();
            // The time suffix widens the edit date to whole-day bounds: a value D becomes "D
            // 00:00:00" here and "D 23:59:59" for the end date. A DBNull cell converts to an empty
            // string, so it yields only the suffix with its leading space.
            if (Data.Columns.Contains("EditBeginDate")) strFeesDueStartDate = dr["EditBeginDate"] + " 00:00:00";
            if (Data.Columns.Contains("EditEndDate")) strFeesDueEndDate = dr["EditEndDate"] + " 23:59:59";
            if (Data.Columns.Contains("ChexiaoBeginDate")) strChexiaoBeginDate = dr["ChexiaoBeginDate"].ToString(); //冲销开始时间
            if (Data.Columns.Contains("ChexiaoEndDate")) strChexiaoEndDate = dr["ChexiaoEndDate"].ToString();//冲销结束时间
            if (Data.Columns.Contains("ListType")) strListType = dr["ListType"].ToString();//选项1作为应收类型条件，选项2作为单据类型条件


            //查询费用内未勾选费用项目时，默认查询不要勾选费用项目中的所有收费项目
            if (strCostIDs == "")
            {
                if (strCostIDs.ToString() == "")
                {
                    int nCostState = TypeRule.TWCostType.Provisional;
                    // Fetches the community's cost item nodes with empty string filters, zero
                    // numeric filters and the provisional cost state. The report can then cover
                    // every such item when the caller picked none.
                    DataTable dtCost = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpCostItem_GetCommNodes
                        (
                        CommID,
                        string.Empty,
                        string.Empty,
                        0,
                        0,
                        nCostState//查询临时表
                        );
                    // When no nodes come back, strCostIDs stays empty. The seeding block is then
                    // skipped, so no report rows are created for the amount stages to write into.
                    if (dtCost.Rows.Count > 0)
                    {
                        // Every returned node contributes its CostID once, so a CostID that
                        // appears in two rows appears twice in the list.
                        foreach (DataRow dRow in dtCost.Rows)
                        {
                            // Rows with an empty CostID are skipped. Each kept ID is followed by a
                            // comma, so nodes 5 and 9 give "5,9,".
                            if (dRow["CostID"].ToString() != "")
                            {
                                strCostIDs += dRow["CostID"] + ",";
                            }
                        }
                        if (strCostIDs != "")
                        {
                            // Drops the final comma, turning "5,9," into "5,9". The surrounding
                            // guard matters because Substring with a length of -1 on an empty
                            // string would throw ArgumentOutOfRangeException.
                            strCostIDs = strCostIDs.Substring(0, strCostIDs.Length - 1);
                        }
                    }
                }
            }

            strUserCode = Bp.LoginUserCode;

            // Only RefundCollect is handled. Any other OpType falls through with msg still empty,
            // even though the default cost list has already been loaded.
            switch (OpType)
            {
                // The steps in this case run strictly in sequence. Earlier report rows are
                // removed, IDs are staged and rows seeded, then each amount stage writes its sums,
                // then the roll-up runs, and finally the paged view is read.
                case "RefundCollect":
                    //必须先导入，再判断注意
                    int actionValue = 1; //当前走到第几步
                    // maxAction is the total sent with every UpdateProcess call. actionValue rises
                    // by one after each stage, so the tracker reports position against this fixed
                    // total.
                    const int maxAction = 36; //总步数

                    // Starts the user's progress record before any work, passing 0 and 99 as its
                    // initial arguments together with the corporation and community IDs.
                    BaseRunProcProcess.Current.SetProcess(Bp.LoginUserCode, 0, 99, AppGlobal.StrToInt(Bp.LoginCorpID), CommID);

                    // Every amount query receives this constant empty string as its extra SQL
                    // condition argument.
                    const string strSqlCondition = "";
                    // Any hiIsSQLData value other than "-1" runs the full build. The value "-1"
                    // instead returns a placeholder grid without touching the user's report rows.
                    if (hiIsSQLData != "-1")
                    {
                        //生成之前删除数据
                        new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_Delete(CommID, strUserCode);

                        //插入列表中的费用数据
                        AppGlobal.InsCostID(strCostIDs, strStanIDs, strUserCode, iStatisticsID, strSQLConnStr);

                        // Progress is first reported after the cost IDs are staged and before
                        // actionValue first increments, so this first update carries step 1.
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                        // Rooms and parks are staged with the same user code, statistics ID and
                        // connection string as the cost items.
                        AppGlobal.InsRoomID(strRoomIDs, strUserCode, iStatisticsID, strSQLConnStr);
                        actionValue++;

                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                        AppGlobal.InsParkID(strParkIDs, strUserCode, iStatisticsID, strSQLConnStr);
                        actionValue++;

                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                        //生成退款管理收费统计表
                        if (strCostIDs != "")
                        {
                            // Loads this community's chosen cost items so their rows can be
                            // seeded. ToIdList reduces the list to parsed longs, so "12, x,7"
                            // becomes "12,7" inside the IN clause.
                            var mCostItem = new TbHSPRCostItem
                            {
                                SQLEx = " and CostID in(" + ToIdList(strCostIDs) + ") and CommID = '" + CommID + "'"
                            };
                            // The filter object is passed by ref. The returned rows supply the
                            // CostCode and CostID for each seeded report row.
                            var dtCost = new BusinessRule.VelneRo(strSQLConnStr).HSPR_CostItem_Base_Filter(ref mCostItem);
                            if (dtCost.Rows.Count > 0)
                            {
                                foreach (DataRow dr5 in dtCost.Rows)
                                {
                                    // Each cost item gets one row with every listed amount at zero
                                    // and the period dates attached. The later UpdateAmount calls
                                    // pass CommID, CostID and the login user code, which are the
                                    // same values these rows carry.
                                    var mFeesRefundCollectReport = new TbHSPRRefundCollectReport
                                    {
                                        CommID = CommID,
                                        UserCode = strUserCode,
                                        CostCode = dr5["CostCode"].ToString(),
                                        CostID = AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                        BeginDate = AppGlobal.StrToDate(strStartDate),
                                        EndDate = AppGlobal.StrToDate(strEndDate),
                                        BeforeDueAmount = 0,
                                        BeforeChargeAmount = 0,
                                        BeforePreAmount = 0,//期间预存
                                        BeforeOffsetPreAmount = 0,
                                        BeforeRefundAmount = 0,
                                        BeforePreRefundAmount = 0,//预退款
                                        BeforeNoRefundAmount = 0,
                                        ThisDueAmount = 0,
                                        ThisChargeAmount = 0,
                                        ThisPreAmount = 0,//预存
                                        ThisOffsetPreAmount = 0,
                                        ThisAllChargeAmount = 0,
                                        ThisRefundAmount = 0,
                                        ThisPreRefundAmount = 0,//预退款
                                        AfterAmount = 0,
                                        BeforeWaivAmount = 0,//减免
                                        ThisWaivAmount = 0
                                    };

                                    // One insert call runs per cost item, each on a new VelneRo
                                    // instance built from the same connection string.
                                    new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_Insert(ref mFeesRefundCollectReport);
                                }
                            }
                        }
                    }
                    else
                    {
                        //生成主表数据
                        strCondition = " and 1<0 ";
                        // Clears the stored export condition on the no-query path, so no condition
                        // from an earlier run remains in the login context.
                        Bp.LoginExcelSQL = "";

                        // A default filter model becomes the single placeholder row of the
                        // returned grid.
                        var mFeesRefundCollectReportFilter = new M_view_HSPR_RefundCollectReport_Filter();

                        // Replaces ds with a dataset holding that one row in a RetDataSet table,
                        // plus a TotalSize table set to "0".
                        GetEasyUiDs(mFeesRefundCollectReportFilter, ref ds);

                        msg = JSONHelper.ToEasyUiGrid(ds);
                        // Leaves the switch at once, so none of the report stages, the roll-up or
                        // the paging query run on this path.
                        break;
                    }
                    // Counts the staging and seeding stage as done before the amount queries
                    // begin.
                    actionValue++;

                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期初 应收＋作废应收
                    var dtBeforeDueAmount =
                        new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_DueFeesFilter(
                            CommID,
                            "1900-01-01",
                            strStartDate,
                            strRegionSNums,
                            AppGlobal.StrToLong(strCustTypeID),
                            AppGlobal.StrToLong(strChargeTypeID),
                            AppGlobal.StrToInt(strRoomState),
                            AppGlobal.StrToLong(strCustID),
                            AppGlobal.StrToLong(strRoomID),
                            strBuildSNums,
                            strCarparkIDs,
                            AppGlobal.StrToInt(strListType),
                            iFeesDateType,
                            strSqlCondition,
                            strUserCode,
                            iStatisticsID,
                            0
                            );
                    // Rows from the due-fee query run with flag 0 over the opening window, from
                    // the fixed early date up to the period start. Each row's SumDueAmount is
                    // written to BeforeDueAmount for its CostID.
                    if (dtBeforeDueAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtBeforeDueAmount.Rows)
                        {
                            // UpdateAmount names its target column as a string. Every stage in
                            // this sequence writes through it with CommID, the row's CostID, a
                            // decimal amount and the login user code.
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount
                                (
                                 CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "BeforeDueAmount",
                                AppGlobal.StrToDec(dr5["SumDueAmount"].ToString()),
                                strUserCode
                                 );
                        }
                    }

                    // Each stage ends with one increment and one progress report, so the tracker
                    // advances once per query stage.
                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期初 应收减免
                    var dtBeforeReductionAmount =
                        new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_DueFeesFilter(
                            CommID,
                            "1900-01-01",
                            strStartDate,
                            strRegionSNums,
                            AppGlobal.StrToLong(strCustTypeID),
                            AppGlobal.StrToLong(strChargeTypeID),
                            AppGlobal.StrToInt(strRoomState),
                            AppGlobal.StrToLong(strCustID),
                            AppGlobal.StrToLong(strRoomID),
                            strBuildSNums,
                            strCarparkIDs,
                            AppGlobal.StrToInt(strListType),
                            iFeesDateType,
                            strSqlCondition,
                            strUserCode,
                            iStatisticsID,
                            1
                            );
                    // The same due-fee query run with flag 1 also feeds BeforeDueAmount, so each
                    // CostID's opening receivable column receives both result sets.
                    if (dtBeforeReductionAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtBeforeReductionAmount.Rows)
                        {
                            // The column and the source field match the flag-0 call; only the
                            // query's final argument differs.
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount
                                (
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "BeforeDueAmount",
                                AppGlobal.StrToDec(dr5["SumDueAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期间 应收＋作废应收
                    var dtThisDueAmount =
                        new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_DueFeesFilter(
                            CommID,
                            strStartDate,
                            strEndDate,
                            strRegionSNums,
                            AppGlobal.StrToLong(strCustTypeID),
                            AppGlobal.StrToLong(strChargeTypeID),
                            AppGlobal.StrToInt(strRoomState),
                            AppGlobal.StrToLong(strCustID),
                            AppGlobal.StrToLong(strRoomID),
                            strBuildSNums,
                            strCarparkIDs,
                            AppGlobal.StrToInt(strListType),
                            iFeesDateType,
                            strSqlCondition,
                            strUserCode,
                            iStatisticsID,
                            0
                            );
                    // Period receivables use the report period itself, strStartDate to strEndDate,
                    // as the date range and write SumDueAmount into ThisDueAmount.
                    if (dtThisDueAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtThisDueAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount
                                (
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "ThisDueAmount",
                                AppGlobal.StrToDec(dr5["SumDueAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期间 应收减免
                    var dtThisReductionAmount =
                        new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_DueFeesFilter(
                            CommID,
                            strStartDate,
                            strEndDate,
                            strRegionSNums,
                            AppGlobal.StrToLong(strCustTypeID),
                            AppGlobal.StrToLong(strChargeTypeID),
                            AppGlobal.StrToInt(strRoomState),
                            AppGlobal.StrToLong(strCustID),
                            AppGlobal.StrToLong(strRoomID),
                            strBuildSNums,
                            strCarparkIDs,
                            AppGlobal.StrToInt(strListType),
                            iFeesDateType,
                            strSqlCondition,
                            strUserCode,
                            iStatisticsID,
                            1
                            );
                    // The flag-1 due-fee query over the same period also writes ThisDueAmount.
                    if (dtThisReductionAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtThisReductionAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount
                                (
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "ThisDueAmount",
                                AppGlobal.StrToDec(dr5["SumDueAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期初 缴款＋冲销
                    var dtBeforePaidAmount =
                        new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_PaidFilter(
                            CommID,
                            "1900-01-01",
                            strStartDate,
                            strRegionSNums,
                            AppGlobal.StrToLong(strCustTypeID),
                            AppGlobal.StrToLong(strChargeTypeID),
                            AppGlobal.StrToInt(strRoomState),
                            AppGlobal.StrToLong(strCustID),
                            AppGlobal.StrToLong(strRoomID),
                            strBuildSNums,
                            strCarparkIDs,
                            AppGlobal.StrToInt(strListType),
                            iFeesDateType,
                            strSqlCondition,
                            strUserCode,
                            iStatisticsID,
                            0
                            );
                    // Opening payments come from the paid-fee query over the opening window. Its
                    // SumPaidAmount field goes to BeforeChargeAmount.
                    if (dtBeforePaidAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtBeforePaidAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount
                                (
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "BeforeChargeAmount",
                                AppGlobal.StrToDec(dr5["SumPaidAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期初 应收减免冲销
                    var dtBeforeReductionPaidAmount =
                        new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_PaidFilter(
                            CommID,
                            "1900-01-01",
                            strStartDate,
                            strRegionSNums,
                            AppGlobal.StrToLong(strCustTypeID),
                            AppGlobal.StrToLong(strChargeTypeID),
                            AppGlobal.StrToInt(strRoomState),
                            AppGlobal.StrToLong(strCustID),
                            AppGlobal.StrToLong(strRoomID),
                            strBuildSNums,
                            strCarparkIDs,
                            AppGlobal.StrToInt(strListType),
                            iFeesDateType,
                            strSqlCondition,
                            strUserCode,
                            iStatisticsID,
                            1
                            );
                    // The flag-1 paid-fee query over the opening window also writes
                    // BeforeChargeAmount.
                    if (dtBeforeReductionPaidAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtBeforeReductionPaidAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount
                                (
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "BeforeChargeAmount",
                                AppGlobal.StrToDec(dr5["SumPaidAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期间 缴款＋冲销
                    var dtThisPaidAmount = new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_PaidFilter(
                        CommID,
                        strStartDate,
                        strEndDate,
                        strRegionSNums,
                        AppGlobal.StrToLong(strCustTypeID),
                        AppGlobal.StrToLong(strChargeTypeID),
                        AppGlobal.StrToInt(strRoomState),
                        AppGlobal.StrToLong(strCustID),
                        AppGlobal.StrToLong(strRoomID),
                        strBuildSNums,
                        strCarparkIDs,
                        AppGlobal.StrToInt(strListType),
                        iFeesDateType,
                        strSqlCondition,
                        strUserCode,
                        iStatisticsID,
                        0
                        );
                    // Period payments come from the paid-fee query over the report period.
                    // SumPaidAmount lands in ThisChargeAmount.
                    if (dtThisPaidAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtThisPaidAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount(
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "ThisChargeAmount",
                                AppGlobal.StrToDec(dr5["SumPaidAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期间 应收减免冲销
                    var dtThisReductionPaidAmount = new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_PaidFilter(
                        CommID,
                        strStartDate,
                        strEndDate,
                        strRegionSNums,
                        AppGlobal.StrToLong(strCustTypeID),
                        AppGlobal.StrToLong(strChargeTypeID),
                        AppGlobal.StrToInt(strRoomState),
                        AppGlobal.StrToLong(strCustID),
                        AppGlobal.StrToLong(strRoomID),
                        strBuildSNums,
                        strCarparkIDs,
                        AppGlobal.StrToInt(strListType),
                        iFeesDateType,
                        strSqlCondition,
                        strUserCode,
                        iStatisticsID,
                        1
                        );
                    // The flag-1 paid-fee query over the report period likewise writes
                    // ThisChargeAmount.
                    if (dtThisReductionPaidAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtThisReductionPaidAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount(
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "ThisChargeAmount",
                                AppGlobal.StrToDec(dr5["SumPaidAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期初 期间预存冲销
                    var dtBeforeOffsetPreAmount = new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_PrecOffsetFilter(
                        CommID,
                        "1900-01-01",
                        strStartDate,
                        strRegionSNums,
                        AppGlobal.StrToLong(strCustTypeID),
                        AppGlobal.StrToLong(strChargeTypeID),
                        AppGlobal.StrToInt(strRoomState),
                        AppGlobal.StrToLong(strCustID),
                        AppGlobal.StrToLong(strRoomID),
                        strBuildSNums,
                        strCarparkIDs,
                        AppGlobal.StrToInt(strListType),
                        iFeesDateType,
                        strSqlCondition,
                        strUserCode,
                        iStatisticsID,
                        0
                        );
                    // Opening prepayment offsets read SumOffsetAmount from the prepaid-offset
                    // query and write it to BeforeOffsetPreAmount as returned, with no sign
                    // change.
                    if (dtBeforeOffsetPreAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtBeforeOffsetPreAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount(
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "BeforeOffsetPreAmount",
                                AppGlobal.StrToDec(dr5["SumOffsetAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期初 期间预存减免冲销
                    var dtBeforeReductionOffsetPreAmount =
                        new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_PrecOffsetFilter(
                            CommID,
                            "1900-01-01",
                            strStartDate,
                            strRegionSNums,
                            AppGlobal.StrToLong(strCustTypeID),
                            AppGlobal.StrToLong(strChargeTypeID),
                            AppGlobal.StrToInt(strRoomState),
                            AppGlobal.StrToLong(strCustID),
                            AppGlobal.StrToLong(strRoomID),
                            strBuildSNums,
                            strCarparkIDs,
                            AppGlobal.StrToInt(strListType),
                            iFeesDateType,
                            strSqlCondition,
                            strUserCode,
                            iStatisticsID,
                            1
                            );
                    // The flag-1 prepaid-offset query also writes its opening sums into
                    // BeforeOffsetPreAmount.
                    if (dtBeforeReductionOffsetPreAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtBeforeReductionOffsetPreAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount(
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "BeforeOffsetPreAmount",
                                AppGlobal.StrToDec(dr5["SumOffsetAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期间 期间预存冲销
                    var dtThisOffsetPreAmount = new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_PrecOffsetFilter(
                        CommID,
                        strStartDate,
                        strEndDate,
                        strRegionSNums,
                        AppGlobal.StrToLong(strCustTypeID),
                        AppGlobal.StrToLong(strChargeTypeID),
                        AppGlobal.StrToInt(strRoomState),
                        AppGlobal.StrToLong(strCustID),
                        AppGlobal.StrToLong(strRoomID),
                        strBuildSNums,
                        strCarparkIDs,
                        AppGlobal.StrToInt(strListType),
                        iFeesDateType,
                        strSqlCondition,
                        strUserCode,
                        iStatisticsID,
                        0
                        );
                    // Period prepayment offsets come from SumOffsetAmount over the report period
                    // and go to ThisOffsetPreAmount.
                    if (dtThisOffsetPreAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtThisOffsetPreAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount(
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "ThisOffsetPreAmount",
                                AppGlobal.StrToDec(dr5["SumOffsetAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期间 期间预存减免冲销
                    var dtThisReductionOffsetPreAmount =
                        new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_PrecOffsetFilter(
                            CommID,
                            strStartDate,
                            strEndDate,
                            strRegionSNums,
                            AppGlobal.StrToLong(strCustTypeID),
                            AppGlobal.StrToLong(strChargeTypeID),
                            AppGlobal.StrToInt(strRoomState),
                            AppGlobal.StrToLong(strCustID),
                            AppGlobal.StrToLong(strRoomID),
                            strBuildSNums,
                            strCarparkIDs,
                            AppGlobal.StrToInt(strListType),
                            iFeesDateType,
                            strSqlCondition,
                            strUserCode,
                            iStatisticsID,
                            1
                            );
                    // The flag-1 prepaid-offset query over the report period also writes
                    // ThisOffsetPreAmount.
                    if (dtThisReductionOffsetPreAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtThisReductionOffsetPreAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount(
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "ThisOffsetPreAmount",
                                AppGlobal.StrToDec(dr5["SumOffsetAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期初 预存退款冲销
                    var dtBeforeOffsetPreDelAmount =
                        new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_PrecOffsetDelFilter(
                            CommID,
                            "1900-01-01",
                            strStartDate,
                            strRegionSNums,
                            AppGlobal.StrToLong(strCustTypeID),
                            AppGlobal.StrToLong(strChargeTypeID),
                            AppGlobal.StrToInt(strRoomState),
                            AppGlobal.StrToLong(strCustID),
                            AppGlobal.StrToLong(strRoomID),
                            strBuildSNums,
                            strCarparkIDs,
                            AppGlobal.StrToInt(strListType),
                            iFeesDateType,
                            strSqlCondition,
                            strUserCode,
                            iStatisticsID,
                            0
                            );
                    // The offset-deletion query targets the same BeforeOffsetPreAmount column but
                    // passes its sum negated, so a returned 150 is written as -150.
                    if (dtBeforeOffsetPreDelAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtBeforeOffsetPreDelAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount(
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "BeforeOffsetPreAmount",
                                -1 * AppGlobal.StrToDec(dr5["SumOffsetAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期初 预存退款减免冲销
                    var dtBeforeReductionOffsetPreDelAmount =
                        new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_PrecOffsetDelFilter(
                            CommID,
                            "1900-01-01",
                            strStartDate,
                            strRegionSNums,
                            AppGlobal.StrToLong(strCustTypeID),
                            AppGlobal.StrToLong(strChargeTypeID),
                            AppGlobal.StrToInt(strRoomState),
                            AppGlobal.StrToLong(strCustID),
                            AppGlobal.StrToLong(strRoomID),
                            strBuildSNums,
                            strCarparkIDs,
                            AppGlobal.StrToInt(strListType),
                            iFeesDateType,
                            strSqlCondition,
                            strUserCode,
                            iStatisticsID,
                            1
                            );
                    // The flag-1 deletion query is negated the same way before it reaches
                    // BeforeOffsetPreAmount.
                    if (dtBeforeReductionOffsetPreDelAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtBeforeReductionOffsetPreDelAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount(
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "BeforeOffsetPreAmount",
                                -1 * AppGlobal.StrToDec(dr5["SumOffsetAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期间 预存退款冲销
                    var dtThisOffsetPreDelAmount = new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_PrecOffsetDelFilter(
                        CommID,
                        strStartDate,
                        strEndDate,
                        strRegionSNums,
                        AppGlobal.StrToLong(strCustTypeID),
                        AppGlobal.StrToLong(strChargeTypeID),
                        AppGlobal.StrToInt(strRoomState),
                        AppGlobal.StrToLong(strCustID),
                        AppGlobal.StrToLong(strRoomID),
                        strBuildSNums,
                        strCarparkIDs,
                        AppGlobal.StrToInt(strListType),
                        iFeesDateType,
                        strSqlCondition,
                        strUserCode,
                        iStatisticsID,
                        0
                        );
                    // Period deletions are negated into ThisOffsetPreAmount, so a returned 80 is
                    // passed as -80.
                    if (dtThisOffsetPreDelAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtThisOffsetPreDelAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount
                                (
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "ThisOffsetPreAmount",
                                -1 * AppGlobal.StrToDec(dr5["SumOffsetAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期间 预存退款减免冲销
                    var dtThisReductionOffsetPreDelAmount =
                        new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_PrecOffsetDelFilter(
                            CommID,
                            strStartDate,
                            strEndDate,
                            strRegionSNums,
                            AppGlobal.StrToLong(strCustTypeID),
                            AppGlobal.StrToLong(strChargeTypeID),
                            AppGlobal.StrToInt(strRoomState),
                            AppGlobal.StrToLong(strCustID),
                            AppGlobal.StrToLong(strRoomID),
                            strBuildSNums,
                            strCarparkIDs,
                            AppGlobal.StrToInt(strListType),
                            iFeesDateType,
                            strSqlCondition,
                            strUserCode,
                            iStatisticsID,
                            1
                            );
                    // The flag-1 period deletions are also negated into ThisOffsetPreAmount.
                    if (dtThisReductionOffsetPreDelAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtThisReductionOffsetPreDelAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount
                                (
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "ThisOffsetPreAmount",
                                -1 * AppGlobal.StrToDec(dr5["SumOffsetAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期初 减免
                    var dtBeforeWaivAmount = new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_WaivOffsetFilter(
                        CommID,
                        "1900-01-01",
                        strStartDate,
                        strRegionSNums,
                        AppGlobal.StrToLong(strCustTypeID),
                        AppGlobal.StrToLong(strChargeTypeID),
                        AppGlobal.StrToInt(strRoomState),
                        AppGlobal.StrToLong(strCustID),
                        AppGlobal.StrToLong(strRoomID),
                        strBuildSNums,
                        strCarparkIDs,
                        AppGlobal.StrToInt(strListType),
                        iFeesDateType,
                        strSqlCondition,
                        strUserCode,
                        iStatisticsID,
                        0
                        );
                    // Opening waivers come from the waiver-offset query. SumOffsetAmount is
                    // written unnegated to BeforeWaivAmount.
                    if (dtBeforeWaivAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtBeforeWaivAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount(
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "BeforeWaivAmount",
                                AppGlobal.StrToDec(dr5["SumOffsetAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期初 减免减免
                    var dtBeforeReductionWaivAmount = new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_WaivOffsetFilter(
                        CommID,
                        "1900-01-01",
                        strStartDate,
                        strRegionSNums,
                        AppGlobal.StrToLong(strCustTypeID),
                        AppGlobal.StrToLong(strChargeTypeID),
                        AppGlobal.StrToInt(strRoomState),
                        AppGlobal.StrToLong(strCustID),
                        AppGlobal.StrToLong(strRoomID),
                        strBuildSNums,
                        strCarparkIDs,
                        AppGlobal.StrToInt(strListType),
                        iFeesDateType,
                        strSqlCondition,
                        strUserCode,
                        iStatisticsID,
                        1
                        );
                    // The flag-1 waiver query over the opening window also writes
                    // BeforeWaivAmount.
                    if (dtBeforeReductionWaivAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtBeforeReductionWaivAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount(
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "BeforeWaivAmount",
                                AppGlobal.StrToDec(dr5["SumOffsetAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期间 减免
                    var dtThisWaivAmount = new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_WaivOffsetFilter(
                        CommID,
                        strStartDate,
                        strEndDate,
                        strRegionSNums,
                        AppGlobal.StrToLong(strCustTypeID),
                        AppGlobal.StrToLong(strChargeTypeID),
                        AppGlobal.StrToInt(strRoomState),
                        AppGlobal.StrToLong(strCustID),
                        AppGlobal.StrToLong(strRoomID),
                        strBuildSNums,
                        strCarparkIDs,
                        AppGlobal.StrToInt(strListType),
                        iFeesDateType,
                        strSqlCondition,
                        strUserCode,
                        iStatisticsID,
                        0
                        );
                    // Period waivers from the same query over the report period go to
                    // ThisWaivAmount.
                    if (dtThisWaivAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtThisWaivAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount(
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "ThisWaivAmount",
                                AppGlobal.StrToDec(dr5["SumOffsetAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期间 减免减免
                    var dtThisReductionWaivAmount = new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_WaivOffsetFilter(
                        CommID,
                        strStartDate,
                        strEndDate,
                        strRegionSNums,
                        AppGlobal.StrToLong(strCustTypeID),
                        AppGlobal.StrToLong(strChargeTypeID),
                        AppGlobal.StrToInt(strRoomState),
                        AppGlobal.StrToLong(strCustID),
                        AppGlobal.StrToLong(strRoomID),
                        strBuildSNums,
                        strCarparkIDs,
                        AppGlobal.StrToInt(strListType),
                        iFeesDateType,
                        strSqlCondition,
                        strUserCode,
                        iStatisticsID,
                        1
                        );
                    // The flag-1 waiver query over the report period also writes ThisWaivAmount.
                    if (dtThisReductionWaivAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtThisReductionWaivAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount(
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "ThisWaivAmount",
                                AppGlobal.StrToDec(dr5["SumOffsetAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期初 减免退款冲销
                    var dtBeforeWaivOffsetAmount = new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_PrecOffsetDelFilter(
                        CommID,
                        "1900-01-01",
                        strStartDate,
                        strRegionSNums,
                        AppGlobal.StrToLong(strCustTypeID),
                        AppGlobal.StrToLong(strChargeTypeID),
                        AppGlobal.StrToInt(strRoomState),
                        AppGlobal.StrToLong(strCustID),
                        AppGlobal.StrToLong(strRoomID),
                        strBuildSNums,
                        strCarparkIDs,
                        AppGlobal.StrToInt(strListType),
                        iFeesDateType,
                        strSqlCondition,
                        strUserCode,
                        iStatisticsID,
                        0
                        );
                    // This stage calls the offset-deletion query again, with the same arguments as
                    // the opening prepayment-deletion stage. It writes the negated SumOffsetAmount
                    // into BeforeWaivAmount instead of BeforeOffsetPreAmount.
                    if (dtBeforeWaivOffsetAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtBeforeWaivOffsetAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount(
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "BeforeWaivAmount",
                                -1 * AppGlobal.StrToDec(dr5["SumOffsetAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期初 减免退款减免冲销
                    var dtBeforeReductionWaivOffsetAmount = new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_PrecOffsetDelFilter(
                        CommID,
                        "1900-01-01",
                        strStartDate,
                        strRegionSNums,
                        AppGlobal.StrToLong(strCustTypeID),
                        AppGlobal.StrToLong(strChargeTypeID),
                        AppGlobal.StrToInt(strRoomState),
                        AppGlobal.StrToLong(strCustID),
                        AppGlobal.StrToLong(strRoomID),
                        strBuildSNums,
                        strCarparkIDs,
                        AppGlobal.StrToInt(strListType),
                        iFeesDateType,
                        strSqlCondition,
                        strUserCode,
                        iStatisticsID,
                        1
                        );
                    // The flag-1 run of that deletion query is negated into BeforeWaivAmount too.
                    if (dtBeforeReductionWaivOffsetAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtBeforeReductionWaivOffsetAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount(
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "BeforeWaivAmount",
                                -1 * AppGlobal.StrToDec(dr5["SumOffsetAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期间 减免退款冲销
                    var dtThisWaivOffsetAmount = new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_PrecOffsetDelFilter(
                        CommID,
                        strStartDate,
                        strEndDate,
                        strRegionSNums,
                        AppGlobal.StrToLong(strCustTypeID),
                        AppGlobal.StrToLong(strChargeTypeID),
                        AppGlobal.StrToInt(strRoomState),
                        AppGlobal.StrToLong(strCustID),
                        AppGlobal.StrToLong(strRoomID),
                        strBuildSNums,
                        strCarparkIDs,
                        AppGlobal.StrToInt(strListType),
                        iFeesDateType,
                        strSqlCondition,
                        strUserCode,
                        iStatisticsID,
                        0
                        );
                    // The period offset-deletion query is called again here and negated into
                    // ThisWaivAmount, so a returned 40 is passed as -40.
                    if (dtThisWaivOffsetAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtThisWaivOffsetAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount(
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "ThisWaivAmount",
                                -1 * AppGlobal.StrToDec(dr5["SumOffsetAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期间 减免退款减免冲销
                    var dtThisReductionWaivOffsetAmount = new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_PrecOffsetDelFilter(
                        CommID,
                        strStartDate,
                        strEndDate,
                        strRegionSNums,
                        AppGlobal.StrToLong(strCustTypeID),
                        AppGlobal.StrToLong(strChargeTypeID),
                        AppGlobal.StrToInt(strRoomState),
                        AppGlobal.StrToLong(strCustID),
                        AppGlobal.StrToLong(strRoomID),
                        strBuildSNums,
                        strCarparkIDs,
                        AppGlobal.StrToInt(strListType),
                        iFeesDateType,
                        strSqlCondition,
                        strUserCode,
                        iStatisticsID,
                        1
                        );
                    // The flag-1 deletion query over the report period, negated, also goes to
                    // ThisWaivAmount.
                    if (dtThisReductionWaivOffsetAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtThisReductionWaivOffsetAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount(
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "ThisWaivAmount",
                                -1 * AppGlobal.StrToDec(dr5["SumOffsetAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期初 预存退款
                    var dtBeforeRefundAmount =
                        new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_RefundFilter(
                            CommID,
                            "1900-01-01",
                            strStartDate,
                            strRegionSNums,
                            AppGlobal.StrToLong(strCustTypeID),
                            AppGlobal.StrToLong(strChargeTypeID),
                            AppGlobal.StrToInt(strRoomState),
                            AppGlobal.StrToLong(strCustID),
                            AppGlobal.StrToLong(strRoomID),
                            strBuildSNums,
                            strCarparkIDs,
                            AppGlobal.StrToInt(strListType),
                            iFeesDateType,
                            strSqlCondition,
                            strUserCode,
                            iStatisticsID,
                            0
                            );
                    // Opening refunds come from the refund query over the opening window.
                    // SumRefundAmount goes to BeforeRefundAmount.
                    if (dtBeforeRefundAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtBeforeRefundAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount(
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "BeforeRefundAmount",
                                AppGlobal.StrToDec(dr5["SumRefundAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期初 预存退款减免
                    var dtBeforeReductionRefundAmount =
                        new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_RefundFilter(
                            CommID,
                            "1900-01-01",
                            strStartDate,
                            strRegionSNums,
                            AppGlobal.StrToLong(strCustTypeID),
                            AppGlobal.StrToLong(strChargeTypeID),
                            AppGlobal.StrToInt(strRoomState),
                            AppGlobal.StrToLong(strCustID),
                            AppGlobal.StrToLong(strRoomID),
                            strBuildSNums,
                            strCarparkIDs,
                            AppGlobal.StrToInt(strListType),
                            iFeesDateType,
                            strSqlCondition,
                            strUserCode,
                            iStatisticsID,
                            1
                            );
                    // The flag-1 refund query also writes BeforeRefundAmount over the opening
                    // window.
                    if (dtBeforeReductionRefundAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtBeforeReductionRefundAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount(
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "BeforeRefundAmount",
                                AppGlobal.StrToDec(dr5["SumRefundAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期间 预存退款
                    var dtThisRefundAmount =
                        new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_RefundFilter(
                            CommID,
                            strStartDate,
                            strEndDate,
                            strRegionSNums,
                            AppGlobal.StrToLong(strCustTypeID),
                            AppGlobal.StrToLong(strChargeTypeID),
                            AppGlobal.StrToInt(strRoomState),
                            AppGlobal.StrToLong(strCustID),
                            AppGlobal.StrToLong(strRoomID),
                            strBuildSNums,
                            strCarparkIDs,
                            AppGlobal.StrToInt(strListType),
                            iFeesDateType,
                            strSqlCondition,
                            strUserCode,
                            iStatisticsID,
                            0
                            );
                    // Period refunds write SumRefundAmount into ThisRefundAmount.
                    if (dtThisRefundAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtThisRefundAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount(
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "ThisRefundAmount",
                                AppGlobal.StrToDec(dr5["SumRefundAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期间 预存退款减免
                    var dtThisReductionRefundAmount =
                        new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_RefundFilter(
                            CommID,
                            strStartDate,
                            strEndDate,
                            strRegionSNums,
                            AppGlobal.StrToLong(strCustTypeID),
                            AppGlobal.StrToLong(strChargeTypeID),
                            AppGlobal.StrToInt(strRoomState),
                            AppGlobal.StrToLong(strCustID),
                            AppGlobal.StrToLong(strRoomID),
                            strBuildSNums,
                            strCarparkIDs,
                            AppGlobal.StrToInt(strListType),
                            iFeesDateType,
                            strSqlCondition,
                            strUserCode,
                            iStatisticsID,
                            1
                            );
                    // The flag-1 refund query over the report period also writes ThisRefundAmount.
                    if (dtThisReductionRefundAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtThisReductionRefundAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount(
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "ThisRefundAmount",
                                AppGlobal.StrToDec(dr5["SumRefundAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期初 应收抵扣
                    var dtBeforeRefundWithholdAmount =
                        new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_RefundWithholdFilter(
                            CommID,
                            "1900-01-01",
                            strStartDate,
                            strRegionSNums,
                            AppGlobal.StrToLong(strCustTypeID),
                            AppGlobal.StrToLong(strChargeTypeID),
                            AppGlobal.StrToInt(strRoomState),
                            AppGlobal.StrToLong(strCustID),
                            AppGlobal.StrToLong(strRoomID),
                            strBuildSNums,
                            strCarparkIDs,
                            AppGlobal.StrToInt(strListType),
                            iFeesDateType,
                            strSqlCondition,
                            strUserCode,
                            iStatisticsID,
                            0
                            );
                    // The withhold query also returns its sum under SumRefundAmount. Over the
                    // opening window that value goes to BeforeRefundWithholdAmount.
                    if (dtBeforeRefundWithholdAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtBeforeRefundWithholdAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount(
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "BeforeRefundWithholdAmount",
                                AppGlobal.StrToDec(dr5["SumRefundAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期初 应收抵扣减免
                    var dtBeforeReductionRefundWithholdAmount =
                        new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_RefundWithholdFilter(
                            CommID,
                            "1900-01-01",
                            strStartDate,
                            strRegionSNums,
                            AppGlobal.StrToLong(strCustTypeID),
                            AppGlobal.StrToLong(strChargeTypeID),
                            AppGlobal.StrToInt(strRoomState),
                            AppGlobal.StrToLong(strCustID),
                            AppGlobal.StrToLong(strRoomID),
                            strBuildSNums,
                            strCarparkIDs,
                            AppGlobal.StrToInt(strListType),
                            iFeesDateType,
                            strSqlCondition,
                            strUserCode,
                            iStatisticsID,
                            1
                            );
                    // The flag-1 withhold query also writes BeforeRefundWithholdAmount.
                    if (dtBeforeReductionRefundWithholdAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtBeforeReductionRefundWithholdAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount(
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "BeforeRefundWithholdAmount",
                                AppGlobal.StrToDec(dr5["SumRefundAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期间 应收抵扣
                    var dtThisRefundWithholdAmount = new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_RefundWithholdFilter(
                        CommID,
                        strStartDate,
                        strEndDate,
                        strRegionSNums,
                        AppGlobal.StrToLong(strCustTypeID),
                        AppGlobal.StrToLong(strChargeTypeID),
                        AppGlobal.StrToInt(strRoomState),
                        AppGlobal.StrToLong(strCustID),
                        AppGlobal.StrToLong(strRoomID),
                        strBuildSNums,
                        strCarparkIDs,
                        AppGlobal.StrToInt(strListType),
                        iFeesDateType,
                        strSqlCondition,
                        strUserCode,
                        iStatisticsID,
                        0
                        );
                    // Period withholds from the report-period query go to
                    // ThisRefundWithholdAmount.
                    if (dtThisRefundWithholdAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtThisRefundWithholdAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount(
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "ThisRefundWithholdAmount",
                                AppGlobal.StrToDec(dr5["SumRefundAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    //期间 应收抵扣减免
                    var dtThisReductionRefundWithholdAmount =
                        new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_RefundWithholdFilter(
                            CommID,
                            strStartDate,
                            strEndDate,
                            strRegionSNums,
                            AppGlobal.StrToLong(strCustTypeID),
                            AppGlobal.StrToLong(strChargeTypeID),
                            AppGlobal.StrToInt(strRoomState),
                            AppGlobal.StrToLong(strCustID),
                            AppGlobal.StrToLong(strRoomID),
                            strBuildSNums,
                            strCarparkIDs,
                            AppGlobal.StrToInt(strListType),
                            iFeesDateType,
                            strSqlCondition,
                            strUserCode,
                            iStatisticsID,
                            1
                            );
                    // The flag-1 withhold query over the report period also writes
                    // ThisRefundWithholdAmount.
                    if (dtThisReductionRefundWithholdAmount.Rows.Count > 0)
                    {
                        foreach (DataRow dr5 in dtThisReductionRefundWithholdAmount.Rows)
                        {
                            new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAmount(
                                CommID,
                                AppGlobal.StrToLong(dr5["CostID"].ToString()),
                                "ThisRefundWithholdAmount",
                                AppGlobal.StrToDec(dr5["SumRefundAmount"].ToString()),
                                strUserCode
                                );
                        }
                    }

                    actionValue++;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, actionValue, maxAction, "");

                    // Runs only after every amount stage has written its sums. It takes just the
                    // community ID and login user code, the same pair that keys the seeded rows.
                    new BusinessRule.VelneRo(strSQLConnStr).HSPR_RefundCollectReport_UpdateAllAmount(CommID, strUserCode);
                    actionValue++;

                    // Filters the result view to this community and user. Single quotes in the
                    // user code are doubled so it stays inside its quoted literal, so a'b becomes
                    // a''b. CommID is an int and is concatenated without quoting.
                    strCondition = " and CommID = '" + CommID + "' and UserCode = '" + (Bp.LoginUserCode ?? "").Replace("'", "''") + "'";
                    //excel导出的SQL语句
                    Bp.LoginExcelSQL = strCondition;

                    // The paging procedure reads from this view, so its columns decide what the
                    // grid receives.
                    string strSQLView = "view_HSPR_RefundCollectReport_Filter";
                    // The page and rows values from the input row become the page index and page
                    // size. Results sort on CostID with sort flag 0, and StatisticsID is passed as
                    // the key column name.
                    ds = GetList(out pageCount, out recordCount, strCondition, Convert.ToInt32(dr["page"]),
                        Convert.ToInt32(dr["rows"].ToString()), "CostID", 0, strSQLView, "StatisticsID");
                    // The paged dataset is serialized for an EasyUI datagrid and returned as msg.
                    msg = JSONHelper.ToEasyUiGrid(ds);
                    break;
            }
            return msg;
        }

        #region GetList
        /************
         * 加载列表数据
         * *********/

        public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize,
            string SortField, int Sort, string SQLView, string SQLParaKey)
        {
            // Sets the connection string on BusinessRule.DbHelperSQL from the login context. The
            // procedure call below uses its own DbHelperSQLP, built from
            // PubConstant.PrivateConnectionString.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            // Parameter order matters because values are assigned by index below. Indexes 7 and 8
            // are the output parameters that are read back after the call.
            SqlParameter[] parameters =
            {
                new SqlParameter("@FldName", SqlDbType.VarChar, 255),
                new SqlParameter("@PageSize", SqlDbType.Int),
                new SqlParameter("@PageIndex", SqlDbType.Int),
                new SqlParameter("@FldSort", SqlDbType.VarChar, 1000),
                new SqlParameter("@Sort", SqlDbType.Int),
                new SqlParameter("@StrCondition", SqlDbType.VarChar, 8000),
                new SqlParameter("@Id", SqlDbType.VarChar, 50),
                new SqlParameter("@PageCount", SqlDbType.Int, 4) { Direction = ParameterDirection.Output },
                new SqlParameter("@Counts", SqlDbType.Int, 4) { Direction = ParameterDirection.Output }
            };
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            // The sort field name is passed as plain text, and Sort carries the caller's direction
            // flag as an int.
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // The whole inner query is sent as a string: the view name, a WHERE 1=1 stub and the
            // caller's condition, which must therefore begin with " and ". The parameter is
            // declared as VarChar 8000, so longer text is cut to that size when sent.
            parameters[5].Value = "SELECT * FROM " + SQLView + " WHERE 1=1 " + StrCondition;
            // The key column name goes to @Id; Operate passes StatisticsID.
            parameters[6].Value = SQLParaKey;

            var dbHelper = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            // Runs Proc_System_TurnPage and names the returned table RetDataSet, the same table
            // name GetEasyUiDs uses for its placeholder.
            DataSet result = dbHelper.RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
            // Output values are read only after the procedure has run. A DBNull output would make
            // Convert.ToInt32 throw InvalidCastException.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return result;
        }
        #endregion

        #region DataTable数据集
        /// <summary>
        /// Builds a one-row table whose TotalSize column holds the string "0". GetEasyUiDs appends
        /// it so the placeholder grid carries a zero total.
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
        /// Normalizes a comma-separated ID list for SQL text. Each piece is trimmed and kept only
        /// if it parses as a long. For example, " 12, abc,,7 " gives "12,7", and a list with no
        /// parsable piece gives an empty string.
        /// </summary>
        private static string ToIdList(string ids)
        {
            var list = new List<string>();
            foreach (var id in ids.Split(','))
            {
                long value;
                // Any piece that fails long.TryParse, including empty pieces from doubled or
                // trailing commas, is dropped rather than raising an error.
                if (long.TryParse(id.Trim(), out value)) list.Add(value.ToString());
            }
            // Rejoins the kept values with commas and no spaces, in their original order, keeping
            // duplicates.
            return string.Join(",", list);
        }
        #endregion

        #region //创建easyui数据集合
        /// <summary>
        /// Wraps one object in a list, converts it into a dataset table named RetDataSet, and adds
        /// the TotalSize table. The ref argument is replaced by the new dataset rather than filled
        /// in.
        /// </summary>
        private void GetEasyUiDs<T>(T t, ref DataSet Ds)
        {
            var itemlist = new List<T>();
            itemlist.Add(t);
            Ds = Common.AppUitls.Current.ToDataSet1(itemlist, "RetDataSet");
            Ds.Tables.Add(DataTableTotalSize());
        }
        #endregion
    }
}
