/*
 * Holds one Tb_Pm_TrainManage row whose first property is TrainID. ActualTrainClassHours is a
 * string. TrainStartDate and TrainEndDate are independent DateTime? values, with no order enforced
 * between them.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_TrainManage.</summary>
    [Serializable]
    public class Tb_Pm_TrainManage
    {
        public string TrainID { get; set; }
        public string ActualTrainClassHours { get; set; }
        public string CoursewareType { get; set; }
        public int? IsDelete { get; set; }
        public string PersonListID { get; set; }
        public DateTime? TrainEndDate { get; set; }
        public string TrainObject { get; set; }
        public string TrainPID { get; set; }
        public DateTime? TrainStartDate { get; set; }
    }
}
