// ELBELIA Model class: a row of Tb_Reno_Renovation
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Reno
{
    /// <summary>Row of table Tb_Reno_Renovation.</summary>
    [Serializable]
    public class Tb_Reno_Renovation
    {
        public DateTime? AddDate { get; set; }
        public string AddUserID { get; set; }
        /// <summary>
        /// AuditState and RenovationState are strings rather than enums, so any state test is a
        /// text comparison and nothing here restricts their values.
        /// </summary>
        public string AuditState { get; set; }
        public string CommID { get; set; }
        public DateTime? EditDate { get; set; }
        public string EditUserID { get; set; }
        public string ID { get; set; }
        public string QRCode { get; set; }
        public DateTime? RenovationChangeDate { get; set; }
        public string RenovationChangeReason { get; set; }
        public string RoomID { get; set; }
        public string CustID { get; set; }
        public string LicenceNum { get; set; }
        public string BuildCompany { get; set; }
        public string RenovationState { get; set; }
        /// <summary>
        /// StartDate, EstimateEndDate and ActualCompleteDate are all nullable and are not checked
        /// against each other.
        /// </summary>
        public DateTime? StartDate { get; set; }
        public DateTime? EstimateEndDate { get; set; }
        public DateTime? ActualCompleteDate { get; set; }
        /// <summary>
        /// CostTotalSum is a stored nullable decimal. Nothing here recomputes it from Tb_Reno_Fees
        /// rows, whose FeesID is a nullable long.
        /// </summary>
        public decimal? CostTotalSum { get; set; }
        /// <summary>
        /// IsDelete, DelUserID and DelDate are nullable and independent.
        /// </summary>
        public int? IsDelete { get; set; }
        public string DelUserID { get; set; }
        public DateTime? DelDate { get; set; }
    }
}
