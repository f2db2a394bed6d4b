// ELBELIA Model class: a row of Tb_HSPR_ContractInfo
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_ContractInfo.</summary>
    [Serializable]
    public class Tb_HSPR_ContractInfo
    {
        /// <summary>
        /// A plain int, so a new instance has CommID 0 until it is set, unlike the string and
        /// nullable-date fields that follow.
        /// </summary>
        public int CommID { get; set; }
        public string ContractID { get; set; }
        public string OrganCode { get; set; }
        public string PartyA { get; set; }
        public string PartyB { get; set; }
        /// <summary>
        /// All three dates are nullable and can stay null on their own; nothing here checks that
        /// ContractDate, ContractCommDate and ContractEndDate are in any order.
        /// </summary>
        public DateTime? ContractDate { get; set; }
        public DateTime? ContractCommDate { get; set; }
        public DateTime? ContractEndDate { get; set; }
    }
}
