// ELBELIA Model class: a row of Tb_Budget_ArrearsRecoveryPlan
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Budget
{
    /// <summary>Row of table Tb_Budget_ArrearsRecoveryPlan.</summary>
    [Serializable]
    public class Tb_Budget_ArrearsRecoveryPlan
    {
        /// <summary>
        /// AddTime, IsDelete and DelTime are nullable, so a row read without them keeps null
        /// instead of 0 or DateTime.MinValue.
        /// </summary>
        public DateTime? AddTime { get; set; }
        public string AddUserCode { get; set; }
        /// <summary>
        /// ChargeCutDate, FeesStartDate, FeesEndDate and BudgetPlanYear are strings, so this class
        /// makes no format or ordering check between them.
        /// </summary>
        public string ChargeCutDate { get; set; }
        public string CommID { get; set; }
        public string FeesDateType { get; set; }
        public string FeesEndDate { get; set; }
        public string FeesStartDate { get; set; }
        public string IID { get; set; }
        public string BudgetPlanYear { get; set; }
        public int? IsDelete { get; set; }
        public string DelUserCode { get; set; }
        public DateTime? DelTime { get; set; }
    }
}
