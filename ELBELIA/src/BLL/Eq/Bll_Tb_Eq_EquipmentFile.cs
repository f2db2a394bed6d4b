using ELBELIA.Common;
using ELBELIA.Model.Eq;

namespace ELBELIA.BLL.Eq
{
    /// <summary>Rows of table Tb_Eq_EquipmentFile (see TableSql).</summary>
    public class Bll_Tb_Eq_EquipmentFile
    {
    }
}
