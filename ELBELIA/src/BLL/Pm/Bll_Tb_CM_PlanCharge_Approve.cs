/*
 * Deletes Tb_CM_PlanCharge_Approve rows by PcId and inserts new ones through TableSql, each
 * returning true only for a count above zero.
 */
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_CM_PlanCharge_Approve (see TableSql).</summary>
    public class Bll_Tb_CM_PlanCharge_Approve
    {
        public bool Delete(string PcId) { return TableSql.Delete<Tb_CM_PlanCharge_Approve>("PcId", PcId) > 0; }
        public bool Add(Tb_CM_PlanCharge_Approve model) { return TableSql.Insert(model) > 0; }
    }
}
