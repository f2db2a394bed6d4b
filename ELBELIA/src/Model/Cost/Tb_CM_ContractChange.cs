// ELBELIA Model class: a row of Tb_CM_ContractChange
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_ContractChange.</summary>
    [Serializable]
    public class Tb_CM_ContractChange
    {
        public string ChangeId { get; set; }
        public int? IsDelete { get; set; }
        public string Statue { get; set; }
        public string CId { get; set; }
        public string StartPerson { get; set; }
        public DateTime? StartTime { get; set; }
    }
}
