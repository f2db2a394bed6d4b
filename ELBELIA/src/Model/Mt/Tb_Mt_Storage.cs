/*
 * Serializable Tb_Mt_Storage row of string keys and codes plus one nullable ReceiptDate, all
 * stored without validation.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_Storage.</summary>
    [Serializable]
    public class Tb_Mt_Storage
    {
        public string Id { get; set; }
        public string AllocationId { get; set; }
        public string InventoryId { get; set; }
        public string Memo { get; set; }
        public string Originator { get; set; }
        /// <summary>
        /// Null when no receipt date is set; the only member here that is not a string.
        /// </summary>
        public DateTime? ReceiptDate { get; set; }
        public string ReceiptSign { get; set; }
        public string State { get; set; }
        public string StorageType { get; set; }
        public string WareHouseId { get; set; }
    }
}
