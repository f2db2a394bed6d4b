// ELBELIA Model class: a row of Tb_Reno_Renovation
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Reno
{
    /// <summary>Row of table Tb_Reno_Renovation.</summary>
    [Serializable]
    public class Tb_Reno_Renovation
    {
        public DateTime AddDate { get; set; }
        public string AddUserID { get; set; }
        public string AuditState { get; set; }
        public string CommID { get; set; }
        public DateTime EditDate { get; set; }
        public string EditUserID { get; set; }
        public string ID { get; set; }
        public string QRCode { get; set; }
        public DateTime RenovationChangeDate { get; set; }
        public string RenovationChangeReason { get; set; }
        public string RoomID { get; set; }
    }
}
