// ELBELIA Model class: a row of Tb_CM_CostUnit
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_CostUnit.</summary>
    [Serializable]
    public class Tb_CM_CostUnit
    {
        public string CastName { get; set; }
        public string CostId { get; set; }
        public string ParentId { get; set; }
        public string Sort { get; set; }
        public int? IsDelete { get; set; }
    }
}
