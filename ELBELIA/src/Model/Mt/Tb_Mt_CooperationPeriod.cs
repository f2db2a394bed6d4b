/*
 * Serializable Tb_Mt_CooperationPeriod row.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_CooperationPeriod.</summary>
    [Serializable]
    public class Tb_Mt_CooperationPeriod
    {
        public string Id { get; set; }
        /// <summary>
        /// A string, not a DateTime?, so no date parsing or range check happens here; the same
        /// holds for StartDate.
        /// </summary>
        public string EndDate { get; set; }
        public int? IsDelete { get; set; }
        public string StartDate { get; set; }
        public string SupplierId { get; set; }
    }
}
