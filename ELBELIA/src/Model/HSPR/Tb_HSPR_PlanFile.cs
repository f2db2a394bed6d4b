// ELBELIA Model class: a row of Tb_HSPR_PlanFile
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_PlanFile.</summary>
    [Serializable]
    public class Tb_HSPR_PlanFile
    {
        public string Id { get; set; }
    }
}
