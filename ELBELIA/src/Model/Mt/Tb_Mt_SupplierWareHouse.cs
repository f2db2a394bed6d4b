/*
 * Serializable Tb_Mt_SupplierWareHouse row pairing a SupplierId with a WareHouseId, both unchecked
 * strings.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_SupplierWareHouse.</summary>
    [Serializable]
    public class Tb_Mt_SupplierWareHouse
    {
        public string Id { get; set; }
        public string SupplierId { get; set; }
        public string WareHouseId { get; set; }
    }
}
