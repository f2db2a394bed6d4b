/*
 * Reads, updates and inserts Tb_CP_Plan_Safe rows via TableSql, with PlanId as the key for reading
 * and updating; each write is true only for a count above zero.
 */
using ELBELIA.Common;
using ELBELIA.Model.Cp;

namespace ELBELIA.BLL.Cp
{
    /// <summary>Rows of table Tb_CP_Plan_Safe (see TableSql).</summary>
    public class Bll_Tb_CP_Plan_Safe
    {
        public Tb_CP_Plan_Safe GetModel(string PlanId) { return TableSql.GetModel<Tb_CP_Plan_Safe>("PlanId", PlanId); }
        public bool Update(Tb_CP_Plan_Safe model) { return TableSql.Update(model, "PlanId") > 0; }
        public bool Add(Tb_CP_Plan_Safe model) { return TableSql.Insert(model) > 0; }
    }
}
