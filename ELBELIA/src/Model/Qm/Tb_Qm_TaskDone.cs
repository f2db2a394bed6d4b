using System;

namespace ELBELIA.Model.Qm
{
    /// <summary>A row of table Tb_Qm_TaskDone.</summary>
    [Serializable]
    public class Tb_Qm_TaskDone
    {
        public string Id { get; set; }
        public string PointIds { get; set; }
    }
}
