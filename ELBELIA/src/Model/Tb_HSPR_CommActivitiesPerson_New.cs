// ELBELIA Model class: a row of Tb_HSPR_CommActivitiesPerson_New
using System;
using System.Collections.Generic;

namespace ELBELIA.Model
{
    /// <summary>Row of table Tb_HSPR_CommActivitiesPerson_New.</summary>
    [Serializable]
    public class Tb_HSPR_CommActivitiesPerson_New
    {
        public string ActivitiesPersonId { get; set; }
        public int CommId { get; set; }
        public DateTime? LastModifyTime { get; set; }
    }
}
