/*
 * Holds one row of Tb_WorkFlow_RelationWorkFlowList as settable properties; only IsDelete is
 * nullable, and WorkStartDate is kept as a string.
 */
using System;

namespace ELBELIA.Model.WorkFlow
{
    /// <summary>A row of table Tb_WorkFlow_RelationWorkFlowList.</summary>
    [Serializable]
    public class Tb_WorkFlow_RelationWorkFlowList
    {
        public string Id { get; set; }
        public int? IsDelete { get; set; }
        public string LoginName { get; set; }
        public string RelationId { get; set; }
        public string UrlTitle { get; set; }
        public string WorkStartDate { get; set; }
    }
}
