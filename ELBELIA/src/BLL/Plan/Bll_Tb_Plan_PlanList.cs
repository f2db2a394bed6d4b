/*
 * Loads, updates and deletes Tb_Plan_PlanList rows by Id through TableSql, and the writes return
 * true only for a count above zero.
 */
using ELBELIA.Common;
using ELBELIA.Model.Plan;

namespace ELBELIA.BLL.Plan
{
    /// <summary>Rows of table Tb_Plan_PlanList (see TableSql).</summary>
    public class Bll_Tb_Plan_PlanList
    {
        public Tb_Plan_PlanList GetModel(string Id) { return TableSql.GetModel<Tb_Plan_PlanList>("Id", Id); }
        public bool Update(Tb_Plan_PlanList model) { return TableSql.Update(model, "Id") > 0; }
        public bool Delete(string Id) { return TableSql.Delete<Tb_Plan_PlanList>("Id", Id) > 0; }
    }
}
