// ELBELIA Model class: a row of Tb_Reno_PrintDate
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Reno
{
    /// <summary>Row of table Tb_Reno_PrintDate.</summary>
    [Serializable]
    public class Tb_Reno_PrintDate
    {
        public string CommID { get; set; }
        public string ID { get; set; }
        public string AddDate { get; set; }
        public string AddUserID { get; set; }
        public string DelDate { get; set; }
        public string DelUserID { get; set; }
        public int? IsDelete { get; set; }
        public string RID { get; set; }
    }
}
