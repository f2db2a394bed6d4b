// ELBELIA Model class: a row of Tb_HSPR_BuildHousekeeper
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_BuildHousekeeper.</summary>
    [Serializable]
    public class Tb_HSPR_BuildHousekeeper
    {
        public int BuildSNum { get; set; }
        public int CommID { get; set; }
        public Guid IID { get; set; }
        public string RoleCode { get; set; }
        public string Tel { get; set; }
        public string UserCode { get; set; }
    }
}
