/*
 * Three background job classes expose their inputs, progress and outcome as public fields: a
 * caller fills the inputs, runs dowork, and reads State, Percent and the error fields afterwards.
 * Each dowork loops over its input and calls VelneRo procedures per item, building a fresh VelneRo
 * from SQLConnStr for each call. It updates Percent after each step. On success it sets State to
 * BgWorkState.完成; on any exception it sets State to BgWorkState.发生错误 and records an error message
 * and time. Every finally block stamps FinishTime and resets Percent to 0 whatever the outcome.
 */
using System;
using System.Linq;
using System.Data;
using BusinessRule;
using DapperExtensions;
using System.Data.SqlClient;

namespace Libraries
{
    #region workLeaseEngageCalculate
    public class workLeaseEngageCalculate
    {
        public int State = 0;
        public int Percent = 0;
        public string ErrorMsg = "";
        public bool Result = false;


        public DateTime StartTime;
        public DateTime FinishTime;
        public DateTime ErrorTime;

        public string SQLConnStr;
        public int iCommID;
        public string UserCode;
        public DataSet myDataSet;      //数据
        public int DataCount;
        public int iCreYear;
        public int iCreMonth;

        /// <summary>
        /// First clears the rows this user previously produced for the community. It then calls the
        /// calculation procedure once per row of the first table in myDataSet, passing contract,
        /// customer, three fee dates, the accounts date and the summed amount.
        /// </summary>
        public void dowork()
        {
            try
            {
                int itemp = 0;

                long iContID = 0, iCustID = 0;
                DateTime ACDueDate;//账务日期
                DateTime StateDate;
                DateTime EndDate;
                DateTime FeesDueDate;
                decimal dZeroFeeAmount = 0;//租赁费金额

               
                long iCount = System.Convert.ToInt64(myDataSet.Tables[0].Rows.Count);
                // Percent is computed in decimal as itemp / pers * 100. An empty table makes pers
                // 0, so the first progress update after the delete throws DivideByZeroException
                // and the job ends in the error state.
                decimal pers = System.Convert.ToDecimal(iCount);

                itemp = itemp + 1;
                //先删除自己操作过的数据
                new VelneRo(SQLConnStr).HSPR_LeaseEngageCalculate_UserDelete(iCommID, UserCode);
                Percent = System.Convert.ToInt32((itemp / pers) * 100);

                foreach (DataRow drContrCharg in myDataSet.Tables[0].Rows)
                {
                    itemp = itemp + 1;

                    iContID = AppGlobal.StrToLong(drContrCharg["ContID"].ToString());
                    iCustID = AppGlobal.StrToLong(drContrCharg["CustID"].ToString());
                    FeesDueDate = AppGlobal.StrToDate(drContrCharg["FeesDueDate"].ToString());//费用到账日期
                    StateDate = AppGlobal.StrToDate(drContrCharg["FeesStateDate"].ToString());//费用计费起始日期
                    EndDate = AppGlobal.StrToDate(drContrCharg["FeesEndDate"].ToString());//费用计费终止日期
                    ACDueDate = AppGlobal.StrToDate(drContrCharg["AccountsDueDate"].ToString()); //欠费按时间顺序对账务日期排序的账务日期
                    dZeroFeeAmount = AppGlobal.StrToDec(drContrCharg["SumEngageAmount"].ToString());//折后积应费用

                    new VelneRo(SQLConnStr).HSPR_LeaseEngageCalculate_Cal(iCommID, UserCode, iContID,
                        iCustID, FeesDueDate, StateDate, EndDate, ACDueDate, dZeroFeeAmount);

                    Percent = System.Convert.ToInt32((itemp / pers) * 100);
                }

                // This is reached only when every row has been processed. An exception in any row
                // stops the loop, leaving the procedure calls for earlier rows already made.
                State = BgWorkState.完成;
            }
            catch (Exception e)
            {
                // This class stores the error text in ErrorMsg; dowork never sets Result.
                ErrorMsg = e.Message;
                ErrorTime = System.DateTime.Now;

                Percent = 0;//出错了进度为0
                State = BgWorkState.发生错误;//发生错误
            }
            finally
            {
                // Percent returns to 0 here on success too, so a finished job shows 0 together
                // with State 完成.
                FinishTime = System.DateTime.Now;

                Percent = 0;
            }
        }
    }
    #endregion

    #region workLeaseEngageFees
    public class workLeaseEngageFees
    {
        public int State = 0;
        public int Percent = 0;
        public bool Result = false;
        public string ErrorMsg = "";

        public DateTime StartTime;
        public DateTime FinishTime;
        public DateTime ErrorTime;

        public string SQLConnStr;
        public int iCommID;
        public string strUserCode;
        public DataSet myDataSet;      //数据
        public int DataCount;
        public string ErrMsg;
        public string ReqPath;

        /// <summary>
        /// Writes fees row by row, passing HSPR_LeaseEngageCalculate_InsUpDateFees the calculation,
        /// contract, customer, room and cost ids, four date strings as read, and the amount. With 4
        /// rows, Percent becomes 25, 50, 75 and 100 after each call. An empty table skips the loop
        /// and goes straight to State 完成 without ever dividing.
        /// </summary>
        public void dowork()
        {
            try
            {
                int itemp = 0;
                long CalculateID = 0;
                long iContID = 0, iCustID = 0;
                long iRoomID = 0;
                long iProjCostID = 0;
                string strFeesDueDate;
                string strAccountsDueDate;
                string strFeesStateDate;
                string strFeesEndDate;
                decimal dllFees = 0;
               
                long iCount = System.Convert.ToInt64(myDataSet.Tables[0].Rows.Count);
                decimal pers = System.Convert.ToDecimal(iCount);
               
                foreach (DataRow row in myDataSet.Tables[0].Rows)
                {
                    itemp = itemp + 1;

                    CalculateID = AppGlobal.StrToLong(row["CalculateID"].ToString());
                    iContID = AppGlobal.StrToLong(row["ContID"].ToString());
                    iCustID = AppGlobal.StrToLong(row["CustID"].ToString());
                    iRoomID = AppGlobal.StrToLong(row["RoomID"].ToString());
                    iProjCostID = AppGlobal.StrToLong(row["CostID"].ToString());
                    // The date columns are passed as their text form without parsing, unlike the
                    // calculation job, which converts them with StrToDate.
                    strFeesDueDate = row["FeesDueDate"].ToString();
                    strAccountsDueDate = row["AccountsDueDate"].ToString();
                    strFeesStateDate = row["FeesStateDate"].ToString();
                    strFeesEndDate = row["FeesEndDate"].ToString();
                    dllFees = AppGlobal.StrToDec(row["EngageAmount"].ToString());

                    new VelneRo(SQLConnStr).HSPR_LeaseEngageCalculate_InsUpDateFees(iCommID, strUserCode, CalculateID,
                            iContID, iCustID, iRoomID, iProjCostID, strFeesDueDate, strAccountsDueDate, strFeesStateDate, strFeesEndDate, dllFees);
                    Percent = System.Convert.ToInt32((itemp / pers) * 100);


                }

                State = BgWorkState.完成;
            }
            catch (Exception e)
            {
                // The exception is logged with ReqPath before its message is stored in ErrMsg, the
                // field this class uses instead of ErrorMsg.
                AppGlobal.LogError(e, ReqPath);  
                ErrMsg = e.Message;
                ErrorTime = System.DateTime.Now;

                Percent = 0;//出错了进度为0
                State = BgWorkState.发生错误;//发生错误
            }
            finally
            {
                FinishTime = System.DateTime.Now;

                Percent = 0;
            }
        }
    }
    #endregion

    #region 房屋统计线程
    [Serializable()]
    public class workLeaseRoomStatist
    {
        public int State = 0;
        public int Percent = 0;

        public DateTime StartTime;
        public DateTime FinishTime;
        public DateTime ErrorTime;

        public bool Result = false;
        public bool IsOK = false;//是否处理成功

        public string SQLConnStr;
        public string strUserCode;
        public int iCommID;
        public string CommIDs;
        public string PropertyUses;
        public string RegionSNums;
        public string BuildSNums;
        public int StatistKind;//统计的单位性质

        public int DataCount;         //数据总数
        public string ErrMsg;
        public string ExProc;

        /// <summary>
        /// Runs the room statistics for each comma-separated community id in CommIDs. For each
        /// community it calls Init, UpdateTotal, UpdateHas and UpdateStat in that order before
        /// moving to the next. The region, building and property-use filters go only to Init, and
        /// StatistKind only to the two Update calls that take it.
        /// </summary>
        public void dowork()
        {
            string strTempTableName = System.Guid.NewGuid().ToString();
            try
            {
                


                int TempCount = 0;
                int TotalCount = 5;
                // Progress is measured against a fixed total of 5 steps. With a single community,
                // Percent is 20 before the loop, then 40, 60 and 80 inside it, and 100 after it.
                decimal preCount = System.Convert.ToDecimal(TotalCount);

                TempCount = TempCount + 1;
                Percent = System.Convert.ToInt32((TempCount / preCount) * 100);
                // CommIDs is split again on each loop test and in the body. A null CommIDs throws
                // here and ends in the error state.
                for (int i = 0; i < CommIDs.Split(',').Length; i++)
                {
                    int CommID = AppGlobal.StrToInt(CommIDs.Split(',')[i]);
                    new VelneRo(SQLConnStr).HSPR_LeaseRoomStatist_Init(CommID, strUserCode,
                        RegionSNums, BuildSNums, PropertyUses);
                    TempCount = TempCount + 1;
                    Percent = System.Convert.ToInt32((TempCount / preCount) * 100);
                    new VelneRo(SQLConnStr).HSPR_LeaseRoomStatist_UpdateTotal(CommID, strUserCode, StatistKind);
                    TempCount = TempCount + 1;
                    Percent = System.Convert.ToInt32((TempCount / preCount) * 100);
                    new VelneRo(SQLConnStr).HSPR_LeaseRoomStatist_UpdateHas(CommID, strUserCode, StatistKind);
                    TempCount = TempCount + 1;
                    Percent = System.Convert.ToInt32((TempCount / preCount) * 100);
                    new VelneRo(SQLConnStr).HSPR_LeaseRoomStatist_UpdateStat(CommID, strUserCode);
                }  
                TempCount = TempCount + 1;
                Percent = System.Convert.ToInt32((TempCount / preCount) * 100);

                // IsOK is set only on this success path and stays false after an error.
                IsOK = true;
                State = BgWorkState.完成;//处理完成
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                ErrorTime = System.DateTime.Now;

                Percent = 0;//出错了进度为0
                State = BgWorkState.发生错误;//发生错误
            }
            finally
            {
                FinishTime = System.DateTime.Now;

                Percent = 0;
            }
        }
    }
    #endregion
}
