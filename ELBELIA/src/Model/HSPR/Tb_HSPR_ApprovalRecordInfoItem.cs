// ELBELIA Model class: a row of Tb_HSPR_ApprovalRecordInfoItem
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_ApprovalRecordInfoItem.</summary>
    [Serializable]
    public class Tb_HSPR_ApprovalRecordInfoItem
    {
        public string ApprovalRecordInfoItemID { get; set; }
        public string ApprovalRecordInfoID { get; set; }
        public string ChargeStandard { get; set; }
        public int? IsDelete { get; set; }
        public string PropertyType { get; set; }
    }
}
