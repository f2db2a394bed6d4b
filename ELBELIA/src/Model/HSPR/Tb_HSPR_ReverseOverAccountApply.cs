// ELBELIA Model class: a row of Tb_HSPR_ReverseOverAccountApply
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_ReverseOverAccountApply.</summary>
    [Serializable]
    public class Tb_HSPR_ReverseOverAccountApply
    {
        public string ApplyOverAccountPerson { get; set; }
        public int CommID { get; set; }
        public string ID { get; set; }
        public string OrganCode { get; set; }
        public string UpdatePerson { get; set; }
        /// <summary>
        /// A nullable int, so null, 0 and any other value are distinct, and this class gives none
        /// of them a meaning.
        /// </summary>
        public int? IsAudit { get; set; }
        /// <summary>
        /// As in the finance over-account setting row, year and month are separate nullable ints
        /// with no range check.
        /// </summary>
        public int? OverAccountYear { get; set; }
        public int? OverAccountMonth { get; set; }
        /// <summary>
        /// Begin, end and set dates are nullable, and nothing here checks that the begin date is
        /// not after the end date.
        /// </summary>
        public DateTime? ApplyOverAccountBeginDate { get; set; }
        public DateTime? ApplyOverAccountEndDate { get; set; }
        public DateTime? ApplyOverAccountSetDate { get; set; }
        public int? IsDelete { get; set; }
    }
}
