// ELBELIA Model class: a row of Tb_Budget_Plan
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Budget
{
    /// <summary>Row of table Tb_Budget_Plan.</summary>
    [Serializable]
    public class Tb_Budget_Plan
    {
        public string AuditingState { get; set; }
        public string BudgetCompany { get; set; }
        public string BudgetYear { get; set; }
        public string Id { get; set; }
    }
}
