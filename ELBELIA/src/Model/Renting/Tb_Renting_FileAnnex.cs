// ELBELIA Model class: a row of Tb_Renting_FileAnnex
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Renting
{
    /// <summary>Row of table Tb_Renting_FileAnnex.</summary>
    [Serializable]
    public class Tb_Renting_FileAnnex
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string AttachedID { get; set; }
        public string ID { get; set; }
        public int IsDelete { get; set; }
    }
}
