// ELBELIA Model class: a row of Tb_Reno_AttachedFile
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Reno
{
    /// <summary>Row of table Tb_Reno_AttachedFile.</summary>
    [Serializable]
    public class Tb_Reno_AttachedFile
    {
        public DateTime? AddDate { get; set; }
        public string AddUserID { get; set; }
        public string ID { get; set; }
        /// <summary>
        /// RID is a plain string, and nothing in this class ties it to the string ID of
        /// Tb_Reno_Renovation.
        /// </summary>
        public string RID { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// IsDelete, DelUserID and DelDate are nullable and set independently, and nothing here
        /// keeps them consistent.
        /// </summary>
        public int? IsDelete { get; set; }
        public string DelUserID { get; set; }
        public DateTime? DelDate { get; set; }
    }
}
