// ELBELIA Model class: a row of Tb_DivfManage_BlackList
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.DivfManage
{
    /// <summary>Row of table Tb_DivfManage_BlackList.</summary>
    [Serializable]
    public class Tb_DivfManage_BlackList
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        /// <summary>
        /// HandleTime and HandleUserID are nullable or null until set, independent of AddTime and
        /// AddUserId.
        /// </summary>
        public DateTime? HandleTime { get; set; }
        public string HandleUserID { get; set; }
        public string ID { get; set; }
        /// <summary>
        /// IsHistory is a string while IsDelete is an int?, so the two flags need different
        /// comparisons.
        /// </summary>
        public string IsHistory { get; set; }
        public string Reason { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// Same name and string type as MerchantsID on Tb_DivfManage_MerchantsFollowUp.
        /// </summary>
        public string MerchantsID { get; set; }
        public string Type { get; set; }
        public string OrganCode { get; set; }
        /// <summary>
        /// Null, 0 and other values are all distinct states of this int?.
        /// </summary>
        public int? IsDelete { get; set; }
        public string DelUserId { get; set; }
        public DateTime? DelTime { get; set; }
    }
}
