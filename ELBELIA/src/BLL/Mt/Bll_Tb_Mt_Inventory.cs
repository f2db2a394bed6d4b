/*
 * Loads, updates and deletes Tb_Mt_Inventory rows by Id through TableSql, and each write reports
 * success as a count above zero.
 */
using ELBELIA.Common;
using ELBELIA.Model.Mt;

namespace ELBELIA.BLL.Mt
{
    /// <summary>Rows of table Tb_Mt_Inventory (see TableSql).</summary>
    public class Bll_Tb_Mt_Inventory
    {
        public Tb_Mt_Inventory GetModel(string Id) { return TableSql.GetModel<Tb_Mt_Inventory>("Id", Id); }
        public bool Update(Tb_Mt_Inventory model) { return TableSql.Update(model, "Id") > 0; }
        public bool Delete(string Id) { return TableSql.Delete<Tb_Mt_Inventory>("Id", Id) > 0; }
    }
}
