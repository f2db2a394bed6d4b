/*
 * Carries one row as string ids, nullable timestamps and a nullable int IsDelete, all settable
 * auto-properties with no validation.
 */
using System;

namespace ELBELIA.Model.Cp
{
    /// <summary>A row of table Tb_CP_RiskLevel.</summary>
    [Serializable]
    public class Tb_CP_RiskLevel
    {
        public string ID { get; set; }
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public DateTime? OperationTime { get; set; }
        public string OperationUserId { get; set; }
        public string Level { get; set; }
        /// <summary>
        /// Sort is a string, so ordering by it compares text: "10" comes before "9".
        /// </summary>
        public string Sort { get; set; }
        public int? IsDelete { get; set; }
        public string DelUserId { get; set; }
        public DateTime? DelTime { get; set; }
    }
}
