/*
 * Holds one row of Tb_WorkFlow_BussList as settable properties with no logic. Id,
 * Tb_WorkFlow_FlowSort_InfoId and WorkStartDate are nullable, so NULL columns stay null, and
 * Serializable lets the runtime serializers copy it.
 */
using System;

namespace ELBELIA.Model.WorkFlow
{
    /// <summary>A row of table Tb_WorkFlow_BussList.</summary>
    [Serializable]
    public class Tb_WorkFlow_BussList
    {
        public int? Id { get; set; }
        public string BType { get; set; }
        public string BussId { get; set; }
        public string ClassName { get; set; }
        public string Memo { get; set; }
        public string OriginatorCode { get; set; }
        public int? Tb_WorkFlow_FlowSort_InfoId { get; set; }
        public string TitleName { get; set; }
        public string UserCode { get; set; }
        public DateTime? WorkStartDate { get; set; }
    }
}
