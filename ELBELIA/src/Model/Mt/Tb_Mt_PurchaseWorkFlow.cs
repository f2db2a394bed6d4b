/*
 * Serializable Tb_Mt_PurchaseWorkFlow row.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_PurchaseWorkFlow.</summary>
    [Serializable]
    public class Tb_Mt_PurchaseWorkFlow
    {
        public string Id { get; set; }
        public string TypeCode { get; set; }
        public string WorkFlowId { get; set; }
        /// <summary>
        /// StartMoney and EndMoney are independent nullable decimals; nothing here keeps StartMoney
        /// at or below EndMoney.
        /// </summary>
        public decimal? StartMoney { get; set; }
        public decimal? EndMoney { get; set; }
    }
}
