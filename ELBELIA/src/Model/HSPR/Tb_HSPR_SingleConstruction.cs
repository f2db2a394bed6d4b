// ELBELIA Model class: a row of Tb_HSPR_SingleConstruction
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_SingleConstruction.</summary>
    [Serializable]
    public class Tb_HSPR_SingleConstruction
    {
        public int CommID { get; set; }
        public string OrganCode { get; set; }
        public string RenoID { get; set; }
        public string SingleConstructionID { get; set; }
        public int? IsDelete { get; set; }
    }
}
