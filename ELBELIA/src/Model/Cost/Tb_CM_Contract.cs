// ELBELIA Model class: a row of Tb_CM_Contract
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_Contract.</summary>
    [Serializable]
    public class Tb_CM_Contract
    {
        public string CId { get; set; }
        public string ClosePerson { get; set; }
        public string CloseReason { get; set; }
        public DateTime? CloseTime { get; set; }
        /// <summary>
        /// ContractMoney and ContractPayedMoney are non-nullable decimals that default to 0, and
        /// the class enforces no relation between the two amounts.
        /// </summary>
        public decimal ContractMoney { get; set; }
        public string ContractNo { get; set; }
        public decimal ContractPayedMoney { get; set; }
        /// <summary>
        /// IsClose is a plain int while IsDelete and IsSettleAccounts are nullable, so an unset
        /// IsClose reads 0 but the other two read null.
        /// </summary>
        public int IsClose { get; set; }
        public int? IsDelete { get; set; }
        public string StartPerson { get; set; }
        public DateTime? StartTime { get; set; }
        public string Statue { get; set; }
        public string DepCode { get; set; }
        public string Principal { get; set; }
        public string ContractName { get; set; }
        public string ContractType { get; set; }
        public string SignedType { get; set; }
        public string SupplierId { get; set; }
        public string ContractPeriod { get; set; }
        public int? IsSettleAccounts { get; set; }
        public string OtherUnit { get; set; }
        public string CommId { get; set; }
        /// <summary>
        /// ContractBegin and ContractEnd are nullable DateTimes with no check that the begin comes
        /// before the end, and ContractPeriod is held separately as a string.
        /// </summary>
        public DateTime? ContractBegin { get; set; }
        public DateTime? ContractEnd { get; set; }
    }
}
