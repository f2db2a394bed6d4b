// ELBELIA Model class: a row of Tb_Budget_ControlModel
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Budget
{
    /// <summary>Row of table Tb_Budget_ControlModel.</summary>
    [Serializable]
    public class Tb_Budget_ControlModel
    {
        public string BudgetState { get; set; }
        public string Id { get; set; }
        public int PeriodState { get; set; }
        public string ProjectState { get; set; }
    }
}
