// ELBELIA Model class: a row of Tb_HSPR_RegionHousekeeper
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_RegionHousekeeper.</summary>
    [Serializable]
    public class Tb_HSPR_RegionHousekeeper
    {
        public int CommID { get; set; }
        public Guid IID { get; set; }
        public long RegionID { get; set; }
        public string RoleCode { get; set; }
        public string UserCode { get; set; }
    }
}
