/*
 * Serializable Tb_Mt_Inventory row made entirely of string properties, InventoryDate included, so
 * this class types, parses and checks no value.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_Inventory.</summary>
    [Serializable]
    public class Tb_Mt_Inventory
    {
        public string Id { get; set; }
        public string BussId { get; set; }
        public string CheckOutId { get; set; }
        public string DepCode { get; set; }
        /// <summary>
        /// Held as text, and nothing here ensures it is a valid date.
        /// </summary>
        public string InventoryDate { get; set; }
        public string InventoryNum { get; set; }
        public string Inventoryer { get; set; }
        public string Memo { get; set; }
        public string Originator { get; set; }
        public string Prisoner { get; set; }
        public string State { get; set; }
        public string StorageId { get; set; }
        public string TypeCode { get; set; }
        public string WareHouseId { get; set; }
    }
}
