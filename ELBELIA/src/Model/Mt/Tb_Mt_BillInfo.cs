/*
 * Serializable Tb_Mt_BillInfo row whose flags are nullable ints, not bools, so a flag can be null
 * or any int and no member limits it to 0 or 1.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_BillInfo.</summary>
    [Serializable]
    public class Tb_Mt_BillInfo
    {
        public string Id { get; set; }
        public int? IsDelete { get; set; }
        public int? IsPayment { get; set; }
        public string StorageId { get; set; }
    }
}
