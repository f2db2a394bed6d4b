// ELBELIA Model class: a row of Tb_Reno_HandleCertificate
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Reno
{
    /// <summary>Row of table Tb_Reno_HandleCertificate.</summary>
    [Serializable]
    public class Tb_Reno_HandleCertificate
    {
        public DateTime? AddDate { get; set; }
        public string AddUserID { get; set; }
        public DateTime? EditDate { get; set; }
        public string EditUserID { get; set; }
        public string ID { get; set; }
        public string RID { get; set; }
        /// <summary>
        /// CommID and RID are both plain strings with no link enforced in this class.
        /// </summary>
        public string CommID { get; set; }
        public string OutEnterCertificateNum { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// IDCard is stored as a plain string with no format or length check.
        /// </summary>
        public string IDCard { get; set; }
        /// <summary>
        /// CertificateState is a free string; no enum or check here limits its values.
        /// </summary>
        public string CertificateState { get; set; }
        public DateTime? HandleCertificateDate { get; set; }
        /// <summary>
        /// The delete fields are nullable and independent, so a row can carry IsDelete without
        /// DelDate.
        /// </summary>
        public int? IsDelete { get; set; }
        public string DelUserID { get; set; }
        public DateTime? DelDate { get; set; }
    }
}
