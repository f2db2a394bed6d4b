/*
 * Carries one row keyed by the string RuleId, with SysStandId as a string and WorkDays held as
 * text.
 */
using System;

namespace ELBELIA.Model.Cp
{
    /// <summary>A row of table Tb_CP_SysStandardRule.</summary>
    [Serializable]
    public class Tb_CP_SysStandardRule
    {
        public string RuleId { get; set; }
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public DateTime? DelTime { get; set; }
        public string DelUserId { get; set; }
        public int? IsDelete { get; set; }
        public string SysStandId { get; set; }
        /// <summary>
        /// Stored as a string, not a number, so any day arithmetic needs a parse first and fails on
        /// non-numeric text.
        /// </summary>
        public string WorkDays { get; set; }
    }
}
