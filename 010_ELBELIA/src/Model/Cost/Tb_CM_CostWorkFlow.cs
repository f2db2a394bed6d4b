// ELBELIA Model class (el2): members as the callers use them
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_CostWorkFlow.</summary>
    [Serializable]
    public class Tb_CM_CostWorkFlow
    {
        public string CostCategory { get; set; }
        public string Id { get; set; }
        public string Remark { get; set; }
    }
}
