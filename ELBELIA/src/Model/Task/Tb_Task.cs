/*
 * Holds one task row as settable properties; besides the fields of RepealReceiptsAudit_Task it
 * adds EndDate, IsDelete and PipeCode, all nullable, and EndDate - StartDate gives a TimeSpan?
 * that stays null while either date is unset.
 */
using System;

namespace ELBELIA.Model.Task
{
    /// <summary>A row of table Tb_Task.</summary>
    [Serializable]
    public class Tb_Task
    {
        public string Id { get; set; }
        public int? Amount { get; set; }
        public int? Curr { get; set; }
        public DateTime? EndDate { get; set; }
        public int? IsComplete { get; set; }
        public int? IsDelete { get; set; }
        public string MessageInfo { get; set; }
        public int? PipeCode { get; set; }
        public string SqlEx { get; set; }
        public DateTime? StartDate { get; set; }
        public string TaskName { get; set; }
        public string UserCode { get; set; }
    }
}
