/*
 * Runs a background statistics job over meter readings and prepayment movements, and reports its
 * progress through public fields that another thread can poll. A caller first sets the connection
 * string, community, building, charge type, date range and date-type fields, then calls dowork.
 * dowork runs a fixed chain of VelneRo calls: a meter calculation, an initialisation, one detail
 * call per meter row, then many query-and-write passes. Each pass reads grouped rows and sends
 * every amount through HSPR_CustomerMeterPreStatistics_MultiInsUpdate, and a summary update runs
 * last. State, Percent, strHit, ErrMsg and the timestamps are the only outputs, and an exception
 * at any step ends the chain and is recorded in them.
 */
using System;
using System.Data;

namespace Libraries
{
    public class workMeterPreStat
    {
        /// <summary>
        /// Holds its previous value while the job runs and is set only at the end of dowork: to
        /// BgWorkState.完成 after every step succeeds, or to BgWorkState.发生错误 after an exception.
        /// </summary>
        public int State = 0;
        /// <summary>
        /// Progress from 0 to 100, recomputed after each step of dowork. The finally block sets it
        /// back to 0, so a poller reads 0 once the job has ended, whichever way it ended.
        /// </summary>
        public int Percent = 0;
        public bool Result = false;
        /// <summary>
        /// Status label for the step now running. dowork clears it at the start but not at the end,
        /// so it keeps the last label reached, including after an error.
        /// </summary>
        public string strHit = "";
        public DateTime StartTime; //多线程启动时间
        public DateTime FinishTime; //多线程结束时间
        public DateTime ErrorTime; //多线程报错时间

        /// <summary>
        /// Every database step in dowork builds a new VelneRo instance from this string, so it must
        /// be set before dowork is called.
        /// </summary>
        public string SQLConnStr;
        public int iCommID;
        public string UserCode;
        public int iSerialNum;
        /// <summary>
        /// Building filter that is passed to the meter list query, the calculation, the
        /// initialisation and every query pass; it defaults to 0 when the caller leaves it unset.
        /// </summary>
        public int iBuildSNum = 0;
        /// <summary>
        /// The period bounds are passed unchanged as strings to each call that takes them. Within
        /// the IsProperty loop, only the account-balance query receives no dates.
        /// </summary>
        public string strStatStartDate;
        public string strStatEndDate;
        /// <summary>
        /// Only the meter list filter, the calculation and the per-meter detail call use this
        /// value.
        /// </summary>
        public int iDateType;
        /// <summary>
        /// Charge-type filter passed alongside iBuildSNum to the same calls; it defaults to 0 when
        /// unset.
        /// </summary>
        public long iChargeTypeID = 0;

        public int DataCount;
        /// <summary>
        /// Holds the message of the exception that stopped dowork. A later successful run does not
        /// clear it.
        /// </summary>
        public string ErrMsg;
        /// <summary>
        /// Passed to AppGlobal.LogError together with the exception when a step fails.
        /// </summary>
        public string ReqPath;

        /// <summary>
        /// 核心工作方法
        /// </summary>
        public void dowork()
        {
            // Total number of progress steps: one per meter row plus three fixed steps
            // (calculation, initialisation, summary update).
            Decimal hitNum;
            try
            {
                //设置计数

                Int32 i = 0;
                long CustomerID = 0;
                String sMeterSign = "";
                String sLastMeterSign = "";
                String strMinListDate = "1900-1-1";
                String strMaxListDate = "1900-1-1";
                // Cleared so that a rerun on the same object starts with no label left over from
                // an earlier run.
                strHit = "";
                String strPayWay = "";
                // Set to 2 or 3 before the later query passes. Its text form is the filter value
                // those queries receive, and it decides which pair of labels the rows get:
                // InPrec/InOffset for 2, AftPrec/AftOffset for 3.
                int iIsPaid = 0;
                // Starts at 0, which is the value the totals query receives. The loop below sets
                // it to 0 and then 1, and the passes after the loop reset it to 0.
                int iIsProperty = 0;
                // Passed as the field argument of every MultiInsUpdate call. It is PaidAmount for
                // the totals pass and PayAmount for every pass after it.
                String strField = "";

                long CustID = 0;
                long RoomID = 0;
                long CostID = 0;
                decimal SumPaidAmount = 0;
                // Second cost id read from each row. When nonzero, it causes an extra write of the
                // row's commission amount under this id.
                long CommisionCostID = 0;
                long iResult = 0;
                int iRowIsProperty = 0;


                //读取本次计算的单元列表
                DataTable dt = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterResult_MonthFilter(this.iCommID, this.iBuildSNum, this.iChargeTypeID, strStatStartDate, strStatEndDate, this.iDateType);

                // Each row of dt is one meter to detail, and the row count sets how many progress
                // steps the job has.
                int iCount = dt.Rows.Count;

                // With 5 meters hitNum is 8, so Percent goes 12, 25, 38, 50, 62, 75, 88, 100,
                // because Convert.ToInt32 rounds halves to even (12.5 becomes 12, 37.5 becomes
                // 38). With no meters hitNum is 3 and Percent goes 33, 67, 100.
                hitNum = Convert.ToDecimal(iCount + 3);
                //工作1 执行抄表统计计算
                strHit = "正在抄表计算";
                // i counts completed steps. It is raised before each step and Percent is
                // recomputed after the step returns, so Percent never counts a step that is still
                // running.
                i++;
                //调用抄表计算存储过程
                new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterResult_Calc(this.iCommID, this.iBuildSNum, this.iChargeTypeID, strStatStartDate, strStatEndDate, this.iDateType);
                this.Percent = Convert.ToInt32((Decimal)i / hitNum*100);

                 //工作1 执行抄表统计明细初始化
                strHit = "正在初始化";
                i++;
                // Runs after the calculation and before the per-meter details. It is the setup
                // call that receives UserCode, and every later detail, write and summary call
                // passes the same UserCode.
                new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_Init(this.iCommID, this.UserCode, this.iBuildSNum, this.iChargeTypeID, strStatStartDate, strStatEndDate);
                this.Percent = Convert.ToInt32((Decimal)i / hitNum * 100);

                
                // This label stays in place through the per-meter loop and through all the write
                // passes that follow, until the summary step replaces it.
                strHit = "正在计算明细";

                //统计明细表数据
                foreach (DataRow drTmp in dt.Rows)
                {
                    i++;
                    // MeterID is read into CustomerID and passed as the meter key of the detail
                    // call. MinListDate and MaxListDate give that meter's own date span, not the
                    // job's period.
                    CustomerID = AppGlobal.StrToLong(drTmp["MeterID"].ToString());
                    sMeterSign = drTmp["MeterSign"].ToString();
                    strMinListDate = drTmp["MinListDate"].ToString();
                    strMaxListDate = drTmp["MaxListDate"].ToString();

                    sLastMeterSign = sMeterSign;
                    // One detail call per meter, each on a new VelneRo instance. An exception here
                    // skips all later steps, so no write passes and no summary update run.
                    new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_StatDetail(this.iCommID, this.UserCode, CustomerID, strMinListDate, strMaxListDate, this.iDateType);
                    this.Percent = Convert.ToInt32((Decimal)i / hitNum * 100);
                }
                dt.Dispose();

                //处理合计项
                strPayWay = "Cur";
                // The totals pass queries with the Cur value and the starting iIsProperty of 0,
                // and writes its amounts under the PaidAmount field.
                strField = "PaidAmount";
                DataTable dtTotMultiPaid = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiPaidFilter(this.iCommID, this.iBuildSNum, this.iChargeTypeID, strStatStartDate, strStatEndDate, strPayWay, iIsProperty);
                foreach (DataRow drTmp in dtTotMultiPaid.Rows)
                {
                    iRowIsProperty = AppGlobal.StrToInt(drTmp["IsProperty"].ToString());
                    // Only rows whose IsProperty is 0 are written. Rows with any other value are
                    // skipped entirely, including their commission amount.
                    if (iRowIsProperty == 0)
                    {
                        CustID = AppGlobal.StrToLong(drTmp["CustID"].ToString());
                        RoomID = AppGlobal.StrToLong(drTmp["RoomID"].ToString());
                        CostID = AppGlobal.StrToLong(drTmp["CostID"].ToString());
                        SumPaidAmount = AppGlobal.StrToDec(drTmp["SumPaidAmount"].ToString());
                        strPayWay = "Cur";
                        iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CostID, strPayWay, strField, SumPaidAmount);
                        CommisionCostID = AppGlobal.StrToLong(drTmp["CommisionCostID"].ToString());
                        // A nonzero CommisionCostID adds a second write of SumCommissPaidAmount
                        // under that id, with the same customer, room and label. Unlike the passes
                        // in the loop below, this pass does not check CostID first.
                        if (CommisionCostID != 0)
                        {
                            SumPaidAmount = AppGlobal.StrToDec(drTmp["SumCommissPaidAmount"].ToString());
                            strPayWay = "Cur";
                            iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CommisionCostID, strPayWay, strField, SumPaidAmount);
                        }
                    }
                }
                dtTotMultiPaid.Dispose();

                //处理明细
                strField = "PayAmount";
                // Every pass below runs twice, first with iIsProperty 0 and then with 1. Each
                // query filters on that flag, and rows from both rounds go through the same write
                // call.
                for (Int32 j = 0; j <= 1; j++)
                {
                    iIsProperty = j;
                    strPayWay = "";

                    //统计=-预存核算都为账户余额的
                    DataTable dtMultiPaid = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiPayPrecAccountStat(this.iCommID, this.iBuildSNum, this.iChargeTypeID, iIsProperty);
                    // The account-balance pass takes neither a date range nor a pay-way value;
                    // each of its rows is written under NowPrec.
                    foreach (DataRow drTmp in dtMultiPaid.Rows)
                    {
                        CustID = AppGlobal.StrToLong(drTmp["CustID"].ToString());
                        RoomID = AppGlobal.StrToLong(drTmp["RoomID"].ToString());
                        CostID = AppGlobal.StrToLong(drTmp["CostID"].ToString());
                        SumPaidAmount = AppGlobal.StrToDec(drTmp["SumPaidAmount"].ToString());
                        strPayWay = "NowPrec";
                        iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CostID, strPayWay, strField, SumPaidAmount);
                        CommisionCostID = AppGlobal.StrToLong(drTmp["CommisionCostID"].ToString());
                        // A row with CostID 0 never gets a commission write, even when it carries
                        // a CommisionCostID: CostID 0 with CommisionCostID 17 produces one write,
                        // not two. Every pass in this loop applies this rule.
                        if (CostID == 0)
                        {
                            CommisionCostID = 0;
                        }
                        if (CommisionCostID != 0)
                        {
                            SumPaidAmount = AppGlobal.StrToDec(drTmp["SumCommissPaidAmount"].ToString());
                            strPayWay = "NowPrec";
                            iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CommisionCostID, strPayWay, strField, SumPaidAmount);
                        }
                    }
                    dtMultiPaid.Dispose();

                    //费项本期缴费,
                    iIsPaid = 2;
                    // strPayWay first carries the iIsPaid value into the query and is then
                    // overwritten with a label inside the row loop. It must therefore be reset
                    // from iIsPaid before each query, as every later pass does.
                    strPayWay = iIsPaid.ToString();
                    DataTable dtMultiPrecPaid = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiPayPrecPaidStat(this.iCommID, this.iBuildSNum, this.iChargeTypeID, strStatStartDate, strStatEndDate, strPayWay, iIsProperty);
                    foreach (DataRow drTmp in dtMultiPrecPaid.Rows)
                    {
                        CustID = AppGlobal.StrToLong(drTmp["CustID"].ToString());
                        RoomID = AppGlobal.StrToLong(drTmp["RoomID"].ToString());
                        CostID = AppGlobal.StrToLong(drTmp["CostID"].ToString());
                        SumPaidAmount = AppGlobal.StrToDec(drTmp["SumPaidAmount"].ToString());
                        // Paid rows with filter value 2 are written under InPrec, and their
                        // commission amounts use the same label.
                        strPayWay = "InPrec";
                        iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CostID, strPayWay, strField, SumPaidAmount);
                        CommisionCostID = AppGlobal.StrToLong(drTmp["CommisionCostID"].ToString());
                        if (CostID == 0)
                        {
                            CommisionCostID = 0;
                        }
                        if (CommisionCostID != 0)
                        {
                            SumPaidAmount = AppGlobal.StrToDec(drTmp["SumCommissPaidAmount"].ToString());
                            strPayWay = "InPrec";
                            iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CommisionCostID, strPayWay, strField, SumPaidAmount);
                        }
                    }
                    dtMultiPrecPaid.Dispose();


                    //本期费项退款,
                    strPayWay = iIsPaid.ToString();
                    // Refund rows share the InPrec label with payments and are written with
                    // SumPaidAmount exactly as the query returns it, without negation, so the sign
                    // comes from the query.
                    DataTable dtMultiPrecRedund = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiPayPrecRefundStat(this.iCommID, this.iBuildSNum, this.iChargeTypeID, strStatStartDate, strStatEndDate, strPayWay, iIsProperty);
                    foreach (DataRow drTmp in dtMultiPrecRedund.Rows)
                    {
                        CustID = AppGlobal.StrToLong(drTmp["CustID"].ToString());
                        RoomID = AppGlobal.StrToLong(drTmp["RoomID"].ToString());
                        CostID = AppGlobal.StrToLong(drTmp["CostID"].ToString());
                        SumPaidAmount = AppGlobal.StrToDec(drTmp["SumPaidAmount"].ToString());
                        strPayWay = "InPrec";
                        iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CostID, strPayWay, strField, SumPaidAmount);
                        CommisionCostID = AppGlobal.StrToLong(drTmp["CommisionCostID"].ToString());
                        if (CostID == 0)
                        {
                            CommisionCostID = 0;
                        }
                        if (CommisionCostID != 0)
                        {
                            SumPaidAmount = AppGlobal.StrToDec(drTmp["SumCommissPaidAmount"].ToString());
                            strPayWay = "InPrec";
                            iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CommisionCostID, strPayWay, strField, SumPaidAmount);
                        }
                    }
                    dtMultiPrecRedund.Dispose();


                    //费项本期抵扣

                    strPayWay = iIsPaid.ToString();
                    // Offset rows with filter value 2 are written under InOffset, with their
                    // amounts left as returned.
                    DataTable dtMultiPrecInOffset = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiPayOffsetPreStat(this.iCommID, this.iBuildSNum, this.iChargeTypeID, strStatStartDate, strStatEndDate, strPayWay, iIsProperty);
                    foreach (DataRow drTmp in dtMultiPrecInOffset.Rows)
                    {
                        CustID = AppGlobal.StrToLong(drTmp["CustID"].ToString());
                        RoomID = AppGlobal.StrToLong(drTmp["RoomID"].ToString());
                        CostID = AppGlobal.StrToLong(drTmp["CostID"].ToString());
                        SumPaidAmount = AppGlobal.StrToDec(drTmp["SumPaidAmount"].ToString());
                        strPayWay = "InOffset";
                        iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CostID, strPayWay, strField, SumPaidAmount);
                        CommisionCostID = AppGlobal.StrToLong(drTmp["CommisionCostID"].ToString());
                        if (CostID == 0)
                        {
                            CommisionCostID = 0;
                        }
                        if (CommisionCostID != 0)
                        {
                            SumPaidAmount = AppGlobal.StrToDec(drTmp["SumCommissPaidAmount"].ToString());
                            strPayWay = "InOffset";
                            iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CommisionCostID, strPayWay, strField, SumPaidAmount);
                        }
                    }
                    dtMultiPrecInOffset.Dispose();

                    //本期费项抵扣明细表中状态为删除的,即直接抵扣产生的数据
                    strPayWay = iIsPaid.ToString();
                    DataTable dtMultiPrecInOffsetDel = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiPayOffsetPreDelStat(this.iCommID, this.iBuildSNum, this.iChargeTypeID, strStatStartDate, strStatEndDate, strPayWay, iIsProperty);
                    foreach (DataRow drTmp in dtMultiPrecInOffsetDel.Rows)
                    {
                        CustID = AppGlobal.StrToLong(drTmp["CustID"].ToString());
                        RoomID = AppGlobal.StrToLong(drTmp["RoomID"].ToString());
                        CostID = AppGlobal.StrToLong(drTmp["CostID"].ToString());
                        // Rows from the deleted-offset query are negated before writing: a
                        // returned 150.00 is written as -150.00 under InOffset, and the commission
                        // amount is negated in the same way.
                        SumPaidAmount = Decimal.Zero - AppGlobal.StrToDec(drTmp["SumPaidAmount"].ToString());
                        strPayWay = "InOffset";
                        iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CostID, strPayWay, strField, SumPaidAmount);
                        CommisionCostID = AppGlobal.StrToLong(drTmp["CommisionCostID"].ToString());
                        if (CostID == 0)
                        {
                            CommisionCostID = 0;
                        }
                        if (CommisionCostID != 0)
                        {
                            SumPaidAmount = Decimal.Zero - AppGlobal.StrToDec(drTmp["SumCommissPaidAmount"].ToString());
                            strPayWay = "InOffset";
                            iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CommisionCostID, strPayWay, strField, SumPaidAmount);
                        }
                    }
                    dtMultiPrecInOffsetDel.Dispose();


                    //费项往前预存缴纳的

                    iIsPaid = 3;
                    // From here the paid, refund, offset and deleted-offset passes repeat with
                    // filter value 3, writing under AftPrec and AftOffset instead of InPrec and
                    // InOffset.
                    strPayWay = iIsPaid.ToString();
                    DataTable dtMultiAftPrecPaid = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiPayPrecPaidStat(this.iCommID, this.iBuildSNum, this.iChargeTypeID, strStatStartDate, strStatEndDate, strPayWay, iIsProperty);
                    foreach (DataRow drTmp in dtMultiAftPrecPaid.Rows)
                    {
                        CustID = AppGlobal.StrToLong(drTmp["CustID"].ToString());
                        RoomID = AppGlobal.StrToLong(drTmp["RoomID"].ToString());
                        CostID = AppGlobal.StrToLong(drTmp["CostID"].ToString());
                        SumPaidAmount = AppGlobal.StrToDec(drTmp["SumPaidAmount"].ToString());
                        strPayWay = "AftPrec";
                        iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CostID, strPayWay, strField, SumPaidAmount);
                        CommisionCostID = AppGlobal.StrToLong(drTmp["CommisionCostID"].ToString());
                        if (CostID == 0)
                        {
                            CommisionCostID = 0;
                        }
                        if (CommisionCostID != 0)
                        {
                            SumPaidAmount = AppGlobal.StrToDec(drTmp["SumCommissPaidAmount"].ToString());
                            strPayWay = "AftPrec";
                            iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CommisionCostID, strPayWay, strField, SumPaidAmount);
                        }
                    }
                    dtMultiAftPrecPaid.Dispose();

                    //费项往前预存退款的

                    strPayWay = iIsPaid.ToString();
                    // As with filter value 2, refunds share the AftPrec label with payments and
                    // keep the sign the query returns.
                    DataTable dtMultiAftPrecRedund = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiPayPrecRefundStat(this.iCommID, this.iBuildSNum, this.iChargeTypeID, strStatStartDate, strStatEndDate, strPayWay, iIsProperty);
                    foreach (DataRow drTmp in dtMultiAftPrecRedund.Rows)
                    {
                        CustID = AppGlobal.StrToLong(drTmp["CustID"].ToString());
                        RoomID = AppGlobal.StrToLong(drTmp["RoomID"].ToString());
                        CostID = AppGlobal.StrToLong(drTmp["CostID"].ToString());
                        SumPaidAmount = AppGlobal.StrToDec(drTmp["SumPaidAmount"].ToString());
                        strPayWay = "AftPrec";
                        iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CostID, strPayWay, strField, SumPaidAmount);
                        CommisionCostID = AppGlobal.StrToLong(drTmp["CommisionCostID"].ToString());
                        if (CostID == 0)
                        {
                            CommisionCostID = 0;
                        }
                        if (CommisionCostID != 0)
                        {
                            SumPaidAmount = AppGlobal.StrToDec(drTmp["SumCommissPaidAmount"].ToString());
                            strPayWay = "AftPrec";
                            iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CommisionCostID, strPayWay, strField, SumPaidAmount);
                        }
                    }
                    dtMultiAftPrecRedund.Dispose();


                    //费项往前预存费项往前抵扣

                    strPayWay = iIsPaid.ToString();
                    // The same offset query used for value 2, now filtered with 3; its rows are
                    // labelled AftOffset.
                    DataTable dtMultiAftPrecInOffset = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiPayOffsetPreStat(this.iCommID, this.iBuildSNum, this.iChargeTypeID, strStatStartDate, strStatEndDate, strPayWay, iIsProperty);
                    foreach (DataRow drTmp in dtMultiAftPrecInOffset.Rows)
                    {
                        CustID = AppGlobal.StrToLong(drTmp["CustID"].ToString());
                        RoomID = AppGlobal.StrToLong(drTmp["RoomID"].ToString());
                        CostID = AppGlobal.StrToLong(drTmp["CostID"].ToString());
                        SumPaidAmount = AppGlobal.StrToDec(drTmp["SumPaidAmount"].ToString());
                        strPayWay = "AftOffset";
                        iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CostID, strPayWay, strField, SumPaidAmount);
                        CommisionCostID = AppGlobal.StrToLong(drTmp["CommisionCostID"].ToString());
                        if (CostID == 0)
                        {
                            CommisionCostID = 0;
                        }
                        if (CommisionCostID != 0)
                        {
                            SumPaidAmount = AppGlobal.StrToDec(drTmp["SumCommissPaidAmount"].ToString());
                            strPayWay = "AftOffset";
                            iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CommisionCostID, strPayWay, strField, SumPaidAmount);
                        }
                    }
                    dtMultiAftPrecInOffset.Dispose();

                    //费项往前预存抵扣明细表中状态为删除的,即直接抵扣产生的数据

                    strPayWay = iIsPaid.ToString();
                    DataTable dtMultiAftPrecInOffsetDel = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiPayOffsetPreDelStat(this.iCommID, this.iBuildSNum, this.iChargeTypeID, strStatStartDate, strStatEndDate, strPayWay, iIsProperty);
                    foreach (DataRow drTmp in dtMultiAftPrecInOffsetDel.Rows)
                    {
                        CustID = AppGlobal.StrToLong(drTmp["CustID"].ToString());
                        RoomID = AppGlobal.StrToLong(drTmp["RoomID"].ToString());
                        CostID = AppGlobal.StrToLong(drTmp["CostID"].ToString());
                        // Negated the same way as the value-2 deleted offsets: 40.00 returned
                        // becomes -40.00 under AftOffset.
                        SumPaidAmount = Decimal.Zero - AppGlobal.StrToDec(drTmp["SumPaidAmount"].ToString());
                        strPayWay = "AftOffset";
                        iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CostID, strPayWay, strField, SumPaidAmount);
                        CommisionCostID = AppGlobal.StrToLong(drTmp["CommisionCostID"].ToString());
                        if (CostID == 0)
                        {
                            CommisionCostID = 0;
                        }
                        if (CommisionCostID != 0)
                        {
                            SumPaidAmount = Decimal.Zero - AppGlobal.StrToDec(drTmp["SumCommissPaidAmount"].ToString());
                            strPayWay = "AftOffset";
                            iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CommisionCostID, strPayWay, strField, SumPaidAmount);
                        }
                    }
                    // iIsPaid is still 3 at the end of each round. The next round's account pass
                    // does not use it, and that round's paid pass sets it back to 2.
                    dtMultiAftPrecInOffsetDel.Dispose();
                }

                //处理一般缴费的，不区分本期或往前预存缴费款项
                iIsProperty = 0;
                // After the loop, the passes call the plural Stats queries once with iIsProperty
                // 0. Each row is written only when SumPaidAmount is nonzero and CostID is
                // positive, and none of these passes adds a commission write.
                CostID = 0;
                strPayWay = "";
                // Unlike the account pass inside the loop, this query receives the date range and
                // the pay-way value.
                DataTable dtMultiPaidAccount = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiPayPrecAccountStats(this.iCommID, this.iBuildSNum, this.iChargeTypeID, strStatStartDate, strStatEndDate, strPayWay, iIsProperty);
                foreach (DataRow drTmp in dtMultiPaidAccount.Rows)
                {
                    CustID = AppGlobal.StrToLong(drTmp["CustID"].ToString());
                    RoomID = AppGlobal.StrToLong(drTmp["RoomID"].ToString());
                    CostID = AppGlobal.StrToLong(drTmp["CostID"].ToString());
                    SumPaidAmount = AppGlobal.StrToDec(drTmp["SumPaidAmount"].ToString());
                    // A row with CostID 0, a negative CostID, or an amount of 0 is skipped; a row
                    // with CostID 12 and amount 80.00 is written under NowPrec.
                    if (SumPaidAmount != Decimal.Zero && CostID > 0)
                    {
                        strPayWay = "NowPrec";
                        iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CostID, strPayWay, strField, SumPaidAmount);
                    }
                }
                dtMultiPaidAccount.Dispose();

                //费项本期缴费,
                CostID = 0;
                // Filter value 2 again drives the InPrec and InOffset passes, now through the
                // Stats queries.
                iIsPaid = 2;
                strPayWay = iIsPaid.ToString();
                DataTable dtMultiPrecPaidStats = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiPayPrecPaidStats(this.iCommID, this.iBuildSNum, this.iChargeTypeID, strStatStartDate, strStatEndDate, strPayWay, iIsProperty);
                foreach (DataRow drTmp in dtMultiPrecPaidStats.Rows)
                {
                    CustID = AppGlobal.StrToLong(drTmp["CustID"].ToString());
                    RoomID = AppGlobal.StrToLong(drTmp["RoomID"].ToString());
                    CostID = AppGlobal.StrToLong(drTmp["CostID"].ToString());
                    SumPaidAmount = AppGlobal.StrToDec(drTmp["SumPaidAmount"].ToString());
                    if (SumPaidAmount != Decimal.Zero && CostID > 0)
                    {
                        strPayWay = "InPrec";
                        iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CostID, strPayWay, strField, SumPaidAmount);
                    }
                }
                dtMultiPrecPaidStats.Dispose();

                //本期费项抵扣,
                strPayWay = iIsPaid.ToString();
                // strPayWay was overwritten with InPrec by any row written above, so it is reset
                // here before the offset query.
                DataTable dtMultiPrecInOffsetStats = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiPayOffsetPreStats(this.iCommID, this.iBuildSNum, this.iChargeTypeID, strStatStartDate, strStatEndDate, strPayWay, iIsProperty);
                foreach (DataRow drTmp in dtMultiPrecInOffsetStats.Rows)
                {
                    CustID = AppGlobal.StrToLong(drTmp["CustID"].ToString());
                    RoomID = AppGlobal.StrToLong(drTmp["RoomID"].ToString());
                    CostID = AppGlobal.StrToLong(drTmp["CostID"].ToString());
                    SumPaidAmount = AppGlobal.StrToDec(drTmp["SumPaidAmount"].ToString());
                    if (SumPaidAmount != Decimal.Zero && CostID > 0)
                    {
                        strPayWay = "InOffset";
                        iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CostID, strPayWay, strField, SumPaidAmount);
                    }
                }
                dtMultiPrecInOffsetStats.Dispose();

                //本期费项抵扣明细表中状态为删除的,即直接抵扣产生的数据
                strPayWay = iIsPaid.ToString();
                DataTable dtMultiPrecInOffsetDelStats = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiPayOffsetPreDelStats(this.iCommID, this.iBuildSNum, this.iChargeTypeID, strStatStartDate, strStatEndDate, strPayWay, iIsProperty);
                foreach (DataRow drTmp in dtMultiPrecInOffsetDelStats.Rows)
                {
                    CustID = AppGlobal.StrToLong(drTmp["CustID"].ToString());
                    RoomID = AppGlobal.StrToLong(drTmp["RoomID"].ToString());
                    CostID = AppGlobal.StrToLong(drTmp["CostID"].ToString());
                    // The amount is negated before the nonzero check, which does not change the
                    // result of that check: 0 negated is still 0 and the row is skipped.
                    SumPaidAmount = Decimal.Zero - AppGlobal.StrToDec(drTmp["SumPaidAmount"].ToString());
                    if (SumPaidAmount != Decimal.Zero && CostID > 0)
                    {
                        strPayWay = "InOffset";
                        iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CostID, strPayWay, strField, SumPaidAmount);
                    }

                }
                dtMultiPrecInOffsetDelStats.Dispose();

                //费项往前预存缴纳的

                iIsPaid = 3;
                // Filter value 3 drives the AftPrec and AftOffset Stats passes, with the same skip
                // rule for zero amounts and non-positive CostID.
                strPayWay = iIsPaid.ToString();
                DataTable dtMultiAftPrecPaidStats = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiPayPrecPaidStats(this.iCommID, this.iBuildSNum, this.iChargeTypeID, strStatStartDate, strStatEndDate, strPayWay, iIsProperty);
                foreach (DataRow drTmp in dtMultiAftPrecPaidStats.Rows)
                {
                    CustID = AppGlobal.StrToLong(drTmp["CustID"].ToString());
                    RoomID = AppGlobal.StrToLong(drTmp["RoomID"].ToString());
                    CostID = AppGlobal.StrToLong(drTmp["CostID"].ToString());
                    SumPaidAmount = AppGlobal.StrToDec(drTmp["SumPaidAmount"].ToString());
                    if (SumPaidAmount != Decimal.Zero && CostID > 0)
                    {
                        strPayWay = "AftPrec";
                        iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CostID, strPayWay, strField, SumPaidAmount);
                    }
                }
                dtMultiAftPrecPaidStats.Dispose();

                //往前预存费项往前抵扣
                strPayWay = iIsPaid.ToString();
                DataTable dtMultiAftPrecInOffsetStats = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiPayOffsetPreStats(this.iCommID, this.iBuildSNum, this.iChargeTypeID, strStatStartDate, strStatEndDate, strPayWay, iIsProperty);
                foreach (DataRow drTmp in dtMultiAftPrecInOffsetStats.Rows)
                {
                    CustID = AppGlobal.StrToLong(drTmp["CustID"].ToString());
                    RoomID = AppGlobal.StrToLong(drTmp["RoomID"].ToString());
                    CostID = AppGlobal.StrToLong(drTmp["CostID"].ToString());
                    SumPaidAmount = AppGlobal.StrToDec(drTmp["SumPaidAmount"].ToString());
                    if (SumPaidAmount != Decimal.Zero && CostID > 0)
                    {
                        strPayWay = "AftOffset";
                        iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CostID, strPayWay, strField, SumPaidAmount);
                    }
                }
                dtMultiAftPrecInOffsetStats.Dispose();

                //费项往前预存抵扣明细表中状态为删除的,即直接抵扣产生的数据
                strPayWay = iIsPaid.ToString();
                DataTable dtMultiAftPrecInOffsetDelStats = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiPayOffsetPreDelStats(this.iCommID, this.iBuildSNum, this.iChargeTypeID, strStatStartDate, strStatEndDate, strPayWay, iIsProperty);
                foreach (DataRow drTmp in dtMultiAftPrecInOffsetDelStats.Rows)
                {
                    CustID = AppGlobal.StrToLong(drTmp["CustID"].ToString());
                    RoomID = AppGlobal.StrToLong(drTmp["RoomID"].ToString());
                    CostID = AppGlobal.StrToLong(drTmp["CostID"].ToString());
                    // Negated like the value-2 deleted offsets and written under AftOffset when
                    // nonzero.
                    SumPaidAmount = Decimal.Zero - AppGlobal.StrToDec(drTmp["SumPaidAmount"].ToString());
                    if (SumPaidAmount != Decimal.Zero && CostID > 0)
                    {
                        strPayWay = "AftOffset";
                        iResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_MultiInsUpdate(this.iCommID, this.UserCode, strStatStartDate, strStatEndDate, CustID, RoomID, CostID, strPayWay, strField, SumPaidAmount);
                    }
                }
                dtMultiAftPrecInOffsetDelStats.Dispose();


                //工作2 执行合计计算
                strHit = "正在计算合计";
                i++;
                // The summary update runs only after every write pass has finished and takes only
                // the community and UserCode. It is the last progress step and brings Percent to
                // 100.
                new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterPreStatistics_UpdateStat(this.iCommID, this.UserCode);
                this.Percent = Convert.ToInt32((Decimal)i / hitNum * 100);

                // Reached only when no step threw; the catch block sets the error state instead.
                State = BgWorkState.完成;
            }
            catch (Exception ex)
            {
                // An exception from any step ends the job at that point. This block does not undo
                // writes already made by earlier calls.
                AppGlobal.LogError(ex, this.ReqPath);
                this.ErrMsg = ex.Message;
                this.ErrorTime = DateTime.Now;
                // Percent is zeroed here, and then again in finally.
                this.Percent = 0;
                State = BgWorkState.发生错误;
            }
            finally
            {
                // Runs on both success and failure, so FinishTime is set whenever dowork returns.
                // Percent is zeroed here too, which overwrites the 100 a successful run reached.
                this.FinishTime = DateTime.Now;
                this.Percent = 0;
            }
        }
    }
}
