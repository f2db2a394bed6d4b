// ELBELIA Model class: a row of Tb_CM_CostUnitToComm
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_CostUnitToComm.</summary>
    [Serializable]
    public class Tb_CM_CostUnitToComm
    {
        public string CommId { get; set; }
        public int? IsDelete { get; set; }
        public string UcId { get; set; }
        public string CostId { get; set; }
        public string Sort { get; set; }
    }
}
