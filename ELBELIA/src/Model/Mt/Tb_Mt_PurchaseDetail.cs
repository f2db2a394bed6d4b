/*
 * Serializable Tb_Mt_PurchaseDetail row.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_PurchaseDetail.</summary>
    [Serializable]
    public class Tb_Mt_PurchaseDetail
    {
        public string Id { get; set; }
        /// <summary>
        /// Nullable; nothing here keeps InCount within Quantity.
        /// </summary>
        public decimal? InCount { get; set; }
        public decimal? Quantity { get; set; }
    }
}
