/*
 * Reads, updates and lists Tb_Eq_PlanDetail_Maintenance rows through TableSql; GetModel and Update
 * share the DetailId key, GetList passes its filter text unchanged, and Update is true only for a
 * count above zero.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Eq;

namespace ELBELIA.BLL.Eq
{
    /// <summary>Rows of table Tb_Eq_PlanDetail_Maintenance (see TableSql).</summary>
    public class Bll_Tb_Eq_PlanDetail_Maintenance
    {
        public Tb_Eq_PlanDetail_Maintenance GetModel(string DetailId) { return TableSql.GetModel<Tb_Eq_PlanDetail_Maintenance>("DetailId", DetailId); }
        public bool Update(Tb_Eq_PlanDetail_Maintenance model) { return TableSql.Update(model, "DetailId") > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Eq_PlanDetail_Maintenance>(strWhere); }
    }
}
