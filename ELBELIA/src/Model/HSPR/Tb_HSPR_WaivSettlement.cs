// ELBELIA Model class: a row of Tb_HSPR_WaivSettlement
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_WaivSettlement.</summary>
    [Serializable]
    public class Tb_HSPR_WaivSettlement
    {
        /// <summary>
        /// BefourMoney, ThisMoney and LastMoney are independent decimals that default to 0; nothing
        /// here derives one from the others.
        /// </summary>
        public decimal BefourMoney { get; set; }
        public int CommID { get; set; }
        public decimal LastMoney { get; set; }
        public string Memo { get; set; }
        public DateTime SettlementDate { get; set; }
        /// <summary>
        /// A non-nullable Guid, so a new instance holds Guid.Empty until a key is assigned.
        /// </summary>
        public Guid SettlementID { get; set; }
        public decimal ThisMoney { get; set; }
        public long WaivID { get; set; }
    }
}
