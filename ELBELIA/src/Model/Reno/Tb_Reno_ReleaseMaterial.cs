// ELBELIA Model class: a row of Tb_Reno_ReleaseMaterial
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Reno
{
    /// <summary>Row of table Tb_Reno_ReleaseMaterial.</summary>
    [Serializable]
    public class Tb_Reno_ReleaseMaterial
    {
        public DateTime? AddDate { get; set; }
        public string AddUserID { get; set; }
        public DateTime? EditDate { get; set; }
        public string EditUserID { get; set; }
        public string ID { get; set; }
        public string RID { get; set; }
        public string CommID { get; set; }
        /// <summary>
        /// ReleaseTime is nullable, so a row can exist with no release time set.
        /// </summary>
        public DateTime? ReleaseTime { get; set; }
        public string MaterialName { get; set; }
        /// <summary>
        /// Violate is held as a string rather than a bool, so checks on it compare text.
        /// </summary>
        public string Violate { get; set; }
        public string LicensePlate { get; set; }
        public string ConfirmPerson { get; set; }
        /// <summary>
        /// The delete fields are nullable and set separately, and no code here ties them together.
        /// </summary>
        public int? IsDelete { get; set; }
        public string DelUserID { get; set; }
        public DateTime? DelDate { get; set; }
    }
}
