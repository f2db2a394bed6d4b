/*
 * Runs a background meter-reading statistics job with the same polled progress fields as
 * workMeterPreStat. It lists the meters for the period, runs the meter calculation, initialises
 * the statistics, and makes one detail call per meter tagged with a serial number looked up by
 * MeterSign, then runs the summary update. Percent advances once per step over the meter count
 * plus three steps, and the outcome is recorded in State, ErrMsg, ErrorTime and FinishTime.
 */
using System;
using System.Data;

namespace Libraries
{
    public class workMeterStat
    {
        public int State = 0;
        public int Percent = 0;
        public bool Result = false;
        public string strHit = "";
        public DateTime StartTime; //多线程启动时间
        public DateTime FinishTime; //多线程结束时间
        public DateTime ErrorTime; //多线程报错时间

        public string SQLConnStr;
        public int iCommID;
        public string UserCode;
        public int iSerialNum;
        public int iBuildSNum = 0;
        public string strStatStartDate;
        public string strStatEndDate;
        public int iDateType;
        public long iChargeTypeID = 0;

        public int DataCount;
        public string ErrMsg;
        public string ReqPath;

        /// <summary>
        /// 核心工作方法
        /// </summary>
        public void dowork()
        {
            Decimal hitNum;
            try
            {
                //设置计数

                Int32 i = 0;
                long CustomerID = 0;
                // This local hides the iSerialNum field, so the lookups below change only the
                // local. It starts at 1 and keeps the last looked-up serial from one row to the
                // next.
                Int32 iSerialNum = 1;
                String sMeterSign = "";
                String sLastMeterSign = "";
                String strMinListDate = "1900-1-1";
                String strMaxListDate = "1900-1-1";

                strHit = "";

                //读取本次计算的单元列表
                DataTable dt = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterResult_MonthFilter(this.iCommID, this.iBuildSNum, this.iChargeTypeID, strStatStartDate, strStatEndDate, this.iDateType);

                int iCount = dt.Rows.Count;

                hitNum = Convert.ToDecimal(iCount + 3);
                //工作1 执行抄表统计计算
                strHit = "正在抄表计算";
                i++;
                //调用抄表计算存储过程
                new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeterResult_Calc(this.iCommID, this.iBuildSNum, this.iChargeTypeID, strStatStartDate, strStatEndDate, this.iDateType);
                this.Percent = Convert.ToInt32((Decimal)i / hitNum * 100);


                //工作1 执行统计初始化
                strHit = "正在初始化";
                i++;
                new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeter_Statistics(this.iCommID, this.UserCode, this.iBuildSNum, this.iChargeTypeID, strStatStartDate, strStatEndDate);
                this.Percent = Convert.ToInt32((Decimal)i / hitNum * 100);

                strHit = "正在计算明细";

                //统计明细表数据
                foreach (DataRow drTmp in dt.Rows)
                {
                    i++;
                    CustomerID = AppGlobal.StrToLong(drTmp["MeterID"].ToString());
                    sMeterSign = drTmp["MeterSign"].ToString();
                    strMinListDate = drTmp["MinListDate"].ToString();
                    strMaxListDate = drTmp["MaxListDate"].ToString();

                    // A serial is looked up only when MeterSign differs from the previous row's,
                    // so consecutive rows with the same sign share one lookup. For example, signs
                    // A, A, B, A need three lookups.
                    if (sMeterSign != sLastMeterSign)
                    {
                        sLastMeterSign = sMeterSign;
                        iSerialNum = new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeter_GetMeterSerialNum(this.iCommID, sLastMeterSign);
                    }
                    // Each meter's detail call receives the current serial and that meter's own
                    // MinListDate and MaxListDate span.
                    new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeter_StatisticsDetail(this.iCommID, this.UserCode, CustomerID, iSerialNum, strMinListDate, strMaxListDate, this.iDateType);
                    this.Percent = Convert.ToInt32((Decimal)i / hitNum * 100);
                }
                dt.Dispose();



                //工作2 执行合计计算
                strHit = "正在计算合计";
                i++;
                // Runs after all detail calls and is the last progress step, bringing Percent to
                // 100.
                new BusinessRule.VelneRo(SQLConnStr).HSPR_CustomerMeter_StatisticsUpdate(this.iCommID, this.UserCode);
                this.Percent = Convert.ToInt32((Decimal)i / hitNum * 100);

                State = BgWorkState.完成;
            }
            catch (Exception ex)
            {
                AppGlobal.LogError(ex, this.ReqPath);
                this.ErrMsg = ex.Message;
                this.ErrorTime = DateTime.Now;
                this.Percent = 0;
                State = BgWorkState.发生错误;
            }
            finally
            {
                // Runs on both paths, so FinishTime is always set. Percent is set back to 0 even
                // after a successful run.
                this.FinishTime = DateTime.Now;
                this.Percent = 0;
            }
        }
    }
}
