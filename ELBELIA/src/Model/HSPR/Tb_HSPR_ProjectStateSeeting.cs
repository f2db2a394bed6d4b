// ELBELIA Model class: a row of Tb_HSPR_ProjectStateSeeting
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_ProjectStateSeeting.</summary>
    [Serializable]
    public class Tb_HSPR_ProjectStateSeeting
    {
        /// <summary>
        /// Fields match the compliance-type setting row: nullable add and update times, and DelTime
        /// held as a string.
        /// </summary>
        public DateTime? AddTime { get; set; }
        public string AddUserCode { get; set; }
        public string ID { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserCode { get; set; }
        public string AddUserId { get; set; }
        public string DelTime { get; set; }
        public string DelUserCode { get; set; }
        public int? IsDelete { get; set; }
        public string ParentID { get; set; }
        /// <summary>
        /// Sort is a string, so ordering by it is textual unless it is converted: "10" comes before
        /// "9" in ordinal order.
        /// </summary>
        public string Sort { get; set; }
    }
}
