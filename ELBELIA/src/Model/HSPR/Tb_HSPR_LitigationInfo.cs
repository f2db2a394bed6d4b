// ELBELIA Model class: a row of Tb_HSPR_LitigationInfo
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_LitigationInfo.</summary>
    [Serializable]
    public class Tb_HSPR_LitigationInfo
    {
        public int CommID { get; set; }
        public string LitigationID { get; set; }
        /// <summary>
        /// OperatingTime is nullable and stays null until it is set, whereas CommID defaults to 0.
        /// </summary>
        public DateTime? OperatingTime { get; set; }
        public string Operator { get; set; }
        public string OrganCode { get; set; }
        public string Defendant { get; set; }
        public string Plaintiff { get; set; }
        public string AcceptingAgency { get; set; }
        public string CaseProgress { get; set; }
        /// <summary>
        /// CaseNo and the other case fields are free strings; nothing here checks their format or
        /// that a number is unique.
        /// </summary>
        public string CaseNo { get; set; }
        /// <summary>
        /// RoomId is text here, so matching it against numeric room IDs elsewhere needs a
        /// conversion.
        /// </summary>
        public string RoomId { get; set; }
    }
}
