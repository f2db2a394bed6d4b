using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_PersonLevelSalaryItem.</summary>
    [Serializable]
    public class Tb_Pm_PersonLevelSalaryItem
    {
        public string Id { get; set; }
    }
}
