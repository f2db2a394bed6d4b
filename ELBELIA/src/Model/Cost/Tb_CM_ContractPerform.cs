// ELBELIA Model class: a row of Tb_CM_ContractPerform
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_ContractPerform.</summary>
    [Serializable]
    public class Tb_CM_ContractPerform
    {
        public string CpId { get; set; }
        public string CId { get; set; }
        public string Appraiser { get; set; }
        public DateTime? EvaluateDate { get; set; }
    }
}
