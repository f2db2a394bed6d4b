/*
 * Holds one Tb_Mt_Allocation row as public auto-properties with no checks, so any value, null
 * included, is stored as set.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_Allocation.</summary>
    [Serializable]
    public class Tb_Mt_Allocation
    {
        public string Id { get; set; }
        /// <summary>
        /// Nullable, so a missing date stays null instead of DateTime.MinValue.
        /// </summary>
        public DateTime? CheckOutDate { get; set; }
        public string CheckOutNum { get; set; }
        public string InWareHouseId { get; set; }
        public string Memo { get; set; }
        public string Originator { get; set; }
        public string OutWareHouseId { get; set; }
        public string ReceiptSign { get; set; }
        public string State { get; set; }
        public DateTime? StorageDate { get; set; }
        public string StorageNum { get; set; }
    }
}
