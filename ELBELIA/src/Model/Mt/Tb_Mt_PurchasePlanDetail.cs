/*
 * Serializable Tb_Mt_PurchasePlanDetail row.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_PurchasePlanDetail.</summary>
    [Serializable]
    public class Tb_Mt_PurchasePlanDetail
    {
        public string Id { get; set; }
        /// <summary>
        /// Nullable decimal; no member compares it with PlanQuantity.
        /// </summary>
        public decimal? InCount { get; set; }
        public decimal? PlanQuantity { get; set; }
    }
}
