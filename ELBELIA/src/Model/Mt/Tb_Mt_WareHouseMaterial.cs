/*
 * Serializable Tb_Mt_WareHouseMaterial row with per-warehouse price, tax and SafeCount values for
 * one material.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_WareHouseMaterial.</summary>
    [Serializable]
    public class Tb_Mt_WareHouseMaterial
    {
        public string Id { get; set; }
        public string BuyMethod { get; set; }
        public string DepositPlace { get; set; }
        public string MaterialId { get; set; }
        public decimal? NoTaxPrice { get; set; }
        public decimal? Price { get; set; }
        /// <summary>
        /// Nullable decimal; nothing here compares it with any stock quantity.
        /// </summary>
        public decimal? SafeCount { get; set; }
        public decimal? Taxes { get; set; }
        public string WareHouseId { get; set; }
    }
}
