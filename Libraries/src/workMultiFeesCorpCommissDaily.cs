/*
 * Builds a collection report for one search user code over a set of communities and a date range,
 * then writes the totals per charge mode into a statistics table. dowork first deletes earlier
 * rows for the search user code and inserts paid, advance-paid, late-fee, refunded late-fee and
 * refunded amounts for the comma-separated community list. It then runs a final update, reads
 * three summaries grouped by charge mode and upserts each summary row. These steps depend on one
 * another, so their order matters. Percent tracks progress by a step counter, and State and ErrMsg
 * report the outcome.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;

using BusinessRule;
using DBComTables;
using DBComTables.Charges;

using ELBELIA.DBUtility;
using Libraries;
using Dapper;
using DapperExtensions;
namespace Libraries
{
   public class workMultiFeesCorpCommissDaily
    {
        public DateTime StartTime;
        public DateTime FinishTime;
        public DateTime ErrorTime;
        public string SQLConnStr;
        public int State = 0000000000;
        public int Percent = 0000000;
        public bool Result = false;

        /// <summary>
        /// Comma-separated community IDs, passed whole to each insert procedure. An empty string
        /// skips all inserts.
        /// </summary>
        public string strCommIDs;
        public string strCommNames;
        public string strUserCode;

        public string strChargeMode;
        /// <summary>
        /// Key under which this run's rows are deleted, inserted, updated and read back.
        /// </summary>
        public string strSearchUserCode;
        public DateTime dStartDate;
        public DateTime dEndDate;
        public int DataCount;
        
        public string ErrMsg;
        public string ReqPath;

        public void dowork()
        {
            try
            {
                Int32 I = 0;
                // Default step count of 8, used as the progress divisor when no communities are
                // given.
                Int32 iTotals = 8;
                Decimal iCount = Convert.ToDecimal(iTotals);

                //先删除理表结果
                VelneRo lBusinRule = new VelneRo(SQLConnStr);
                // Clears rows from an earlier run under the same key so they do not add to this
                // run's totals.
                lBusinRule.HSPR_FeesCorpDailyRece_DeleteMain(strSearchUserCode);


                // A null list passes this check and throws at Split, which the catch records as an
                // error.
                if (strCommIDs != "")
                {
                    String[] arrSysCostIDs = strCommIDs.Split(',');
                    // Five steps per community plus four. Example: 2 communities give 14, so the
                    // first step reports 1 / 14 * 100, rounded to 7.
                    iTotals = arrSysCostIDs.Length * 5+4;
                    iCount = Convert.ToDecimal(iTotals);

                    #region 开始插入
                    I++;
                    Percent = Convert.ToInt32(I / iCount * 100);
                    //已收款
                    VelneRo iBusinRule = new VelneRo(SQLConnStr);
                    // Dates are sent as DateTime.ToString() text in the current culture. Each
                    // insert gets the same community list, mode filter and AppGlobal.KeyAll.
                    iBusinRule.HSPR_FeesCorpDailyRece_PaidInsert(strCommIDs.ToString(), strSearchUserCode, strChargeMode, dStartDate.ToString(), dEndDate.ToString(), AppGlobal.KeyAll);

                    I++;
                    Percent = Convert.ToInt32(I / iCount * 100);
                    //已收预存款
                    VelneRo iBusinRule2 = new VelneRo(SQLConnStr);
                    iBusinRule2.HSPR_FeesCorpDailyRece_AdvancePaidInsert(strCommIDs.ToString(), strSearchUserCode, strChargeMode, dStartDate.ToString(), dEndDate.ToString(), AppGlobal.KeyAll);

                    I++;
                    Percent = Convert.ToInt32(I / iCount * 100);
                    //已收滞纳金
                    VelneRo iBusinRule3 = new VelneRo(SQLConnStr);
                    iBusinRule3.HSPR_FeesCorpDailyRece_PrecInsert(strCommIDs.ToString(), strSearchUserCode, strChargeMode, dStartDate.ToString(), dEndDate.ToString(), AppGlobal.KeyAll);

                    I++;
                    Percent = Convert.ToInt32(I / iCount * 100);
                    //已退款滞纳金
                    VelneRo iBusinRule4 = new VelneRo(SQLConnStr);
                    iBusinRule4.HSPR_FeesCorpDailyRece_RefundPrecInsert(strCommIDs.ToString(), strSearchUserCode, strChargeMode, dStartDate.ToString(), dEndDate.ToString(), AppGlobal.KeyAll);

                    I++;
                    Percent = Convert.ToInt32(I / iCount * 100);
                    //已退款预存款与费用
                    VelneRo iBusinRule5 = new VelneRo(SQLConnStr);
                    iBusinRule5.HSPR_FeesCorpDailyRece_RefundInsert(strCommIDs.ToString(), strSearchUserCode, strChargeMode, dStartDate.ToString(), dEndDate.ToString(), AppGlobal.KeyAll);


                    I++;
                    Percent = Convert.ToInt32(I / iCount * 100);

                    #endregion
                }

                #region 处理最后的金额
                VelneRo iBusinRuleUnCost3 = new VelneRo(SQLConnStr);
                // Runs after all inserts so it sees every inserted row before the summaries are
                // read.
                iBusinRuleUnCost3.HSPR_FeesCorpDailyRece_Update(strSearchUserCode);
                I++;
                Percent = Convert.ToInt32(I / iCount * 100);
                #endregion

                #region 将单条数据插入汇总信息表
                //已减免金额
                DataTable dt1 = new VelneRo(SQLConnStr).HSPR_FeesCorpDailyStatist_ReceFilterChargeMode(strSearchUserCode);
                // Each summary row is upserted by community, search user code, dates and charge
                // mode, with its amount.
                foreach (DataRow dr0 in dt1.Rows)
                {
                    VelneRo iBusRule = new VelneRo(SQLConnStr);
                    iBusRule.HSPR_FeesCorpDailyStatist_InsUpdate(AppGlobal.StrToInt(dr0["CommID"].ToString()), dr0["SearchUserCode"].ToString(), dr0["StartDate"].ToString(), dr0["EndDate"].ToString(), dr0["ChargeMode"].ToString(), AppGlobal.StrToDec(dr0["ChargeAmount"].ToString()));
                }
                dt1.Dispose();
                I++;
                Percent = Convert.ToInt32(I / iCount * 100);

                #region
                //已收各种金额
                DataTable dt = new VelneRo(SQLConnStr).HSPR_FeesCorpDailyStatist_ReceFilterModePaid(strSearchUserCode);
                // Same upsert as above, applied to the paid-amount summary.
                foreach (DataRow dr1 in dt.Rows)
                {
                    VelneRo iBusRule = new VelneRo(SQLConnStr);
                    iBusRule.HSPR_FeesCorpDailyStatist_InsUpdate(AppGlobal.StrToInt(dr1["CommID"].ToString()), dr1["SearchUserCode"].ToString(), dr1["StartDate"].ToString(), dr1["EndDate"].ToString(), dr1["ChargeMode"].ToString(), AppGlobal.StrToDec(dr1["ChargeAmount"].ToString()));
                }
                dt.Dispose();
                I++;
                Percent = Convert.ToInt32(I / iCount * 100);

                #endregion

                #region 已退款各金额
                //已退款各种金额
                DataTable dt2 = new VelneRo(SQLConnStr).HSPR_FeesCorpDailyStatist_ReceFilterModePrec(strSearchUserCode);
                // Same upsert, applied to the refund summary.
                foreach (DataRow dr2 in dt2.Rows)
                {
                    VelneRo iBusRule = new VelneRo(SQLConnStr);
                    iBusRule.HSPR_FeesCorpDailyStatist_InsUpdate(AppGlobal.StrToInt(dr2["CommID"].ToString()), dr2["SearchUserCode"].ToString(), dr2["StartDate"].ToString(), dr2["EndDate"].ToString(), dr2["ChargeMode"].ToString(), AppGlobal.StrToDec(dr2["ChargeAmount"].ToString()));
                }
                dt2.Dispose();
                I++;
                Percent = Convert.ToInt32(I / iCount * 100);

                #endregion
                #endregion



                State = BgWorkState.完成;
            }
            catch (Exception ex)
            {
                // Logs the exception with the request path before storing its message.
                AppGlobal.LogError(ex, ReqPath);
                ErrMsg = ex.Message;
                ErrorTime = DateTime.Now;
                Percent = 000000000;
                State = BgWorkState.发生错误;
            }
            finally
            {
                // Percent is reset to 0 on every exit.
                FinishTime = DateTime.Now;
                Percent = 000000000;
            }
        }

    }
}
