/*
 * Loads, updates and deletes single Tb_Qm_Task rows by Id through TableSql; GetModel answers the
 * model type's default when no row has that Id.
 */
using ELBELIA.Common;
using ELBELIA.Model.Qm;

namespace ELBELIA.BLL.Qm
{
    /// <summary>Rows of table Tb_Qm_Task (see TableSql).</summary>
    public class Bll_Tb_Qm_Task
    {
        public Tb_Qm_Task GetModel(string Id) { return TableSql.GetModel<Tb_Qm_Task>("Id", Id); }
        public bool Update(Tb_Qm_Task model) { return TableSql.Update(model, "Id") > 0; }
        public bool Delete(string Id) { return TableSql.Delete<Tb_Qm_Task>("Id", Id) > 0; }
    }
}
