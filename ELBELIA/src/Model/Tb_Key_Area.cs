// ELBELIA Model class: a row of Tb_Key_Area
using System;
using System.Collections.Generic;

namespace ELBELIA.Model
{
    /// <summary>Row of table Tb_Key_Area.</summary>
    [Serializable]
    public class Tb_Key_Area
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string ID { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        public string CommID { get; set; }
        public int? IsDelete { get; set; }
    }
}
