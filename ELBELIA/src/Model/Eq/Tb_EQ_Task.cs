using System;

namespace ELBELIA.Model.Eq
{
    /// <summary>A row of table Tb_EQ_Task.</summary>
    [Serializable]
    public class Tb_EQ_Task
    {
        public string TaskId { get; set; }
    }
}
