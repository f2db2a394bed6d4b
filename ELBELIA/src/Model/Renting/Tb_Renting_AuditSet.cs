// ELBELIA Model class: a row of Tb_Renting_AuditSet
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Renting
{
    /// <summary>Row of table Tb_Renting_AuditSet.</summary>
    [Serializable]
    public class Tb_Renting_AuditSet
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string ID { get; set; }
        /// <summary>
        /// IsDelete is a nullable int, so a row may hold no delete value at all.
        /// </summary>
        public int? IsDelete { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        /// <summary>
        /// ContractTypeName, WorkFlowName, ChangeType, RentOutType and AuditType are free strings;
        /// nothing here limits them or makes their combination unique.
        /// </summary>
        public string ContractTypeName { get; set; }
        public string WorkFlowName { get; set; }
        public string ChangeType { get; set; }
        public string RentOutType { get; set; }
        public string AuditType { get; set; }
    }
}
