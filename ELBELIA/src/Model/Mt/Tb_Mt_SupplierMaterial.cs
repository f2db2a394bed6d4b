/*
 * Serializable Tb_Mt_SupplierMaterial row.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_SupplierMaterial.</summary>
    [Serializable]
    public class Tb_Mt_SupplierMaterial
    {
        public string Id { get; set; }
        public string MaterialId { get; set; }
        /// <summary>
        /// NoTaxPrice, Price and Taxes are set independently; no member derives one from the other
        /// two.
        /// </summary>
        public decimal? NoTaxPrice { get; set; }
        public string PeriodId { get; set; }
        public decimal? Price { get; set; }
        public int? PricingNum { get; set; }
        public decimal? Taxes { get; set; }
    }
}
