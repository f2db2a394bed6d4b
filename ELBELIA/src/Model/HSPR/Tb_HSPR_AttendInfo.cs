// ELBELIA Model class: a row of Tb_HSPR_AttendInfo
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_AttendInfo.</summary>
    [Serializable]
    public class Tb_HSPR_AttendInfo
    {
        public string AttendID { get; set; }
        public int CommID { get; set; }
        public string OrganCode { get; set; }
        public string RegionName { get; set; }
        public string AssociationName { get; set; }
        public string AssociationLevel { get; set; }
        public string JobStatus { get; set; }
    }
}
