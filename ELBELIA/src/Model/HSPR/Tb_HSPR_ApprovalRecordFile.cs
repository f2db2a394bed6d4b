// ELBELIA Model class: a row of Tb_HSPR_ApprovalRecordFile
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_ApprovalRecordFile.</summary>
    [Serializable]
    public class Tb_HSPR_ApprovalRecordFile
    {
        public string Id { get; set; }
    }
}
