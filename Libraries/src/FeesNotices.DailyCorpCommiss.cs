/*
 * Rebuilds a daily collection summary for the current community, date range and user. It first
 * clears earlier rows, then writes one amount at a time through
 * HSPR_FeesDailyCorpCommiss_InsUpdateOne. Each write is keyed by a cost ID, a group number in
 * iNowCorpID, an owner-code string and a target column name. Each block runs one VelneRo filter or
 * stat query and walks its rows. A row is either written at once or added to a running decimal,
 * and those running decimals are written later as group 1 and group 2 totals. The last write is
 * HSPR_FeesDailyCorpCommiss_UpdateDaily.
 */
using System.Data;
using System.Data.Common;
using System.Transactions;
using Model;
using System.Data.SqlClient;
using System.Web.UI;
using System;
using System.Web.Script.Serialization;
using System.Security.Cryptography;
using System.Web;
using ICSharpCode.SharpZipLib.Zip;
using UnionPayService;
using System.IO.Compression;
using BusinessRule;
using BOCOMSDK;

namespace Libraries
{
    public partial class FeesNotices : PubInfo
    {
        #region 01 为商户计提汇总表
        /// <summary>
        /// Runs every query and write in a fixed sequence on the calling thread and returns
        /// nothing. Cost-level blocks come first, then the group 1 and group 2 totals, then the
        /// prec stats in groups 0 and 3, then the charge-mode rows in group 5, then the zero rows
        /// for groups 4 and 6 to 10, and finally UpdateDaily. Every query and write uses
        /// this.iCommID, strStartDate and strEndDate, which are read from the class and never
        /// changed here. Every VelneRo instance is built from Bp.ContionString_Burst_Charge_Main. A
        /// new VelneRo is created for each call and none is kept.
        /// </summary>
        private void GetDailyCorpCommiss()
        {
            //插入统计用时记录表
            string vsStatid = System.Guid.NewGuid().ToString();
            // Records a timing entry under the new GUID vsStatid, with the login corp and
            // community IDs converted by StrToInt. The same vsStatid is passed to
            // AppGlobal.Statist_Delete's counterpart Statist_Del as the method's last statement,
            // so the two calls pair up by that GUID.
            AppGlobal.Statist_Insert(vsStatid, AppGlobal.StrToInt(Bp.LoginCorpID), AppGlobal.StrToInt(Bp.LoginCommID), Bp.LoginUserCode, "收款日报-缴款日报表");
            // The login user code is passed to the opening delete, to every InsUpdateOne write and
            // to the closing UpdateDaily. This ties all rows produced in one run to this user as
            // well as to the community and dates.
            string vsUserCode = Bp.LoginUserCode;
            // strTransNo and strChargeMode both hold AppGlobal.KeyAll and are never reassigned.
            // Every filter and stat query therefore gets the same two values.
            string strTransNo = AppGlobal.KeyAll;
            string strChargeMode = AppGlobal.KeyAll;
            // Stays empty for every cost-level and group total write. It is set to a row's
            // ChargeMode text only in the group 5 blocks, where it separates one charge mode's
            // rows from another's.
            string strOwnerCode = "";
            // ldRoomID, ldBuildingID, iBuildingNo, iUnitNo and iFloorNo start at zero and are
            // never reassigned. Every query that takes them gets these same fixed values.
            long ldRoomID = 0;
            long ldBuildingID = 0;
            int iBuildingNo = 0;
            int iUnitNo = 0;
            int iFloorNo = 0;
            // Holds the name of the column that the next InsUpdateOne call targets. It is always
            // set immediately before the call, so its value from an earlier block never carries
            // over.
            string strColName = "";
            //是否公司物业
            int iIsProperty;
            // A per-row scratch value with no initializer. Every branch assigns it before the
            // write that reads it, so the compiler's definite-assignment rule is met.
            decimal decSumPaidAmount;
            decimal decSumLateFeeAmount = 0;
            // Despite its name, this running total collects late fees from own-property rows
            // (IsProperty 0) in the new-open, advance and prec-paid blocks. It also collects the
            // commission late fees of those rows. It is written only once, at the end, as part of
            // the group 2 ChargeAmount.
            decimal decSumChargeAmount = 0;
            // decSumRefundAmount and decRefundLateFeeAmount are per-row scratch values for the
            // refund blocks and are overwritten for each row.
            decimal decSumRefundAmount = 0;
            decimal decRefundLateFeeAmount = 0;
            decimal decSumExpenseAccount = 0;
            // Sums late fees of own-property rows from the prec-refund and refund blocks. The
            // final group 2 RefundAmount write adds decSumInRefundLateFeeCommissiAmount to it.
            decimal decSumRefundLateFeeAmount = 0;
            decimal decSumOffsetAmount = 0;
            // decSumOffsetAmount and decSumOffsetLateFeeAmount are per-row scratch values in the
            // offset blocks. decSumOffsetLateFeeTotal keeps the own-property offset late fees with
            // cancellations subtracted. It is written into the group 2 OffsetPrecAmount together
            // with decSumInOffsetPreCommissiAmount.
            decimal decSumOffsetLateFeeAmount = 0;
            decimal decSumOffsetLateFeeTotal = 0;
            // Per-row scratch values for the prec blocks near the end. They are recomputed for
            // every row, and a value is set to zero whenever the row's AccountWay does not match.
            decimal decSumCurrPrecAmount = 0;
            decimal decSumRefundPrecAmount = 0;

            // Sums SumPaidAmount and SumCommissPaidAmount for non-own rows (IsProperty not 0) in
            // the new-open block. It is always written as the group 1 ChargeAmount, even when it
            // is zero.
            decimal decSumCommissiAmount = 0;
            // Sums paid amounts of non-own rows in the prec-paid block across both passes of the i
            // loop. It is written as the group 1 CurrPrecAmount only when nonzero.
            decimal decSumInPrecCommissiAmount = 0;
            // Sums late fees of non-own rows from the new-open and prec-paid blocks. It is added
            // to decSumChargeAmount to form the group 2 ChargeAmount.
            decimal decSumInOffsetPrecCommissiAmount = 0;
            // Sums offset late fees of non-own rows, with cancellations entered negated. It is
            // written as part of the group 2 OffsetPrecAmount.
            decimal decSumInOffsetPreCommissiAmount = 0;
            // Sums the absolute paid amounts of non-own prec refunds. It is written as the group 1
            // RefundPrecAmount only when nonzero.
            decimal decSumInPreCommissiAmount = 0;
            // Sums late fees of non-own rows from the prec-refund and refund blocks. It is
            // combined with decSumRefundLateFeeAmount for the group 2 RefundAmount.
            decimal decSumInRefundLateFeeCommissiAmount = 0;
            // Sums non-own offset amounts, with cancelled offsets entered as negatives. It is
            // written as the group 1 OffsetPrecAmount only when nonzero. Example: offsets of 30
            // and a cancellation of 10 give 20.
            decimal decSumDaysOffsetCommissiAmount = 0;
            // Sums non-own refund amounts from the refund block. It is written as the group 1
            // RefundAmount only when nonzero.
            decimal decSumOffsetPre2CommissiAmount = 0;
            decimal decSumOffsetPre3CommissiAmount = 0;
            //公司ID
            int iNowCorpID = 0;
            //收费项目ID
            long ldCostID;
            //分佣项目ID
            long ldCommisionCostID;

            // Called once, before any InsUpdateOne write, with the same community ID and user code
            // that those writes use. Moving it after any write would put those writes before the
            // clearing step.
            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_Base_DeleteMain(this.iCommID, vsUserCode);
            int iAccountWay;
            // Used in two ways. In the stat blocks it is set to 2 or 3 and passed as a query
            // argument. In the offset blocks it is overwritten with each row's IsPrec value to
            // choose the target column.
            int iIsPrecNotice;
            int iSingles = 0;

            //新开收费信息表信息
            DataTable dtQYNewOpen = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_PaidFilter(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iFloorNo, "");
            foreach (DataRow drNewOpen in dtQYNewOpen.Rows)
            {
                // IsProperty decides the path for each row. A value of 0 writes the amounts at
                // once under the row's own cost ID. Any other value adds them to the group 1 and
                // group 2 running totals and writes nothing for the row.
                iIsProperty = AppGlobal.StrToInt(drNewOpen["IsProperty"].ToString());
                //自有物业
                if (iIsProperty == 0)
                {
                    // Group 0 with an empty owner code marks a per-cost write. Both are reset for
                    // every row because later blocks change them.
                    iNowCorpID = 0;
                    strOwnerCode = "";
                    ldCostID = AppGlobal.StrToLong(drNewOpen["CostID"].ToString());
                    decSumPaidAmount = AppGlobal.StrToDec(drNewOpen["SumPaidAmount"].ToString());
                    decSumLateFeeAmount = AppGlobal.StrToDec(drNewOpen["SumLateFeeAmount"].ToString());
                    // Only the paid amount is written here. The late fee is held back into
                    // decSumChargeAmount for group 2. Example: SumPaidAmount 100 and
                    // SumLateFeeAmount 5 for cost 12 send 100 to cost 12's ChargeAmount and add 5
                    // to decSumChargeAmount.
                    decSumChargeAmount += decSumLateFeeAmount;
                    strColName = "ChargeAmount";
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                    ldCommisionCostID = AppGlobal.StrToLong(drNewOpen["CommisionCostID"].ToString());
                    // A nonzero CommisionCostID causes a second write under that cost ID, using
                    // the row's SumCommiss columns. Example: CommisionCostID 30 with
                    // SumCommissPaidAmount 10 and SumCommissLateFeeAmount 1 sends 10 to cost 30's
                    // ChargeAmount and adds 1 more to decSumChargeAmount. This block does not zero
                    // the commission ID when CostID is 0.
                    if (ldCommisionCostID != 0)
                    {
                        decSumPaidAmount = AppGlobal.StrToDec(drNewOpen["SumCommissPaidAmount"].ToString());
                        decSumLateFeeAmount = AppGlobal.StrToDec(drNewOpen["SumCommissLateFeeAmount"].ToString());
                        decSumChargeAmount += decSumLateFeeAmount;
                        strColName = "ChargeAmount";
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCommisionCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                    }
                }
                else
                {
                    // Nothing is written for a non-own row. Example: paid 100 and late fee 5, plus
                    // commission paid 10 and commission late fee 1, add 110 to
                    // decSumCommissiAmount and 6 to decSumInOffsetPrecCommissiAmount.
                    decSumPaidAmount = AppGlobal.StrToDec(drNewOpen["SumPaidAmount"].ToString());
                    decSumLateFeeAmount = AppGlobal.StrToDec(drNewOpen["SumLateFeeAmount"].ToString());
                    decSumCommissiAmount += decSumPaidAmount;
                    decSumInOffsetPrecCommissiAmount += decSumLateFeeAmount;
                    ldCommisionCostID = AppGlobal.StrToLong(drNewOpen["CommisionCostID"].ToString());
                    if (ldCommisionCostID != 0)
                    {
                        decSumPaidAmount = AppGlobal.StrToDec(drNewOpen["SumCommissPaidAmount"].ToString());
                        decSumLateFeeAmount = AppGlobal.StrToDec(drNewOpen["SumCommissLateFeeAmount"].ToString());
                        decSumCommissiAmount += decSumPaidAmount;
                        decSumInOffsetPrecCommissiAmount += decSumLateFeeAmount;
                    }
                }
            }
            // Each DataTable is disposed as soon as its loop ends, before the next query runs.
            dtQYNewOpen.Dispose();
            //预存款发票
            DataTable dsNewOpen = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_AdvancePaidFilter(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iFloorNo, "");
            foreach (DataRow drNewOpen in dsNewOpen.Rows)
            {
                iNowCorpID = 0;
                strOwnerCode = "";
                ldCostID = AppGlobal.StrToLong(drNewOpen["CostID"].ToString());
                decSumPaidAmount = AppGlobal.StrToDec(drNewOpen["SumPaidAmount"].ToString());
                decSumLateFeeAmount = AppGlobal.StrToDec(drNewOpen["SumLateFeeAmount"].ToString());
                decSumChargeAmount += decSumLateFeeAmount;
                strColName = "ChargeAmount";
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                ldCommisionCostID = AppGlobal.StrToLong(drNewOpen["CommisionCostID"].ToString());
                if (ldCommisionCostID != 0)
                {
                    decSumPaidAmount = AppGlobal.StrToDec(drNewOpen["SumCommissPaidAmount"].ToString());
                    decSumLateFeeAmount = AppGlobal.StrToDec(drNewOpen["SumCommissLateFeeAmount"].ToString());
                    decSumChargeAmount += decSumLateFeeAmount;
                    strColName = "ChargeAmount";
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCommisionCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                }
            }
            dsNewOpen.Dispose();
            //新开预存款
            for (int i = 0; i <= 1; i++)
            {
                // The i loop runs the prec-paid and prec-refund queries twice, passing 0 and then
                // 1 as the extra argument. Both passes add into the same running totals, so the
                // group 1 and group 2 figures include rows from both passes.
                DataTable ds_PrecPayed = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_PrecPaidFilter(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iFloorNo, i, "");
                foreach (DataRow dr_PrecPayed in ds_PrecPayed.Rows)
                {
                    iIsProperty = AppGlobal.StrToInt(dr_PrecPayed["IsProperty"].ToString());
                    //自有物业
                    if (iIsProperty == 0)
                    {
                        iNowCorpID = 0;
                        strOwnerCode = "";
                        ldCostID = AppGlobal.StrToLong(dr_PrecPayed["CostID"].ToString());
                        decSumPaidAmount = AppGlobal.StrToDec(dr_PrecPayed["SumPaidAmount"].ToString());
                        decSumLateFeeAmount = AppGlobal.StrToDec(dr_PrecPayed["SumLateFeeAmount"].ToString());
                        decSumChargeAmount += decSumLateFeeAmount;
                        // Same pattern as the new-open block, but the paid amount goes to
                        // CurrPrecAmount instead of ChargeAmount. The late fee still goes into
                        // decSumChargeAmount and so reaches the group 2 ChargeAmount.
                        strColName = "CurrPrecAmount";
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                        ldCommisionCostID = AppGlobal.StrToLong(dr_PrecPayed["CommisionCostID"].ToString());
                        if (ldCommisionCostID != 0)
                        {
                            decSumPaidAmount = AppGlobal.StrToDec(dr_PrecPayed["SumCommissPaidAmount"].ToString());
                            decSumLateFeeAmount = AppGlobal.StrToDec(dr_PrecPayed["SumCommissLateFeeAmount"].ToString());
                            decSumChargeAmount += decSumLateFeeAmount;
                            strColName = "CurrPrecAmount";
                            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCommisionCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                        }
                    }
                    else
                    {
                        decSumPaidAmount = AppGlobal.StrToDec(dr_PrecPayed["SumPaidAmount"].ToString());
                        decSumLateFeeAmount = AppGlobal.StrToDec(dr_PrecPayed["SumLateFeeAmount"].ToString());
                        // Non-own prec payments go to decSumInPrecCommissiAmount, not to
                        // decSumCommissiAmount. They therefore reach group 1 under CurrPrecAmount
                        // rather than ChargeAmount.
                        decSumInPrecCommissiAmount += decSumPaidAmount;
                        decSumInOffsetPrecCommissiAmount += decSumLateFeeAmount;
                        ldCommisionCostID = AppGlobal.StrToLong(dr_PrecPayed["CommisionCostID"].ToString());
                        if (ldCommisionCostID != 0)
                        {
                            decSumPaidAmount = AppGlobal.StrToDec(dr_PrecPayed["SumCommissPaidAmount"].ToString());
                            decSumLateFeeAmount = AppGlobal.StrToDec(dr_PrecPayed["SumCommissLateFeeAmount"].ToString());
                            decSumInPrecCommissiAmount += decSumPaidAmount;
                            decSumInOffsetPrecCommissiAmount += decSumLateFeeAmount;
                        }
                    }
                }
                ds_PrecPayed.Dispose();
                //预存款退款
                DataTable ds_PrecRefund = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_PrecRefundFilter(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iFloorNo, i, "");
                foreach (DataRow dr_PrecRefund in ds_PrecRefund.Rows)
                {
                    iIsProperty = AppGlobal.StrToInt(dr_PrecRefund["IsProperty"].ToString());
                    //自有物业
                    if (iIsProperty == 0)
                    {
                        iNowCorpID = 0;
                        strOwnerCode = "";
                        ldCostID = AppGlobal.StrToLong(dr_PrecRefund["CostID"].ToString());
                        // Only the paid amount is made positive with Math.Abs; the late fee keeps
                        // its sign. Example: SumPaidAmount -50 and SumLateFeeAmount -2 write 50 to
                        // RefundPrecAmount and add -2 to decSumRefundLateFeeAmount.
                        decSumPaidAmount = Math.Abs(AppGlobal.StrToDec(dr_PrecRefund["SumPaidAmount"].ToString()));
                        decSumLateFeeAmount = AppGlobal.StrToDec(dr_PrecRefund["SumLateFeeAmount"].ToString());
                        // Refund late fees go to decSumRefundLateFeeAmount, not
                        // decSumChargeAmount. They reach group 2 RefundAmount rather than group 2
                        // ChargeAmount.
                        decSumRefundLateFeeAmount += decSumLateFeeAmount;
                        strColName = "RefundPrecAmount";
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                        ldCommisionCostID = AppGlobal.StrToLong(dr_PrecRefund["CommisionCostID"].ToString());
                        if (ldCommisionCostID != 0)
                        {
                            decSumPaidAmount = Math.Abs(AppGlobal.StrToDec(dr_PrecRefund["SumCommissPaidAmount"].ToString()));
                            decSumLateFeeAmount = AppGlobal.StrToDec(dr_PrecRefund["SumCommissLateFeeAmount"].ToString());
                            decSumRefundLateFeeAmount += decSumLateFeeAmount;
                            strColName = "RefundPrecAmount";
                            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCommisionCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                        }
                    }
                    else
                    {
                        // For non-own refunds the absolute paid amounts go to
                        // decSumInPreCommissiAmount, which becomes group 1 RefundPrecAmount. The
                        // late fees go to decSumInRefundLateFeeCommissiAmount with their sign
                        // kept.
                        decSumPaidAmount = Math.Abs(AppGlobal.StrToDec(dr_PrecRefund["SumPaidAmount"].ToString()));
                        decSumLateFeeAmount = AppGlobal.StrToDec(dr_PrecRefund["SumLateFeeAmount"].ToString());
                        decSumInPreCommissiAmount += decSumPaidAmount;
                        decSumInRefundLateFeeCommissiAmount += decSumLateFeeAmount;
                        ldCommisionCostID = AppGlobal.StrToLong(dr_PrecRefund["CommisionCostID"].ToString());
                        if (ldCommisionCostID != 0)
                        {
                            decSumPaidAmount = Math.Abs(AppGlobal.StrToDec(dr_PrecRefund["SumCommissPaidAmount"].ToString()));
                            decSumLateFeeAmount = AppGlobal.StrToDec(dr_PrecRefund["SumCommissLateFeeAmount"].ToString());
                            decSumInPreCommissiAmount += decSumPaidAmount;
                            decSumInRefundLateFeeCommissiAmount += decSumLateFeeAmount;
                        }
                    }
                }
                ds_PrecRefund.Dispose();
            }
            //预存款余额统计
            for (int i = 0; i <= 1; i++)
            {
                //统计合计预存款的数额
                DataTable ds_PrecSum = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_PrecAccountStat(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, i);
                foreach (DataRow dr_PrecSum in ds_PrecSum.Rows)
                {
                    iNowCorpID = 0;
                    strOwnerCode = "";
                    ldCostID = AppGlobal.StrToLong(dr_PrecSum["CostID"].ToString());
                    decSumPaidAmount = AppGlobal.StrToDec(dr_PrecSum["SumPaidAmount"].ToString());
                    decSumLateFeeAmount = 0;
                    strColName = "NowPrecAmount";
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                    ldCommisionCostID = AppGlobal.StrToLong(dr_PrecSum["CommisionCostID"].ToString());
                    // In the stat and offset blocks, a CostID of 0 also blocks the commission
                    // write, whatever CommisionCostID holds. Example: CostID 0 and CommisionCostID
                    // 30 write only under cost 0.
                    if (ldCostID == 0)
                    {
                        ldCommisionCostID = 0;
                    }
                    if (ldCommisionCostID != 0)
                    {
                        decSumPaidAmount = AppGlobal.StrToDec(dr_PrecSum["SumCommissPaidAmount"].ToString());
                        decSumLateFeeAmount = 0;
                        strColName = "NowPrecAmount";
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCommisionCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                    }
                }
                ds_PrecSum.Dispose();
                iIsPrecNotice = 2;
                DataTable ds_PrecNoticeSum = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_PrecPaidStat(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iIsPrecNotice, i);
                foreach (DataRow dataRow in ds_PrecNoticeSum.Rows)
                {
                    iNowCorpID = 0;
                    strOwnerCode = "";
                    ldCostID = AppGlobal.StrToLong(dataRow["CostID"].ToString());
                    decSumPaidAmount = AppGlobal.StrToDec(dataRow["SumPaidAmount"].ToString());
                    decSumLateFeeAmount = 0;
                    strColName = "InPrecAmount";
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                    ldCommisionCostID = AppGlobal.StrToLong(dataRow["CommisionCostID"].ToString());
                    if (ldCostID == 0)
                    {
                        ldCommisionCostID = 0;
                    }
                    if (ldCommisionCostID != 0)
                    {
                        decSumPaidAmount = AppGlobal.StrToDec(dataRow["SumCommissPaidAmount"].ToString());
                        decSumLateFeeAmount = 0;
                        strColName = "InPrecAmount";
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCommisionCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                    }
                }
                ds_PrecNoticeSum.Dispose();
                // Refund stats are written as returned, without Math.Abs or negation, into the
                // same InPrecAmount column that the paid stats fill. Any sign comes from the query
                // result.
                DataTable ds_PrecRefundSum = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_PrecRefundStat(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iIsPrecNotice, i);
                foreach (DataRow dataRow in ds_PrecRefundSum.Rows)
                {
                    iNowCorpID = 0;
                    strOwnerCode = "";
                    ldCostID = AppGlobal.StrToLong(dataRow["CostID"].ToString());
                    decSumPaidAmount = AppGlobal.StrToDec(dataRow["SumPaidAmount"].ToString());
                    decSumLateFeeAmount = 0;
                    strColName = "InPrecAmount";
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                    ldCommisionCostID = AppGlobal.StrToLong(dataRow["CommisionCostID"].ToString());
                    if (ldCostID == 0)
                    {
                        ldCommisionCostID = 0;
                    }
                    if (ldCommisionCostID != 0)
                    {
                        decSumPaidAmount = AppGlobal.StrToDec(dataRow["SumCommissPaidAmount"].ToString());
                        decSumLateFeeAmount = 0;
                        strColName = "InPrecAmount";
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCommisionCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                    }
                }
                ds_PrecRefundSum.Dispose();
                // Offset stats fill InOffsetAmount with the value as returned. The next block
                // writes the cancelled offsets into the same column negated.
                DataTable ds_PrecOffsetSum = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_OffsetPreStat(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iIsPrecNotice, i);
                foreach (DataRow dataRow in ds_PrecOffsetSum.Rows)
                {
                    iNowCorpID = 0;
                    strOwnerCode = "";
                    ldCostID = AppGlobal.StrToLong(dataRow["CostID"].ToString());
                    decSumPaidAmount = AppGlobal.StrToDec(dataRow["SumPaidAmount"].ToString());
                    decSumLateFeeAmount = 0;
                    strColName = "InOffsetAmount";
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                    ldCommisionCostID = AppGlobal.StrToLong(dataRow["CommisionCostID"].ToString());
                    if (ldCostID == 0)
                    {
                        ldCommisionCostID = 0;
                    }
                    if (ldCommisionCostID != 0)
                    {
                        decSumPaidAmount = AppGlobal.StrToDec(dataRow["SumCommissPaidAmount"].ToString());
                        decSumLateFeeAmount = 0;
                        strColName = "InOffsetAmount";
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCommisionCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                    }
                }
                ds_PrecOffsetSum.Dispose();
                DataTable ds_PrecCancelOffsetSum = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_OffsetPreDelStat(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iIsPrecNotice, i);
                foreach (DataRow dataRow in ds_PrecCancelOffsetSum.Rows)
                {
                    iNowCorpID = 0;
                    strOwnerCode = "";
                    ldCostID = AppGlobal.StrToLong(dataRow["CostID"].ToString());
                    // Cancelled offsets are negated before writing. Example: a SumPaidAmount of 20
                    // is sent as -20 to InOffsetAmount, and SumCommissPaidAmount is negated the
                    // same way for the commission cost.
                    decSumPaidAmount = decimal.Zero - AppGlobal.StrToDec(dataRow["SumPaidAmount"].ToString());
                    strColName = "InOffsetAmount";
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                    ldCommisionCostID = AppGlobal.StrToLong(dataRow["CommisionCostID"].ToString());
                    if (ldCostID == 0)
                    {
                        ldCommisionCostID = 0;
                    }
                    if (ldCommisionCostID != 0)
                    {
                        decSumPaidAmount = decimal.Zero - AppGlobal.StrToDec(dataRow["SumCommissPaidAmount"].ToString());
                        strColName = "InOffsetAmount";
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCommisionCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                    }
                }
                ds_PrecCancelOffsetSum.Dispose();
                // The same four queries as the iIsPrecNotice 2 group run again with 3. Their
                // results go to AftPrecAmount and AftOffsetAmount instead of InPrecAmount and
                // InOffsetAmount.
                iIsPrecNotice = 3;
                DataTable ds_PrecNoticeSumStat = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_PrecPaidStat(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iIsPrecNotice, i);
                foreach (DataRow drNoticeStat in ds_PrecNoticeSumStat.Rows)
                {
                    iNowCorpID = 0;
                    strOwnerCode = "";
                    ldCostID = AppGlobal.StrToLong(drNoticeStat["CostID"].ToString());
                    decSumPaidAmount = AppGlobal.StrToDec(drNoticeStat["SumPaidAmount"].ToString());
                    decSumLateFeeAmount = 0;
                    strColName = "AftPrecAmount";
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                    ldCommisionCostID = AppGlobal.StrToLong(drNoticeStat["CommisionCostID"].ToString());
                    if (ldCostID == 0)
                    {
                        ldCommisionCostID = 0;
                    }
                    if (ldCommisionCostID != 0)
                    {
                        decSumPaidAmount = AppGlobal.StrToDec(drNoticeStat["SumCommissPaidAmount"].ToString());
                        decSumLateFeeAmount = 0;
                        strColName = "AftPrecAmount";
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCommisionCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                    }
                }
                ds_PrecNoticeSumStat.Dispose();
                // Like the iIsPrecNotice 2 refund stat, refunds are written unchanged into the
                // same AftPrecAmount column as the paid stat.
                DataTable ds_PrecRefundSumStat = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_PrecRefundStat(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iIsPrecNotice, i);
                foreach (DataRow drRefundStat in ds_PrecRefundSumStat.Rows)
                {
                    iNowCorpID = 0;
                    strOwnerCode = "";
                    ldCostID = AppGlobal.StrToLong(drRefundStat["CostID"].ToString());
                    decSumPaidAmount = AppGlobal.StrToDec(drRefundStat["SumPaidAmount"].ToString());
                    decSumLateFeeAmount = 0;
                    strColName = "AftPrecAmount";
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                    ldCommisionCostID = AppGlobal.StrToLong(drRefundStat["CommisionCostID"].ToString());
                    if (ldCostID == 0)
                    {
                        ldCommisionCostID = 0;
                    }
                    if (ldCommisionCostID != 0)
                    {
                        decSumPaidAmount = AppGlobal.StrToDec(drRefundStat["SumCommissPaidAmount"].ToString());
                        decSumLateFeeAmount = 0;
                        strColName = "AftPrecAmount";
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCommisionCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                    }
                }
                ds_PrecRefundSumStat.Dispose();
                DataTable ds_PrecOffsetAftStat = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_OffsetPreStat(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iIsPrecNotice, i);
                foreach (DataRow drOffsetAftSt in ds_PrecOffsetAftStat.Rows)
                {
                    iNowCorpID = 0;
                    strOwnerCode = "";
                    ldCostID = AppGlobal.StrToLong(drOffsetAftSt["CostID"].ToString());
                    decSumPaidAmount = AppGlobal.StrToDec(drOffsetAftSt["SumPaidAmount"].ToString());
                    decSumLateFeeAmount = 0;
                    strColName = "AftOffsetAmount";
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                    ldCommisionCostID = AppGlobal.StrToLong(drOffsetAftSt["CommisionCostID"].ToString());
                    if (ldCostID == 0)
                    {
                        ldCommisionCostID = 0;
                    }
                    if (ldCommisionCostID != 0)
                    {
                        decSumPaidAmount = AppGlobal.StrToDec(drOffsetAftSt["SumCommissPaidAmount"].ToString());
                        decSumLateFeeAmount = 0;
                        strColName = "AftOffsetAmount";
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCommisionCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                    }
                }
                ds_PrecOffsetAftStat.Dispose();
                // Cancelled offsets are negated here as well, into AftOffsetAmount. Example: 15 is
                // sent as -15.
                DataTable ds_PrecOffsetCancelAftStat = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_OffsetPreDelStat(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iIsPrecNotice, i);
                foreach (DataRow dr_PrecOffsetCancelAftStat in ds_PrecOffsetCancelAftStat.Rows)
                {
                    iNowCorpID = 0;
                    strOwnerCode = "";
                    ldCostID = AppGlobal.StrToLong(dr_PrecOffsetCancelAftStat["CostID"].ToString());
                    decSumPaidAmount = decimal.Zero - AppGlobal.StrToDec(dr_PrecOffsetCancelAftStat["SumPaidAmount"].ToString());
                    strColName = "AftOffsetAmount";
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                    ldCommisionCostID = AppGlobal.StrToLong(dr_PrecOffsetCancelAftStat["CommisionCostID"].ToString());
                    if (ldCostID == 0)
                    {
                        ldCommisionCostID = 0;
                    }
                    if (ldCommisionCostID != 0)
                    {
                        decSumPaidAmount = decimal.Zero - AppGlobal.StrToDec(dr_PrecOffsetCancelAftStat["SumCommissPaidAmount"].ToString());
                        strColName = "AftOffsetAmount";
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCommisionCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                    }
                }
                ds_PrecOffsetCancelAftStat.Dispose();
            }
            //预存款冲抵
            for (int i = 0; i <= 1; i++)
            {
                // A third i loop handles the detailed offsets and their cancellations for both
                // values of i. Own rows are written per cost, and non-own rows feed the group 1
                // and group 2 totals.
                DataTable ds_OffsetFilter = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_OffsetPreFilter(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, i);
                foreach (DataRow drOffsetFilter in ds_OffsetFilter.Rows)
                {
                    iIsProperty = AppGlobal.StrToInt(drOffsetFilter["IsProperty"].ToString());
                    // IsPrec and IsSingles are read for every row, including non-own rows, but
                    // only the own-property branch uses them to choose a column.
                    iIsPrecNotice = AppGlobal.StrToInt(drOffsetFilter["IsPrec"].ToString());
                    iSingles = AppGlobal.StrToInt(drOffsetFilter["IsSingles"].ToString());
                    //自有物业
                    if (iIsProperty == 0)
                    {
                        iNowCorpID = 0;
                        strOwnerCode = "";
                        ldCostID = AppGlobal.StrToLong(drOffsetFilter["CostID"].ToString());
                        decSumOffsetAmount = AppGlobal.StrToDec(drOffsetFilter["SumOffsetAmount"].ToString());
                        decSumOffsetLateFeeAmount = AppGlobal.StrToDec(drOffsetFilter["SumOffsetLateFeeAmount"].ToString());
                        // Own offset late fees are not written per cost. They only accumulate here
                        // and reach group 2 OffsetPrecAmount at the end.
                        decSumOffsetLateFeeTotal += decSumOffsetLateFeeAmount;
                        strColName = "OffsetPrec2Amount";
                        // The column is chosen as follows: IsPrec 1 gives OffsetPrec3Amount,
                        // otherwise IsSingles 1 gives OffsetPrec1Amount, otherwise
                        // OffsetPrec2Amount. Example: IsPrec 1 with IsSingles 1 gives
                        // OffsetPrec3Amount, because IsPrec is checked first. IsPrec 0 with
                        // IsSingles 0 keeps OffsetPrec2Amount.
                        if (iIsPrecNotice == 1)
                        {
                            strColName = "OffsetPrec3Amount";
                        }
                        else if (iSingles == 1)
                        {
                            strColName = "OffsetPrec1Amount";
                        }
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumOffsetAmount);
                        ldCommisionCostID = AppGlobal.StrToLong(drOffsetFilter["CommisionCostID"].ToString());
                        // As in the stat blocks, CostID 0 blocks the commission write for own
                        // offset rows.
                        if (ldCostID == 0)
                        {
                            ldCommisionCostID = 0;
                        }
                        if (ldCommisionCostID != 0)
                        {
                            decSumOffsetAmount = AppGlobal.StrToDec(drOffsetFilter["SumCommissOffsetAmount"].ToString());
                            decSumOffsetLateFeeAmount = AppGlobal.StrToDec(drOffsetFilter["SumCommissOffsetLateFeeAmount"].ToString());
                            decSumOffsetLateFeeTotal += decSumOffsetLateFeeAmount;
                            strColName = "OffsetPrec2Amount";
                            // The commission write repeats the column choice with the same IsPrec
                            // and IsSingles values. The commission cost therefore always lands in
                            // the same OffsetPrec column as the main cost.
                            if (iIsPrecNotice == 1)
                            {
                                strColName = "OffsetPrec3Amount";
                            }
                            else if (iSingles == 1)
                            {
                                strColName = "OffsetPrec1Amount";
                            }
                            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCommisionCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumOffsetAmount);
                        }
                    }
                    else
                    {
                        // Non-own offsets add their amounts to decSumDaysOffsetCommissiAmount and
                        // their late fees to decSumInOffsetPreCommissiAmount. Unlike the own
                        // branch, this branch has no CostID 0 check before reading the commission
                        // columns.
                        decSumOffsetAmount = AppGlobal.StrToDec(drOffsetFilter["SumOffsetAmount"].ToString());
                        decSumOffsetLateFeeAmount = AppGlobal.StrToDec(drOffsetFilter["SumOffsetLateFeeAmount"].ToString());
                        decSumDaysOffsetCommissiAmount += decSumOffsetAmount;
                        decSumInOffsetPreCommissiAmount += decSumOffsetLateFeeAmount;
                        ldCommisionCostID = AppGlobal.StrToLong(drOffsetFilter["CommisionCostID"].ToString());
                        if (ldCommisionCostID != 0)
                        {
                            decSumOffsetAmount = AppGlobal.StrToDec(drOffsetFilter["SumCommissOffsetAmount"].ToString());
                            decSumOffsetLateFeeAmount = AppGlobal.StrToDec(drOffsetFilter["SumCommissOffsetLateFeeAmount"].ToString());
                            decSumDaysOffsetCommissiAmount += decSumOffsetAmount;
                            decSumInOffsetPreCommissiAmount += decSumOffsetLateFeeAmount;
                        }
                    }
                }
                ds_OffsetFilter.Dispose();
                // Uses the same i as the offset query above. Every amount from this query,
                // including late fees and commission columns, is negated before it is written or
                // added.
                DataTable ds_CancelOffsetFilter = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_OffsetPreDelFilter(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, i);
                foreach (DataRow dataRow in ds_CancelOffsetFilter.Rows)
                {
                    iIsProperty = AppGlobal.StrToInt(dataRow["IsProperty"].ToString());
                    iIsPrecNotice = AppGlobal.StrToInt(dataRow["IsPrec"].ToString());
                    iSingles = AppGlobal.StrToInt(dataRow["IsSingles"].ToString());
                    //自有物业
                    if (iIsProperty == 0)
                    {
                        iNowCorpID = 0;
                        strOwnerCode = "";
                        ldCostID = AppGlobal.StrToLong(dataRow["CostID"].ToString());
                        // Example: SumOffsetAmount 40 and SumOffsetLateFeeAmount 3 send -40 to the
                        // chosen OffsetPrec column and reduce decSumOffsetLateFeeTotal by 3.
                        decSumOffsetAmount = decimal.Zero - AppGlobal.StrToDec(dataRow["SumOffsetAmount"].ToString());
                        decSumOffsetLateFeeAmount = decimal.Zero - AppGlobal.StrToDec(dataRow["SumOffsetLateFeeAmount"].ToString());
                        decSumOffsetLateFeeTotal += decSumOffsetLateFeeAmount;
                        strColName = "OffsetPrec2Amount";
                        if (iIsPrecNotice == 1)
                        {
                            strColName = "OffsetPrec3Amount";
                        }
                        else if (iSingles == 1)
                        {
                            strColName = "OffsetPrec1Amount";
                        }
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumOffsetAmount);
                        ldCommisionCostID = AppGlobal.StrToLong(dataRow["CommisionCostID"].ToString());
                        if (ldCostID == 0)
                        {
                            ldCommisionCostID = 0;
                        }
                        if (ldCommisionCostID != 0)
                        {
                            decSumOffsetAmount = decimal.Zero - AppGlobal.StrToDec(dataRow["SumCommissOffsetAmount"].ToString());
                            decSumOffsetLateFeeAmount = decimal.Zero - AppGlobal.StrToDec(dataRow["SumCommissOffsetLateFeeAmount"].ToString());
                            decSumOffsetLateFeeTotal += decSumOffsetLateFeeAmount;
                            strColName = "OffsetPrec2Amount";
                            if (iIsPrecNotice == 1)
                            {
                                strColName = "OffsetPrec3Amount";
                            }
                            else if (iSingles == 1)
                            {
                                strColName = "OffsetPrec1Amount";
                            }
                            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCommisionCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumOffsetAmount);
                        }
                    }
                    else
                    {
                        // Non-own cancellations subtract from the same two running totals that
                        // non-own offsets add to. The group 1 and group 2 offset figures are
                        // therefore net of cancellations.
                        decSumOffsetAmount = decimal.Zero - AppGlobal.StrToDec(dataRow["SumOffsetAmount"].ToString());
                        decSumOffsetLateFeeAmount = decimal.Zero - AppGlobal.StrToDec(dataRow["SumOffsetLateFeeAmount"].ToString());
                        decSumDaysOffsetCommissiAmount += decSumOffsetAmount;
                        decSumInOffsetPreCommissiAmount += decSumOffsetLateFeeAmount;
                        ldCommisionCostID = AppGlobal.StrToLong(dataRow["CommisionCostID"].ToString());
                        if (ldCommisionCostID != 0)
                        {
                            decSumOffsetAmount = decimal.Zero - AppGlobal.StrToDec(dataRow["SumCommissOffsetAmount"].ToString());
                            decSumOffsetLateFeeAmount = decimal.Zero - AppGlobal.StrToDec(dataRow["SumCommissOffsetLateFeeAmount"].ToString());
                            decSumDaysOffsetCommissiAmount += decSumOffsetAmount;
                            decSumInOffsetPreCommissiAmount += decSumOffsetLateFeeAmount;
                        }
                    }
                }
                ds_CancelOffsetFilter.Dispose();
            }
            //退款管理单据
            DataTable ds_Refund = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_RefundFilter(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iFloorNo, "");
            foreach (DataRow drRefund in ds_Refund.Rows)
            {
                iIsProperty = AppGlobal.StrToInt(drRefund["IsProperty"].ToString());
                //自有物业
                if (iIsProperty == 0)
                {
                    iNowCorpID = 0;
                    strOwnerCode = "";
                    ldCostID = AppGlobal.StrToLong(drRefund["CostID"].ToString());
                    decSumRefundAmount = AppGlobal.StrToDec(drRefund["SumRefundAmount"].ToString());
                    decRefundLateFeeAmount = AppGlobal.StrToDec(drRefund["SumRefundLateFeeAmount"].ToString());
                    // Refund late fees of own rows join the prec-refund late fees in
                    // decSumRefundLateFeeAmount. Only the refund amount itself is written per
                    // cost.
                    decSumRefundLateFeeAmount += decRefundLateFeeAmount;
                    strColName = "RefundAmount";
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumRefundAmount);
                    ldCommisionCostID = AppGlobal.StrToLong(drRefund["CommisionCostID"].ToString());
                    // There is no CostID 0 check in this block, so the commission write depends
                    // only on CommisionCostID being nonzero.
                    if (ldCommisionCostID != 0)
                    {
                        decSumRefundAmount = AppGlobal.StrToDec(drRefund["SumCommissRefundAmount"].ToString());
                        decRefundLateFeeAmount = AppGlobal.StrToDec(drRefund["SumCommissRefundLateFeeAmount"].ToString());
                        decSumRefundLateFeeAmount += decRefundLateFeeAmount;
                        strColName = "RefundAmount";
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCommisionCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumRefundAmount);
                    }
                }
                else
                {
                    // Non-own refund amounts go to decSumOffsetPre2CommissiAmount, which is
                    // written as the group 1 RefundAmount.
                    decSumRefundAmount = AppGlobal.StrToDec(drRefund["SumRefundAmount"].ToString());
                    decRefundLateFeeAmount = AppGlobal.StrToDec(drRefund["SumRefundLateFeeAmount"].ToString());
                    decSumOffsetPre2CommissiAmount += decSumRefundAmount;
                    decSumInRefundLateFeeCommissiAmount += decRefundLateFeeAmount;
                    ldCommisionCostID = AppGlobal.StrToLong(drRefund["CommisionCostID"].ToString());
                    if (ldCommisionCostID != 0)
                    {
                        decSumRefundAmount = AppGlobal.StrToDec(drRefund["SumCommissRefundAmount"].ToString());
                        decRefundLateFeeAmount = AppGlobal.StrToDec(drRefund["SumCommissRefundLateFeeAmount"].ToString());
                        decSumOffsetPre2CommissiAmount += decSumRefundAmount;
                        decSumInRefundLateFeeCommissiAmount += decRefundLateFeeAmount;
                    }
                }
            }
            ds_Refund.Dispose();
            // From here on the running totals are complete and are written once as group totals
            // under cost 0 with an empty owner code. Group 1 ChargeAmount is written even when it
            // is zero. The other group 1 columns are written only when nonzero.
            ldCostID = 0;
            iNowCorpID = 1;
            strOwnerCode = "";
            strColName = "ChargeAmount";
            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumCommissiAmount);
            // Net of cancellations, so offsets and cancellations that cancel each other out give
            // zero, and no OffsetPrecAmount write follows.
            if (decSumDaysOffsetCommissiAmount != decimal.Zero)
            {
                strColName = "OffsetPrecAmount";
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumDaysOffsetCommissiAmount);
            }
            // Group 1 RefundAmount comes from non-own rows of the refund block only. Non-own prec
            // refunds go to RefundPrecAmount below instead.
            if (decSumOffsetPre2CommissiAmount != decimal.Zero)
            {
                strColName = "RefundAmount";
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumOffsetPre2CommissiAmount);
            }
            // Collects non-own prec payments from both passes of the first i loop.
            if (decSumInPrecCommissiAmount != decimal.Zero)
            {
                strColName = "CurrPrecAmount";
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumInPrecCommissiAmount);
            }
            // Holds the Math.Abs values from non-own prec refunds, so it is never negative.
            if (decSumInPreCommissiAmount != decimal.Zero)
            {
                strColName = "RefundPrecAmount";
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumInPreCommissiAmount);
            }
            if (decSumOffsetPre3CommissiAmount != decimal.Zero)
            {
                strColName = "OffsetPrecDelAmount";
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumOffsetPre3CommissiAmount);
            }
            // Group 2 collects late fees. ChargeAmount is always written and adds own and non-own
            // late fees. Example: decSumChargeAmount 6 and decSumInOffsetPrecCommissiAmount 4
            // write 10.
            iNowCorpID = 2;
            strOwnerCode = "";
            strColName = "ChargeAmount";
            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumChargeAmount + decSumInOffsetPrecCommissiAmount);
            // Own and non-own offset late fees are tested as a sum. Example: 5 and -5 sum to zero,
            // so nothing is written even though both parts are nonzero.
            if (decSumOffsetLateFeeTotal + decSumInOffsetPreCommissiAmount != decimal.Zero)
            {
                strColName = "OffsetPrecAmount";
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumOffsetLateFeeTotal + decSumInOffsetPreCommissiAmount);
            }
            // Own and non-own refund late fees are combined the same way, and the write is skipped
            // when the sum is zero.
            if (decSumRefundLateFeeAmount + decSumInRefundLateFeeCommissiAmount != decimal.Zero)
            {
                strColName = "RefundAmount";
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumRefundLateFeeAmount + decSumInRefundLateFeeCommissiAmount);
            }
            // Cost-level prec entries. AccountWay decides which of two amounts carries the value.
            // A row with CostID greater than 0 is written in group 0. A row with CostID 0 or less
            // is written in group 3.
            DataTable tbYuJGL = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDaily_PrecFilter(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iFloorNo);

            foreach (DataRow drYuJGL in tbYuJGL.Rows)
            {
                iAccountWay = AppGlobal.StrToInt(drYuJGL["AccountWay"].ToString());
                // Only TWAccountWay.PreCosts rows fill CurrPrecAmount, and only PreRefund rows
                // fill RefundPrecAmount. Both use the absolute SumPrecAmount, and the other amount
                // is zero. Example: PreRefund with -80 gives current 0 and refund 80.
                if (iAccountWay == TypeRule.TWAccountWay.PreCosts)
                {
                    decSumCurrPrecAmount = Math.Abs(AppGlobal.StrToDec(drYuJGL["SumPrecAmount"].ToString()));
                }
                else
                {
                    decSumCurrPrecAmount = 0;
                }

                if (iAccountWay == TypeRule.TWAccountWay.PreRefund)
                {
                    decSumRefundPrecAmount = Math.Abs(AppGlobal.StrToDec(drYuJGL["SumPrecAmount"].ToString()));
                }
                else
                {
                    decSumRefundPrecAmount = 0;
                }
                ldCostID = AppGlobal.StrToLong(drYuJGL["CostID"].ToString());
                // A positive cost ID keeps the row in group 0 with the per-cost rows. A cost ID of
                // zero or less moves it to group 3.
                if (ldCostID > 0)
                {
                    iNowCorpID = 0;
                }
                else
                {
                    iNowCorpID = 3;
                }
                strOwnerCode = "";
                strColName = "CurrPrecAmount";
                // CurrPrecAmount is written for every row, even when it is zero. RefundPrecAmount
                // is written only when it is nonzero. Example: a PreRefund row writes 0 to
                // CurrPrecAmount and then the refund.
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumCurrPrecAmount);
                if (decSumRefundPrecAmount != decimal.Zero)
                {
                    strColName = "RefundPrecAmount";
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumRefundPrecAmount);
                }
            }
            tbYuJGL.Dispose();
            // Automatic prec entries. Every row is written as CurrPrecAmount, and AccountWay does
            // not change the column.
            DataTable tbAutoYuJGL = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDaily_PrecAutoFilter(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iFloorNo);
            foreach (DataRow drYuJGL in tbAutoYuJGL.Rows)
            {
                iAccountWay = AppGlobal.StrToInt(drYuJGL["AccountWay"].ToString());
                iAccountWay = TypeRule.TWAccountWay.PreCosts;
                // Unlike the manual prec block above, SumPrecAmount is used as returned, without
                // Math.Abs. A negative value stays negative.
                decSumCurrPrecAmount = AppGlobal.StrToDec(drYuJGL["SumPrecAmount"].ToString());
                ldCostID = AppGlobal.StrToLong(drYuJGL["CostID"].ToString());
                if (ldCostID > 0)
                {
                    iNowCorpID = 0;
                }
                else
                {
                    iNowCorpID = 3;
                }
                strOwnerCode = "";
                strColName = "CurrPrecAmount";
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumCurrPrecAmount);
            }
            tbAutoYuJGL.Dispose();

            // These prec stats run without the i loop and without commission columns. Each row
            // picks group 0 or 3 from its own CostID, so the reset values here are overwritten for
            // every row.
            ldCostID = 0;
            iNowCorpID = 3;
            strOwnerCode = "";
            DataTable dtYuJiSum = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_PrecAccountStats(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo);
            foreach (DataRow dataRow in dtYuJiSum.Rows)
            {
                ldCostID = AppGlobal.StrToLong(dataRow["CostID"].ToString());
                if (ldCostID > 0)
                {
                    iNowCorpID = 0;
                }
                else
                {
                    iNowCorpID = 3;
                }
                decSumPaidAmount = AppGlobal.StrToDec(dataRow["SumPaidAmount"].ToString());
                // Zero results are skipped here. The cost-level stat blocks inside the earlier i
                // loop write zero values too.
                if (decSumPaidAmount != decimal.Zero)
                {
                    strColName = "NowPrecAmount";
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                }
            }
            dtYuJiSum.Dispose();
            ldCostID = 0;
            iNowCorpID = 3;
            strOwnerCode = "";
            // A value of 2 selects the In columns for the next three stat queries: InPrecAmount,
            // InOffsetAmount and the negated InOffsetAmount cancellations.
            iIsPrecNotice = 2;
            DataTable dtYuJa = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_PrecPaidStats(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iIsPrecNotice);
            foreach (DataRow drYuJa in dtYuJa.Rows)
            {
                ldCostID = AppGlobal.StrToLong(drYuJa["CostID"].ToString());
                if (ldCostID > 0)
                {
                    iNowCorpID = 0;
                }
                else
                {
                    iNowCorpID = 3;
                }
                decSumPaidAmount = AppGlobal.StrToDec(drYuJa["SumPaidAmount"].ToString());
                if (decSumPaidAmount != decimal.Zero)
                {
                    strColName = "InPrecAmount";
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                }
            }
            dtYuJa.Dispose();
            // Still runs with iIsPrecNotice 2. Its results go to InOffsetAmount under group 0 or 3
            // chosen by CostID.
            DataTable dtOffsetPreStats = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_OffsetPreStats(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iIsPrecNotice);
            foreach (DataRow drOffsetPreS in dtOffsetPreStats.Rows)
            {
                ldCostID = AppGlobal.StrToLong(drOffsetPreS["CostID"].ToString());
                if (ldCostID > 0)
                {
                    iNowCorpID = 0;
                }
                else
                {
                    iNowCorpID = 3;
                }
                decSumPaidAmount = AppGlobal.StrToDec(drOffsetPreS["SumPaidAmount"].ToString());
                if (decSumPaidAmount != decimal.Zero)
                {
                    strColName = "InOffsetAmount";
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                }
            }
            dtOffsetPreStats.Dispose();
            DataTable dtOffsetPreDelStats = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_OffsetPreDelStats(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iIsPrecNotice);
            foreach (DataRow drOffsetPreD in dtOffsetPreDelStats.Rows)
            {
                ldCostID = AppGlobal.StrToLong(drOffsetPreD["CostID"].ToString());
                if (ldCostID > 0)
                {
                    iNowCorpID = 0;
                }
                else
                {
                    iNowCorpID = 3;
                }
                // Cancellations are negated before the zero test, so a returned 0 is still
                // skipped. Example: 12 is sent as -12.
                decSumPaidAmount = decimal.Zero - AppGlobal.StrToDec(drOffsetPreD["SumPaidAmount"].ToString());
                if (decSumPaidAmount != decimal.Zero)
                {
                    strColName = "InOffsetAmount";
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                }
            }
            dtOffsetPreDelStats.Dispose();
            // Switches to 3 for the Aft versions of the same three stats.
            iIsPrecNotice = 3;
            DataTable dtYajPaidDaily = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_PrecPaidStats(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iIsPrecNotice);
            foreach (DataRow drYajDaily in dtYajPaidDaily.Rows)
            {
                ldCostID = AppGlobal.StrToLong(drYajDaily["CostID"].ToString());
                if (ldCostID > 0)
                {
                    iNowCorpID = 0;
                }
                else
                {
                    iNowCorpID = 3;
                }
                decSumPaidAmount = AppGlobal.StrToDec(drYajDaily["SumPaidAmount"].ToString());
                if (decSumPaidAmount != decimal.Zero)
                {
                    strColName = "AftPrecAmount";
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                }
            }
            dtYajPaidDaily.Dispose();
            DataTable dtOffsetYajDaily = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_OffsetPreStats(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iIsPrecNotice);
            foreach (DataRow drOffsetYajDaily in dtOffsetYajDaily.Rows)
            {
                ldCostID = AppGlobal.StrToLong(drOffsetYajDaily["CostID"].ToString());
                if (ldCostID > 0)
                {
                    iNowCorpID = 0;
                }
                else
                {
                    iNowCorpID = 3;
                }
                decSumPaidAmount = AppGlobal.StrToDec(drOffsetYajDaily["SumPaidAmount"].ToString());
                if (decSumPaidAmount != decimal.Zero)
                {
                    strColName = "AftOffsetAmount";
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                }
            }
            dtOffsetYajDaily.Dispose();
            DataTable dtOffsetYajDelDaily = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_OffsetPreDelStats(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iIsPrecNotice);
            foreach (DataRow dtOffsetYajD in dtOffsetYajDelDaily.Rows)
            {
                ldCostID = AppGlobal.StrToLong(dtOffsetYajD["CostID"].ToString());
                if (ldCostID > 0)
                {
                    iNowCorpID = 0;
                }
                else
                {
                    iNowCorpID = 3;
                }
                // Negated like the iIsPrecNotice 2 cancellation block. Example: 7 becomes -7 in
                // AftOffsetAmount.
                decSumPaidAmount = decimal.Zero - AppGlobal.StrToDec(dtOffsetYajD["SumPaidAmount"].ToString());
                if (decSumPaidAmount != decimal.Zero)
                {
                    strColName = "AftOffsetAmount";
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                }
            }
            dtOffsetYajDelDaily.Dispose();
            ldCostID = 0;
            iNowCorpID = 4;
            strOwnerCode = "";
            strColName = "ChargeAmount";
            // Writes a zero ChargeAmount for group 4 with no cost and no owner code. No query
            // drives this write.
            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decimal.Zero);
            //收款方式
            DataTable dtChargeMode = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDaily_ModeDetailFilter(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo);
            foreach (DataRow drCHMode in dtChargeMode.Rows)
            {
                ldCostID = 0;
                iNowCorpID = 5;
                strOwnerCode = drCHMode["ChargeMode"].ToString();
                decSumPaidAmount = AppGlobal.StrToDec(drCHMode["SumChargeAmount"].ToString());
                decSumLateFeeAmount = AppGlobal.StrToDec(drCHMode["SumLateFeeAmount"].ToString());
                strColName = "ChargeAmount";
                // The charge-mode row receives the charge and the late fee together. Example:
                // SumChargeAmount 200 and SumLateFeeAmount 8 write 208.
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount + decSumLateFeeAmount);
            }
            dtChargeMode.Dispose();
            //新开缴存款
            DataTable dtModePreDetail = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDaily_ModePreDetailFilter(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo);
            foreach (DataRow dataRow in dtModePreDetail.Rows)
            {
                ldCostID = 0;
                iNowCorpID = 5;
                strOwnerCode = dataRow["ChargeMode"].ToString();
                decSumPaidAmount = AppGlobal.StrToDec(dataRow["SumPrecAmount"].ToString());
                decSumLateFeeAmount = 0;
                // Only this block skips rows whose ChargeMode is empty. An empty owner code would
                // otherwise collide with the key used by the cost-level and group total writes.
                if (strOwnerCode != "")
                {
                    strColName = "CurrPrecAmount";
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
                }
            }
            dtModePreDetail.Dispose();
            //入退款方式
            DataTable dtYajSecFilter = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDaily_ModeSecFilter(this.iCommID, strTransNo, strChargeMode, ldRoomID, ldBuildingID, strStartDate, strEndDate, AppGlobal.KeyAll, iBuildingNo, iUnitNo, iFloorNo);
            foreach (DataRow dtYajSec in dtYajSecFilter.Rows)
            {
                ldCostID = 0;
                iNowCorpID = 5;
                strOwnerCode = dtYajSec["ChargeMode"].ToString();
                decSumPaidAmount = AppGlobal.StrToDec(dtYajSec["SumPaidAmount"].ToString());
                decSumLateFeeAmount = 0;
                strColName = "ChargeAmount";
                // decSumLateFeeAmount is set to 0 just above, so the sum written equals
                // SumPaidAmount.
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount + decSumLateFeeAmount);
            }
            dtYajSecFilter.Dispose();
            //预存款入退款方式
            DataTable dtModeSecPreF = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDaily_ModeSecPreFilter(this.iCommID, strTransNo, strChargeMode, ldRoomID, ldBuildingID, strStartDate, strEndDate, AppGlobal.KeyAll, iBuildingNo, iUnitNo, iFloorNo);
            foreach (DataRow drModeSecPreF in dtModeSecPreF.Rows)
            {
                ldCostID = 0;
                iNowCorpID = 5;
                strOwnerCode = drModeSecPreF["ChargeMode"].ToString();
                decSumPaidAmount = AppGlobal.StrToDec(drModeSecPreF["SumPaidAmount"].ToString());
                decSumLateFeeAmount = 0;
                strColName = "ChargeAmount";
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount + decSumLateFeeAmount);
            }
            dtModeSecPreF.Dispose();
            //新开预存款
            DataTable dtYajModeDetail = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDaily_AdvanceModeDetailFilter(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo);
            foreach (DataRow drYajDetail in dtYajModeDetail.Rows)
            {
                ldCostID = 0;
                iNowCorpID = 5;
                strOwnerCode = drYajDetail["ChargeMode"].ToString();
                decSumPaidAmount = AppGlobal.StrToDec(drYajDetail["SumChargeAmount"].ToString());
                decSumLateFeeAmount = AppGlobal.StrToDec(drYajDetail["SumLateFeeAmount"].ToString());
                strColName = "ChargeAmount";
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount + decSumLateFeeAmount);
            }
            dtYajModeDetail.Dispose();
            //预存入退款方式
            DataTable dtModePre = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDaily_ModePreFilter(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iFloorNo);
            foreach (DataRow drModeYaj in dtModePre.Rows)
            {
                iAccountWay = AppGlobal.StrToInt(drModeYaj["AccountWay"].ToString());
                strOwnerCode = drModeYaj["ChargeMode"].ToString();
                // Both CurrPrecAmount and RefundPrecAmount are written for every row, one of them
                // always zero. This differs from the cost-level block, which skips a zero refund.
                if (iAccountWay == TypeRule.TWAccountWay.PreCosts)
                {
                    decSumCurrPrecAmount = Math.Abs(AppGlobal.StrToDec(drModeYaj["SumPrecAmount"].ToString()));
                }
                else
                {
                    decSumCurrPrecAmount = 0;
                }

                if (iAccountWay == TypeRule.TWAccountWay.PreRefund)
                {
                    decSumRefundPrecAmount = Math.Abs(AppGlobal.StrToDec(drModeYaj["SumPrecAmount"].ToString()));
                }
                else
                {
                    decSumRefundPrecAmount = 0;
                }
                ldCostID = 0;
                iNowCorpID = 5;
                strColName = "CurrPrecAmount";
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumCurrPrecAmount);
                strColName = "RefundPrecAmount";
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumRefundPrecAmount);
            }
            dtModePre.Dispose();
            //预存自动
            DataTable dtModePreAuto = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDaily_ModePreAutoFilter(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iFloorNo);
            foreach (DataRow drModeYaj in dtModePreAuto.Rows)
            {
                iAccountWay = AppGlobal.StrToInt(drModeYaj["AccountWay"].ToString());
                strOwnerCode = drModeYaj["ChargeMode"].ToString();

                iAccountWay = TypeRule.TWAccountWay.PreCosts;

                // Automatic prec amounts by charge mode are written as returned into
                // CurrPrecAmount only, without Math.Abs.
                decSumCurrPrecAmount = AppGlobal.StrToDec(drModeYaj["SumPrecAmount"].ToString());
                ldCostID = 0;
                iNowCorpID = 5;
                strColName = "CurrPrecAmount";
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumCurrPrecAmount);
            }
            dtModePreAuto.Dispose();
            //退款入退款方式
            DataTable dtModeRefund = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDaily_ModeRefundFilter(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iFloorNo);
            foreach (DataRow drModeRefund in dtModeRefund.Rows)
            {
                ldCostID = 0;
                iNowCorpID = 5;
                strOwnerCode = drModeRefund["ChargeMode"].ToString();
                decSumRefundAmount = AppGlobal.StrToDec(drModeRefund["SumRefundAmount"].ToString());
                strColName = "RefundAmount";
                // Refunds by charge mode go to RefundAmount in group 5 as returned, with no sign
                // change.
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumRefundAmount);
            }
            dtModeRefund.Dispose();
            //公共收入
            DataTable tbExpenseMode = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDaily_ExpenseFilter(this.iCommID, strStartDate, strEndDate);
            foreach (DataRow drExpenseMode in tbExpenseMode.Rows)
            {
                ldCostID = 0;
                iNowCorpID = 5;
                strOwnerCode = drExpenseMode["ChargeMode"].ToString();
                decSumExpenseAccount = AppGlobal.StrToDec(drExpenseMode["SumExpenseAccount"].ToString());
                strColName = "ExpenseAmount";
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumExpenseAccount);
            }
            tbExpenseMode.Dispose();
            DataTable dtO2 = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDaily_RedoExpenseFilter(this.iCommID, strStartDate, strEndDate);

            foreach (DataRow dr_ExpenseMode in dtO2.Rows)
            {
                ldCostID = 0;
                iNowCorpID = 5;
                strOwnerCode = dr_ExpenseMode["ChargeMode"].ToString();
                // Redo expense amounts are negated into the same ExpenseAmount column. Example: 50
                // is sent as -50.
                decSumExpenseAccount = decimal.Zero - AppGlobal.StrToDec(dr_ExpenseMode["SumExpenseAccount"].ToString());
                strColName = "ExpenseAmount";
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumExpenseAccount);
            }
            dtO2.Dispose();

            DataTable dtPerSurplus = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDaily_SurplusFilter(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iFloorNo);
            foreach (DataRow drPerSurplus in dtPerSurplus.Rows)
            {
                ldCostID = 0;
                iNowCorpID = 5;
                strOwnerCode = drPerSurplus["ChargeMode"].ToString();
                // Surplus amounts go to PerSurplusAmount by charge mode. The change query below
                // writes the same column negated.
                decSumPaidAmount = AppGlobal.StrToDec(drPerSurplus["SumPerSurplus"].ToString());
                strColName = "PerSurplusAmount";
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
            }
            dtPerSurplus.Dispose();
            DataTable dtPerSurplusChange = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDaily_SurplusChangeFilter(this.iCommID, strTransNo, AppGlobal.KeyAll, ldRoomID, ldBuildingID, strStartDate, strEndDate, strChargeMode, iBuildingNo, iUnitNo, iFloorNo);
            foreach (DataRow drPerSurplusC in dtPerSurplusChange.Rows)
            {
                ldCostID = 0;
                iNowCorpID = 5;
                strOwnerCode = drPerSurplusC["ChargeMode"].ToString();
                // Example: a SumPerSurplus of 30 from the change query is sent as -30.
                decSumPaidAmount = decimal.Zero - AppGlobal.StrToDec(drPerSurplusC["SumPerSurplus"].ToString());
                strColName = "PerSurplusAmount";
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decSumPaidAmount);
            }
            dtPerSurplusChange.Dispose();
            ldCostID = 0;
            // Groups 6 to 10 each receive a single zero ChargeAmount with cost 0 and an empty
            // owner code, like group 4 above.
            iNowCorpID = 6;
            strOwnerCode = "";
            strColName = "ChargeAmount";
            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decimal.Zero);
            ldCostID = 0;
            iNowCorpID = 7;
            strOwnerCode = "";
            strColName = "ChargeAmount";
            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decimal.Zero);
            ldCostID = 0;
            iNowCorpID = 8;
            strOwnerCode = "";
            strColName = "ChargeAmount";
            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decimal.Zero);
            ldCostID = 0;
            iNowCorpID = 9;
            strOwnerCode = "";
            strColName = "ChargeAmount";
            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decimal.Zero);
            ldCostID = 0;
            iNowCorpID = 10;
            strOwnerCode = "";
            strColName = "ChargeAmount";
            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_InsUpdateOne(this.iCommID, strStartDate, strEndDate, ldCostID, strOwnerCode, vsUserCode, iNowCorpID, strColName, decimal.Zero);
            // Runs only after every InsUpdateOne write, with the same community ID, user code and
            // dates. After it returns, Statist_Del removes the timing record added at the start,
            // found by vsStatid.
            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_UpdateDaily(this.iCommID, vsUserCode, strStartDate, strEndDate);
            //删除统计表记录
            AppGlobal.Statist_Del(vsStatid);
        }
        #endregion
    }
}
