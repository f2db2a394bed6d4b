/*
 * Serializable data holder with a string Id, FullMarks and IsPointByPointScanning as nullable
 * ints, and a string SettingMode.
 */
using System;

namespace ELBELIA.Model.Qm
{
    /// <summary>A row of table Tb_Qm_TaskParameterSetting.</summary>
    [Serializable]
    public class Tb_Qm_TaskParameterSetting
    {
        public string Id { get; set; }
        public int? FullMarks { get; set; }
        public int? IsPointByPointScanning { get; set; }
        public string SettingMode { get; set; }
    }
}
