/*
 * Processes a preloaded fee table on a background thread: consecutive rows are grouped into runs
 * by customer, or by customer and room, each row becomes an exec line for a detail procedure, and
 * each run is saved by one header insert that takes a bill number. runwork starts dowork when
 * State is not 1; myDataSet, SQLConnStr, iCommID, strUserCode and the other input fields must be
 * set before that call. Progress, outcome and error text are exposed through public fields that
 * dowork writes while it runs.
 */
using System;
using TWTools;
using System.Data;
using BusinessRule;
using Libraries;

public class workFeesConSignNew
{
    #region 公共字段
    /// <summary>
    /// 状态，没有运行0，运行1，运行结束2，运行出错3
    /// </summary>
    public int State = 0;
    /// <summary>
    /// 进度
    /// </summary>
    public int Percent = 0;
    /// <summary>
    /// 开始时间
    /// </summary>
    public DateTime StartTime;
    /// <summary>
    /// 结束时间
    /// </summary>
    public DateTime FinishTime;
    /// <summary>
    /// 错误时间
    /// </summary>
    public DateTime ErrorTime;
    /// <summary>
    /// SQL链接
    /// </summary>
    public string SQLConnStr;

    /// <summary>
    /// 成功失败结论
    /// </summary>
    public bool Result = false;
    /// <summary>
    /// Set by dowork when no bill number can be obtained; exceptions are reported through ErrMsg
    /// instead.
    /// </summary>
    public string strErrorMsg = "";
    #endregion
    #region 标志
    /// <summary>
    /// 客户是否有建筑面积标记
    /// </summary>
    public int CustBuildState;
    #endregion
    #region 储存条件
    //操作ID信息
    public int iCommID;
    public string strChargeMode;
    public long iUseRepID = 0;
    public long iBillTypeID = 0;

    //保存的信息
    public string strUserCode;
    public string strUserName;
    public string strSurplusGame;//抹零选项
    public string strRoundingNum;//进零选项
    public int iIsAutoSurplus = 0;//费用抹零选项

    //返回参数信息
    public string ErrMsg;
    #endregion
    #region 存储返回执行参数用的变量


    //所有的查询记录2012-02-03为个别方法找零而加
    public string ReqPath;    //找费的条件url
    /// <summary>
    /// Only its first table is read; rows of one customer or room must be adjacent, since a run
    /// ends where the next row differs. It needs the columns CustID, RoomID, FeesID, CostID,
    /// DebtsAmount, LateFeeAmount, FeesDueDate, AccountsDueDate, IsProperty and FeesMemo.
    /// </summary>
    public DataSet myDataSet;//已经查询完成的结果数据集
    public int DataCount;     //要使用的费用记录条数
    /// <summary>
    /// Used as the bill number for the first run only; dowork clears it after each run, so later
    /// runs fetch a new one through GetBillsSign.
    /// </summary>
    public string strBillsSign = "";  //是否当前如果有就使用
    public int iIsSurplus = 0;
    #endregion


    /// <summary>
    /// 执行
    /// </summary>
    public void runwork()
    {
        // The lock makes checking and setting State one step, so concurrent calls start at most
        // one thread; a call after a finished or failed run starts a new one.
        lock (this)
        {
            if (State != 1)
            {
                State = 1;
                StartTime = DateTime.Now;
                System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(dowork));
                t.Start();
            }
        }
    }

    /// <summary>
    /// Returns the BillsSign of the first row the lookup gives, or "" when it gives no rows.
    /// </summary>
    private string GetBillsSign(int iCommID, long iBillTypeID, string strBillsSign, string strUserCode)
    {
        string strbillsign = "";
        VelneRo busi = new VelneRo(SQLConnStr);
        DataTable dt = busi.HSPR_BillUse_GetFirstBillsSign(iCommID, iBillTypeID, strBillsSign, strUserCode);
        if (dt.Rows.Count > 0)
        {
            DataRow row = dt.Rows[0];
            strbillsign = row["BillsSign"].ToString();
        }
        dt.Dispose();
        return strbillsign;
    }

    /// <summary>
    /// 真正执行task
    /// </summary>
    public void dowork()
    {
        try
        {
            #region 批插变量定义
            int iRowCount = 0;         //循环从第0行开始，已经循环的个数
            // With zero rows the loop is skipped and the method goes straight to the cleanup and
            // the finished state.
            int iFeeCount = myDataSet.Tables[0].Rows.Count;     //总记录行数
            decimal iPercent = Convert.ToDecimal(iFeeCount);
            int iCountTrade = iFeeCount;                 //当交易笔数小于limit笔的时候，取无交易点
            bool isConSign = false;                      //当前是否具备了合并交款条件。要么换客户、无交易组、去够25笔

            //主信息
            long iLCustID = 0;
            long iLRoomID = 0;
            long lFeesID = 0;
            long lCstamntID = 0;
            long iCustID = 0;
            long iRoomID = 0;
            long iReceID = 0;

            int iChargeType = TypeRule.TWAccountWay.ChgFee;
            decimal dDebts = 0;
            decimal dLate = 0;
            string strFeesDueDate = "";
            string strAccountsDueDate = "";
            DateTime nowDate = DateTime.Now;
            string strDatetime = nowDate.ToString();
            string strMemo = "";

            // Sixty buckets of exec text, each taking up to iBaseCount lines, passed to the header
            // insert as sixty separate arguments.
            string[] sNewMemo = new string[60];
            int iBatchCount = 0;           //每批开始数
            int iBaseCount = 500;          //基数
            string strProcData = "Proc_HSPR_FeesConSignDetail_InsertAuto";
            int iCount = 0;
            int iTradeID = 0;
            string iTradeCode = "";
            decimal dChgAmount = 0;
            decimal dransAmount = 0;
            decimal dRoundingAmount = 0;
            decimal dAmountPayed = 0;
            string strCheckCodes = "";
            string strBankCodes = "";
            int isProj = 0;
            #endregion
            #region 循环生成
            for (int i = 0; i < iFeeCount; i++)
            {
                iRowCount++;

                DataRow row = myDataSet.Tables[0].Rows[i];

                // The next row's IDs decide whether this row ends a run; the last row compares
                // against 0, so it closes the final run as long as its own IDs are non-zero.
                if (i < iFeeCount - 1)
                {
                    DataRow rowLast = myDataSet.Tables[0].Rows[i + 1];
                    iLCustID = AppGlobal.StrToLong(rowLast["CustID"].ToString());
                    iLRoomID = AppGlobal.StrToLong(rowLast["RoomID"].ToString());
                }
                else
                {
                    iLCustID = 0;
                    iLRoomID = 0;
                }

                lFeesID = AppGlobal.StrToLong(row["FeesID"].ToString());
                lCstamntID = AppGlobal.StrToLong(row["CostID"].ToString());
                iCustID = AppGlobal.StrToLong(row["CustID"].ToString());
                iRoomID = AppGlobal.StrToLong(row["RoomID"].ToString());
                lFeesID = AppGlobal.StrToLong(row["FeesID"].ToString());           //应收因为和交易流水无关。主要是为了在这里分割不用后面删除

                dDebts = AppGlobal.StrToDec(row["DebtsAmount"].ToString());
                dLate = AppGlobal.StrToDec(row["LateFeeAmount"].ToString());
                strFeesDueDate = row["FeesDueDate"].ToString();
                strAccountsDueDate = row["AccountsDueDate"].ToString();
                isProj = AppGlobal.StrToInt(row["IsProperty"].ToString());
                // A row with IsProperty 1 has its late fee zeroed.
                if (isProj == 1)
                {
                    dLate = 0;
                }
                strMemo = row["FeesMemo"].ToString();

                #region 加入参数
                // Charge mode and memo are quote-doubled, numbers use ToString, and the literal
                // $ReceID$ stays in the text where a receipt ID goes.
                string strSQL = " exec " + strProcData + " " + iCommID.ToString() + "," + lCstamntID.ToString() + "," + iCustID.ToString()
                                        + "," + iRoomID.ToString() + "," + lFeesID.ToString() + ",$ReceID$,N'" + (strChargeMode ?? "").Replace("'", "''") + "'," + iChargeType.ToString()
                                        + "," + dDebts.ToString() + "," + dLate.ToString() + ",'" + strDatetime + "',N'" + strMemo.Replace("'", "''") + "',0 \r\n";

                // The line goes to bucket iBatchCount / 500, e.g. counts 0 to 499 fill bucket 0
                // and 500 goes to bucket 1; past 30000 lines in one run no bucket matches and the
                // line is not kept.
                for (int sj = 0; sj < sNewMemo.Length; sj++)
                {
                    if (iBatchCount < iBaseCount * (sj + 1))
                    {
                        if (iBatchCount >= iBaseCount * sj)
                        {
                            sNewMemo[sj] = sNewMemo[sj] + strSQL;
                        }
                    }
                }
                iBatchCount++;
                #endregion

                #region 判断客户层面还是房间层面
                // With CustBuildState 1 a run ends when the customer changes; otherwise a change
                // of customer or room ends it. Within one group, reaching AppGlobal.LimitCount
                // lines also ends the run.
                if (CustBuildState == 1)
                {
                    if (iCustID != iLCustID)
                    {
                        isConSign = true;
                    }
                    else
                    {
                        if (iBatchCount >= AppGlobal.LimitCount || iCountTrade == i)
                        {
                            isConSign = true;
                        }
                    }
                }
                else
                {
                    if (iCustID != iLCustID || iRoomID != iLRoomID)
                    {
                        isConSign = true;
                    }
                    else
                    {
                        if (iBatchCount >= AppGlobal.LimitCount || iCountTrade == i)
                        {
                            isConSign = true;
                        }
                    }
                }

                // Closing a run gets a bill number, inserts the header with all sixty buckets,
                // records bill use, then resets the buckets and per-run values so the next row
                // starts fresh.
                if (isConSign)
                {
                    if (strBillsSign == "")
                    {
                        strBillsSign = GetBillsSign(iCommID, iBillTypeID, "", strUserCode);
                    }
                    // Without a bill number the loop stops; the cleanup below still runs and State
                    // is set to finished, with strErrorMsg as the only sign.
                    if (strBillsSign == "")
                    {
                        strErrorMsg = "未完成，无票据号！";
                        break;
                    }

                    VelneRo busi = new VelneRo(SQLConnStr);
                    // The count, trade and amount arguments stay at 0 or "" as initialised above.
                    iReceID = busi.HSPR_FeesConSign_InsertAuto(iCommID, iCustID, iRoomID, strBillsSign,
                        iCount, strDatetime, strUserCode, strChargeMode, iChargeType, iTradeCode,
                        dChgAmount, dransAmount, dRoundingAmount, dAmountPayed, iTradeID, iUseRepID, strCheckCodes, strBankCodes, iBillTypeID,
                        iIsSurplus, iIsAutoSurplus,
                        sNewMemo[0], sNewMemo[1], sNewMemo[2], sNewMemo[3], sNewMemo[4], sNewMemo[5], sNewMemo[6], sNewMemo[7], sNewMemo[8], sNewMemo[9],
                        sNewMemo[10], sNewMemo[11], sNewMemo[12], sNewMemo[13], sNewMemo[14], sNewMemo[15], sNewMemo[16], sNewMemo[17], sNewMemo[18], sNewMemo[19],
                        sNewMemo[20], sNewMemo[21], sNewMemo[22], sNewMemo[23], sNewMemo[24], sNewMemo[25], sNewMemo[26], sNewMemo[27], sNewMemo[28], sNewMemo[29],
                        sNewMemo[30], sNewMemo[31], sNewMemo[32], sNewMemo[33], sNewMemo[34], sNewMemo[35], sNewMemo[36], sNewMemo[37], sNewMemo[38], sNewMemo[39],
                        sNewMemo[40], sNewMemo[41], sNewMemo[42], sNewMemo[43], sNewMemo[44], sNewMemo[45], sNewMemo[46], sNewMemo[47], sNewMemo[48], sNewMemo[49],
                        sNewMemo[50], sNewMemo[51], sNewMemo[52], sNewMemo[53], sNewMemo[54], sNewMemo[55], sNewMemo[56], sNewMemo[57], sNewMemo[58], sNewMemo[59]
                        );

                    // Bill use is recorded, with iUsed 4, only when the header insert returned a
                    // non-zero ID.
                    if (strBillsSign != "" && iReceID != 0)
                    {
                        //更新使用状态
                        int iUsed = 4;
                        busi.HSPR_BillUseInstead_InsUpdate(iCommID, iBillTypeID, strBillsSign, strUserCode, iReceID, iUsed, TypeRule.TWBillUseCase.ConSign);
                    }

                    if (iBillTypeID != 0 && strBillsSign != "")
                    {
                        busi.HSPR_BillUse_UpdateData(iCommID, iBillTypeID, strBillsSign);
                    }

                    for (int sj = 0; sj < sNewMemo.Length; sj++)
                    {
                        sNewMemo[sj] = "";
                    }
                    iBatchCount = 0;
                    dransAmount = 0;
                    dChgAmount = 0;
                    dAmountPayed = 0;
                    isConSign = false;
                    strBillsSign = "";
                }
                #endregion

                // Progress is rows seen over total times 100, e.g. 3 of 8 gives 37.5, which
                // Convert.ToInt32 rounds to 38.
                Percent = System.Convert.ToInt32(iRowCount / iPercent * 100);
            }
            #endregion

            // Runs after the loop, also when it stopped early, removing the search entries for
            // iCommID and strUserCode.
            VelneRo bll = new VelneRo(SQLConnStr);
            bll.HSPR_FeesConSignSearch_Delete(iCommID, strUserCode);

            State = Libraries.BgWorkState.完成;
        }
        catch (Exception ex)
        {
            // On any exception the message and time are stored and State marks an error.
            ErrMsg = ex.Message;
            ErrorTime = System.DateTime.Now;
            Percent = 0;

            State = Libraries.BgWorkState.发生错误;
        }
        finally
        {
            //完成时间
            FinishTime = System.DateTime.Now;
            // Percent returns to 0 in every case, so it also reads 0 after a successful finish.
            Percent = 0;
        }
    }
}
