/*
 * Inserts, updates and deletes Tb_Qm_TaskDone rows through TableSql with Id as the key, and each
 * call answers true when a row was affected.
 */
using ELBELIA.Common;
using ELBELIA.Model.Qm;

namespace ELBELIA.BLL.Qm
{
    /// <summary>Rows of table Tb_Qm_TaskDone (see TableSql).</summary>
    public class Bll_Tb_Qm_TaskDone
    {
        public bool Delete(string Id) { return TableSql.Delete<Tb_Qm_TaskDone>("Id", Id) > 0; }
        public bool Add(Tb_Qm_TaskDone model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Qm_TaskDone model) { return TableSql.Update(model, "Id") > 0; }
    }
}
