// ELBELIA Model class: a row of Tb_CM_CostWorkFlow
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
