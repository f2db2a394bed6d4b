// ELBELIA Model class: a row of Tb_DivfManage_MerchantsFollowUp
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.DivfManage
{
    /// <summary>Row of table Tb_DivfManage_MerchantsFollowUp.</summary>
    [Serializable]
    public class Tb_DivfManage_MerchantsFollowUp
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string ID { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        public string OrganCode { get; set; }
        public string CommID { get; set; }
        /// <summary>
        /// MerchantsID has the same name and string type as MerchantsID on Tb_DivfManage_BlackList
        /// and the ID on Tb_DivfManage_Merchants.
        /// </summary>
        public string MerchantsID { get; set; }
        /// <summary>
        /// FollowUpStageID is a string key with no allowed values defined here.
        /// </summary>
        public string FollowUpStageID { get; set; }
        /// <summary>
        /// FollowUpTime is nullable and separate from AddTime, so it stays null unless set
        /// explicitly.
        /// </summary>
        public DateTime? FollowUpTime { get; set; }
        /// <summary>
        /// ConnectPeople, ConnectPost and ConnectPhone are free text with no format checks.
        /// </summary>
        public string ConnectPeople { get; set; }
        public string ConnectPost { get; set; }
        public string ConnectPhone { get; set; }
        /// <summary>
        /// Content and Propose are free text of any length this class allows.
        /// </summary>
        public string Content { get; set; }
        public string Propose { get; set; }
        /// <summary>
        /// Text, so ordering by Sort is lexical.
        /// </summary>
        public string Sort { get; set; }
        public int? IsDelete { get; set; }
    }
}
