// ELBELIA Model class: a row of Tb_CM_PayApproval
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_PayApproval.</summary>
    [Serializable]
    public class Tb_CM_PayApproval
    {
        /// <summary>
        /// Amount and PayMoney are strings, so any arithmetic on them needs parsing first, and a
        /// value that does not parse will fail at that step.
        /// </summary>
        public string Amount { get; set; }
        public int IsTransact { get; set; }
        public string PayMoney { get; set; }
        public string PayType { get; set; }
        public string Payer { get; set; }
        public string Statue { get; set; }
        public string Transactor { get; set; }
        /// <summary>
        /// TransactorTime is non-nullable, so it reads DateTime.MinValue when not set.
        /// </summary>
        public DateTime TransactorTime { get; set; }
        public string PayId { get; set; }
    }
}
