/*
 * Serializable Tb_Mt_InventoryDetail row.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_InventoryDetail.</summary>
    [Serializable]
    public class Tb_Mt_InventoryDetail
    {
        public string Id { get; set; }
        /// <summary>
        /// Loss and Overage are stored apart from BookQuantity and RealQuantity; no member derives
        /// one from the others.
        /// </summary>
        public decimal? Loss { get; set; }
        public decimal? Overage { get; set; }
        public string InventoryId { get; set; }
        public string MaterialId { get; set; }
        public decimal? BookQuantity { get; set; }
        public decimal? RealQuantity { get; set; }
        /// <summary>
        /// Nullable int flag, so null or any int can be stored.
        /// </summary>
        public int? IsCompensate { get; set; }
        public string Compensater { get; set; }
    }
}
