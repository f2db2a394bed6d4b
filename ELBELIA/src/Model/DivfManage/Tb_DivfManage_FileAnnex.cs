// ELBELIA Model class: a row of Tb_DivfManage_FileAnnex
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.DivfManage
{
    /// <summary>Row of table Tb_DivfManage_FileAnnex.</summary>
    [Serializable]
    public class Tb_DivfManage_FileAnnex
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string FileName { get; set; }
        public string FileRemark { get; set; }
        /// <summary>
        /// FileSize is text, so size comparisons need a numeric parse first: "9" sorts after "10"
        /// as a string.
        /// </summary>
        public string FileSize { get; set; }
        /// <summary>
        /// FullPath is stored separately from Domain and Path; nothing in this class keeps the
        /// three consistent.
        /// </summary>
        public string FullPath { get; set; }
        public string ID { get; set; }
        /// <summary>
        /// AttachedID is a plain string with no link enforced here.
        /// </summary>
        public string AttachedID { get; set; }
        public string Domain { get; set; }
        public string Path { get; set; }
        /// <summary>
        /// Text, so ordering by Sort compares lexically.
        /// </summary>
        public string Sort { get; set; }
        public int? IsDelete { get; set; }
    }
}
