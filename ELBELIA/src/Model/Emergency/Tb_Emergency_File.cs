/*
 * Carries one row keyed by the string ID, with a KeyID, a Type_Name, a nullable AddTime and a
 * nullable int IsDelete.
 */
using System;

namespace ELBELIA.Model.Emergency
{
    /// <summary>A row of table Tb_Emergency_File.</summary>
    [Serializable]
    public class Tb_Emergency_File
    {
        public string ID { get; set; }
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        /// <summary>
        /// KeyID is a plain string with no link enforced here.
        /// </summary>
        public string KeyID { get; set; }
        public string Type_Name { get; set; }
        public int? IsDelete { get; set; }
    }
}
