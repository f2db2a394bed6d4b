/*
 * Reads, inserts and updates Tb_Eq_Plan_Maintenance rows through TableSql, always keyed on Id; Add
 * and Update report success only when TableSql returns a positive number.
 */
using ELBELIA.Common;
using ELBELIA.Model.Eq;

namespace ELBELIA.BLL.Eq
{
    /// <summary>Rows of table Tb_Eq_Plan_Maintenance (see TableSql).</summary>
    public class Bll_Tb_Eq_Plan_Maintenance
    {
        public bool Add(Tb_Eq_Plan_Maintenance model) { return TableSql.Insert(model) > 0; }
        public Tb_Eq_Plan_Maintenance GetModel(string Id) { return TableSql.GetModel<Tb_Eq_Plan_Maintenance>("Id", Id); }
        public bool Update(Tb_Eq_Plan_Maintenance model) { return TableSql.Update(model, "Id") > 0; }
    }
}
