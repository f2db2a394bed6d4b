/*
 * Runs one prepayment receipt job and reports its progress through public fields. dowork walks
 * dTableDetail and builds an exec line of Proc_HSPR_PreCosts_InsertAuto for every row with a
 * positive PrecAmount. It packs those lines into up to ten batches and hands them to VelneRo,
 * which creates the receipt. With the new ReceID, it then writes the payer, bill and invoice
 * usage, split payment modes and the attachments from dTableAdjunct. Callers fill the header
 * fields and both tables, call dowork, then read State, Percent, HitResult, IsPrint and ErrMsg.
 */
using System;
using System.Data;

namespace Libraries
{
    public class workReceivePrecNew
    {
        public DateTime StartTime;        //开始时间
        public DateTime FinishTime;       //结束时间
        public DateTime ErrorTime;   //错误时间

        /// <summary>
        /// The connection used for every VelneRo call in dowork.
        /// </summary>
        public string SQLConnStr;
        /// <summary>
        /// Detail rows need the CommID, CustID, RoomID, CostID, PrecAmount, PrecMemo, HandID,
        /// CostIDs and HandIDs columns.
        /// </summary>
        public DataTable dTableDetail;
        /// <summary>
        /// Attachment rows need AdjunctCode, AdjunctName, FilPath, FileExName and a FileSize that
        /// parses as a double.
        /// </summary>
        public DataTable dTableAdjunct;

        /// <summary>
        /// Set by dowork to the receipt's ID; 0 counts as no receipt, and -1 also skips the
        /// payment-mode step.
        /// </summary>
        public long iReceID;
        /// <summary>
        /// The receipt header is built from these fields, not from the per-row values of the same
        /// names read in the loop.
        /// </summary>
        public int iCommID;
        public long iCustID;
        public long iRoomID;
        public string strCustName;
        public string strRoomSign;
        public string strBillsSign;
        public decimal iTotalAmount;
        public int iPrintTimes;
        public string strBillsDate;
        public string strUserCode;
        public string strChargeMode;
        /// <summary>
        /// Split payment as comma-joined "mode|amount" pairs, used only when strChargeMode is
        /// empty.
        /// </summary>
        public string strChargeModes;
        public int iAccountWay;
        public string strReceMemo;
        public int iIsDelete = 0;
        public int iIsFixed;//是否定额发票0否1是
        /// <summary>
        /// Comma-joined "typeId|number" pairs, used when iIsFixed is 1.
        /// </summary>
        public string strInvoiceBills;//定额发票

        /// <summary>
        /// The invoice type for strInvoiceBill; in fixed mode, dowork overwrites it with each
        /// pair's type.
        /// </summary>
        public long iInvoiceTypeID;

        public string strInvoiceBill;
        public string strInvoiceUnit;
        public string strRemitterUnit;
        public string strBankName;
        public string strBankAccount;
        public string strChequeBill;
        /// <summary>
        /// A value of 0 makes dowork clear strBillsSign, which skips the bill-use update.
        /// </summary>
        public long iBillTypeID;
        public string ErrMsg;

        public string ReqPath;
        public string Payer;

        /// <summary>
        /// Outputs: State takes a BgWorkState value, Percent a 0–100 figure, HitResult a user
        /// message and IsPrint whether a receipt was made.
        /// </summary>
        public int State = 0;
        public int Percent = 0;
        public string HitResult = "";
        public bool IsPrint = true;

        public void dowork()
        {
            try
            {
                // Outputs are reset at the start so a rerun does not show the previous result.
                HitResult = ""; IsPrint = false;
                decimal dTotalAmount;
                dTotalAmount = 0;
                int icontinueCount = 0;

                string sProName = "Proc_HSPR_PreCosts_InsertAuto";

                string sLowSQL = "";
                //生成单据过程最多控制条数
                string[] SPSQLArr = new string[10];
                int iRCount = 0;
                int iApc = 0;
                int ApcCount = 10;
                int value = 0;
                // Stays 1 when there are no rows, so no division by zero is possible.
                decimal TotalRowCount = 1;
                if (dTableDetail != null)
                {
                    if (dTableDetail.Rows.Count > 0)
                    {
                        // Dividing by the row count plus 1 keeps the percentage below 100 inside
                        // the loop; for example, 3 rows give 25, 50 and 75.
                        TotalRowCount = Convert.ToDecimal(Convert.ToDecimal(dTableDetail.Rows.Count) + 1);
                        foreach (DataRow dr in dTableDetail.Rows)
                        {
                            value = value + 1;
                             Percent=Convert.ToInt32((decimal)value/TotalRowCount*100);
                             
                            int iCommID = AppGlobal.StrToInt(dr["CommID"].ToString());
                            long iCustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                            long iRoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                            long iCostID = AppGlobal.StrToLong(dr["CostID"].ToString());//费用项目ID
                            decimal dPrecAmount = AppGlobal.StrToDec(dr["PrecAmount"].ToString());
                            string sPrecMemo = dr["PrecMemo"].ToString();
                            long iHandID = AppGlobal.StrToLong(dr["HandID"].ToString());
                            string strCostIDs = dr["CostIDs"].ToString();
                            string strHandIDs = dr["HandIDs"].ToString();
                            // The total adds every row's amount, including zero or negative ones
                            // that get no exec line.
                            dTotalAmount += dPrecAmount;

                            if (dPrecAmount > 0)
                            {
                                icontinueCount++;
                            }

                            if (dPrecAmount > 0)
                            {
                                // $ReceID$ is left as literal text because the receipt does not
                                // exist yet; quotes in the memo and ID lists are doubled to fit
                                // the N'...' literals.
                                sLowSQL = " exec " + sProName + " " + iCommID.ToString() + "," + iCustID.ToString() + "," + iRoomID.ToString() + "," + iCostID.ToString() + "," + dPrecAmount.ToString() + ",$ReceID$,N'" + sPrecMemo.Replace("'", "''") + "'," + iHandID.ToString() + ",N'" + strCostIDs.Replace("'", "''") + "',N'" + strHandIDs.Replace("'", "''") + "'\r\n";
                                if (iRCount < ApcCount * (iApc + 1) && iRCount >= ApcCount * iApc)
                                {
                                    SPSQLArr[iApc] = SPSQLArr[iApc] + sLowSQL;
                                }
                                iRCount++;
                                if (iRCount >= ApcCount * (iApc + 1))
                                {
                                    iApc++;
                                }
                            }
                        }
                        // Without a positive amount, no receipt is made; State still ends as
                        // complete, with an empty HitResult and IsPrint false.
                        if (icontinueCount > 0)
                        {
                            if (iBillTypeID == 0)
                            {
                                strBillsSign = "";
                            }

                            //生成代码
                            iReceID = new BusinessRule.VelneRo(SQLConnStr).HSPR_PreCostsReceipts_InsertAuto(iCommID, iCustID, iRoomID, strBillsSign, iPrintTimes, strBillsDate, strUserCode, strChargeMode, iAccountWay, strReceMemo, dTotalAmount, iIsDelete, strInvoiceBill, strInvoiceUnit, strRemitterUnit, strBankName, strBankAccount, strChequeBill, iBillTypeID, SPSQLArr[0], SPSQLArr[1], SPSQLArr[2], SPSQLArr[3], SPSQLArr[4], SPSQLArr[5], SPSQLArr[6], SPSQLArr[7], SPSQLArr[8], SPSQLArr[9]);
                            // The receipt created just above receives the ten slots as separate
                            // arguments, with unused ones null; the payer is then written to that
                            // ReceID whatever its value.
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_PreCostsReceipts_UpdatePayer(iReceID, Payer);
                            //批量更新票据的使用情况

                            if (strBillsSign != "")
                            {
                                if (iReceID != 0)
                                {
                                    // Use case 2 (record, per the note) ties the bill number to
                                    // the receipt under the PreCosts use type.
                                    short iUseCase = 2;//1-打印;2-记核
                                    new BusinessRule.VelneRo(SQLConnStr).HSPR_BillUseInstead_InsUpdate(iCommID, iBillTypeID, strBillsSign, strUserCode, iReceID, iUseCase, TypeRule.TWBillUseCase.PreCosts);
                                }
                            }

                            if (iIsFixed == 1)
                            {
                                if (strInvoiceBills != "")
                                {
                                    // For example, "3|A001,4|A002" makes two updates, each setting
                                    // iInvoiceTypeID first; an item without '|' throws, and the
                                    // job ends in the error state.
                                    string[] data = strInvoiceBills.Split(',');
                                    foreach (string item in data)
                                    {
                                        if (item != "")
                                        {
                                            string[] subData = item.Split('|');
                                            iInvoiceTypeID = AppGlobal.StrToLong(subData[0]);
                                            string strInvoiceNumber = subData[1];
                                            //发票回写
                                            if (iReceID != 0)
                                            {
                                                short iUseCase = 2;//1-打印;2-记核
                                                new BusinessRule.VelneRo(SQLConnStr).HSPR_BillUseInstead_FixInsUpdate(iCommID, iInvoiceTypeID, strInvoiceNumber, strUserCode, iReceID, iUseCase, TypeRule.TWBillUseCase.PreCosts);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                //发票回写
                                if (strInvoiceBill != "")
                                {
                                    if (iReceID != 0)
                                    {
                                        short iUseCase = 2;//1-打印;2-记核
                                        new BusinessRule.VelneRo(SQLConnStr).HSPR_BillUseInstead_InsUpdate(iCommID, iInvoiceTypeID, strInvoiceBill, strUserCode, iReceID, iUseCase, TypeRule.TWBillUseCase.PreCosts);
                                    }
                                }
                            }

                            // Split payment modes are saved only for a real ReceID, so both 0 and
                            // -1 skip this step.
                            if (iReceID != 0 && iReceID != -1)
                            {
                                //如果是组合支付,保存支付方式及金额
                                if (strChargeMode == "" && strChargeModes != "")
                                {
                                    // For example, "Cash|100,Card|50" saves two mode rows, 100 and
                                    // 50, against the receipt.
                                    string[] index = strChargeModes.Split(',');
                                    foreach (string item in index)
                                    {
                                        if (item != "")
                                        {
                                            string[] subData = item.Split('|');
                                            string tmpChargeMode = subData[0];
                                            decimal tmpChargeModeAmount = AppGlobal.StrToDec(subData[1]);
                                            new BusinessRule.VelneRo(SQLConnStr).HSPR_PreCostsReceiptsMode_InsUpdate(iCommID, iReceID, tmpChargeMode, tmpChargeModeAmount);
                                        }
                                    }
                                }
                            }

                            //生成附件信息
                            DBComTables.TELTEVIA.TbHSPRPreCostsReceiptsAdjunct[] TbAdjuncts = null;
                            // With an empty table the array stays null, and nothing is inserted
                            // below.
                            if (dTableAdjunct != null)
                            {
                                if (dTableAdjunct.Rows.Count > 0)
                                {
                                    TbAdjuncts = new DBComTables.TELTEVIA.TbHSPRPreCostsReceiptsAdjunct[dTableAdjunct.Rows.Count];
                                }
                                int i = 0;
                                foreach (DataRow dr in dTableAdjunct.Rows)
                                {
                                    DBComTables.TELTEVIA.TbHSPRPreCostsReceiptsAdjunct TbAdjunct = new DBComTables.TELTEVIA.TbHSPRPreCostsReceiptsAdjunct();
                                    TbAdjunct.AdjunctCode = dr["AdjunctCode"].ToString();
                                    TbAdjunct.ReceID = iReceID;
                                    TbAdjunct.AdjunctName = dr["AdjunctName"].ToString();
                                    TbAdjunct.FilPath = dr["FilPath"].ToString();
                                    TbAdjunct.FileExName = dr["FileExName"].ToString();
                                    // A FileSize that does not parse as a double throws and ends
                                    // the job in the error state.
                                    TbAdjunct.FileSize = Convert.ToDouble(dr["FileSize"].ToString());
                                    TbAdjuncts[i] = TbAdjunct;
                                    i++;
                                }
                            }
                            if (TbAdjuncts != null)
                            {
                                foreach (DBComTables.TELTEVIA.TbHSPRPreCostsReceiptsAdjunct TbAdjunct in TbAdjuncts)
                                {
                                    // ReceID is set again just before each insert.
                                    TbAdjunct.ReceID = iReceID;
                                    new BusinessRule.VelneRo(SQLConnStr).HSPR_PreCostsReceiptsAdjunct_Insert(TbAdjunct);
                                }
                            }

                            // Any nonzero ReceID, including -1, sets IsPrint; only 0 shows the
                            // failure message.
                            if (iReceID != 0)
                            {
                                IsPrint = true;
                            }
                            else
                            { HitResult = "预存费用失败！"; IsPrint = false; }
                        }
                    }
                    else
                    {
                        // An empty detail table shows the add-fees message, while a null table
                        // shows no message at all.
                        HitResult = "请添加需要预交的费用！"; IsPrint = false;
                    }
                }

                // Reached only without an exception, including the cases where no receipt was
                // made.
                State = BgWorkState.完成;
            }
            catch (Exception ex)
            {
                // Logs with ReqPath; ErrMsg, ErrorTime and the error state tell the caller what
                // failed.
                AppGlobal.LogError(ex, ReqPath);
                ErrMsg = ex.Message;
                ErrorTime = DateTime.Now;
                Percent = 0; State = BgWorkState.发生错误;

            }
            finally
            {
                // Runs after both success and failure, so a finished job always shows Percent 0
                // and a FinishTime.
                FinishTime = DateTime.Now;
                 Percent = 0; 
            }
        }

    }
}
