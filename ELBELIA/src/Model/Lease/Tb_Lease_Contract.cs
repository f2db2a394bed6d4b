// ELBELIA Model class: a row of Tb_Lease_Contract
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Lease
{
    /// <summary>Row of table Tb_Lease_Contract.</summary>
    [Serializable]
    public class Tb_Lease_Contract
    {
        public string ID { get; set; }
        /// <summary>
        /// CommID is a string here, while most HSPR rows use int, so joining or comparing with
        /// those rows needs a conversion.
        /// </summary>
        public string CommID { get; set; }
        public string ContractSign { get; set; }
        public DateTime? ContractSignTime { get; set; }
        public DateTime? ContractRegisterTime { get; set; }
        public string UpdateUserId { get; set; }
        public DateTime? UpdateTime { get; set; }
        /// <summary>
        /// A nullable delete flag; DelUserId and DelTime are optional as well, so each can be set
        /// without the others.
        /// </summary>
        public int? IsDelete { get; set; }
        public string DelUserId { get; set; }
        public DateTime? DelTime { get; set; }
    }
}
