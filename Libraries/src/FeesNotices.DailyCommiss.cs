using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System;
using TypeRule;
using BusinessRule;
using System.Transactions;
using System.Text;

namespace Libraries
{
    /// <summary>
    /// 应收通知单
    /// </summary>
    public partial class FeesNotices : PubInfo
    {

        /// <summary>
        /// 作用：计算收款日报
        /// </summary>
        private void GetDaliyCommiss()
        {
            // A fresh GUID keys this run's statistics entry. The same key goes to Statist_Del as
            // the method's last statement, so the pair brackets the whole computation. Statist_Del
            // is not inside a finally block, so it runs only when every call above it returns
            // normally.
            string strStatistKey = System.Guid.NewGuid().ToString();
            AppGlobal.Statist_Insert(strStatistKey, AppGlobal.StrToInt(Bp.LoginCorpID), AppGlobal.StrToInt(Bp.LoginCommID), Bp.LoginUserCode, "收款日报-按收费项目");
            // RuleAccess carries every query and write in the method. All writes are keyed by
            // iCommID and strSearchUserCode, which are never reassigned here. The search filters
            // (strUserCode, strChargeMode, customer type, charge type, building, region, room
            // state and strCostIDs) go to the queries and to the main and detail writes.
            VelneRo RuleAccess = new VelneRo(Bp.ContionString_Burst_Charge_Main);
            // Runs before any write, with the same two keys that every later InsUpdate,
            // ItemInsUpdate and detail call uses, so everything below writes after it under those
            // keys.
            RuleAccess.HSPR_FeesDailyCommiss_DeleteMain(iCommID, strSearchUserCode);
            // CreItem receives the full filter set, including strCostIDs and AppGlobal.KeyAll, and
            // runs between DeleteMain and the first InsUpdate. Moving it after the section loops
            // would put it behind the writes it precedes now.
            RuleAccess.HSPR_FeesDailyCommiss_CreItem(iCommID, strSearchUserCode, strUserCode, strChargeMode, iCustTypeID
             , iChargeTypeID, strStartDate, strEndDate, AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState, strCostIDs);
            // Account value passed to InsUpdate and the detail calls in the paid and refund
            // sections. Each of those sections sets it before its loop: ChgFee for collections,
            // Refund for refunds. The later per charge mode pre sections reuse it to hold a row's
            // AccountWay for the range test.
            int iAccountSorce = 0;
            // Account value for the prepayment, multi-mode and surplus sections. It is often read
            // from a row's AccountWay and then replaced before the write, and it is set to 0 for
            // every sort-40 row and for the sort-41 total.
            int iAccountWay = 0;
            // Set only in the paid and PrecPaid loops, from the row's IsProperty column. Every
            // later detail call passes it unchanged, so those sections carry the value the last
            // such row left, or 0 when those loops did not run or returned no rows.
            int iIsProperty = 0;
            // Label written with each main and item row. It holds a year-month text for per-period
            // rows, a fixed text for some sort numbers, an empty string for refunds and the row's
            // ChargeMode for the sort-40 rows.
            string strPerName = "";
            // Sort number passed to every write. Each write site sets it just before the call. The
            // refund detail writes read whatever value the last principal or late-fee branch left
            // in it.
            int iCostSNum = 0;
            int iCYear = 0;
            int iCMonth = 0;
            // iCommissFilter is 0 when a detail row is written for the row's CostID and 1 when it
            // is written for its CommisionCostID. iRecvType gets a distinct value per section, 1
            // through 11, and goes only to the detail calls.
            int iCommissFilter = 0;
            int iRecvType = 0;
            // iFilterType is 1 only in the automatic prepayment section and 0 everywhere else.
            // iSortType follows the loop counter in the PrecPaid and PrecRefund passes and is 0
            // elsewhere. Both reach only the detail calls.
            int iFilterType = 0;
            int iSortType = 0;
            // iCostID and iCommisionCostID hold the two cost IDs a row can report: its CostID and
            // its CommisionCostID. In most sections a zero ID suppresses the write for that half.
            // The IsProperty rows, the comprehensive prepayment rows and the multi-mode and
            // surplus rows are the exceptions and write with cost 0.
            long iCostID = 0;
            // These three values fill the three amount arguments of InsUpdate and ItemInsUpdate,
            // in the order paid, double, late fee. Ordinary collections and refunds fill the paid
            // slot. Prepayment sections put their amount in the double slot and pass paid 0.
            decimal pdmSumPaidAmount = 0, pdmSumLateFeeAmount = 0, pdmSumDoubleAmount = 0;
            // The same three slots for the commission half of a row, read from the SumCommiss
            // columns.
            decimal pdmSumCommissPaidAmount = 0, pdmSumCommissLateFeeAmount = 0, pdmSumCommissDoubleAmount = 0;
            // pdmSumPerSurplus holds the surplus amount of the current row. pdmTotalAmout starts
            // at 0 and sums the sort-40 amounts. Only the amounts added before the sort-41 write
            // are part of the total that row carries.
            decimal pdmSumPerSurplus = 0, pdmTotalAmout = 0;
            long iCommisionCostID = 0;

            // The paid, advance paid and prepayment-offset paid sections run only when
            // strRangeType is empty or "1".
            if (strRangeType == "" || strRangeType == "1")
            {
                iFilterType = 0;
                iSortType = 0;
                // The columns read below are IsProperty, CYear, CMonth, CostID, CommisionCostID,
                // ChargeMode, SumPaidAmount, SumLateFeeAmount, SumCommissPaidAmount and
                // SumCommissLateFeeAmount.
                DataTable dt = RuleAccess.HSPR_FeesDailyCommiss_PaidFilter(iCommID, strUserCode, strChargeMode
                    , iCustTypeID, iChargeTypeID, strStartDate, strEndDate, AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState, strCostIDs);
                // The IDs are cleared and the account value is set to ChgFee once, before the
                // loop, so every write in this section passes ChgFee.
                iCommisionCostID = 0;
                iCostID = 0;
                iAccountSorce = TWAccountWay.ChgFee;

                // Each row can produce two independent groups of writes, one for CostID and one
                // for CommisionCostID. Each group is skipped when its three amounts add to zero.
                // For example, SumPaidAmount 100 with SumLateFeeAmount -100 sums to 0, so that
                // half writes nothing even though both columns are non-zero.
                foreach (DataRow row in dt.Rows)
                {
                    iIsProperty = AppGlobal.StrToInt(row["IsProperty"].ToString()); 
                    iCYear = AppGlobal.StrToInt(row["CYear"].ToString());
                    iCMonth = AppGlobal.StrToInt(row["CMonth"].ToString());
                    // IsProperty 0 rows write under their real cost IDs with sort 0 and a
                    // year-month label. Any other IsProperty value writes both halves under cost 0
                    // with sort 8 and a fixed label, and skips the ID checks.
                    if (iIsProperty == 0)
                    {
                        iCostID = AppGlobal.StrToLong(row["CostID"].ToString());
                        // Only here are the charge modes trimmed of leading and trailing commas
                        // and replaced by AppGlobal.KeyAll when nothing is left. For example,
                        // ",A,B," becomes "A,B" and ",," becomes KeyAll. The commission half below
                        // reads ChargeMode again without trimming.
                        strItemChargeModes = row["ChargeMode"].ToString().Trim(',');
                        if (string.IsNullOrWhiteSpace(strItemChargeModes))
                            strItemChargeModes = AppGlobal.KeyAll;
                        pdmSumPaidAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                        pdmSumDoubleAmount = 0;
                        pdmSumLateFeeAmount = AppGlobal.StrToDec(row["SumLateFeeAmount"].ToString());
                        // Both tests must hold. A row with non-zero amounts but CostID 0 writes
                        // nothing for this half: no main, item or detail row.
                        if (pdmSumPaidAmount + pdmSumDoubleAmount + pdmSumLateFeeAmount != 0 && iCostID != 0)
                        {
                            iCostSNum = 0;
                            // The label joins the year and month numbers with the year and month
                            // characters, with no padding, so month 3 appears as 3 and not 03.
                            strPerName = iCYear.ToString() + "年" + iCMonth.ToString() + "月";
                            // InsUpdate receives the search filter set, the account value and
                            // strChargeMode. ItemInsUpdate below receives the row's own charge
                            // modes instead and no filters. Both take the same cost ID, sort
                            // number, label and amounts.
                            RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCostID, strPerName
                                , pdmSumPaidAmount, pdmSumDoubleAmount, pdmSumLateFeeAmount
                                , iAccountSorce, strChargeMode, strUserCode, iCustTypeID
                                , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                            // Runs right after the matching InsUpdate with the same key values, so
                            // each qualifying half of a row writes its main and item rows as a
                            // pair.
                            RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCostID, iCostSNum, strItemChargeModes
                                   , strPerName, pdmSumPaidAmount, pdmSumDoubleAmount, pdmSumLateFeeAmount);
                            //明细表
                            if (IsSelCb1 == 1)
                            {
                                // Detail rows are written only when IsSelCb1 is 1. The call
                                // repeats the filters and adds the year, month, account value,
                                // IsProperty and the four tagging values. Here those are cost half
                                // 0 and paid section 1.
                                iCommissFilter = 0; iRecvType = 1;
                                RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                    , iCMonth, iCostID, strItemChargeModes, strUserCode, iCustTypeID
                                    , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountSorce, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                            }
                        }

                        //左下方Commiss部分
                        iCommisionCostID = AppGlobal.StrToLong(row["CommisionCostID"].ToString());
                        // ChargeMode is read again untrimmed, so a value such as ",A," reaches the
                        // commission-half ItemInsUpdate with its commas, unlike the cost half
                        // above.
                        strItemChargeModes = row["ChargeMode"].ToString();
                        pdmSumCommissPaidAmount = AppGlobal.StrToDec(row["SumCommissPaidAmount"].ToString());
                        pdmSumCommissDoubleAmount = 0;
                        pdmSumCommissLateFeeAmount = AppGlobal.StrToDec(row["SumCommissLateFeeAmount"].ToString());
                        // The same zero-sum and ID test as the cost half, applied to the
                        // commission amounts and CommisionCostID. The halves are independent, so a
                        // row may write only its cost half, only its commission half, both or
                        // neither.
                        if (pdmSumCommissPaidAmount + pdmSumCommissDoubleAmount + pdmSumCommissLateFeeAmount != 0 && iCommisionCostID != 0)
                        {
                            iCostSNum = 0;
                            strPerName = iCYear.ToString() + "年" + iCMonth.ToString() + "月";
                            // The commission half writes under CommisionCostID with the same sort
                            // 0 and year-month label as the cost half, so the two halves are told
                            // apart only by their cost IDs.
                            RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCommisionCostID, strPerName
                                , pdmSumCommissPaidAmount, pdmSumCommissDoubleAmount, pdmSumCommissLateFeeAmount
                                , iAccountSorce, strChargeMode, strUserCode, iCustTypeID
                                , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                            //strItemChargeModes 假设等于第一个明细中的
                            RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCommisionCostID, iCostSNum, strItemChargeModes
                                   , strPerName, pdmSumCommissPaidAmount, pdmSumCommissDoubleAmount, pdmSumCommissLateFeeAmount);
                            //明细表
                            if (IsSelCb1 == 1)
                            {
                                // iCommissFilter 1 marks this detail row as the commission half.
                                // Every other argument matches the cost-half detail call except
                                // the cost ID.
                                iCommissFilter = 1; iRecvType = 1;
                                RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                    , iCMonth, iCommisionCostID, strItemChargeModes, strUserCode, iCustTypeID
                                    , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountSorce, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                            }
                        }
                    }
                    else
                    {
                        // For non-zero IsProperty the CostID column is ignored and cost 0 is used.
                        // Every such row's main and item writes therefore carry the same cost 0,
                        // sort 8 and label whatever its period, while the detail call still passes
                        // the row's year and month.
                        iCostID = 0;
                        strItemChargeModes = row["ChargeMode"].ToString();
                        pdmSumPaidAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                        pdmSumDoubleAmount = 0;
                        pdmSumLateFeeAmount = AppGlobal.StrToDec(row["SumLateFeeAmount"].ToString());
                        // Only the amount sum is tested here. No ID test is needed because the
                        // cost ID is fixed at 0 in this branch.
                        if (pdmSumPaidAmount + pdmSumDoubleAmount + pdmSumLateFeeAmount != 0)
                        {
                            iCostSNum = 8;
                            strPerName = "垫付回收";
                            RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCostID, strPerName
                                , pdmSumPaidAmount, pdmSumDoubleAmount, pdmSumLateFeeAmount
                                , iAccountSorce, strChargeMode, strUserCode, iCustTypeID
                                , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                            RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCostID, iCostSNum, strItemChargeModes
                                   , strPerName, pdmSumPaidAmount, pdmSumDoubleAmount, pdmSumLateFeeAmount);
                            //明细表
                            if (IsSelCb1 == 1)
                            {
                                iCommissFilter = 0; iRecvType = 1;
                                RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                    , iCMonth, iCostID, strItemChargeModes, strUserCode, iCustTypeID
                                    , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountSorce, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                            }
                        }
                        // The commission half of these rows also uses cost 0, sort 8 and the same
                        // label, so both halves reach InsUpdate and ItemInsUpdate with identical
                        // keys and differ only in their amounts.
                        iCommisionCostID = 0;
                        strItemChargeModes = row["ChargeMode"].ToString();
                        pdmSumCommissPaidAmount = AppGlobal.StrToDec(row["SumCommissPaidAmount"].ToString());
                        pdmSumCommissDoubleAmount = 0;
                        pdmSumCommissLateFeeAmount = AppGlobal.StrToDec(row["SumCommissLateFeeAmount"].ToString());
                        if (pdmSumCommissPaidAmount + pdmSumCommissDoubleAmount + pdmSumCommissLateFeeAmount != 0)
                        {
                            iCostSNum = 8;
                            strPerName = "垫付回收";
                            RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCommisionCostID, strPerName
                                , pdmSumCommissPaidAmount, pdmSumCommissDoubleAmount, pdmSumCommissLateFeeAmount
                                , iAccountSorce, strChargeMode, strUserCode, iCustTypeID
                                , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                            RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCommisionCostID, iCostSNum, strItemChargeModes
                                    , strPerName, pdmSumCommissPaidAmount, pdmSumCommissDoubleAmount, pdmSumCommissLateFeeAmount);
                            //明细表
                            if (IsSelCb1 == 1)
                            {
                                iCommissFilter = 1; iRecvType = 1;
                                RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                    , iCMonth, iCommisionCostID, strItemChargeModes, strUserCode, iCustTypeID
                                    , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountSorce, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                            }
                        }
                    }
                }
                // Each DataTable is disposed right after its loop. Every later filter result
                // follows the same pattern.
                dt.Dispose();

                iFilterType = 0;
                iSortType = 0;
                // Advance paid rows go through the same two-half logic, but IsProperty is not
                // read. Every row is handled like an IsProperty 0 row: real cost IDs, sort 0, a
                // year-month label and detail iRecvType 2.
                DataTable ddv_AdvancePaid = RuleAccess.HSPR_FeesDailyCommiss_AdvancePaidFilter(iCommID, strUserCode, strChargeMode
                    , iCustTypeID, iChargeTypeID, strStartDate, strEndDate, AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState, strCostIDs);
                iCommisionCostID = 0;
                iCostID = 0;
                iAccountSorce = TWAccountWay.ChgFee;
                // Because iIsProperty is not set in this loop, the detail calls here pass the
                // value left by the last row of the paid loop.
                foreach (DataRow row in ddv_AdvancePaid.Rows)
                {
                    iCYear = AppGlobal.StrToInt(row["CYear"].ToString());
                    iCMonth = AppGlobal.StrToInt(row["CMonth"].ToString());
                    iCostID = AppGlobal.StrToLong(row["CostID"].ToString());
                    strItemChargeModes = row["ChargeMode"].ToString();
                    pdmSumPaidAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                    pdmSumDoubleAmount = 0;
                    pdmSumLateFeeAmount = AppGlobal.StrToDec(row["SumLateFeeAmount"].ToString());
                    // Same guard as the paid section: the three amounts must not sum to zero and
                    // CostID must be non-zero. For example, SumPaidAmount 60 with CostID 0 writes
                    // nothing for this half.
                    if (pdmSumPaidAmount + pdmSumDoubleAmount + pdmSumLateFeeAmount != 0 && iCostID != 0)
                    {
                        iCostSNum = 0;
                        strPerName = iCYear.ToString() + "年" + iCMonth.ToString() + "月";
                        RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCostID, strPerName
                            , pdmSumPaidAmount, pdmSumDoubleAmount, pdmSumLateFeeAmount
                            , iAccountSorce, strChargeMode, strUserCode, iCustTypeID
                            , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                        RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCostID, iCostSNum, strItemChargeModes
                               , strPerName, pdmSumPaidAmount, pdmSumDoubleAmount, pdmSumLateFeeAmount);
                        //明细表
                        if (IsSelCb1 == 1)
                        {
                            iCommissFilter = 0; iRecvType = 2;
                            RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                , iCMonth, iCostID, strItemChargeModes, strUserCode, iCustTypeID
                                , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountSorce, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                        }
                    }

                    //左下方Commiss部分
                    iCommisionCostID = AppGlobal.StrToLong(row["CommisionCostID"].ToString());
                    strItemChargeModes = row["ChargeMode"].ToString();
                    pdmSumCommissPaidAmount = AppGlobal.StrToDec(row["SumCommissPaidAmount"].ToString());
                    pdmSumCommissDoubleAmount = 0;
                    pdmSumCommissLateFeeAmount = AppGlobal.StrToDec(row["SumCommissLateFeeAmount"].ToString());
                    // Commission half of an advance paid row. Same zero-sum and ID test on the
                    // SumCommiss columns and CommisionCostID, written with sort 0 and the row's
                    // year-month label.
                    if (pdmSumCommissPaidAmount + pdmSumCommissDoubleAmount + pdmSumCommissLateFeeAmount != 0 && iCommisionCostID != 0)
                    {
                        iCostSNum = 0;
                        strPerName = iCYear.ToString() + "年" + iCMonth.ToString() + "月";
                        RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCommisionCostID, strPerName
                            , pdmSumCommissPaidAmount, pdmSumCommissDoubleAmount, pdmSumCommissLateFeeAmount
                            , iAccountSorce, strChargeMode, strUserCode, iCustTypeID
                            , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                        //strItemChargeModes 假设等于第一个明细中的
                        RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCommisionCostID, iCostSNum, strItemChargeModes
                               , strPerName, pdmSumCommissPaidAmount, pdmSumCommissDoubleAmount, pdmSumCommissLateFeeAmount);
                        //明细表
                        if (IsSelCb1 == 1)
                        {
                            iCommissFilter = 1; iRecvType = 2;
                            RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                , iCMonth, iCommisionCostID, strItemChargeModes, strUserCode, iCustTypeID
                                , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountSorce, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                        }
                    }
                }
                ddv_AdvancePaid.Dispose();
                //预存冲销不在此计算
                iFilterType = 0;
                // Runs the PrecPaid query twice. The counter, 0 then 1, is passed to the query and
                // copied into iSortType for the detail rows. Each pass fetches its own table and
                // resets the IDs and the ChgFee account value before its loop.
                for (int i = 0; i <= 1; i++)
                {
                    iSortType = i;
                    DataTable ddv_PrecPaid = RuleAccess.HSPR_FeesDailyCommiss_PrecPaidFilter(iCommID, strUserCode, strChargeMode
                        , iCustTypeID, iChargeTypeID, strStartDate, strEndDate, AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState, i, strCostIDs);
                    iCommisionCostID = 0;
                    iCostID = 0;
                    iAccountSorce = TWAccountWay.ChgFee;
                    foreach (DataRow row in ddv_PrecPaid.Rows)
                    {
                        // Same IsProperty split as the paid loop, but the amounts move.
                        // SumPaidAmount goes into the double slot and the paid slot is 0, for both
                        // halves. For example, SumPaidAmount 80 with SumLateFeeAmount 0 writes
                        // paid 0, double 80, late fee 0.
                        iIsProperty = AppGlobal.StrToInt(row["IsProperty"].ToString());
                        iCYear = AppGlobal.StrToInt(row["CYear"].ToString());
                        iCMonth = AppGlobal.StrToInt(row["CMonth"].ToString());
                        if (iIsProperty == 0)
                        {
                            iCostID = AppGlobal.StrToLong(row["CostID"].ToString());
                            // ChargeMode is used as read here. Only the paid loop trims it and
                            // defaults it to KeyAll.
                            strItemChargeModes = row["ChargeMode"].ToString();
                            pdmSumPaidAmount = 0;
                            pdmSumDoubleAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                            pdmSumLateFeeAmount = AppGlobal.StrToDec(row["SumLateFeeAmount"].ToString());
                            if (pdmSumPaidAmount + pdmSumDoubleAmount + pdmSumLateFeeAmount != 0 && iCostID != 0)
                            {
                                iCostSNum = 0;
                                strPerName = iCYear.ToString() + "年" + iCMonth.ToString() + "月";
                                RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCostID, strPerName
                                    , pdmSumPaidAmount, pdmSumDoubleAmount, pdmSumLateFeeAmount
                                    , iAccountSorce, strChargeMode, strUserCode, iCustTypeID
                                    , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                                RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCostID, iCostSNum, strItemChargeModes
                                       , strPerName, pdmSumPaidAmount, pdmSumDoubleAmount, pdmSumLateFeeAmount);
                                //明细表
                                if (IsSelCb1 == 1)
                                {
                                    // Detail rows from this section carry iRecvType 3 and the
                                    // current pass number in iSortType, so a detail row from pass
                                    // 1 and one from pass 0 differ in that argument.
                                    iCommissFilter = 0; iRecvType = 3;
                                    RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                        , iCMonth, iCostID, strItemChargeModes, strUserCode, iCustTypeID
                                        , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountSorce, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                                }
                            }
                            //左下方Commiss部分
                            iCommisionCostID = AppGlobal.StrToLong(row["CommisionCostID"].ToString());
                            strItemChargeModes = row["ChargeMode"].ToString();
                            pdmSumCommissPaidAmount = 0;
                            // Commission amounts follow the same move: SumCommissPaidAmount goes
                            // into the double slot and the paid slot is forced to 0.
                            pdmSumCommissDoubleAmount = AppGlobal.StrToDec(row["SumCommissPaidAmount"].ToString());
                            pdmSumCommissLateFeeAmount = AppGlobal.StrToDec(row["SumCommissLateFeeAmount"].ToString());
                            if (pdmSumCommissPaidAmount + pdmSumCommissDoubleAmount + pdmSumCommissLateFeeAmount != 0 && iCommisionCostID != 0)
                            {
                                iCostSNum = 0;
                                strPerName = iCYear.ToString() + "年" + iCMonth.ToString() + "月";
                                RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCommisionCostID, strPerName
                                    , pdmSumCommissPaidAmount, pdmSumCommissDoubleAmount, pdmSumCommissLateFeeAmount
                                    , iAccountSorce, strChargeMode, strUserCode, iCustTypeID
                                    , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                                //strItemChargeModes 假设等于第一个明细中的
                                RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCommisionCostID, iCostSNum, strItemChargeModes
                                       , strPerName, pdmSumCommissPaidAmount, pdmSumCommissDoubleAmount, pdmSumCommissLateFeeAmount);

                                //明细表
                                if (IsSelCb1 == 1)
                                {
                                    iCommissFilter = 1; iRecvType = 3;
                                    RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                        , iCMonth, iCommisionCostID, strItemChargeModes, strUserCode, iCustTypeID
                                        , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountSorce, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                                }
                            }
                        }
                        else
                        {
                            // Non-zero IsProperty rows in this section also use cost 0, sort 8 and
                            // the fixed label, with the amount in the double slot and only the
                            // amount sum tested.
                            iCostID = 0;
                            strItemChargeModes = row["ChargeMode"].ToString();
                            pdmSumPaidAmount = 0;
                            pdmSumDoubleAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                            pdmSumLateFeeAmount = AppGlobal.StrToDec(row["SumLateFeeAmount"].ToString());
                            if (pdmSumPaidAmount + pdmSumDoubleAmount + pdmSumLateFeeAmount != 0)
                            {
                                iCostSNum = 8;
                                strPerName = "垫付回收";
                                RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCostID, strPerName
                                    , pdmSumPaidAmount, pdmSumDoubleAmount, pdmSumLateFeeAmount
                                    , iAccountSorce, strChargeMode, strUserCode, iCustTypeID
                                    , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                                RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCostID, iCostSNum, strItemChargeModes
                                       , strPerName, pdmSumPaidAmount, pdmSumDoubleAmount, pdmSumLateFeeAmount);
                                //明细表
                                if (IsSelCb1 == 1)
                                {
                                    iCommissFilter = 0; iRecvType = 3;
                                    RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                        , iCMonth, iCostID, strItemChargeModes, strUserCode, iCustTypeID
                                        , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountSorce, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                                }
                            }
                            //左下方Commiss部分
                            iCommisionCostID = 0;
                            strItemChargeModes = row["ChargeMode"].ToString();
                            pdmSumCommissPaidAmount = 0;
                            pdmSumCommissDoubleAmount = AppGlobal.StrToDec(row["SumCommissPaidAmount"].ToString());
                            pdmSumCommissLateFeeAmount = AppGlobal.StrToDec(row["SumCommissLateFeeAmount"].ToString());
                            if (pdmSumCommissPaidAmount + pdmSumCommissDoubleAmount + pdmSumCommissLateFeeAmount != 0)
                            {
                                iCostSNum = 8;
                                strPerName = "垫付回收";
                                RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCommisionCostID, strPerName
                                    , pdmSumCommissPaidAmount, pdmSumCommissDoubleAmount, pdmSumCommissLateFeeAmount
                                    , iAccountSorce, strChargeMode, strUserCode, iCustTypeID
                                    , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                                RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCommisionCostID, iCostSNum, strItemChargeModes
                                       , strPerName, pdmSumCommissPaidAmount, pdmSumCommissDoubleAmount, pdmSumCommissLateFeeAmount);

                                //明细表
                                if (IsSelCb1 == 1)
                                {
                                    iCommissFilter = 1; iRecvType = 3;
                                    RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                        , iCMonth, iCommisionCostID, strItemChargeModes, strUserCode, iCustTypeID
                                        , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountSorce, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                                }
                            }
                        }

                    }
                    // The table is disposed inside the loop, so each pass releases its own result
                    // before the next query runs.
                    ddv_PrecPaid.Dispose();
                }
            }

            //退款
            if (strRangeType == "" || strRangeType == "2")
            {
                iFilterType = 0;
                iSortType = 0;
                DataTable dt_Refund = RuleAccess.HSPR_FeesDailyCommiss_RefundFilter(iCommID, strUserCode, strChargeMode
                    , iCustTypeID, iChargeTypeID, strStartDate, strEndDate, AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState, strCostIDs);

                // Every refund section passes Refund as the account value. Year and month are
                // cleared before the loop, and each row sets them again.
                iCommisionCostID = 0;
                iCostID = 0;
                iAccountSorce = TWAccountWay.Refund;
                iCYear = 0; iCMonth = 0;
                foreach (DataRow row in dt_Refund.Rows)
                {
                    iCYear = AppGlobal.StrToInt(row["CYear"].ToString());
                    iCMonth = AppGlobal.StrToInt(row["CMonth"].ToString());
                    iCostID = AppGlobal.StrToLong(row["CostID"].ToString());
                    strItemChargeModes = row["ChargeMode"].ToString();
                    //退款部分
                    pdmSumPaidAmount = -Math.Abs(AppGlobal.StrToDec(row["SumRefundAmount"].ToString()));
                    pdmSumDoubleAmount = 0;
                    // Both refund columns go through -Math.Abs, so they are never positive
                    // whatever sign the column holds. For example, 50 and -50 both become -50.
                    pdmSumLateFeeAmount = -Math.Abs(AppGlobal.StrToDec(row["SumRefundLateFeeAmount"].ToString()));
                    // The principal test leaves out the late fee. The principal is written as sort
                    // 9 with a late fee of 0, and a non-zero late fee gets its own sort-10 main
                    // and item rows below.
                    if (pdmSumPaidAmount + pdmSumDoubleAmount != 0 && iCostID != 0)
                    {
                        iCostSNum = 9;
                        strPerName = "";
                        RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCostID, strPerName
                            , pdmSumPaidAmount, pdmSumDoubleAmount, 0
                            , iAccountSorce, strChargeMode, strUserCode, iCustTypeID
                            , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                        RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCostID, iCostSNum, strItemChargeModes
                                   , strPerName, pdmSumPaidAmount, pdmSumDoubleAmount, 0);
                    }
                    //代收费滞纳金退款
                    if (pdmSumLateFeeAmount != 0 && iCostID != 0)
                    {
                        // Sort 10 rows carry only the late fee; the paid and double slots are 0.
                        iCostSNum = 10;
                        strPerName = "";
                        RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCostID, strPerName
                            , 0, 0, pdmSumLateFeeAmount
                            , iAccountSorce, strChargeMode, strUserCode, iCustTypeID
                            , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                        RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCostID, iCostSNum, strItemChargeModes
                                , strPerName, 0, 0, pdmSumLateFeeAmount);
                    }
                    // One detail row per half is written when either the principal or the late fee
                    // is non-zero. It uses whichever sort number the last branch set. For example,
                    // refund 30 with late fee 5 writes sort 9 at -30 and sort 10 at -5, and the
                    // detail row carries sort 10. With late fee 0 it carries sort 9.
                    if ((pdmSumPaidAmount + pdmSumDoubleAmount != 0 || pdmSumLateFeeAmount != 0) && iCostID != 0)
                    {
                        //明细表
                        if (IsSelCb1 == 1)
                        {
                            iCommissFilter = 0; iRecvType = 4;
                            RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                , iCMonth, iCostID, strItemChargeModes, strUserCode, iCustTypeID
                                , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountSorce, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                        }
                    }

                    //左下方Commiss部分
                    iCommisionCostID = AppGlobal.StrToLong(row["CommisionCostID"].ToString());
                    // The commission half reads the SumCommissRefund columns and repeats the same
                    // split under CommisionCostID.
                    strItemChargeModes = row["ChargeMode"].ToString();
                    //退款部分
                    pdmSumCommissPaidAmount = -Math.Abs(AppGlobal.StrToDec(row["SumCommissRefundAmount"].ToString()));
                    pdmSumCommissDoubleAmount = 0;
                    // The commission late fee also goes through -Math.Abs, so a stored 8 or -8
                    // becomes -8.
                    pdmSumCommissLateFeeAmount = -Math.Abs(AppGlobal.StrToDec(row["SumCommissRefundLateFeeAmount"].ToString()));
                    // The commission principal is written as sort 9 with a zero late fee when it
                    // is non-zero and CommisionCostID is set. A non-zero commission late fee is
                    // written separately as sort 10.
                    if (pdmSumCommissPaidAmount + pdmSumCommissDoubleAmount != 0 && iCommisionCostID != 0)
                    {
                        iCostSNum = 9;
                        strPerName = "";
                        RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCommisionCostID, strPerName
                            , pdmSumCommissPaidAmount, pdmSumCommissDoubleAmount, 0
                            , iAccountSorce, strChargeMode, strUserCode, iCustTypeID
                            , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                        RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCommisionCostID, iCostSNum, strItemChargeModes
                               , strPerName, pdmSumCommissPaidAmount, pdmSumCommissDoubleAmount, 0);
                    }
                    //代收费滞纳金退款
                    if (pdmSumCommissLateFeeAmount != 0 && iCommisionCostID != 0)
                    {
                        iCostSNum = 10;
                        strPerName = "";
                        RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCommisionCostID, strPerName
                            , 0, 0, pdmSumCommissLateFeeAmount
                            , iAccountSorce, strChargeMode, strUserCode, iCustTypeID
                            , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                        RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCommisionCostID, iCostSNum, strItemChargeModes
                                , strPerName, 0, 0, pdmSumCommissLateFeeAmount);
                    }
                    if ((pdmSumCommissPaidAmount + pdmSumCommissDoubleAmount != 0 || pdmSumCommissLateFeeAmount != 0) && iCostID != 0)
                    {
                        //明细表
                        if (IsSelCb1 == 1)
                        {
                            // The commission detail row uses iCommissFilter 1 and iRecvType 4 and
                            // takes its sort number from the commission branches that ran just
                            // above.
                            iCommissFilter = 1; iRecvType = 4;
                            RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                , iCMonth, iCommisionCostID, strItemChargeModes, strUserCode, iCustTypeID
                                , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountSorce, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                        }
                    }

                }
                dt_Refund.Dispose();

                //退预存款
                iFilterType = 0;
                // PrecRefund also runs twice, passes 0 and 1, with the counter sent to the query
                // and stored in iSortType. Each pass resets the IDs, the Refund account value and
                // the year and month.
                for (int i = 0; i <= 1; i++)
                {
                    iSortType = i;
                    DataTable ddv_PrecRefund = RuleAccess.HSPR_FeesDailyCommiss_PrecRefundFilter(iCommID, strUserCode, strChargeMode
                        , iCustTypeID, iChargeTypeID, strStartDate, strEndDate, AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState, i, strCostIDs);

                    iCommisionCostID = 0;
                    iCostID = 0;
                    iAccountSorce = TWAccountWay.Refund;
                    iCYear = 0; iCMonth = 0;
                    foreach (DataRow row in ddv_PrecRefund.Rows)
                    {
                        iCYear = AppGlobal.StrToInt(row["CYear"].ToString());
                        iCMonth = AppGlobal.StrToInt(row["CMonth"].ToString());
                        iCostID = AppGlobal.StrToLong(row["CostID"].ToString());
                        strItemChargeModes = row["ChargeMode"].ToString();
                        //退款部分
                        pdmSumPaidAmount = 0;
                        // The refunded prepayment goes into the double slot as a non-positive
                        // value, and the paid and late-fee slots are 0. For example, SumPaidAmount
                        // 200 writes paid 0, double -200, late fee 0 with sort 11.
                        pdmSumDoubleAmount = -Math.Abs(AppGlobal.StrToDec(row["SumPaidAmount"].ToString()));
                        pdmSumLateFeeAmount = 0;
                        // Only the double amount and the cost ID decide this write, since the paid
                        // slot is always 0 here.
                        if (pdmSumPaidAmount + pdmSumDoubleAmount != 0 && iCostID != 0)
                        {
                            iCostSNum = 11;
                            strPerName = "";
                            RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCostID, strPerName
                                , pdmSumPaidAmount, pdmSumDoubleAmount, 0
                                , iAccountSorce, strChargeMode, strUserCode, iCustTypeID
                                , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                            RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCostID, iCostSNum, strItemChargeModes
                                   , strPerName, pdmSumPaidAmount, pdmSumDoubleAmount, 0);
                        }
                        //代收费滞纳金退款
                        if (pdmSumLateFeeAmount != 0 && iCostID != 0)
                        {
                            iCostSNum = 12;
                            strPerName = "";
                            RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCostID, strPerName
                                , 0, 0, pdmSumLateFeeAmount
                                , iAccountSorce, strChargeMode, strUserCode, iCustTypeID
                                , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                            RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCostID, iCostSNum, strItemChargeModes
                                   , strPerName, 0, 0, pdmSumLateFeeAmount);
                        }
                        if ((pdmSumPaidAmount + pdmSumDoubleAmount != 0 || pdmSumLateFeeAmount != 0) && iCostID != 0)
                        {
                            //明细表
                            if (IsSelCb1 == 1)
                            {
                                // Detail rows from this section carry iRecvType 5 and the pass
                                // number in iSortType.
                                iCommissFilter = 0; iRecvType = 5;
                                RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                    , iCMonth, iCostID, strItemChargeModes, strUserCode, iCustTypeID
                                    , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountSorce, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                            }
                        }

                        //左下方Commiss部分
                        iCommisionCostID = AppGlobal.StrToLong(row["CommisionCostID"].ToString());
                        strItemChargeModes = row["ChargeMode"].ToString();
                        //退款部分
                        pdmSumCommissPaidAmount = 0;
                        // The commission half takes SumCommissPaidAmount through -Math.Abs into
                        // the double slot in the same way and writes it as sort 11 under
                        // CommisionCostID.
                        pdmSumCommissDoubleAmount = -Math.Abs(AppGlobal.StrToDec(row["SumCommissPaidAmount"].ToString()));
                        pdmSumCommissLateFeeAmount = 0;
                        if (pdmSumCommissPaidAmount + pdmSumCommissDoubleAmount != 0 && iCommisionCostID != 0)
                        {
                            iCostSNum = 11;
                            strPerName = "";
                            RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCommisionCostID, strPerName
                                , pdmSumCommissPaidAmount, pdmSumCommissDoubleAmount, 0
                                , iAccountSorce, strChargeMode, strUserCode, iCustTypeID
                                , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                            RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCommisionCostID, iCostSNum, strItemChargeModes
                                    , strPerName, pdmSumCommissPaidAmount, pdmSumCommissDoubleAmount, 0);
                        }
                        //代收费滞纳金退款
                        if (pdmSumCommissLateFeeAmount != 0 && iCommisionCostID != 0)
                        {
                            iCostSNum = 12;
                            strPerName = "";
                            RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCommisionCostID, strPerName
                                , 0, 0, pdmSumCommissLateFeeAmount
                                , iAccountSorce, strChargeMode, strUserCode, iCustTypeID
                                , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                            RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCommisionCostID, iCostSNum, strItemChargeModes
                                    , strPerName, 0, 0, pdmSumCommissLateFeeAmount);
                        }
                        if ((pdmSumCommissPaidAmount + pdmSumCommissDoubleAmount != 0 || pdmSumCommissLateFeeAmount != 0) && iCommisionCostID != 0)
                        {
                            //明细表
                            if (IsSelCb1 == 1)
                            {
                                iCommissFilter = 1; iRecvType = 5;
                                RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                    , iCMonth, iCommisionCostID, strItemChargeModes, strUserCode, iCustTypeID
                                    , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountSorce, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                            }
                        }
                    }
                    ddv_PrecRefund.Dispose();
                }

                //预存冲销
                iFilterType = 0;
                iSortType = 0;
                // Refund offsets use a single query with iSortType 0. The refund amount goes into
                // the paid slot as a non-positive value, the late fee is fixed at 0, and the rows
                // are written as sort 13 with an empty label.
                DataTable dt_RefundWithhold = RuleAccess.HSPR_FeesDailyCommiss_RefundWithholdFilter(iCommID, strUserCode, strChargeMode
                    , iCustTypeID, iChargeTypeID, strStartDate, strEndDate, AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState, strCostIDs);
                iCommisionCostID = 0;
                iCostID = 0;
                iAccountSorce = TWAccountWay.Refund;
                iCYear = 0; iCMonth = 0;
                foreach (DataRow row in dt_RefundWithhold.Rows)
                {
                    iCYear = AppGlobal.StrToInt(row["CYear"].ToString());
                    iCMonth = AppGlobal.StrToInt(row["CMonth"].ToString());
                    iCostID = AppGlobal.StrToLong(row["CostID"].ToString());
                    strItemChargeModes = row["ChargeMode"].ToString();
                    //退款部分
                    pdmSumPaidAmount = -Math.Abs(AppGlobal.StrToDec(row["SumRefundAmount"].ToString()));
                    pdmSumDoubleAmount = 0;
                    pdmSumLateFeeAmount = 0;
                    // Written only when the refund amount is non-zero and CostID is set. For
                    // example, SumRefundAmount 15 writes paid -15 under sort 13.
                    if (pdmSumPaidAmount + pdmSumDoubleAmount != 0 && iCostID != 0)
                    {
                        iCostSNum = 13;
                        strPerName = "";
                        RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCostID, strPerName
                            , pdmSumPaidAmount, pdmSumDoubleAmount, 0
                            , iAccountSorce, strChargeMode, strUserCode, iCustTypeID
                            , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                        RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCostID, iCostSNum, strItemChargeModes
                               , strPerName, pdmSumPaidAmount, pdmSumDoubleAmount, 0);
                    }
                    if ((pdmSumPaidAmount + pdmSumDoubleAmount != 0 || pdmSumLateFeeAmount != 0) && iCostID != 0)
                    {
                        //明细表
                        if (IsSelCb1 == 1)
                        {
                            // Detail rows from the refund offsets carry iRecvType 11.
                            iCommissFilter = 0; iRecvType = 11;
                            RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                , iCMonth, iCostID, strItemChargeModes, strUserCode, iCustTypeID
                                , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountSorce, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                        }
                    }

                    //左下方Commiss部分
                    iCommisionCostID = AppGlobal.StrToLong(row["CommisionCostID"].ToString());
                    strItemChargeModes = row["ChargeMode"].ToString();
                    //退款部分
                    pdmSumCommissPaidAmount = -Math.Abs(AppGlobal.StrToDec(row["SumCommissRefundAmount"].ToString()));
                    // The commission refund offset mirrors the cost half: SumCommissRefundAmount
                    // goes through -Math.Abs into the paid slot under CommisionCostID with sort
                    // 13.
                    pdmSumCommissDoubleAmount = 0;
                    pdmSumCommissLateFeeAmount = 0;
                    if (pdmSumCommissPaidAmount + pdmSumCommissDoubleAmount != 0 && iCommisionCostID != 0)
                    {
                        iCostSNum = 13;
                        strPerName = "";
                        RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCommisionCostID, strPerName
                            , pdmSumCommissPaidAmount, pdmSumCommissDoubleAmount, 0
                            , iAccountSorce, strChargeMode, strUserCode, iCustTypeID
                            , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                        RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCommisionCostID, iCostSNum, strItemChargeModes
                               , strPerName, pdmSumCommissPaidAmount, pdmSumCommissDoubleAmount, 0);
                    }
                    if ((pdmSumCommissPaidAmount + pdmSumCommissDoubleAmount != 0 || pdmSumLateFeeAmount != 0) && iCostID != 0)
                    {
                        //明细表
                        if (IsSelCb1 == 1)
                        {
                            iCommissFilter = 1; iRecvType = 11;
                            RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                , iCMonth, iCommisionCostID, strItemChargeModes, strUserCode, iCustTypeID
                                , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountSorce, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                        }
                    }
                }
                dt_RefundWithhold.Dispose();
            }

            //单项预存
            iFilterType = 0;
            iSortType = 0;
            // The prepayment query runs for every strRangeType value. Inside the loop, PreCosts
            // rows are written only on the collection side and PreRefund rows only on the refund
            // side, and rows with any other AccountWay write nothing.
            DataTable ddv_Prec = RuleAccess.HSPR_FeesDailyCommiss_PrecFilter(iCommID, strUserCode, strChargeMode
                , iCustTypeID, iChargeTypeID, strStartDate, strEndDate, AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState, strCostIDs);
            // Year and month are cleared and never read from these rows, so every detail row in
            // this section carries year 0 and month 0.
            iCYear = 0; iCMonth = 0;
            foreach (DataRow row in ddv_Prec.Rows)
            {
                // Rows split first on CostID. A non-zero CostID is a single-item prepayment under
                // that cost, written as sort 0 or 11. A zero CostID is a comprehensive prepayment
                // under cost 0, written as sort 25 or 26.
                iAccountWay = AppGlobal.StrToInt(row["AccountWay"].ToString());
                if (AppGlobal.StrToLong(row["CostID"].ToString()) != 0)
                {
                    if (strRangeType == "" || strRangeType == "1")
                    {
                        // A PreCosts row with a cost is written with account value ChgFee instead
                        // of PreCosts, the fixed single-item label and sort 0. The amount goes
                        // into the double slot.
                        if (iAccountWay == TWAccountWay.PreCosts)
                        {
                            iAccountWay = TWAccountWay.ChgFee;
                            iCostID = AppGlobal.StrToLong(row["CostID"].ToString());
                            strItemChargeModes = row["ChargeMode"].ToString();
                            pdmSumPaidAmount = 0;
                            pdmSumDoubleAmount = AppGlobal.StrToDec(row["SumPrecAmount"].ToString());
                            pdmSumLateFeeAmount = 0;
                            // Written only when SumPrecAmount is non-zero. For example,
                            // SumPrecAmount 300 writes paid 0, double 300, late fee 0.
                            if (pdmSumDoubleAmount != 0 && iCostID != 0)
                            {
                                iCostSNum = 0;
                                strPerName = "单项预存";
                                RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCostID, strPerName
                                    , pdmSumPaidAmount, pdmSumDoubleAmount, pdmSumLateFeeAmount
                                    , iAccountWay, strChargeMode, strUserCode, iCustTypeID
                                    , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                                RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCostID, iCostSNum, strItemChargeModes
                                       , strPerName, pdmSumPaidAmount, pdmSumDoubleAmount, pdmSumLateFeeAmount);
                                //明细表
                                if (IsSelCb1 == 1)
                                {
                                    iCommissFilter = 0; iRecvType = 6;
                                    RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                        , iCMonth, iCostID, strItemChargeModes, strUserCode, iCustTypeID
                                        , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountWay, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                                }
                            }
                        }
                    }
                    if (strRangeType == "" || strRangeType == "2")
                    {
                        // A PreRefund row with a cost keeps PreRefund as its account value, sort
                        // 11 and an empty label. Its amount is written as stored, with no sign
                        // change, unlike the refund loops above.
                        if (iAccountWay == TWAccountWay.PreRefund)
                        {
                            iAccountWay = TWAccountWay.PreRefund;
                            iCostID = AppGlobal.StrToLong(row["CostID"].ToString());
                            strItemChargeModes = row["ChargeMode"].ToString();
                            pdmSumPaidAmount = 0;
                            pdmSumDoubleAmount = AppGlobal.StrToDec(row["SumPrecAmount"].ToString());
                            pdmSumLateFeeAmount = 0;
                            if (pdmSumDoubleAmount != 0 && iCostID != 0)
                            {
                                iCostSNum = 11;
                                strPerName = "";
                                RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCostID, strPerName
                                    , pdmSumPaidAmount, pdmSumDoubleAmount, pdmSumLateFeeAmount
                                    , iAccountWay, strChargeMode, strUserCode, iCustTypeID
                                    , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                                RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCostID, iCostSNum, strItemChargeModes
                                       , strPerName, pdmSumPaidAmount, pdmSumDoubleAmount, pdmSumLateFeeAmount);
                                //明细表
                                if (IsSelCb1 == 1)
                                {
                                    // Prepayment detail rows on the refund side also carry
                                    // iRecvType 6, the same as the collection side. The account
                                    // value passed is what tells them apart.
                                    iCommissFilter = 0; iRecvType = 6;
                                    RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                        , iCMonth, iCostID, strItemChargeModes, strUserCode, iCustTypeID
                                        , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountWay, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (strRangeType == "" || strRangeType == "1")
                    {
                        // A comprehensive PreCosts row keeps PreCosts, cost 0, sort 25 and a fixed
                        // label. There is no zero-amount test, so a row with SumPrecAmount 0 still
                        // produces a main write, an item write and, when IsSelCb1 is 1, a detail
                        // write.
                        if (iAccountWay == TWAccountWay.PreCosts)
                        {
                            iAccountWay = TWAccountWay.PreCosts;
                            iCostID = 0;
                            strItemChargeModes = row["ChargeMode"].ToString();
                            pdmSumPaidAmount = 0;
                            pdmSumDoubleAmount = AppGlobal.StrToDec(row["SumPrecAmount"].ToString());
                            pdmSumLateFeeAmount = 0;
                            iCostSNum = 25;
                            strPerName = "综合预存收款";
                            RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCostID, strPerName
                                , pdmSumPaidAmount, pdmSumDoubleAmount, pdmSumLateFeeAmount
                                , iAccountWay, strChargeMode, strUserCode, iCustTypeID
                                , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                            RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCostID, iCostSNum, strItemChargeModes
                                   , strPerName, pdmSumPaidAmount, pdmSumDoubleAmount, pdmSumLateFeeAmount);
                            //明细表
                            if (IsSelCb1 == 1)
                            {
                                iCommissFilter = 0; iRecvType = 6;
                                RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                    , iCMonth, iCostID, strItemChargeModes, strUserCode, iCustTypeID
                                    , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountWay, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                            }
                        }
                    }
                    // A comprehensive PreRefund row is written under cost 0 with sort 26 and its
                    // own fixed label, also without a zero-amount test.
                    if (strRangeType == "" || strRangeType == "2")
                    {
                        if (iAccountWay == TWAccountWay.PreRefund)
                        {
                            iAccountWay = TWAccountWay.PreRefund;
                            iCostID = 0;
                            strItemChargeModes = row["ChargeMode"].ToString();
                            pdmSumPaidAmount = 0;
                            pdmSumDoubleAmount = AppGlobal.StrToDec(row["SumPrecAmount"].ToString());
                            pdmSumLateFeeAmount = 0;
                            iCostSNum = 26;
                            strPerName = "综合预存退款";
                            RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCostID, strPerName
                                , pdmSumPaidAmount, pdmSumDoubleAmount, pdmSumLateFeeAmount
                                , iAccountWay, strChargeMode, strUserCode, iCustTypeID
                                , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                            RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCostID, iCostSNum, strItemChargeModes
                                   , strPerName, pdmSumPaidAmount, pdmSumDoubleAmount, pdmSumLateFeeAmount);
                            //明细表
                            if (IsSelCb1 == 1)
                            {
                                iCommissFilter = 0; iRecvType = 6;
                                RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                    , iCMonth, iCostID, strItemChargeModes, strUserCode, iCustTypeID
                                    , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountWay, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                            }
                        }
                    }
                }

            }
            ddv_Prec.Dispose();

            //单项预存自动
            if (strRangeType == "" || strRangeType == "1")
            {
                //单项预存自动(自动预存冲销)
                iFilterType = 1;
                // Only this section sets iFilterType to 1, and that value reaches its detail rows.
                iSortType = 0;
                iCYear = 0; iCMonth = 0;
                DataTable ddv_PrecAuto = RuleAccess.HSPR_FeesDailyCommiss_PrecAutoFilter(iCommID, strUserCode, strChargeMode
                       , iCustTypeID, iChargeTypeID, strStartDate, strEndDate, AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState, strCostIDs);
                foreach (DataRow row in ddv_PrecAuto.Rows)
                {
                    // The AccountWay read here is replaced by PreCosts in both branches, so every
                    // row is written on the collection side.
                    iAccountWay = AppGlobal.StrToInt(row["AccountWay"].ToString());

                    if (AppGlobal.StrToLong(row["CostID"].ToString()) != 0)
                    {
                        iAccountWay = TWAccountWay.PreCosts;
                        iCostID = AppGlobal.StrToLong(row["CostID"].ToString());
                        strItemChargeModes = row["ChargeMode"].ToString();
                        pdmSumPaidAmount = 0;
                        pdmSumDoubleAmount = AppGlobal.StrToDec(row["SumPrecAmount"].ToString());
                        pdmSumLateFeeAmount = 0;

                        // Rows with a cost are written as sort 0 with the single-item label, and
                        // only when SumPrecAmount is non-zero.
                        if (pdmSumDoubleAmount != 0 && iCostID != 0)
                        {
                            iCostSNum = 0;
                            strPerName = "单项预存";
                            RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCostID, strPerName
                                , pdmSumPaidAmount, pdmSumDoubleAmount, pdmSumLateFeeAmount
                                , iAccountWay, strChargeMode, strUserCode, iCustTypeID
                                , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                            RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCostID, iCostSNum, strItemChargeModes
                                   , strPerName, pdmSumPaidAmount, pdmSumDoubleAmount, pdmSumLateFeeAmount);
                            //明细表
                            if (IsSelCb1 == 1)
                            {
                                iCommissFilter = 0; iRecvType = 6;
                                RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                    , iCMonth, iCostID, strItemChargeModes, strUserCode, iCustTypeID
                                    , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountWay, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                            }
                        }
                    }
                    else
                    {
                        // Rows without a cost are written as sort 25 with the comprehensive label,
                        // with no zero-amount test, just like the comprehensive rows in the
                        // prepayment section above.
                        iAccountWay = TWAccountWay.PreCosts;
                        iCostID = 0;
                        strItemChargeModes = row["ChargeMode"].ToString();
                        pdmSumPaidAmount = 0;
                        pdmSumDoubleAmount = AppGlobal.StrToDec(row["SumPrecAmount"].ToString());
                        pdmSumLateFeeAmount = 0;
                        iCostSNum = 25;
                        strPerName = "综合预存收款";
                        RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCostID, strPerName
                                     , pdmSumPaidAmount, pdmSumDoubleAmount, pdmSumLateFeeAmount
                                     , iAccountWay, strChargeMode, strUserCode, iCustTypeID
                                     , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                        RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCostID, iCostSNum, strItemChargeModes
                               , strPerName, pdmSumPaidAmount, pdmSumDoubleAmount, pdmSumLateFeeAmount);
                        //明细表
                        if (IsSelCb1 == 1)
                        {

                            iCommissFilter = 0; iRecvType = 6;
                            RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                , iCMonth, iCostID, strItemChargeModes, strUserCode, iCustTypeID
                                , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountWay, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                        }
                    }

                }

                ddv_PrecAuto.Dispose();
            }


            //多种付款方式
            if (strRangeType == "" || strRangeType == "1")
            {
                // The multi-mode collection rows carry no cost and no period. Each is written with
                // cost 0, sort 27, a fixed label and the ChgFee account value, and no zero-amount
                // test is applied.
                iFilterType = 0;
                iSortType = 0;
                DataTable ddv_ModeSec = RuleAccess.HSPR_FeesDailyCommiss_ModeSecFilter(iCommID, strUserCode, strChargeMode
                       , iCustTypeID, iChargeTypeID, strStartDate, strEndDate, AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState);
                iCYear = 0; iCMonth = 0;
                iAccountWay = TWAccountWay.ChgFee;
                foreach (DataRow row in ddv_ModeSec.Rows)
                {
                    iCostID = 0;
                    strItemChargeModes = row["ChargeMode"].ToString();
                    pdmSumPaidAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                    // When strChargeMode equals AppGlobal.KeyAll, the main row gets zero amounts,
                    // only the item row carries the amount, and no detail row is written. For
                    // example, SumPaidAmount 120 writes InsUpdate with 0, 0, 0 and ItemInsUpdate
                    // with 120, 0, 0. For any other strChargeMode both rows carry 120.
                    if (strChargeMode == AppGlobal.KeyAll)
                    {
                        iCostSNum = 27;
                        strPerName = "多种收款方式";
                        RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCostID, strPerName
                             , 0, 0, 0
                             , iAccountWay, strChargeMode, strUserCode, iCustTypeID
                             , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                        RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCostID, iCostSNum, strItemChargeModes
                               , strPerName, pdmSumPaidAmount, 0, 0);
                    }
                    else
                    {
                        iCostSNum = 27;
                        strPerName = "多种收款方式";
                        RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCostID, strPerName
                             , pdmSumPaidAmount, 0, 0
                             , iAccountWay, strChargeMode, strUserCode, iCustTypeID
                             , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                        RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCostID, iCostSNum, strItemChargeModes
                               , strPerName, pdmSumPaidAmount, 0, 0);
                        //明细表
                        if (IsSelCb1 == 1)
                        {
                            // Detail rows for multi-mode collections are written only on the
                            // non-KeyAll path and carry iRecvType 7.
                            iCommissFilter = 0; iRecvType = 7;
                            RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                , iCMonth, iCostID, strItemChargeModes, strUserCode, iCustTypeID
                                , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountWay, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                        }
                    }

                }
                ddv_ModeSec.Dispose();


                //多种付款方式预存
                iFilterType = 0;
                iSortType = 0;
                // The multi-mode prepayment rows follow the same KeyAll split with sort 27, but
                // with PreCosts as the account value and iRecvType 8 on the detail rows.
                DataTable ddv_ModeSecPre = RuleAccess.HSPR_FeesDailyCommiss_ModeSecPreFilter(iCommID, strUserCode, strChargeMode
                       , iCustTypeID, iChargeTypeID, strStartDate, strEndDate, AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState);
                iCYear = 0; iCMonth = 0;
                iAccountWay = TWAccountWay.PreCosts;
                foreach (DataRow row in ddv_ModeSecPre.Rows)
                {
                    iCostID = 0;
                    strItemChargeModes = row["ChargeMode"].ToString();
                    pdmSumPaidAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                    if (strChargeMode == AppGlobal.KeyAll)
                    {
                        iCostSNum = 27;
                        strPerName = "多种收款方式";
                        RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCostID, strPerName
                             , 0, 0, 0
                             , iAccountWay, strChargeMode, strUserCode, iCustTypeID
                             , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                        RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCostID, iCostSNum, strItemChargeModes
                               , strPerName, pdmSumPaidAmount, 0, 0);
                    }
                    else
                    {
                        iCostSNum = 27;
                        strPerName = "多种收款方式";
                        RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCostID, strPerName
                             , pdmSumPaidAmount, 0, 0
                             , iAccountWay, strChargeMode, strUserCode, iCustTypeID
                             , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                        RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCostID, iCostSNum, strItemChargeModes
                               , strPerName, pdmSumPaidAmount, 0, 0);
                        //明细表
                        if (IsSelCb1 == 1)
                        {
                            iCommissFilter = 0; iRecvType = 8;
                            RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                , iCMonth, iCostID, strItemChargeModes, strUserCode, iCustTypeID
                                , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountWay, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                        }
                    }

                }
                ddv_ModeSecPre.Dispose();
            }


            // The surplus carry-over and its adjustments run only when strRangeType is empty or
            // "1". Both write cost 0, sort 28 and the same fixed label.
            if (strRangeType == "" || strRangeType == "1")
            {
                //零头结转
                iFilterType = 0;
                iSortType = 0;
                DataTable ddv_Surplus = RuleAccess.HSPR_FeesDailyCommiss_SurplusFilter(iCommID, strUserCode, strChargeMode
                       , iCustTypeID, iChargeTypeID, strStartDate, strEndDate, AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState);
                iCYear = 0; iCMonth = 0;
                iAccountWay = TWAccountWay.Surplus;
                foreach (DataRow row in ddv_Surplus.Rows)
                {
                    iCostID = 0;
                    strItemChargeModes = row["ChargeMode"].ToString();
                    pdmSumPerSurplus = AppGlobal.StrToDec(row["SumPerSurplus"].ToString());
                    // Zero surplus rows are skipped. For example, SumPerSurplus 0.3 writes a main
                    // and an item row with 0.3 in the paid slot, and the detail row carries
                    // iRecvType 9.
                    if (pdmSumPerSurplus != 0)
                    {

                        iCostSNum = 28;
                        strPerName = "零头结转合计";
                        RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCostID, strPerName
                            , pdmSumPerSurplus, 0, 0
                            , iAccountWay, strChargeMode, strUserCode, iCustTypeID
                            , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                        RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCostID, iCostSNum, strItemChargeModes
                               , strPerName, pdmSumPerSurplus, 0, 0);
                        //明细表
                        if (IsSelCb1 == 1)
                        {
                            iCommissFilter = 0; iRecvType = 9;
                            RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                , iCMonth, iCostID, strItemChargeModes, strUserCode, iCustTypeID
                                , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountWay, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                        }
                    }
                }
                ddv_Surplus.Dispose();


                // The adjustment query is a separate call whose rows are written with the opposite
                // sign under the same sort 28 and label.
                DataTable ddv_SurplusChange = RuleAccess.HSPR_FeesDaily_SurplusChangeFilter(iCommID, strUserCode, strChargeMode
                      , iCustTypeID, iChargeTypeID, strStartDate, strEndDate, AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState);
                //现金结转金额调整 
                //现金结转金额调整 
                iCYear = 0; iCMonth = 0;
                iAccountWay = TWAccountWay.Surplus;
                foreach (DataRow row in ddv_SurplusChange.Rows)
                {
                    iCostID = 0;
                    strItemChargeModes = row["ChargeMode"].ToString();
                    // The adjustment is negated without Math.Abs, so a stored 0.3 becomes -0.3 and
                    // a stored -0.3 becomes 0.3. Its detail rows carry iRecvType 10.
                    pdmSumPerSurplus = -AppGlobal.StrToDec(row["SumPerSurplus"].ToString());
                    if (pdmSumPerSurplus != 0)
                    {
                        iCostSNum = 28;
                        strPerName = "零头结转合计";
                        RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCostID, strPerName
                            , pdmSumPerSurplus, 0, 0
                            , iAccountWay, strChargeMode, strUserCode, iCustTypeID
                            , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                        RuleAccess.HSPR_FeesDailyCommiss_ItemInsUpdate(iCommID, strSearchUserCode, iCostID, iCostSNum, strItemChargeModes
                               , strPerName, pdmSumPerSurplus, 0, 0);
                        //明细表
                        if (IsSelCb1 == 1)
                        {
                            iCommissFilter = 0; iRecvType = 10;
                            RuleAccess.HSPR_FeesDailyCommissDetail_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, iCYear
                                , iCMonth, iCostID, strItemChargeModes, strUserCode, iCustTypeID
                                , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState, AppGlobal.KeyAll, iAccountWay, iIsProperty, iCommissFilter, iRecvType, iFilterType, iSortType);
                        }
                    }
                }
                ddv_SurplusChange.Dispose();
            }

            #region CoinMode
            if (strRangeType == "" || strRangeType == "1")
            {
                // Per charge mode rows: each is written with cost 0, sort 40 and the row's
                // ChargeMode as its label, with no zero test and no item or detail write. Each
                // amount is also added to pdmTotalAmout for the sort-41 total.
                DataTable ddv_CoinMode = RuleAccess.HSPR_FeesDailyCommiss_ModeFilter(iCommID, strUserCode, strChargeMode
                       , iCustTypeID, iChargeTypeID, strStartDate, strEndDate, AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState);
                foreach (DataRow row in ddv_CoinMode.Rows)
                {
                    pdmSumPaidAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                    pdmSumDoubleAmount = 0;
                    pdmTotalAmout += pdmSumPaidAmount;
                    iAccountWay = 0;
                    iCostSNum = 40;
                    strPerName = row["ChargeMode"].ToString();
                    // The double amount was just set to 0, so the difference passed here equals
                    // SumPaidAmount.
                    RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, 0, strPerName
                         , pdmSumPaidAmount - pdmSumDoubleAmount, 0, 0
                         , iAccountWay, strChargeMode, strUserCode, iCustTypeID
                         , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                }
                ddv_CoinMode.Dispose();

                // ModeSecFilter runs a second time with the same arguments. Its rows were written
                // as sort 27 above, and here they are written again as sort-40 rows and added to
                // the total.
                DataTable ddv_CoinModeSec = RuleAccess.HSPR_FeesDailyCommiss_ModeSecFilter(iCommID, strUserCode, strChargeMode
                       , iCustTypeID, iChargeTypeID, strStartDate, strEndDate, AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState);
                foreach (DataRow row in ddv_CoinModeSec.Rows)
                {
                    pdmSumPaidAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                    pdmSumDoubleAmount = 0;
                    pdmTotalAmout += pdmSumPaidAmount;
                    iAccountWay = 0;
                    iCostSNum = 40;
                    strPerName = row["ChargeMode"].ToString();
                    RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, 0, strPerName
                         , pdmSumPaidAmount - pdmSumDoubleAmount, 0, 0
                         , iAccountWay, strChargeMode, strUserCode, iCustTypeID
                         , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                }
                ddv_CoinModeSec.Dispose();

                DataTable ddv_CoinModeAd = RuleAccess.HSPR_FeesDailyCommiss_AdvanceModeFilter(iCommID, strUserCode, strChargeMode
                       , iCustTypeID, iChargeTypeID, strStartDate, strEndDate, AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState);
                foreach (DataRow row in ddv_CoinModeAd.Rows)
                {
                    pdmSumPaidAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                    pdmSumDoubleAmount = 0;
                    pdmTotalAmout += pdmSumPaidAmount;
                    iAccountWay = 0;
                    iCostSNum = 40;
                    strPerName = row["ChargeMode"].ToString();
                    RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, 0, strPerName
                         , pdmSumPaidAmount - pdmSumDoubleAmount, 0, 0
                         , iAccountWay, strChargeMode, strUserCode, iCustTypeID
                         , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                }
                ddv_CoinModeAd.Dispose();
            }
            // Refunds per charge mode run only when strRangeType is empty or "2". They are the
            // only sort-40 source in this region that passes strCostIDs.
            if (strRangeType == "" || strRangeType == "2")
            {
                DataTable ddv_CoinModeRe = RuleAccess.HSPR_FeesDailyCommiss_ModeRefundFilter(iCommID, strUserCode, strChargeMode
                       , iCustTypeID, iChargeTypeID, strStartDate, strEndDate, AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState, strCostIDs);
                foreach (DataRow row in ddv_CoinModeRe.Rows)
                {
                    // Negated without Math.Abs, unlike the refund loops above: a stored 40 gives
                    // -40 and a stored -40 gives 40, and that signed value is what enters
                    // pdmTotalAmout.
                    pdmSumPaidAmount = -AppGlobal.StrToDec(row["SumRefundAmount"].ToString());
                    pdmTotalAmout += pdmSumPaidAmount;
                    iAccountWay = 0;
                    iCostSNum = 40;
                    strPerName = row["ChargeMode"].ToString();
                    RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, 0, strPerName
                         , pdmSumPaidAmount, 0, 0
                         , iAccountWay, strChargeMode, strUserCode, iCustTypeID
                         , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                }
                ddv_CoinModeRe.Dispose();
            }

            // This query runs for every strRangeType. A row's AccountWay decides whether it
            // counts: PreCosts when the range is empty or "1", PreRefund when it is empty or "2".
            // Other values write nothing and add nothing.
            DataTable ddv_CoinModePre = RuleAccess.HSPR_FeesDailyCommiss_ModePreFilter(iCommID, strUserCode, strChargeMode
                       , iCustTypeID, iChargeTypeID, strStartDate, strEndDate, AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState);
            foreach (DataRow row in ddv_CoinModePre.Rows)
            {
                iAccountSorce = AppGlobal.StrToInt(row["AccountWay"].ToString());
                pdmSumPaidAmount = AppGlobal.StrToDec(row["SumPrecAmount"].ToString());
                if (strRangeType == "" || strRangeType == "1")
                {
                    if (iAccountSorce == TWAccountWay.PreCosts)
                    {
                        // The prepayment amount is written and added to the total as stored, with
                        // no sign change for either account value.
                        pdmTotalAmout += pdmSumPaidAmount;
                        iAccountWay = 0;
                        iCostSNum = 40;
                        strPerName = row["ChargeMode"].ToString();
                        RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, 0, strPerName
                             , pdmSumPaidAmount, 0, 0
                             , iAccountWay, strChargeMode, strUserCode, iCustTypeID
                             , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                    }
                }
                if (strRangeType == "" || strRangeType == "2")
                {
                    if (iAccountSorce == TWAccountWay.PreRefund)
                    {
                        pdmTotalAmout += pdmSumPaidAmount;
                        iAccountWay = 0;
                        iCostSNum = 40;
                        strPerName = row["ChargeMode"].ToString();
                        RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, 0, strPerName
                             , pdmSumPaidAmount, 0, 0
                             , iAccountWay, strChargeMode, strUserCode, iCustTypeID
                             , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                    }
                }
            }
            ddv_CoinModePre.Dispose();


            //付预收款自动计算
            if (strRangeType == "" || strRangeType == "1")
            {
                // Automatic prepayment per charge mode runs only for range empty or "1". Every row
                // is written as sort 40 and added to the total without an AccountWay test.
                DataTable ddv_CoinModePreAuto = RuleAccess.HSPR_FeesDailyCommiss_ModePreAutoFilter(iCommID, strUserCode, strChargeMode
                       , iCustTypeID, iChargeTypeID, strStartDate, strEndDate, AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState);
                foreach (DataRow row in ddv_CoinModePreAuto.Rows)
                {
                    // The AccountWay read into iAccountSorce is replaced on the next line but one,
                    // and the value is not used in this loop.
                    iAccountSorce = AppGlobal.StrToInt(row["AccountWay"].ToString());
                    pdmSumPaidAmount = AppGlobal.StrToDec(row["SumPrecAmount"].ToString());
                    iAccountSorce = TWAccountWay.PreCosts;
                    pdmTotalAmout += pdmSumPaidAmount;
                    iAccountWay = 0;
                    iCostSNum = 40;
                    strPerName = row["ChargeMode"].ToString();
                    RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, 0, strPerName
                         , pdmSumPaidAmount, 0, 0
                         , iAccountWay, strChargeMode, strUserCode, iCustTypeID
                         , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                }
                ddv_CoinModePreAuto.Dispose();
            }

            // ModeSecPreFilter runs again. This time each row's AccountWay decides, as in the
            // prepayment loop above, whether it becomes a sort-40 row and enters the total.
            DataTable ddv_CoinModePreSec = RuleAccess.HSPR_FeesDailyCommiss_ModeSecPreFilter(iCommID, strUserCode, strChargeMode
                       , iCustTypeID, iChargeTypeID, strStartDate, strEndDate, AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState);
            foreach (DataRow row in ddv_CoinModePreSec.Rows)
            {
                iAccountSorce = AppGlobal.StrToInt(row["AccountWay"].ToString());
                pdmSumPaidAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                pdmSumDoubleAmount = 0;
                if (strRangeType == "" || strRangeType == "1")
                {
                    if (iAccountSorce == TWAccountWay.PreCosts)
                    {
                        pdmTotalAmout += pdmSumPaidAmount;
                        iAccountWay = 0;
                        iCostSNum = 40;
                        strPerName = row["ChargeMode"].ToString();
                        RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, 0, strPerName
                             , pdmSumPaidAmount - pdmSumDoubleAmount, 0, 0
                             , iAccountWay, strChargeMode, strUserCode, iCustTypeID
                             , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                    }
                }
                if (strRangeType == "" || strRangeType == "2")
                {
                    if (iAccountSorce == TWAccountWay.PreRefund)
                    {
                        pdmTotalAmout += pdmSumPaidAmount;
                        iAccountWay = 0;
                        iCostSNum = 40;
                        strPerName = row["ChargeMode"].ToString();
                        RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, 0, strPerName
                             , pdmSumPaidAmount - pdmSumDoubleAmount, 0, 0
                             , iAccountWay, strChargeMode, strUserCode, iCustTypeID
                             , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                    }
                }
            }
            ddv_CoinModePreSec.Dispose();

            iCostSNum = 0;
            iAccountWay = 0;
            iCostSNum = 41;
            strPerName = "";
            // The sort-41 row carries pdmTotalAmout in the paid slot with cost 0 and an empty
            // label. For example, sort-40 amounts of 100 and 50 plus a refund of -20 give 130.
            // Amounts added by the two bank account sections below come after this write, so they
            // are not part of it.
            RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, 0, strPerName
                 , pdmTotalAmout, 0, 0
                 , iAccountWay, strChargeMode, strUserCode, iCustTypeID
                             , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
            #endregion CoinMode
            if (strRangeType == "" || strRangeType == "1")
            {
                // Bank account per charge mode rows, written as sort 40 with cost 0 and the
                // ChargeMode label, only for range empty or "1".
                DataTable ddv_CoinMode = RuleAccess.HSPR_FeesDailyCommissBankAccount_ModeFilter(iCommID, strUserCode, strChargeMode
                     , iCustTypeID, iChargeTypeID, strStartDate, strEndDate, AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState);
                foreach (DataRow row in ddv_CoinMode.Rows)
                {
                    pdmSumPaidAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                    pdmSumDoubleAmount = 0;
                    pdmTotalAmout += pdmSumPaidAmount;
                    iAccountWay = 0;
                    iCostSNum = 40;
                    strPerName = row["ChargeMode"].ToString();
                    RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, 0, strPerName
                         , pdmSumPaidAmount - pdmSumDoubleAmount, 0, 0
                         , iAccountWay, strChargeMode, strUserCode, iCustTypeID
                         , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                }
                ddv_CoinMode.Dispose();
            }


            if (strRangeType == "" || strRangeType == "1")
            {
                // Bank account prepayment rows per charge mode follow the same sort-40 pattern,
                // also only for range empty or "1".
                DataTable ddv_CoinModeBankPre = RuleAccess.HSPR_FeesDailyCommissBankAccountPre_ModeFilter(iCommID, strUserCode, strChargeMode
                     , iCustTypeID, iChargeTypeID, strStartDate, strEndDate, AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState);
                foreach (DataRow row in ddv_CoinModeBankPre.Rows)
                {
                    pdmSumPaidAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                    pdmSumDoubleAmount = 0;
                    pdmTotalAmout += pdmSumPaidAmount;
                    iAccountWay = 0;
                    iCostSNum = 40;
                    strPerName = row["ChargeMode"].ToString();
                    RuleAccess.HSPR_FeesDailyCommiss_InsUpdate(iCommID, strSearchUserCode, strStartDate, strEndDate, iCostSNum, 0, strPerName
                         , pdmSumPaidAmount - pdmSumDoubleAmount, 0, 0
                         , iAccountWay, strChargeMode, strUserCode, iCustTypeID
                         , iChargeTypeID, iBuildSNum, iRegionSNum, iRoomState);
                }
                ddv_CoinModeBankPre.Dispose();
            }

            // Runs after every InsUpdate and ItemInsUpdate call in the method and before the bill
            // and multi-mode steps, with the same two keys.
            RuleAccess.HSPR_FeesDailyCommiss_UpdateDaily(iCommID, strSearchUserCode);
            //计算票据使用统计表
            for (int i = 0; i <= 0; i++)
            {
                // The bill block sits in a loop over i from 0 to 0, so it runs exactly once and i
                // is not used. BillDeleteMain comes first so that the inserts below follow it
                // under the same two keys.
                RuleAccess.HSPR_FeesDailyCommiss_Bill_DeleteMain(iCommID, strSearchUserCode);
                // strUserCode is not a local, so replacing KeyAll with an empty string outlives
                // this method call. Every query above already ran with the original value.
                if (strUserCode == AppGlobal.KeyAll)
                    strUserCode = "";
                // This query receives strRangeType directly. The loop below closes a group each
                // time the bill type, use case or IsRevo changes between adjacent rows, so rows
                // with equal keys that are not adjacent form separate groups.
                DataTable ddvSec_Bills = RuleAccess.HSPR_BillUse_SegFilter(iCommID, strStartDate, strEndDate, strUserCode, strRangeType);
                // Grouping state. The old_ values hold the current group's keys, with sentinels 0
                // and -1 before the first row. old_billsSign starts the current section,
                // new_billsSign is the last sign seen, strNextBillsSign is the sign that would
                // continue the section, and the billtypetotal_ values count and sum the group.
                long lngBillTypeID = 0;
                decimal bills_paidAmount = 0;
                String strBillSign = "";
                int iFlag = 0;
                int iIsRevo = 0;
                StringBuilder strBillSections = new StringBuilder("");
                decimal billtypetotal_paidAmount = 0;
                int billtypetotal_count = 0;
                long old_billtypeid = 0;
                String old_billsSign = "";
                String new_billsSign = "";
                String strNextBillsSign = "";
                int old_billusecase = -1;
                int old_isrevo = -1;
                foreach (DataRow row in ddvSec_Bills.Rows)
                {
                    lngBillTypeID = AppGlobal.StrToLong(row["BillTypeID"].ToString());
                    strBillSign = row["BillsSign"].ToString();
                    bills_paidAmount = AppGlobal.StrToDec(row["PaidAmount"].ToString());
                    iFlag = AppGlobal.StrToInt(row["BillUseCase"].ToString());
                    iIsRevo = AppGlobal.StrToInt(row["IsRevo"].ToString());
                    // Normalizes the use case: 0, 4 and negative values are kept, and any other
                    // value becomes 1. For example, use cases 2 and 3 both become 1 and fall into
                    // the same group.
                    if (iFlag > 0 && iFlag != 4) iFlag = 1;
                    //遍历操作
                    if ((old_billtypeid != lngBillTypeID || strBillSign != strNextBillsSign)
                         || iFlag != old_billusecase || iIsRevo != old_isrevo)
                    {
                        // A row breaks the run when its type, use case or IsRevo differs, or when
                        // its sign is not the value GetAddBillsSign returned for the previous
                        // row's sign. The finished section is appended as "start;" when it holds
                        // one sign and as "start-end;" otherwise. On the first row both signs are
                        // empty, so nothing is appended.
                        if (old_billsSign != "" && new_billsSign != "")
                        {
                            if (old_billsSign == new_billsSign)
                                strBillSections.Append(old_billsSign + ";");
                            else
                                strBillSections.Append(old_billsSign + "-" + new_billsSign + ";");
                        }
                        // Writes the finished group when bill type, use case or IsRevo changes.
                        // The sentinels 0 for bill type and -1 for use case and IsRevo stop the
                        // first row from writing an empty group. A break in receipt-number order
                        // alone only starts a new section inside the same group.
                        if ((old_billtypeid != lngBillTypeID && old_billtypeid != 0) || (old_billusecase != iFlag && old_billusecase != -1)
                           || (old_isrevo != iIsRevo && old_isrevo != -1))
                        {
                            // The group is written with the old keys and its accumulated count,
                            // sum and section text, then the count, sum and builder are reset
                            // before the breaking row is counted into the next group.
                            RuleAccess.HSPR_FeesDailyCommiss_Bill_Insert(iCommID, strSearchUserCode, strStartDate, strEndDate, old_billtypeid, billtypetotal_count
                                       , billtypetotal_paidAmount, old_billusecase, old_isrevo, strBillSections.ToString());
                            billtypetotal_count = 0;
                            billtypetotal_paidAmount = 0;
                            strBillSections = new StringBuilder("");
                        }
                        //页面显示不同费项单据合并

                        old_billtypeid = lngBillTypeID;
                        // The breaking row opens a new section, and possibly a new group, with its
                        // own sign as the start.
                        old_billsSign = strBillSign;
                        old_billusecase = iFlag;
                        old_isrevo = iIsRevo;

                    }
                    // Every row updates the last sign, the expected next sign, the count and the
                    // sum, whether or not it broke the run. Count and amount therefore cover every
                    // row in the group, not just the section boundaries.
                    new_billsSign = strBillSign;
                    strNextBillsSign = AppGlobal.GetAddBillsSign(strBillSign);
                    billtypetotal_count = billtypetotal_count + 1;
                    billtypetotal_paidAmount = billtypetotal_paidAmount + bills_paidAmount;
                }
                // After the loop the last section and group are still open and are flushed here.
                // For example, signs A, B, D with B expected after A but D not expected after B
                // give the text "A-B;D;", a count of 3 and the sum of all three amounts. With no
                // rows, old_billsSign stays empty and nothing is written.
                if (old_billsSign != "" && new_billsSign != "")
                {
                    if (old_billsSign == new_billsSign)
                        strBillSections.Append(old_billsSign + ";");
                    else
                        strBillSections.Append(old_billsSign + "-" + new_billsSign + ";");
                    // The final insert is skipped when the last group's bill type is 0, the same
                    // value used as the sentinel before the first row.
                    if (old_billtypeid != 0)
                    {
                        RuleAccess.HSPR_FeesDailyCommiss_Bill_Insert(iCommID, strSearchUserCode, strStartDate, strEndDate, old_billtypeid, billtypetotal_count
                                    , billtypetotal_paidAmount, old_billusecase, old_isrevo, strBillSections.ToString());
                        billtypetotal_count = 0;
                        billtypetotal_paidAmount = 0;
                        strBillSections = new StringBuilder("");
                    }
                }
                // The bill table is disposed once the last group has been written.
                ddvSec_Bills.Dispose();

            }

            //计算多种缴费方式的结果
            RuleAccess.HSPR_FeesDailyCommissSec_InitData(iCommID, strSearchUserCode);
            // UpdateMode, UpdateBill and UpdateDaily take only the community and search user keys.
            // They run after InitData and after the main, item and bill writes above.
            RuleAccess.HSPR_FeesDailyCommissSec_UpdateMode(iCommID, strSearchUserCode);
            RuleAccess.HSPR_FeesDailyCommissSec_UpdateBill(iCommID, strSearchUserCode);
            RuleAccess.HSPR_FeesDailyCommissSec_UpdateDaily(iCommID, strSearchUserCode);

            // Removes the statistics entry registered at the start, using the same GUID key.
            AppGlobal.Statist_Del(strStatistKey);
        }
    }
}
