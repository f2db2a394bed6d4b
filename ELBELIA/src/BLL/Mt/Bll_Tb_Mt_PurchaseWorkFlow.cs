/*
 * Adds, updates, deletes and lists Tb_Mt_PurchaseWorkFlow rows through TableSql, and the writes
 * match on Id.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Mt;

namespace ELBELIA.BLL.Mt
{
    /// <summary>Rows of table Tb_Mt_PurchaseWorkFlow (see TableSql).</summary>
    public class Bll_Tb_Mt_PurchaseWorkFlow
    {
        public bool Add(Tb_Mt_PurchaseWorkFlow model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Mt_PurchaseWorkFlow model) { return TableSql.Update(model, "Id") > 0; }
        public bool Delete(string Id) { return TableSql.Delete<Tb_Mt_PurchaseWorkFlow>("Id", Id) > 0; }
        /// <summary>
        /// Top, strWhere and filedOrder reach TableSql.Select reordered as where-text first, then
        /// Top, then the order text.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) { return TableSql.Select<Tb_Mt_PurchaseWorkFlow>(strWhere, Top, filedOrder); }
    }
}
