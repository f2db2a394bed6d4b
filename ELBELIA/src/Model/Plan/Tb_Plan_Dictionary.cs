/*
 * Serializable Tb_Plan_Dictionary row with an Id, a DType, a Name and a nullable int IsDelete
 * flag.
 */
using System;

namespace ELBELIA.Model.Plan
{
    /// <summary>A row of table Tb_Plan_Dictionary.</summary>
    [Serializable]
    public class Tb_Plan_Dictionary
    {
        public string Id { get; set; }
        public string DType { get; set; }
        public string Name { get; set; }
        public int? IsDelete { get; set; }
    }
}
