/*
 * Loads, updates and deletes Tb_Plan_Change rows by Id through TableSql, and the writes return
 * true only for a count above zero.
 */
using ELBELIA.Common;
using ELBELIA.Model.Plan;

namespace ELBELIA.BLL.Plan
{
    /// <summary>Rows of table Tb_Plan_Change (see TableSql).</summary>
    public class Bll_Tb_Plan_Change
    {
        public Tb_Plan_Change GetModel(string Id) { return TableSql.GetModel<Tb_Plan_Change>("Id", Id); }
        public bool Update(Tb_Plan_Change model) { return TableSql.Update(model, "Id") > 0; }
        public bool Delete(string Id) { return TableSql.Delete<Tb_Plan_Change>("Id", Id) > 0; }
    }
}
