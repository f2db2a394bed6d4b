// ELBELIA Model class: a row of Tb_Budget_ArrearsRecoveryPlanClearUpRateSetting
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Budget
{
    /// <summary>Row of table Tb_Budget_ArrearsRecoveryPlanClearUpRateSetting.</summary>
    [Serializable]
    public class Tb_Budget_ArrearsRecoveryPlanClearUpRateSetting
    {
        /// <summary>
        /// AddTime and UpdateTime are nullable, so each stays null until it is set.
        /// </summary>
        public DateTime? AddTime { get; set; }
        public string AddUserCode { get; set; }
        /// <summary>
        /// ArrearsRecoveryPlanID is a string, the same type as the IID of
        /// Tb_Budget_ArrearsRecoveryPlan, but nothing in this class ties the two together.
        /// </summary>
        public string ArrearsRecoveryPlanID { get; set; }
        public string CommID { get; set; }
        public string IID { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserCode { get; set; }
    }
}
