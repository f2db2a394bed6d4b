/*
 * Inserts and updates survey access records (TbHSPRSurveyAccess) through RDAHSPRSurveyAccess,
 * which builds the DbParamters for the chosen DbParamtersEnum action. Both methods run the command
 * with DAccess.Excute rather than DataTable, read no result, and then call this.Dispose.
 */
using KernelDev.DataAccess;
using RuleDataAchieve.Sys;
using RuleDataAchieve;
using DBComTables.Sys;
using DBComTables.TELTEVIA;
using RuleDataAchieve.HSPR;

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
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Insert);
            // No result is read here, so any key the database generates does not reach Item
            // through this method.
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
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(mParamter);
            this.Dispose();
        }
    }
}
