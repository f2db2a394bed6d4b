/*
 * Deletes, inserts and updates Tb_Eq_EquipmentStatus rows through TableSql; Delete and Update key
 * on Id, and each returns true only for a count above zero.
 */
using ELBELIA.Common;
using ELBELIA.Model.Eq;

namespace ELBELIA.BLL.Eq
{
    /// <summary>Rows of table Tb_Eq_EquipmentStatus (see TableSql).</summary>
    public class Bll_Tb_Eq_EquipmentStatus
    {
        public bool Delete(string Id) { return TableSql.Delete<Tb_Eq_EquipmentStatus>("Id", Id) > 0; }
        public bool Add(Tb_Eq_EquipmentStatus model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Eq_EquipmentStatus model) { return TableSql.Update(model, "Id") > 0; }
    }
}
