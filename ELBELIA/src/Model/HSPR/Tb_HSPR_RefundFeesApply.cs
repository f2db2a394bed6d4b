// ELBELIA Model class: a row of Tb_HSPR_RefundFeesApply
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_RefundFeesApply.</summary>
    [Serializable]
    public class Tb_HSPR_RefundFeesApply
    {
        public string AuditUserCode { get; set; }
        public string AuditUserRoles { get; set; }
        public string AuditingState { get; set; }
        public long CommID { get; set; }
        public string ID { get; set; }
    }
}
