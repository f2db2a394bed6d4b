/*
 * Holds one Tb_Pm_TrainManageSubtabulation row. TrainID has the same name and string type as on
 * Tb_Pm_TrainManage. Cost, FreePeriod and TrainClassHours are strings, so totals need parsing,
 * while IsQualified and IsDelete are int?.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_TrainManageSubtabulation.</summary>
    [Serializable]
    public class Tb_Pm_TrainManageSubtabulation
    {
        public string Id { get; set; }
        public string Achievenment { get; set; }
        public string Cost { get; set; }
        public string FreePeriod { get; set; }
        public int? IsDelete { get; set; }
        public int? IsQualified { get; set; }
        public string LecturerPerformance { get; set; }
        public string PId { get; set; }
        public string Remarks { get; set; }
        public string TrainClassHours { get; set; }
        public string TrainID { get; set; }
    }
}
