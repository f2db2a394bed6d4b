using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_SalaryCheckOut.</summary>
    [Serializable]
    public class Tb_Pm_SalaryCheckOut
    {
    }
}
