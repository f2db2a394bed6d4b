// ELBELIA Model class: a row of Tb_Budget_OtherIncomePlan
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Budget
{
    /// <summary>Row of table Tb_Budget_OtherIncomePlan.</summary>
    [Serializable]
    public class Tb_Budget_OtherIncomePlan
    {
        public DateTime? AddTime { get; set; }
        public string AddUserCode { get; set; }
        public string CommID { get; set; }
        public string ID { get; set; }
        /// <summary>
        /// OtherBudgetPlanYear is a string, so any year comparison on it is textual unless the
        /// value is converted first.
        /// </summary>
        public string OtherBudgetPlanYear { get; set; }
        /// <summary>
        /// IsDelete, DelTime and AddTime are nullable and read as null when not set, which keeps
        /// them distinct from 0 or DateTime.MinValue.
        /// </summary>
        public int? IsDelete { get; set; }
        public string DelUserCode { get; set; }
        public DateTime? DelTime { get; set; }
    }
}
