/*
 * Runs four resource-statistics steps in a fixed order through one VelneRo built from SQLConnStr,
 * with Percent updated after each step. The caller sets the public fields before dowork and reads
 * State, Percent and the error fields for progress. On an exception, the remaining steps are
 * skipped and the error is recorded.
 */
using System;
using BusinessRule;

namespace Libraries
{
    public class workCorpCommissResourceStatist
    {
        public int State = 0;
        public int Percent = 0;

        public DateTime StartTime;
        public DateTime FinishTime;
        public DateTime ErrorTime;
        public string SQLConnStr;
        public string strCommIDs;
        public string strCommNames;
        public string strUserCode;
        public int DataCount;
        public bool Result = false;
        public string ErrMsg;
        public string ReqPath;
        public void dowork()
        {
            try
            {
                int nCur = 0;
                int ntotal = 4;
                decimal dullfill = Convert.ToDecimal(ntotal);

                #region 进度1 【初始化】
                VelneRo BllDoTask = new VelneRo(SQLConnStr);
                BllDoTask.HSPR_CorpResourceStatist_Init(strCommIDs, strUserCode);

                // After step n, Percent is n / 4 × 100, so it reads 25, 50, 75 and then 100.
                nCur++; Percent = System.Convert.ToInt32((((decimal)nCur / dullfill)) * 100);
                #endregion


                #region 进度2 【物业用途】
                BllDoTask.HSPR_CorpResourceStatist_PropertyUses(strUserCode);

                nCur++; Percent = System.Convert.ToInt32((((decimal)nCur / dullfill)) * 100);
                #endregion

                #region 进度3 【房屋状态】
                BllDoTask.HSPR_CorpResourceStatist_RoomState(strUserCode);

                nCur++; Percent = System.Convert.ToInt32((((decimal)nCur / dullfill)) * 100);
                #endregion

                #region//统计明细
                BllDoTask.HSPR_CorpResourceStatist_UpdateStat(strUserCode);

                nCur++; Percent = System.Convert.ToInt32((((decimal)nCur / dullfill)) * 100);
                #endregion


                // State is set to done only after all four steps have returned.
                State = BgWorkState.完成;
            }
            catch (Exception ex)
            {
                // Any step's exception is logged with ReqPath, and its message and time are kept
                // for the caller.
                AppGlobal.LogError(ex, ReqPath);
                ErrMsg = ex.Message;
                ErrorTime = DateTime.Now;
                Percent = 0;

                State = BgWorkState.发生错误;
            }
            finally
            {
                // This runs on both success and failure, so Percent ends at 0 and a value of 100
                // is only visible briefly before it.
                FinishTime = DateTime.Now;
                Percent = 0;
            }

        }
    }

}
