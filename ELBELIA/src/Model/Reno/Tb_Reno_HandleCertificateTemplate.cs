// ELBELIA Model class: a row of Tb_Reno_HandleCertificateTemplate
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Reno
{
    /// <summary>Row of table Tb_Reno_HandleCertificateTemplate.</summary>
    [Serializable]
    public class Tb_Reno_HandleCertificateTemplate
    {
        public DateTime? AddDate { get; set; }
        public string AddUserID { get; set; }
        /// <summary>
        /// Unlike the other Reno rows, it has no RID or IsDelete, so it is identified by ID and
        /// grouped only by CommID.
        /// </summary>
        public string CommID { get; set; }
        public DateTime? EditDate { get; set; }
        public string EditUserID { get; set; }
        public string ID { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Content is an unbounded string, and no length or format rule applies here.
        /// </summary>
        public string Content { get; set; }
    }
}
