/*
 * Serializable Tb_Mt_AllocationDetail row whose members neither check nor convert values.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_AllocationDetail.</summary>
    [Serializable]
    public class Tb_Mt_AllocationDetail
    {
        public string MaterialId { get; set; }
        /// <summary>
        /// Null when no quantity is set.
        /// </summary>
        public decimal? Quantity { get; set; }
        public string StorageDetailId { get; set; }
    }
}
