/*
 * Reads, updates and inserts Tb_Eq_Equipment rows via TableSql; GetModel and Update share the
 * EquipmentId key, and the writes are true only for counts above zero.
 */
using ELBELIA.Common;
using ELBELIA.Model.Eq;

namespace ELBELIA.BLL.Eq
{
    /// <summary>Rows of table Tb_Eq_Equipment (see TableSql).</summary>
    public class Bll_Tb_Eq_Equipment
    {
        public Tb_Eq_Equipment GetModel(string EquipmentId) { return TableSql.GetModel<Tb_Eq_Equipment>("EquipmentId", EquipmentId); }
        public bool Update(Tb_Eq_Equipment model) { return TableSql.Update(model, "EquipmentId") > 0; }
        public bool Add(Tb_Eq_Equipment model) { return TableSql.Insert(model) > 0; }
    }
}
