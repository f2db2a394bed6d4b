// ELBELIA Model class: a row of Tb_HSPR_BasicInfo
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_BasicInfo.</summary>
    [Serializable]
    public class Tb_HSPR_BasicInfo
    {
        public string BasicsID { get; set; }
        public string City { get; set; }
        /// <summary>
        /// CommID is a plain int and defaults to 0, while IsDelete is int? and can be null.
        /// </summary>
        public int CommID { get; set; }
        public string County { get; set; }
        public string CreateMan { get; set; }
        public DateTime? CreateTime { get; set; }
        public int? IsDelete { get; set; }
        public string OrganCode { get; set; }
        public string ProjectNumber { get; set; }
        public string Province { get; set; }
        /// <summary>
        /// PropertyArea and AreaNumber are strings, so any sums over areas need parsing first.
        /// </summary>
        public string PropertyArea { get; set; }
        public string AreaNumber { get; set; }
        /// <summary>
        /// ActualEnterTime and CreateTime are nullable, so either may be missing.
        /// </summary>
        public DateTime? ActualEnterTime { get; set; }
    }
}
