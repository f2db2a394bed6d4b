/*
 * Holds one Tb_Pm_ShiftType row using auto-properties only. Each named time (work, closing, late
 * shift, night shift and on-duty region) comes as a string value plus string begin and end bounds.
 * The cross-day and region switches are nullable ints. No time parsing or range check happens
 * here.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_ShiftType.</summary>
    [Serializable]
    public class Tb_Pm_ShiftType
    {
        public string ShiftTypeID { get; set; }
        public DateTime? AddTime { get; set; }
        public string AddUserID { get; set; }
        public string ClosingTime { get; set; }
        public string ClosingTimeRegionBeginTime { get; set; }
        public string ClosingTimeRegionEndTime { get; set; }
        public string DelUserID { get; set; }
        /// <summary>
        /// IsClosingCrossDay and IsNightShiftgCrossDay are int?, so a null is distinct from 0, and
        /// callers must choose how to treat it.
        /// </summary>
        public int? IsClosingCrossDay { get; set; }
        /// <summary>
        /// IsDelete is a string here, as in Tb_Pm_ShiftSetting, rather than the int? used by most
        /// rows.
        /// </summary>
        public string IsDelete { get; set; }
        public int? IsNightShiftgCrossDay { get; set; }
        public int? IsOndutyRegion { get; set; }
        public int? IsOndutyRegionDay { get; set; }
        public string LateShiftTime { get; set; }
        public string LateShiftTimeRegionBeginTime { get; set; }
        public string LateShiftTimeRegionEndTime { get; set; }
        public decimal? LongWorkingTime { get; set; }
        public string NightShiftTime { get; set; }
        public string NightShiftTimeRegionBeginTime { get; set; }
        public string NightShiftTimeRegionEndTime { get; set; }
        public string OndutyRegionTime { get; set; }
        public string OndutyRegionTimeBeginTime { get; set; }
        public string OndutyRegionTimeEndTime { get; set; }
        public string PunchingRules { get; set; }
        public string Remarks { get; set; }
        public string ShiftName { get; set; }
        public string Sort { get; set; }
        public string WorkTime { get; set; }
        public string WorkTimeRegionBeginTime { get; set; }
        public string WorkTimeRegionEndTime { get; set; }
    }
}
