/*
 * Serializable Tb_Mt_WareHouse row.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_WareHouse.</summary>
    [Serializable]
    public class Tb_Mt_WareHouse
    {
        public string Id { get; set; }
        /// <summary>
        /// Nullable, so null and zero are distinct values here.
        /// </summary>
        public decimal? PurchaseLimit { get; set; }
        public string SortCode { get; set; }
        /// <summary>
        /// Nullable int flag.
        /// </summary>
        public int? IsDelete { get; set; }
    }
}
