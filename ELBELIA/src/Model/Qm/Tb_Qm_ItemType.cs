using System;

namespace ELBELIA.Model.Qm
{
    /// <summary>A row of table Tb_Qm_ItemType.</summary>
    [Serializable]
    public class Tb_Qm_ItemType
    {
        public string Id { get; set; }
    }
}
