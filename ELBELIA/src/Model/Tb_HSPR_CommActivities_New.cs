// ELBELIA Model class: a row of Tb_HSPR_CommActivities_New
using System;
using System.Collections.Generic;

namespace ELBELIA.Model
{
    /// <summary>Row of table Tb_HSPR_CommActivities_New.</summary>
    [Serializable]
    public class Tb_HSPR_CommActivities_New
    {
        public string ActivitiesId { get; set; }
        public int CommId { get; set; }
        public DateTime ActivitiesEndDate { get; set; }
        public DateTime? OnlineRegistrEndDate { get; set; }
        public DateTime? LastModifyTime { get; set; }
    }
}
