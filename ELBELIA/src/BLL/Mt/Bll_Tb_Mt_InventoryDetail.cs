/*
 * Lists, updates and deletes Tb_Mt_InventoryDetail rows through TableSql; the writes match on Id
 * and succeed only when the returned count is above zero.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Mt;

namespace ELBELIA.BLL.Mt
{
    /// <summary>Rows of table Tb_Mt_InventoryDetail (see TableSql).</summary>
    public class Bll_Tb_Mt_InventoryDetail
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Mt_InventoryDetail>(strWhere); }
        public bool Update(Tb_Mt_InventoryDetail model) { return TableSql.Update(model, "Id") > 0; }
        public bool Delete(string Id) { return TableSql.Delete<Tb_Mt_InventoryDetail>("Id", Id) > 0; }
    }
}
