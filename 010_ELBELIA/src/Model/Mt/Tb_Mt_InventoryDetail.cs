using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_InventoryDetail.</summary>
    [Serializable]
    public class Tb_Mt_InventoryDetail
    {
        public string Id { get; set; }
        public decimal? Loss { get; set; }
        public decimal? Overage { get; set; }
    }
}
