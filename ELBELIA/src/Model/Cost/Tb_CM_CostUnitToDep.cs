// ELBELIA Model class: a row of Tb_CM_CostUnitToDep
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_CostUnitToDep.</summary>
    [Serializable]
    public class Tb_CM_CostUnitToDep
    {
        public string DepCode { get; set; }
        public int? IsDelete { get; set; }
        public string UdId { get; set; }
        public string CostId { get; set; }
        public string Sort { get; set; }
    }
}
