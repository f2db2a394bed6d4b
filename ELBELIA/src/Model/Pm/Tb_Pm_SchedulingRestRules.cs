/*
 * Holds one Tb_Pm_SchedulingRestRules row. RestDay is decimal?, so fractional values such as 0.5
 * stay exact, and Sort and State are nullable ints. ShiftTypeID has the same string type as
 * Tb_Pm_ShiftType.ShiftTypeID.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_SchedulingRestRules.</summary>
    [Serializable]
    public class Tb_Pm_SchedulingRestRules
    {
        public string ID { get; set; }
        public string InputOperID { get; set; }
        public DateTime? InputTime { get; set; }
        public string Remarks { get; set; }
        public decimal? RestDay { get; set; }
        public string RestRules { get; set; }
        public string ShiftTypeID { get; set; }
        public int? Sort { get; set; }
        public int? State { get; set; }
    }
}
