// ELBELIA Model class: a row of Tb_HSPR_FinanceOverAccountsSetInfo
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_FinanceOverAccountsSetInfo.</summary>
    [Serializable]
    public class Tb_HSPR_FinanceOverAccountsSetInfo
    {
        public int CommID { get; set; }
        /// <summary>
        /// A nullable Guid, so a new instance has a null ID, which is a different value from
        /// Guid.Empty.
        /// </summary>
        public Guid? ID { get; set; }
        public string OrganCode { get; set; }
        public string OverAccountPerson { get; set; }
        public int? IsDelete { get; set; }
        public int? IsEffect { get; set; }
        /// <summary>
        /// Year and month are separate nullable ints with no range check here, so a month of 0 or
        /// 13 is stored exactly as given.
        /// </summary>
        public int? OverAccountYear { get; set; }
        public int? OverAccountMonth { get; set; }
        public DateTime? OverAccountBeginDate { get; set; }
        public DateTime? OverAccountEndDate { get; set; }
        public DateTime? OverAccountSetDate { get; set; }
        public string ReverseOverAccountPerson { get; set; }
    }
}
