/*
 * Holds one Tb_Pm_BuildProgressCount row with two nullable int counters; nothing here keeps
 * NowCount within TotalCount.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_BuildProgressCount.</summary>
    [Serializable]
    public class Tb_Pm_BuildProgressCount
    {
        public string Id { get; set; }
        public int? NowCount { get; set; }
        public string PersonId { get; set; }
        public int? TotalCount { get; set; }
    }
}
