using System;

namespace ELBELIA.Model.Qm
{
    /// <summary>A row of table Tb_Qm_TaskFiles.</summary>
    [Serializable]
    public class Tb_Qm_TaskFiles
    {
        public string Id { get; set; }
        public int? IsDelete { get; set; }
    }
}
