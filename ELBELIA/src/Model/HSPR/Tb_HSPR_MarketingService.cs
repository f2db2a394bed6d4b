// ELBELIA Model class: a row of Tb_HSPR_MarketingService
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_MarketingService.</summary>
    [Serializable]
    public class Tb_HSPR_MarketingService
    {
        public int CommID { get; set; }
        public string ContractDetails { get; set; }
        public string CreateMan { get; set; }
        /// <summary>
        /// CreateTime is a nullable DateTime, while the contract dates below are kept as strings.
        /// </summary>
        public DateTime? CreateTime { get; set; }
        public string MID { get; set; }
        public string OrganCode { get; set; }
        public string ChargeMode { get; set; }
        /// <summary>
        /// ContractDateSign, ContractStartDate and ContractTerminateDate are strings, so comparing
        /// them as dates needs parsing, and nothing here checks that the start comes before
        /// termination.
        /// </summary>
        public string ContractDateSign { get; set; }
        public string ContractStartDate { get; set; }
        public string ContractStatus { get; set; }
        public string ContractTerminateDate { get; set; }
        public string ContractType { get; set; }
        public string DevelopmentSubject { get; set; }
        /// <summary>
        /// Nullable, so null and 0 are separate states of this flag.
        /// </summary>
        public int? IsDelete { get; set; }
        public string ProjectStatus { get; set; }
    }
}
