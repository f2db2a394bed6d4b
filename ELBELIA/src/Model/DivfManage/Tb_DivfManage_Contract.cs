// ELBELIA Model class: a row of Tb_DivfManage_Contract
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.DivfManage
{
    /// <summary>Row of table Tb_DivfManage_Contract.</summary>
    [Serializable]
    public class Tb_DivfManage_Contract
    {
        public string ID { get; set; }
        public string CommID { get; set; }
        /// <summary>
        /// ContID sits beside the row's own ID; both are plain strings with no link enforced here.
        /// </summary>
        public string ContID { get; set; }
        public string ContractSign { get; set; }
        /// <summary>
        /// AuditStatus is free text; no allowed values are defined in this class.
        /// </summary>
        public string AuditStatus { get; set; }
        /// <summary>
        /// Both times are DateTime?, whereas Tb_DivfManage_ContractAuditSet holds same-named fields
        /// as strings, so copying between them needs formatting or parsing.
        /// </summary>
        public DateTime? ContractSignTime { get; set; }
        public DateTime? ContractRegisterTime { get; set; }
        public string UpdateUserId { get; set; }
        public DateTime? UpdateTime { get; set; }
        /// <summary>
        /// Nullable int, so null and 0 are different states.
        /// </summary>
        public int? IsDelete { get; set; }
        public string DelUserId { get; set; }
        public DateTime? DelTime { get; set; }
    }
}
