/*
 * Reads, updates and inserts Tb_CP_Plan_Patrol rows via TableSql, with PlanId as the key for
 * reading and updating; each write is true only for a count above zero.
 */
using ELBELIA.Common;
using ELBELIA.Model.Cp;

namespace ELBELIA.BLL.Cp
{
    /// <summary>Rows of table Tb_CP_Plan_Patrol (see TableSql).</summary>
    public class Bll_Tb_CP_Plan_Patrol
    {
        public Tb_CP_Plan_Patrol GetModel(string PlanId) { return TableSql.GetModel<Tb_CP_Plan_Patrol>("PlanId", PlanId); }
        public bool Update(Tb_CP_Plan_Patrol model) { return TableSql.Update(model, "PlanId") > 0; }
        public bool Add(Tb_CP_Plan_Patrol model) { return TableSql.Insert(model) > 0; }
    }
}
