using KernelDev.DataAccess;
using RuleDataAchieve.Sys;
using RuleDataAchieve;
using DBComTables.Sys;
using DBComTables.TELTEVIA;
using RuleDataAchieve.HSPR;
using RuleDataAchieve.RMS;
using DBComTables.RMS;

namespace BusinessRule
{
    /// <summary>
    /// 业务逻辑层类TbHSPRSurveyAccess
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 添加_调查问卷访问信息
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_SurveyAccess_Insert(ref TbHSPRSurveyAccess Item)
        {
            RDAHSPRSurveyAccess rda = new RDAHSPRSurveyAccess();
            rda.Item = Item;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Add);
            DAccess.Excute(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 编辑_调查问卷访问信息
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_SurveyAccess_Update(ref TbHSPRSurveyAccess Item)
        {
            RDAHSPRSurveyAccess rda = new RDAHSPRSurveyAccess();
            rda.Item = Item;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Edit);
            DAccess.Excute(mParamter);
            this.Dispose();
        }
    }
}
