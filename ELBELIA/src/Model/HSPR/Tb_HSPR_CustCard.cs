// ELBELIA Model class: a row of Tb_HSPR_CustCard
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_CustCard.</summary>
    [Serializable]
    public class Tb_HSPR_CustCard
    {
        public string AuditingState { get; set; }
        public string CardNum { get; set; }
        /// <summary>
        /// A plain int with no null, so a new card row reads CommID 0 until it is assigned.
        /// </summary>
        public int CommID { get; set; }
        public string CustId { get; set; }
        public string HoldId { get; set; }
        public string Id { get; set; }
        /// <summary>
        /// A plain int rather than int? as in several sibling rows, so an unset flag reads 0 and
        /// never null.
        /// </summary>
        public int IsDelete { get; set; }
        public string Reason { get; set; }
        public string ReasonType { get; set; }
    }
}
