// ELBELIA Model class: a row of Tb_HSPR_StaffCanteen
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_StaffCanteen.</summary>
    [Serializable]
    public class Tb_HSPR_StaffCanteen
    {
        public string StaffCanteenID { get; set; }
    }
}
