// ELBELIA Model class: a row of Tb_Renting_TreatyPlaning_RoomExamine
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Renting
{
    /// <summary>Row of table Tb_Renting_TreatyPlaning_RoomExamine.</summary>
    [Serializable]
    public class Tb_Renting_TreatyPlaning_RoomExamine
    {
        public int CommID { get; set; }
        public string ID { get; set; }
        public string RoomID { get; set; }
        public string TreatyPlaningID { get; set; }
    }
}
