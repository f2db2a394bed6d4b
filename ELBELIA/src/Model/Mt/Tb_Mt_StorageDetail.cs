/*
 * Serializable Tb_Mt_StorageDetail row holding taxed and untaxed prices, amounts and quantities as
 * separate nullable decimals.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_StorageDetail.</summary>
    [Serializable]
    public class Tb_Mt_StorageDetail
    {
        public string Id { get; set; }
        /// <summary>
        /// Stored as given; no member computes Amount, NoTaxAmount or Taxes from the prices and
        /// Quantity.
        /// </summary>
        public decimal? Amount { get; set; }
        public decimal? CheckOut { get; set; }
        public string MaterialId { get; set; }
        public decimal? NoTaxAmount { get; set; }
        public decimal? NoTaxPrice { get; set; }
        public decimal? Price { get; set; }
        public string PurchaseDetailId { get; set; }
        public string PurchasePlanDetailid { get; set; }
        public decimal? PurchasePrice { get; set; }
        public decimal? Quantity { get; set; }
        public string StorageId { get; set; }
        public decimal? Taxes { get; set; }
    }
}
