// ELBELIA Model class: a row of Tb_DivfManage_Region
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.DivfManage
{
    /// <summary>Row of table Tb_DivfManage_Region.</summary>
    [Serializable]
    public class Tb_DivfManage_Region
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        /// <summary>
        /// CommID is a string, unlike the int CommID on Tb_EnergyConsumptionApportionment.
        /// </summary>
        public string CommID { get; set; }
        public string ID { get; set; }
        public string OrganCode { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// Region and RegionalPlace are separate free-text values with no check between them.
        /// </summary>
        public string Region { get; set; }
        public string RegionalPlace { get; set; }
        /// <summary>
        /// Text, so ordering by Sort compares lexically.
        /// </summary>
        public string Sort { get; set; }
        /// <summary>
        /// Nullable int, so null and 0 are distinct states.
        /// </summary>
        public int? IsDelete { get; set; }
    }
}
