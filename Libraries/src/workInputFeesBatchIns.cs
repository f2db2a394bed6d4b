/*
 * Turns the batch-input rows saved for one user code and company into fee records. dowork reads
 * the rows with a positive due amount, builds one TbHSPRFees per row and inserts it: once for the
 * whole period, or, when iIsSplit is 1, once per segment in the row's FeesDetail text. It expects
 * that text in the comma-separated due|start|end|amount form that workInputFeesBatchCalc.CaluFee
 * produces, so that class's dowork must run first for the same SearchUserCode and iCommID. After
 * the loop the batch-input rows for that key are deleted, and State, Percent, ErrMsg and the
 * timestamps report the outcome.
 */
using System;

using System.Data.SqlClient;
using System.Data;
using System.Web;
using DBComTables;
using BusinessRule;
using DBComTables.Charges;
using TWTools;
using System.Web.SessionState;
using TypeRule;

namespace Libraries
{
    /// <summary>
    /// 应收批量计算
    /// </summary>
    public class workInputFeesBatchIns 
    {
        public DateTime StartTime;//开始时间 
        public DateTime FinishTime;//结束时间
        public DateTime ErrorTime;//产生错误的时间
        public int State = 0;//当前状态，0表示正在批量生成，2表示批量计算成功，3表示批量计算失败
        public string SQLConnStr;//数据库连接字符串
        public int Percent = 0;//当前进度
        public int iCommID;//物业公司ID
        /// <summary>
        /// Only 1 turns on per-segment inserts; any other value inserts one fee per row.
        /// </summary>
        public int iIsSplit;
        public bool Result = false;//线程处理结果
        public string SearchUserCode;
        public int DataCount;
        public string ErrMsg;
        public string ReqPath;

        /// <summary>
        /// 执行线程
        /// </summary>
        public void dowork()
        {
            try
            {
                int iCheckData = 0;

                // Single quotes in the user code are doubled before it goes into the quoted
                // filter, and a null user code becomes an empty string.
                string strSQLEx = " and SearchUserCode = '"
                    + (SearchUserCode ?? "").Replace("'", "''") + "' and CommID = " + iCommID.ToString() + " and DueAmount > 0 ";

                DataTable SD = new VelneRo(SQLConnStr).HSPR_FeesBatchInput_Filter(strSQLEx);
                int RecordCount = SD.Rows.Count;
                // With no rows the loop body never runs, so the division by dItem1 is never
                // reached.
                decimal dItem1 = Convert.ToDecimal(RecordCount);

                string FeesStateDate0 = "";
                string FeesEndDate0 = "";
                string FeesDueDate0 = "";
                decimal DueAmount0 = 0;
                string FeesDetail = "";

                VelneRo twBll = new VelneRo(SQLConnStr);
                foreach (DataRow dr in SD.Rows)
                {
                    DueAmount0 = AppGlobal.StrToDec(dr["DueAmount"].ToString());

                    FeesStateDate0 = AppGlobal.StrDateToDate(dr["FeesStateDate"].ToString());
                    FeesEndDate0 = AppGlobal.StrDateToDate(dr["FeesEndDate"].ToString());
                    FeesDueDate0 = AppGlobal.StrDateToDate(dr["FeesDueDate"].ToString());
                    
                    FeesDetail = dr["FeesDetail"].ToString();

                    if (DueAmount0 > 0)
                    {
                        TbHSPRFees FE = new TbHSPRFees();
                        // One object is reused for every insert of this row, with FeesID set to 0
                        // once; only the dates and amount change between segment inserts.
                        FE.FeesID = 0;
                        FE.CommID = AppGlobal.StrToInt(dr["CommID"].ToString());
                        FE.CostID = AppGlobal.StrToLong(dr["CostID"].ToString());
                        FE.CustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                        FE.RoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                        FE.AccountFlag = TWAccountType.Sporadic;
                        FE.FeesMemo = "";
                        FE.CorpStanID = AppGlobal.StrToLong(dr["CorpStanID"].ToString());
                        FE.StanID = AppGlobal.StrToLong(dr["StanID"].ToString());
                        FE.CalcAmount = AppGlobal.StrToDec(dr["CalcAmount"].ToString());
                        FE.CalcAmount2 = AppGlobal.StrToDec(dr["CalcAmount2"].ToString());
                        FE.HandID = AppGlobal.StrToLong(dr["Hand"].ToString());
                        FE.IncidentID = AppGlobal.StrToLong(dr["IncidentID"].ToString());
                        FE.LeaseContID = AppGlobal.StrToLong(dr["LeaseContID"].ToString());
                        FE.ContID = AppGlobal.StrToLong(dr["ContID"].ToString());
                        FE.UserCode = SearchUserCode;
                        FE.AccountsDueDate = AppGlobal.StrDateToDate(dr["AccountsDueDate"].ToString());

                        //写入到费用表中
                        //是否分割计算
                        if(iIsSplit == 1 && FeesDetail != "")
                        {
                            // The text ends with a comma, so splitting leaves an empty last piece,
                            // which the empty check skips. Pieces with fewer than four fields are
                            // skipped as well.
                            string[] strSplit = FeesDetail.Split(new char[] { ',' });

                            foreach (string strS in strSplit)
                            {
                                if (strS != "")
                                {
                                    string[] strSplit1 = strS.Split(new char[] { '|' });
                                    if (strSplit1.Length >= 4)
                                    {
                                        // The due date is kept as written in the segment, with its
                                        // per-segment seconds offset, while the start and end
                                        // dates pass through StrDateToDate.
                                        FE.FeesDueDate = strSplit1[0].ToString();
                                        FE.FeesStateDate = AppGlobal.StrDateToDate(strSplit1[1].ToString());
                                        FE.FeesEndDate = AppGlobal.StrDateToDate(strSplit1[2].ToString());
                                        FE.DueAmount = AppGlobal.StrToDec(strSplit1[3].ToString());

                                        twBll.HSPR_Fees_Base_Insert(ref FE);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Rows that are not split, or whose FeesDetail is empty, insert one
                            // fee covering the whole period with the row's total amount.
                            FE.FeesDueDate = FeesDueDate0;
                            FE.FeesStateDate = AppGlobal.StrDateToDate(FeesStateDate0);
                            FE.FeesEndDate = AppGlobal.StrDateToDate(FeesEndDate0);
                            FE.DueAmount = DueAmount0;

                            twBll.HSPR_Fees_Base_Insert(ref FE);
                        }
                    }

                    iCheckData = iCheckData + 1;
                    // Counted for every row, including rows that insert nothing, so Percent
                    // reaches 100 after the last row.
                    Percent = Convert.ToInt32(iCheckData / dItem1 * 100);
                }

                // Runs only after every row has been inserted; an exception before this point
                // leaves the batch-input rows in place.
                twBll.HSPR_FeesBatchInput_Delete(SearchUserCode, iCommID);

                State = BgWorkState.完成;
            }
            catch (Exception eApp)
            {
                //出错情况性
                AppGlobal.LogError(eApp, ReqPath);

                ErrMsg = eApp.Message;
                ErrorTime = DateTime.Now;
                Percent = 0;
                State = BgWorkState.发生错误;
            }
            finally
            {
                //记录线程处理结束时间
                FinishTime = System.DateTime.Now;
                // Percent is cleared on both outcomes, so State is what tells success from
                // failure.
                Percent = 0;
            }
        }
    
    }
}
