/*
 * Recomputes public-meter cost sharing for one community as a background job. dowork first deletes
 * the existing share records for the community and operator. It then loads meter results whose
 * reading dates fall between strStartDate and strEndDate and writes a share record for each row,
 * or only for the first row matching MeterID when MeterID is positive. Callers poll State and
 * Percent while it runs. FinishTime is set in every case, and Percent ends at 0 whether the run
 * succeeded or failed.
 */
using System;
using System.Data;

using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// 线程：公区表分摊
    /// </summary>
    public class workPublicMeterCalc
    {
        public DateTime StartTime;  //开始时间
        public DateTime FinishTime; //结束时间
        public DateTime ErrorTime;  //错误时间
        public string SQLConnStr;   //数据库连接字符串
        public int iCommID;         //小区代码
        public string strUserCode;  //操作员代码
        public int iCreYear;        //抄表年份（0表示忽略）
        public int iCreMonth;       //抄表月份（0表示忽略）
        public string strStartDate; //抄表截止开始日期
        public string strEndDate;   //抄表截止结束日期
        public int DataCount;       //数据记录数
        public string StepName;     //步骤名称
        public string ErrMsg;       //出错信息
        public string ReqPath;      //调用路径
        public long MeterID;            //公区表代码

        /// <summary>
        /// 执行分摊
        /// </summary>
        public void dowork()
        {
            try
            {
                #region 第1步：检查有效性

                int icount = 0;
                long iPmeterID = 0;
                string strListDate = "";
                string strLastListDate = "";
                decimal iAmount = 0;
                decimal iTotalDosage = 0;
                decimal iPrice = 0;

                // StepName is set before any database call, so it holds this step name even when a
                // later call throws.
                StepName = "分摊计算";
                
                //先删除已有分摊记录
                new BusinessRule.VelneRo(SQLConnStr).HSPR_PublicMeterShare_DeleteMain(iCommID, strUserCode);

                // The delete just above is not undone if this listing or a later insert throws;
                // the catch block only records the error.
                DataTable dtResult = new BusinessRule.VelneRo(SQLConnStr).HSPR_PublicMeterResult_ListShare(iCommID, strStartDate, strEndDate);

                int iDataCount = dtResult.Rows.Count;
                // A decimal count keeps the percentage from truncating to whole numbers. An empty
                // result skips both loops, so this value is never used as a zero divisor.
                decimal DataCounts = Convert.ToDecimal(iDataCount); //总数据记录条数（用于计算进度）

                // A positive MeterID limits the run to one meter. Rows are scanned in listing
                // order, only the first matching row is shared, and then the loop stops.
                if (MeterID > 0)
                {
                    foreach (DataRow curRow in dtResult.Rows)
                    {
                        icount++;
                        // Example: with 3 rows, the second row gives 2 / 3 * 100 = 66.67, which
                        // Convert.ToInt32 rounds to 67; progress reflects only the rows scanned up
                        // to the match.
                        this.Percent = Convert.ToInt32((decimal)(icount) / DataCounts * 100);

                        iPmeterID = AppGlobal.StrToLong(curRow["MeterID"].ToString());
                        strListDate = curRow["ListDate"].ToString();
                        strLastListDate = curRow["LastListDate"].ToString();
                        iAmount = AppGlobal.StrToDec(curRow["SumAmount"].ToString());
                        iTotalDosage = AppGlobal.StrToDec(curRow["TotalDosage"].ToString());
                        iPrice = AppGlobal.StrToDec(curRow["Price"].ToString());

                        if (iPmeterID == MeterID)
                        {
                            //进行分摊计算
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_PublicMeterShare_InsUpdate(iCommID, strUserCode, iPmeterID, strListDate, strLastListDate, iAmount, iTotalDosage, iPrice);
                            // Any later rows for the same meter are not processed.
                            break;
                        }
                    }
                }
                else
                {
                    // With MeterID zero or negative, every listed row is shared, and Percent is
                    // not advanced in this branch.
                    foreach (DataRow curRow in dtResult.Rows)
                    {
                        iPmeterID = AppGlobal.StrToLong(curRow["MeterID"].ToString());
                        strListDate = curRow["ListDate"].ToString();
                        strLastListDate = curRow["LastListDate"].ToString();
                        iAmount = AppGlobal.StrToDec(curRow["SumAmount"].ToString());
                        iTotalDosage = AppGlobal.StrToDec(curRow["TotalDosage"].ToString());
                        iPrice = AppGlobal.StrToDec(curRow["Price"].ToString());

                        //进行分摊计算
                        new BusinessRule.VelneRo(SQLConnStr).HSPR_PublicMeterShare_InsUpdate(iCommID, strUserCode, iPmeterID, strListDate, strLastListDate, iAmount, iTotalDosage, iPrice);
                    }
                }
                
                //设置数据集处置结果
                dtResult.Dispose();
                //计算成功，完成工作
                this.State = BgWorkState.完成;

                #endregion
            }
            catch (Exception Err)
            {
                // Errors are not rethrown; callers detect failure through State, ErrMsg and
                // ErrorTime.
                AppGlobal.LogError(Err, this.ReqPath); //捕获程序异常错误，并写入日志
                this.ErrMsg = Err.Message;
                this.ErrorTime = DateTime.Now;
                this.Percent = 0;
                this.State = BgWorkState.发生错误;
            }
            finally
            {
                this.FinishTime = DateTime.Now;
                // Percent is reset after both success and failure, so a finished job reports 0
                // rather than 100.
                this.Percent = 0;
            }
        }

        /// <summary>
        /// dowork sets State only to BgWorkState.完成 on success or BgWorkState.发生错误 on an exception.
        /// </summary>
        public int State = 0;           //状态
        public int Percent = 0;         //进度百分比
        public bool Result = false;     //处理结果
    }
}
