// ELBELIA Model class (el2): members as the callers use them
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Renting
{
    /// <summary>Row of table Tb_Renting_PotentialCustomers_Organ.</summary>
    [Serializable]
    public class Tb_Renting_PotentialCustomers_Organ
    {
        public DateTime AddTime { get; set; }
        public string AddUserId { get; set; }
        public string ID { get; set; }
        public int IsDelete { get; set; }
        public string OrganCode { get; set; }
        public string PaperCode { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        public string _columns { get; set; }
        public const string _keyName = "ID";
        public const string _tableName = "Tb_Renting_PotentialCustomers_Organ";
    }
}
