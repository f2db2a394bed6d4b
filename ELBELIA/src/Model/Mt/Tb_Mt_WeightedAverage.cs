using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_WeightedAverage.</summary>
    [Serializable]
    public class Tb_Mt_WeightedAverage
    {
        public decimal? Price { get; set; }
    }
}
