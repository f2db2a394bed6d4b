// ELBELIA Model class: a row of Tb_HSPR_ComplianceFile
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_ComplianceFile.</summary>
    [Serializable]
    public class Tb_HSPR_ComplianceFile
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string ID { get; set; }
        public string KeyID { get; set; }
        public int? IsDelete { get; set; }
        public string DelUserId { get; set; }
        public DateTime? DelTime { get; set; }
    }
}
