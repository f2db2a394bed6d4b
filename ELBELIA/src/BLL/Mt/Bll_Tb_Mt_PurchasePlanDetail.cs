/*
 * Loads a Tb_Mt_PurchasePlanDetail row by Id and updates it by that same key through TableSql;
 * Update is true only for a count above zero.
 */
using ELBELIA.Common;
using ELBELIA.Model.Mt;

namespace ELBELIA.BLL.Mt
{
    /// <summary>Rows of table Tb_Mt_PurchasePlanDetail (see TableSql).</summary>
    public class Bll_Tb_Mt_PurchasePlanDetail
    {
        public Tb_Mt_PurchasePlanDetail GetModel(string Id) { return TableSql.GetModel<Tb_Mt_PurchasePlanDetail>("Id", Id); }
        public bool Update(Tb_Mt_PurchasePlanDetail model) { return TableSql.Update(model, "Id") > 0; }
    }
}
