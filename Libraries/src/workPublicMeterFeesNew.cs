/*
 * Generates fees from public-meter share records in a background job. dowork lists share rows for
 * the community and operator, filtered by the customer, room and meter IDs and the read year and
 * month set on the instance. It then writes one fee per row through
 * HSPR_Fees_InsUpdate_PublicMeterShare. Percent follows the row position, State records completion
 * or error, and FinishTime is set in every case.
 */
using System;
using System.Data;

using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// 线程：批量生成公区表分摊费用
    /// </summary>
    public class workPublicMeterFeesNew
    {
        public DateTime StartTime;      //开始时间
        public DateTime FinishTime;     //结束时间
        public DateTime ErrorTime;      //错误时间
        public string SQLConnStr;       //数据库连接字符串
        public int iCommID;             //小区代码
        public string strUserCode;      //操作员代码

        /// <summary>
        /// dowork overwrites iCustID, iRoomID and iHandID with each row's values. After a run they
        /// hold the last row's IDs, and a repeat call on the same instance filters by them.
        /// </summary>
        public long iCustID;            //客户ID代码
        public long iRoomID;            //房屋ID代码
        public long iHandID;            //户别ID代码
        public long iMeterID;           //表具ID代码

        public int iCreYear;            //抄表年份（0表示忽略）
        public int iCreMonth;           //抄表月份（0表示忽略）

        public int DataCount;           //数据记录数
        public string ErrMsg;           //错误信息
        public string ReqPath;          //调用路径

        /// <summary>
        /// 开始执行批量生成费用
        /// </summary>
        public void dowork()
        {
            try
            {
                #region 第1步：检查有效性

                int icount = 0;

                int iPoolType = 0;
                int iMeterType = 0;

                string strListDate = "";
                string strLastListDate = "";
                string strListDueDate = "";

                decimal ModifyAmount = 0;
                decimal ShareDosage = 0;
                decimal ModifyPrice = 0;

                string strMeterName = "";
                string strLocation = "";
                long iPmeterID = 0;

                long iSCustID = 0;
                long iSRoomID = 0;
                long iSHandID = 0;

                int iSMeterType = 0;
                string strSListDueDate = "";

                // iHandID is not passed to the listing; it is only filled from each row.
                DataTable dtFees = new BusinessRule.VelneRo(SQLConnStr).HSPR_PublicMeterShare_ListFees(iCommID, strUserCode, iCustID, iRoomID, iMeterID, iCreYear, iCreMonth);
                int iDataCount = dtFees.Rows.Count;
                decimal DataCounts = Convert.ToDecimal(iDataCount); //总数据记录条数（用于计算进度）

                foreach (DataRow curRow in dtFees.Rows)
                {
                    icount++;
                    // Example: with 8 rows, the third gives 3 / 8 * 100 = 37.5, which
                    // Convert.ToInt32 rounds to the even value 38.
                    this.Percent = Convert.ToInt32((decimal)(icount) / DataCounts * 100);

                    iPoolType = AppGlobal.StrToInt(curRow["PoolType"].ToString());
                    iMeterType = AppGlobal.StrToInt(curRow["MeterType"].ToString());
                    iCustID = AppGlobal.StrToLong(curRow["CustID"].ToString());
                    iRoomID = AppGlobal.StrToLong(curRow["RoomID"].ToString());
                    iHandID = AppGlobal.StrToLong(curRow["HandID"].ToString());

                    strListDate = curRow["ListDate"].ToString();
                    strLastListDate = curRow["LastListDate"].ToString();
                    strListDueDate = curRow["ListDueDate"].ToString();

                    ModifyAmount = AppGlobal.StrToDec(curRow["ModifyAmount"].ToString());
                    ShareDosage = AppGlobal.StrToDec(curRow["ShareDosage"].ToString());
                    // The price is read from the Price column and passed in the price position of
                    // the fee call.
                    ModifyPrice = AppGlobal.StrToDec(curRow["Price"].ToString());

                    strMeterName = curRow["MeterName"].ToString();
                    strLocation = curRow["Location"].ToString();

                    iPmeterID = AppGlobal.StrToLong(curRow["MeterID"].ToString());

                    // The date sent in the due-date position of the call is this row's ListDate,
                    // not its ListDueDate.
                    strSListDueDate = strListDate;

                    // Each row is written by its own call. An exception on one row stops the loop,
                    // and fees already written stay.
                    new BusinessRule.VelneRo(SQLConnStr).HSPR_Fees_InsUpdate_PublicMeterShare(iCommID, iCustID, iRoomID, iHandID, iPoolType, iMeterType, strSListDueDate, strLastListDate, ModifyAmount, ShareDosage, ModifyPrice, strMeterName, strLocation, iPmeterID, strUserCode);

                    //你自己处理自己房屋分摊表
                    iSCustID = iCustID;
                    iSRoomID = iRoomID;
                    iSHandID = iHandID;

                    iSMeterType = iMeterType;
                    strSListDueDate = strListDueDate;
                }

                dtFees.Dispose();

                //计算成功，完成工作
                this.State = BgWorkState.完成;

                #endregion
            }
            catch (Exception Err)
            {
                // Errors are logged and recorded on the instance, not rethrown.
                AppGlobal.LogError(Err, this.ReqPath); //捕获程序异常错误，并写入日志
                this.ErrMsg = Err.Message;
                this.ErrorTime = DateTime.Now;
                this.Percent = 0;
                this.State = BgWorkState.发生错误;
            }
            finally
            {
                this.FinishTime = DateTime.Now;
                // Percent resets to 0 after both success and failure, so a finished job reports 0.
                this.Percent = 0;
            }
        }

        public int State = 0;           //状态
        public int Percent = 0;         //进度百分比
        public bool Result = false;     //处理结果
    }
}
