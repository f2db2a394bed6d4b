/*
 * Builds a receipt-detail accounting voucher on a worker thread so the page can poll for the
 * outcome. The caller fills the public parameter fields, calls runwork, and then watches State,
 * Percent and VID. runwork refuses to start while a run is in progress, resets the progress fields
 * and starts dowork on a new thread. dowork first creates or updates the voucher head to get
 * RetVID. It then walks a fixed series of filter tables (paid, advance-paid, prepayment,
 * prepayment usage and prepayment refund in two passes, refunds, payment modes) and passes amounts
 * for each row to UFVoucher_Head_FeesCust_SecInsUpdateOne under that id. It finishes with the
 * lease and whole-voucher updates, or records the error and sets State 3.
 */
using System;
using System.Data;
using BusinessRule;
using TypeRule;
using BusinRule = BusinessRule;

namespace M_Main
{
    /// <summary>
    /// 收款明细凭证(分段，公司)的生成作业
    /// 页面设定参数后调用 runwork()，凭证在工作线程中生成；页面按 State(0 未做 1 作业中 2 完成 3 出错)刷新，完成后读 VID。
    /// 生成步骤与 UFVoucherNew/VoucherFeesDailyCustSecBrowse 的“生成会计凭证”相同。
    /// </summary>
    [Serializable]
    public class workVoucherFeesDailyCustSec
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
        /// dowork copies these parameters into locals as soon as it starts, so set them all before
        /// runwork; changing them after the copy has no effect on the run in progress.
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
        /// <summary>
        /// Parsed with StrToInt and sent to the head call; the later steps use the id that call
        /// returns, not this value.
        /// </summary>
        public string strVoucher_ID;
        /// <summary>
        /// Becomes AppBuildWork, the extra argument of every date-range filter query; null is
        /// turned into an empty string.
        /// </summary>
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
        /// Starts a run unless one is in progress; the run ends with State 2 or 3, and after that
        /// runwork can start a new one.
        /// </summary>
        public void runwork()
        {
            // The lock makes the State check and the switch to 1 one step, so two concurrent
            // callers cannot both start a worker; dowork itself never takes this lock.
            lock (this)
            {
                // A call during a run returns without any signal, and the running job keeps its
                // parameters.
                if (State == 1)
                    return;
                State = 1;
                Percent = 0;
                // Cleared so a poller cannot read the previous run's voucher id while this run is
                // in progress.
                VID = 0;
                StartTime = DateTime.Now;
                // A new Thread is a foreground thread by default, so the process waits for dowork
                // to finish before it can exit normally.
                System.Threading.Thread snd = new System.Threading.Thread(dowork);
                snd.Start();
            }
        }

        /// <summary>
        /// Runs every step in a fixed order inside one try; any exception ends the run with State
        /// 3, and this method does no rollback of calls that already finished.
        /// </summary>
        private void dowork()
        {
            try
            {
                string StartDate = strStartDate;
                string EndDate = strEndDate;
                int AppCommID = AppGlobal.StrToInt(strCommID);
                string AppCommName = strCommName;
                string AppOrganCode = strOrganCode;

                string AppCompany = strCompany;
                string AppVoucher_Type = strVoucher_Type;
                string AppFiscal_Year = strFiscal_Year;
                string AppAccounting_Period = strAccounting_Period;
                string AppEnter = strEnter;
                string AppVoucher_ID = strVoucher_ID;

                // Null is replaced by an empty string so the filter queries never receive null.
                string AppBuildWork = strChargeMode ?? "";

                string AppUserCode = strUserCode;




                string UFConnStr = SQLConnStr;

                // Per the IsComm field comment, 1 marks a community voucher and 0 a company
                // voucher; the value goes to each detail call and to UpAll.
                int IsCIRM = 0;
                if (IsComm > 0)
                {
                    IsCIRM = 1;
                }

                // An empty kind falls back to House. The kind then picks the AccWay codes in the
                // prepayment usage and prepayment refund passes.
                string CommKind = AppGlobal.GetCommKind(AppCommID, UFConnStr);
                if (CommKind == "")
                {
                    CommKind = TWCommKind.House;
                }


                // The id is parsed as an int and widened to long for the head call.
                long AppVID = AppGlobal.StrToInt(AppVoucher_ID);
                int IsProperty = 0;//0 费用 1 专项
                int AccWay = 0;

                string ChargeMode = "";
                // These locals are shared by all the loops and overwritten for each row before
                // every detail call.
                long CustID = 0, RoomID = 0, CostID = 0, CommisionCostID = 0;
                string StartTime, EndTime;
                //费用
                decimal SumPaidAmounts = 0;
                decimal SumLateFeeAmounts = 0;
                //预存
                decimal SumPrecAmounts = 0;
                decimal SumRefundAmounts = 0;
                //退款
                decimal SumRefundAmounts_all = 0;
                decimal SumRefundDelayAmounts_all = 0;
                //专项
                decimal SumPaidAmounts_all = 0;
                decimal SumLateFeeAmounts_all_all = 0;
                decimal SumPaidAmounts_all_pre = 0;
                decimal SumPaidAmounts_all_pre_yf = 0;
                decimal SumRefundAmounts_all_yf = 0;
                decimal SumRefundDelayAmounts_all_yf = 0;



                decimal SumLateFeeAmounts_all = 0;

                // Must run first: RetVID, the id it returns, is the key for every detail call, for
                // ModeFilter and for the final updates.
                long RetVID = new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_InsUpdate(AppOrganCode, AppCommID, AppUserCode, StartDate, EndDate,
                    AppCompany, AppVoucher_Type, AppFiscal_Year, AppAccounting_Period, AppVID, AppEnter);

                /*********************************************/
                //实收 start==================================
                /*********************************************/
                DataTable dtPaidFilter = new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_PaidFilter(AppCommID, StartDate, EndDate, AppBuildWork);
                // For fee rows (IsProperty 0), writes one AccWay 0 line for CostID, plus a second
                // line for CommisionCostID when that id is not 0. Example: SumPaidAmount 100,
                // CommisionCostID 12 and SumCommissPaidAmount 5 give two calls, (CostID, 100) and
                // (12, 5).
                foreach (DataRow dr in dtPaidFilter.Rows)
                {
                    IsProperty = AppGlobal.StrToInt(dr["IsProperty"].ToString());

                    if (IsProperty == 0)
                    {
                        AccWay = 0;

                        ChargeMode = dr["ChargeMode"].ToString();

                        CustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                        RoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                        StartTime = AppGlobal.StrDateToDate(dr["FeesStartDate"].ToString());
                        EndTime = AppGlobal.StrDateToDate(dr["FeesEndDate"].ToString());
                        CostID = AppGlobal.StrToLong(dr["CostID"].ToString());
                        SumPaidAmounts = AppGlobal.StrToDec(dr["SumPaidAmount"].ToString());
                        // The late fee is only added to a running total; the detail call receives
                        // the paid amount alone.
                        SumLateFeeAmounts = AppGlobal.StrToDec(dr["SumLateFeeAmount"].ToString());
                        //总应收滞纳金
                        SumLateFeeAmounts_all += SumLateFeeAmounts;

                        //实收
                        new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                            AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID,
                                CostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM);

                        // A commission id of 0 means the row has no commission part, so only one
                        // line is written.
                        CommisionCostID = AppGlobal.StrToLong(dr["CommisionCostID"].ToString());
                        if (CommisionCostID != 0)
                        {
                            // The commission line reuses the row's customer, room, period and
                            // charge mode, but takes its amounts from the commission columns.
                            SumPaidAmounts = AppGlobal.StrToDec(dr["SumCommissPaidAmount"].ToString());
                            SumLateFeeAmounts = AppGlobal.StrToDec(dr["SumCommissLateFeeAmount"].ToString());

                            //总应收滞纳金
                            SumLateFeeAmounts_all += SumLateFeeAmounts;

                            //实收
                            new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                                AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID,
                                    CommisionCostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM); 
                        }
                    }
                    else
                    {
                        // Non-fee rows take the other branch and only add paid and late-fee
                        // amounts, commission included, to the totals.
                        SumPaidAmounts = AppGlobal.StrToDec(dr["SumPaidAmount"].ToString());
                        SumLateFeeAmounts = AppGlobal.StrToDec(dr["SumLateFeeAmount"].ToString());
                        SumPaidAmounts_all += SumPaidAmounts;
                        SumLateFeeAmounts_all_all += SumLateFeeAmounts;

                        CommisionCostID = AppGlobal.StrToLong(dr["CommisionCostID"].ToString());
                        if (CommisionCostID != 0)
                        {
                            SumPaidAmounts = AppGlobal.StrToDec(dr["SumCommissPaidAmount"].ToString());
                            SumLateFeeAmounts = AppGlobal.StrToDec(dr["SumCommissLateFeeAmount"].ToString());
                            SumPaidAmounts_all += SumPaidAmounts;
                            SumLateFeeAmounts_all_all += SumLateFeeAmounts;
                        }
                    }
                }
                dtPaidFilter.Dispose();

                //预收的也是实收
                DataTable dtPaidFilterRefund = new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_AdvancePaidFilter(AppCommID, StartDate, EndDate, AppBuildWork);
                // Unlike the paid loop, this loop has no IsProperty check: every row is written as
                // an AccWay 0 line, the same as a fee row.
                foreach (DataRow dr in dtPaidFilterRefund.Rows)
                {
                    AccWay = 0;

                    ChargeMode = dr["ChargeMode"].ToString();

                    CustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                    RoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                    StartTime = AppGlobal.StrDateToDate(dr["FeesStartDate"].ToString());
                    EndTime = AppGlobal.StrDateToDate(dr["FeesEndDate"].ToString());
                    CostID = AppGlobal.StrToLong(dr["CostID"].ToString());
                    SumPaidAmounts = AppGlobal.StrToDec(dr["SumPaidAmount"].ToString());
                    SumLateFeeAmounts = AppGlobal.StrToDec(dr["SumLateFeeAmount"].ToString());
                    //总应收滞纳金
                    SumLateFeeAmounts_all += SumLateFeeAmounts;

                    //实收
                    new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                        AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID,
                            CostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM);

                    CommisionCostID = AppGlobal.StrToLong(dr["CommisionCostID"].ToString());
                    if (CommisionCostID != 0)
                    {
                        SumPaidAmounts = AppGlobal.StrToDec(dr["SumCommissPaidAmount"].ToString());
                        SumLateFeeAmounts = AppGlobal.StrToDec(dr["SumCommissLateFeeAmount"].ToString());

                        //总应收滞纳金
                        SumLateFeeAmounts_all += SumLateFeeAmounts;

                        //实收
                        new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                            AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID,
                                CommisionCostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM); 
                    }
                }
                dtPaidFilterRefund.Dispose();

                /*********************************************/
                //预存 start====================================
                /*********************************************/
                //预存
                DataTable dtPrecFilter = new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_PrecFilter(AppCommID, StartDate, EndDate, AppBuildWork);

                // For each prepayment row, the AccountWay column decides which of two amounts
                // takes the absolute value of SumPrecAmount; the other amount is set to 0.
                foreach (DataRow dr in dtPrecFilter.Rows)
                {
                    AccWay = AppGlobal.StrToInt(dr["AccountWay"].ToString());

                    CustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                    RoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                    StartTime = "";
                    EndTime = "";

                    // Example: with PreCosts and SumPrecAmount -50, the row gives one AccWay 4
                    // call for 50. With PreRefund and -30, it gives an AccWay 4 call for 0, then
                    // an AccWay 10 call for 30. Any other way gives only the AccWay 4 call for 0.
                    if (AccWay == TWAccountWay.PreCosts)
                    {
                        SumPrecAmounts = Math.Abs(AppGlobal.StrToDec(dr["SumPrecAmount"].ToString()));
                    }
                    else
                    {
                        SumPrecAmounts = 0;
                    }

                    if (AccWay == TWAccountWay.PreRefund)
                    {
                        SumRefundAmounts = Math.Abs(AppGlobal.StrToDec(dr["SumPrecAmount"].ToString()));
                    }
                    else
                    {
                        SumRefundAmounts = 0;
                    }

                    // Prepayment lines carry no cost item, and StartTime and EndTime were set to
                    // empty strings above.
                    CostID = 0;

                    AccWay = 3;
                    ChargeMode = dr["ChargeMode"].ToString();

                    // The AccWay 4 line is written for every row, even when its amount is 0.
                    AccWay = 4;
                    SumPaidAmounts = SumPrecAmounts;
                    //预存
                    new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                        AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID, CostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM);

                    // The AccWay 10 line is written only when the refund amount is not 0.
                    if (SumRefundAmounts != 0)
                    {
                        AccWay = 10;
                        SumPaidAmounts = SumRefundAmounts;
                        //预存
                        new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                            AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID, CostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM);

                    }

                }
                dtPrecFilter.Dispose();



                // Runs two passes, with i equal to 0 and then 1, passed to both filter queries.
                // Each pass handles prepayment usage and then prepayment refund, and the AccWay
                // codes are the same in both passes.
                for (int i = 0; i <= 1; i++)
                {
                    DataTable dtPrecPaidFilter = new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_PrecPaidFilter(AppCommID, StartDate, EndDate, AppBuildWork, i);

                    foreach (DataRow dr in dtPrecPaidFilter.Rows)
                    {

                        IsProperty = AppGlobal.StrToInt(dr["IsProperty"].ToString());

                        if (IsProperty == 0)
                        {
                            // For fee rows, a House community gets AccWay 4 and any other kind
                            // gets AccWay 0.
                            if (CommKind == TWCommKind.House)
                            {
                                AccWay = 4;
                            }
                            else
                            {
                                AccWay = 0;
                            }

                            ChargeMode = dr["ChargeMode"].ToString();

                            CustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                            RoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                            StartTime = AppGlobal.StrDateToDate(dr["FeesStartDate"].ToString());
                            EndTime = AppGlobal.StrDateToDate(dr["FeesEndDate"].ToString());
                            CostID = AppGlobal.StrToLong(dr["CostID"].ToString());
                            SumPaidAmounts = AppGlobal.StrToDec(dr["SumPaidAmount"].ToString());
                            // The late fee is cleared, and the detail call is given only the paid
                            // amount.
                            SumLateFeeAmounts = 0;
                            new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                                AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID,
                                    CostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM);


                            CommisionCostID = AppGlobal.StrToLong(dr["CommisionCostID"].ToString());
                            if (CommisionCostID != 0)
                            {

                                SumPaidAmounts = AppGlobal.StrToDec(dr["SumCommissPaidAmount"].ToString());
                                SumLateFeeAmounts = 0;
                                new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                                    AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID,
                                        CommisionCostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM);


                            }

                        }
                        else
                        {
                            // Non-fee rows are only added to SumPaidAmounts_all_pre; no line is
                            // written.
                            SumPaidAmounts = AppGlobal.StrToDec(dr["SumPaidAmount"].ToString());
                            SumLateFeeAmounts = 0;
                            SumPaidAmounts_all_pre += SumPaidAmounts;

                            CommisionCostID = AppGlobal.StrToLong(dr["CommisionCostID"].ToString());
                            if (CommisionCostID != 0)
                            {

                                SumPaidAmounts = AppGlobal.StrToDec(dr["SumCommissPaidAmount"].ToString());
                                SumLateFeeAmounts = 0;
                                SumPaidAmounts_all_pre += SumPaidAmounts;
                            }
                        }

                    }
                    dtPrecPaidFilter.Dispose();


                    //预存退存 1
                    DataTable dtPrecRefundFilter = new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_PrecRefundFilter(AppCommID, StartDate, EndDate, AppBuildWork, i);
                    foreach (DataRow dr in dtPrecRefundFilter.Rows)
                    {

                        IsProperty = AppGlobal.StrToInt(dr["IsProperty"].ToString());

                        if (IsProperty == 0)
                        {
                            // For prepayment refunds, a House community gets AccWay 10 and any
                            // other kind gets AccWay 9.
                            if (CommKind == TWCommKind.House)
                            {
                                AccWay = 10;
                            }
                            else
                            {
                                AccWay = 9;
                            }


                            ChargeMode = dr["ChargeMode"].ToString();

                            CustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                            RoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                            StartTime = AppGlobal.StrDateToDate(dr["FeesStartDate"].ToString());
                            EndTime = AppGlobal.StrDateToDate(dr["FeesEndDate"].ToString());
                            CostID = AppGlobal.StrToLong(dr["CostID"].ToString());

                            // Math.Abs makes the amount positive whatever its sign in the query
                            // result. For example, -80 is written as 80.
                            SumPaidAmounts = Math.Abs(AppGlobal.StrToDec(dr["SumPaidAmount"].ToString()));
                            SumLateFeeAmounts = 0;
                            new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                                AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID,
                                    CostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM);

                            CommisionCostID = AppGlobal.StrToLong(dr["CommisionCostID"].ToString());
                            if (CommisionCostID != 0)
                            {
                                SumPaidAmounts = Math.Abs(AppGlobal.StrToDec(dr["SumCommissPaidAmount"].ToString()));
                                SumLateFeeAmounts = 0;
                                new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                                    AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID,
                                        CommisionCostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM);

                            }

                        }
                        else
                        {
                            // This branch adds the signed value to SumPaidAmounts_all_pre_yf
                            // without Math.Abs.
                            SumPaidAmounts = AppGlobal.StrToDec(dr["SumPaidAmount"].ToString());
                            SumLateFeeAmounts = 0;

                            SumPaidAmounts_all_pre_yf += SumPaidAmounts;

                            CommisionCostID = AppGlobal.StrToLong(dr["CommisionCostID"].ToString());
                            if (CommisionCostID != 0)
                            {
                                SumPaidAmounts = AppGlobal.StrToDec(dr["SumCommissPaidAmount"].ToString());
                                SumLateFeeAmounts = 0;
                                SumPaidAmounts_all_pre_yf += SumPaidAmounts;

                            }
                        }
                    }
                    dtPrecRefundFilter.Dispose();
                }


                //退款

                DataTable dtRefundFilter = new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_RefundFilter(AppCommID, StartDate, EndDate, AppBuildWork);
                // Refund lines always use AccWay 9, whatever the community kind, and pass
                // SumRefundAmount as returned, with no Math.Abs.
                foreach (DataRow dr in dtRefundFilter.Rows)
                {

                    IsProperty = AppGlobal.StrToInt(dr["IsProperty"].ToString());

                    if (IsProperty == 0)
                    {
                        AccWay = 9;

                        ChargeMode = dr["ChargeMode"].ToString();

                        CustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                        RoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                        StartTime = AppGlobal.StrDateToDate(dr["FeesStartDate"].ToString());
                        EndTime = AppGlobal.StrDateToDate(dr["FeesEndDate"].ToString());
                        CostID = AppGlobal.StrToLong(dr["CostID"].ToString());

                        SumPaidAmounts = AppGlobal.StrToDec(dr["SumRefundAmount"].ToString());
                        SumLateFeeAmounts = AppGlobal.StrToDec(dr["SumRefundLateFeeAmount"].ToString());
                        // Refund and refund late-fee totals are kept separately for fee rows and
                        // for the other rows, which use the _yf totals.
                        SumRefundAmounts_all += SumPaidAmounts;
                        SumRefundDelayAmounts_all += SumLateFeeAmounts;

                        new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                            AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID,
                                CostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM);

                        CommisionCostID = AppGlobal.StrToLong(dr["CommisionCostID"].ToString());
                        if (CommisionCostID != 0)
                        {

                            SumPaidAmounts = AppGlobal.StrToDec(dr["SumCommissRefundAmount"].ToString());
                            SumLateFeeAmounts = AppGlobal.StrToDec(dr["SumCommissRefundLateFeeAmount"].ToString());
                            SumRefundAmounts_all += SumPaidAmounts;
                            SumRefundDelayAmounts_all += SumLateFeeAmounts;

                            new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                                AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID,
                                    CommisionCostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM);
                        }

                    }
                    else
                    {
                        // Non-fee refund rows only add to the _yf totals; no detail call is made
                        // for them.
                        SumPaidAmounts = AppGlobal.StrToDec(dr["SumRefundAmount"].ToString());
                        SumLateFeeAmounts = AppGlobal.StrToDec(dr["SumRefundLateFeeAmount"].ToString());

                        SumRefundAmounts_all_yf += SumPaidAmounts;
                        SumRefundDelayAmounts_all_yf += SumLateFeeAmounts;

                        CommisionCostID = AppGlobal.StrToLong(dr["CommisionCostID"].ToString());
                        if (CommisionCostID != 0)
                        {
                            SumPaidAmounts = AppGlobal.StrToDec(dr["SumCommissRefundAmount"].ToString());
                            SumLateFeeAmounts = AppGlobal.StrToDec(dr["SumCommissRefundLateFeeAmount"].ToString());
                            SumRefundAmounts_all_yf += SumPaidAmounts;
                            SumRefundDelayAmounts_all_yf += SumLateFeeAmounts;
                        }
                    }
                }
                dtRefundFilter.Dispose();


                //支付方式
                DataTable dtCollectFilter = new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_ModeFilter(RetVID);
                foreach (DataRow dr in dtCollectFilter.Rows)
                {
                    // Each returned mode row becomes one AccWay 7 line with no customer, room,
                    // cost item or period, carrying only the charge mode and SumPaidAmount.
                    AccWay = 7;

                    ChargeMode = dr["ChargeMode"].ToString();

                    CustID = 0;
                    RoomID = 0;
                    StartTime = "";
                    EndTime = "";
                    CostID = 0;
                    SumPaidAmounts = AppGlobal.StrToDec(dr["SumPaidAmount"].ToString());
                    SumLateFeeAmounts = 0;
                    new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                        AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID,
                            CostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM);

                }
                dtCollectFilter.Dispose();



                // If the head call returned 0, the lease and whole-voucher updates are skipped.
                // The run still ends with State 2 and VID 0, even though detail calls were made
                // with id 0.
                if (RetVID != 0)
                {
                    //更新租户信息
                    new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_UpLease(RetVID);

                    // Runs after the lease update and receives the same IsCIRM flag as the detail
                    // calls.
                    new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_UpAll(RetVID, IsCIRM);
                }

                // VID, Percent and Result are assigned before State becomes 2, the value pollers
                // wait for before they read VID.
                VID = RetVID;
                // Percent moves only from 0 to 100; no step reports progress in between.
                Percent = 100;
                Result = true;
                State = 2;
            }
            catch (Exception ex)
            {
                // The log gets the full exception and ReqPath, while ErrMsg keeps only the
                // message. VID keeps the 0 that runwork set.
                AppGlobal.LogError(ex, ReqPath);
                ErrMsg = ex.Message;
                ErrorTime = DateTime.Now;
                Percent = 0;
                // State 3 lets a later runwork start a new run.
                State = 3;//执行错误
            }
            finally
            {
                // Runs on success and on failure, so FinishTime marks the end of every run.
                FinishTime = DateTime.Now;
            }
        }
        #endregion
    }
}
