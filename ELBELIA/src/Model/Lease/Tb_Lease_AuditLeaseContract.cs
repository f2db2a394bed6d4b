// ELBELIA Model class: a row of Tb_Lease_AuditLeaseContract
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Lease
{
    /// <summary>Row of table Tb_Lease_AuditLeaseContract.</summary>
    [Serializable]
    public class Tb_Lease_AuditLeaseContract
    {
        public string AuditID { get; set; }
        public string AuditType { get; set; }
        public string ContractType { get; set; }
        public string ContractTypeName { get; set; }
        public string ChangeType { get; set; }
        public string WorkFlowID { get; set; }
    }
}
