// ELBELIA Model class: a row of Tb_HSPR_PlanInfo
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_PlanInfo.</summary>
    [Serializable]
    public class Tb_HSPR_PlanInfo
    {
        public int CommID { get; set; }
        public string OrganCode { get; set; }
        public string PlanID { get; set; }
        public string PlanArea { get; set; }
    }
}
