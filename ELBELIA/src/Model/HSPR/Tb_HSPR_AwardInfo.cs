// ELBELIA Model class: a row of Tb_HSPR_AwardInfo
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_AwardInfo.</summary>
    [Serializable]
    public class Tb_HSPR_AwardInfo
    {
        public string AwardID { get; set; }
        /// <summary>
        /// CommID is a non-nullable int, so an unset value is 0.
        /// </summary>
        public int CommID { get; set; }
        public string OrganCode { get; set; }
        public string RegionName { get; set; }
        /// <summary>
        /// AwardDate is nullable, while AwardLevel is free text rather than a number.
        /// </summary>
        public DateTime? AwardDate { get; set; }
        public string AwardName { get; set; }
        public string GrantUnit { get; set; }
        public string AwardLevel { get; set; }
    }
}
