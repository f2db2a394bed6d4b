// ELBELIA Model class: a row of Tb_Key_Record
using System;
using System.Collections.Generic;

namespace ELBELIA.Model
{
    /// <summary>Row of table Tb_Key_Record.</summary>
    [Serializable]
    public class Tb_Key_Record
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string ID { get; set; }
        /// <summary>
        /// KeyInfoID has the same string type as Tb_Key_KeyInfo.ID, but this class does not enforce
        /// any link between them.
        /// </summary>
        public string KeyInfoID { get; set; }
        public string OptUserName { get; set; }
        public string RecordState { get; set; }
        public string Relationship { get; set; }
        public string Type { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        public string UserName { get; set; }
        public string CommID { get; set; }
        public string CustID { get; set; }
        public string RoomID { get; set; }
        /// <summary>
        /// OptDate is DateTime?, and RecordState and Type are free strings, so this class requires
        /// neither a date nor a kind of step to be set.
        /// </summary>
        public DateTime? OptDate { get; set; }
        public int? IsDelete { get; set; }
        public string DelUserId { get; set; }
        public DateTime? DelTime { get; set; }
    }
}
