/*
 * Posts a batch of outstanding fees to collection records, with one bill number per group of rows.
 * The caller fills the public fields, including the connection string, the query result in
 * myDataSet and the collection settings, then calls dowork. dowork walks the rows, turns each into
 * an exec line for Proc_HSPR_FeesConSignDetail_InsertAuto, and at each customer or room boundary
 * saves the collected lines through HSPR_FeesConSign_InsertAuto and records the bill number use.
 * State, Percent and the error fields report progress and outcome.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using BusinessRule;

namespace Libraries
{
    /// <summary>
    /// 费用托收批量处理任务
    /// </summary>
    public class workFeesConSign
    {
        public int State = 0; //任务状态：0，初始化；1，执行中；2，执行完成；3，执行错误
        public int Percent = 0; //任务执行进度，0,－1%－100%
        public bool Result = false; //任务执行结果
        public string strErrorMsg = ""; //错误信息

        public DateTime StartTime;  //任务开始时间
        public DateTime FinishTime; //任务完成时间
        public DateTime ErrorTime; //任务错误时
        /// <summary>
        /// Used for every VelneRo call, so it must be set before dowork runs.
        /// </summary>
        public string SQLConnStr; //数据库连接

        //托收的数据
        public int CustBuildState;//1:指定客户;2,指定房间
        public int iCommID;//小区ID
        public string strChargeMode;//收费方式
        public long iUseRepID;
        public string strUserCode;
        public string strUserName;
        public string strSurplusGame;
        public string strRoundingNum;
        public int iIsAutoSurplus;
        /// <summary>
        /// Used both to fetch a bill number and to decide whether bill number use is updated; 0
        /// skips that update.
        /// </summary>
        public long iBillTypeID = 0;
        public string strBillsSign = "";
        public int iIsSurplus = 0;
        public string ErrMsg; //错误信息

        public string ReqPath;

        public DataSet myDataSet; //查询的数据源
        public int DataCount; //一批自动冲销账的数量


        //获取票据号
        private string GetBillsSign(int iCommID, long iBillTypeID, string strBillsSign, string strUserCode)
        {
            // Returns the BillsSign of the first row found, or an empty string when no bill number
            // is available.
            string iRet = "";

            DataTable dt = new VelneRo(this.SQLConnStr).HSPR_BillUse_GetFirstBillsSign(iCommID, iBillTypeID, strBillsSign, strUserCode);
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];

                iRet = dr["BillsSign"].ToString();

            }
            dt.Dispose();

            return iRet;
        }

        //当前任务要执行的操作
        public void dowork()
        {
            try
            {
                //操作开始
                int j = 0;

                int iCount = 0;//总共要执行的数量
                int CountNum = 0;

                //总量
                int Total = myDataSet.Tables[0].Rows.Count;
                // Kept as a decimal so the progress division below is not integer division.
                decimal dTotal = Convert.ToDecimal(Total);
                iCount = Total;

                bool bisChkBillsSign = false;

                long CustID = 0;
                long NextCustID = 0;

                long NextRoomID = 0;

                long CostID = 0;
                long RoomID = 0;
                long FeesID = 0;

                string UserRealeName = "";
                string RoomSign = "";


                int iAccountWay = TypeRule.TWAccountWay.ChgFee; //转入欠费

                decimal dPayAmount = 0;
                decimal dLatePayFine = 0;
                string dFeesDueDate = "";
                string dAccountsDueDate = "";

                string Remark = "";

                DateTime dtt = System.DateTime.Now;
                string sReceiptDate = dtt.ToString();

                // Holds the exec lines of the current group; all 60 slots are passed to
                // HSPR_FeesConSign_InsertAuto, and a null slot is simply one not filled.
                string[] strSpRows = new string[60];

                int j1 = 0;
                int j2 = 0;
                // j3 sets how far j1 must advance before lines move to the next slot.
                int j3 = 17;
                int nIsProperty = 0;
                string strProcName = "Proc_HSPR_FeesConSignDetail_InsertAuto";  //存储过程名称


                int j4 = 0;

                string strSurplusGameMemo = "";
                decimal dSurplusMoney = 0;
                decimal dRoundingMoney = 0;
                decimal dFactualmoney = 0;
                decimal dAfterRoundingMoney = 0;
                string BankCode = "";
                string BankOrder = "";
                j2 = 0;
                for (int i = 0; i < iCount; i++)
                {
                    j++;



                    DataRow dr = (DataRow)myDataSet.Tables[0].Rows[i];

                    // Reads ahead one row to spot a customer or room boundary; the last row uses 0
                    // so its group is always closed.
                    if (i < iCount - 1)
                    {
                        DataRow drNext = (DataRow)myDataSet.Tables[0].Rows[i + 1];

                        NextCustID = AppGlobal.StrToLong(drNext["CustID"].ToString());
                        NextRoomID = AppGlobal.StrToLong(drNext["RoomID"].ToString());
                    }
                    else
                    {
                        NextCustID = 0;
                        NextRoomID = 0;
                    }


                    FeesID = AppGlobal.StrToLong(dr["FeesID"].ToString());
                    CostID = AppGlobal.StrToLong(dr["CostID"].ToString());
                    CustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                    RoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                    FeesID = AppGlobal.StrToLong(dr["FeesID"].ToString());
                    dPayAmount = AppGlobal.StrToDec(dr["DebtsAmount"].ToString());
                    dLatePayFine = AppGlobal.StrToDec(dr["LateFeeAmount"].ToString());
                    dFeesDueDate = dr["FeesDueDate"].ToString();
                    dAccountsDueDate = dr["AccountsDueDate"].ToString();

                    nIsProperty = AppGlobal.StrToInt(dr["IsProperty"].ToString());
                    // Rows with IsProperty 1 post no late fee.
                    if (nIsProperty == 1)
                    {
                        dLatePayFine = 0;
                    }

                    Remark = dr["FeesMemo"].ToString();
                    UserRealeName = dr["CustName"].ToString();
                    RoomSign = dr["RoomSign"].ToString();



                    //生成SQL
                    string strUpdateSQL = " exec " + strProcName + " " + this.iCommID.ToString()
                        + "," + CostID.ToString()
                        + "," + CustID.ToString() + "," + RoomID.ToString()
                        + "," + FeesID.ToString()
                        + ",$ReceID$,N'" + (this.strChargeMode ?? "").Replace("'", "''") + "',"
                        + iAccountWay.ToString() + "," + dPayAmount.ToString() + "," + dLatePayFine.ToString() + ",'"
                        + sReceiptDate.ToString()
                        + "',N'" + Remark.Replace("'", "''") + "',0 \r\n";

                    // Each row's exec line, which leaves $ReceID$ as text and doubles quotes in
                    // the charge mode and remark, is appended to slot j2 while j1 lies within that
                    // slot's range.
                    if ((j1 < j3 * (j2 + 1) && j1 >= j3 * j2))
                        strSpRows[j2] += strUpdateSQL;

                    j1++;
                    if (j1 >= j3 * (j2 + 1))
                    {
                        j2++;

                    }
                    j1++;

                    // A group closes when the next row belongs to another customer or room, or
                    // when j1 reaches AppGlobal.LimitCount, so one large customer or room can span
                    // several records.
                    if (CustBuildState == 1)
                    {
                        if (NextCustID != CustID)
                        {
                            bisChkBillsSign = true;

                        }
                        else if (j1 >= AppGlobal.LimitCount || iCount == i)
                        {
                            bisChkBillsSign = true;
                        }
                    }
                    else
                    {
                        if (NextRoomID != RoomID)
                        {
                            bisChkBillsSign = true;
                        }
                        else if (j1 >= AppGlobal.LimitCount || iCount == i)
                        {
                            bisChkBillsSign = true;
                        }
                    }

                    //当需要做票据检查^目保证一个房间或客户只有一张收据号
                    if (bisChkBillsSign)
                    {
                        // A bill number is fetched only when none is held, and since it is cleared
                        // after each group, every group gets its own.
                        if (strBillsSign == "")
                            strBillsSign = GetBillsSign(this.iCommID, this.iBillTypeID, "", this.strUserCode); //票据ID
                        if (strBillsSign == "")
                        {
                            this.strErrorMsg = "未完成，无票据号！";
                            // Without a bill number the loop stops, but the code after the loop
                            // still runs and sets State to complete, leaving the message in
                            // strErrorMsg.
                            break;
                        }

						long FeesConSignID = new VelneRo(this.SQLConnStr).HSPR_FeesConSign_InsertAuto(
                               this.iCommID,
                               CustID,
                               RoomID,
                               strBillsSign,
                               CountNum,
                               sReceiptDate,
                               this.strUserCode,
                               this.strChargeMode,
                               iAccountWay,
                              strSurplusGameMemo,
                              dSurplusMoney,
                              dRoundingMoney,
                              dAfterRoundingMoney,
                              dFactualmoney,
                              j4,
                              this.iUseRepID,
                              BankCode,
                              BankOrder,
                              this.iBillTypeID, this.iIsSurplus, iIsAutoSurplus,
                              strSpRows[0], strSpRows[1], strSpRows[2], strSpRows[3],
                              strSpRows[4], strSpRows[5], strSpRows[6], strSpRows[7],
                              strSpRows[8], strSpRows[9], strSpRows[10], strSpRows[11],
                              strSpRows[12], strSpRows[13], strSpRows[14], strSpRows[15],
                              strSpRows[16], strSpRows[17], strSpRows[18], strSpRows[19],
                              strSpRows[20], strSpRows[21], strSpRows[22], strSpRows[23],
                              strSpRows[24], strSpRows[25], strSpRows[26], strSpRows[27],
                              strSpRows[28], strSpRows[29], strSpRows[30], strSpRows[31],
                              strSpRows[32], strSpRows[33], strSpRows[34], strSpRows[35],
                              strSpRows[36], strSpRows[37], strSpRows[38], strSpRows[39],
                              strSpRows[40], strSpRows[41], strSpRows[42], strSpRows[43],
                              strSpRows[44], strSpRows[45], strSpRows[46], strSpRows[47],
                              strSpRows[48], strSpRows[49], strSpRows[50], strSpRows[51],
                              strSpRows[52], strSpRows[53], strSpRows[54], strSpRows[55],
                              strSpRows[56], strSpRows[57], strSpRows[58], strSpRows[59]);
							
							//更新临时票据号使用情况
                            if (strBillsSign != "")
                            {
							
							    // Bill usage is recorded only when a record ID came back; 0 skips
							    // it.
							    if (FeesConSignID != 0)
                                {
									
									int BillUseConSign = 4;
									
                                    new VelneRo(this.SQLConnStr).HSPR_BillUseInstead_InsUpdate(iCommID, iBillTypeID, strBillsSign, strUserCode,FeesConSignID,BillUseConSign,TypeRule.TWBillUseCase.ConSign);
                                }
							
							
                                // A bill type of 0 means no bill number usage update.
                                if (iBillTypeID != 0 && strBillsSign != "")
                                {
                                    new VelneRo(this.SQLConnStr).HSPR_BillUse_UpdateData(iCommID, iBillTypeID, strBillsSign);
                                }
								
								
                            }
							
                        // Clears the slots, counters and bill number so the next group starts
                        // fresh.
                        j1 = 0;
                        j2 = 0;
                        Array.Clear(strSpRows, 0, strSpRows.Length);
                        dFactualmoney = 0;
                        dSurplusMoney = 0;
                        dRoundingMoney = 0;
                        bisChkBillsSign = false;
                        this.strBillsSign = "";
                    }
                    // Progress is rows seen over total: after 3 of 8 rows, 37.5 rounds to 38 in
                    // Convert.ToInt32.
                    this.Percent = Convert.ToInt32((decimal)j / dTotal * 100);
                }


                // Runs after the loop whether it completed or stopped for lack of a bill number,
                // removing the search rows for this community and user.
                new VelneRo(this.SQLConnStr).HSPR_FeesConSignSearch_Delete(this.iCommID, this.strUserCode);
                this.State = BgWorkState.完成;
                
            }
            catch (Exception ex)
            {
                // Any exception is logged with ReqPath and reported through ErrMsg, ErrorTime and
                // the error State instead of being rethrown.
                AppGlobal.LogError(ex, this.ReqPath);
                ErrMsg = ex.Message;
                ErrorTime = DateTime.Now;
                Percent = 0;
                State = BgWorkState.发生错误;
            }
            finally
            {
                // Percent is reset to 0 on both success and failure, so a finished task always
                // shows 0 here.
                FinishTime = DateTime.Now;
                Percent = 0;
            }

        }



    }
}
