// ELBELIA Model class: a row of Tb_Lease_File
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Lease
{
    /// <summary>Row of table Tb_Lease_File.</summary>
    [Serializable]
    public class Tb_Lease_File
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string ID { get; set; }
        public string KeyID { get; set; }
        public string Type_Name { get; set; }
        public int? IsDelete { get; set; }
    }
}
