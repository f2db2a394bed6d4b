/*
 * Produces one fee payment run for CommID over BeginDate to EndDate, writing through VelneRo calls
 * and reporting progress in Percent and State. dowork takes a payment ID from
 * HSPR_FeesPayment_InsUpdate. It then reads a series of filter and statistics tables and writes
 * each amount with HSPR_FeesDailyCorpCommiss_InsUpdateOne, under a bill-sign label and an
 * IsProperty bucket. Room and late-fee amounts are kept in local totals and written afterwards as
 * CostID 0 lines. It then groups the receipts into numbered runs and ends with further calls
 * tagged with the same payment ID. Callers set the public fields, then read PayID, ErrMsg, State
 * and the time fields.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using TypeRule;
using BusinessRule;
using Model;
using Common;

namespace Libraries
{
    /// <summary>
    /// 费用结账
    /// </summary>
    public class workFeesPayment
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime;

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime FinishTime;

        /// <summary>
        /// 出错时间
        /// </summary>
        public DateTime ErrorTime;


        /// <summary>
        /// 数据库连接
        /// </summary>
        public string SQLConnStr;


        /// <summary>
        /// 对于开发商
        /// </summary>
        public Int32 CommID;

        /// <summary>
        /// 操作人员
        /// </summary>
        public string UserCode;

        /// <summary>
        /// 开始日期
        /// </summary>
        public string BeginDate;

        /// <summary>
        /// 结束日期
        /// </summary>
        public string EndDate;


        /// <summary>
        /// 账单备注
        /// </summary>
        public string PayMemo;

        /// <summary>
        /// 返回全局PayID
        /// </summary>
        public Int64 PayID;


        /// <summary>
        /// 是否审核
        /// </summary>
        public Boolean bIsAuditing;

        /// <summary>
        /// 进度条初始化
        /// </summary>
        public int DataCount;


        /// <summary>
        /// 进度条
        /// </summary>
        public int State = 0;

        /// <summary>
        /// 百分比
        /// </summary>
        public Int32 Percent = 0;

        /// <summary>
        /// 返回结果
        /// </summary>
        public bool Result = false;

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrMsg;

        /// <summary>
        /// 应用目录
        /// </summary>
        public string ReqPath;

        /// <summary>
        /// 工作例程
        /// </summary>
        public void dowork()
        {
            // Everything below runs inside this try. The first exception from a VelneRo call, a
            // conversion or Convert.ToInt32 skips all later steps and goes to the catch. Calls
            // that already returned are not undone by this method, and PayID is not assigned on
            // that path.
            try
            {
                // iStep counts finished stages of the receipt and closing part. It only starts
                // rising after the daily-total block, so Percent is not updated while that long
                // block runs.
                int iStep = 0;
                int i;
                // iStepCount is converted to the decimal dectemp just below so that iStep /
                // dectemp is decimal division. With ints, 1 / 57 would give 0. As decimal, 1 / 57
                // × 100 is about 1.75, which Convert.ToInt32 rounds to 2, and 2 / 57 × 100 ≈ 3.51
                // gives 4.
                Int32 iStepCount = 57;

                //解决进度为0问题。
                Decimal dectemp = Convert.ToDecimal(iStepCount);

                // v_BillsSign has two roles. In the daily-total block it carries the bill-sign
                // label, such as "ChargeAmount" or "InPrecAmount", passed to each InsUpdateOne
                // call. In the receipt block it is cleared and then holds the receipt number read
                // from each row.
                string v_BillsSign = "";
                // v_CostID and the other v_ variables below are shared by every write. Each
                // section sets the ones it needs before writing, and values left by an earlier
                // section carry over into any section that does not set them.
                Int64 v_CostID = 0;
                Int32 v_AccountWay;
                Int32 v_PrecType;

                // Running totals for amounts that are not written under their own CostID.
                // sAllRoom, sRoomPrec, sRoomPrecRefund, sRoomRefund and sRoomBill_New collect
                // amounts of rows whose IsProperty is not 0. sAllProperty, sAllCommiss,
                // sOffsetCommiss_New and sRefundCommiss collect late-fee amounts. They are written
                // as CostID 0 summary lines under IsProperty 1 and 2, after the filter tables that
                // feed them have all been read.
                decimal sAllProperty = 0;
                decimal sAllRoom = 0;
                decimal sAllCommiss = 0;
                decimal sRoomPrec = 0;
                decimal sRoomPrecRefund = 0;
                decimal sRoomRefund = 0;
                decimal sRoomBill_New = 0;//收房屋账单-租金
                decimal sOffsetCommiss = 0;
                decimal sOffsetCommiss_New = 0;
                decimal sRefundCommiss = 0;

                #region 赋值
                // i carries CommID and is the first argument of every VelneRo call in this method,
                // so all reads and writes of the run use the same ID.
                i = CommID;
                // v_ProjID, v_BuildID and v_EmpID start as AppGlobal.KeyAll and are passed into
                // the filter queries; when bIsAuditing is set, v_ProjID takes UserCode instead.
                string v_ProjID = AppGlobal.KeyAll;
                if (bIsAuditing)
                {
                    v_ProjID = UserCode;
                }
                string v_BuildID = AppGlobal.KeyAll;
                // These filter arguments keep their starting values for the whole run: v_CustFrom
                // and v_OrgID stay 0, and so do v_App, v_FeeType and v_IsPay. v_ChargeAccount is
                // different. Sections below set it to "" for per-cost lines and to the row's
                // ChargeMode for IsProperty 5 lines.
                string v_ChargeAccount = "";
                long v_CustFrom = 0;
                long v_OrgID = 0;
                // v_UserCode is passed to each InsUpdateOne and closing call. v_FromDate and
                // v_EndDate are the BeginDate and EndDate strings exactly as supplied, passed to
                // every query unchanged.
                string v_UserCode = UserCode;
                string v_EmpID = AppGlobal.KeyAll;
                string v_FromDate = BeginDate;
                string v_EndDate = EndDate;
                Int32 v_App = 0; //应用范围
                Int32 v_FeeType = 0;//收费类型
                Int32 v_IsPay = 0;//0未 1已
                #endregion

                DateTime dtFromDate = AppGlobal.StrToDate(BeginDate);
                DateTime dtEndDate = AppGlobal.StrToDate(EndDate);

                // The payment ID is taken first because HSPR_FeesPayment_Bill_Insert and every
                // receipt, detail and closing call later receive v_PayID. The public PayID is set
                // from it only at the very end.
                Int64 v_PayID = 0;
                v_PayID = new VelneRo(SQLConnStr).HSPR_FeesPayment_InsUpdate(i, v_UserCode, v_FromDate, v_EndDate, PayMemo);
                // The loop body runs exactly once, with iRow 0 only. Its braces give SQLTable and
                // the per-row flags their own scope, which is why the receipt block further down
                // can declare another SQLTable of the same name.
                for (int iRow = 0; iRow < 1; iRow++)
                {

                    //物业费用应分摊对应公司佣金账单
                    new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_Base_DeleteMain(i, v_UserCode);

                    // Per-row values shared by all loops in this block. isPrecBillType and
                    // isSingles pick the offset bill sign. v_RowIsProperty is the row's own
                    // IsProperty column, and v_IsProperty is the bucket sent with each write.
                    // v_CommissCostID is the second cost ID a row may carry.
                    int isPrecBillType = 0;
                    int isSingles = 0;
                    int v_IsProperty = 0;
                    int v_RowIsProperty = 0;
                    long v_CommissCostID = 0;

                    //独立出来
                    DataTable SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDailyCommiss_PaidFilter(i, v_ProjID, v_BuildID, v_CustFrom,
                           v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_IsPay, "");
                    // Paid-amount rows. A row with IsProperty 0 writes its SumPaidAmount at once
                    // under its CostID as "ChargeAmount"; any other row writes nothing here and
                    // only feeds sAllRoom and sAllCommiss. Example: a room row with SumPaidAmount
                    // 300, SumLateFeeAmount 10, CommisionCostID 9, SumCommissPaidAmount 30 and
                    // SumCommissLateFeeAmount 2 adds 330 to sAllRoom and 12 to sAllCommiss.
                    foreach (DataRow rows in SQLTable.Rows)
                    {

                        // Only a parsed value of exactly 0 takes the per-cost branch; every other
                        // value, whatever StrToInt returns for the column text, goes to the
                        // running-total branch.
                        v_RowIsProperty = AppGlobal.StrToInt(rows["IsProperty"].ToString());
                        if (v_RowIsProperty == 0)
                        {

                            v_IsProperty = 0;
                            v_ChargeAccount = "";
                            v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());//费项ID

                            decimal dcAmount = AppGlobal.StrToDec(rows["SumPaidAmount"].ToString());

                            decimal dcLateFeeAmount = AppGlobal.StrToDec(rows["SumLateFeeAmount"].ToString());

                            // The late fee is not part of the per-cost ChargeAmount line; it only
                            // goes into sAllProperty, which reaches the IsProperty 2 summary line.
                            // For SumPaidAmount 100 and SumLateFeeAmount 5, this row writes 100
                            // under its CostID and adds 5 to sAllProperty.
                            sAllProperty = sAllProperty + dcLateFeeAmount;

                            v_BillsSign = "ChargeAmount";
                            new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);

                            // A nonzero CommisionCostID makes the row write a second
                            // "ChargeAmount" line under that ID, using the commission columns. No
                            // check on CostID is made here; the statistics sections further down
                            // drop the commission line when CostID is 0.
                            v_CommissCostID = AppGlobal.StrToLong(rows["CommisionCostID"].ToString());//佣金核算对象类型ID
                            if (v_CommissCostID != 0)
                            {
                                dcAmount = AppGlobal.StrToDec(rows["SumCommissPaidAmount"].ToString());//佣金实收金额

                                dcLateFeeAmount = AppGlobal.StrToDec(rows["SumCommissLateFeeAmount"].ToString());
                                sAllProperty = sAllProperty + dcLateFeeAmount;

                                v_BillsSign = "ChargeAmount";
                                new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                    v_CommissCostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);
                            }
                        }
                        else
                        {
                            // Both the main and the commission amounts of this row go to sAllRoom,
                            // and both late fees to sAllCommiss; nothing is written for the row
                            // until the summary lines.
                            decimal dcAmount = AppGlobal.StrToDec(rows["SumPaidAmount"].ToString());
                            decimal dcLateFeeAmount = AppGlobal.StrToDec(rows["SumLateFeeAmount"].ToString());
                            sAllRoom = sAllRoom + dcAmount;
                            sAllCommiss = sAllCommiss + dcLateFeeAmount;

                            v_CommissCostID = AppGlobal.StrToLong(rows["CommisionCostID"].ToString());//佣金核算对象类型ID
                            if (v_CommissCostID != 0)
                            {
                                dcAmount = AppGlobal.StrToDec(rows["SumCommissPaidAmount"].ToString());//佣金实收金额

                                dcLateFeeAmount = AppGlobal.StrToDec(rows["SumCommissLateFeeAmount"].ToString());
                                sAllRoom = sAllRoom + dcAmount;
                                sAllCommiss = sAllCommiss + dcLateFeeAmount;

                            }
                        }


                    }
                    // Each table is disposed before SQLTable is pointed at the next query result;
                    // the same pattern follows every loop in this method.
                    SQLTable.Dispose();

                    // Advance-paid rows have no IsProperty branch. Every row is written per CostID
                    // as "ChargeAmount", plus a commission line when CommisionCostID is nonzero.
                    // Every late fee, main or commission, goes into sAllProperty.
                    SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDailyCommiss_AdvancePaidFilter(i, v_ProjID, v_BuildID, v_CustFrom,
                           v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_IsPay, "");
                    foreach (DataRow rows in SQLTable.Rows)
                    {

                        v_IsProperty = 0;
                        v_ChargeAccount = "";
                        v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());//费项ID

                        decimal dcAmount = AppGlobal.StrToDec(rows["SumPaidAmount"].ToString());

                        decimal dcLateFeeAmount = AppGlobal.StrToDec(rows["SumLateFeeAmount"].ToString());

                        sAllProperty = sAllProperty + dcLateFeeAmount;
                        v_BillsSign = "ChargeAmount";
                        new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                            v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);

                        v_CommissCostID = AppGlobal.StrToLong(rows["CommisionCostID"].ToString());//佣金核算对象类型ID
                        if (v_CommissCostID != 0)
                        {
                            dcAmount = AppGlobal.StrToDec(rows["SumCommissPaidAmount"].ToString());//佣金实收金额

                            dcLateFeeAmount = AppGlobal.StrToDec(rows["SumCommissLateFeeAmount"].ToString());
                            sAllProperty = sAllProperty + dcLateFeeAmount;

                            v_BillsSign = "ChargeAmount";
                            new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                v_CommissCostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);
                        }
                    }
                    SQLTable.Dispose();


                    // Two passes, iPrePaid 0 then 1, each handing the value to both queries. Both
                    // passes add into the same running totals, so sRoomPrec, sRoomPrecRefund,
                    // sAllProperty, sAllCommiss and sRefundCommiss end up holding the sum of both
                    // passes.
                    for (int iPrePaid = 0; iPrePaid <= 1; iPrePaid++)
                    {
                        // Prepaid rows follow the same split as paid rows but write under
                        // "CurrPrecAmount". Room rows add to sRoomPrec instead of sAllRoom, and
                        // their late fees still go to sAllCommiss.
                        SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDailyCommiss_PrecPaidFilter(i, v_ProjID, v_BuildID, v_CustFrom,
                               v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_IsPay, iPrePaid, "");

                        foreach (DataRow rows in SQLTable.Rows)
                        {
                            v_RowIsProperty = AppGlobal.StrToInt(rows["IsProperty"].ToString());
                            if (v_RowIsProperty == 0)
                            {

                                v_IsProperty = 0;
                                v_ChargeAccount = "";
                                v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());//费项ID

                                decimal dcAmount = AppGlobal.StrToDec(rows["SumPaidAmount"].ToString());
                                decimal dcLateFeeAmount = AppGlobal.StrToDec(rows["SumLateFeeAmount"].ToString());

                                sAllProperty = sAllProperty + dcLateFeeAmount;


                                v_BillsSign = "CurrPrecAmount";
                                new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                    v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);

                                v_CommissCostID = AppGlobal.StrToLong(rows["CommisionCostID"].ToString());//佣金核算对象类型ID
                                if (v_CommissCostID != 0)
                                {

                                    dcAmount = AppGlobal.StrToDec(rows["SumCommissPaidAmount"].ToString());  //佣金实收金额
                                    dcLateFeeAmount = AppGlobal.StrToDec(rows["SumCommissLateFeeAmount"].ToString());
                                    sAllProperty = sAllProperty + dcLateFeeAmount;

                                    v_BillsSign = "CurrPrecAmount";
                                    new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                        v_CommissCostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);
                                }
                            }
                            else
                            {
                                decimal dcAmount = AppGlobal.StrToDec(rows["SumPaidAmount"].ToString());
                                decimal dcLateFeeAmount = AppGlobal.StrToDec(rows["SumLateFeeAmount"].ToString());
                                sRoomPrec = sRoomPrec + dcAmount;
                                sAllCommiss = sAllCommiss + dcLateFeeAmount;

                                v_CommissCostID = AppGlobal.StrToLong(rows["CommisionCostID"].ToString());//佣金核算对象类型ID
                                if (v_CommissCostID != 0)
                                {

                                    dcAmount = AppGlobal.StrToDec(rows["SumCommissPaidAmount"].ToString());  //佣金实收金额
                                    dcLateFeeAmount = AppGlobal.StrToDec(rows["SumCommissLateFeeAmount"].ToString());
                                    sRoomPrec = sRoomPrec + dcAmount;
                                    sAllCommiss = sAllCommiss + dcLateFeeAmount;

                                }
                            }





                        }

                        SQLTable.Dispose();


                        // Prepaid refund rows write under "RefundPrecAmount". Every late fee from
                        // either branch goes to sRefundCommiss rather than sAllProperty or
                        // sAllCommiss, so it reaches the IsProperty 2 "RefundAmount" line.
                        SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDailyCommiss_PrecRefundFilter(i, v_ProjID, v_BuildID, v_CustFrom,
                               v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_IsPay, iPrePaid, "");
                        foreach (DataRow rows in SQLTable.Rows)
                        {
                            v_RowIsProperty = AppGlobal.StrToInt(rows["IsProperty"].ToString());
                            if (v_RowIsProperty == 0)
                            {

                                v_IsProperty = 0;
                                v_ChargeAccount = "";
                                v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());//费项ID

                                // The per-cost branch writes the magnitude, so a SumPaidAmount of
                                // -50 is written as 50. The commission amount below is treated the
                                // same way, but the room branch further down adds the column
                                // values as they are.
                                decimal dcAmount = Math.Abs(AppGlobal.StrToDec(rows["SumPaidAmount"].ToString()));
                                decimal dcLateFeeAmount = AppGlobal.StrToDec(rows["SumLateFeeAmount"].ToString());

                                sRefundCommiss = sRefundCommiss + dcLateFeeAmount;

                                v_BillsSign = "RefundPrecAmount";
                                new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                    v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);

                                v_CommissCostID = AppGlobal.StrToLong(rows["CommisionCostID"].ToString());//佣金核算对象类型ID
                                if (v_CommissCostID != 0)
                                {

                                    dcAmount = Math.Abs(AppGlobal.StrToDec(rows["SumCommissPaidAmount"].ToString()));  //佣金实收金额
                                    dcLateFeeAmount = AppGlobal.StrToDec(rows["SumCommissLateFeeAmount"].ToString());
                                    sRefundCommiss = sRefundCommiss + dcLateFeeAmount;

                                    v_BillsSign = "RefundPrecAmount";
                                    new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                        v_CommissCostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);
                                }
                            }
                            else
                            {
                                decimal dcAmount = AppGlobal.StrToDec(rows["SumPaidAmount"].ToString());
                                decimal dcLateFeeAmount = AppGlobal.StrToDec(rows["SumLateFeeAmount"].ToString());
                                sRoomPrecRefund = sRoomPrecRefund + dcAmount;
                                sRefundCommiss = sRefundCommiss + dcLateFeeAmount;


                                v_CommissCostID = AppGlobal.StrToLong(rows["CommisionCostID"].ToString());//佣金核算对象类型ID
                                if (v_CommissCostID != 0)
                                {

                                    dcAmount = AppGlobal.StrToDec(rows["SumCommissPaidAmount"].ToString());  //佣金实收金额
                                    dcLateFeeAmount = AppGlobal.StrToDec(rows["SumCommissLateFeeAmount"].ToString());
                                    sRoomPrecRefund = sRoomPrecRefund + dcAmount;
                                    sRefundCommiss = sRefundCommiss + dcLateFeeAmount;



                                }
                            }
                        }

                        SQLTable.Dispose();

                    }








                    // Second pair of passes over iPrePaid 0 and 1, this time over statistics
                    // queries. None of these sections touches the running totals or reads late-fee
                    // columns. Every row is written immediately with IsProperty 0 and an empty
                    // charge account.
                    for (int iPrePaid = 0; iPrePaid <= 1; iPrePaid++)
                    {

                        #region 账本合计-处理预收冲抵
                        // Each row writes its SumPaidAmount as "NowPrecAmount" under its CostID,
                        // even when CostID is 0 or the amount is 0.
                        SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDailyCommiss_PrecAccountStat(i, v_ProjID, v_BuildID, v_CustFrom,
                               v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, iPrePaid);

                        foreach (DataRow rows in SQLTable.Rows)
                        {
                            v_IsProperty = 0;
                            v_ChargeAccount = "";
                            v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());//费项ID
                            decimal dcAmount = AppGlobal.StrToDec(rows["SumPaidAmount"].ToString());

                            v_BillsSign = "NowPrecAmount";
                            new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);

                            v_CommissCostID = AppGlobal.StrToLong(rows["CommisionCostID"].ToString());//佣金核算对象类型ID
                            // A row without a CostID never writes a commission line, even when
                            // CommisionCostID is set, because the commission ID is forced to 0
                            // before the check below. The same guard repeats in every statistics
                            // and per-cost offset section that follows.
                            if (v_CostID == 0)
                            {
                                v_CommissCostID = 0;
                            }
                            if (v_CommissCostID != 0)
                            {
                                dcAmount = AppGlobal.StrToDec(rows["SumCommissPaidAmount"].ToString());  //佣金实收金额

                                v_BillsSign = "NowPrecAmount";
                                new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                    v_CommissCostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);
                            }
                        }
                        SQLTable.Dispose();
                        #endregion
                        #region 预收流水合计

                        // v_PrecType must be set to 2 at the top of every pass, because the end of
                        // the previous pass left it at 3. With 2, the next queries write under the
                        // "In..." signs; after it becomes 3 they write under the "Aft..." signs.
                        v_PrecType = 2;
                        SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDailyCommiss_PrecPaidStat(i, v_ProjID, v_BuildID, v_CustFrom,
                               v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_PrecType, iPrePaid);

                        foreach (DataRow rows in SQLTable.Rows)
                        {
                            v_IsProperty = 0;
                            v_ChargeAccount = "";
                            v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());//费项ID
                            decimal dcAmount = AppGlobal.StrToDec(rows["SumPaidAmount"].ToString());

                            v_BillsSign = "InPrecAmount";
                            new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);

                            v_CommissCostID = AppGlobal.StrToLong(rows["CommisionCostID"].ToString());//佣金核算对象类型ID
                            if (v_CostID == 0)
                            {
                                v_CommissCostID = 0;
                            }
                            if (v_CommissCostID != 0)
                            {
                                dcAmount = AppGlobal.StrToDec(rows["SumCommissPaidAmount"].ToString());  //佣金实收金额

                                v_BillsSign = "InPrecAmount";
                                new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                    v_CommissCostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);
                            }
                        }
                        SQLTable.Dispose();


                        // Refund statistics are written under the same "InPrecAmount" sign as the
                        // paid statistics just above, with the column value unchanged.
                        SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDailyCommiss_PrecRefundStat(i, v_ProjID, v_BuildID, v_CustFrom,
                               v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_PrecType, iPrePaid);

                        foreach (DataRow rows in SQLTable.Rows)
                        {
                            v_IsProperty = 0;
                            v_ChargeAccount = "";
                            v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());//费项ID
                            decimal dcAmount = AppGlobal.StrToDec(rows["SumPaidAmount"].ToString());

                            v_BillsSign = "InPrecAmount";
                            new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);

                            v_CommissCostID = AppGlobal.StrToLong(rows["CommisionCostID"].ToString());//佣金核算对象类型ID
                            if (v_CostID == 0)
                            {
                                v_CommissCostID = 0;
                            }

                            if (v_CommissCostID != 0)
                            {
                                dcAmount = AppGlobal.StrToDec(rows["SumCommissPaidAmount"].ToString());  //佣金实收金额

                                v_BillsSign = "InPrecAmount";
                                new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                    v_CommissCostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);
                            }
                        }
                        SQLTable.Dispose();


                        #endregion
                        #region 冲抵预收款流水合计
                        // Offset statistics go under "InOffsetAmount". The OffsetPreDelStat query
                        // below writes its rows under the same sign, with the amount negated.
                        SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDailyCommiss_OffsetPreStat(i, v_ProjID, v_BuildID, v_CustFrom,
                               v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_PrecType, iPrePaid);

                        foreach (DataRow rows in SQLTable.Rows)
                        {
                            v_IsProperty = 0;
                            v_ChargeAccount = "";
                            v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());//费项ID
                            decimal dcAmount = AppGlobal.StrToDec(rows["SumPaidAmount"].ToString());

                            v_BillsSign = "InOffsetAmount";
                            new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);

                            v_CommissCostID = AppGlobal.StrToLong(rows["CommisionCostID"].ToString());//佣金核算对象类型ID
                            if (v_CostID == 0)
                            {
                                v_CommissCostID = 0;
                            }
                            if (v_CommissCostID != 0)
                            {
                                dcAmount = AppGlobal.StrToDec(rows["SumCommissPaidAmount"].ToString());  //佣金实收金额

                                v_BillsSign = "InOffsetAmount";
                                new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                    v_CommissCostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);
                            }
                        }

                        SQLTable.Dispose();

                        SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDailyCommiss_OffsetPreDelStat(i, v_ProjID, v_BuildID, v_CustFrom,
                               v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_PrecType, iPrePaid);
                        foreach (DataRow rows in SQLTable.Rows)
                        {
                            v_IsProperty = 0;
                            v_ChargeAccount = "";
                            v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());//费项ID
                            // The amount is negated: a SumPaidAmount of 40 is written as -40 under
                            // "InOffsetAmount", and the commission amount below is negated the
                            // same way.
                            decimal dcAmount = 0 - AppGlobal.StrToDec(rows["SumPaidAmount"].ToString());

                            v_BillsSign = "InOffsetAmount";
                            new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);

                            v_CommissCostID = AppGlobal.StrToLong(rows["CommisionCostID"].ToString());//佣金核算对象类型ID
                            if (v_CostID == 0)
                            {
                                v_CommissCostID = 0;
                            }

                            if (v_CommissCostID != 0)
                            {
                                dcAmount = 0 - AppGlobal.StrToDec(rows["SumCommissPaidAmount"].ToString());  //佣金实收金额

                                v_BillsSign = "InOffsetAmount";
                                new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                    v_CommissCostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);
                            }

                        }

                        SQLTable.Dispose();
                        #endregion

                        #region 结算预收款使用流水合计


                        // The same four queries as the PrecType 2 group run again with PrecType 3.
                        // Their results go under "AftPrecAmount" and "AftOffsetAmount" instead of
                        // the "In..." signs.
                        v_PrecType = 3;
                        SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDailyCommiss_PrecPaidStat(i, v_ProjID, v_BuildID, v_CustFrom,
                               v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_PrecType, iPrePaid);

                        foreach (DataRow rows in SQLTable.Rows)
                        {
                            v_IsProperty = 0;
                            v_ChargeAccount = "";
                            v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());//费项ID
                            decimal dcAmount = AppGlobal.StrToDec(rows["SumPaidAmount"].ToString());

                            v_BillsSign = "AftPrecAmount";
                            new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);

                            v_CommissCostID = AppGlobal.StrToLong(rows["CommisionCostID"].ToString());//佣金核算对象类型ID
                            if (v_CostID == 0)
                            {
                                v_CommissCostID = 0;
                            }

                            if (v_CommissCostID != 0)
                            {
                                dcAmount = AppGlobal.StrToDec(rows["SumCommissPaidAmount"].ToString());  //佣金实收金额

                                v_BillsSign = "AftPrecAmount";
                                new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                    v_CommissCostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);
                            }
                        }
                        SQLTable.Dispose();


                        SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDailyCommiss_PrecRefundStat(i, v_ProjID, v_BuildID, v_CustFrom,
                               v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_PrecType, iPrePaid);

                        foreach (DataRow rows in SQLTable.Rows)
                        {
                            v_IsProperty = 0;
                            v_ChargeAccount = "";
                            v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());//费项ID
                            decimal dcAmount = AppGlobal.StrToDec(rows["SumPaidAmount"].ToString());

                            v_BillsSign = "AftPrecAmount";
                            new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);

                            v_CommissCostID = AppGlobal.StrToLong(rows["CommisionCostID"].ToString());//佣金核算对象类型ID
                            if (v_CostID == 0)
                            {
                                v_CommissCostID = 0;
                            }
                            if (v_CommissCostID != 0)
                            {
                                dcAmount = AppGlobal.StrToDec(rows["SumCommissPaidAmount"].ToString());  //佣金实收金额

                                v_BillsSign = "AftPrecAmount";
                                new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                    v_CommissCostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);
                            }
                        }
                        SQLTable.Dispose();

                        SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDailyCommiss_OffsetPreStat(i, v_ProjID, v_BuildID, v_CustFrom,
                               v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_PrecType, iPrePaid);
                        foreach (DataRow rows in SQLTable.Rows)
                        {
                            v_IsProperty = 0;
                            v_ChargeAccount = "";
                            v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());//费项ID
                            decimal dcAmount = AppGlobal.StrToDec(rows["SumPaidAmount"].ToString());

                            v_BillsSign = "AftOffsetAmount";
                            new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);

                            v_CommissCostID = AppGlobal.StrToLong(rows["CommisionCostID"].ToString());//佣金核算对象类型ID
                            if (v_CostID == 0)
                            {
                                v_CommissCostID = 0;
                            }
                            if (v_CommissCostID != 0)
                            {
                                dcAmount = AppGlobal.StrToDec(rows["SumCommissPaidAmount"].ToString());  //佣金实收金额

                                v_BillsSign = "AftOffsetAmount";
                                new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                    v_CommissCostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);
                            }

                        }

                        SQLTable.Dispose();

                        SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDailyCommiss_OffsetPreDelStat(i, v_ProjID, v_BuildID, v_CustFrom,
                               v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_PrecType, iPrePaid);
                        foreach (DataRow rows in SQLTable.Rows)
                        {
                            v_IsProperty = 0;
                            v_ChargeAccount = "";
                            v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());//费项ID
                            decimal dcAmount = 0 - AppGlobal.StrToDec(rows["SumPaidAmount"].ToString());

                            v_BillsSign = "AftOffsetAmount";
                            new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);

                            v_CommissCostID = AppGlobal.StrToLong(rows["CommisionCostID"].ToString());//佣金核算对象类型ID
                            if (v_CostID == 0)
                            {
                                v_CommissCostID = 0;
                            }
                            if (v_CommissCostID != 0)
                            {
                                dcAmount = 0 - AppGlobal.StrToDec(rows["SumCommissPaidAmount"].ToString());  //佣金实收金额

                                v_BillsSign = "AftOffsetAmount";
                                new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                    v_CommissCostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);
                            }

                        }

                        SQLTable.Dispose();


                        #endregion

                    }

                    #region  账单合计-处理预收冲抵第一批

                    // Two passes with iSecPreOff 0 and 1 over offset rows. Each pass reads
                    // positive offsets, then the matching deleted offsets as negatives, and both
                    // passes add to sRoomBill_New and sOffsetCommiss_New.
                    for (int iSecPreOff = 0; iSecPreOff <= 1; iSecPreOff++)
                    {
                        SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDailyCommiss_OffsetPreFilter(i, v_ProjID, v_BuildID, v_CustFrom,
                               v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, iSecPreOff);


                        foreach (DataRow rows in SQLTable.Rows)
                        {
                            v_RowIsProperty = AppGlobal.StrToInt(rows["IsProperty"].ToString());
                            // IsPrec and IsSingles are read for every row, before the IsProperty
                            // branch, but only the per-cost branch uses them to pick the bill
                            // sign.
                            isPrecBillType = AppGlobal.StrToInt(rows["IsPrec"].ToString());
                            isSingles = AppGlobal.StrToInt(rows["IsSingles"].ToString());

                            if (v_RowIsProperty == 0)
                            {

                                v_IsProperty = 0;
                                v_ChargeAccount = "";
                                v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());//费项ID
                                // The amount and late fee come from the offset columns. The amount
                                // is written per CostID; the late fee only adds to
                                // sOffsetCommiss_New, which becomes the IsProperty 2
                                // "OffsetPrecAmount" line.
                                decimal dcAmount = AppGlobal.StrToDec(rows["SumOffsetAmount"].ToString());
                                decimal dcLateFeeAmount = AppGlobal.StrToDec(rows["SumOffsetLateFeeAmount"].ToString());

                                sOffsetCommiss_New = sOffsetCommiss_New + dcLateFeeAmount;

                                // How the bill sign is chosen: IsPrec 1 gives "OffsetPrec3Amount"
                                // regardless of IsSingles. Otherwise IsSingles 1 gives
                                // "OffsetPrec1Amount", and anything else keeps
                                // "OffsetPrec2Amount". A row with IsPrec 0 and IsSingles 1
                                // therefore writes under "OffsetPrec1Amount".
                                v_BillsSign = "OffsetPrec2Amount";
                                if (isPrecBillType == 1)
                                {
                                    v_BillsSign = "OffsetPrec3Amount";
                                }
                                else
                                {
                                    if (isSingles == 1)
                                    {
                                        v_BillsSign = "OffsetPrec1Amount";
                                    }
                                }

                                new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                    v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);

                                v_CommissCostID = AppGlobal.StrToLong(rows["CommisionCostID"].ToString());
                                if (v_CostID == 0)
                                {
                                    v_CommissCostID = 0;
                                }
                                if (v_CommissCostID != 0)
                                {
                                    dcAmount = AppGlobal.StrToDec(rows["SumCommissOffsetAmount"].ToString());
                                    dcLateFeeAmount = AppGlobal.StrToDec(rows["SumCommissOffsetLateFeeAmount"].ToString());
                                    sOffsetCommiss_New = sOffsetCommiss_New + dcLateFeeAmount;

                                    // The commission line repeats the same choice from the same
                                    // row flags, so both lines of one row land under the same
                                    // offset sign.
                                    v_BillsSign = "OffsetPrec2Amount";//预收冲抵
                                    if (isPrecBillType == 1)
                                    {
                                        v_BillsSign = "OffsetPrec3Amount";
                                    }
                                    else
                                    {
                                        if (isSingles == 1)
                                        {
                                            v_BillsSign = "OffsetPrec1Amount";
                                        }
                                    }


                                    new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                        v_CommissCostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);
                                }
                            }
                            else
                            {
                                // Room offset rows write nothing here. The offset amount and its
                                // commission amount go into sRoomBill_New, and both late fees into
                                // sOffsetCommiss_New. This branch has no CostID guard on the
                                // commission amounts.
                                decimal dcAmount = AppGlobal.StrToDec(rows["SumOffsetAmount"].ToString());
                                decimal dcLateFeeAmount = AppGlobal.StrToDec(rows["SumOffsetLateFeeAmount"].ToString());
                                sRoomBill_New = sRoomBill_New + dcAmount;
                                sOffsetCommiss_New = sOffsetCommiss_New + dcLateFeeAmount;
                                v_CommissCostID = AppGlobal.StrToLong(rows["CommisionCostID"].ToString());
                                if (v_CommissCostID != 0)
                                {

                                    dcAmount = AppGlobal.StrToDec(rows["SumCommissOffsetAmount"].ToString());
                                    dcLateFeeAmount = AppGlobal.StrToDec(rows["SumCommissOffsetLateFeeAmount"].ToString());
                                    sRoomBill_New = sRoomBill_New + dcAmount;
                                    sOffsetCommiss_New = sOffsetCommiss_New + dcLateFeeAmount;


                                }
                            }
                        }

                        SQLTable.Dispose();


                        // Deleted offsets mirror the section above with every amount and late fee
                        // negated. A deleted room offset of 80 lowers sRoomBill_New by 80, and a
                        // per-cost one writes -80 under the same OffsetPrec sign.
                        SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDailyCommiss_OffsetPreDelFilter(i, v_ProjID, v_BuildID, v_CustFrom,
                               v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, iSecPreOff);


                        foreach (DataRow rows in SQLTable.Rows)
                        {
                            v_RowIsProperty = AppGlobal.StrToInt(rows["IsProperty"].ToString());
                            isPrecBillType = AppGlobal.StrToInt(rows["IsPrec"].ToString());
                            isSingles = AppGlobal.StrToInt(rows["IsSingles"].ToString());

                            if (v_RowIsProperty == 0)
                            {
                                v_IsProperty = 0;
                                v_ChargeAccount = "";
                                v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());//费项ID
                                decimal dcAmount = 0 - AppGlobal.StrToDec(rows["SumOffsetAmount"].ToString());
                                decimal dcLateFeeAmount = 0 - AppGlobal.StrToDec(rows["SumOffsetLateFeeAmount"].ToString());
                                sOffsetCommiss_New = sOffsetCommiss_New + dcLateFeeAmount;

                                v_BillsSign = "OffsetPrec2Amount";
                                if (isPrecBillType == 1)
                                {
                                    v_BillsSign = "OffsetPrec3Amount";
                                }
                                else
                                {
                                    if (isSingles == 1)
                                    {
                                        v_BillsSign = "OffsetPrec1Amount";
                                    }
                                }

                                new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                    v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);

                                v_CommissCostID = AppGlobal.StrToLong(rows["CommisionCostID"].ToString());
                                if (v_CostID == 0)
                                {
                                    v_CommissCostID = 0;
                                }
                                if (v_CommissCostID != 0)
                                {
                                    dcAmount = 0 - AppGlobal.StrToDec(rows["SumCommissOffsetAmount"].ToString());
                                    dcLateFeeAmount = 0 - AppGlobal.StrToDec(rows["SumCommissOffsetLateFeeAmount"].ToString());
                                    sOffsetCommiss_New = sOffsetCommiss_New + dcLateFeeAmount;

                                    v_BillsSign = "OffsetPrec2Amount";
                                    if (isPrecBillType == 1)
                                    {
                                        v_BillsSign = "OffsetPrec3Amount";
                                    }
                                    else
                                    {
                                        if (isSingles == 1)
                                        {
                                            v_BillsSign = "OffsetPrec1Amount";
                                        }
                                    }


                                    new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                        v_CommissCostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);
                                }
                            }
                            else
                            {
                                decimal dcAmount = 0 - AppGlobal.StrToDec(rows["SumOffsetAmount"].ToString());
                                decimal dcLateFeeAmount = 0 - AppGlobal.StrToDec(rows["SumOffsetLateFeeAmount"].ToString());
                                sRoomBill_New = sRoomBill_New + dcAmount;
                                sOffsetCommiss_New = sOffsetCommiss_New + dcLateFeeAmount;


                                v_CommissCostID = AppGlobal.StrToLong(rows["CommisionCostID"].ToString());
                                if (v_CommissCostID != 0)
                                {

                                    dcAmount = 0 - AppGlobal.StrToDec(rows["SumCommissOffsetAmount"].ToString());
                                    dcLateFeeAmount = 0 - AppGlobal.StrToDec(rows["SumCommissOffsetLateFeeAmount"].ToString());
                                    sRoomBill_New = sRoomBill_New + dcAmount;
                                    sOffsetCommiss_New = sOffsetCommiss_New + dcLateFeeAmount;

                                }
                            }
                        }

                        SQLTable.Dispose();

                    }



                    #endregion

                    #region  账单合计-处理退款流水

                    // Refund rows follow the paid-row split. Per-cost rows write "RefundAmount"
                    // with the column value as it is, room rows add to sRoomRefund, and all refund
                    // late fees go to sRefundCommiss.
                    SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDailyCommiss_RefundFilter(i, v_ProjID, v_BuildID, v_CustFrom,
                           v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_IsPay, "");

                    foreach (DataRow rows in SQLTable.Rows)
                    {
                        v_RowIsProperty = AppGlobal.StrToInt(rows["IsProperty"].ToString());
                        if (v_RowIsProperty == 0)//物业的费用
                        {
                            v_IsProperty = 0;
                            v_ChargeAccount = "";
                            v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());
                            decimal dcAmount = AppGlobal.StrToDec(rows["SumRefundAmount"].ToString());
                            decimal dcLateFeeAmount = AppGlobal.StrToDec(rows["SumRefundLateFeeAmount"].ToString());

                            sRefundCommiss = sRefundCommiss + dcLateFeeAmount;

                            v_BillsSign = "RefundAmount";
                            //物业费-用费项
                            new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);

                            v_CommissCostID = AppGlobal.StrToLong(rows["CommisionCostID"].ToString());//佣金核算对象类型ID
                            if (v_CommissCostID != 0)
                            {
                                dcAmount = AppGlobal.StrToDec(rows["SumCommissRefundAmount"].ToString());//退款佣金费用应收
                                dcLateFeeAmount = AppGlobal.StrToDec(rows["SumCommissRefundLateFeeAmount"].ToString());
                                sRefundCommiss = sRefundCommiss + dcLateFeeAmount;

                                v_BillsSign = "RefundAmount";
                                //物业费-用费项

                                new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                    v_CommissCostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);
                            }
                        }
                        else
                        {
                            decimal dcAmount = AppGlobal.StrToDec(rows["SumRefundAmount"].ToString());
                            decimal dcLateFeeAmount = AppGlobal.StrToDec(rows["SumRefundLateFeeAmount"].ToString());
                            sRoomRefund = sRoomRefund + dcAmount;
                            sRefundCommiss = sRefundCommiss + dcLateFeeAmount;

                            v_CommissCostID = AppGlobal.StrToLong(rows["CommisionCostID"].ToString());//佣金核算对象类型ID
                            if (v_CommissCostID != 0)
                            {
                                dcAmount = AppGlobal.StrToDec(rows["SumCommissRefundAmount"].ToString());//退款佣金费用应收
                                dcLateFeeAmount = AppGlobal.StrToDec(rows["SumCommissRefundLateFeeAmount"].ToString());
                                sRoomRefund = sRoomRefund + dcAmount;
                                sRefundCommiss = sRefundCommiss + dcLateFeeAmount;
                            }
                        }

                    }

                    SQLTable.Dispose();



                    //20180211 合计
                    v_CostID = 0;
                    // Summary lines for IsProperty 1, all under CostID 0 and an empty charge
                    // account. The "ChargeAmount" line is written even when sAllRoom is 0; each of
                    // the other signs is written only when its total is nonzero.
                    v_IsProperty = 1;
                    v_ChargeAccount = "";
                    v_BillsSign = "ChargeAmount";
                    new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                           v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, sAllRoom);

                    if (sRoomBill_New != 0)
                    {
                        v_BillsSign = "OffsetPrecAmount";
                        new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                               v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, sRoomBill_New);
                    }

                    if (sRoomRefund != 0)
                    {
                        v_BillsSign = "RefundAmount";
                        new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                               v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, sRoomRefund);
                    }

                    if (sRoomPrec != 0)
                    {
                        v_BillsSign = "CurrPrecAmount";
                        new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                               v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, sRoomPrec);
                    }

                    if (sRoomPrecRefund != 0)
                    {
                        v_BillsSign = "RefundPrecAmount";
                        new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                               v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, sRoomPrecRefund);
                    }

                    if (sOffsetCommiss != 0)
                    {

                        v_BillsSign = "OffsetPrecDelAmount";
                        new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                               v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, sOffsetCommiss);
                    }






                    v_CostID = 0;
                    // IsProperty 2 summary lines, again under CostID 0 and an empty charge
                    // account.
                    v_IsProperty = 2;
                    v_ChargeAccount = "";
                    v_BillsSign = "ChargeAmount";
                    // The "ChargeAmount" line adds the two late-fee totals and is written even
                    // when the sum is 0. With sAllProperty 5 and sAllCommiss 12 it writes 17. The
                    // offset and refund late-fee lines below are written only when nonzero.
                    new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                           v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, (sAllProperty + sAllCommiss));

                    if (sOffsetCommiss_New != 0)
                    {
                        v_BillsSign = "OffsetPrecAmount";
                        new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                               v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, sOffsetCommiss_New);
                    }

                    if (sRefundCommiss != 0)
                    {
                        v_BillsSign = "RefundAmount";
                        new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                               v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, sRefundCommiss);
                    }


                    #endregion

                    #region  账单合计-处理预收款变化
                    // Prepaid movement rows, where AccountWay decides which amount a row carries.
                    // A PreCosts row puts the magnitude of SumPrecAmount into dcAmount, and a
                    // PreRefund row puts it into dcAmount2. An AccountWay matching neither leaves
                    // both at 0.
                    SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDaily_PrecFilter(i, v_ProjID, v_BuildID, v_CustFrom,
                           v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_IsPay);

                    foreach (DataRow rows in SQLTable.Rows)
                    {
                        decimal dcAmount;
                        decimal dcAmount2;
                        v_AccountWay = AppGlobal.StrToInt(rows["AccountWay"].ToString());

                        if (v_AccountWay == TWAccountWay.PreCosts)
                        {
                            dcAmount = Math.Abs(AppGlobal.StrToDec(rows["SumPrecAmount"].ToString()));
                        }
                        else
                        {
                            dcAmount = 0;
                        }

                        if (v_AccountWay == TWAccountWay.PreRefund)
                        {
                            dcAmount2 = Math.Abs(AppGlobal.StrToDec(rows["SumPrecAmount"].ToString()));
                        }
                        else
                        {
                            dcAmount2 = 0;
                        }


                        v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());
                        // A CostID above 0 writes under IsProperty 0. A CostID of 0 or a negative
                        // value writes under IsProperty 3, with that CostID as it is.
                        if (v_CostID > 0)
                        {
                            v_IsProperty = 0;
                        }
                        else
                        {
                            v_IsProperty = 3;
                        }
                        v_ChargeAccount = "";



                        // "CurrPrecAmount" is written for every row, 0 included, while
                        // "RefundPrecAmount" is written only when dcAmount2 is nonzero. A row
                        // matching only PreRefund with SumPrecAmount -60 therefore writes 0 as
                        // CurrPrecAmount and 60 as RefundPrecAmount.
                        v_BillsSign = "CurrPrecAmount";
                        new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                               v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);

                        if (dcAmount2 != 0)
                        {

                            v_BillsSign = "RefundPrecAmount";
                            new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                   v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount2);
                        }
                    }

                    SQLTable.Dispose();




                    //session的预存
                    SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDaily_PrecAutoFilter(i, v_ProjID, v_BuildID, v_CustFrom,
                          v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_IsPay);
                    // Automatic prepaid rows write SumPrecAmount as "CurrPrecAmount" without
                    // taking the magnitude and without a zero check; the bucket again depends on
                    // whether CostID is above 0.
                    foreach (DataRow rows in SQLTable.Rows)
                    {
                        v_AccountWay = AppGlobal.StrToInt(rows["AccountWay"].ToString());

                        decimal dcAmount = AppGlobal.StrToDec(rows["SumPrecAmount"].ToString());

                        v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());
                        if (v_CostID > 0)
                        {
                            v_IsProperty = 0;
                        }
                        else
                        {
                            v_IsProperty = 3;
                        }
                        v_ChargeAccount = "";

                        v_BillsSign = "CurrPrecAmount";
                        new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                               v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);
                    }
                    SQLTable.Dispose();


                    // These resets matter because the loops that follow set only v_CostID and
                    // v_IsProperty from each row, so v_ChargeAccount stays "" for every line they
                    // write.
                    v_CostID = 0;
                    v_ChargeAccount = "";
                    v_IsProperty = 3;


                    // From here on the statistics queries take no iPrePaid argument, so each one
                    // runs once, and every row with an amount of 0 is skipped rather than written.
                    SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDailyCommiss_PrecAccountStats(i, v_ProjID, v_BuildID, v_CustFrom,
                           v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType);

                    foreach (DataRow rows in SQLTable.Rows)
                    {
                        v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());

                        if (v_CostID > 0)
                        {
                            v_IsProperty = 0;
                        }
                        else
                        {
                            v_IsProperty = 3;
                        }
                        decimal dcAmount = AppGlobal.StrToDec(rows["SumPaidAmount"].ToString());

                        if (dcAmount != 0)
                        {
                            v_BillsSign = "NowPrecAmount";
                            new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                   v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);

                        }
                    }

                    SQLTable.Dispose();


                    v_CostID = 0;
                    v_ChargeAccount = "";
                    v_IsProperty = 3;

                    // PrecType 2 feeds the "InPrecAmount" and "InOffsetAmount" lines, and the
                    // PrecType 3 group below feeds the "Aft..." lines. OffsetPreStats and
                    // OffsetPreDelStats each run once per type.
                    v_PrecType = 2;
                    SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDailyCommiss_PrecPaidStats(i, v_ProjID, v_BuildID, v_CustFrom,
                           v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_PrecType);

                    foreach (DataRow rows in SQLTable.Rows)
                    {


                        v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());

                        if (v_CostID > 0)
                        {
                            v_IsProperty = 0;
                        }
                        else
                        {
                            v_IsProperty = 3;
                        }
                        decimal dcAmount = AppGlobal.StrToDec(rows["SumPaidAmount"].ToString());
                        if (dcAmount != 0)
                        {
                            v_BillsSign = "InPrecAmount";
                            new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                   v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);
                        }
                    }

                    SQLTable.Dispose();

                    SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDailyCommiss_OffsetPreStats(i, v_ProjID, v_BuildID, v_CustFrom,
                          v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_PrecType);

                    foreach (DataRow rows in SQLTable.Rows)
                    {


                        v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());

                        if (v_CostID > 0)
                        {
                            v_IsProperty = 0;
                        }
                        else
                        {
                            v_IsProperty = 3;
                        }
                        decimal dcAmount = AppGlobal.StrToDec(rows["SumPaidAmount"].ToString());

                        if (dcAmount != 0)
                        {
                            v_BillsSign = "InOffsetAmount";
                            new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                   v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);
                        }
                    }

                    SQLTable.Dispose();


                    SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDailyCommiss_OffsetPreDelStats(i, v_ProjID, v_BuildID, v_CustFrom,
                           v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_PrecType);

                    foreach (DataRow rows in SQLTable.Rows)
                    {



                        v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());

                        if (v_CostID > 0)
                        {
                            v_IsProperty = 0;
                        }
                        else
                        {
                            v_IsProperty = 3;
                        }
                        // Deleted offsets are negated before the zero check, so 25 is written as
                        // -25 under "InOffsetAmount", while 0 stays 0 and is skipped.
                        decimal dcAmount = 0 - AppGlobal.StrToDec(rows["SumPaidAmount"].ToString());

                        if (dcAmount != 0)
                        {
                            v_BillsSign = "InOffsetAmount";
                            new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                   v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);
                        }
                    }

                    SQLTable.Dispose();





                    // Switching to PrecType 3 sends the same three statistics queries into the
                    // "AftPrecAmount" and "AftOffsetAmount" lines.
                    v_PrecType = 3;
                    SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDailyCommiss_PrecPaidStats(i, v_ProjID, v_BuildID, v_CustFrom,
                           v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_PrecType);

                    foreach (DataRow rows in SQLTable.Rows)
                    {


                        v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());

                        if (v_CostID > 0)
                        {
                            v_IsProperty = 0;
                        }
                        else
                        {
                            v_IsProperty = 3;
                        }
                        decimal dcAmount = AppGlobal.StrToDec(rows["SumPaidAmount"].ToString());

                        if (dcAmount != 0)
                        {
                            v_BillsSign = "AftPrecAmount";
                            new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                   v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);
                        }
                    }

                    SQLTable.Dispose();



                    SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDailyCommiss_OffsetPreStats(i, v_ProjID, v_BuildID, v_CustFrom,
                             v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_PrecType);

                    foreach (DataRow rows in SQLTable.Rows)
                    {


                        v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());

                        if (v_CostID > 0)
                        {
                            v_IsProperty = 0;
                        }
                        else
                        {
                            v_IsProperty = 3;
                        }
                        decimal dcAmount = AppGlobal.StrToDec(rows["SumPaidAmount"].ToString());

                        if (dcAmount != 0)
                        {
                            v_BillsSign = "AftOffsetAmount";
                            new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                   v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);
                        }
                    }

                    SQLTable.Dispose();


                    SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDailyCommiss_OffsetPreDelStats(i, v_ProjID, v_BuildID, v_CustFrom,
                             v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_PrecType);

                    foreach (DataRow rows in SQLTable.Rows)
                    {


                        v_CostID = AppGlobal.StrToLong(rows["CostID"].ToString());

                        if (v_CostID > 0)
                        {
                            v_IsProperty = 0;
                        }
                        else
                        {
                            v_IsProperty = 3;
                        }

                        decimal dcAmount = 0 - AppGlobal.StrToDec(rows["SumPaidAmount"].ToString());

                        if (dcAmount != 0)
                        {
                            v_BillsSign = "AftOffsetAmount";
                            new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                   v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);
                        }
                    }

                    SQLTable.Dispose();


                    #endregion

                    #region 剩余款额 单独 单独
                    // An IsProperty 4 "ChargeAmount" line of 0 is written unconditionally, before
                    // any charge-mode rows.
                    v_CostID = 0;
                    v_IsProperty = 4;
                    v_ChargeAccount = "";

                    v_BillsSign = "ChargeAmount";
                    new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                            v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, 0);

                    // From here on, lines are keyed by charge mode. Each row writes under
                    // IsProperty 5 and CostID 0, with v_ChargeAccount set to the row's ChargeMode
                    // text. The value written is SumChargeAmount plus SumLateFeeAmount, for
                    // example 200 + 15 = 215.
                    SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDaily_ModeDetailFilter(i, v_ProjID, v_BuildID, v_CustFrom,
                                v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType);

                    foreach (DataRow rows in SQLTable.Rows)
                    {
                        v_IsProperty = 5;
                        v_CostID = 0;
                        v_ChargeAccount = rows["ChargeMode"].ToString();

                        //SumChargeAmount:应收金额
                        decimal dcAmount = AppGlobal.StrToDec(rows["SumChargeAmount"].ToString());

                        //SumLateFeeAmount 滞纳金金额
                        decimal dcLateFeeAmount = AppGlobal.StrToDec(rows["SumLateFeeAmount"].ToString());
                        v_BillsSign = "ChargeAmount";
                        new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount + dcLateFeeAmount);//应收本金+滞纳金


                    }
                    SQLTable.Dispose();


                    SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDaily_ModePreDetailFilter(i, v_ProjID, v_BuildID, v_CustFrom,
                               v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType);
                    foreach (DataRow rows in SQLTable.Rows)
                    {
                        v_IsProperty = 5;
                        v_CostID = 0;
                        v_ChargeAccount = rows["ChargeMode"].ToString();


                        decimal dcAmount = AppGlobal.StrToDec(rows["SumPrecAmount"].ToString());

                        // Rows with an empty ChargeMode are skipped, so no prepaid line is written
                        // without a charge account; the other charge-mode sections have no such
                        // check.
                        if (v_ChargeAccount != "")
                        {
                            v_BillsSign = "CurrPrecAmount";
                            new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                    v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);
                        }
                    }
                    SQLTable.Dispose();





                    // dcLateFeeAmount is fixed at 0 here, so the value written is just
                    // SumPaidAmount, kept in the same principal-plus-late-fee form as the detail
                    // section above.
                    SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDaily_ModeSecFilter(i, v_ProjID, v_BuildID,
                                 v_CustFrom, v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_IsPay);

                    foreach (DataRow rows in SQLTable.Rows)
                    {
                        v_IsProperty = 5;
                        v_CostID = 0;
                        v_ChargeAccount = rows["ChargeMode"].ToString();


                        decimal dcAmount = AppGlobal.StrToDec(rows["SumPaidAmount"].ToString());

                        decimal dcLateFeeAmount = 0;
                        v_BillsSign = "ChargeAmount";
                        new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount + dcLateFeeAmount);//应收本金+滞纳金


                    }
                    SQLTable.Dispose();



                    SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDaily_ModeSecPreFilter(i, v_ProjID, v_BuildID,
                                 v_CustFrom, v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_IsPay);

                    foreach (DataRow rows in SQLTable.Rows)
                    {
                        v_IsProperty = 5;
                        v_CostID = 0;
                        v_ChargeAccount = rows["ChargeMode"].ToString();


                        decimal dcAmount = AppGlobal.StrToDec(rows["SumPaidAmount"].ToString());

                        decimal dcLateFeeAmount = 0;
                        v_BillsSign = "ChargeAmount";
                        new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount + dcLateFeeAmount);//应收本金+滞纳金


                    }
                    SQLTable.Dispose();





                    // Advance detail rows are written the same way as the ModeDetailFilter rows:
                    // principal plus late fee under "ChargeAmount".
                    SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDaily_AdvanceModeDetailFilter(i, v_ProjID, v_BuildID, v_CustFrom,
                                v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType);

                    foreach (DataRow rows in SQLTable.Rows)
                    {
                        v_IsProperty = 5;
                        v_CostID = 0;
                        v_ChargeAccount = rows["ChargeMode"].ToString();


                        decimal dcAmount = AppGlobal.StrToDec(rows["SumChargeAmount"].ToString());
                        decimal dcLateFeeAmount = AppGlobal.StrToDec(rows["SumLateFeeAmount"].ToString());
                        v_BillsSign = "ChargeAmount";
                        new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount + dcLateFeeAmount);//应收本金+滞纳金


                    }
                    SQLTable.Dispose();


                    #region  账单明细-处理预收冲抵

                    // Unlike the per-cost prepaid section, both lines are written for every row,
                    // zeros included. A row matching only PreCosts writes its magnitude as
                    // "CurrPrecAmount" and 0 as "RefundPrecAmount"; a row matching only PreRefund
                    // does the reverse.
                    SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDaily_ModePreFilter(i, v_ProjID, v_BuildID, v_CustFrom,
                                  v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_IsPay);


                    foreach (DataRow rows in SQLTable.Rows)
                    {
                        decimal dcAmount;
                        decimal dcAmount2;
                        v_AccountWay = AppGlobal.StrToInt(rows["AccountWay"].ToString());

                        v_ChargeAccount = rows["ChargeMode"].ToString();
                        if (v_AccountWay == TWAccountWay.PreCosts)
                        {
                            dcAmount = Math.Abs(AppGlobal.StrToDec(rows["SumPrecAmount"].ToString()));
                        }
                        else
                        {
                            dcAmount = 0;
                        }

                        if (v_AccountWay == TWAccountWay.PreRefund)
                        {
                            dcAmount2 = Math.Abs(AppGlobal.StrToDec(rows["SumPrecAmount"].ToString()));
                        }
                        else
                        {
                            dcAmount2 = 0;
                        }

                        v_CostID = 0;
                        v_IsProperty = 5;

                        v_BillsSign = "CurrPrecAmount";
                        new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);


                        v_BillsSign = "RefundPrecAmount";
                        new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount2);

                    }
                    SQLTable.Dispose();


                    // Automatic prepaid rows by charge mode are written as "CurrPrecAmount" with
                    // SumPrecAmount as it is.
                    SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDaily_ModePreAutoFilter(i, v_ProjID, v_BuildID, v_CustFrom,
                                v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_IsPay);

                    foreach (DataRow rows in SQLTable.Rows)
                    {
                        v_AccountWay = AppGlobal.StrToInt(rows["AccountWay"].ToString());

                        v_ChargeAccount = rows["ChargeMode"].ToString();
                        decimal dcAmount = AppGlobal.StrToDec(rows["SumPrecAmount"].ToString());
                        v_CostID = 0;
                        v_IsProperty = 5;
                        v_BillsSign = "CurrPrecAmount";
                        new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);


                    }
                    SQLTable.Dispose();



                    #endregion


                    #region  账单明细-处理退款流水

                    // Refund rows by charge mode write SumRefundAmount under "RefundAmount", with
                    // no sign change and no zero check.
                    SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDaily_ModeRefundFilter(i, v_ProjID, v_BuildID, v_CustFrom,
                                v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_IsPay);

                    foreach (DataRow rows in SQLTable.Rows)
                    {
                        v_IsProperty = 5;
                        v_CostID = 0;
                        v_ChargeAccount = rows["ChargeMode"].ToString();


                        decimal dcAmount = AppGlobal.StrToDec(rows["SumRefundAmount"].ToString());


                        v_BillsSign = "RefundAmount";
                        new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);


                    }
                    SQLTable.Dispose();

                    #endregion



                    #region  费用明细-作废支出
                    // The expense queries take only the ID and the two date strings, none of the
                    // project, building or other filters. Expense rows are written under
                    // "ExpenseAmount" as they are, and the redo rows below are written negated
                    // under the same sign.
                    SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDaily_ExpenseFilter(i, v_FromDate, v_EndDate);

                    foreach (DataRow rows in SQLTable.Rows)
                    {
                        v_IsProperty = 5;
                        v_CostID = 0;
                        v_ChargeAccount = rows["ChargeMode"].ToString();


                        decimal dcAmount = AppGlobal.StrToDec(rows["SumExpenseAccount"].ToString());

                        v_BillsSign = "ExpenseAmount";
                        new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);//支出金额


                    }
                    SQLTable.Dispose();

                    SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDaily_RedoExpenseFilter(i, v_FromDate, v_EndDate);

                    foreach (DataRow rows in SQLTable.Rows)
                    {
                        v_IsProperty = 5;
                        v_CostID = 0;
                        v_ChargeAccount = rows["ChargeMode"].ToString();


                        // A redo expense of 70 is written as -70, so it offsets an expense line of
                        // the same charge mode.
                        decimal dcAmount = 0 - AppGlobal.StrToDec(rows["SumExpenseAccount"].ToString());

                        v_BillsSign = "ExpenseAmount";
                        new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);//支出金额


                    }
                    SQLTable.Dispose();
                    #endregion

                    #region  费用明细-产权期限调整
                    // Surplus rows write SumPerSurplus under "PerSurplusAmount"; the
                    // SurplusChangeFilter rows below are negated under the same sign.
                    SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDaily_SurplusFilter(i, v_ProjID, v_BuildID, v_CustFrom,
                                v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_IsPay);

                    foreach (DataRow rows in SQLTable.Rows)
                    {
                        v_IsProperty = 5;
                        v_CostID = 0;
                        v_ChargeAccount = rows["ChargeMode"].ToString();


                        decimal dcAmount = AppGlobal.StrToDec(rows["SumPerSurplus"].ToString());

                        v_BillsSign = "PerSurplusAmount";
                        new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);


                    }
                    SQLTable.Dispose();

                    SQLTable = new VelneRo(SQLConnStr).HSPR_FeesDaily_SurplusChangeFilter(i, v_ProjID, v_BuildID, v_CustFrom,
                                v_OrgID, v_FromDate, v_EndDate, v_EmpID, v_App, v_FeeType, v_IsPay);

                    foreach (DataRow rows in SQLTable.Rows)
                    {
                        v_IsProperty = 5;
                        v_CostID = 0;
                        v_ChargeAccount = rows["ChargeMode"].ToString();


                        decimal dcAmount = 0 - AppGlobal.StrToDec(rows["SumPerSurplus"].ToString());

                        v_BillsSign = "PerSurplusAmount";
                        new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                                v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, dcAmount);


                    }
                    SQLTable.Dispose();

                    #endregion

                    #region 其他合计行
                    // Five fixed "ChargeAmount" lines of 0 are written for IsProperty 6 through
                    // 10, whatever the data held. All use CostID 0 and no charge account.
                    v_IsProperty = 6;
                    v_CostID = 0;
                    v_ChargeAccount = "";
                    v_BillsSign = "ChargeAmount";
                    new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                           v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, 0);

                    v_IsProperty = 7;
                    v_CostID = 0;
                    v_ChargeAccount = "";
                    v_BillsSign = "ChargeAmount";
                    new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                           v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, 0);

                    v_IsProperty = 8;
                    v_CostID = 0;
                    v_ChargeAccount = "";
                    v_BillsSign = "ChargeAmount";
                    new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                           v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, 0);

                    v_IsProperty = 9;
                    v_CostID = 0;
                    v_ChargeAccount = "";
                    v_BillsSign = "ChargeAmount";
                    new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                           v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, 0);

                    v_IsProperty = 10;
                    v_CostID = 0;
                    v_ChargeAccount = "";
                    v_BillsSign = "ChargeAmount";
                    new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_InsUpdateOne(i, v_FromDate, v_EndDate,
                           v_CostID, v_ChargeAccount, v_UserCode, v_IsProperty, v_BillsSign, 0);

                    #endregion

                    #endregion


                    // UpdateDaily runs once, after every InsUpdateOne call of the run and before
                    // the receipt grouping starts.
                    new VelneRo(SQLConnStr).HSPR_FeesDailyCorpCommiss_UpdateDaily(i, v_UserCode, v_FromDate, v_EndDate);

                }




                // A second single-pass loop, serving as a scope for the receipt block's own
                // SQLTable and grouping state.
                for (int iRow = 0; iRow < 1; iRow++)
                {////账单收款票据表

                    // Receipts are grouped in the order the query returns them. The grouping
                    // relies on that order, since each row is only compared with the one before
                    // it.
                    DataTable SQLTable = new VelneRo(SQLConnStr).HSPR_BillUse_SegFilter(i, v_FromDate, v_EndDate, "", "");

                    // Grouping state. v_BillsNum and sAllAmount count and sum the receipts of the
                    // open group, and strBillsTimes collects its finished number ranges.
                    // v_NextBillsSign is the number that would continue the current run.
                    Int64 v_BillTypeID = 0;
                    decimal dcAmount = 0;
                    v_BillsSign = "";
                    Int32 v_BillUseCase = 0;
                    Int32 v_IsRevo = 0;
                    StringBuilder strBillsTimes = new StringBuilder("");
                    decimal sAllAmount = 0;
                    int v_BillsNum = 0;

                    // last_BillTypeID, last_BillUseCase and last_IsRevo are the keys of the open
                    // group. last_BillsSign holds the first number of the current run, and
                    // last_MinBillsSign the most recent one. last_IsRevo starts at -1 so that the
                    // first row cannot trigger a write.
                    Int64 last_BillTypeID = 0;
                    string last_BillsSign = "";
                    string last_MinBillsSign = "";
                    string v_NextBillsSign = "";
                    Int32 last_BillUseCase = 0;//票据使用情况
                    Int32 last_IsRevo = -1;//是否作废


                    foreach (DataRow rows in SQLTable.Rows)
                    {
                        v_BillTypeID = AppGlobal.StrToLong(rows["BillTypeID"].ToString());//票据id
                        v_BillsSign = rows["BillsSign"].ToString();//票据号
                        dcAmount = AppGlobal.StrToDec(rows["PaidAmount"].ToString());
                        v_BillUseCase = AppGlobal.StrToInt(rows["BillUseCase"].ToString());//票据使用情况
                        v_IsRevo = AppGlobal.StrToInt(rows["IsRevo"].ToString());//是否作废

                        // Use-case values above 0 other than 4 are folded into 1, so 2 and 3 do
                        // not split a group; 0, 4 and negative values are kept as they are.
                        if (v_BillUseCase > 0 && v_BillUseCase != 4)
                        {
                            v_BillUseCase = 1;
                        }

                        // A new receipt group starts when the receipt type changes, the use case
                        // or void flag changes, or the number is not the one that follows the
                        // previous receipt.
                        // The expected number is the value GetAddBillsSign returned for the
                        // previous receipt. Consecutive numbers of one type and use case stay in
                        // the same run. For example, 0001, 0002 and 0003 form one run.
                        if (v_BillTypeID != last_BillTypeID || v_BillsSign != v_NextBillsSign || v_BillUseCase != last_BillUseCase || v_IsRevo != last_IsRevo)
                        {
                            // The run that just ended is closed into strBillsTimes before anything
                            // is written, so a group written here includes its last run. Nothing
                            // is appended on the first row, where both strings are still "".
                            if (last_BillsSign != "" && last_MinBillsSign != "")
                            {//票据序列
                                // A run of one receipt is stored as "0007;" and a longer run as
                                // "first-last;", such as "0001-0003;".
                                if (last_BillsSign == last_MinBillsSign)
                                {
                                    strBillsTimes.Append(last_BillsSign + ";");
                                }
                                else
                                {
                                    strBillsTimes.Append("" + last_BillsSign + "-" + last_MinBillsSign + ";");
                                }

                            }

                            bool bInsert;
                            // A gap in the numbering alone does not write a record. While the type
                            // and use case are unchanged, the next run is appended to the same
                            // strBillsTimes. One record can therefore list several ranges, such as
                            // "0001-0003;0007;", with a combined count and amount. Zero in
                            // last_BillTypeID means there is no previous group yet.
                            if ((last_BillTypeID == v_BillTypeID || last_BillTypeID == 0) &&
                                   (last_BillUseCase == v_BillUseCase || last_BillTypeID == 0))
                            {
                                // With the same type and use case, or with no previous group, a
                                // record is written only when the void flag changed from a real
                                // earlier value. On the first row last_IsRevo is -1, so nothing is
                                // written.
                                bInsert = last_IsRevo != v_IsRevo && last_IsRevo != -1;
                            }
                            else
                            {
                                // Any change of receipt type or use case closes the open group and
                                // writes it.
                                bInsert = true;
                            }

                            if (bInsert)
                            {
                                // The record uses the previous row's keys with the count, amount
                                // and ranges gathered so far. The counters are cleared before the
                                // current row is counted below, so the current row opens the next
                                // group.
                                new VelneRo(SQLConnStr).HSPR_FeesPayment_Bill_Insert(v_PayID, i, last_BillTypeID, v_BillsNum, sAllAmount,
                                     last_BillUseCase, last_IsRevo, strBillsTimes.ToString());

                                v_BillsNum = 0;
                                sAllAmount = 0;
                                strBillsTimes = new StringBuilder("");
                            }

                            // The current row starts a new run. last_BillsSign is set only here,
                            // to the first number of that run.
                            last_BillTypeID = v_BillTypeID;
                            last_BillsSign = v_BillsSign;
                            last_BillUseCase = v_BillUseCase;
                            last_IsRevo = v_IsRevo;

                        }




                        // These updates run for every row, whether or not it started a new run.
                        // After rows 0001, 0002 and 0003 of one type, last_BillsSign is "0001",
                        // last_MinBillsSign is "0003" and v_BillsNum is 3. v_NextBillsSign is
                        // whatever GetAddBillsSign returns for "0003".
                        last_MinBillsSign = v_BillsSign;
                        //获取加1后的下一个票据号
                        v_NextBillsSign = AppGlobal.GetAddBillsSign(v_BillsSign);

                        v_BillsNum = v_BillsNum + 1;

                        sAllAmount = sAllAmount + dcAmount;
                    }


                    // After the last row, the open run is closed and the open group written,
                    // because the loop only writes a group when a later row differs. An empty
                    // table leaves last_BillsSign as "" and writes nothing.
                    if (last_BillsSign != "" && last_MinBillsSign != "")
                    {//票据
                        if (last_BillsSign == last_MinBillsSign)
                        {
                            strBillsTimes.Append(last_BillsSign + ";");
                        }
                        else
                        {
                            strBillsTimes.Append("" + last_BillsSign + "-" + last_MinBillsSign + ";");
                        }


                        // At this final step, a group whose receipt type is 0 is not written.
                        if (last_BillTypeID != 0)
                        {

                            new VelneRo(SQLConnStr).HSPR_FeesPayment_Bill_Insert(v_PayID, i, last_BillTypeID, v_BillsNum, sAllAmount,
                                 last_BillUseCase, last_IsRevo, strBillsTimes.ToString());

                            v_BillsNum = 0;
                            sAllAmount = 0;
                            strBillsTimes = new StringBuilder("");
                        }

                    }




                    SQLTable.Dispose();

                    // The whole receipt block counts as one progress step.
                    iStep++;
                    Percent = Convert.ToInt32((iStep / dectemp) * 100);//进度条

                }

                #region 账单付款记录表
                // Each closing call below is preceded by its own progress step. All of them take
                // v_PayID, the ID and the same fixed filter values.
                iStep++;
                Percent = Convert.ToInt32((iStep / dectemp) * 100);//进度条
                new VelneRo(SQLConnStr).HSPR_FeesPayment_FeesReceipts_PaidInsert(v_PayID, i, v_UserCode,
                    v_BuildID, v_CustFrom, v_OrgID, v_FromDate, v_EndDate, v_EmpID);

                iStep++;
                Percent = Convert.ToInt32((iStep / dectemp) * 100);//进度条
                new VelneRo(SQLConnStr).HSPR_FeesPayment_FeesReceipts_AdvancePaidInsert(v_PayID, i, v_UserCode,
                    v_BuildID, v_CustFrom, v_OrgID, v_FromDate, v_EndDate, v_EmpID);

                iStep++;
                Percent = Convert.ToInt32((iStep / dectemp) * 100);//进度条
                new VelneRo(SQLConnStr).HSPR_FeesPayment_FeesReceipts_PrecInsert(v_PayID, i, v_UserCode,
                    v_BuildID, v_CustFrom, v_OrgID, v_FromDate, v_EndDate, v_EmpID);

                iStep++;
                Percent = Convert.ToInt32((iStep / dectemp) * 100);//进度条
                new VelneRo(SQLConnStr).HSPR_FeesPayment_FeesReceipts_RefundPrecInsert(v_PayID, i, v_UserCode,
                    v_BuildID, v_CustFrom, v_OrgID, v_FromDate, v_EndDate, v_EmpID);

                iStep++;
                Percent = Convert.ToInt32((iStep / dectemp) * 100);//进度条
                new VelneRo(SQLConnStr).HSPR_FeesPayment_FeesReceipts_RefundInsert(v_PayID, i, v_UserCode,
                    v_BuildID, v_CustFrom, v_OrgID, v_FromDate, v_EndDate, v_EmpID);

                #endregion

                #region 账单付款记录明细表
                iStep++;
                Percent = Convert.ToInt32((iStep / dectemp) * 100);//进度条
                // The detail calls for paid, prepaid-paid, advance-paid and refund rows are each
                // made twice, with a last argument of 0 and then 1. Each call gets its own
                // progress step.
                new VelneRo(SQLConnStr).HSPR_FeesPayment_FeesDetail_PaidInsert(v_PayID, i, v_UserCode,
                    v_BuildID, v_CustFrom, v_OrgID, v_FromDate, v_EndDate, v_EmpID, 0);

                iStep++;
                Percent = Convert.ToInt32((iStep / dectemp) * 100);//进度条
                new VelneRo(SQLConnStr).HSPR_FeesPayment_FeesDetail_PaidInsert(v_PayID, i, v_UserCode,
                    v_BuildID, v_CustFrom, v_OrgID, v_FromDate, v_EndDate, v_EmpID, 1);

                iStep++;
                Percent = Convert.ToInt32((iStep / dectemp) * 100);//进度条
                new VelneRo(SQLConnStr).HSPR_FeesPayment_FeesDetail_PaidPrecInsert(v_PayID, i, v_UserCode,
                    v_BuildID, v_CustFrom, v_OrgID, v_FromDate, v_EndDate, v_EmpID, 0);

                iStep++;
                Percent = Convert.ToInt32((iStep / dectemp) * 100);//进度条
                new VelneRo(SQLConnStr).HSPR_FeesPayment_FeesDetail_PaidPrecInsert(v_PayID, i, v_UserCode,
                    v_BuildID, v_CustFrom, v_OrgID, v_FromDate, v_EndDate, v_EmpID, 1);

                iStep++;
                Percent = Convert.ToInt32((iStep / dectemp) * 100);//进度条
                new VelneRo(SQLConnStr).HSPR_FeesPayment_FeesDetail_AdvancePaidInsert(v_PayID, i, v_UserCode,
                    v_BuildID, v_CustFrom, v_OrgID, v_FromDate, v_EndDate, v_EmpID, 0);

                iStep++;
                Percent = Convert.ToInt32((iStep / dectemp) * 100);//进度条
                new VelneRo(SQLConnStr).HSPR_FeesPayment_FeesDetail_AdvancePaidInsert(v_PayID, i, v_UserCode,
                    v_BuildID, v_CustFrom, v_OrgID, v_FromDate, v_EndDate, v_EmpID, 1);

                iStep++;
                Percent = Convert.ToInt32((iStep / dectemp) * 100);//进度条
                new VelneRo(SQLConnStr).HSPR_FeesPayment_FeesDetail_PrecInsert(v_PayID, i, v_UserCode,
                    v_BuildID, v_CustFrom, v_OrgID, v_FromDate, v_EndDate, v_EmpID);

                iStep++;
                Percent = Convert.ToInt32((iStep / dectemp) * 100);//进度条
                new VelneRo(SQLConnStr).HSPR_FeesPayment_FeesDetail_RefundPrecInsert(v_PayID, i, v_UserCode,
                    v_BuildID, v_CustFrom, v_OrgID, v_FromDate, v_EndDate, v_EmpID);

                iStep++;
                Percent = Convert.ToInt32((iStep / dectemp) * 100);//进度条
                new VelneRo(SQLConnStr).HSPR_FeesPayment_FeesDetail_RefundInsert(v_PayID, i, v_UserCode,
                    v_BuildID, v_CustFrom, v_OrgID, v_FromDate, v_EndDate, v_EmpID, 0);

                iStep++;
                Percent = Convert.ToInt32((iStep / dectemp) * 100);//进度条
                new VelneRo(SQLConnStr).HSPR_FeesPayment_FeesDetail_RefundInsert(v_PayID, i, v_UserCode,
                    v_BuildID, v_CustFrom, v_OrgID, v_FromDate, v_EndDate, v_EmpID, 1);

                #endregion

                #region   房间的收取状态:是否可以出账等

                iStep++;
                Percent = Convert.ToInt32((iStep / dectemp) * 100);//进度条
                // Both status calls share a single progress step and take the payment ID, the ID
                // and the date strings.
                new VelneRo(SQLConnStr).HSPR_FeesPayment_FeesConSign_Occ(v_PayID, i, v_FromDate, v_EndDate);
                new VelneRo(SQLConnStr).HSPR_FeesPayment_FeesConSign_Confirm(v_PayID, i, v_FromDate, v_EndDate);

                #endregion

                iStep++;
                Percent = Convert.ToInt32((iStep / dectemp) * 100);//进度条
                // These last two calls take only the payment ID. They run after all bill, receipt
                // and detail records for it have been written.
                new VelneRo(SQLConnStr).HSPR_FeesPayment_InsDetail(v_PayID);

                iStep++;
                Percent = Convert.ToInt32((iStep / dectemp) * 100);//进度条
                new VelneRo(SQLConnStr).HSPR_FeesPayment_FeesReceipts_UpdateBillUse(v_PayID);

                // PayID and State are set only when every step returned; after an exception, PayID
                // keeps whatever it held before.
                PayID = v_PayID;

                this.State = BgWorkState.完成;

            }

            catch (Exception ex)
            {
                // The exception is logged with ReqPath, its message is kept in ErrMsg, and
                // ErrorTime and State record the failure. Nothing is rethrown, so the caller must
                // check State or ErrMsg.
                AppGlobal.LogError(ex, ReqPath);
                this.ErrMsg = ex.Message;
                ErrorTime = DateTime.Now;
                Percent = 0;
                State = BgWorkState.发生错误;
            }
            finally
            {
                // Runs on both paths. FinishTime always gets the end time, and Percent goes back
                // to 0 even after a successful run, so State rather than Percent shows that the
                // run finished.
                FinishTime = DateTime.Now;
                Percent = 0;
            }
        }

    }
}
