// ELBELIA Model class: a row of Tb_Reno_Patrol
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Reno
{
    /// <summary>Row of table Tb_Reno_Patrol.</summary>
    [Serializable]
    public class Tb_Reno_Patrol
    {
        public DateTime? AddDate { get; set; }
        public string AddUserID { get; set; }
        public DateTime? EditDate { get; set; }
        public string EditUserID { get; set; }
        public string ID { get; set; }
        public string RID { get; set; }
        public string CommID { get; set; }
        /// <summary>
        /// RectificationSingleNum is a string, so any numbering in it is text rather than a number.
        /// </summary>
        public string RectificationSingleNum { get; set; }
        public string PatrolPeople { get; set; }
        /// <summary>
        /// PatrolDate is nullable and is not checked against AddDate or EditDate.
        /// </summary>
        public DateTime? PatrolDate { get; set; }
        /// <summary>
        /// IsDelete, DelUserID and DelDate are nullable and independent, and nothing keeps them
        /// consistent.
        /// </summary>
        public int? IsDelete { get; set; }
        public string DelUserID { get; set; }
        public DateTime? DelDate { get; set; }
    }
}
