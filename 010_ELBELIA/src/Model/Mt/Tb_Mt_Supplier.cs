using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_Supplier.</summary>
    [Serializable]
    public class Tb_Mt_Supplier
    {
        public string Id { get; set; }
        public int? ExamineState { get; set; }
        public int? IsDelete { get; set; }
    }
}
