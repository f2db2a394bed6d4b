using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_Material.</summary>
    [Serializable]
    public class Tb_Mt_Material
    {
        public string Id { get; set; }
        public int? IsDelete { get; set; }
        public string Num { get; set; }
        public string Specification { get; set; }
    }
}
