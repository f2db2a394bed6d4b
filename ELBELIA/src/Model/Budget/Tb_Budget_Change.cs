// ELBELIA Model class: a row of Tb_Budget_Change
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Budget
{
    /// <summary>Row of table Tb_Budget_Change.</summary>
    [Serializable]
    public class Tb_Budget_Change
    {
        public string AuditingState { get; set; }
        public string ChangeID { get; set; }
    }
}
