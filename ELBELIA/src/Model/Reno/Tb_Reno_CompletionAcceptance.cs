// ELBELIA Model class: a row of Tb_Reno_CompletionAcceptance
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Reno
{
    /// <summary>Row of table Tb_Reno_CompletionAcceptance.</summary>
    [Serializable]
    public class Tb_Reno_CompletionAcceptance
    {
        public DateTime? AcceptanceDate { get; set; }
        public DateTime? AddDate { get; set; }
        public string AddUserID { get; set; }
        public DateTime? EditDate { get; set; }
        public string EditUserID { get; set; }
        public string ID { get; set; }
        /// <summary>
        /// Qualified is held as a string rather than a bool, so any check on it is a text
        /// comparison.
        /// </summary>
        public string Qualified { get; set; }
        public string RID { get; set; }
        public string AcceptanceDepartment { get; set; }
        public string AcceptancePeople { get; set; }
        /// <summary>
        /// AcceptanceOrder is a nullable int, and nothing here keeps it unique or sequential across
        /// rows.
        /// </summary>
        public int? AcceptanceOrder { get; set; }
        /// <summary>
        /// IsDelete, DelUserID and DelDate are separate nullable values that nothing here keeps in
        /// step.
        /// </summary>
        public int? IsDelete { get; set; }
        public string DelUserID { get; set; }
        public DateTime? DelDate { get; set; }
    }
}
