/*
 * Serializable Tb_Mt_MaterialType row.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_MaterialType.</summary>
    [Serializable]
    public class Tb_Mt_MaterialType
    {
        public string Id { get; set; }
        public string CostCode { get; set; }
        public int? IsDelete { get; set; }
        public string Memo { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Nullable int, while SortCode beside it is a string, so numeric and text ordering apply
        /// to them respectively.
        /// </summary>
        public int? Sort { get; set; }
        public string SortCode { get; set; }
    }
}
