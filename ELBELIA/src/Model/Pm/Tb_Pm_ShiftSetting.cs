/*
 * Holds one Tb_Pm_ShiftSetting row. IsDelete, Year and Month are strings here, unlike the int?
 * IsDelete on most other rows, so checks against them compare text.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_ShiftSetting.</summary>
    [Serializable]
    public class Tb_Pm_ShiftSetting
    {
        public string ShiftSettingID { get; set; }
        public DateTime? DelTime { get; set; }
        public string DelUserID { get; set; }
        public string DepCode { get; set; }
        public string IsDelete { get; set; }
        public string Month { get; set; }
        public string PersonID { get; set; }
        public string Year { get; set; }
    }
}
