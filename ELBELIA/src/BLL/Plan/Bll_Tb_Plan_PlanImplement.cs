/*
 * Deletes, lists, adds and updates Tb_Plan_PlanImplement rows through TableSql, keyed on ImpId.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Plan;

namespace ELBELIA.BLL.Plan
{
    /// <summary>Rows of table Tb_Plan_PlanImplement (see TableSql).</summary>
    public class Bll_Tb_Plan_PlanImplement
    {
        public bool Delete(string ImpId) { return TableSql.Delete<Tb_Plan_PlanImplement>("ImpId", ImpId) > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Plan_PlanImplement>(strWhere); }
        public bool Add(Tb_Plan_PlanImplement model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Plan_PlanImplement model) { return TableSql.Update(model, "ImpId") > 0; }
        /// <summary>
        /// Makes the same TableSql.Update call as Update.
        /// </summary>
        public bool UpdateAuditData(Tb_Plan_PlanImplement model) { return TableSql.Update(model, "ImpId") > 0; }
        /// <summary>
        /// Puts " 1=1 " in front of strWhere, so the caller's text must be empty or begin with AND.
        /// </summary>
        public DataSet GetEvaluationDetail(string strWhere) { return TableSql.Select<Tb_Plan_PlanImplement>(" 1=1 " + strWhere); }
    }
}
