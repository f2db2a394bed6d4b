using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_SalaryTemplate.</summary>
    [Serializable]
    public class Tb_Pm_SalaryTemplate
    {
        public string Id { get; set; }
    }
}
