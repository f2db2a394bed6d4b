/*
 * Generates one company receipt-detail voucher on a background thread. The caller fills the public
 * parameter fields, runwork starts the thread, and the page polls State, Percent and VID. dowork
 * creates or updates a voucher head, then walks several query results in a fixed order: current
 * payments, advance payments, prepaid deposits, two passes of offsets and offset refunds, refunds,
 * then payment modes. Each kept row becomes a detail line through
 * UFVoucher_Head_FeesCust_InsUpdateOne. The run ends with one call on the whole head and stores
 * the head id in VID, or logs the error and sets State 3.
 */
using System;
using System.Data;
using BusinessRule;
using TypeRule;
using BusinRule = BusinessRule;

namespace M_Main
{
    /// <summary>
    /// 收款明细凭证(公司)的生成作业
    /// 页面设定参数后调用 runwork()，凭证在工作线程中生成；页面按 State(0 未做 1 作业中 2 完成 3 出错)刷新，完成后读 VID。
    /// 生成步骤与 UFVoucherNew/VoucherFeesDailyCustBrowse 的“生成会计凭证”相同。
    /// </summary>
    [Serializable]
    public class workVoucherFeesDailyCust
    {
        #region 实体属性
        //执行状态
        public int State = 0;
        //进度
        public int Percent = 0;
        //任务开始时间
        public DateTime StartTime;
        //任务完成时间
        public DateTime FinishTime;
        //任务错误发生时间
        public DateTime ErrorTime;
        //执行后返回是否成功
        public Boolean Result = false;
        //错误信息
        public string ErrMsg;
        //请求路径，记录错误日志用
        public string ReqPath;
        //数据库连接
        public string SQLConnStr;
        #region 参数
        /// <summary>
        /// strCommID is parsed into the integer community id that every query filters on; the dates
        /// and codes are passed on as text.
        /// </summary>
        public string strCommID;
        public string strCommName;
        public string strUserCode;
        public string strStartDate;
        public string strEndDate;
        public string strOrganCode;
        public string strCompany;
        public string strVoucher_Type;
        public string strFiscal_Year;
        public string strAccounting_Period;
        public string strEnter;
        public string strVoucher_ID;
        public string strChargeMode;
        public string strVouVersionSec;
        #endregion
        //生成的凭证
        public long VID = 0;
        //小区凭证(1)或公司凭证(0)
        protected int IsComm = 0;
        #endregion

        #region runwork() 与 dowork()
        /// <summary>
        /// Locking the instance makes the State check and the switch to 1 a single step, so two
        /// requests calling runwork at once start at most one thread. State 1 returns quietly,
        /// while a finished (2) or failed (3) job can be started again.
        /// </summary>
        public void runwork()
        {
            lock (this)
            {
                if (State == 1)
                    return;
                State = 1;
                Percent = 0;
                // VID and Percent are reset before the thread starts, so a poll never sees the
                // previous run's voucher while this one is running.
                VID = 0;
                StartTime = DateTime.Now;
                // The thread is not awaited: runwork returns to the page at once, and results
                // arrive only through the fields.
                System.Threading.Thread snd = new System.Threading.Thread(dowork);
                snd.Start();
            }
        }

        /// <summary>
        /// All work runs inside one try, so any exception from a query or a line call skips the
        /// remaining sections, leaves VID at 0 and sets State 3.
        /// </summary>
        private void dowork()
        {
            try
            {
                // The fields are copied into locals once here, so the page changing a field after
                // this point does not alter the run.
                string StartDate = strStartDate;
                string EndDate = strEndDate;
                int nCommID = AppGlobal.StrToInt(strCommID);
                string sCommID = strCommID;
                string sCommName = strCommName;

                string sOrganCorp = strOrganCode;
                string sCompany = strCompany;
                string sVoucher_Type = strVoucher_Type;
                string sFiscal_Year = strFiscal_Year;
                string sAccounting_Period = strAccounting_Period;
                string sEnter = strEnter;
                //----------------------------------------------------------------------

                string sVoucher_ID = strVoucher_ID;
                // strChargeMode becomes the source-document filter passed to every query below,
                // with null turned into an empty string.
                string sSource_Document_ID = strChargeMode ?? "";
                string sFilling_Man = strUserCode;

                string sSQLConnStr = SQLConnStr;

                int nOrganSelf = 0;
                // IsComm is protected and starts at 0, so nOrganSelf stays 0 unless a derived
                // class sets IsComm; the value goes unchanged into every detail line and the final
                // UpAll call.
                if (IsComm > 0)
                {
                    nOrganSelf = 1;
                }
                string sCommKind = AppGlobal.GetCommKind(nCommID, sSQLConnStr);
                // An empty community kind falls back to House, which later picks summary types 14
                // and 10 in the offset sections instead of 0 and 9.
                if (sCommKind == "")
                {
                    sCommKind = TypeRule.TWCommKind.House;
                }
                // The voucher type number is parsed from strVoucher_ID, not from strVoucher_Type,
                // which is passed on as text.
                long nVoucher_Type = AppGlobal.StrToInt(sVoucher_ID);

                int nSummaryType = 0;
                int nIsProperty = 0;

                string sChargeMode = "";
                long nCustID = 0;
                long nRoomID = 0;
                string sFeesStartDate;
                string sFeesEndDate;
                long nCostID = 0;
                int nAccountWay = 0;

                long nCommissionCostID = 0;
                decimal lAmount = 0;
                decimal lAmountLF = 0;
                decimal lAmountTotal = 0;

                decimal lRateA = 0;
                decimal lRateLFA = 0;

                decimal lMainRate = 0;
                decimal lMainRateLF = 0;
                decimal lMainPrec = 0;
                decimal lMainPrecA = 0;

                decimal lRefund = 0;
                decimal lRefundLF = 0;

                decimal lMainRefund = 0;
                decimal lMainRefundLF = 0;
                decimal lMainRefundA = 0;
                decimal lMainRefundLFA = 0;

                //生成M_UFVoucher_Head--------------------------------------------------------
                long nCRID = new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdate(sOrganCorp, nCommID,
                    sFilling_Man, StartDate, EndDate, sCompany, sVoucher_Type,
                    sFiscal_Year, sAccounting_Period, nVoucher_Type, sEnter);

                //主业当期
                DataTable datafile = new BusinRule.VelneRo(sSQLConnStr).
                    UFVoucher_Head_FeesCust_PaidFilter(nCommID, StartDate, EndDate, sSource_Document_ID);
                // Current-period payments: each row with IsProperty 0 gives a summary type 0 line
                // for its CostID, while any other IsProperty writes no line and only adds to
                // lMainRate and lMainRateLF. Every line carries nCRID, the head id returned by the
                // head call above.
                foreach (DataRow row in datafile.Rows)
                {
                    nIsProperty = AppGlobal.StrToInt(row["IsProperty"].ToString());
                    if (nIsProperty == 0)
                    {
                        nSummaryType = 0;
                        sChargeMode = row["ChargeMode"].ToString();
                        nCustID = AppGlobal.StrToLong(row["CustID"].ToString());
                        nRoomID = AppGlobal.StrToLong(row["RoomID"].ToString());
                        sFeesStartDate = AppGlobal.StrDateToDate(row["FeesStartDate"].ToString());
                        sFeesEndDate = AppGlobal.StrDateToDate(row["FeesEndDate"].ToString());
                        nCostID = AppGlobal.StrToLong(row["CostID"].ToString());

                        // Only the paid amount goes into the line, and the late fee is added to
                        // lAmountTotal. A row with SumPaidAmount 100 and SumLateFeeAmount 5 gives
                        // a line of 100 and raises lAmountTotal by 5.
                        lAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                        lAmountLF = AppGlobal.StrToDec(row["SumLateFeeAmount"].ToString());
                        lAmountTotal = lAmountTotal + lAmountLF;
                        new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                            sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);

                        nCommissionCostID = AppGlobal.StrToLong(row["CommisionCostID"].ToString());
                        // A nonzero CommisionCostID adds a second line with the same customer,
                        // room and dates, under that cost id and with the commission amount. Paid
                        // 100 plus commission 20 under cost 55 gives lines of 100 and 20.
                        if (nCommissionCostID != 0)
                        {
                            lAmount = AppGlobal.StrToDec(row["SumCommissPaidAmount"].ToString());
                            lAmountLF = AppGlobal.StrToDec(row["SumCommissLateFeeAmount"].ToString());
                            lAmountTotal = lAmountTotal + lAmountLF;
                            new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                                sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCommissionCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);
                        }
                    }
                    else
                    {
                        // Property rows sum both the main and the commission amounts into
                        // lMainRate and lMainRateLF.
                        lAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                        lAmountLF = AppGlobal.StrToDec(row["SumLateFeeAmount"].ToString());
                        lMainRate = lMainRate + lAmount;
                        lMainRateLF = lMainRateLF + lAmountLF;
                        nCommissionCostID = AppGlobal.StrToLong(row["CommisionCostID"].ToString());
                        if (nCommissionCostID != 0)
                        {
                            lAmount = AppGlobal.StrToDec(row["SumCommissPaidAmount"].ToString());
                            lAmountLF = AppGlobal.StrToDec(row["SumCommissLateFeeAmount"].ToString());

                            lMainRate = lMainRate + lAmount;
                            lMainRateLF = lMainRateLF + lAmountLF;
                        }
                    }
                }
                // The same datafile variable is reused for each query, so each table is disposed
                // before the next one is loaded.
                datafile.Dispose();

                //预收当期
                datafile = new BusinRule.VelneRo(sSQLConnStr).
                    UFVoucher_Head_FeesCust_AdvancePaidFilter(nCommID, StartDate, EndDate, sSource_Document_ID);
                // Advance payments take every row whatever its IsProperty, and write the same
                // type-0 line pair as current payments.
                foreach (DataRow row in datafile.Rows)
                {
                    nSummaryType = 0;
                    sChargeMode = row["ChargeMode"].ToString();
                    nCustID = AppGlobal.StrToLong(row["CustID"].ToString());
                    nRoomID = AppGlobal.StrToLong(row["RoomID"].ToString());
                    sFeesStartDate = AppGlobal.StrDateToDate(row["FeesStartDate"].ToString());
                    sFeesEndDate = AppGlobal.StrDateToDate(row["FeesEndDate"].ToString());
                    nCostID = AppGlobal.StrToLong(row["CostID"].ToString());

                    lAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                    lAmountLF = AppGlobal.StrToDec(row["SumLateFeeAmount"].ToString());
                    lAmountTotal = lAmountTotal + lAmountLF;
                    new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                        sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);

                    nCommissionCostID = AppGlobal.StrToLong(row["CommisionCostID"].ToString());
                    if (nCommissionCostID != 0)
                    {
                        lAmount = AppGlobal.StrToDec(row["SumCommissPaidAmount"].ToString());
                        lAmountLF = AppGlobal.StrToDec(row["SumCommissLateFeeAmount"].ToString());
                        lAmountTotal = lAmountTotal + lAmountLF;
                        new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                            sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCommissionCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);
                    }
                }
                datafile.Dispose();

                //预存
                datafile = new BusinRule.VelneRo(sSQLConnStr).
                    UFVoucher_Head_FeesCust_PrecFilter(nCommID, StartDate, EndDate, sSource_Document_ID);
                foreach (DataRow row in datafile.Rows)
                {
                    // Prepaid deposits: each row gives a summary type 4 line with cost 0 and blank
                    // dates, written even when its amount is 0.
                    nAccountWay = AppGlobal.StrToInt(row["AccountWay"].ToString());
                    nCustID = AppGlobal.StrToLong(row["CustID"].ToString());
                    nRoomID = AppGlobal.StrToLong(row["RoomID"].ToString());
                    sFeesStartDate = "";
                    sFeesEndDate = "";

                    // AccountWay decides which amount gets the absolute SumPrecAmount, and a
                    // non-matching amount stays 0. A row matching only PreRefund with
                    // SumPrecAmount -50 gives a type 4 line of 0 and a type 10 line of 50.
                    if (nAccountWay == TypeRule.TWAccountWay.PreCosts)
                    {
                        lRateA = System.Math.Abs(AppGlobal.StrToDec(row["SumPrecAmount"].ToString()));
                    }
                    else
                    {
                        lRateA = 0;
                    }
                    if (nAccountWay == TypeRule.TWAccountWay.PreRefund)
                    {
                        lRateLFA = System.Math.Abs(AppGlobal.StrToDec(row["SumPrecAmount"].ToString()));
                    }
                    else
                    {
                        lRateLFA = 0;
                    }

                    nCostID = 0;
                    sChargeMode = row["ChargeMode"].ToString();
                    nSummaryType = 4;
                    lAmount = lRateA;
                    new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                        sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);

                    // The type 10 line is written only for a nonzero refund amount.
                    if (lRateLFA != 0)
                    {
                        nSummaryType = 10;
                        lAmount = lRateLFA;
                        new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                            sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);
                    }
                }
                datafile.Dispose();

                //冲存
                for (int i = 0; i <= 1; i++)
                {
                    DataTable datafilePrec = new BusinRule.VelneRo(sSQLConnStr).
                        UFVoucher_Head_FeesCust_PrecPaidFilter(nCommID, StartDate, EndDate, sSource_Document_ID, i);
                    foreach (DataRow row in datafilePrec.Rows)
                    {
                        nIsProperty = AppGlobal.StrToInt(row["IsProperty"].ToString());
                        if (nIsProperty == 0)
                        {
                            // For IsProperty 0 rows the summary type follows the community kind:
                            // House gives 14, any other kind gives 0.
                            if (sCommKind == TypeRule.TWCommKind.House)
                            {
                                nSummaryType = 14;
                            }
                            else
                            {
                                nSummaryType = 0;
                            }
                            sChargeMode = row["ChargeMode"].ToString();
                            nCustID = AppGlobal.StrToLong(row["CustID"].ToString());
                            nRoomID = AppGlobal.StrToLong(row["RoomID"].ToString());
                            sFeesStartDate = AppGlobal.StrDateToDate(row["FeesStartDate"].ToString());
                            sFeesEndDate = AppGlobal.StrDateToDate(row["FeesEndDate"].ToString());
                            nCostID = AppGlobal.StrToLong(row["CostID"].ToString());

                            lAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                            // Late fees are not read in the offset sections; lAmountLF is only
                            // zeroed.
                            lAmountLF = 0;
                            new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                                sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);

                            nCommissionCostID = AppGlobal.StrToLong(row["CommisionCostID"].ToString());
                            if (nCommissionCostID != 0)
                            {
                                lAmount = AppGlobal.StrToDec(row["SumCommissPaidAmount"].ToString());
                                lAmountLF = 0;
                                new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                                    sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCommissionCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);
                            }
                        }
                        else
                        {
                            lAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                            lAmountLF = 0;
                            // Property offset rows add the main and commission amounts into
                            // lMainPrec and write no line.
                            lMainPrec = lMainPrec + lAmount;
                            nCommissionCostID = AppGlobal.StrToLong(row["CommisionCostID"].ToString());
                            if (nCommissionCostID != 0)
                            {
                                lAmount = AppGlobal.StrToDec(row["SumCommissPaidAmount"].ToString());
                                lAmountLF = 0;
                                lMainPrec = lMainPrec + lAmount;
                            }
                        }
                    }
                    datafilePrec.Dispose();

                    DataTable datafileRefund = new BusinRule.VelneRo(sSQLConnStr).
                        UFVoucher_Head_FeesCust_PrecRefundFilter(nCommID, StartDate, EndDate, sSource_Document_ID, i);
                    foreach (DataRow row in datafileRefund.Rows)
                    {
                        nIsProperty = AppGlobal.StrToInt(row["IsProperty"].ToString());
                        if (nIsProperty == 0)
                        {
                            // Offset refunds use 10 for House and 9 otherwise. Their detail lines
                            // take the absolute amount, so -30 is written as 30, while the
                            // property branch adds amounts into lMainPrecA with their sign kept.
                            if (sCommKind == TypeRule.TWCommKind.House)
                            {
                                nSummaryType = 10;
                            }
                            else
                            {
                                nSummaryType = 9;
                            }
                            sChargeMode = row["ChargeMode"].ToString();
                            nCustID = AppGlobal.StrToLong(row["CustID"].ToString());
                            nRoomID = AppGlobal.StrToLong(row["RoomID"].ToString());
                            sFeesStartDate = AppGlobal.StrDateToDate(row["FeesStartDate"].ToString());
                            sFeesEndDate = AppGlobal.StrDateToDate(row["FeesEndDate"].ToString());
                            nCostID = AppGlobal.StrToLong(row["CostID"].ToString());

                            lAmount = System.Math.Abs(AppGlobal.StrToDec(row["SumPaidAmount"].ToString()));
                            lAmountLF = 0;
                            new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                                sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);

                            nCommissionCostID = AppGlobal.StrToLong(row["CommisionCostID"].ToString());
                            if (nCommissionCostID != 0)
                            {
                                lAmount = System.Math.Abs(AppGlobal.StrToDec(row["SumCommissPaidAmount"].ToString()));
                                lAmountLF = 0;
                                new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                                    sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCommissionCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);
                            }
                        }
                        else
                        {
                            lAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                            lAmountLF = 0;
                            lMainPrecA = lMainPrecA + lAmount;
                            nCommissionCostID = AppGlobal.StrToLong(row["CommisionCostID"].ToString());
                            if (nCommissionCostID != 0)
                            {
                                lAmount = AppGlobal.StrToDec(row["SumCommissPaidAmount"].ToString());
                                lAmountLF = 0;
                                lMainPrecA = lMainPrecA + lAmount;
                            }
                        }
                    }
                    datafileRefund.Dispose();
                }

                //退租
                datafile = new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_RefundFilter(nCommID, StartDate, EndDate, sSource_Document_ID);
                // Refunds: IsProperty 0 rows give type 9 lines of SumRefundAmount with the sign
                // kept, plus a commission line under CommisionCostID; refund late fees only go
                // into lMainRefundLF.
                foreach (DataRow row in datafile.Rows)
                {
                    nIsProperty = AppGlobal.StrToInt(row["IsProperty"].ToString());
                    if (nIsProperty == 0)
                    {
                        nSummaryType = 9;
                        sChargeMode = row["ChargeMode"].ToString();
                        nCustID = AppGlobal.StrToLong(row["CustID"].ToString());
                        nRoomID = AppGlobal.StrToLong(row["RoomID"].ToString());
                        sFeesStartDate = AppGlobal.StrDateToDate(row["FeesStartDate"].ToString());
                        sFeesEndDate = AppGlobal.StrDateToDate(row["FeesEndDate"].ToString());
                        nCostID = AppGlobal.StrToLong(row["CostID"].ToString());

                        lRefund = AppGlobal.StrToDec(row["SumRefundAmount"].ToString());
                        lRefundLF = AppGlobal.StrToDec(row["SumRefundLateFeeAmount"].ToString());
                        lMainRefund = lMainRefund + lRefund;
                        lMainRefundLF = lMainRefundLF + lRefundLF;

                        lAmount = lRefund;
                        new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                            sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);

                        nCommissionCostID = AppGlobal.StrToLong(row["CommisionCostID"].ToString());
                        if (nCommissionCostID != 0)
                        {
                            lRefund = AppGlobal.StrToDec(row["SumCommissRefundAmount"].ToString());
                            lRefundLF = AppGlobal.StrToDec(row["SumCommissRefundLateFeeAmount"].ToString());
                            lMainRefund = lMainRefund + lRefund;
                            lMainRefundLF = lMainRefundLF + lRefundLF;

                            lAmount = lRefund;
                            new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                                sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCommissionCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);
                        }
                    }
                    else
                    {
                        // Property refund rows only add into lMainRefundA and lMainRefundLFA, for
                        // both the main and the commission amounts.
                        lRefund = AppGlobal.StrToDec(row["SumRefundAmount"].ToString());
                        lRefundLF = AppGlobal.StrToDec(row["SumRefundLateFeeAmount"].ToString());
                        lMainRefundA = lMainRefundA + lRefund;
                        lMainRefundLFA = lMainRefundLFA + lRefundLF;

                        nCommissionCostID = AppGlobal.StrToLong(row["CommisionCostID"].ToString());
                        if (nCommissionCostID != 0)
                        {
                            lRefund = AppGlobal.StrToDec(row["SumCommissRefundAmount"].ToString());
                            lRefundLF = AppGlobal.StrToDec(row["SumCommissRefundLateFeeAmount"].ToString());
                            lMainRefundA = lMainRefundA + lRefund;
                            lMainRefundLFA = lMainRefundLFA + lRefundLF;
                        }
                    }
                }
                datafile.Dispose();

                //支付方式
                datafile = new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_ModeFilter(nCRID);
                // Payment modes: the first query is by the head id nCRID rather than by community
                // and dates, and it runs after every detail section above. Each row gives a type 7
                // line with no customer, room, cost or dates.
                foreach (DataRow row in datafile.Rows)
                {
                    nSummaryType = 7;
                    sChargeMode = row["ChargeMode"].ToString();
                    nCustID = 0;
                    nRoomID = 0;
                    sFeesStartDate = "";
                    sFeesEndDate = "";
                    nCostID = 0;
                    lAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                    lAmountLF = 0;
                    new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                        sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);
                }
                datafile.Dispose();

                // A second set of type 7 lines comes from the paid-mode query over the community
                // and date range.
                datafile = new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_PaidModeFilter(nCommID, StartDate, EndDate, sSource_Document_ID);
                foreach (DataRow row in datafile.Rows)
                {
                    nSummaryType = 7;
                    sChargeMode = row["ChargeMode"].ToString();
                    nCustID = 0;
                    nRoomID = 0;
                    sFeesStartDate = "";
                    sFeesEndDate = "";
                    nCostID = 0;
                    lAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                    lAmountLF = 0;
                    new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                        sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);
                }
                datafile.Dispose();

                // UpAll runs once over the whole head, and only when the head call returned a
                // nonzero id; VID still takes nCRID even when it is 0.
                if (nCRID != 0)
                {
                    new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_UpAll(nCRID, nOrganSelf);
                }

                // VID, Percent and Result are assigned before State becomes 2, which is the value
                // the page waits for before it reads VID.
                VID = nCRID;
                Percent = 100;
                Result = true;
                State = 2;
            }
            catch (Exception ex)
            {
                // The error is logged with ReqPath, which the caller sets. ErrMsg keeps the
                // message for the page, and Percent drops back to 0.
                AppGlobal.LogError(ex, ReqPath);
                ErrMsg = ex.Message;
                ErrorTime = DateTime.Now;
                Percent = 0;
                State = 3;//执行错误
            }
            finally
            {
                // FinishTime is stamped after both success and failure.
                FinishTime = DateTime.Now;
            }
        }
        #endregion
    }
}
