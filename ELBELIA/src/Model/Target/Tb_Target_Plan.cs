// ELBELIA Model class: a row of Tb_Target_Plan
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Target
{
    /// <summary>Row of table Tb_Target_Plan.</summary>
    [Serializable]
    public class Tb_Target_Plan
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        /// <summary>
        /// CommID and PlanYear are strings, so ordering by them is text order, in which "9" sorts
        /// after "10"; numeric order needs parsing. IsDelete below is int? and reads null until
        /// set.
        /// </summary>
        public string CommID { get; set; }
        public string ID { get; set; }
        public string OrganCode { get; set; }
        public string PlanYear { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        public string PlanEditUserCode { get; set; }
        public string Remark { get; set; }
        public int? IsDelete { get; set; }
        public string DelUserId { get; set; }
        public DateTime? DelTime { get; set; }
    }
}
