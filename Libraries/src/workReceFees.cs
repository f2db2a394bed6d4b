/*
 * Collects a batch of outstanding fees as a background task: the caller fills the public fields,
 * calls dowork, then reads State, Percent, HitResult, IsPrint and iReceID. dowork loads one row
 * per selected fee, sums debts, late fees and substituted prepayments, may offset each fee against
 * prepayment, and turns each fee with a debt or late fee into an exec statement. When any fee
 * carries an amount, it rounds the paid amount and balance through LoadSurplus, LoadSurplusSetting
 * and CalcSurplus, checks LoadIsBankSurr, and inserts the receipt with the batched statements. The
 * returned receipt ID then drives the bill, invoice and payment-mode records and the result
 * message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BusinessRule;
using TypeRule;
using DBComTables;
using DBComTables.House;
using DBComTables.Charges;

namespace Libraries
{
    /// <summary>
    /// Every field is public and holds either an input or a result of one collection run. dowork
    /// reads the configuration fields and writes State, Percent, iReceID, HitResult, IsPrint, the
    /// offset flags and, on error, ErrMsg and ErrorTime. IsPreCostOffset and IsPreCostSomeOffset
    /// are only ever set to true here, so a reused instance keeps them from an earlier run.
    /// </summary>
    public class workReceFees
    {
        BasePage Bp = new BasePage();
        #region ==变量定义==

        /// <summary>
        /// 经办状态
        /// </summary>
        public int State = 0;
        /// <summary>
        /// 当前进度百分比
        /// </summary>
        public int Percent = 0;
        /// <summary>
        /// 所收取的费用ID
        /// </summary>
        public long iReceID = 0;

        /// <summary>
        /// 经办任务提示
        /// </summary>
        public string HitResult = "";

        /// <summary>
        /// 是否打印
        /// </summary>
        public bool IsPrint = true;

        /// <summary>
        /// dowork sets this only when the run created no receipt but at least one fee was offset
        /// against prepayment; HitResult then reports a full offset and IsPrint is false.
        /// </summary>
        public bool IsPreCostOffset = false;//预交全部冲抵

        /// <summary>
        /// dowork sets this when a receipt was created and at least one fee was also offset against
        /// prepayment; the receipt stays printable.
        /// </summary>
        public bool IsPreCostSomeOffset = false;//预交部分冲抵

        /// <summary>
        /// 开始处理时间
        /// </summary>
        public DateTime StartTime;
        /// <summary>
        /// 处理完成时间
        /// </summary>
        public DateTime FinishTime;
        /// <summary>
        /// 操作出错时间
        /// </summary>
        public DateTime ErrorTime;


        # endregion
        #region ==变量配置==

        /// <summary>
        /// 小区ID
        /// </summary>
        public int iCommID;

        /// <summary>
        /// 银行名称
        /// </summary>
        public string BankNameSel = string.Empty;
        /// <summary>
        /// 银行账号
        /// </summary>
        public string BankAccountSel = string.Empty;
        /// <summary>
        /// SQL连接字符串
        /// </summary>
        public string SQLConnStr;


        /// <summary>
        /// 操作人员编码
        /// </summary>
        public string strUserCode;

        /// <summary>
        /// 账单类型
        /// </summary>
        public string strReceiptType;

        /// <summary>
        /// 预交费用ID
        /// </summary>
        public long iUseRepID;

        /// <summary>
        /// 收取的账单ID串
        /// </summary>
        public string strFeesIDs;

        /// <summary>
        ///  滞纳金收取金额串
        /// </summary>
        public string strLateAmounts;

        /// <summary>
        /// 预交冲抵处理 
        /// </summary>
        public string strIsOffset;

        /// <summary>
        /// 余额充值处理 0:正常收取 1：余额充值
        /// </summary>
        public string strIsSurplus;

        /// <summary>
        /// 合并发票单据收取 0:正常收取 1：合并开票
        /// </summary>
        public string strIsComb;

        /// <summary>
        /// 费用收取类型 0:一般 1:代缴
        /// </summary>
        public int iRenderType;

        /// <summary>
        /// 营业时间
        /// </summary>
        public string strBillsDate;

        /// <summary>
        /// 备注说明
        /// </summary>
        public string strReceMemo;

        /// <summary>
        /// 收费账户
        /// </summary>
        public int iAccountWay;

        /// <summary>
        /// Not computed here; dowork passes it unchanged to the receipt insert call.
        /// </summary>
        public decimal iPrecAmount;//预交费用余额

        /// <summary>
        /// 发票单据编号 配置成不可修改时使用单选框的
        /// </summary>
        public string strInvoiceBill;

        /// <summary>
        /// 发票单据编号串 配置成可修改时，只能是多选框的
        /// </summary>
        public string strInvoiceBills;


        /// <summary>
        /// 是否发票编号固定
        /// 0：可修改
        /// </summary>
        public int iIsFixed;


        /// <summary>
        /// 发票分类ID
        /// </summary>
        public long iInvoiceTypeID;

        /// <summary>
        /// 开票单位
        /// </summary>
        public string strInvoiceUnit;


        /// <summary>
        /// 汇款单位
        /// </summary>
        public string strRemitterUnit;


        /// <summary>
        /// 银行名称
        /// </summary>
        public string strBankName;

        /// <summary>
        /// 银行账号
        /// </summary>
        public string strBankAccount;

        /// <summary>
        /// 支票单号
        /// </summary>
        public string strChequeBill;

        /// <summary>
        /// 使用者客户ID
        /// </summary>
        public long iRenderCustID;

        /// <summary>
        /// 使用者客户姓名
        /// </summary>
        public string strRenderCustName;




        /// <summary>
        /// 收费方式ID串
        /// </summary>
        public string strChargeMode;

        /// <summary>
        /// 收费方式信息
        /// </summary>
        public string strChargeModes;

        /// <summary>
        /// 单据编码
        /// </summary>
        public string strBillsSign;

        /// <summary>
        /// 单据分类ID
        /// </summary>
        public long iBillTypeID;

        /// <summary>
        /// 当前账期
        /// </summary>
        public string strCurChargeDate;

        /// <summary>
        /// 编辑页设置的单次余额补加金额
        /// </summary>
        public decimal iEditPerSurplusAmount;


        # endregion
        #region ==错误信息==
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrMsg;


        /// <summary>
        /// 请求路径
        /// </summary>
        public string ReqPath;
        # endregion

        /// <summary>
        /// 判断是否银行代扣中
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="SQLConnStr">SQL连接字符串</param>
        /// <returns>false:无银行代扣中，true:存在银行代扣中</returns>
        public static bool LoadIsBankSurr(int CommID, long CustID, string SQLConnStr)
        {
            // Becomes true only when three things hold: the community has bank deduction switched
            // on, the customer has a bank account on file, and a batch record for that account is
            // still in deduction state 2.
            bool IsSurr = false;//是否银行代扣中;

            string BankAccount = string.Empty;//银行账户

            bool blSurr = false;//判断是否开启银行代扣 true：开启

            // First gate: any non-deleted bank deduction row with SurrState 2 for the community
            // turns the feature on. With no such row, the method returns false without looking at
            // the customer.
            string SqlSurr = " and CommID = " + CommID + " and SurrState = 2 and IsDelete = 0 ";

            TbHSPRBankSurr bsur = new TbHSPRBankSurr();
            // Each lookup in this method passes an extra filter fragment starting with " and "
            // through the SQLEx property to a VelneRo filter call. CommID and CustID are numbers,
            // so they go in as digits.
            bsur.SQLEx = SqlSurr;
            DataTable IsSurrDt = new VelneRo(SQLConnStr).HSPR_BankSurr_Base_Filter(ref bsur);
            if (IsSurrDt.Rows.Count > 0)
            {
                blSurr = true;
            }
            IsSurrDt.Dispose();
            if (blSurr)
            {
                string strSQCust = " and CommID = " + CommID + " and CustID = " + CustID + " and isnull(BankAccount,'') <> '' ";

                TbHSPRCustomerLive csl = new TbHSPRCustomerLive();
                csl.SQLEx = strSQCust;

                DataTable drCust = new VelneRo(SQLConnStr).HSPR_CustomerLive_Base_Filter(ref csl);
                if (drCust.Rows.Count > 0)
                {
                    // Only the first matching row is read, and only when its account is non-empty.
                    DataRow row = drCust.Rows[0];
                    BankAccount = row["BankAccount"].ToString();
                }
                drCust.Dispose();

                // The customer table is queried second. When both tables hold an account for this
                // customer, the one from HSPR_Customer wins.
                string strSQCust2 = " and CommID = " + CommID + " and CustID = " + CustID + " and isnull(BankAccount,'') <> '' ";
                TbHSPRCustomer cs = new TbHSPRCustomer();
                cs.SQLEx = strSQCust2;

                DataTable drCust2 = new VelneRo(SQLConnStr).HSPR_Customer_Base_Filter(ref cs);
                if (drCust2.Rows.Count > 0)
                {
                    DataRow row = drCust2.Rows[0];
                    BankAccount = row["BankAccount"].ToString();
                }
                drCust2.Dispose();
                // An empty account cannot match any batch, so the batch lookup is skipped and the
                // result stays false.
                if (BankAccount != "")
                {
                    // The account is text, so its single quotes are doubled before it goes into
                    // the filter; for example, ab'c becomes ab''c.
                    string strWhereSQ = " and CommID = " + CommID + " and BankAccount = '" + BankAccount.Replace("'", "''") + "' and SurrState = 2 and isnull(SurrIsDelete,0) = 0 ";

                    TbHSPRBankRecordBatch baReBatc = new TbHSPRBankRecordBatch();
                    baReBatc.SQLEx = strWhereSQ;
                    DataTable dtSq = new VelneRo(SQLConnStr).HSPR_BankRecordBatch_Base_Filter(ref baReBatc);
                    // Any batch for this account in state 2 that is not marked deleted means a
                    // deduction is under way. A null SurrIsDelete counts as not deleted.
                    if (dtSq.Rows.Count > 0)
                    {
                        IsSurr = true;
                    }
                    dtSq.Dispose();
                }
                else
                {
                    blSurr = false;
                }

            }
            return IsSurr;
        }


        #region 余额相关处理
        /// <summary>
        /// 获取当前余额
        /// </summary>
        private decimal LoadSurplus(int CommID, long CustID, string SQLConnStr)
        {
            // Zero is returned both for CustID 0, which skips the query, and for a customer with
            // no balance row.
            decimal Surplu = 0;
            if (CustID != 0)
            {
                string strSql1 = " and CommID = " + CommID + " and CustID = " + CustID + " ";

                TbHSPRFeesSurplus BSIntr = new TbHSPRFeesSurplus();
                BSIntr.SQLEx = strSql1;
                DataTable dtSurplu = new VelneRo(SQLConnStr).HSPR_FeesSurplus_Base_Filter(ref BSIntr);
                if (dtSurplu.Rows.Count > 0)
                {
                    // Only the first row's SurplusAmount is used, converted from its text form by
                    // AppGlobal.StrToDec.
                    DataRow drSurplu = dtSurplu.Rows[0];
                    Surplu = AppGlobal.StrToDec(drSurplu["SurplusAmount"].ToString());
                }

                dtSurplu.Dispose();
            }
            return Surplu;
        }

        /// <summary>
        /// Fills both ref arguments from the first row of the settings table. The caller's initial
        /// values are overwritten in either branch.
        /// </summary>
        private void LoadSurplusSetting(ref string strSurplusGame, ref string strRoundingNum, string SQLConnStr)
        {
            // An empty filter adds no condition, so the first row of the whole settings table
            // applies.
            string strSeqBaseSql = "";

            TbHSPRFeesSurplusSetting BSIntr = new TbHSPRFeesSurplusSetting();
            BSIntr.SQLEx = strSeqBaseSql;
            DataTable dtSeqBase = new VelneRo(SQLConnStr).HSPR_FeesSurplusSetting_Base_Filter(ref BSIntr);
            if (dtSeqBase.Rows.Count > 0)
            {
                DataRow drSeqBase = dtSeqBase.Rows[0];
                strRoundingNum = drSeqBase["RoundingNum"].ToString();//去尾数           
                strSurplusGame = drSeqBase["SurplusGame"].ToString();//余额博弈
            }
            else
            {
                // Without a settings row, two decimal places and game mode 0 are assumed. These
                // are the same values dowork starts with.
                strRoundingNum = "2";
                
                strSurplusGame = "0";
            }
            dtSeqBase.Dispose();
        }

        /// <summary>
        /// 处理余额
        /// </summary>
        /// <param name="IsSurplus">当前余额收取</param>
        /// <param name="PaidAmount">实收</param>
        /// <param name="SurplusAmount">当前余额</param>
        /// <param name="PerSurplusAmount">本次补加余额</param>
        /// <param name="strSurplusGame">余额博弈</param>
        /// <param name="strRoundingNum">保留小数位数</param>
        private void CalcSurplus(string IsSurplus, ref decimal PaidAmount, ref decimal SurplusAmount, ref decimal PerSurplusAmount, string strSurplusGame, string strRoundingNum)
        {
            // The method works on copies, so the ref arguments are written only once, at the end.
            decimal lcPaidAmount = PaidAmount;//实收
            decimal Surplus = SurplusAmount;//账户现有
            decimal PaidAmountNew = 0;
            decimal PerSurplus = 0;
            decimal IntegerSurplus = 0;
            decimal i10 = 1;
            // RoundingNum maps to a scale of 1, 10 or 100. Any other text keeps 1, so rounding
            // falls to whole units.
            if (strRoundingNum == "0") i10 = 1;
            if (strRoundingNum == "1") i10 = 10;
            if (strRoundingNum == "2") i10 = 100;
            // Only a balance top-up run ("1") rounds. Otherwise the paid amount and the balance
            // pass back unchanged and the balance change is 0.
            if (IsSurplus == "1")
            {
                lcPaidAmount = lcPaidAmount * i10;
                Surplus = Surplus * i10;
                //当前余额去尾取整后余额IntegerSurplus
                if (Surplus > 0)
                {
                    // After scaling, the whole-unit part of the existing balance is split off. At
                    // two places a balance of 0.307 becomes 30.7, so IntegerSurplus is 30 and 0.7
                    // remains. For a negative balance Ceiling keeps the sign, so -30.7 splits into
                    // -30 and -0.7.
                    IntegerSurplus = Convert.ToDecimal(Math.Floor(Convert.ToDouble(Surplus)));
                    Surplus -= IntegerSurplus;
                }
                else
                {
                    IntegerSurplus = Convert.ToDecimal(Math.Ceiling(Convert.ToDouble(Surplus)));
                    Surplus -= IntegerSurplus;
                }
                //处理实际收取金额
                decimal dec2SumAmounts = Convert.ToDecimal(Math.Floor(Convert.ToDouble(lcPaidAmount)));
                // This is the fraction below one scaled unit in the paid amount. For 100.456 at
                // two places, lcPaidAmount is 10045.6, dec2SumAmounts is 10045 and PerSurplus is
                // 0.6.
                PerSurplus = lcPaidAmount - dec2SumAmounts;//取余后负数
                //余额尾数博弈处理
                if (PerSurplus != 0)
                {
                    // Game mode 0 rounds the payment down and records the cut fraction as a
                    // negative balance change. With 0.6 cut, PaidAmountNew is 10045 and PerSurplus
                    // is -0.6.
                    if (strSurplusGame == "0")
                    {
                        PaidAmountNew = dec2SumAmounts + 0;
                        PerSurplus = 0 - PerSurplus;
                        //现有余额
                        if (Surplus + PerSurplus <= -1)
                        {
                            // Once the carried fraction plus the new shortfall reaches a whole
                            // unit, one unit is collected and the change turns positive. A carried
                            // -0.5 with a new -0.6 gives -1.1, so 10046 is collected and
                            // PerSurplus becomes 0.4.
                            PaidAmountNew = dec2SumAmounts + 1;
                            PerSurplus = PerSurplus + 1;
                        }
                    }
                    else
                    {
                        // Any other game value rounds the payment up and records the overpaid
                        // fraction as a positive change. With 0.6, 10046 is collected and
                        // PerSurplus is 0.4.
                        PaidAmountNew = dec2SumAmounts + 1;
                        PerSurplus = 1 - PerSurplus;
                        //现有余额
                        if (Surplus + PerSurplus >= 1)
                        {
                            // Once the carried fraction plus the new surplus reaches a whole unit,
                            // the payment drops back one unit and the change turns negative.
                            // Carried 0.7 plus 0.4 gives 1.1, so 10045 is collected and PerSurplus
                            // is -0.6.
                            PaidAmountNew = dec2SumAmounts + 0;
                            PerSurplus = PerSurplus - 1;
                        }
                    }
                }
                else
                {
                    PaidAmountNew = dec2SumAmounts + 0;
                    PerSurplus = 0;
                }
                // Surplus now holds only the leftover fraction; the whole units of the old balance
                // are handled next.
                Surplus = Surplus + PerSurplus;
                // Subtracting IntegerSurplus applies the whole units of the existing balance to
                // the payment, and the same amount leaves the balance through PerSurplus. With
                // IntegerSurplus 30 and 10045 collected, the customer pays 10015 and PerSurplus
                // drops by 30.
                PaidAmountNew = PaidAmountNew - IntegerSurplus;
                PerSurplus = PerSurplus - IntegerSurplus;
                // Dividing by i10 undoes the scaling: 10045 at two places returns 100.45, and a
                // change of -0.6 returns -0.006.
                PaidAmountNew = PaidAmountNew / i10;
                PerSurplus = PerSurplus / i10;

                Surplus = Surplus / i10;
            }
            else
            {
                PaidAmountNew = lcPaidAmount;
                PerSurplus = 0;
            }
            PaidAmount = PaidAmountNew;
            SurplusAmount = Surplus;
            PerSurplusAmount = PerSurplus;
        }

        #endregion

        /// <summary>
        /// 转义SQL文本中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Null becomes empty, and each single quote is doubled so the value stays inside its
            // quoted SQL literal.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 处理
        /// </summary>
        public void dowork()
        {
            //当前费用收取语句
            string SQLr = "";
            //费用收取语句串
            string SQLa = "";
            // Detail statements are split across five strings of 17 each, 85 in total. A statement
            // past the 85th stops the run with an error.
            string SQLq = "";
            string SQLw = "";
            string SQLe = "";
            string SQLt = "";

            // Any failure ends in the catch below, including the batch limit, which logs it and
            // sets the error state.
            try
            {
                //记录本次收取的唯一编码
                string Guid = System.Guid.NewGuid().ToString();

                #region 变量定义
                //记录表格
                int TotalRows = 0;

                //需要收取的费用条数
                int iRows = 0;

                long iFeesID = 0;

                long iCostID = 0;

                long iCustID = 0;

                long iRoomID = 0;

                //首条费用的房间ID
                long iFirstRoomID = 0;

                //账单房间ID，多房间时为0
                long iReceRoomID = 0;

                //费用说明
                string strFeesDetailMemo = "";

                //物业费标识
                int iIsProperty = 0;

                //滞纳金
                decimal iLateFeeAmount = 0;

                //欠费
                decimal iDebtsAmount = 0;

                //预交冲抵
                decimal iOffsetAmount = 0;
                //使用替代的预交额度
                decimal iRecPrecAmount = 0;
                //使用替代后的滞纳金欠费
                decimal iRecLateFeeAmount = 0;

                //滞纳金合计
                decimal iLateFeeSum = 0;
                //欠费合计
                decimal iDebtsSum = 0;
                //替代预交合计
                decimal iRecPrecSum = 0;

                //总计金额
                decimal iTotalAmount = 0;

                //本次补加余额
                decimal PerSurplusAmount = 0;

                //是否发生预交冲抵
                bool IsOffset = false;

                //银行代扣中
                bool DisUse = false;

                // An empty charge date is replaced by the current time before it reaches the fee
                // query.
                if (strCurChargeDate == "")
                {
                    strCurChargeDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }

                // Reset so that a run creating no receipt reports 0.
                iReceID = 0;

                //收取标准
                int iReceStandard = 0;
                //收取类型
                int iReceType = 2;

                //组装对象语句
                int iRu = 0;
                //每个语句串的语句数
                int iRuEq = 17;

                // iCount later becomes the number of IDs plus one, so the loop never reaches 100
                // percent by itself; the final step after the receipt work does.
                int iForCount = 0;
                decimal iCount = decimal.One;

                // Advance runs write their details through the advance procedure; every other
                // render type uses the normal one.
                string ReceSql = "Proc_HSPR_FeesDetail_InsertAuto";
                if (iRenderType == TypeRule.TWRenderType.Advance)
                {
                    ReceSql = "Proc_HSPR_AdvanceFeesDetail_InsertAuto";
                }


                //判断是否是代缴
                if (iRenderType == TypeRule.TWRenderType.Self)
                {
                    iRenderCustID = iCustID;
                }
                #endregion

                // An empty ID list skips loading entirely. No totals are built, no receipt is made
                // and iReceID stays 0.
                if (this.strFeesIDs != "")
                {
                    // The IDs are counted by splitting on commas, but the whole string goes to the
                    // query as it is.
                    string[] FeesIDs = strFeesIDs.Split(',');
                    TotalRows = FeesIDs.Length;

                    // The query returns one row per fee with the amounts already worked out for
                    // the offset flag, render type, late-fee amounts and charge date.
                    DataTable dTable = new BusinessRule.VelneRo(this.SQLConnStr).HSPR_Fees_ReceivePreAll(this.iCommID,
                                    this.strFeesIDs,
                                    AppGlobal.StrToInt(this.strIsOffset),
                                    this.iRenderType,
                                    this.strLateAmounts,
                                    this.strCurChargeDate);

                    iCount = Convert.ToDecimal(TotalRows + 1);

                    foreach (DataRow iRow in dTable.Rows)
                    {
                        iForCount++;

                        // With three fee IDs, iCount is 4, so the rows report 25, 50 and 75
                        // percent.
                        Percent = Convert.ToInt32((decimal)iForCount / iCount * 100);

                        iFeesID = AppGlobal.StrToLong(iRow["FeesID"].ToString());

                        iCostID = AppGlobal.StrToLong(iRow["CostID"].ToString());

                        iCustID = AppGlobal.StrToLong(iRow["CustID"].ToString());

                        iRoomID = AppGlobal.StrToLong(iRow["RoomID"].ToString());

                        iIsProperty = AppGlobal.StrToInt(iRow["IsProperty"].ToString());

                        strFeesDetailMemo = iRow["FeesMemo"].ToString();

                        iLateFeeAmount = AppGlobal.StrToDec(iRow["LateFeeAmount"].ToString());
                        iDebtsAmount = AppGlobal.StrToDec(iRow["DebtsAmount"].ToString());
                        iOffsetAmount = AppGlobal.StrToDec(iRow["OffsetAmount"].ToString());

                        iRecPrecAmount = AppGlobal.StrToDec(iRow["RecPrecAmount"].ToString());
                        iRecLateFeeAmount = AppGlobal.StrToDec(iRow["RecLateFeeAmount"].ToString());


                        // The receipt carries the room of the first fee, but that room is cleared
                        // to 0 as soon as any later fee belongs to another room.
                        if (iFirstRoomID == 0)
                        {
                            iFirstRoomID = iRoomID;
                            iReceRoomID = iRoomID;
                        }
                        else
                        {
                            if (iFirstRoomID != iRoomID)
                            {
                                iReceRoomID = 0;
                            }
                        }
                        //物业费不记滞纳金
                        if (iIsProperty == 1)
                        {
                            iLateFeeAmount = 0;
                            iRecLateFeeAmount = 0;
                        }

                        //是否预收
                        if (iRenderType == TypeRule.TWRenderType.Advance)
                        {
                            // Advance runs also drop both late-fee parts, so their totals hold
                            // only debts and substituted prepayment.
                            iLateFeeAmount = 0;
                            iRecLateFeeAmount = 0;
                        }

                        // Late fees add both the direct and the substituted parts; a late fee of 2
                        // plus a substituted late fee of 1 adds 3.
                        iLateFeeSum = iLateFeeSum + iLateFeeAmount + iRecLateFeeAmount;
                        iDebtsSum += iDebtsAmount;
                        iRecPrecSum += iRecPrecAmount;

                        // A fee counts toward iRows if it has a debt, a substituted prepayment or
                        // a late fee. Only an iRows above 0 leads to a receipt.
                        if (iDebtsAmount > decimal.Zero || iRecPrecAmount > decimal.Zero || iLateFeeAmount > decimal.Zero)
                        {
                            iRows++;
                        }

                        //预交冲抵
                        if (iRenderType == TypeRule.TWRenderType.Self && strIsOffset == "1" && iOffsetAmount > decimal.Zero && iRecPrecAmount == decimal.Zero)
                        {
                            // Offsetting is written to the database per fee right away, before any
                            // receipt exists. It runs only for own-payment runs that request
                            // offset, have a positive offset amount and no substituted prepayment,
                            // and it passes the run's Guid along.
                            decimal iOffsetResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_Fees_OffsetPreOne(iCommID, iFeesID, iOffsetAmount, iLateFeeAmount, strUserCode, Guid);
                            // A positive result records that at least one offset happened, which
                            // later chooses the message.
                            if (iOffsetResult > decimal.Zero)
                            {
                                if (!IsOffset)
                                {
                                    IsOffset = true;
                                }
                            }
                        }

                        // Only debts or late fees produce a detail statement. A fee with only
                        // substituted prepayment adds to the total but writes no detail row here.
                        if (iDebtsAmount > decimal.Zero || iLateFeeAmount > decimal.Zero)
                        {
                            // The receipt ID is not known yet, so the statement carries the
                            // literal token $ReceID$ in that argument. Text values are quoted with
                            // their quotes doubled, and amounts go in as their string form.
                            SQLr = " exec " + ReceSql + " "
                                + this.iCommID + "," + iCostID + "," + iCustID + "," + iRoomID + "," + iFeesID + ",$ReceID$,N'" + EscapeSql(this.strChargeMode) + "'," +
                                this.iAccountWay + "," + iDebtsAmount + "," + iLateFeeAmount + ",'" + EscapeSql(this.strBillsDate) + "',N'" + EscapeSql(strFeesDetailMemo) + "',0 \r\n";

                            // iRu picks the string: statements 0 to 16 go to SQLa, 17 to 33 to
                            // SQLq, and so on up to 68 to 84 in SQLt.
                            if (iRu < iRuEq && iRu >= 0)
                            {
                                SQLa += SQLr;
                            }
                            if (iRu < iRuEq * 2 && iRu >= iRuEq)
                            {
                                SQLq += SQLr;
                            }
                            if (iRu < iRuEq * 3 && iRu >= iRuEq * 2)
                            {
                                SQLw += SQLr;
                            }
                            if (iRu < iRuEq * 4 && iRu >= iRuEq * 3)
                            {
                                SQLe += SQLr;
                            }
                            if (iRu < iRuEq * 5 && iRu >= iRuEq * 4)
                            {
                                SQLt += SQLr;
                            }
                            // The 86th statement throws before iRu advances, after any offsets
                            // already written for earlier fees.
                            if (iRu >= iRuEq * 5)
                            {
                                throw new Exception("一次最多收取" + iRuEq * 5 + "条欠费或滞纳金，请分批收取！");
                            }
                            iRu++;
                        }
                    }
                    dTable.Dispose();
                }

                // Debts of 100, late fees of 3 and substituted prepayment of 20 give a total of
                // 123.
                iTotalAmount = iDebtsSum + iLateFeeSum + iRecPrecSum;

                // With no fee carrying an amount, there is no surplus work, no bank check and no
                // receipt; DisUse stays false and iReceID stays 0.
                if (iRows > 0)
                {
                    //获取当前余额
                    decimal iSurplusAmount = LoadSurplus(iCommID, iCustID, SQLConnStr);
                    string strSurplusGame = "0";
                    string strRoundingNum = "2";
                    // The settings are read through Bp.LoginSQLConnStr, while every other query
                    // here uses SQLConnStr.
                    LoadSurplusSetting(ref strSurplusGame, ref strRoundingNum, Bp.LoginSQLConnStr);
                    // The unrounded total and the original balance are kept because an edited
                    // top-up below recomputes from them.
                    decimal iPaidAmount = iTotalAmount;

                    decimal decSurplus = iSurplusAmount;

                    //处理计算实际收取和当前余额
                    CalcSurplus(strIsSurplus, ref iTotalAmount, ref iSurplusAmount, ref PerSurplusAmount, strSurplusGame, strRoundingNum);

                    //自定义每次补加余额计算重置余额补加结果
                    if (this.iEditPerSurplusAmount != decimal.Zero)
                    {
                        // A nonzero edited top-up replaces the rounding result. With a total of
                        // 100, a balance of 5 and an edit of 2, the change is 2, the new balance
                        // is 7 and 102 is collected.
                        PerSurplusAmount = this.iEditPerSurplusAmount;

                        iSurplusAmount = decSurplus + PerSurplusAmount;

                        iTotalAmount = iPaidAmount + PerSurplusAmount;
                    }
                    //停用状态
                    DisUse = LoadIsBankSurr(iCommID, iCustID, SQLConnStr);
                    // While a bank deduction is in progress, nothing is written and iReceID is
                    // forced to 0.
                    if (DisUse == false)
                    {
                        //账单、发票共同使用单据编号时
                        if (strBillsSign != "" || strInvoiceBills != "")
                        {
                            // This is checked after the gate above, so a bill code without a bill
                            // type still opens the gate but is sent as empty.
                            if (iBillTypeID == 0)
                            {
                                strBillsSign = "";
                            }

                            // Advance runs insert an advance receipt marked type "3". All others
                            // insert a normal receipt marked "1" and also pass the run's Guid.
                            // Both calls receive the five statement strings for the details.
                            if (iRenderType == TypeRule.TWRenderType.Advance)
                            {
                                strReceiptType = "3";
                                iReceID = new BusinessRule.VelneRo(SQLConnStr).HSPR_AdvanceFeesReceipts_InsertAuto(iCommID,
                                                                                    iCustID,
                                                                                    iReceRoomID,
                                                                                    strBillsSign,
                                                                                    iReceType,
                                                                                    strBillsDate,
                                                                                    strUserCode,
                                                                                    strChargeMode,
                                                                                    iAccountWay,
                                                                                    strReceMemo,
                                                                                    PerSurplusAmount,
                                                                                    iSurplusAmount,
                                                                                    iPrecAmount,
                                                                                    iTotalAmount,
                                                                                    iReceStandard,
                                                                                    iUseRepID,
                                                                                    strInvoiceBill,
                                                                                    strInvoiceUnit,
                                                                                    strRemitterUnit,
                                                                                    strBankName,
                                                                                    strBankAccount,
                                                                                    strChequeBill,
                                                                                    iRenderType,
                                                                                    iRenderCustID,
                                                                                    strRenderCustName,
                                                                                    iBillTypeID,
                                                                                    SQLa,
                                                                                    SQLq,
                                                                                    SQLw,
                                                                                    SQLe,
                                                                                    SQLt);
                            }
                            else
                            {
                                strReceiptType = "1";
                                iReceID = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesReceipts_InsertAuto(iCommID,
                                                                        iCustID,
                                                                        iReceRoomID,
                                                                        strBillsSign,
                                                                        iReceType,
                                                                        strBillsDate,
                                                                        strUserCode,
                                                                        strChargeMode,
                                                                        iAccountWay,
                                                                        strReceMemo,
                                                                        PerSurplusAmount,
                                                                        iSurplusAmount,
                                                                        iPrecAmount,
                                                                        iTotalAmount,
                                                                        iReceStandard,
                                                                        iUseRepID,
                                                                        strInvoiceBill,
                                                                        strInvoiceUnit,
                                                                        strRemitterUnit,
                                                                        strBankName,
                                                                        strBankAccount,
                                                                        strChequeBill,
                                                                        iRenderType,
                                                                        iRenderCustID,
                                                                        strRenderCustName,
                                                                        Guid,
                                                                        iBillTypeID,
                                                                        SQLa,
                                                                        SQLq,
                                                                        SQLw,
                                                                        SQLe,
                                                                        SQLt);
                            }
                        }

                        if (this.strBillsSign != "")
                        {
                            // Bill usage is recorded only for a receipt ID other than 0 and -1.
                            if (iReceID != 0 && iReceID != -1)
                            {
                                //单据使用过程添加
                                if (strReceiptType == "1")
                                {
                                    // Normal receipts record use type 1 with the fee-collection
                                    // use case; advance receipts record type 3 with the advance
                                    // use case.
                                    int ReceiveType = 1;

                                    new BusinessRule.VelneRo(SQLConnStr).HSPR_BillUseInstead_InsUpdate(iCommID, iBillTypeID, strBillsSign, strUserCode, iReceID, ReceiveType, TypeRule.TWBillUseCase.ChgFee);

                                }
                                if (strReceiptType == "3")
                                {
                                    int ReceiveType = 3;

                                    new BusinessRule.VelneRo(SQLConnStr).HSPR_BillUseInstead_InsUpdate(iCommID, iBillTypeID, strBillsSign, strUserCode, iReceID, ReceiveType, TypeRule.TWBillUseCase.Advance);
                                }


                            }

                            // The bill's usage data is updated whenever a type and a code exist,
                            // whether or not a receipt was created.
                            if (iBillTypeID != 0 && strBillsSign != "")
                            {
                                new BusinessRule.VelneRo(SQLConnStr).HSPR_BillUse_UpdateData(iCommID, iBillTypeID, strBillsSign);
                            }


                        }

                        // With fixed invoice numbers, strInvoiceBills holds comma-separated
                        // "typeID|code" items, and each item is recorded against the receipt.
                        if (this.iIsFixed == 1)
                        {
                            if (strInvoiceBills != "")
                            {
                                string[] InvoiceBills = strInvoiceBills.Split(',');
                                string strBillCode = "";
                                foreach (string strInvoiceBillsItem in InvoiceBills)
                                {
                                    if (strInvoiceBillsItem != "")
                                    {
                                        // An item without a "|" fails on InvoiceBill[1], and the
                                        // run ends in the catch.
                                        string[] InvoiceBill = strInvoiceBillsItem.Split('|');

                                        iInvoiceTypeID = AppGlobal.StrToLong(InvoiceBill[0]);

                                        strBillCode = InvoiceBill[1];

                                        if (iReceID != 0 && iReceID != -1)
                                        {
                                            if (strReceiptType == "1")
                                            {
                                                int ReceiveType = 1;
                                                new BusinessRule.VelneRo(SQLConnStr).HSPR_BillUseInstead_FixInsUpdate(iCommID, iInvoiceTypeID, strBillCode, strUserCode, iReceID, ReceiveType, TypeRule.TWBillUseCase.ChgFee);
                                            }
                                            if (strReceiptType == "3")
                                            {
                                                int ReceiveType = 3;
                                                new BusinessRule.VelneRo(SQLConnStr).HSPR_BillUseInstead_FixInsUpdate(iCommID, iInvoiceTypeID, strBillCode, strUserCode, iReceID, ReceiveType, TypeRule.TWBillUseCase.Advance);
                                            }
                                        }
                                    }
                                }
                                // After the loop only the last item's type and code get the usage
                                // update. For "5|A01,6|B02" both items are recorded, but only type
                                // 6 with code B02 is updated.
                                if (iInvoiceTypeID != 0 && strBillCode != "")
                                {
                                    new BusinessRule.VelneRo(SQLConnStr).HSPR_BillUse_UpdateData(iCommID, iInvoiceTypeID, strBillCode);
                                }
                            }
                        }
                        else
                        {
                            // Otherwise the single strInvoiceBill is used with the iInvoiceTypeID
                            // set by the caller.
                            if (strInvoiceBill != "")
                            {
                                if (iReceID != 0 && iReceID != -1)
                                {
                                    if (strReceiptType == "1")
                                    {
                                        int ReceiveType = 1;
                                        new BusinessRule.VelneRo(SQLConnStr).HSPR_BillUseInstead_InsUpdate(iCommID, iInvoiceTypeID, strInvoiceBill, strUserCode, iReceID, ReceiveType, TypeRule.TWBillUseCase.ChgFee);
                                    }

                                    if (strReceiptType == "3")
                                    {
                                        int ReceiveType = 3;
                                        new BusinessRule.VelneRo(SQLConnStr).HSPR_BillUseInstead_InsUpdate(iCommID, iInvoiceTypeID, strInvoiceBill, strUserCode, iReceID, ReceiveType, TypeRule.TWBillUseCase.Advance);
                                    }
                                }
                            }

                            if (iInvoiceTypeID != 0 && strInvoiceBill != "")
                            {
                                new BusinessRule.VelneRo(SQLConnStr).HSPR_BillUse_UpdateData(iCommID, iInvoiceTypeID, strInvoiceBill);
                            }
                        }

                        if (iReceID != 0 && iReceID != -1)
                        {
                            // Per-mode amounts are stored only when no single mode was chosen.
                            // strChargeModes holds comma-separated "modeID|amount" items, so
                            // "3|50,4|73" stores 50 for mode 3 and 73 for mode 4; empty items from
                            // a trailing comma are skipped.
                            if (strChargeMode == "" && strChargeModes != "")
                            {
                                string[] strChgModes = strChargeModes.Split(',');
                                string strModeID = "";
                                decimal iModeValue = 0;
                                foreach (string strChgMode in strChgModes)
                                {
                                    if (strChgMode != "")
                                    {
                                        string[] strChgModeItem = strChgMode.Split('|');
                                        strModeID = strChgModeItem[0];
                                        iModeValue = AppGlobal.StrToDec(strChgModeItem[1]);

                                        new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesReceiptsMode_InsUpdate(iCommID, iReceID, strModeID, iModeValue);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        iReceID = 0;
                    }
                }

                // IsPrint starts false, and only the success branches set it to true.
                IsPrint = false;

                HitResult = "";
                if (DisUse == false)
                {
                    // -1 from the insert means failure. 0 means no receipt, which reads as already
                    // collected unless an offset happened, in which case a full offset is
                    // reported. Any other negative value leaves HitResult empty and IsPrint false.
                    if (iReceID == -1)
                    {
                        HitResult = "收取失败，请重新收取！";
                        IsPrint = false;
                    }
                    else
                    {
                        if (iReceID >= 0)
                        {
                            if (iReceID == 0 && !IsOffset)
                            {
                                HitResult = "费用已收取，本次收取失败！";
                                IsPrint = false;
                            }
                            else
                            {
                                if (iReceID == 0 && IsOffset)
                                {
                                    IsPreCostOffset = true;
                                    HitResult = "费用已预交冲抵！";
                                    IsPrint = false;
                                }
                                else
                                {
                                    HitResult = "费用已收取！";
                                    IsPrint = true;

                                    // A receipt plus an offset reports a partial offset. Only a
                                    // receipt without any offset updates the default bank details
                                    // from BankNameSel and BankAccountSel.
                                    if (IsOffset)
                                    {
                                        IsPreCostSomeOffset = true;
                                        HitResult = "费用已部分预交冲抵！";
                                        IsPrint = true;
                                    }
                                    else
                                    {
                                        HitResult = "费用已收取！";
                                        new VelneRo(SQLConnStr).UpdateIntoBank(iReceID, BankNameSel, BankAccountSel);//更新默认银行到账信息
                                        IsPrint = true;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    HitResult = "银行代扣处理中！请稍后在试！";
                    IsPrint = false;
                }

                // The extra step fills the last slot of iCount and reaches 100 percent when the
                // query returned one row per ID; finally then resets Percent to 0.
                iForCount++;
                Percent = Convert.ToInt32((decimal)iForCount / iCount * 100);

                State = BgWorkState.完成;
            }
            catch (Exception E)
            {
                AppGlobal.LogError(E, this.ReqPath);
                // The message appends every SQL string built so far, including the last statement
                // in SQLr, so the batch being built can be read from ErrMsg.
                this.ErrMsg = E.Message + " 详细ERROR:" + SQLr + SQLa + SQLq + SQLw + SQLe + SQLt;
                this.ErrorTime = System.DateTime.Now;

                this.Percent = 0;
                this.State = BgWorkState.发生错误;
            }
            finally
            {
                // Runs on success and failure alike, so FinishTime is always set and Percent
                // always ends at 0.
                this.FinishTime = System.DateTime.Now;
                this.Percent = 0;
            }

        }

    }

}
