// ELBELIA Model class: a row of Tb_CM_PlanCharge
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_PlanCharge.</summary>
    [Serializable]
    public class Tb_CM_PlanCharge
    {
        public string Id { get; set; }
    }
}
