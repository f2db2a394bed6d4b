using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_PersonCheckWorkMonthStatistics.</summary>
    [Serializable]
    public class Tb_Pm_PersonCheckWorkMonthStatistics
    {
        public string Id { get; set; }
    }
}
