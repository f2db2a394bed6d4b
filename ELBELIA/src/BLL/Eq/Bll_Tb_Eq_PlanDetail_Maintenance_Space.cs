/*
 * Reads, updates and lists Tb_Eq_PlanDetail_Maintenance_Space rows through TableSql; GetModel and
 * Update share the DetailId key, GetList hands its filter text over unchanged, and Update is true
 * only for a count above zero.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Eq;

namespace ELBELIA.BLL.Eq
{
    /// <summary>Rows of table Tb_Eq_PlanDetail_Maintenance_Space (see TableSql).</summary>
    public class Bll_Tb_Eq_PlanDetail_Maintenance_Space
    {
        public Tb_Eq_PlanDetail_Maintenance_Space GetModel(string DetailId) { return TableSql.GetModel<Tb_Eq_PlanDetail_Maintenance_Space>("DetailId", DetailId); }
        public bool Update(Tb_Eq_PlanDetail_Maintenance_Space model) { return TableSql.Update(model, "DetailId") > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Eq_PlanDetail_Maintenance_Space>(strWhere); }
    }
}
