/*
 * Reads and updates Tb_Eq_EquipmentChange rows via TableSql, both keyed on Id; Update is true only
 * for a count above zero.
 */
using ELBELIA.Common;
using ELBELIA.Model.Eq;

namespace ELBELIA.BLL.Eq
{
    /// <summary>Rows of table Tb_Eq_EquipmentChange (see TableSql).</summary>
    public class Bll_Tb_Eq_EquipmentChange
    {
        public Tb_Eq_EquipmentChange GetModel(string Id) { return TableSql.GetModel<Tb_Eq_EquipmentChange>("Id", Id); }
        public bool Update(Tb_Eq_EquipmentChange model) { return TableSql.Update(model, "Id") > 0; }
    }
}
