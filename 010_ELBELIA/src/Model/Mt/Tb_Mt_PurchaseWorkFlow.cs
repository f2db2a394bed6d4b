using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_PurchaseWorkFlow.</summary>
    [Serializable]
    public class Tb_Mt_PurchaseWorkFlow
    {
        public string Id { get; set; }
    }
}
