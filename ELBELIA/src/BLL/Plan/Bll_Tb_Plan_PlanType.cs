/*
 * Checks, adds, updates, deletes and lists Tb_Plan_PlanType rows through TableSql, with PlanId as
 * the key column throughout.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Plan;

namespace ELBELIA.BLL.Plan
{
    /// <summary>Rows of table Tb_Plan_PlanType (see TableSql).</summary>
    public class Bll_Tb_Plan_PlanType
    {
        /// <summary>
        /// Asks TableSql whether a row with this PlanId exists; Add does not call this check.
        /// </summary>
        public bool Exists(string PlanId) { return TableSql.Exists<Tb_Plan_PlanType>("PlanId", PlanId); }
        public bool Add(Tb_Plan_PlanType model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Plan_PlanType model) { return TableSql.Update(model, "PlanId") > 0; }
        public bool Delete(string PlanId) { return TableSql.Delete<Tb_Plan_PlanType>("PlanId", PlanId) > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Plan_PlanType>(strWhere); }
    }
}
