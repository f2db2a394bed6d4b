/*
 * Loads a Tb_Mt_PurchaseDetail row by Id and updates it by that key through TableSql; Update is
 * true only for a count above zero.
 */
using ELBELIA.Common;
using ELBELIA.Model.Mt;

namespace ELBELIA.BLL.Mt
{
    /// <summary>Rows of table Tb_Mt_PurchaseDetail (see TableSql).</summary>
    public class Bll_Tb_Mt_PurchaseDetail
    {
        public Tb_Mt_PurchaseDetail GetModel(string Id) { return TableSql.GetModel<Tb_Mt_PurchaseDetail>("Id", Id); }
        public bool Update(Tb_Mt_PurchaseDetail model) { return TableSql.Update(model, "Id") > 0; }
    }
}
