/*
 * Holds one task row as settable properties; with the int? fields Amount and Curr, Curr * 100 /
 * Amount gives 25 for 30 and 120, gives null if either is unset, and throws when Amount is 0.
 */
using System;

namespace ELBELIA.Model.Task
{
    /// <summary>A row of table RepealReceiptsAudit_Task.</summary>
    [Serializable]
    public class RepealReceiptsAudit_Task
    {
        public string Id { get; set; }
        public int? Amount { get; set; }
        public int? Curr { get; set; }
        public int? IsComplete { get; set; }
        public string MessageInfo { get; set; }
        public string SqlEx { get; set; }
        public DateTime? StartDate { get; set; }
        public string TaskName { get; set; }
        public string UserCode { get; set; }
    }
}
