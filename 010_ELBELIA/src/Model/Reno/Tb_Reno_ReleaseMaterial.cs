// ELBELIA Model class: a row of Tb_Reno_ReleaseMaterial
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Reno
{
    /// <summary>Row of table Tb_Reno_ReleaseMaterial.</summary>
    [Serializable]
    public class Tb_Reno_ReleaseMaterial
    {
        public DateTime AddDate { get; set; }
        public string AddUserID { get; set; }
        public DateTime EditDate { get; set; }
        public string EditUserID { get; set; }
        public string ID { get; set; }
    }
}
