/*
 * Reads, updates and deletes Tb_Mt_Allocation rows through TableSql, keyed on Id. Delete and
 * Update return true when at least one row was affected.
 */
using ELBELIA.Common;
using ELBELIA.Model.Mt;

namespace ELBELIA.BLL.Mt
{
    /// <summary>Rows of table Tb_Mt_Allocation (see TableSql).</summary>
    public class Bll_Tb_Mt_Allocation
    {
        public bool Delete(string Id) { return TableSql.Delete<Tb_Mt_Allocation>("Id", Id) > 0; }
        public Tb_Mt_Allocation GetModel(string Id) { return TableSql.GetModel<Tb_Mt_Allocation>("Id", Id); }
        public bool Update(Tb_Mt_Allocation model) { return TableSql.Update(model, "Id") > 0; }
    }
}
