// ELBELIA Model class: a row of Tb_Renting_PotentialCustomers_Assign
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Renting
{
    /// <summary>Row of table Tb_Renting_PotentialCustomers_Assign.</summary>
    [Serializable]
    public class Tb_Renting_PotentialCustomers_Assign
    {
        /// <summary>
        /// AddTime and AssignTime are non-nullable DateTime, so an unset value is
        /// DateTime.MinValue, unlike the nullable times in Tb_Renting_PotentialCustomers.
        /// </summary>
        public DateTime AddTime { get; set; }
        public string AddUserId { get; set; }
        public string AssignRemark { get; set; }
        public DateTime AssignTime { get; set; }
        public string AssignUserCode { get; set; }
        public string DistributorLevel_ZJ { get; set; }
        public string FollowUpUserCode { get; set; }
        public string ID { get; set; }
        /// <summary>
        /// IsDelete is a non-nullable int, so a new row reads 0 until it is set.
        /// </summary>
        public int IsDelete { get; set; }
        public string PotentialCustomersID { get; set; }
    }
}
