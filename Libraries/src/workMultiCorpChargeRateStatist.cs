/*
 * Runs one charge-rate statistic. It gathers amounts per community and cost item into result rows
 * stored under the calling user code, then has the database layer work out the rates from them.
 * The caller sets the public fields, calls dowork, and afterwards reads State, IsOK, ErrMsg and
 * the time fields. Percent moves while the run is in progress. dowork first clears the user's
 * earlier results and selections and stores the chosen cost and room IDs through InsCostID and
 * InsRoomID under a fresh run GUID. For each selected community it then runs a fixed series of
 * filter queries through one VelneRo instance, writes every returned amount with
 * HSPR_FeesCorpCommissChargeRate_InsUpdateOne, and ends with a computed balance row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BusinessRule;
using System.Data;
using TypeRule;
using DBComTables.Sys;
using System.Data.SqlClient;

namespace Libraries
{
    /// <summary>
    /// Holds the inputs, progress and outcome of a statistic run as plain public fields. There is
    /// no constructor and no validation, so every input field must be set before dowork is called.
    /// The outcome fields are written only by dowork.
    /// </summary>
    public class workMultiCorpChargeRateStatist
    {
        /// <summary>
        /// Holds 0 until dowork ends. It is then set to BgWorkState.完成 after the final rate update
        /// succeeds, or to BgWorkState.发生错误 when any step throws.
        /// </summary>
        public int State = 0;
        /// <summary>
        /// Progress from 0 to 100, recomputed each time dowork advances its step counter. The
        /// finally block sets it back to 0, so after dowork returns it reads 0 whether the run
        /// succeeded or failed; use State or IsOK to tell the outcome.
        /// </summary>
        public int Percent = 0;
        public bool Result = false;
        public DateTime StartTime;
        public DateTime FinishTime;
        /// <summary>
        /// Set only in the catch block, together with ErrMsg, when a step throws.
        /// </summary>
        public DateTime ErrorTime;
        /// <summary>
        /// Given to every VelneRo instance that dowork creates. dowork also passes it to InsCostID
        /// and InsRoomID, so every database call in a run uses this one string.
        /// </summary>
        public string SQLConnStr;
        /// <summary>
        /// Used throughout dowork: it keys the result rows that are cleared and rewritten, it owns
        /// the cost and room selections, and it identifies the progress record in
        /// BaseRunProcProcess.
        /// </summary>
        public string strUserCode;
        /// <summary>
        /// Read only when the run is registered with AppGlobal.Statist_Insert and when progress is
        /// set up; no query or write takes it.
        /// </summary>
        public int iCorpID;
        /// <summary>
        /// Comma-separated community IDs. When empty, the community query is filtered only by
        /// IsDelete = 0, and InsCostID stores each cost under community 0 instead of under each
        /// community.
        /// </summary>
        public string strCommIDs;
        /// <summary>
        /// Comma-separated cost IDs. InsCostID stores each one for every selected community, or
        /// once under community 0 when no community is selected.
        /// </summary>
        public string strCorpCostIDs;
        public string strCostNames;
        /// <summary>
        /// With the default 1, every result row is written with community ID 0, so rows from
        /// different communities and with equal other arguments are written under the same key.
        /// With 0, each row keeps the CommID returned by its query.
        /// </summary>
        public int iIsGather = 1;
        /// <summary>
        /// iListType and RoomStates are passed unchanged to every filter query in dowork and are
        /// not interpreted here.
        /// </summary>
        public int iListType;
        public string RoomStates;
        /// <summary>
        /// The four date strings are passed unchanged to every filter, to every InsUpdateOne write
        /// and to UpdateRate. This code does not parse them, so their format is whatever those
        /// methods accept.
        /// </summary>
        public string strFeeDueDate1;
        public string strFeeDueDate2;
        public string strChargeDate1;
        public string strChargeDate2;
        public string strCommNames;
        public string strCostName;
        /// <summary>
        /// Comma-separated room IDs, stored as this user's room selection by InsRoomID. An empty
        /// value leaves the selection empty after it has been cleared.
        /// </summary>
        public string strRoomIDs;
        public string strRoomSigns;
        /// <summary>
        /// With the default 1, dowork runs two extra prepayment-receipt queries: one in the
        /// fee-state 2 section and one feeding the balance. The value is also passed to
        /// MultiPrecFilter and UpdateRate.
        /// </summary>
        public int iIsPrec = 1;
        /// <summary>
        /// Becomes true only after UpdateRate and Statist_Del have both returned without throwing.
        /// </summary>
        public bool IsOK = false;
        public int DataCount = 0;
        /// <summary>
        /// The message of the exception that stopped the run. It is left untouched on success.
        /// </summary>
        public string ErrMsg;
        /// <summary>
        /// Passed to AppGlobal.LogError together with the exception that ended the run.
        /// </summary>
        public string ReqPath;

        /// <summary>
        /// Replaces the cost selection stored for strOptUserCode. It deletes the existing entries,
        /// then inserts one entry per (community, cost) pair, each tagged with strOptCode. For
        /// strCommIDs "3,5" and strCorpCostIDs "10,11" it makes four inserts: (3,10), (3,11),
        /// (5,10) and (5,11).
        /// </summary>
        private void InsCostID(string strCommIDs, string strCorpCostIDs
            , string strOptUserCode, string strOptCode, string SQLConnStr)
        {
            int iCommID = 0;
            VelneRo csBusin = new VelneRo(SQLConnStr);
            // Clearing first keeps picks from an earlier run out of the selection. dowork also
            // clears before calling, so the method gives the same result whether or not the caller
            // cleared.
            csBusin.HSPR_CostItemOpt_DeleteMain(strOptUserCode);
            // An empty community list switches to the branch that stores each cost once under
            // community 0.
            if (strCommIDs != "")
            {
                string[] arrays = strCommIDs.Split(new char[] { ',' });
                foreach (string s in arrays)
                {
                    // A community entry that converts to 0 skips the whole inner loop, so none of
                    // the costs are stored for it.
                    iCommID = AppGlobal.StrToInt(s);
                    if (iCommID != 0)
                    {
                        // The cost list is split again for each community. An empty cost list
                        // stores nothing, and the selection is left empty after the delete above.
                        if (strCorpCostIDs != "")
                        {
                            string[] ids = strCorpCostIDs.Split(new char[] { ',' });
                            foreach (string t in ids)
                            {
                                long iCostID = AppGlobal.StrToLong(t);
                                // Cost entries that convert to 0 are skipped, so they never reach
                                // the insert.
                                if (iCostID != 0)
                                {
                                    csBusin.HSPR_CostItemOpt_CorpInsert(iCommID, iCostID, strOptUserCode, strOptCode);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // With no community chosen, each cost goes in under community 0. For example,
                // "10,11" gives the pairs (0,10) and (0,11).
                iCommID = 0;
                if (strCorpCostIDs != "")
                {
                    string[] ids = strCorpCostIDs.Split(new char[] { ',' });
                    foreach (string t in ids)
                    {
                        long iCostID = AppGlobal.StrToLong(t);
                        if (iCostID != 0)
                        {
                            csBusin.HSPR_CostItemOpt_CorpInsert(iCommID, iCostID, strOptUserCode, strOptCode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the room selection stored for strOptUserCode with each nonzero ID in
        /// strRoomIDs, each tagged with strOptCode. dowork passes SQLConnStr as ConnStr, so the
        /// delete and the inserts use the same connection string.
        /// </summary>
        private void InsRoomID(string strRoomIDs, string strOptUserCode, string strOptCode, string ConnStr)
        {
            long iRoomID = 0;
            VelneRo csBusin = new VelneRo(SQLConnStr);
            csBusin.HSPR_RoomOpt_DeleteMain(strOptUserCode);
            // With an empty list, only the delete runs, and the user's room selection ends up
            // empty.
            if (strRoomIDs != "")
            {
                string[] cids = strRoomIDs.Split(new char[] { ',' });
                foreach (string s in cids)
                {
                    // A room entry that converts to 0 is skipped, so it never reaches the insert.
                    iRoomID = AppGlobal.StrToLong(s);
                    if (iRoomID != 0)
                    {
                        VelneRo cs = new VelneRo(ConnStr);
                        cs.HSPR_RoomOpt_Insert(iRoomID, strOptUserCode, strOptCode);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds a comma-separated ID list for splicing into SQL text. Each piece is trimmed and
        /// kept only if it parses as a long, then written back from the parsed number, so the
        /// result holds only digits, minus signs and commas. For example, " 12, x,7" becomes
        /// "12,7".
        /// </summary>
        private static string SafeIDList(string strIDs)
        {
            List<string> ids = new List<string>();
            // A null list skips the loop and falls through to the "0" result.
            if (strIDs != null)
            {
                foreach (string s in strIDs.Split(new char[] { ',' }))
                {
                    long id;
                    if (long.TryParse(s.Trim(), out id))
                    {
                        ids.Add(id.ToString());
                    }
                }
            }
            // Returns "0" when nothing valid is left, because an empty list would turn the
            // caller's "in (...)" clause into "in ()", which is not valid SQL.
            return ids.Count > 0 ? string.Join(",", ids) : "0";
        }

        /// <summary>
        /// Runs the whole statistic synchronously on the calling thread and reports through the
        /// public fields and through BaseRunProcProcess under strUserCode. The steps must run in
        /// this order: clear old results, store the selections, then query and write per community,
        /// then compute rates. Any exception stops the run at the failing step and is handled in
        /// the catch block.
        /// </summary>
        public void dowork()
        {
            try
            {
                // Registers the run with AppGlobal under a fresh GUID. The matching Statist_Del is
                // reached only when every later step succeeds, so an exception skips it.
                string iSID = Guid.NewGuid().ToString();
                AppGlobal.Statist_Insert(iSID, iCorpID, 0, strUserCode, "公司收费率");

                // p1 counts finished steps across all communities. Each community adds exactly 10
                // and the final rate update adds 1, which is how RecordCount is sized below.
                int p1 = 0; //小区进度
                // Passed as the last argument to the offset, waiver, receipt and refund filters.
                // The loop over iCommisionCostID sets it to 0 and then 1, and the fee-state 2
                // receipt query resets it to 0.
                int mCommissFlag = 0;
                // A fresh GUID for this run. It tags the inserted cost and room selections and is
                // passed, together with the user code, to every filter query, so the queries see
                // this run's selections.
                string mStat_Mind = Guid.NewGuid().ToString();
                string mStat_OptUserCode = strUserCode;

                // mFeeState is 0 for detail rows, 2 for the prepayment summary and 3 for the
                // balance row. mkey and mfield together name the result cell that InsUpdateOne
                // writes.
                int mFeeState = 0;
                string mkey = "";
                string mfield = "";
                int mIsProperty = 0;

                int mIsTemp = 0;
                // mPaidState, mRCommissType, PrecReceCostID and PrecRefundCostID are never
                // reassigned in this method, so every filter receives 0 for each of them.
                int mPaidState = 0;

                int mRCommissType = 0;

                long PrecReceCostID = 0;
                long PrecRefundCostID = 0;

                int mCommID = 0;

                long mCostID = 0;

                long mCommisionCostID = 0;

                // The sums are reused across sections. Before the balance section they are reset,
                // so they carry only that section's figures.
                decimal mSumDueAmount = 0;
                decimal mSumPaidAmount = 0;
                decimal mSumLateFeeAmount = 0;
                decimal mSumPrecAmount = 0;
                decimal mSumOffsetAmount = 0;

                // Compared with TWAccountWay.PreCosts and TWAccountWay.PreRefund to decide which
                // sum a prepayment row feeds.
                int iAccountWay = 0;

                string msg = "";
                // The first progress phase has 5 steps, one per clearing or insert below, and
                // reaches 5 of 5 once the selections are stored. It is replaced by the
                // per-community phase further down.
                BaseRunProcProcess.Current.SetProcess(strUserCode, 0, 5, iCorpID, 0);
                BaseRunProcProcess.Current.UpdateProcess(strUserCode, 0, 5, "清除上次统计记录");
                VelneRo cs1 = new VelneRo(SQLConnStr);
                // Deletes the results held under this user code before any new ones are written,
                // so an earlier run's rows do not mix with this run's.
                cs1.HSPR_FeesCorpCommissChargeRate_MultiDeleteMain(strUserCode);

                BaseRunProcProcess.Current.UpdateProcess(strUserCode, 1, 5, "清除上次的选择的费用");
                VelneRo csBusin6 = new VelneRo(SQLConnStr);
                csBusin6.HSPR_CostItemOpt_DeleteMain(mStat_OptUserCode);

                BaseRunProcProcess.Current.UpdateProcess(strUserCode, 2, 5, "清除上次的选择的房号");
                VelneRo csBusin7 = new VelneRo(SQLConnStr);
                csBusin7.HSPR_RoomOpt_DeleteMain(mStat_OptUserCode);

                BaseRunProcProcess.Current.UpdateProcess(strUserCode, 3, 5, "插入选择的费用");
                // The selections must be stored before the filter queries run, because every
                // filter receives the user code and run GUID that tag them.
                InsCostID(strCommIDs, strCorpCostIDs, mStat_OptUserCode, mStat_Mind, SQLConnStr);

                BaseRunProcProcess.Current.UpdateProcess(strUserCode, 4, 5, "插入选择的房号");
                InsRoomID(strRoomIDs, mStat_OptUserCode, mStat_Mind, SQLConnStr);

                BaseRunProcProcess.Current.UpdateProcess(strUserCode, 5, 5, "初始化完成");

                // IsDelete = 0 is always applied. The community restriction is added only for a
                // non-empty list, so an empty strCommIDs covers every community that passes the
                // IsDelete filter.
                string SqlEx = " and IsDelete = 0 ";
                if (strCommIDs != "")
                {
                    // The ID list goes through SafeIDList before being spliced into the filter
                    // text, so only parsed numbers reach the SQL.
                    SqlEx += " and CommID in (" + SafeIDList(strCommIDs) + ") ";
                }
                TbHSPRCommunity theTB = new TbHSPRCommunity();
                theTB.SQLEx = SqlEx;
                VelneRo csBusin = new VelneRo(SQLConnStr);
                DataTable dtTemp = csBusin.HSPR_Community_Base_Filter(ref theTB);
                // Each community takes 10 steps: two before the commission loop, three in each of
                // its two passes, and two after it. One more step covers the final rate update.
                // With 3 communities, RecordCount is 31 and p1 reaches 31 after the last
                // increment, which gives Percent 100.
                int RecordCount = dtTemp.Rows.Count * 10 + 1;

                // Keeping the divisor a decimal makes p1 / g a fractional division; with int
                // operands, 1 / 31 would be 0. For p1 = 1 and g = 31, Percent is
                // Convert.ToInt32(3.2258...) = 3.
                decimal g = Convert.ToDecimal(RecordCount);
                // Restarts the progress record with the per-community total, replacing the 5-step
                // setup phase.
                BaseRunProcProcess.Current.SetProcess(strUserCode, 0, RecordCount, iCorpID, 0);
                BaseRunProcProcess.Current.UpdateProcess(strUserCode, p1, RecordCount, "按小区费分别统计");
                foreach (DataRow dr in dtTemp.Rows)
                {
                    // iCommID only selects which community each query covers. The rows that are
                    // written use mCommID, which depends on iIsGather.
                    int iCommID = AppGlobal.StrToInt(dr["CommID"].ToString());
                    BaseRunProcProcess.Current.UpdateProcess(strUserCode, p1, RecordCount, "小区:" + iCommID);
                    p1++;
                    
                    // Step 1 of this community's 10: the due amounts for the four keys below.
                    Percent = Convert.ToInt32(Convert.ToDecimal(p1) / g * 100);
                    
                    // Each key is queried with the field "_DueAmount", and its rows are written
                    // under that same key, so figures from different keys stay in separate result
                    // cells.
                    string[] m3 = new string[] { "Fe", "Fef", "Fab", "Feb" };

                    mFeeState = 0;

                    foreach (string key in m3)
                    {
                        mkey = key;
                        mfield = "_DueAmount";
                        msg = "小区:" + iCommID + " HSPR_FeesCorpCommissChargeRate_MultiDueFilter(" + mkey + mfield + ")";
                        BaseRunProcProcess.Current.UpdateProcess(strUserCode, p1, RecordCount, msg);
                        DataTable dtDue = csBusin.HSPR_FeesCorpCommissChargeRate_MultiDueFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mPaidState, mRCommissType, PrecReceCostID, PrecRefundCostID, RoomStates, iListType, mkey, mStat_OptUserCode, mStat_Mind);
                        foreach (DataRow drf in dtDue.Rows)
                        {
                            // This same iIsGather choice is repeated in every section below. 0
                            // keeps the row's own CommID, and any other value writes the row under
                            // community 0.
                            if (iIsGather == 0)
                            {
                                mCommID = AppGlobal.StrToInt(drf["CommID"].ToString());
                            }
                            else
                            {
                                mCommID = 0;
                            }
                            mCostID = AppGlobal.StrToLong(drf["CostID"].ToString());
                            mSumDueAmount = AppGlobal.StrToDec(drf["SumDueAmount"].ToString());
                            // The cost's own amount is written first. When the row also has a
                            // nonzero CommisionCostID, a second write records the commission
                            // amount under that ID, so one query row can produce two result rows.
                            csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCostID, mkey, mfield, mSumDueAmount);

                            mCommisionCostID = AppGlobal.StrToLong(drf["CommisionCostID"].ToString());
                            if (mCommisionCostID != 0)
                            {
                                mSumDueAmount = AppGlobal.StrToDec(drf["SumCommissDueAmount"].ToString());
                                csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCommisionCostID, mkey, mfield, mSumDueAmount);
                            }
                        }
                        dtDue.Dispose();
                    }

                    // Step 2: paid and advance-paid amounts for the 16 keys in m4, both written to
                    // the "_PaidAmount" field.
                    p1++;
                    
                    Percent = Convert.ToInt32(Convert.ToDecimal(p1) / g * 100);
                    string[] m4 = new string[] { "Fe_Ce", "Fe_Ccd", "Fe_Ceb", "Fe_Ced", "Fe_Ceh",
	                        "Fe_Ca","Fef_Ca","Fef_Ccd","Fef_Cab","Fef_Cad","Fab_Cc"
                            ,"Fab_Ccd","Fab_Cab","Feb_Cc","Feb_Ccd","Feb_Cab"};
                    mFeeState = 0;
                    mfield = "_PaidAmount";
                    
                    foreach (string key in m4)
                    {
                        mkey = key;
                        msg = "小区:" + iCommID + " HSPR_FeesCorpCommissChargeRate_MultiPaidFilter(" + mkey + mfield + ")";
                        BaseRunProcProcess.Current.UpdateProcess(strUserCode, p1, RecordCount, msg);
                        DataTable dtPaid = csBusin.HSPR_FeesCorpCommissChargeRate_MultiPaidFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mPaidState, mRCommissType, PrecReceCostID, PrecRefundCostID, RoomStates, iListType, mkey, mStat_OptUserCode, mStat_Mind);
                        foreach (DataRow drf in dtPaid.Rows)
                        {
                            // Rows whose IsProperty is not 0 are skipped here and in the later
                            // offset, waiver, receipt and refund sections. The advance-paid query
                            // below has no such check, so all of its rows are written.
                            mIsProperty = AppGlobal.StrToInt(drf["IsProperty"].ToString());
                            if (mIsProperty == 0)
                            {
                                if (iIsGather == 0)
                                {
                                    mCommID = AppGlobal.StrToInt(drf["CommID"].ToString());
                                }
                                else
                                {
                                    mCommID = 0;
                                }
                                mCostID = AppGlobal.StrToLong(drf["CostID"].ToString());
                                mSumPaidAmount = AppGlobal.StrToDec(drf["SumPaidAmount"].ToString());
                                mSumLateFeeAmount = AppGlobal.StrToDec(drf["SumLateFeeAmount"].ToString());

                                csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCostID, mkey, mfield, mSumPaidAmount);

                                mCommisionCostID = AppGlobal.StrToLong(drf["CommisionCostID"].ToString());
                                if (mCommisionCostID != 0)
                                {
                                    mSumPaidAmount = AppGlobal.StrToDec(drf["SumCommissPaidAmount"].ToString());
                                    mSumLateFeeAmount = AppGlobal.StrToDec(drf["SumCommissLateFeeAmount"].ToString());
                                    csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCommisionCostID, mkey, mfield, mSumPaidAmount);
                                }
                            }
                        }
                        dtPaid.Dispose();

                        msg = "小区:" + iCommID + " HSPR_FeesCorpCommissChargeRate_MultiAdvancePaidFilter(" + mkey + mfield + ")";
                        BaseRunProcProcess.Current.UpdateProcess(strUserCode, p1, RecordCount, msg);
                        // Advance-paid rows go to the same key and "_PaidAmount" field as the paid
                        // rows from the query above.
                        DataTable dtAdvPaid = csBusin.HSPR_FeesCorpCommissChargeRate_MultiAdvancePaidFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mPaidState, mRCommissType, PrecReceCostID, PrecRefundCostID, RoomStates, iListType, mkey, mStat_OptUserCode, mStat_Mind);
                        foreach (DataRow drf in dtAdvPaid.Rows)
                        {
                            if (iIsGather == 0)
                            {
                                mCommID = AppGlobal.StrToInt(drf["CommID"].ToString());
                            }
                            else
                            {
                                mCommID = 0;
                            }
                            mCostID = AppGlobal.StrToLong(drf["CostID"].ToString());
                            mSumPaidAmount = AppGlobal.StrToDec(drf["SumPaidAmount"].ToString());
                            mSumLateFeeAmount = AppGlobal.StrToDec(drf["SumLateFeeAmount"].ToString());

                            csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCostID, mkey, mfield, mSumPaidAmount);

                            mCommisionCostID = AppGlobal.StrToLong(drf["CommisionCostID"].ToString());
                            if (mCommisionCostID != 0)
                            {
                                mSumPaidAmount = AppGlobal.StrToDec(drf["SumCommissPaidAmount"].ToString());
                                mSumLateFeeAmount = AppGlobal.StrToDec(drf["SumCommissLateFeeAmount"].ToString());
                                csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCommisionCostID, mkey, mfield, mSumPaidAmount);
                            }
                        }
                        dtAdvPaid.Dispose();
                    }

                    // Runs the offset, waiver, receipt and refund sections twice, first with the
                    // flag at 0 and then at 1, adding three progress steps per pass. The flag is
                    // the only query argument that differs between the two passes.
                    for (int iCommisionCostID = 0; iCommisionCostID <= 1; iCommisionCostID++)
                    {
                        // First step of each pass: prepayment offsets and deleted offsets, based
                        // on the field "_PrecAmount".
                        p1++;
                        
                        Percent = Convert.ToInt32(Convert.ToDecimal(p1) / g * 100);
                        mCommissFlag = iCommisionCostID;
                        string[] m5 = new string[] { "Fe_Ce", "Fe_Ccd", "Fe_Ceb", "Fe_Ced", "Fe_Ceh",
	                        "Fe_Ca","Fef_Ca","Fef_Ccd","Fef_Cab","Fef_Cad","Fab_Cc"
                            ,"Fab_Ccd","Fab_Cab","Feb_Cc","Feb_Ccd","Feb_Cab"};
                        mFeeState = 0;
                        mfield = "_PrecAmount";
                        
                        foreach (string key in m5)
                        {
                            mkey = key;
                            msg = "小区:" + iCommID + " HSPR_FeesCorpCommissChargeRate_MultiPrecOffsetFilter(" + mkey + mfield + ")";
                            BaseRunProcProcess.Current.UpdateProcess(strUserCode, p1, RecordCount, msg);
                            DataTable dtPrecOffset = csBusin.HSPR_FeesCorpCommissChargeRate_MultiPrecOffsetFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mPaidState, mRCommissType, PrecReceCostID, PrecRefundCostID, RoomStates, iListType, mkey, mStat_OptUserCode, mStat_Mind, mCommissFlag);
                            foreach (DataRow drf in dtPrecOffset.Rows)
                            {
                                mIsProperty = AppGlobal.StrToInt(drf["IsProperty"].ToString());
                                if (mIsProperty == 0)
                                {
                                    if (iIsGather == 0)
                                    {
                                        mCommID = AppGlobal.StrToInt(drf["CommID"].ToString());
                                    }
                                    else
                                    {
                                        mCommID = 0;
                                    }
                                    mCostID = AppGlobal.StrToLong(drf["CostID"].ToString());
                                    mSumOffsetAmount = AppGlobal.StrToDec(drf["SumOffsetAmount"].ToString());
                                    // IsAutoPrec 1 sends the offset to the field
                                    // "_PrecPayOffAmount" instead of "_PrecAmount". The two ifs
                                    // below are exclusive, so each row writes exactly once per
                                    // cost ID.
                                    mIsTemp = AppGlobal.StrToInt(drf["IsAutoPrec"].ToString());
                                    if (mIsTemp != 1)
                                    {
                                        csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCostID, mkey, mfield, mSumOffsetAmount);
                                    }
                                    if (mIsTemp == 1)
                                    {
                                        csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCostID, mkey, "_PrecPayOffAmount", mSumOffsetAmount);
                                    }

                                    mCommisionCostID = AppGlobal.StrToLong(drf["CommisionCostID"].ToString());
                                    // The commission amount follows the same IsAutoPrec routing as
                                    // the cost amount. mIsTemp is read once per row, before either
                                    // write.
                                    if (mCommisionCostID != 0)
                                    {
                                        mSumOffsetAmount = AppGlobal.StrToDec(drf["SumCommissOffsetAmount"].ToString());
                                        if (mIsTemp != 1)
                                        {
                                            csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCommisionCostID, mkey, mfield, mSumOffsetAmount);
                                        }
                                        if (mIsTemp == 1)
                                        {
                                            csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCommisionCostID, mkey, "_PrecPayOffAmount", mSumOffsetAmount);
                                        }
                                    }
                                }
                            }
                            dtPrecOffset.Dispose();

                            msg = "小区:" + iCommID + " HSPR_FeesCorpCommissChargeRate_MultiPrecOffsetDelFilter(" + mkey + mfield + ")";
                            BaseRunProcProcess.Current.UpdateProcess(strUserCode, p1, RecordCount, msg);
                            // The deleted-offset query uses the same key, field and flag as the
                            // offset query just above, and its results are negated before they are
                            // written.
                            DataTable dtPrecOffsetDel = csBusin.HSPR_FeesCorpCommissChargeRate_MultiPrecOffsetDelFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mPaidState, mRCommissType, PrecReceCostID, PrecRefundCostID, RoomStates, iListType, mkey, mStat_OptUserCode, mStat_Mind, mCommissFlag);
                            foreach (DataRow drf in dtPrecOffsetDel.Rows)
                            {
                                mIsProperty = AppGlobal.StrToInt(drf["IsProperty"].ToString());
                                if (mIsProperty == 0)
                                {
                                    if (iIsGather == 0)
                                    {
                                        mCommID = AppGlobal.StrToInt(drf["CommID"].ToString());
                                    }
                                    else
                                    {
                                        mCommID = 0;
                                    }
                                    mCostID = AppGlobal.StrToLong(drf["CostID"].ToString());
                                    // The amount is negated, so a SumOffsetAmount of 120 is
                                    // written as -120 to the same key and field the offset section
                                    // used, still split by IsAutoPrec.
                                    mSumOffsetAmount = 0 - AppGlobal.StrToDec(drf["SumOffsetAmount"].ToString());
                                    mIsTemp = AppGlobal.StrToInt(drf["IsAutoPrec"].ToString());
                                    if (mIsTemp != 1)
                                    {
                                        csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCostID, mkey, mfield, mSumOffsetAmount);
                                    }
                                    if (mIsTemp == 1)
                                    {
                                        csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCostID, mkey, "_PrecPayOffAmount", mSumOffsetAmount);
                                    }

                                    mCommisionCostID = AppGlobal.StrToLong(drf["CommisionCostID"].ToString());
                                    if (mCommisionCostID != 0)
                                    {
                                        // The commission offset is negated in the same way before
                                        // it is written under the commission cost ID.
                                        mSumOffsetAmount = 0 - AppGlobal.StrToDec(drf["SumCommissOffsetAmount"].ToString());
                                        if (mIsTemp != 1)
                                        {
                                            csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCommisionCostID, mkey, mfield, mSumOffsetAmount);
                                        }
                                        if (mIsTemp == 1)
                                        {
                                            csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCommisionCostID, mkey, "_PrecPayOffAmount", mSumOffsetAmount);
                                        }
                                    }
                                }
                            }
                            dtPrecOffsetDel.Dispose();
                        }

                        // Second step of each pass: waivers and deleted waivers in the field
                        // "_WaivAmount".
                        p1++;
                        
                        Percent = Convert.ToInt32(Convert.ToDecimal(p1) / g * 100);
                        mCommissFlag = iCommisionCostID;
                        // This list has 22 keys, unlike the 16 shared by the paid, offset, receipt
                        // and refund lists. Each list is declared separately, so a change to one
                        // does not reach the others.
                        string[] m6 = new string[] { "Fe_Ce", "Fe_Ccd", "Fe_Ceb", "Fe_Ced", "Fe_Ceh"
                            ,"Fe_Ca", "Fe_Cea", "Fe_Cab","Fef_Ca","Fef_Ccd","Fef_Cab","Fef_Cad","Fef_Ceh"
	                        ,"Fab_Ca", "Fab_Ccd", "Fab_Cab", "Fab_Ceh", "Fab_Cc"
                            ,"Feb_Ca", "Feb_Ccd", "Feb_Cab", "Feb_Ceh"};
                        mFeeState = 0;
                        mfield = "_WaivAmount";
                        
                        foreach (string key in m6)
                        {
                            mkey = key;
                            msg = "小区:" + iCommID + " HSPR_FeesCorpCommissChargeRate_MultiWaivOffsetFilter(" + mkey + mfield + ")";
                            BaseRunProcProcess.Current.UpdateProcess(strUserCode, p1, RecordCount, msg);
                            DataTable dtWaivOffset = csBusin.HSPR_FeesCorpCommissChargeRate_MultiWaivOffsetFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mPaidState, mRCommissType, PrecReceCostID, PrecRefundCostID, RoomStates, iListType, mkey, mStat_OptUserCode, mStat_Mind, mCommissFlag);
                            foreach (DataRow drf in dtWaivOffset.Rows)
                            {
                                mIsProperty = AppGlobal.StrToInt(drf["IsProperty"].ToString());
                                if (mIsProperty == 0)
                                {
                                    if (iIsGather == 0)
                                    {
                                        mCommID = AppGlobal.StrToInt(drf["CommID"].ToString());
                                    }
                                    else
                                    {
                                        mCommID = 0;
                                    }
                                    mCostID = AppGlobal.StrToLong(drf["CostID"].ToString());
                                    mSumOffsetAmount = AppGlobal.StrToDec(drf["SumOffsetAmount"].ToString());
                                    // Waiver rows have no IsAutoPrec split. Every kept row writes
                                    // to "_WaivAmount".
                                    csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCostID, mkey, mfield, mSumOffsetAmount);

                                    mCommisionCostID = AppGlobal.StrToLong(drf["CommisionCostID"].ToString());
                                    if (mCommisionCostID != 0)
                                    {
                                        mSumOffsetAmount = AppGlobal.StrToDec(drf["SumCommissOffsetAmount"].ToString());
                                        csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCommisionCostID, mkey, mfield, mSumOffsetAmount);
                                    }
                                }
                            }
                            dtWaivOffset.Dispose();

                            msg = "小区:" + iCommID + " HSPR_FeesCorpCommissChargeRate_MultiWaivOffsetDelFilter(" + mkey + mfield + ")";
                            BaseRunProcProcess.Current.UpdateProcess(strUserCode, p1, RecordCount, msg);
                            DataTable dtWaivOffsetDel = csBusin.HSPR_FeesCorpCommissChargeRate_MultiWaivOffsetDelFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mPaidState, mRCommissType, PrecReceCostID, PrecRefundCostID, RoomStates, iListType, mkey, mStat_OptUserCode, mStat_Mind, mCommissFlag);
                            foreach (DataRow drf in dtWaivOffsetDel.Rows)
                            {
                                mIsProperty = AppGlobal.StrToInt(drf["IsProperty"].ToString());
                                if (mIsProperty == 0)
                                {
                                    if (iIsGather == 0)
                                    {
                                        mCommID = AppGlobal.StrToInt(drf["CommID"].ToString());
                                    }
                                    else
                                    {
                                        mCommID = 0;
                                    }
                                    mCostID = AppGlobal.StrToLong(drf["CostID"].ToString());
                                    // Deleted waivers are negated before they are written, just
                                    // like deleted offsets: a SumOffsetAmount of 50 becomes -50.
                                    mSumOffsetAmount = 0 - AppGlobal.StrToDec(drf["SumOffsetAmount"].ToString());
                                    csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCostID, mkey, mfield, mSumOffsetAmount);

                                    mCommisionCostID = AppGlobal.StrToLong(drf["CommisionCostID"].ToString());
                                    if (mCommisionCostID != 0)
                                    {
                                        mSumOffsetAmount = 0 - AppGlobal.StrToDec(drf["SumCommissOffsetAmount"].ToString());
                                        csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCommisionCostID, mkey, mfield, mSumOffsetAmount);
                                    }
                                }
                            }
                            dtWaivOffsetDel.Dispose();
                        }

                        // Third step of each pass: prepayment receipts, followed by refunds that
                        // share this same step.
                        p1++;
                        
                        Percent = Convert.ToInt32(Convert.ToDecimal(p1) / g * 100);
                        mCommissFlag = iCommisionCostID;
                        string[] m7 = new string[] { "Fe_Ce", "Fe_Ccd", "Fe_Ceb", "Fe_Ced", "Fe_Ceh",
	                        "Fe_Ca","Fef_Ca","Fef_Ccd","Fef_Cab","Fef_Cad","Fab_Cc"
                            ,"Fab_Ccd","Fab_Cab","Feb_Cc","Feb_Ccd","Feb_Cab"};
                        mFeeState = 0;
                        mfield = "_PaidAmount";
                        
                        foreach (string key in m7)
                        {
                            mkey = key;
                            msg = "小区:" + iCommID + " HSPR_FeesCorpCommissChargeRate_MultiPrecReceFilter(" + mkey + mfield + ")";
                            BaseRunProcProcess.Current.UpdateProcess(strUserCode, p1, RecordCount, msg);
                            DataTable dtPrecRece = csBusin.HSPR_FeesCorpCommissChargeRate_MultiPrecReceFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mPaidState, mRCommissType, PrecReceCostID, PrecRefundCostID, RoomStates, iListType, mkey, mStat_OptUserCode, mStat_Mind, mCommissFlag);
                            foreach (DataRow drf in dtPrecRece.Rows)
                            {
                                mIsProperty = AppGlobal.StrToInt(drf["IsProperty"].ToString());
                                if (mIsProperty == 0)
                                {
                                    if (iIsGather == 0)
                                    {
                                        mCommID = AppGlobal.StrToInt(drf["CommID"].ToString());
                                    }
                                    else
                                    {
                                        mCommID = 0;
                                    }
                                    mCostID = AppGlobal.StrToLong(drf["CostID"].ToString());
                                    mSumPaidAmount = AppGlobal.StrToDec(drf["SumPaidAmount"].ToString());
                                    mSumLateFeeAmount = AppGlobal.StrToDec(drf["SumLateFeeAmount"].ToString());

                                    // Receipt rows go to the field "_PaidAmount1", which keeps
                                    // them apart from the "_PaidAmount" figures the paid sections
                                    // wrote under the same keys.
                                    csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCostID, mkey, mfield + "1", mSumPaidAmount);

                                    mCommisionCostID = AppGlobal.StrToLong(drf["CommisionCostID"].ToString());
                                    if (mCommisionCostID != 0)
                                    {
                                        mSumPaidAmount = AppGlobal.StrToDec(drf["SumCommissPaidAmount"].ToString());
                                        mSumLateFeeAmount = AppGlobal.StrToDec(drf["SumCommissLateFeeAmount"].ToString());
                                        csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCommisionCostID, mkey, mfield + "1", mSumPaidAmount);
                                    }
                                }
                            }
                            dtPrecRece.Dispose();
                        }
                        // The refund section does not advance p1. It shares the step counted for
                        // receipts, which keeps each pass at three steps.
                        mCommissFlag = iCommisionCostID;
                        string[] m8 = new string[] { "Fe_Ce", "Fe_Ccd", "Fe_Ceb", "Fe_Ced", "Fe_Ceh",
	                        "Fe_Ca","Fef_Ca","Fef_Ccd","Fef_Cab","Fef_Cad","Fab_Cc"
                            ,"Fab_Ccd","Fab_Cab","Feb_Cc","Feb_Ccd","Feb_Cab"};
                        mFeeState = 0;
                        mfield = "_PaidAmount";
                        
                        foreach (string key in m8)
                        {
                            mkey = key;
                            msg = "小区:" + iCommID + " HSPR_FeesCorpCommissChargeRate_MultiPrecRefundFilter(" + mkey + mfield + ")";
                            BaseRunProcProcess.Current.UpdateProcess(strUserCode, p1, RecordCount, msg);
                            DataTable dtPrecRefund = csBusin.HSPR_FeesCorpCommissChargeRate_MultiPrecRefundFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mPaidState, mRCommissType, PrecReceCostID, PrecRefundCostID, RoomStates, iListType, mkey, mStat_OptUserCode, mStat_Mind, mCommissFlag);
                            foreach (DataRow drf in dtPrecRefund.Rows)
                            {
                                mIsProperty = AppGlobal.StrToInt(drf["IsProperty"].ToString());
                                if (mIsProperty == 0)
                                {
                                    if (iIsGather == 0)
                                    {
                                        mCommID = AppGlobal.StrToInt(drf["CommID"].ToString());
                                    }
                                    else
                                    {
                                        mCommID = 0;
                                    }
                                    mCostID = AppGlobal.StrToLong(drf["CostID"].ToString());
                                    mSumPaidAmount = AppGlobal.StrToDec(drf["SumPaidAmount"].ToString());
                                    mSumLateFeeAmount = AppGlobal.StrToDec(drf["SumLateFeeAmount"].ToString());

                                    // Refund rows also go to "_PaidAmount1", under the same keys
                                    // as receipts, so for a given key and cost both write to the
                                    // same result cell.
                                    csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCostID, mkey, mfield + "1", mSumPaidAmount);

                                    mCommisionCostID = AppGlobal.StrToLong(drf["CommisionCostID"].ToString());
                                    if (mCommisionCostID != 0)
                                    {
                                        mSumPaidAmount = AppGlobal.StrToDec(drf["SumCommissPaidAmount"].ToString());
                                        mSumLateFeeAmount = AppGlobal.StrToDec(drf["SumCommissLateFeeAmount"].ToString());
                                        csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCommisionCostID, mkey, mfield + "1", mSumPaidAmount);
                                    }
                                }
                            }
                            dtPrecRefund.Dispose();
                        }
                    }

                    // Step 9: the prepayment summary, written under fee state 2 with key "Fe",
                    // field "_DueAmount" and cost 0.
                    p1++;
                    
                    Percent = Convert.ToInt32(Convert.ToDecimal(p1) / g * 100);
                    mFeeState = 2;
                    mfield = "_DueAmount";
                    mkey = "Fe";
                    // A zero amount is written to the fee-state 2 cell before the prepayment
                    // query, so the cell is written even when the query returns no rows.
                    csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, 0, mkey, mfield, 0);
                    msg = "小区:" + iCommID + " HSPR_FeesCorpCommissChargeRate_MultiPrecFilter(" + mkey + mfield + ")";
                    BaseRunProcProcess.Current.UpdateProcess(strUserCode, p1, RecordCount, msg);
                    DataTable dtPrec = csBusin.HSPR_FeesCorpCommissChargeRate_MultiPrecFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mPaidState, mRCommissType, PrecReceCostID, PrecRefundCostID, RoomStates, iListType, mkey, mStat_OptUserCode, mStat_Mind, iIsPrec);
                    foreach (DataRow drf in dtPrec.Rows)
                    {
                        if (iIsGather == 0)
                        {
                            mCommID = AppGlobal.StrToInt(drf["CommID"].ToString());
                        }
                        else
                        {
                            mCommID = 0;
                        }
                        mCostID = 0;
                        // AccountWay decides which sum a row feeds. A PreCosts row sets the
                        // prepayment amount and leaves the offset at 0, a PreRefund row does the
                        // reverse, and any other way leaves both at 0.
                        iAccountWay = AppGlobal.StrToInt(drf["AccountWay"].ToString());
                        if (iAccountWay == TWAccountWay.PreCosts)
                        {
                            mSumPrecAmount = AppGlobal.StrToDec(drf["SumPrecAmount"].ToString());
                        }
                        else
                        {
                            mSumPrecAmount = 0;
                        }
                        if (iAccountWay == TWAccountWay.PreRefund)
                        {
                            mSumOffsetAmount = AppGlobal.StrToDec(drf["SumPrecAmount"].ToString());
                        }
                        else
                        {
                            mSumOffsetAmount = 0;
                        }

                        // Both sums are written to the same cost 0, key and field. A PreCosts row
                        // with SumPrecAmount 80 therefore writes 80 and then 0.
                        csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCostID, mkey, mfield, mSumPrecAmount);
                        csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCostID, mkey, mfield, mSumOffsetAmount);
                    }
                    dtPrec.Dispose();

                    // When iIsPrec is 1, prepayment receipts with the flag at 0 are added to the
                    // same fee-state 2, "Fe", "_DueAmount" cell, under cost 0.
                    if (iIsPrec == 1)
                    {
                        mCommissFlag = 0;
                        mFeeState = 2;
                        mfield = "_DueAmount";
                        mkey = "Fe";
                        msg = "小区:" + iCommID + " HSPR_FeesCorpCommissChargeRate_MultiPrecReceFilter(" + mkey + mfield + ")";
                        BaseRunProcProcess.Current.UpdateProcess(strUserCode, p1, RecordCount, msg);
                        DataTable dtPrecRece = csBusin.HSPR_FeesCorpCommissChargeRate_MultiPrecReceFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mPaidState, mRCommissType, PrecReceCostID, PrecRefundCostID, RoomStates, iListType, mkey, mStat_OptUserCode, mStat_Mind, mCommissFlag);
                        foreach (DataRow drf in dtPrecRece.Rows)
                        {
                            mIsProperty = AppGlobal.StrToInt(drf["IsProperty"].ToString());
                            if (mIsProperty == 0)
                            {
                                if (iIsGather == 0)
                                {
                                    mCommID = AppGlobal.StrToInt(drf["CommID"].ToString());
                                }
                                else
                                {
                                    mCommID = 0;
                                }
                                mCostID = 0;
                                mSumPaidAmount = AppGlobal.StrToDec(drf["SumPaidAmount"].ToString());
                                mSumLateFeeAmount = 0;

                                csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCostID, mkey, mfield, mSumPaidAmount);

                                mCommisionCostID = AppGlobal.StrToLong(drf["CommisionCostID"].ToString());
                                if (mCommisionCostID != 0)
                                {
                                    // The commission part is written under cost ID 0, not its own
                                    // cost ID. The amount written is the commission amount
                                    // only.
                                    mCommisionCostID = 0;
                                    mSumPaidAmount = AppGlobal.StrToDec(drf["SumCommissPaidAmount"].ToString());
                                    mSumLateFeeAmount = 0;
                                    csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCommisionCostID, mkey, mfield, mSumPaidAmount);
                                }
                            }
                        }
                        dtPrecRece.Dispose();
                    }

                    // The sums are reset so the balance formula below uses only this section's
                    // figures. mSumPaidAmount stays 0 when iIsPrec is not 1, because only the key
                    // "7" query sets it here.
                    mSumDueAmount = 0;
                    mSumPrecAmount = 0;
                    mSumOffsetAmount = 0;
                    mSumPaidAmount = 0;

                    // Step 10: the balance. It combines four sums read from the queries that
                    // follow.
                    p1++;
                    
                    Percent = Convert.ToInt32(Convert.ToDecimal(p1) / g * 100);
                    mCostID = 0;
                    mkey = "";
                    msg = "小区:" + iCommID + " HSPR_FeesCorpCommissChargeRate_MultiPreCostsFilter(" + mkey + mfield + ")";
                    BaseRunProcProcess.Current.UpdateProcess(strUserCode, p1, RecordCount, msg);
                    // The pre-costs query runs with an empty key and sets mSumDueAmount from
                    // SumPrecAmount, with the cost forced to 0 for the balance row.
                    DataTable dtPreCosts = csBusin.HSPR_FeesCorpCommissChargeRate_MultiPreCostsFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mPaidState, mRCommissType, PrecReceCostID, PrecRefundCostID, RoomStates, iListType, mkey, mStat_OptUserCode, mStat_Mind);
                    foreach (DataRow drf in dtPreCosts.Rows)
                    {
                        mCostID = 0;
                        mSumDueAmount = AppGlobal.StrToDec(drf["SumPrecAmount"].ToString());
                    }
                    dtPreCosts.Dispose();

                    mFeeState = 3;
                    mkey = "3";
                    msg = "小区:" + iCommID + " HSPR_FeesCorpCommissChargeRate_MultiPrecStat(" + mkey + mfield + ")";
                    BaseRunProcProcess.Current.UpdateProcess(strUserCode, p1, RecordCount, msg);
                    DataTable dtPrecTime = csBusin.HSPR_FeesCorpCommissChargeRate_MultiPrecStat(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mPaidState, mRCommissType, PrecReceCostID, PrecRefundCostID, RoomStates, iListType, mkey, mStat_OptUserCode, mStat_Mind);
                    // Each Stat query is read from its first row only. An empty result leaves its
                    // sum at the 0 set by the reset above.
                    if (dtPrecTime.Rows.Count > 0)
                    {
                        DataRow dr1 = dtPrecTime.Rows[0];
                        mSumPrecAmount = AppGlobal.StrToDec(dr1["SumPrecAmount"].ToString());
                    }
                    dtPrecTime.Dispose();

                    mFeeState = 3;
                    mkey = "3";
                    msg = "小区:" + iCommID + " HSPR_FeesCorpCommissChargeRate_MultiPrecOffsetStat(" + mkey + mfield + ")";
                    BaseRunProcProcess.Current.UpdateProcess(strUserCode, p1, RecordCount, msg);
                    DataTable dtPrecOffsetTime = csBusin.HSPR_FeesCorpCommissChargeRate_MultiPrecOffsetStat(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mPaidState, mRCommissType, PrecReceCostID, PrecRefundCostID, RoomStates, iListType, mkey, mStat_OptUserCode, mStat_Mind);
                    if (dtPrecOffsetTime.Rows.Count > 0)
                    {
                        DataRow dr1 = dtPrecOffsetTime.Rows[0];
                        mSumOffsetAmount = AppGlobal.StrToDec(dr1["SumOffsetAmount"].ToString());
                    }
                    dtPrecOffsetTime.Dispose();

                    mFeeState = 3;
                    mkey = "3";
                    msg = "小区:" + iCommID + " HSPR_FeesCorpCommissChargeRate_MultiPrecOffsetDelStat(" + mkey + mfield + ")";
                    BaseRunProcProcess.Current.UpdateProcess(strUserCode, p1, RecordCount, msg);
                    DataTable dtPrecOffsetDelTime = csBusin.HSPR_FeesCorpCommissChargeRate_MultiPrecOffsetDelStat(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mPaidState, mRCommissType, PrecReceCostID, PrecRefundCostID, RoomStates, iListType, mkey, mStat_OptUserCode, mStat_Mind);
                    if (dtPrecOffsetDelTime.Rows.Count > 0)
                    {
                        DataRow dr1 = dtPrecOffsetDelTime.Rows[0];
                        // Deleted offsets are taken away from the offset sum. An offset total of
                        // 50 and a deleted total of 20 leave 30.
                        mSumOffsetAmount = mSumOffsetAmount - AppGlobal.StrToDec(dr1["SumOffsetAmount"].ToString());
                    }
                    dtPrecOffsetDelTime.Dispose();

                    if (iIsPrec == 1)
                    {
                        // Key "7" runs with mCommissFlag at 0, because this block needs iIsPrec 1,
                        // which also ran the fee-state 2 receipt query that reset the flag.
                        mkey = "7";
                        msg = "小区:" + iCommID + " HSPR_FeesCorpCommissChargeRate_MultiPrecReceFilter(" + mkey + mfield + ")";
                        BaseRunProcProcess.Current.UpdateProcess(strUserCode, p1, RecordCount, msg);
                        DataTable dtPrecReceTime = csBusin.HSPR_FeesCorpCommissChargeRate_MultiPrecReceFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mPaidState, mRCommissType, PrecReceCostID, PrecRefundCostID, RoomStates, iListType, mkey, mStat_OptUserCode, mStat_Mind, mCommissFlag);
                        foreach (DataRow drf in dtPrecReceTime.Rows)
                        {
                            mIsProperty = AppGlobal.StrToInt(drf["IsProperty"].ToString());
                            if (mIsProperty == 0)
                            {
                                mCostID = 0;
                                mSumPaidAmount = AppGlobal.StrToDec(drf["SumPaidAmount"].ToString());
                                mCommisionCostID = AppGlobal.StrToLong(drf["CommisionCostID"].ToString());
                                if (mCommisionCostID != 0)
                                {
                                    // The commission paid is added to the row's paid amount when
                                    // CommisionCostID is nonzero. For example, 300 plus 40 gives
                                    // 340.
                                    mSumPaidAmount = mSumPaidAmount + AppGlobal.StrToDec(drf["SumCommissPaidAmount"].ToString());
                                }
                            }
                        }
                        dtPrecReceTime.Dispose();
                    }

                    // Balance = pre-costs − prepayment + net offset − paid. With 1000, 200, 30 and
                    // 340, the result is 1000 − 200 + 30 − 340 = 490.
                    mSumDueAmount = mSumDueAmount - mSumPrecAmount + mSumOffsetAmount - mSumPaidAmount;

                    mFeeState = 3;
                    mfield = "_DueAmount";
                    mkey = "Fe";
                    // Written under fee state 3 with key "Fe" and field "_DueAmount". mCostID was
                    // last set to 0 in the balance steps.
                    csBusin.HSPR_FeesCorpCommissChargeRate_InsUpdateOne(mCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, mFeeState, mCostID, mkey, mfield, mSumDueAmount);
                }
                dtTemp.Dispose();
                // The last step, which brings p1 up to RecordCount.
                p1++;
                
                Percent = Convert.ToInt32(Convert.ToDecimal(p1) / g * 100);

                msg = "HSPR_FeesCorpCommissChargeRate_UpdateRate(" + mkey + mfield + ")";
                BaseRunProcProcess.Current.UpdateProcess(strUserCode, p1, RecordCount, msg);
                VelneRo cs2 = new VelneRo(SQLConnStr);
                // Runs once after all communities, over the rows written under this user code for
                // the given date ranges and iIsPrec. It receives no community ID.
                cs2.HSPR_FeesCorpCommissChargeRate_UpdateRate(strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iIsPrec);

                // Removes the registration made at the start. This is reached only when every
                // earlier step succeeded.
                AppGlobal.Statist_Del(iSID);

                IsOK = true;
                // IsOK and State are set only here, after the last database call has returned.
                State = BgWorkState.完成;
            }
            catch (Exception ex)
            {
                // Any exception from any step lands here: the run stops at that point, the error
                // is logged with ReqPath, and IsOK stays false.
                State = BgWorkState.发生错误;
                AppGlobal.LogError(ex, ReqPath);
                ErrMsg = ex.Message;
                ErrorTime = DateTime.Now;
                Percent = 0;
            }
            finally
            {
                // Runs on both success and failure, so FinishTime always marks the end of the call
                // and Percent always ends at 0.
                FinishTime = DateTime.Now;
                Percent = 0;
            }
        }
    }
}
