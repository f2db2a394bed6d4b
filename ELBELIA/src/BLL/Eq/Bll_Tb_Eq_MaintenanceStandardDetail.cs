/*
 * Inserts and updates Tb_Eq_MaintenanceStandardDetail rows via TableSql, updating by DetailId;
 * each returns true only for a count above zero.
 */
using ELBELIA.Common;
using ELBELIA.Model.Eq;

namespace ELBELIA.BLL.Eq
{
    /// <summary>Rows of table Tb_Eq_MaintenanceStandardDetail (see TableSql).</summary>
    public class Bll_Tb_Eq_MaintenanceStandardDetail
    {
        public bool Add(Tb_Eq_MaintenanceStandardDetail model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Eq_MaintenanceStandardDetail model) { return TableSql.Update(model, "DetailId") > 0; }
    }
}
