/*
 * Adds, reads and updates Tb_Mt_CheckOut rows through TableSql, keyed on Id. Add and Update return
 * true when at least one row was affected.
 */
using ELBELIA.Common;
using ELBELIA.Model.Mt;

namespace ELBELIA.BLL.Mt
{
    /// <summary>Rows of table Tb_Mt_CheckOut (see TableSql).</summary>
    public class Bll_Tb_Mt_CheckOut
    {
        public Tb_Mt_CheckOut GetModel(string Id) { return TableSql.GetModel<Tb_Mt_CheckOut>("Id", Id); }
        public bool Update(Tb_Mt_CheckOut model) { return TableSql.Update(model, "Id") > 0; }
        public bool Add(Tb_Mt_CheckOut model) { return TableSql.Insert(model) > 0; }
    }
}
