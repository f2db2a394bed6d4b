using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_TrainStaff.</summary>
    [Serializable]
    public class Tb_Pm_TrainStaff
    {
        public string Id { get; set; }
    }
}
