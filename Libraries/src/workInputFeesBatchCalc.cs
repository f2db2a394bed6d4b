/*
 * Prepares batch receivable fees for one company and one cost item without writing the fees yet.
 * dowork loads the matching cost-standard rows and works out each row's period, accounting date
 * and amounts through stored procedures. It then saves one batch-input row per standard under
 * SearchUserCode and iCommID. CaluFee splits each row's period into a month-by-month schedule,
 * using GetDivDate for the end of the first month and CalcFeesDueDate for each segment's due date,
 * and returns it as the FeesDetail text saved with the row. The caller sets the public fields
 * before dowork runs, and State, Percent, ErrMsg, ErrorTime and FinishTime report progress and
 * outcome.
 */
using System;
using System.Linq;
using System.Text;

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
    /// 应收批量生成
    /// </summary>
    public class workInputFeesBatchCalc 
    {
        public DateTime StartTime;//开始时间 
        public DateTime FinishTime;//结束时间
        public DateTime ErrorTime;//产生错误的时间
        public int State = 0;//当前状态，0表示正在批量生成，2表示批量计算成功，3表示批量计算失败
        public string SQLConnStr;//数据库连接字符串
        /// <summary>
        /// Rises toward 100 while dowork runs, and the finally block sets it back to 0 whatever the
        /// outcome.
        /// </summary>
        public int Percent = 0;//当前进度
        public int iCommID;//物业公司ID
        public long iSelCostID;//费用项目ID
        public string inFeesStateDate;//费用项目开始日期
        public string inFeesEndDate;//费用项目结束日期
        public string inFeesDueDate;//费用项目应收日期
        public string inAccountsDueDate;//会计期
        /// <summary>
        /// Only the value 1 makes dowork use each standard row's CalcBeginDate as the period start;
        /// any other value uses inFeesStateDate for every row.
        /// </summary>
        public int iIsFeesDate;//是否生成费用项开始日期
        /// <summary>
        /// Only 1 makes the accounting period equal the chosen period start; any other value uses
        /// inAccountsDueDate for every row.
        /// </summary>
        public int iIsAccDate;//是否生成费用项会计期
        public long iCustTypeID;//客户类型ID
        /// <summary>
        /// Inserted verbatim inside "( 1&gt;0 ... )", so it must be empty or begin with a connector
        /// such as " and "; when it is empty the group is always true.
        /// </summary>
        public string RoomSQLEx;//房屋筛选条件
        public bool Result = false;//线程处理结果
        public int DataCount;//丰富数据总数
        /// <summary>
        /// dowork saves its rows under this key together with iCommID, and clears earlier rows for
        /// the same key before saving.
        /// </summary>
        public string SearchUserCode;
        public string ErrMsg;
        public string ReqPath;

        //计算费用项应收日期
        private DateTime CalcFeesDueDate(string strFeesDueDate, string strFeesStateDate)
        {
            DateTime result1 = AppGlobal.StrToDate(strFeesDueDate);
            DateTime result2 = AppGlobal.StrToDate(strFeesStateDate);

            DateTime now = DateTime.Now;
            // Only the day of the month is taken from the due date, combined with the current
            // year, month and time of day.
            DateTime newDt1 = AppGlobal.CheckDateTime(now.Year, now.Month, result1.Day, now.Hour, now.Minute, now.Second, now.Millisecond);
            // Compares year*100+month keys. A period that starts in a later month than the current
            // one gets its own start date as its due date. A start in the current or an earlier
            // month gets the due day in the current month, e.g. due day 15 gives the 15th of this
            // month at the current time.
            if (result2.Year * 100 + result2.Month > now.Year * 100 + now.Month)
            {
                result1 = result2;
            }
            else
            {
                result1 = newDt1;
            }
            return result1;
        }

        /// <summary>
        /// 计算跨月的临界点
        /// </summary>
        /// <param name="Date1">结算周期的起始日期</param>
        private DateTime GetDivDate(DateTime Date1, Int32 PayPeriod)
        {
            // Walks month numbers PayPeriod, 2*PayPeriod, ... up to 12 within Date1's year and
            // returns the first date CheckDate builds from that month and day 31 that is on or
            // after Date1. With PayPeriod 3 the candidates are months 3, 6, 9 and 12, so a date in
            // month 5 yields the month-6 candidate.
            Int32 divMonth = 12;
            Int32 index = 0;
            Int32 iYear = 0;
            Int32 iMonth = 0;

            string strDivDate = "";

            while (index < divMonth / PayPeriod)
            {
                iMonth = iMonth + PayPeriod;
                iYear = Date1.Year;
                strDivDate = AppGlobal.CheckDate(Convert.ToString(iYear), Convert.ToString(iMonth), "31");
                // CompDateDay(a, b) is non-negative when b is not before a; CaluFee's
                // end-before-start check relies on the same order.
                if (AppGlobal.CompDateDay(Date1.ToString(), strDivDate) >= 0)
                {
                    break;
                }
                index = index + 1;
            }
            // If no candidate reaches Date1, the candidate from the last pass is returned.
            return AppGlobal.StrToDate(strDivDate);
        }

        //计算费用金额
        private string CaluFee(int iCommID, long iCustID, long iRoomID, long iHandID, long iCostID, long iStanID,
            string strFeesDueDate, string strFeesStateDate, string strFeesEndDate, decimal iAmount, decimal iAmount2, decimal DueAmount, decimal iPerMonthAmount)
        {
            // Each kept segment is appended as due date|start|end|amount followed by a comma, and
            // workInputFeesBatchIns splits this text on ',' and '|'.
            StringBuilder FeesDetail1 = new StringBuilder("");
            string strFeesDueDate0 = "";

            //费用项开始日期        
            string JSKS = "";

            //费用项结束日期        
            string JSJS = "";

            //费用项应收日期        
            string YSRQ = "";

            DateTime t1 = new DateTime(1900, 1, 1);

            //循环计费开始日期        
            DateTime t2 = new DateTime(1900, 1, 1);

            //费用项结束日期        
            DateTime t3 = new DateTime(1900, 1, 1);

            //应收日期        
            DateTime t4 = new DateTime(1900, 1, 1);

            //退费截止日        
            DateTime t5 = new DateTime(1900, 1, 1);

            //计费日期        
            DateTime t6 = new DateTime(1900, 1, 1);

            //开始计费日期 段       
            DateTime t7 = new DateTime(1900, 1, 1);

            //结束计费日期段        
            DateTime t8 = new DateTime(1900, 1, 1);

            //收费数量第一段        
            decimal Count0 = 0;

            //首期与租约开始日期倒挂日期        
            DateTime t11 = new DateTime(1900, 1, 1);

            //收费结束日期        
            JSJS = AppGlobal.StrDateToDate(strFeesEndDate);

            //费用项开始日期        
            JSKS = AppGlobal.StrDateToDate(strFeesStateDate);

            //按年结，则需要计算结算时间段，        
            //应收日期        
            YSRQ = AppGlobal.StrDateToDate(strFeesDueDate);
            decimal sumAmount = new decimal(0.0);
            int index = 0;
            int ih = 0;
            decimal changeAmount = new decimal(0.0);

            // The segments must add up to this total: the first segment is capped at it, and the
            // last segment takes whatever remains.
            decimal sumDueAmount = DueAmount;
            decimal totalAmount = new decimal(0.0);

            decimal iTotalDay = new decimal(AppGlobal.CompDateDay(JSKS, JSJS));

            int totalMonth = AppGlobal.CompDateMonth(JSKS, JSJS);

            //如果结束日期小于开始日期，则无须计算
            if (iTotalDay < 0)
            {
                return "";
            }
            index = 0;
            // One slot for each month counted between start and end, plus one, so a period with
            // partial first and last months has room for both. Unused slots keep DueAmount 0 and
            // are dropped from the output.
            structFees[] dtMonth = new structFees[totalMonth + 1];
            // A blank due, start or end date skips all segmenting, and the method returns an empty
            // string.
            if (YSRQ != "" && JSKS != "" && JSJS != "")
            {
                //应收日期
                t1 = AppGlobal.StrToDate(YSRQ);

                //结算开始日期
                t7 = AppGlobal.StrToDate(JSKS);

                //计费开始日期
                t2 = AppGlobal.StrToDate(JSKS);

                //结算结束日期
                DateTime dt0 = AppGlobal.StrToDate(JSJS);

                //结束日期加1天
                t6 = dt0.AddDays(1);

                //开始计费日期的下 段
                t8 = t2.AddMonths(1);

                // t6 is the day after the end, so every comparison below treats it as an exclusive
                // bound, and each segment ends one day before its next boundary.
                t4 = t2;

                //计费开始日期小于结算结束日期，则进入计算
                if (AppGlobal.CompDateDay(t4, t6) > 0)
                {
                    // The first segment runs from the start to the day after the boundary
                    // GetDivDate gives for the start's month, or to the exclusive end if that
                    // comes first.
                    t3 = GetDivDate(t2, 1);
                    t11 = t2;

                    //如果大于截取的临界点
                    if (AppGlobal.CompDateDay(t3, t6) > 0)
                    {
                        t4 = t3;
                        t4 = t4.AddDays(1);
                    }
                    else
                    {
                        t4 = t6;
                    }
                    Count0 = Convert.ToDecimal(AppGlobal.GetMaxDay(t7));

                    //收费开始日期小于计费日期
                    if (AppGlobal.CompDateDay(t11, t4) > 0)
                    {
                        // The first segment is prorated by days. For example, 15 days with a month
                        // length of 30 from GetMaxDay and a monthly amount of 300 gives
                        // round(15/30*300, 2) = 150. The result is then cut back so the running
                        // sum never exceeds sumDueAmount.
                        Count0 = Convert.ToDecimal(AppGlobal.CompDateDay(t11, t4));
                        changeAmount = AppGlobal.Round((Convert.ToDecimal(Count0) / System.Convert.ToDecimal(AppGlobal.GetMaxDay(t7)) * iPerMonthAmount), 2);

                        if (changeAmount + sumAmount > sumDueAmount)
                            changeAmount = sumDueAmount - sumAmount;
                        sumAmount = sumAmount + changeAmount;
                    }
                    strFeesDueDate0 = t1.ToString();

                    //计算日期段开始
                    strFeesStateDate = t11.ToString();

                    //计算日期段结束
                    dt0 = t4.AddDays(-1);

                    strFeesEndDate = dt0.ToString();

                    totalAmount = totalAmount + sumAmount;

                    dt0 = CalcFeesDueDate(strFeesDueDate0, strFeesStateDate);
                    strFeesDueDate0 = dt0.ToString();

                    dt0 = AppGlobal.StrToDate(strFeesDueDate0);
                    // Each segment's due date is shifted by ih seconds (0 for the first, 1 for the
                    // next, and so on), so the segments of one record carry distinct due date
                    // values.
                    dt0 = dt0.AddSeconds(ih);
                    strFeesDueDate0 = dt0.ToString();

                    dtMonth[index].FeesDueDate = strFeesDueDate0;
                    dtMonth[index].FeesStateDate = strFeesStateDate;
                    dtMonth[index].FeesEndDate = strFeesEndDate;
                    dtMonth[index].DueAmount = sumAmount;
                    index = index + 1;
                    // Resetting sumAmount keeps each segment's amount separate, while totalAmount
                    // carries the running total.
                    sumAmount = new decimal(0.0);
                    ih = ih + 1;
                }

                if (AppGlobal.CompDateDay(t4, t6) > 0)
                {
                    // Each middle segment is one full month from the current boundary and gets the
                    // monthly amount. The loop steps t4 back and stops as soon as a whole month
                    // would reach or pass the exclusive end, which leaves the tail for the final
                    // block.
                    for (int i = 0; i < totalMonth - 1; i++)
                    {
                        t11 = t4;
                        t4 = t4.AddMonths(1);
                        if (AppGlobal.CompDateDay(t4, t6) <= 0)
                        {
                            t4 = t4.AddMonths(-1);
                            break;
                        }
                        sumAmount = sumAmount + iPerMonthAmount;
                        strFeesDueDate0 = t1.ToString();

                        //计算日期段开始
                        strFeesStateDate = t11.ToString();

                        //计算日期段结束
                        dt0 = t4.AddDays(-1);

                        strFeesEndDate = dt0.ToString();

                        totalAmount = totalAmount + sumAmount;
                        dt0 = CalcFeesDueDate(strFeesDueDate0, strFeesStateDate);
                        strFeesDueDate0 = dt0.ToString();

                        dt0 = AppGlobal.StrToDate(strFeesDueDate0);
                        dt0 = dt0.AddSeconds(ih);
                        strFeesDueDate0 = dt0.ToString();

                        dtMonth[index].FeesDueDate = strFeesDueDate0;
                        dtMonth[index].FeesStateDate = strFeesStateDate;
                        dtMonth[index].FeesEndDate = strFeesEndDate;
                        dtMonth[index].DueAmount = sumAmount;
                        index = index + 1;
                        sumAmount = new decimal(0.0);
                        ih = ih + 1;
                    }
                }

                // The final segment covers whatever remains before the exclusive end.
                if (AppGlobal.CompDateDay(t4, t6) > 0)
                {
                    t11 = t4;
                    t4 = t6;

                    //如果计费开始日期，增加一个月等于计费结束日期，则下期增加了一个月的计费
                    if (AppGlobal.CompDateDay(t11.AddMonths(1), t4) == 0)
                    {
                        // When the tail is exactly one month, it is charged the full monthly
                        // amount. The first segment is then rewritten as sumDueAmount minus all
                        // the other segments, so the rounding difference lands in the first month.
                        sumAmount = sumAmount + iPerMonthAmount;
                        totalAmount = totalAmount - dtMonth[0].DueAmount;
                        totalAmount = totalAmount + sumAmount;
                        if (index > 0)
                        {
                            dtMonth[0].DueAmount = sumDueAmount - totalAmount;
                        }
                    }
                    else
                    {
                        // Otherwise the tail takes the remainder, so the segments add up to the
                        // due amount. For example, a due amount of 1000 with 150 and two full
                        // months of 300 already scheduled leaves 250.
                        sumAmount = sumDueAmount - totalAmount;
                    }
                    strFeesDueDate0 = t1.ToString();

                    //计算日期段开始
                    strFeesStateDate = t11.ToString();

                    //计算日期段结束
                    dt0 = t4.AddDays(-1);

                    strFeesEndDate = dt0.ToString();

                    totalAmount = totalAmount + sumAmount;

                    dt0 = CalcFeesDueDate(strFeesDueDate0, strFeesStateDate);
                    strFeesDueDate0 = dt0.ToString();

                    dt0 = AppGlobal.StrToDate(strFeesDueDate0);
                    dt0 = dt0.AddSeconds(ih);
                    strFeesDueDate0 = dt0.ToString();

                    dtMonth[index].FeesDueDate = strFeesDueDate0;
                    dtMonth[index].FeesStateDate = strFeesStateDate;
                    dtMonth[index].FeesEndDate = strFeesEndDate;
                    dtMonth[index].DueAmount = sumAmount;

                    index = index + 1;
                    sumAmount = new decimal(0.0);
                    ih = ih + 1;
                }

                for (int j = 0; j < dtMonth.Length; j++)
                {
                    // Segments with a zero or negative amount are left out, and this includes the
                    // unused array slots.
                    if (dtMonth[j].DueAmount > 0)
                    {
                        FeesDetail1.Append(dtMonth[j].FeesDueDate + "|" + dtMonth[j].FeesStateDate + "|" + dtMonth[j].FeesEndDate + "|" + dtMonth[j].DueAmount.ToString() + ",");
                    }
                }
            }
            return FeesDetail1.ToString();
        }

        /// <summary>
        /// 执行线程
        /// </summary>
        public void dowork()
        {
            try
            {
                int iCheckData = 0;

                // Selects the standard rows of this company and cost item, optionally limited to
                // one customer type; 0 in iCustTypeID keeps every type.
                string strSQLEx = "  and IsDelete = 0 and CommID = " + iCommID.ToString() + " ";
                strSQLEx += " and CostID = " + iSelCostID.ToString();

                if (iCustTypeID != 0)
                    strSQLEx += " and CustTypeID = " + iCustTypeID.ToString();
                strSQLEx += " and ( 1>0 " + RoomSQLEx + ")";

                //找出费用项对应的标准信息
                TbHSPRCostStanSetting CostStanSetting = new TbHSPRCostStanSetting();
                CostStanSetting.SQLEx = strSQLEx;
                DataTable SD = new VelneRo(SQLConnStr).HSPR_CostStanSetting_Base_Filter(ref CostStanSetting);

                int RecordCount = SD.Rows.Count;

                // Progress counts the query as one step plus one step per row. With 3 rows the
                // divisor is 4, so Percent is 25 after the query and then 50, 75 and 100 as each
                // row finishes.
                decimal dItem1 = Convert.ToDecimal(RecordCount) + 1;
                iCheckData = iCheckData + 1;
                Percent = Convert.ToInt32(iCheckData / dItem1 * 100);

                // Called once, before the loop saves any row under the same user code and company.
                new VelneRo(SQLConnStr).HSPR_FeesBatchInput_Delete(SearchUserCode, iCommID);

                long CustID0 = 0;
                long RoomID0 = 0;
                long HandID0 = 0;
                long CostID0 = 0;
                long StanID0 = 0;
                long CorpStanID0 = 0;
                string FeesStateDate0 = "";
                string FeesEndDate0 = "";
                string FeesDueDate0 = "";
                decimal CalcAmount0 = 0;
                // The two calculation amounts passed to both amount procedures are fixed at 0 and
                // 1 for every row.
                decimal CalcAmount2_0 = 1;
                string AccountsDueDate0 = "";
                string FeesStateDate2 = "";
                decimal DueAmount0 = 0;
                decimal DueAmount2 = 0;
                string ErrorMsg0 = "";
                string FeesDetail = "";

                foreach (DataRow dr in SD.Rows)
                {
                    iCheckData = iCheckData + 1;
                    Percent = Convert.ToInt32(iCheckData / dItem1 * 100);

                    CustID0 = AppGlobal.StrToLong(dr["CustID"].ToString());
                    RoomID0 = AppGlobal.StrToLong(dr["RoomID"].ToString());
                    HandID0 = AppGlobal.StrToLong(dr["HandID"].ToString());
                    CostID0 = AppGlobal.StrToLong(dr["CostID"].ToString());
                    StanID0 = AppGlobal.StrToLong(dr["StanID"].ToString());
                    CorpStanID0 = AppGlobal.StrToLong(dr["CorpStanID"].ToString());

                    //约定计费开始日期改变计算开始日期 
                    FeesStateDate0 = AppGlobal.StrDateToDate(dr["CalcBeginDate"].ToString());
                    if (iIsFeesDate == 1)
                        FeesStateDate2 = FeesStateDate0;
                    else
                        FeesStateDate2 = inFeesStateDate;

                    FeesEndDate0 = inFeesEndDate;

                    FeesDueDate0 = inFeesDueDate;

                    if (iIsAccDate == 1)
                        AccountsDueDate0 = FeesStateDate2;
                    else
                        AccountsDueDate0 = inAccountsDueDate;

                    //计算差异金额
                    DataTable dtTemp = new VelneRo(SQLConnStr).HSPR_Fees_CalcAmount(iCommID, CustID0, RoomID0, HandID0, CostID0, StanID0, FeesStateDate2, FeesEndDate0, CalcAmount0, CalcAmount2_0);
                    // DueAmount0 is reset for each row, so a procedure that returns no rows saves
                    // 0 rather than the previous row's amount.
                    DueAmount0 = 0;
                    if (dtTemp.Rows.Count > 0)
                    {
                        DataRow TemrDr = dtTemp.Rows[0];
                        DueAmount0 = AppGlobal.StrToDec(TemrDr["DueAmount"].ToString());
                        ErrorMsg0 = TemrDr["ErrorMsg"].ToString();
                    }
                    // Below, DueAmount0 is the total that CaluFee spreads over the segments, and
                    // DueAmount2 is its monthly amount. The due date is normalized with
                    // StrDateToDate before segmenting, while the saved row keeps inFeesDueDate as
                    // given.
                    dtTemp.Dispose();

                    //计算记录的应收金额
                    //标准发生变化且是批量计算，则将上次计算金额带上来
                    DueAmount2 = new VelneRo(SQLConnStr).HSPR_Fees_CalcStanAmount(iCommID,
                         CustID0, RoomID0, HandID0, CostID0, StanID0, FeesStateDate2, FeesEndDate0,
                         CalcAmount0, CalcAmount2_0, ref ErrorMsg0);

                    //计算分段
                    FeesDetail = CaluFee(iCommID, CustID0, RoomID0, HandID0, CostID0, StanID0, AppGlobal.StrDateToDate(inFeesDueDate),
                        AppGlobal.StrDateToDate(FeesStateDate2), AppGlobal.StrDateToDate(FeesEndDate0), CalcAmount0, CalcAmount2_0, DueAmount0, DueAmount2);

                    //保存到费用计算记录表中
                    new VelneRo(SQLConnStr).HSPR_FeesBatchInput_InsUpdate(SearchUserCode, iCommID, CostID0, CustID0, RoomID0,
                        FeesDueDate0, FeesStateDate2, FeesEndDate0, AccountsDueDate0, DueAmount0, CorpStanID0, StanID0, ErrorMsg0,
                        FeesDetail);
                }
                SD.Dispose();

                // Reached only when every row has been saved; any exception skips this line and
                // sets the error state instead.
                State = BgWorkState.完成;
            }
            catch (Exception eApp)
            {
                //出错情况性
                AppGlobal.LogError(eApp, ReqPath);
                // ErrMsg and ErrorTime are set only on failure, while the finally block sets
                // FinishTime on both paths.
                ErrMsg = eApp.Message;
                ErrorTime = System.DateTime.Now;
                Percent = 0;
                State = BgWorkState.发生错误;
            }
            finally
            {
                //记录线程处理结束时间
                FinishTime = System.DateTime.Now;
                // Percent also ends at 0 after success, so State, not Percent, tells whether the
                // run finished.
                Percent = 0;
            }
        }
    }
}
