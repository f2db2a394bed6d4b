// ELBELIA Model class: a row of Tb_HSPR_RefundFeesApplyDetail
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_RefundFeesApplyDetail.</summary>
    [Serializable]
    public class Tb_HSPR_RefundFeesApplyDetail
    {
        public string BillsSign { get; set; }
        public int BusinessType { get; set; }
        /// <summary>
        /// Every amount here is a non-nullable decimal and reads 0 when unset; nothing in this
        /// class ties CanRefundAllAmount to ChargeAmount or LateFeeAmount.
        /// </summary>
        public decimal CanRefundAllAmount { get; set; }
        public decimal CanRefundLateFeeAmount { get; set; }
        public decimal ChargeAmount { get; set; }
        /// <summary>
        /// ChargeDate, FeesStateDate, FeesEndDate and FeeDueYearMonth are strings, so CreateDate is
        /// the only typed date, and it reads DateTime.MinValue when never set.
        /// </summary>
        public string ChargeDate { get; set; }
        /// <summary>
        /// CostID, CustID, FeesID, PrecID, RecdID, ReceID, RefundID and RoomID are plain longs that
        /// default to 0, so 0 cannot be told apart from an ID never assigned.
        /// </summary>
        public long CostID { get; set; }
        public string CostName { get; set; }
        public string CostType { get; set; }
        public DateTime CreateDate { get; set; }
        public long CustID { get; set; }
        public string FeeDueYearMonth { get; set; }
        public string FeesEndDate { get; set; }
        public long FeesID { get; set; }
        public string FeesStateDate { get; set; }
        public string ID { get; set; }
        public decimal LateFeeAmount { get; set; }
        public long PrecID { get; set; }
        public string RFAID { get; set; }
        public long RecdID { get; set; }
        public long ReceID { get; set; }
        public long RefundID { get; set; }
        public long RoomID { get; set; }
        public string RoomSign { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// The name is lower-case as it stands; like the other amounts it is a decimal that
        /// defaults to 0.
        /// </summary>
        public decimal isCanRefundAmount { get; set; }
    }
}
