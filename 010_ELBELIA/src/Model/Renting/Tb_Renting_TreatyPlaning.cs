// ELBELIA Model class: a row of Tb_Renting_TreatyPlaning
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Renting
{
    /// <summary>Row of table Tb_Renting_TreatyPlaning.</summary>
    [Serializable]
    public class Tb_Renting_TreatyPlaning
    {
        public DateTime AddTime { get; set; }
        public string AddUserId { get; set; }
        public int CommID { get; set; }
        public string ID { get; set; }
        public int IsDelete { get; set; }
        public string TreatyPlaningType { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        public string DelTime { get; set; }
        public string DelUserId { get; set; }
    }
}
