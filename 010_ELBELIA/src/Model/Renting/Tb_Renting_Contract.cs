// ELBELIA Model class: a row of Tb_Renting_Contract
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Renting
{
    /// <summary>Row of table Tb_Renting_Contract.</summary>
    [Serializable]
    public class Tb_Renting_Contract
    {
        public DateTime AddTime { get; set; }
        public string AddUserId { get; set; }
        public string AuditStatus { get; set; }
        public int IsDelete { get; set; }
        public string OrganCode { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        public DateTime WorkStartDate { get; set; }
        public string WorkStartUserCode { get; set; }
        public string DelTime { get; set; }
        public string DelUserId { get; set; }
        public string ID { get; set; }
        public string SignUpAddress { get; set; }
        public string SignUpTime { get; set; }
    }
}
