/*
 * Serializable Tb_Mt_Store row with a MaterialId, a WareHouseId and a nullable Quantity, none of
 * them checked.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_Store.</summary>
    [Serializable]
    public class Tb_Mt_Store
    {
        public string Id { get; set; }
        public string MaterialId { get; set; }
        public decimal? Quantity { get; set; }
        public string WareHouseId { get; set; }
    }
}
