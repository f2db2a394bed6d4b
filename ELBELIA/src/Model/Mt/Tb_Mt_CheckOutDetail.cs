/*
 * Serializable Tb_Mt_CheckOutDetail row.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_CheckOutDetail.</summary>
    [Serializable]
    public class Tb_Mt_CheckOutDetail
    {
        public string Id { get; set; }
        /// <summary>
        /// Amount, Price and Quantity are independent nullable decimals; no member derives Amount
        /// from Price times Quantity.
        /// </summary>
        public decimal? Amount { get; set; }
        public string CheckOutId { get; set; }
        public string MaterialId { get; set; }
        public decimal? Price { get; set; }
        public decimal? Quantity { get; set; }
        public string StorageDetailId { get; set; }
    }
}
