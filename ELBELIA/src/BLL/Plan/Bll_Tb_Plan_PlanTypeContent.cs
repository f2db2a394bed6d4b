/*
 * Lists, checks, deletes, adds and updates Tb_Plan_PlanTypeContent rows through TableSql, keyed on
 * PlanCID; writes return true only when the returned count is above zero.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Plan;

namespace ELBELIA.BLL.Plan
{
    /// <summary>Rows of table Tb_Plan_PlanTypeContent (see TableSql).</summary>
    public class Bll_Tb_Plan_PlanTypeContent
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Plan_PlanTypeContent>(strWhere); }
        /// <summary>
        /// Add does not call this check itself.
        /// </summary>
        public bool Exists(string PlanCID) { return TableSql.Exists<Tb_Plan_PlanTypeContent>("PlanCID", PlanCID); }
        public bool Delete(string PlanCID) { return TableSql.Delete<Tb_Plan_PlanTypeContent>("PlanCID", PlanCID) > 0; }
        public bool Add(Tb_Plan_PlanTypeContent model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Plan_PlanTypeContent model) { return TableSql.Update(model, "PlanCID") > 0; }
    }
}
