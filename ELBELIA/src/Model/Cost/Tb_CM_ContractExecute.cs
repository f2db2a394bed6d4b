// ELBELIA Model class: a row of Tb_CM_ContractExecute
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_ContractExecute.</summary>
    [Serializable]
    public class Tb_CM_ContractExecute
    {
        public string CeId { get; set; }
        public string IsSchedule { get; set; }
        public string IsDeduct { get; set; }
        public DateTime? ExecuteDateBegin { get; set; }
        public DateTime? ExecuteDateEnd { get; set; }
    }
}
