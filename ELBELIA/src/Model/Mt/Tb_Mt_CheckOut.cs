/*
 * Serializable Tb_Mt_CheckOut row of string keys and codes plus one nullable date, each stored
 * exactly as set with no validation.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_CheckOut.</summary>
    [Serializable]
    public class Tb_Mt_CheckOut
    {
        public string Id { get; set; }
        public string AllocationId { get; set; }
        public string CheckOutType { get; set; }
        public string DepCode { get; set; }
        public string InventoryId { get; set; }
        public string Memo { get; set; }
        public string Originator { get; set; }
        /// <summary>
        /// The only DateTime? in this class; every other member is a string.
        /// </summary>
        public DateTime? ReceiptDate { get; set; }
        public string ReceiptSign { get; set; }
        public string State { get; set; }
        public string WareHouseId { get; set; }
    }
}
