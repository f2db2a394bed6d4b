// ELBELIA Model class: a row of Tb_Lease_Unit
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Lease
{
    /// <summary>Row of table Tb_Lease_Unit.</summary>
    [Serializable]
    public class Tb_Lease_Unit
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string ID { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        /// <summary>
        /// CommID is text, as in the lease contract row, and not an int.
        /// </summary>
        public string CommID { get; set; }
        /// <summary>
        /// ContractRegisterTime, ContractSignTime and DelTime are strings here, while AddTime and
        /// UpdateTime are nullable DateTime, so only those two are typed dates.
        /// </summary>
        public string ContractRegisterTime { get; set; }
        public string ContractSignTime { get; set; }
        public string DelTime { get; set; }
        public string DelUserId { get; set; }
        public int? IsDelete { get; set; }
        public string OrganCode { get; set; }
        /// <summary>
        /// UnitType and UnitName are free text, and no set of allowed types is defined in this
        /// class.
        /// </summary>
        public string UnitType { get; set; }
        public string UnitName { get; set; }
    }
}
