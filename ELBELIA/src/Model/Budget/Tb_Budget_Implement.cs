// ELBELIA Model class: a row of Tb_Budget_Implement
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Budget
{
    /// <summary>Row of table Tb_Budget_Implement.</summary>
    [Serializable]
    public class Tb_Budget_Implement
    {
        public string AuditingState { get; set; }
        public string ImplementID { get; set; }
    }
}
