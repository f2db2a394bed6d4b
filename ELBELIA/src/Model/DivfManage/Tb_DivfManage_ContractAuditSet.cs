// ELBELIA Model class: a row of Tb_DivfManage_ContractAuditSet
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.DivfManage
{
    /// <summary>Row of table Tb_DivfManage_ContractAuditSet.</summary>
    [Serializable]
    public class Tb_DivfManage_ContractAuditSet
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string ID { get; set; }
        public int? IsDelete { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        public string AuditType { get; set; }
        /// <summary>
        /// ContractRegisterTime, ContractSignTime and DelTime are strings here, while
        /// Tb_DivfManage_Contract and the other rows hold such times as DateTime?.
        /// </summary>
        public string ContractRegisterTime { get; set; }
        public string ContractSignTime { get; set; }
        public string DelTime { get; set; }
        public string DelUserId { get; set; }
        public string OrganCode { get; set; }
        /// <summary>
        /// ContractType and ContractTypeName are stored side by side; nothing here keeps the name
        /// in step with the type.
        /// </summary>
        public string ContractType { get; set; }
        public string ContractTypeName { get; set; }
        /// <summary>
        /// WorkFlowId and WorkFlowName are likewise separate strings with no consistency check.
        /// </summary>
        public string WorkFlowId { get; set; }
        public string WorkFlowName { get; set; }
        /// <summary>
        /// ChangeType and RentOutType are free text with no allowed values defined here.
        /// </summary>
        public string ChangeType { get; set; }
        public string RentOutType { get; set; }
    }
}
