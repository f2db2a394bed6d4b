// ELBELIA Model class: a row of Tb_Renting_PotentialCustomers_FollowUp_RentOut
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Renting
{
    /// <summary>Row of table Tb_Renting_PotentialCustomers_FollowUp_RentOut.</summary>
    [Serializable]
    public class Tb_Renting_PotentialCustomers_FollowUp_RentOut
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public DateTime? FollowUpTime { get; set; }
        public string FollowUpUserCode { get; set; }
        public string ID { get; set; }
        /// <summary>
        /// IsDelete is a non-nullable int defaulting to 0, while DelTime and DelUserId are nullable
        /// strings.
        /// </summary>
        public int IsDelete { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        public string DelTime { get; set; }
        public string DelUserId { get; set; }
        public string PotentialCustomersID { get; set; }
        /// <summary>
        /// RentOutTime is nullable, so a row can exist with no rent-out time set, and it is not
        /// checked against FollowUpTime.
        /// </summary>
        public DateTime? RentOutTime { get; set; }
    }
}
