/*
 * dowork runs six stored-procedure steps in a fixed order, all with the same CommID, UserCode and
 * CutEndDate. The first step initialises by cut-off date and five amount updates follow, each
 * through its own VelneRo on SQLConnStr. Percent rises after each finished step, so a poller can
 * see how far it got. If a step throws, the remaining steps are skipped, the error is logged with
 * ReqPath and kept in ErrMsg and ErrorTime, and State takes the error value.
 */
using System;

namespace Libraries
{
    /// <summary>
    /// 欠费预交清欠（PrecReceFee.PreCostsCut 调用）：按截止日期初始化清欠记录，再更新各种预交金额，
    /// 结果在 view_HSPR_PreCostsCutSearch_Filter 中查询。
    /// </summary>
    public class workPreCostsCut
    {
        public DateTime StartTime;
        public DateTime FinishTime;
        public DateTime ErrorTime;
        public int State = 0;       //0 未开始1 处理中 2 处理完 3 处理出错
        public int Percent = 0;
        public string SQLConnStr;
        public int CommID;
        public string UserCode;
        public string CutEndDate;
        public string ErrMsg;
        public string ReqPath;

        public void dowork()
        {
            try
            {
                StartTime = DateTime.Now;
                State = 1;
                // The five amount updates below take the same arguments and run only after this
                // call returns without throwing.
                new BusinessRule.VelneRo(SQLConnStr).HSPR_PreCostsCutSearch_InsInit(CommID, UserCode, CutEndDate);
                Percent = 20;
                new BusinessRule.VelneRo(SQLConnStr).HSPR_PreCostsCutSearch_PrecAmount1Update(CommID, UserCode, CutEndDate);
                Percent = 40;
                new BusinessRule.VelneRo(SQLConnStr).HSPR_PreCostsCutSearch_PrecAmount2Update(CommID, UserCode, CutEndDate);
                Percent = 55;
                new BusinessRule.VelneRo(SQLConnStr).HSPR_PreCostsCutSearch_PrecAmount3Update(CommID, UserCode, CutEndDate);
                Percent = 70;
                new BusinessRule.VelneRo(SQLConnStr).HSPR_PreCostsCutSearch_PrecAmount4Update(CommID, UserCode, CutEndDate);
                Percent = 85;
                new BusinessRule.VelneRo(SQLConnStr).HSPR_PreCostsCutSearch_PrecAmount5Update(CommID, UserCode, CutEndDate);
                Percent = 100;
                State = BgWorkState.完成;
            }
            catch (Exception ex)
            {
                AppGlobal.LogError(ex, ReqPath);
                ErrMsg = ex.Message;
                ErrorTime = DateTime.Now;
                Percent = 0; State = BgWorkState.发生错误;
            }
            finally
            {
                FinishTime = DateTime.Now;
                Percent = 0;
            }
        }
    }
}
