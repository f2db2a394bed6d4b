// ELBELIA Model class: a row of Tb_HSPR_OwnerVacantDiscountInfo
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_OwnerVacantDiscountInfo.</summary>
    [Serializable]
    public class Tb_HSPR_OwnerVacantDiscountInfo
    {
        public int CommID { get; set; }
        public string OrganCode { get; set; }
        public string OwnerVacantDiscountID { get; set; }
        public string CollectProportion { get; set; }
    }
}
