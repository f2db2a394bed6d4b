/*
 * Loads one Tb_Mt_Purchase row by Id through TableSql and writes it back by the same key,
 * returning true only for a count above zero.
 */
using ELBELIA.Common;
using ELBELIA.Model.Mt;

namespace ELBELIA.BLL.Mt
{
    /// <summary>Rows of table Tb_Mt_Purchase (see TableSql).</summary>
    public class Bll_Tb_Mt_Purchase
    {
        public Tb_Mt_Purchase GetModel(string Id) { return TableSql.GetModel<Tb_Mt_Purchase>("Id", Id); }
        public bool Update(Tb_Mt_Purchase model) { return TableSql.Update(model, "Id") > 0; }
    }
}
