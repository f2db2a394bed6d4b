/*
 * Builds a company-wide fee statistic for one staff user. For each selected community it runs a
 * long, fixed sequence of database filter procedures and folds their result rows into a statistics
 * table through repeated MultiInsUpdate calls. The run is bracketed by a statist marker that is
 * inserted at the start and deleted at the end. The staff code and a per-run procedure GUID are
 * passed to the setup, filter and write steps so they all use the same keys. Per community the
 * stages cover due amounts, paid and advance-paid amounts, offsets and waivers (run once per auth
 * type), prepaid receipts, remittance deposits, prepayments and a surplus figure, and rows from
 * deleted records are written as negated amounts. Progress goes to BaseRunProcProcess through a
 * counter stepped at fixed points, and a final MultiUpdateStatist call runs after every community
 * has been processed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ELBELIA.Model.Sys;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using System.Data.Common;
using Model;
using Common;
using BusinessRule;

namespace Libraries
{
    public partial class MultiFeesColligateStatist : PubInfo
    {
        /// <summary>
        /// Runs the whole statistic synchronously and returns nothing; its inputs are class fields
        /// (community, cost and room ID lists, due and charge date ranges, room states, list type,
        /// date type, gather flag, prepay flag) and its results exist only in the tables the called
        /// procedures write. strStatCode is a class field, so the marker set at the start is what
        /// the last line removes.
        /// </summary>
        private void GetMultiFeesCorpColligateSec()
        {
            // One data-access object serves every stored-procedure call in the method; it uses the
            // same connection string as the separate instance that runs the community query.
            VelneRo VelneRo = new VelneRo(this.SQLConnStr);

            // A new GUID per run identifies the statist marker. Statist_Insert records it with the
            // company ID and user code, and the Statist_Del call at the end removes it by the same
            // value, so strStatCode must keep this value for the whole run.
            strStatCode = System.Guid.NewGuid().ToString();
            AppGlobal.Statist_Insert(strStatCode, this.iCorpID, 0, this.strUserCode, "公司综合统计");

            // strRun holds the progress label for the current step, built as procedure[fee type +
            // suffix]; for example the first due query shows "MultiDueFilter[Fe_DueAmount]".
            string strCommName, strRun;
            // i is the progress position passed to UpdateProcess. It advances only at fixed points
            // per community, not per database call, so several consecutive calls report the same
            // position.
            int i = 0;
            // iSyncProc carries the auth pass (0 or 1) into the offset, waiver, prepaid-receipt
            // and remittance filters. It is set back to 0 before the single-pass account and
            // prepayment steps.
            int iSyncProc = 0;
            // iList selects the list slot a MultiInsUpdate write goes to. Slot 0 holds per-cost
            // rows, slot 1 holds late fees with cost and standard IDs of 0, slot 2 holds the
            // summed IsProperty rows, slot 3 holds account and prepayment rows without a positive
            // CorpCostID, and slot 5 holds the surplus.
            int iList = 0;
            decimal decFeeAmount = 0;
            // The same GUID is passed to InsCostID, InsRoomID and every filter call below, so the
            // setup rows and the queries share one per-run key together with the staff code.
            string strProcedureID = System.Guid.NewGuid().ToString();
            // The user code doubles as the staff key. It is passed to the delete, the setup
            // inserts, every filter, every write and the final update.
            string strStaffCode = strUserCode;
            int iStatCommID = 0;
            // These filter arguments are never reassigned in this method. Every filter call
            // therefore receives 0 for the type, last-ID, page-size, simulate, project and owner
            // arguments, and empty strings for both operator arguments.
            int iFilterType = 0;
            long lLastID = 0;
            long lPageSize = 0;
            int iSimulateType = 0;
            long lFilterProjectID = 0;
            long lFilterOwnerID = 0;
            string strChargeOperID = "";
            string strPrecOperID = "";
            // Per-row flags read from filter results. An iIsProperty of 0 routes a row to its own
            // cost keys, and any other value adds it to a property total. iIsAutoPrec picks the
            // suffix used for offset writes.
            int iIsProperty = 0;
            int iIsAutoPrec = 0;
            // Current fee-type code and run suffix, passed to every write. They also carry over
            // from one stage to the next, and both the prepayment query and the surplus progress
            // label use the values left behind.
            string strFeeType = "";
            string strRunProc = "";
            // lCommisionCostID is the commission cost linked to a row. When it is nonzero, the
            // row's Commiss columns are written as a second entry under that cost with standard ID
            // 0.
            long lCorpCostID = 0;
            long lCommisionCostID = 0;
            long lCorpStanID = 0;
            // Amount holders reused across all stages. Each write assigns its amount first, except
            // the property totals, which are zeroed once per fee type and then summed over that
            // fee type's rows.
            decimal decSumDueAmount = 0;
            decimal decSumLateFeeAmount = 0;
            decimal decSumOffsetAmount = 0;
            decimal decSumOffsetLateFeeAmount = 0;
            decimal decSumPaidAmount = 0;
            decimal decSumPrecAmount = 0;
            decimal decSumPrecRefundAmount = 0;
            decimal decSumPropertyPaidAmount = 0;
            decimal decSumPropertyOffsetAmount = 0;
            decimal decSumPropertyWaivAmount = 0;
            decimal decSumSurplusAmount = 0;
            // Used only by the prepayment step, where the source type decides whether a row is
            // written and the account way decides whether it counts as a prepaid cost or a refund.
            int iAccountWay = 0;
            int iSourceType = 0;

            // 删除统计数据
            VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiDeleteMain(strStaffCode);

            // 按列表类型插入当前缴费月的预缴应收费用公共设置表
            this.InsCostID(strCommIDs, strCorpCostIDs, strStaffCode, strProcedureID, this.SQLConnStr);

            // 按列表类型插入当前缴费月的预缴应收费用房间范围表
            this.InsRoomID(strRoomIDs, strStaffCode, strProcedureID, this.SQLConnStr);

            // The table object only carries extra WHERE text here. HSPR_Community_Base_Filter
            // returns the rows whose CommID and CommName drive the main loop.
            DBComTables.Sys.TbHSPRCommunity TbHSPRCommunity = new DBComTables.Sys.TbHSPRCommunity();
            // Deleted communities are excluded by this base condition. The CommID IN list is
            // appended only when strCommIDs is not the empty string.
            string strSQLEx = " and IsDelete = 0 ";
            if (strCommIDs != "")
            {
                long lCommIDItem;
                List<string> lstCommIDs = new List<string>();
                // Each comma-separated token is trimmed and kept only if it parses as a long, then
                // re-emitted from the parsed number. For an input of "12, 7,x" the added clause
                // becomes " and CommID in (12,7) ".
                foreach (string strCommIDItem in (strCommIDs ?? "").Split(','))
                {
                    if (long.TryParse(strCommIDItem.Trim(), out lCommIDItem)) lstCommIDs.Add(lCommIDItem.ToString());
                }
                strSQLEx = strSQLEx + " and CommID in (" + string.Join(",", lstCommIDs) + ") ";
            }

            TbHSPRCommunity.SQLEx = strSQLEx;
            // A second VelneRo instance runs the community query. dtResult is disposed only after
            // the loop over its rows has finished.
            DataTable dtResult = new BusinessRule.VelneRo(this.SQLConnStr).HSPR_Community_Base_Filter(ref TbHSPRCommunity);

            // The progress maximum allows 11 steps per community plus one for the final update;
            // with 3 communities it is 34.
            int iProcMaxRecords = (dtResult.Rows.Count * 11) + 1;
            decimal decProcMaxRecords = Convert.ToDecimal(iProcMaxRecords);

            // Every community runs all stages below in the same fixed order. iFilterCommID
            // restricts each filter to this community, while iStatCommID decides which community
            // the written rows are credited to.
            foreach (DataRow drInfo in dtResult.Rows)
            {
                int iFilterCommID = AppGlobal.StrToInt(drInfo["CommID"].ToString());
                strCommName = drInfo["CommName"].ToString();

                // 插入统计表（应收费用）
                string[] strPrecChargeFeeTypes = new string[] { "Fe", "Fef", "Fab" };
                // Due stage: one MultiDueFilter call for each of Fe, Fef and Fab, all under the
                // _DueAmount suffix. It is the only filter in the method that also receives
                // strRoomStates.
                iList = 0;
                strRunProc = "_DueAmount";
                foreach (string attrName in strPrecChargeFeeTypes)
                {
                    strFeeType = attrName;

                    strRun = "MultiDueFilter[" + strFeeType + strRunProc + "]";
                    // UpdateProcess gets the login user code, position i, the maximum and the
                    // label. i does not change inside this loop, so all three due labels share one
                    // position.
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, iProcMaxRecords, strRun);

                    iList = 0;
                    // iList is reset before each query because later stages leave it at 2. All due
                    // rows are written to slot 0.
                    DataTable dtResult2 = VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiDueFilter(iFilterCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iFilterType,
                        lLastID, lPageSize, iSimulateType, lFilterProjectID, lFilterOwnerID, strChargeOperID, strPrecOperID, strRoomStates, iListType,
                        iFeesDateType, strFeeType, strStaffCode, strProcedureID);
                    foreach (DataRow dri in dtResult2.Rows)
                    {
                        // When iIsGather is anything other than 0, every row is credited to
                        // community 0, which merges all communities into one set of totals.
                        // Otherwise the row's own CommID is used. Every later row loop repeats
                        // this choice.
                        if (iIsGather == 0) iStatCommID = AppGlobal.StrToInt(dri["CommID"].ToString());
                        else iStatCommID = 0;

                        /// 费用合计
                        lCorpCostID = AppGlobal.StrToLong(dri["CorpCostID"].ToString());
                        // Each due row yields one write keyed by community, staff, date ranges,
                        // slot, cost ID, standard ID, fee type and suffix, and carrying
                        // SumDueAmount.
                        lCorpStanID = AppGlobal.StrToLong(dri["CorpStanID"].ToString());
                        decSumDueAmount = AppGlobal.StrToDec(dri["SumDueAmount"].ToString());

                        VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, strRunProc, decSumDueAmount);

                        /// 抽佣费用合计
                        lCommisionCostID = AppGlobal.StrToLong(dri["CommisionCostID"].ToString());
                        // A nonzero commission cost adds a second write under that cost with
                        // standard ID 0 and the SumCommissDueAmount column. A value of 0 means the
                        // row has no commission entry.
                        if (lCommisionCostID != 0)
                        {
                            decSumDueAmount = AppGlobal.StrToDec(dri["SumCommissDueAmount"].ToString());
                            VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCommisionCostID, 0, strFeeType, strRunProc, decSumDueAmount);
                        }
                    }
                    // Each result table is disposed as soon as its rows are consumed; none is read
                    // again later.
                    dtResult2.Dispose();
                }
                // One progress step covers the whole due stage.
                i++;

                // 插入统计表（实收费用）
                string[] strReceChargeFeeTypes = new string[] {
                    "Fe_Ccd", "Fef_Ccd", "Fab_Ccd", "Fab_Cc", "Fe_Ced", "Feb_Ced", "Fe_Ce", "Feb_Ce"
                };
                // Paid stage: for each of the eight fee types it runs the paid filter, then one
                // property-total write, then the advance-paid filter, all under _PaidAmount.
                iList = 0;
                strRunProc = "_PaidAmount";
                foreach (string attrName in strReceChargeFeeTypes)
                {
                    strFeeType = attrName;

                    strRun = "MultiPaidFilter[" + strFeeType + strRunProc + "]";
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, iProcMaxRecords, strRun);

                    iList = 0;
                    // The property total restarts at 0 for each fee type, so the slot-2 write
                    // after the row loop carries only this fee type's IsProperty rows.
                    decSumPropertyPaidAmount = 0;
                    DataTable dtResult3 = VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiPaidFilter(iFilterCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iFilterType,
                        lLastID, lPageSize, iSimulateType, lFilterProjectID, lFilterOwnerID, strChargeOperID, strPrecOperID, iListType,
                        iFeesDateType, strFeeType, strStaffCode, strProcedureID);

                    foreach (DataRow dri in dtResult3.Rows)
                    {
                        //收款
                        iIsProperty = AppGlobal.StrToInt(dri["IsProperty"].ToString());

                        // Rows with IsProperty 0 are written under their own cost keys. Any other
                        // value skips the per-cost writes and instead adds SumPaidAmount, plus
                        // SumCommissPaidAmount when a commission cost exists, to the property
                        // total.
                        if (iIsProperty == 0)
                        {
                            if (iIsGather == 0) iStatCommID = AppGlobal.StrToInt(dri["CommID"].ToString());
                            else iStatCommID = 0;

                            /// 实例的收款统计
                            lCorpCostID = AppGlobal.StrToLong(dri["CorpCostID"].ToString());
                            lCorpStanID = AppGlobal.StrToLong(dri["CorpStanID"].ToString());
                            decSumPaidAmount = AppGlobal.StrToDec(dri["SumPaidAmount"].ToString());

                            decSumLateFeeAmount = AppGlobal.StrToDec(dri["SumLateFeeAmount"].ToString());
                            VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, "_PaidAmount", decSumPaidAmount);

                            // The late fee goes to slot 1 with cost and standard IDs of 0 and the
                            // same fee type and suffix. Late fees from every cost of this fee type
                            // therefore target one key; two rows with late fees 3 and 5 give two
                            // writes, of 3 and 5, to that same key.
                            VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0, strFeeType, "_PaidAmount", decSumLateFeeAmount);

                            /// 抽佣费用的收款统计
                            lCommisionCostID = AppGlobal.StrToLong(dri["CommisionCostID"].ToString());
                            if (lCommisionCostID != 0)
                            {
                                decSumPaidAmount = AppGlobal.StrToDec(dri["SumCommissPaidAmount"].ToString());
                                decSumLateFeeAmount = AppGlobal.StrToDec(dri["SumCommissLateFeeAmount"].ToString());
                                // The commission entry is written under the commission cost with
                                // standard ID 0, and its late fee goes to the same slot-1 key as
                                // the main row's late fee.
                                VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCommisionCostID, 0, strFeeType, "_PaidAmount", decSumPaidAmount);

                                VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0, strFeeType, "_PaidAmount", decSumLateFeeAmount);
                            }
                        }
                        else
                        {
                            decSumPaidAmount = AppGlobal.StrToDec(dri["SumPaidAmount"].ToString());
                            // For example, two property rows of 40 and 60, one of which has a
                            // commission amount of 10, leave the total at 110.
                            decSumPropertyPaidAmount += decSumPaidAmount;

                            /// 抽佣费用的费用统计
                            lCommisionCostID = AppGlobal.StrToLong(dri["CommisionCostID"].ToString());
                            if (lCommisionCostID != 0)
                            {
                                decSumPaidAmount = AppGlobal.StrToDec(dri["SumCommissPaidAmount"].ToString());
                                decSumPropertyPaidAmount += decSumPaidAmount;
                            }
                        }
                    }
                    dtResult3.Dispose();

                    // The summed property amount is written once to slot 2 with cost and standard
                    // IDs of 0, even when it is 0. Property rows never assign iStatCommID, so this
                    // write uses the value left by the most recent row that did, in this loop or
                    // an earlier one.
                    iList = 2;
                    lCorpCostID = 0;
                    lCorpStanID = 0;
                    VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, strRunProc, decSumPropertyPaidAmount);

                    /// 预收收款
                    strRun = "MultiAdvancePaidFilter[" + strFeeType + strRunProc + "]";
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, iProcMaxRecords, strRun);

                    iList = 0;
                    // Advance-paid rows have no IsProperty split. Every row goes to slot 0 under
                    // its cost keys and its late fee to slot 1, using the current fee type and the
                    // _PaidAmount suffix.
                    DataTable dtAdvance = VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiAdvancePaidFilter(iFilterCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iFilterType,
                        lLastID, lPageSize, iSimulateType, lFilterProjectID, lFilterOwnerID, strChargeOperID, strPrecOperID, iListType,
                        iFeesDateType, strFeeType, strStaffCode, strProcedureID);

                    foreach (DataRow dri in dtAdvance.Rows)
                    {
                        if (iIsGather == 0) iStatCommID = AppGlobal.StrToInt(dri["CommID"].ToString());
                        else iStatCommID = 0;

                        /// 实例的收款统计
                        lCorpCostID = AppGlobal.StrToLong(dri["CorpCostID"].ToString());
                        lCorpStanID = AppGlobal.StrToLong(dri["CorpStanID"].ToString());
                        decSumPaidAmount = AppGlobal.StrToDec(dri["SumPaidAmount"].ToString());
                        decSumLateFeeAmount = AppGlobal.StrToDec(dri["SumLateFeeAmount"].ToString());

                        VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, strRunProc, decSumPaidAmount);
                        // The late-fee write uses the same slot-1 key as the paid filter's late
                        // fees for this fee type.
                        VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0, strFeeType, strRunProc, decSumLateFeeAmount);

                        /// 抽佣费用的收款统计
                        lCommisionCostID = AppGlobal.StrToLong(dri["CommisionCostID"].ToString());
                        if (lCommisionCostID != 0)
                        {
                            decSumPaidAmount = AppGlobal.StrToDec(dri["SumCommissPaidAmount"].ToString());
                            decSumLateFeeAmount = AppGlobal.StrToDec(dri["SumCommissLateFeeAmount"].ToString());
                            VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCommisionCostID, 0, strFeeType, strRunProc, decSumPaidAmount);
                            VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0, strFeeType, strRunProc, decSumLateFeeAmount);
                        }
                    }
                    dtAdvance.Dispose();
                }
                // One progress step covers the whole paid stage.
                i++;

                // The offset, waiver and prepaid-receipt stages run twice, with iAuthType 0 and
                // then 1 passed as iSyncProc. iSyncProc is not part of any write, so both passes
                // write to the same keys.
                for (int iAuthType = 0; iAuthType <= 1; iAuthType++)
                {
                    // 0:正常制
                    // 1:auth制
                    iSyncProc = iAuthType;

                    /// 插入统计表（偿还费用）
                    string[] strCostTypes = new string[] {
                        "Fe_Ccd", "Fef_Ccd", "Fab_Ccd", "Fab_Cc", "Fe_Ced", "Feb_Ced", "Fe_Ce", "Feb_Ce"
                    };
                    // Offset stage: for each fee type it reads live offsets and then deleted
                    // offsets. IsProperty rows from both filters feed one property total, which is
                    // written to slot 2 under _PrecAmount.
                    iList = 0;
                    strRunProc = "_PrecAmount";
                    foreach (string attrName in strCostTypes)
                    {
                        strFeeType = attrName;
                        strRun = "MultiPrecOffsetFilter[" + strFeeType + strRunProc + "]";
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, iProcMaxRecords, strRun);

                        iList = 0;
                        // Zeroed once per fee type, before the live filter, so the deleted filter
                        // below adds onto the same running total.
                        decSumPropertyOffsetAmount = 0;
                        DataTable dtResult4 = VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiPrecOffsetFilter(iFilterCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iFilterType,
                            lLastID, lPageSize, iSimulateType, lFilterProjectID, lFilterOwnerID, strChargeOperID, strPrecOperID, iListType,
                            iFeesDateType, strFeeType,
                            strStaffCode, strProcedureID, iSyncProc);
                        foreach (DataRow dri in dtResult4.Rows)
                        {
                            iIsProperty = AppGlobal.StrToInt(dri["IsProperty"].ToString());

                            if (iIsProperty == 0)
                            {
                                if (iIsGather == 0) iStatCommID = AppGlobal.StrToInt(dri["CommID"].ToString());
                                else iStatCommID = 0;

                                /// 实例的偿还统计
                                lCorpCostID = AppGlobal.StrToLong(dri["CorpCostID"].ToString());
                                lCorpStanID = AppGlobal.StrToLong(dri["CorpStanID"].ToString());
                                decSumOffsetAmount = AppGlobal.StrToDec(dri["SumOffsetAmount"].ToString());

                                decSumOffsetLateFeeAmount = AppGlobal.StrToDec(dri["SumOffsetLateFeeAmount"].ToString());

                                // IsAutoPrec 0 writes under _PrecAmount and 1 writes under
                                // _PrecPayOffAmount, each with a matching late-fee write to slot
                                // 1. Any other value writes neither for this row.
                                iIsAutoPrec = AppGlobal.StrToInt(dri["IsAutoPrec"].ToString());
                                if (iIsAutoPrec == 0)
                                {
                                    VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, "_PrecAmount", decSumOffsetAmount);
                                    VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0, strFeeType, "_PrecAmount", decSumOffsetLateFeeAmount);
                                }
                                if (iIsAutoPrec == 1)
                                {
                                    VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, "_PrecPayOffAmount", decSumOffsetAmount);
                                    VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0, strFeeType, "_PrecPayOffAmount", decSumOffsetLateFeeAmount);
                                }

                                /// 抽佣费用的费用统计
                                lCommisionCostID = AppGlobal.StrToLong(dri["CommisionCostID"].ToString());
                                if (lCommisionCostID != 0)
                                {
                                    decSumOffsetAmount = AppGlobal.StrToDec(dri["SumCommissOffsetAmount"].ToString());
                                    decSumOffsetLateFeeAmount = AppGlobal.StrToDec(dri["SumCommissOffsetLateFeeAmount"].ToString());

                                    // The flag is read again from the same row before the
                                    // commission writes, so the commission entry takes the same
                                    // suffix as the main entry.
                                    iIsAutoPrec = AppGlobal.StrToInt(dri["IsAutoPrec"].ToString());
                                    if (iIsAutoPrec == 0)
                                    {
                                        VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCommisionCostID, 0, strFeeType, "_PrecAmount", decSumOffsetAmount);
                                        VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0, strFeeType, "_PrecAmount", decSumOffsetLateFeeAmount);
                                    }
                                    if (iIsAutoPrec == 1)
                                    {
                                        VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCommisionCostID, 0, strFeeType, "_PrecPayOffAmount", decSumOffsetAmount);
                                        VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0, strFeeType, "_PrecPayOffAmount", decSumOffsetLateFeeAmount);
                                    }
                                }
                            }
                            else
                            {
                                /// 处理房间已删除但偿还仍在的
                                decSumOffsetAmount = AppGlobal.StrToDec(dri["SumOffsetAmount"].ToString());
                                // IsProperty rows only add their offset and commission offset to
                                // the total; their late fees are not written anywhere.
                                decSumPropertyOffsetAmount += decSumOffsetAmount;

                                /// 抽佣费用的费用统计
                                lCommisionCostID = AppGlobal.StrToLong(dri["CommisionCostID"].ToString());
                                if (lCommisionCostID != 0)
                                {
                                    decSumOffsetAmount = AppGlobal.StrToDec(dri["SumCommissOffsetAmount"].ToString());
                                    decSumPropertyOffsetAmount += decSumOffsetAmount;
                                }
                            }
                        }
                        dtResult4.Dispose();

                        /// 已删除的偿还
                        strRun = "MultiPrecOffsetDelFilter[" + strFeeType + strRunProc + "]";
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, iProcMaxRecords, strRun);

                        iList = 0;
                        // Deleted offsets go through the same keys as live offsets, but every
                        // amount is negated. A deleted offset of 120 with a late fee of 5 is
                        // written as -120 and -5.
                        DataTable dtResult5 = VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiPrecOffsetDelFilter(iFilterCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iFilterType,
                            lLastID, lPageSize, iSimulateType, lFilterProjectID, lFilterOwnerID, strChargeOperID, strPrecOperID, iListType,
                            iFeesDateType, strFeeType,
                            strStaffCode, strProcedureID, iSyncProc);
                        foreach (DataRow dri in dtResult5.Rows)
                        {
                            iIsProperty = AppGlobal.StrToInt(dri["IsProperty"].ToString());

                            if (iIsProperty == 0)
                            {
                                if (iIsGather == 0) iStatCommID = AppGlobal.StrToInt(dri["CommID"].ToString());
                                else iStatCommID = 0;

                                /// 实例的偿还统计
                                lCorpCostID = AppGlobal.StrToLong(dri["CorpCostID"].ToString());
                                lCorpStanID = AppGlobal.StrToLong(dri["CorpStanID"].ToString());
                                // The offset principal and the late fee read on the next line are
                                // both negated here.
                                decSumOffsetAmount = decimal.Zero - AppGlobal.StrToDec(dri["SumOffsetAmount"].ToString());

                                decSumOffsetLateFeeAmount = decimal.Zero - AppGlobal.StrToDec(dri["SumOffsetLateFeeAmount"].ToString());

                                iIsAutoPrec = AppGlobal.StrToInt(dri["IsAutoPrec"].ToString());
                                if (iIsAutoPrec == 0)
                                {
                                    VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, "_PrecAmount", decSumOffsetAmount);
                                    VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0, strFeeType, "_PrecAmount", decSumOffsetLateFeeAmount);
                                }
                                if (iIsAutoPrec == 1)
                                {
                                    VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, "_PrecPayOffAmount", decSumOffsetAmount);
                                    VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0, strFeeType, "_PrecPayOffAmount", decSumOffsetLateFeeAmount);
                                }

                                /// 抽佣费用的费用统计
                                lCommisionCostID = AppGlobal.StrToLong(dri["CommisionCostID"].ToString());
                                if (lCommisionCostID != 0)
                                {
                                    decSumOffsetAmount = decimal.Zero - AppGlobal.StrToDec(dri["SumCommissOffsetAmount"].ToString());
                                    decSumOffsetLateFeeAmount = decimal.Zero - AppGlobal.StrToDec(dri["SumCommissOffsetLateFeeAmount"].ToString());

                                    // These commission writes reuse the IsAutoPrec value read for
                                    // the main entry instead of reading the row again.
                                    if (iIsAutoPrec == 0)
                                    {
                                        VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCommisionCostID, 0, strFeeType, "_PrecAmount", decSumOffsetAmount);
                                        VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0, strFeeType, "_PrecAmount", decSumOffsetLateFeeAmount);
                                    }
                                    if (iIsAutoPrec == 1)
                                    {
                                        VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCommisionCostID, 0, strFeeType, "_PrecPayOffAmount", decSumOffsetAmount);
                                        VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0, strFeeType, "_PrecPayOffAmount", decSumOffsetLateFeeAmount);
                                    }
                                }
                            }
                            else
                            {
                                /// 处理房间已删除但偿还仍在的
                                decSumOffsetAmount = decimal.Zero - AppGlobal.StrToDec(dri["SumOffsetAmount"].ToString());
                                // Negated property amounts reduce the shared total: a live
                                // property offset of 100 and a deleted one of 30 leave the slot-2
                                // write at 70.
                                decSumPropertyOffsetAmount += decSumOffsetAmount;

                                /// 抽佣费用的费用统计
                                lCommisionCostID = AppGlobal.StrToLong(dri["CommisionCostID"].ToString());
                                if (lCommisionCostID != 0)
                                {
                                    decSumOffsetAmount = decimal.Zero - AppGlobal.StrToDec(dri["SumCommissOffsetAmount"].ToString());
                                    decSumPropertyOffsetAmount += decSumOffsetAmount;
                                }
                            }
                        }
                        dtResult5.Dispose();

                        iList = 2;
                        lCorpCostID = 0;
                        lCorpStanID = 0;
                        // Writes the combined live and deleted property total for this fee type.
                        // As with the paid total, iStatCommID is the value left by the last row
                        // that set it.
                        VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, strRunProc, decSumPropertyOffsetAmount);
                    }
                    // One progress step per auth pass covers the offset stage.
                    i++;

                    /// 插入统计表（撤销费用）
                    iSyncProc = iAuthType;
                    string[] strWaivCostTypes = new string[] {
                        "Fe_Ccd", "Fef_Ccd", "Fab_Ccd", "Fab_Cc", "Fe_Ced", "Feb_Ced", "Fe_Ce", "Feb_Ce"
                    };
                    // Waiver stage: it follows the offset stage under _WaivAmount but has no
                    // late-fee or IsAutoPrec handling. Live rows add, deleted rows subtract, and
                    // IsProperty rows feed a per-fee-type total written to slot 2.
                    iList = 0;
                    strRunProc = "_WaivAmount";
                    foreach (string attrName in strWaivCostTypes)
                    {
                        strFeeType = attrName;
                        strRun = "MultiWaivOffsetFilter[" + strFeeType + strRunProc + "]";
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, iProcMaxRecords, strRun);

                        iList = 0;
                        // Zeroed once per fee type so the live and deleted waiver filters share
                        // one property total.
                        decSumPropertyWaivAmount = 0;
                        DataTable dtResult6 = VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiWaivOffsetFilter(iFilterCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iFilterType,
                            lLastID, lPageSize, iSimulateType, lFilterProjectID, lFilterOwnerID, strChargeOperID, strPrecOperID, iListType,
                            iFeesDateType, strFeeType,
                            strStaffCode, strProcedureID, iSyncProc);
                        foreach (DataRow dri in dtResult6.Rows)
                        {
                            iIsProperty = AppGlobal.StrToInt(dri["IsProperty"].ToString());

                            if (iIsProperty == 0)
                            {
                                if (iIsGather == 0) iStatCommID = AppGlobal.StrToInt(dri["CommID"].ToString());
                                else iStatCommID = 0;

                                /// 实例的撤销统计
                                lCorpCostID = AppGlobal.StrToLong(dri["CorpCostID"].ToString());
                                lCorpStanID = AppGlobal.StrToLong(dri["CorpStanID"].ToString());
                                decSumOffsetAmount = AppGlobal.StrToDec(dri["SumOffsetAmount"].ToString());

                                VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, "_WaivAmount", decSumOffsetAmount);

                                /// 抽佣费用的费用统计
                                lCommisionCostID = AppGlobal.StrToLong(dri["CommisionCostID"].ToString());
                                if (lCommisionCostID != 0)
                                {
                                    decSumOffsetAmount = AppGlobal.StrToDec(dri["SumCommissOffsetAmount"].ToString());
                                    VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCommisionCostID, 0, strFeeType, "_WaivAmount", decSumOffsetAmount);
                                }
                            }
                            else
                            {
                                /// 处理房间已删除但撤销仍在的
                                decSumOffsetAmount = AppGlobal.StrToDec(dri["SumOffsetAmount"].ToString());
                                decSumPropertyWaivAmount += decSumOffsetAmount;

                                /// 抽佣费用的费用统计
                                lCommisionCostID = AppGlobal.StrToLong(dri["CommisionCostID"].ToString());
                                if (lCommisionCostID != 0)
                                {
                                    decSumOffsetAmount = AppGlobal.StrToDec(dri["SumCommissOffsetAmount"].ToString());
                                    decSumPropertyWaivAmount += decSumOffsetAmount;
                                }
                            }
                        }
                        dtResult6.Dispose();

                        /// 已删除的撤销
                        strRun = "MultiWaivOffsetDelFilter[" + strFeeType + strRunProc + "]";
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, iProcMaxRecords, strRun);

                        iList = 0;
                        DataTable dtResult7 = VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiWaivOffsetDelFilter(iFilterCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iFilterType,
                            lLastID, lPageSize, iSimulateType, lFilterProjectID, lFilterOwnerID, strChargeOperID, strPrecOperID, iListType,
                            iFeesDateType, strFeeType,
                            strStaffCode, strProcedureID, iSyncProc);
                        foreach (DataRow dri in dtResult7.Rows)
                        {
                            iIsProperty = AppGlobal.StrToInt(dri["IsProperty"].ToString());

                            if (iIsProperty == 0)
                            {
                                if (iIsGather == 0) iStatCommID = AppGlobal.StrToInt(dri["CommID"].ToString());
                                else iStatCommID = 0;

                                /// 实例的撤销统计
                                lCorpCostID = AppGlobal.StrToLong(dri["CorpCostID"].ToString());
                                lCorpStanID = AppGlobal.StrToLong(dri["CorpStanID"].ToString());
                                // Deleted waivers are negated, so a deleted waiver of 80 is
                                // written as -80 to the same key a live waiver of that cost would
                                // use.
                                decSumOffsetAmount = decimal.Zero - AppGlobal.StrToDec(dri["SumOffsetAmount"].ToString());

                                VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, "_WaivAmount", decSumOffsetAmount);

                                /// 抽佣费用的费用统计
                                lCommisionCostID = AppGlobal.StrToLong(dri["CommisionCostID"].ToString());
                                if (lCommisionCostID != 0)
                                {
                                    decSumOffsetAmount = decimal.Zero - AppGlobal.StrToDec(dri["SumCommissOffsetAmount"].ToString());
                                    VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCommisionCostID, 0, strFeeType, "_WaivAmount", decSumOffsetAmount);
                                }
                            }
                            else
                            {
                                /// 处理房间已删除但撤销仍在的
                                decSumOffsetAmount = decimal.Zero - AppGlobal.StrToDec(dri["SumOffsetAmount"].ToString());
                                decSumPropertyWaivAmount += decSumOffsetAmount;

                                /// 抽佣费用的费用统计
                                lCommisionCostID = AppGlobal.StrToLong(dri["CommisionCostID"].ToString());
                                if (lCommisionCostID != 0)
                                {
                                    decSumOffsetAmount = decimal.Zero - AppGlobal.StrToDec(dri["SumCommissOffsetAmount"].ToString());
                                    decSumPropertyWaivAmount += decSumOffsetAmount;
                                }
                            }
                        }
                        dtResult7.Dispose();

                        iList = 2;
                        lCorpCostID = 0;
                        lCorpStanID = 0;
                        // Writes this fee type's combined property waiver total to slot 2 with
                        // cost and standard IDs of 0.
                        VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, strRunProc, decSumPropertyWaivAmount);
                    }
                    // Progress moves two steps after the waiver stage.
                    i++;
                    i++;

                    /// 插入统计表（预缴打款费用）
                    iSyncProc = iAuthType;
                    string[] strPrecCostTypes = new string[] {
                        "Fab_Ccd", "Feb_Ced"
                    };
                    // Prepaid-receipt stage: it covers only Fab_Ccd and Feb_Ced under
                    // _PrecPaidAmount. Rows with IsProperty other than 0 are read and ignored.
                    iList = 0;
                    strRunProc = "_PrecPaidAmount";
                    foreach (string attrName in strPrecCostTypes)
                    {
                        strFeeType = attrName;
                        strRun = "MultiPrecReceFilter[" + strFeeType + strRunProc + "]";

                        iList = 0;
                        // decSumLateFeeAmount is zeroed here and not taken from the row in this
                        // stage, so both slot-1 writes below carry 0.
                        decSumLateFeeAmount = 0;
                        DataTable dtResult8 = VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiPrecReceFilter(iFilterCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iFilterType,
                            lLastID, lPageSize, iSimulateType, lFilterProjectID, lFilterOwnerID, strChargeOperID, strPrecOperID, iListType,
                            iFeesDateType, strFeeType,
                            strStaffCode, strProcedureID, iSyncProc);
                        foreach (DataRow dri in dtResult8.Rows)
                        {
                            iIsProperty = AppGlobal.StrToInt(dri["IsProperty"].ToString());

                            if (iIsProperty == 0)
                            {
                                if (iIsGather == 0) iStatCommID = AppGlobal.StrToInt(dri["CommID"].ToString());
                                else iStatCommID = 0;

                                lCorpCostID = AppGlobal.StrToLong(dri["CorpCostID"].ToString());
                                lCorpStanID = AppGlobal.StrToLong(dri["CorpStanID"].ToString());
                                decSumPaidAmount = AppGlobal.StrToDec(dri["SumPaidAmount"].ToString());

                                VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, strRunProc, decSumPaidAmount);

                                VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0, strFeeType, strRunProc, decSumLateFeeAmount);

                                /// 抽佣费用的费用统计
                                lCommisionCostID = AppGlobal.StrToLong(dri["CommisionCostID"].ToString());
                                if (lCommisionCostID != 0)
                                {
                                    decSumPaidAmount = AppGlobal.StrToDec(dri["SumCommissPaidAmount"].ToString());

                                    VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCommisionCostID, 0, strFeeType, strRunProc, decSumPaidAmount);

                                    VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0, strFeeType, strRunProc, decSumLateFeeAmount);
                                }
                            }
                        }
                        dtResult8.Dispose();
                    }
                    // One progress step per auth pass covers the prepaid-receipt stage.
                    i++;
                }

                /// 打款预存款
                iList = 0;
                // Remittance-deposit stage: iList stays 0 for all its writes. Each auth pass runs
                // the account filter once under fee type Now, then runs four filters for each of
                // Ccd, Cd and Ced.
                lCorpStanID = 0;
                for (int iAuthType = 0; iAuthType <= 1; iAuthType++)
                {
                    // 0:正常制
                    // 1:auth制
                    iSyncProc = iAuthType;
                    strRunProc = "_PrecPayAmount";
                    strFeeType = "Now";
                    strRun = "MultiPayPrecAccountStat[" + strFeeType + strRunProc + "]";
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, iProcMaxRecords, strRun);
                    DataTable dtAccount = VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiPayPrecAccountStat(iFilterCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iFilterType,
                        lLastID, lPageSize, iSimulateType, lFilterProjectID, lFilterOwnerID, strChargeOperID, strPrecOperID, iListType,
                        iFeesDateType, strFeeType,
                        strStaffCode, strProcedureID, iSyncProc);

                    foreach (DataRow dri in dtAccount.Rows)
                    {
                        if (iIsGather == 0) iStatCommID = AppGlobal.StrToInt(dri["CommID"].ToString());
                        else iStatCommID = 0;

                        /// 实例的统计
                        lCorpCostID = AppGlobal.StrToLong(dri["CorpCostID"].ToString());
                        lCorpStanID = AppGlobal.StrToLong(dri["CorpStanID"].ToString());
                        decFeeAmount = AppGlobal.StrToDec(dri["SumPaidAmount"].ToString());
                        decSumLateFeeAmount = 0;

                        // Account rows are written under _PrecPayAmount and fee type Now with the
                        // row's cost keys. Zero amounts are written too.
                        VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, strRunProc, decFeeAmount);

                        /// 抽佣费用的费用统计
                        lCommisionCostID = AppGlobal.StrToLong(dri["CommisionCostID"].ToString());
                        // A commission entry is written only when the row also has a nonzero
                        // CorpCostID. A row with CorpCostID 0 writes just its main entry under
                        // cost 0.
                        if (lCorpCostID == 0) lCommisionCostID = 0;
                        if (lCommisionCostID != 0)
                        {
                            decFeeAmount = AppGlobal.StrToDec(dri["SumCommissPaidAmount"].ToString());
                            decSumLateFeeAmount = 0;

                            VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCommisionCostID, 0, strFeeType, strRunProc, decFeeAmount);
                        }
                    }
                    dtAccount.Dispose();

                    /// Ccd	打款预存款
                    /// Cd	打款预存款使用
                    /// Ced	打款预存款退款
                    string[] strFeeTypes2 = new string[] { "Ccd", "Cd", "Ced" };
                    foreach (string attrName2 in strFeeTypes2)
                    {
                        strFeeType = attrName2;
                        // The suffix is reassigned for each fee type because the usage filters
                        // below switch it to _OffsetPayAmount, and the next fee type must start
                        // from _PrecPayAmount again.
                        strRunProc = "_PrecPayAmount";
                        strRun = "MultiPayPrecPaidStat[" + strFeeType + strRunProc + "]";
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, iProcMaxRecords, strRun);
                        DataTable dtPaidStat = VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiPayPrecPaidStat(iFilterCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iFilterType,
                            lLastID, lPageSize, iSimulateType, lFilterProjectID, lFilterOwnerID, strChargeOperID, strPrecOperID, iListType,
                            iFeesDateType, strFeeType,
                            strStaffCode, strProcedureID, iSyncProc);

                        foreach (DataRow dri in dtPaidStat.Rows)
                        {
                            if (iIsGather == 0) iStatCommID = AppGlobal.StrToInt(dri["CommID"].ToString());
                            else iStatCommID = 0;

                            /// 实例的统计
                            lCorpCostID = AppGlobal.StrToLong(dri["CorpCostID"].ToString());
                            lCorpStanID = AppGlobal.StrToLong(dri["CorpStanID"].ToString());
                            decFeeAmount = AppGlobal.StrToDec(dri["SumPaidAmount"].ToString());
                            decSumLateFeeAmount = 0;

                            VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, strRunProc, decFeeAmount);

                            /// 抽佣费用的费用统计
                            lCommisionCostID = AppGlobal.StrToLong(dri["CommisionCostID"].ToString());
                            if (lCorpCostID == 0) lCommisionCostID = 0;
                            if (lCommisionCostID != 0)
                            {
                                decFeeAmount = AppGlobal.StrToDec(dri["SumCommissPaidAmount"].ToString());
                                decSumLateFeeAmount = 0;

                                VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCommisionCostID, 0, strFeeType, strRunProc, decFeeAmount);
                            }
                        }
                        dtPaidStat.Dispose();

                        /// 按退款统计
                        strRunProc = "_PrecPayAmount";
                        strRun = "MultiPayPrecRefundStat[" + strFeeType + strRunProc + "]";
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, iProcMaxRecords, strRun);
                        // Refund rows are written as read, not negated, under the same fee type
                        // and _PrecPayAmount suffix as the paid rows just above.
                        DataTable dtResult2Re = VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiPayPrecRefundStat(iFilterCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iFilterType,
                            lLastID, lPageSize, iSimulateType, lFilterProjectID, lFilterOwnerID, strChargeOperID, strPrecOperID, iListType,
                            iFeesDateType, strFeeType,
                            strStaffCode, strProcedureID, iSyncProc);

                        foreach (DataRow dri in dtResult2Re.Rows)
                        {
                            if (iIsGather == 0) iStatCommID = AppGlobal.StrToInt(dri["CommID"].ToString());
                            else iStatCommID = 0;

                            /// 实例的统计
                            lCorpCostID = AppGlobal.StrToLong(dri["CorpCostID"].ToString());
                            lCorpStanID = AppGlobal.StrToLong(dri["CorpStanID"].ToString());

                            decFeeAmount = AppGlobal.StrToDec(dri["SumPaidAmount"].ToString());

                            decSumLateFeeAmount = 0;

                            VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, strRunProc, decFeeAmount);

                            /// 抽佣费用的费用统计
                            lCommisionCostID = AppGlobal.StrToLong(dri["CommisionCostID"].ToString());
                            if (lCorpCostID == 0) lCommisionCostID = 0;
                            if (lCommisionCostID != 0)
                            {
                                decFeeAmount = AppGlobal.StrToDec(dri["SumCommissPaidAmount"].ToString());

                                decSumLateFeeAmount = 0;

                                VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCommisionCostID, 0, strFeeType, strRunProc, decFeeAmount);
                            }
                        }
                        dtResult2Re.Dispose();

                        /// 打款预存款使用
                        strRunProc = "_OffsetPayAmount";
                        // Usage of remitted deposits is written under _OffsetPayAmount with the
                        // current fee type. The deleted-usage filter after it writes the same keys
                        // with negated amounts.
                        strRun = "MultiPayOffsetPreStat[" + strFeeType + strRunProc + "]";
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, iProcMaxRecords, strRun);
                        DataTable dtResult2Of = VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiPayOffsetPreStat(iFilterCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iFilterType,
                            lLastID, lPageSize, iSimulateType, lFilterProjectID, lFilterOwnerID, strChargeOperID, strPrecOperID, iListType,
                            iFeesDateType, strFeeType,
                            strStaffCode, strProcedureID, iSyncProc);

                        foreach (DataRow dri in dtResult2Of.Rows)
                        {
                            if (iIsGather == 0) iStatCommID = AppGlobal.StrToInt(dri["CommID"].ToString());
                            else iStatCommID = 0;

                            /// 实例的统计
                            lCorpCostID = AppGlobal.StrToLong(dri["CorpCostID"].ToString());
                            lCorpStanID = AppGlobal.StrToLong(dri["CorpStanID"].ToString());

                            decFeeAmount = AppGlobal.StrToDec(dri["SumPaidAmount"].ToString());

                            decSumLateFeeAmount = 0;

                            VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, strRunProc, decFeeAmount);

                            /// 抽佣费用的费用统计
                            lCommisionCostID = AppGlobal.StrToLong(dri["CommisionCostID"].ToString());
                            if (lCorpCostID == 0) lCommisionCostID = 0;
                            if (lCommisionCostID != 0)
                            {
                                decFeeAmount = AppGlobal.StrToDec(dri["SumCommissPaidAmount"].ToString());

                                decSumLateFeeAmount = 0;

                                VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCommisionCostID, 0, strFeeType, strRunProc, decFeeAmount);
                            }
                        }
                        dtResult2Of.Dispose();

                        /// 已删除的打款预存款使用
                        strRunProc = "_OffsetPayAmount";
                        strRun = "MultiPayOffsetPreDelStat[" + strFeeType + strRunProc + "]";
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, iProcMaxRecords, strRun);
                        DataTable dtResult2OfD = VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiPayOffsetPreDelStat(iFilterCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iFilterType,
                            lLastID, lPageSize, iSimulateType, lFilterProjectID, lFilterOwnerID, strChargeOperID, strPrecOperID, iListType,
                            iFeesDateType, strFeeType,
                            strStaffCode, strProcedureID, iSyncProc);

                        foreach (DataRow dri in dtResult2OfD.Rows)
                        {
                            if (iIsGather == 0) iStatCommID = AppGlobal.StrToInt(dri["CommID"].ToString());
                            else iStatCommID = 0;

                            /// 实例的统计
                            lCorpCostID = AppGlobal.StrToLong(dri["CorpCostID"].ToString());
                            lCorpStanID = AppGlobal.StrToLong(dri["CorpStanID"].ToString());

                            // A deleted usage of 200 is written as -200. The commission amount is
                            // negated in the same way.
                            decFeeAmount = decimal.Zero - AppGlobal.StrToDec(dri["SumPaidAmount"].ToString());

                            VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, strRunProc, decFeeAmount);

                            /// 抽佣费用的费用统计
                            lCommisionCostID = AppGlobal.StrToLong(dri["CommisionCostID"].ToString());
                            if (lCorpCostID == 0) lCommisionCostID = 0;
                            if (lCommisionCostID != 0)
                            {
                                decFeeAmount = decimal.Zero - AppGlobal.StrToDec(dri["SumCommissPaidAmount"].ToString());

                                VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCommisionCostID, 0, strFeeType, strRunProc, decFeeAmount);
                            }
                        }
                        dtResult2OfD.Dispose();
                    }
                }

                // After both auth passes, the Stats variants run once with iSyncProc 0. Unlike the
                // passes above, they choose slot 0 or 3 per row, skip zero amounts and write no
                // commission entries.
                iSyncProc = 0;
                lCorpCostID = 0;
                strRunProc = "_PrecPayAmount";
                strFeeType = "Now";
                strRun = "MultiPayPrecAccountStats[" + strFeeType + strRunProc + "]";
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, iProcMaxRecords, strRun);
                DataTable dtResults = VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiPayPrecAccountStats(iFilterCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iFilterType,
                        lLastID, lPageSize, iSimulateType, lFilterProjectID, lFilterOwnerID, strChargeOperID, strPrecOperID, iListType,
                        iFeesDateType, strFeeType,
                        strStaffCode, strProcedureID, iSyncProc);

                foreach (DataRow dri in dtResults.Rows)
                {
                    if (iIsGather == 0) iStatCommID = AppGlobal.StrToInt(dri["CommID"].ToString());
                    else iStatCommID = 0;

                    /// 实例的统计
                    lCorpCostID = AppGlobal.StrToLong(dri["CorpCostID"].ToString());
                    lCorpStanID = AppGlobal.StrToLong(dri["CorpStanID"].ToString());
                    // A positive CorpCostID keeps the row in slot 0; 0 or a negative ID sends it
                    // to slot 3. For example, CorpCostID 0 with an amount of 150 writes 150 to
                    // slot 3 under cost 0.
                    iList = lCorpCostID > 0 ? 0 : 3;

                    decFeeAmount = AppGlobal.StrToDec(dri["SumPaidAmount"].ToString());
                    // A row whose amount is exactly 0 produces no write.
                    if (decFeeAmount != decimal.Zero)
                        VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, strRunProc, decFeeAmount);
                }
                dtResults.Dispose();

                /// Ccd	打款预存款
                /// Cd	打款预存款使用
                /// Ced	打款预存款退款
                string[] strFeeTypes3 = new string[] { "Ccd", "Cd", "Ced" };
                foreach (string attrName3 in strFeeTypes3)
                {
                    strFeeType = attrName3;
                    // Reset for each fee type because the usage steps in the previous iteration
                    // left the suffix at _OffsetPayAmount.
                    strRunProc = "_PrecPayAmount";
                    strRun = "MultiPayPrecPaidStats[" + strFeeType + strRunProc + "]";
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, iProcMaxRecords, strRun);
                    DataTable dtPaidStats = VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiPayPrecPaidStats(iFilterCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iFilterType,
                            lLastID, lPageSize, iSimulateType, lFilterProjectID, lFilterOwnerID, strChargeOperID, strPrecOperID, iListType,
                            iFeesDateType, strFeeType,
                            strStaffCode, strProcedureID, iSyncProc);

                    foreach (DataRow dri in dtPaidStats.Rows)
                    {
                        if (iIsGather == 0) iStatCommID = AppGlobal.StrToInt(dri["CommID"].ToString());
                        else iStatCommID = 0;

                        /// 实例的统计
                        lCorpCostID = AppGlobal.StrToLong(dri["CorpCostID"].ToString());
                        lCorpStanID = AppGlobal.StrToLong(dri["CorpStanID"].ToString());
                        iList = lCorpCostID > 0 ? 0 : 3;

                        decFeeAmount = AppGlobal.StrToDec(dri["SumPaidAmount"].ToString());

                        if (decFeeAmount != decimal.Zero)
                            VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, strRunProc, decFeeAmount);
                    }
                    dtPaidStats.Dispose();

                    /// 打款预存款使用
                    strRunProc = "_OffsetPayAmount";
                    strRun = "MultiPayOffsetPreStats[" + strFeeType + strRunProc + "]";
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, iProcMaxRecords, strRun);
                    DataTable dtOffsetPres = VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiPayOffsetPreStats(iFilterCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iFilterType,
                        lLastID, lPageSize, iSimulateType, lFilterProjectID, lFilterOwnerID, strChargeOperID, strPrecOperID, iListType,
                        iFeesDateType, strFeeType,
                        strStaffCode, strProcedureID, iSyncProc);

                    foreach (DataRow dri in dtOffsetPres.Rows)
                    {
                        if (iIsGather == 0) iStatCommID = AppGlobal.StrToInt(dri["CommID"].ToString());
                        else iStatCommID = 0;

                        /// 实例的统计
                        lCorpCostID = AppGlobal.StrToLong(dri["CorpCostID"].ToString());
                        lCorpStanID = AppGlobal.StrToLong(dri["CorpStanID"].ToString());
                        iList = lCorpCostID > 0 ? 0 : 3;

                        decFeeAmount = AppGlobal.StrToDec(dri["SumPaidAmount"].ToString());

                        if (decFeeAmount != decimal.Zero)
                            VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, strRunProc, decFeeAmount);
                    }
                    dtOffsetPres.Dispose();

                    /// 已删除的打款预存款使用
                    strRunProc = "_OffsetPayAmount";
                    strRun = "MultiPayOffsetPreDelStats[" + strFeeType + strRunProc + "]";
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, iProcMaxRecords, strRun);
                    DataTable dtResult2OfDD = VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiPayOffsetPreDelStats(iFilterCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iFilterType,
                        lLastID, lPageSize, iSimulateType, lFilterProjectID, lFilterOwnerID, strChargeOperID, strPrecOperID, iListType,
                        iFeesDateType, strFeeType,
                        strStaffCode, strProcedureID, iSyncProc);

                    foreach (DataRow dri in dtResult2OfDD.Rows)
                    {
                        if (iIsGather == 0) iStatCommID = AppGlobal.StrToInt(dri["CommID"].ToString());
                        else iStatCommID = 0;

                        /// 实例的统计
                        lCorpCostID = AppGlobal.StrToLong(dri["CorpCostID"].ToString());
                        lCorpStanID = AppGlobal.StrToLong(dri["CorpStanID"].ToString());
                        iList = lCorpCostID > 0 ? 0 : 3;

                        // The zero check runs after negation, which does not change whether the
                        // amount is 0.
                        decFeeAmount = decimal.Zero - AppGlobal.StrToDec(dri["SumPaidAmount"].ToString());

                        if (decFeeAmount != decimal.Zero)
                            VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, strRunProc, decFeeAmount);
                    }
                    dtResult2OfDD.Dispose();
                }
                // One progress step covers the whole account and remittance block.
                i++;

                /// 插入统计表（预收费用）
                iSyncProc = 0;
                // In this stage iList 3 is only a starting value; every written row sets the slot
                // again from its own CorpCostID.
                iList = 3;
                strRun = "MultiPrecFilter";
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, iProcMaxRecords, strRun);
                decSumPrecAmount = 0;
                decSumPrecRefundAmount = 0;
                // strFeeType passed here is the value left by the remittance loop, which is Ced
                // after its last iteration.
                DataTable dtPrec = VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiPrecFilter(iFilterCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iFilterType,
                        lLastID, lPageSize, iSimulateType, lFilterProjectID, lFilterOwnerID, strChargeOperID, strPrecOperID, iListType,
                        iFeesDateType, strFeeType, strStaffCode, strProcedureID);

                foreach (DataRow dri in dtPrec.Rows)
                {
                    /// 实例的统计
                    if (iIsGather == 0) iStatCommID = AppGlobal.StrToInt(dri["CommID"].ToString());
                    else iStatCommID = 0;

                    lCorpCostID = AppGlobal.StrToLong(dri["CorpCostID"].ToString());
                    lCorpStanID = AppGlobal.StrToLong(dri["CorpStanID"].ToString());

                    iAccountWay = AppGlobal.StrToInt(dri["AccountWay"].ToString());
                    iSourceType = AppGlobal.StrToInt(dri["SourceType"].ToString());
                    // CorpStanID is read but then zeroed, so prepayment writes are keyed on the
                    // cost alone.
                    lCorpStanID = 0;

                    // Only rows with SourceType 0 are written; rows of any other source type are
                    // read and dropped.
                    if (iSourceType == 0)
                    {
                        iList = lCorpCostID > 0 ? 0 : 3;
                        // Both account ways are credited to fee type Fab_Ccd and suffix
                        // _PrecPaidAmount. Prepaid costs are written with the sign they have in
                        // the row.
                        if (iAccountWay == TypeRule.TWAccountWay.PreCosts)
                        {
                            decSumPrecAmount = AppGlobal.StrToDec(dri["SumPrecAmount"].ToString());
                            strFeeType = "Fab_Ccd";
                            strRunProc = "_PrecPaidAmount";
                            VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, strRunProc, decSumPrecAmount);
                        }
                        if (iAccountWay == TypeRule.TWAccountWay.PreRefund)
                        {
                            decSumPrecRefundAmount = AppGlobal.StrToDec(dri["SumPrecAmount"].ToString());
                            // Refunds are forced negative whatever the stored sign, so both 50 and
                            // -50 become -50.
                            decSumPrecRefundAmount = decimal.Zero - Math.Abs(decSumPrecRefundAmount);
                            strFeeType = "Fab_Ccd";
                            strRunProc = "_PrecPaidAmount";
                            VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, strRunProc, decSumPrecRefundAmount);
                        }
                    }
                }
                dtPrec.Dispose();

                /// 违约金转预存款
                strRun = "MultiSurplusFilter[" + strFeeType + strRunProc + "]";
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, iProcMaxRecords, strRun);

                // Surplus is written to slot 5 with cost and standard IDs of 0. strFeeType is
                // cleared for the query and then set to Fe_Ccd with _PaidAmount for the write.
                iList = 5;
                lCorpCostID = 0;
                lCorpStanID = 0;
                strFeeType = "";
                DataTable dtSurplus = VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiSurplusFilter(iFilterCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iFilterType,
                    lLastID, lPageSize, iSimulateType, lFilterProjectID, lFilterOwnerID, strChargeOperID, strPrecOperID, iListType,
                    iFeesDateType, strFeeType,
                    strStaffCode, strProcedureID);

                // Only the first row is read. If the table is empty, decSumSurplusAmount stays
                // zero.
                decSumSurplusAmount = 0;
                if (dtSurplus.Rows.Count > 0)
                {
                    DataRow drSurplus = dtSurplus.Rows[0];
                    decSumSurplusAmount = AppGlobal.StrToDec(drSurplus["SumSurplusAmount"].ToString());
                }
                dtSurplus.Dispose();

                strFeeType = "Fe_Ccd";
                strRunProc = "_PaidAmount";
                // This write happens even when the surplus is 0. It uses iStatCommID as left by
                // the last row handled earlier, because this step does not set it.
                VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(iStatCommID, strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iList, lCorpCostID, lCorpStanID, strFeeType, strRunProc, decSumSurplusAmount);
                // Final progress step for this community.
                i = i + 1;
            }

            dtResult.Dispose();

            // After all communities, MultiUpdateStatist runs once for the staff user with the same
            // date ranges and the prepay flag, and Statist_Del then removes the marker inserted at
            // the start.
            strRun = "MultiUpdateStatist";
            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, iProcMaxRecords, strRun);

            /// 更新统计表中的字段项
            VelneRo.HSPR_FeesCorpCommissColligateSecStatist_MultiUpdateStatist(strStaffCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iIsPrec);

            // 删除统计标识
            AppGlobal.Statist_Del(strStatCode);
        }
    }
}
