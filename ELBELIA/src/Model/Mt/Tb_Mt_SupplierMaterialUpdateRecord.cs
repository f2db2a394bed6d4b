/*
 * Serializable Tb_Mt_SupplierMaterialUpdateRecord row pairing prices with a SupplierMaterialId, an
 * UpdateTime and an UpdateUserCode.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_SupplierMaterialUpdateRecord.</summary>
    [Serializable]
    public class Tb_Mt_SupplierMaterialUpdateRecord
    {
        public string Id { get; set; }
        public decimal? NoTaxPrice { get; set; }
        public decimal? Price { get; set; }
        public string SupplierMaterialId { get; set; }
        public decimal? Taxes { get; set; }
        /// <summary>
        /// Null when no time is set.
        /// </summary>
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserCode { get; set; }
    }
}
