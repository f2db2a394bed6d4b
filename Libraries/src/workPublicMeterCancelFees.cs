/*
 * Cancels public-meter share fees in bulk from rows already loaded into the first table of
 * myDataSet. Each row is checked against its billing flags and amounts. Eligible fees are removed
 * through HSPR_Fees_DeleteReasons with a shared timestamp, operator and memo, and the rest are
 * counted as failures. SuccCount and FailCount hold the tallies, Percent tracks the row position,
 * and State records completion or error.
 */
using System;
using System.Data;

using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// 线程：批量撤销公区表分摊费用
    /// </summary>
    public class workPublicMeterCancelFees
    {
        public DateTime StartTime;      //开始时间
        public DateTime FinishTime;     //结束时间
        public DateTime ErrorTime;      //错误时间
        public string SQLConnStr;       //数据库连接字符串
        public int iCommID;             //小区代码
        public string strUserCode;      //操作员代码
        public string strMemo;          //调账备注
        public int iCreYear;            //抄表年份（0表示忽略）
        public int iCreMonth;           //抄表月份（0表示忽略）
        public string MeterID;        //公区表ID
        public string MeterName;      //公区表名称
        public int SuccCount;           //调账记录数
        public int FailCount;           //失败记录数
        public DataSet myDataSet;       //数据源
        public int DataCount;           //数据记录数
        public string ErrMsg;           //错误信息
        public string ReqPath;          //调用路径
        private BasePage Bp = new BasePage();

        /// <summary>
        /// 批量撤销公区表分摊费用
        /// </summary>
        public void dowork()
        {
            try
            {
                #region 第1步：检查有效性

                int iRow = 0;
                // Formatting and re-parsing drops fractions of a second, so every fee cancelled in
                // this run carries the same whole-second timestamp.
                DateTime dNowTime = AppGlobal.StrToDate(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                // Only an empty string is replaced with the default memo; a null memo is passed on
                // unchanged.
                if (strMemo == "")
                {
                    strMemo = "撤销公区表分摊费用";
                }

                int iAllRow = myDataSet.Tables[0].Rows.Count;
                decimal iAllRows = Convert.ToDecimal(iAllRow);  //总数据记录条数（用于计算进度）

                // The counters are reset here, so a reused instance reports only its latest run.
                SuccCount = 0;
                FailCount = 0;

                foreach (DataRow curRow in myDataSet.Tables[0].Rows)
                {
                    iRow++;

                    long iFeesID = AppGlobal.StrToLong(curRow["FeesID"].ToString());
                    int iIsBank = AppGlobal.StrToInt(curRow["IsBank"].ToString());
                    int iIsProperty = AppGlobal.StrToInt(curRow["IsProperty"].ToString());
                    int iIsPrec = AppGlobal.StrToInt(curRow["IsPrec"].ToString());
                    int iIsFreeze = AppGlobal.StrToInt(curRow["IsFreeze"].ToString());
                    int iIsCharge = AppGlobal.StrToInt(curRow["IsCharge"].ToString());
                    decimal dDueAmount = AppGlobal.StrToDec(curRow["DueAmount"].ToString());
                    decimal dDebtsAmount = AppGlobal.StrToDec(curRow["DebtsAmount"].ToString());

                    //只有未划账收款，未举行结转，且全部未收款的账单被调整。
                    if (iIsBank == 0 && iIsProperty == 0 && iIsPrec == 0 && iIsFreeze == 0 && iIsCharge == 0 && dDueAmount == dDebtsAmount && iFeesID > 0)
                    {
                        // This call uses the connection string from
                        // Bp.ContionString_Burst_Charge_Main rather than SQLConnStr, and it passes
                        // the trailing 1 as given.
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_Fees_DeleteReasons(iFeesID, dNowTime, strUserCode, strMemo,1);

                        SuccCount++;
                    }
                    else
                    {
                        FailCount++;
                    }

                    // Progress is updated after each row, including skipped ones. With 4 rows, the
                    // first row gives 25 and the last gives 100 until the finally block resets it.
                    this.Percent = Convert.ToInt32((decimal)(iRow) / iAllRows * 100);
                }

                #endregion

                this.State = BgWorkState.完成; //成功，完成工作
            }
            catch (Exception Err)
            {
                // SuccCount and FailCount keep the values they had reached before the exception.
                AppGlobal.LogError(Err, this.ReqPath); //捕获程序异常错误，并写入日志
                this.ErrMsg = Err.Message;
                this.ErrorTime = DateTime.Now;
                this.Percent = 0;
                this.State = BgWorkState.发生错误;
            }
            finally
            {
                this.FinishTime = DateTime.Now;
                this.Percent = 0;
            }
        }

        public int State = 0;           //状态
        public int Percent = 0;         //进度百分比
        public bool Result = false;     //处理结果
    }
}
