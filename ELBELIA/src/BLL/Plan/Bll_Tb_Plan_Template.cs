/*
 * Deletes, adds and updates Tb_Plan_Template rows through TableSql, with PlanId as the key; each
 * returns true only for a count above zero.
 */
using ELBELIA.Common;
using ELBELIA.Model.Plan;

namespace ELBELIA.BLL.Plan
{
    /// <summary>Rows of table Tb_Plan_Template (see TableSql).</summary>
    public class Bll_Tb_Plan_Template
    {
        public bool Delete(string PlanId) { return TableSql.Delete<Tb_Plan_Template>("PlanId", PlanId) > 0; }
        public bool Add(Tb_Plan_Template model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Plan_Template model) { return TableSql.Update(model, "PlanId") > 0; }
    }
}
