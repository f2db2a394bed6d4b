using System;

namespace ELBELIA.Model.Eq
{
    /// <summary>A row of table Tb_Eq_EquipmentFile.</summary>
    [Serializable]
    public class Tb_Eq_EquipmentFile
    {
    }
}
