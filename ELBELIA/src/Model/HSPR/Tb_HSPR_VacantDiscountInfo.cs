// ELBELIA Model class: a row of Tb_HSPR_VacantDiscountInfo
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_VacantDiscountInfo.</summary>
    [Serializable]
    public class Tb_HSPR_VacantDiscountInfo
    {
        public string VacantDiscountID { get; set; }
    }
}
