// ELBELIA Model class: a row of Tb_HSPR_ApprovalRecordInfo
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_ApprovalRecordInfo.</summary>
    [Serializable]
    public class Tb_HSPR_ApprovalRecordInfo
    {
        public int CommID { get; set; }
        public string ID { get; set; }
        public string OrganCode { get; set; }
        public string ApprovalRecordName { get; set; }
        public string ChargeStandard { get; set; }
        public string ChargeStandardType { get; set; }
    }
}
