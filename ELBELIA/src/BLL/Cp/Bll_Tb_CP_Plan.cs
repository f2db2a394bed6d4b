/*
 * Reads, updates and inserts Tb_CP_Plan rows through TableSql; GetModel and Update share the
 * PlanId key, and the writes report true only for counts above zero.
 */
using ELBELIA.Common;
using ELBELIA.Model.Cp;

namespace ELBELIA.BLL.Cp
{
    /// <summary>Rows of table Tb_CP_Plan (see TableSql).</summary>
    public class Bll_Tb_CP_Plan
    {
        public Tb_CP_Plan GetModel(string PlanId) { return TableSql.GetModel<Tb_CP_Plan>("PlanId", PlanId); }
        public bool Update(Tb_CP_Plan model) { return TableSql.Update(model, "PlanId") > 0; }
        public bool Add(Tb_CP_Plan model) { return TableSql.Insert(model) > 0; }
    }
}
