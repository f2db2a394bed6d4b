// ELBELIA Model class: a row of Tb_HSPR_VacantDiscountFile
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_VacantDiscountFile.</summary>
    [Serializable]
    public class Tb_HSPR_VacantDiscountFile
    {
        public string Id { get; set; }
    }
}
