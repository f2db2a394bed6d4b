// ELBELIA Model class: a row of Tb_HSPR_QualificationInfo
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_QualificationInfo.</summary>
    [Serializable]
    public class Tb_HSPR_QualificationInfo
    {
        public int CommID { get; set; }
        public string OrganCode { get; set; }
        public string QualificationID { get; set; }
    }
}
