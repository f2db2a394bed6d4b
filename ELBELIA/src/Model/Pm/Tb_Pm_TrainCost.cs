/*
 * Holds one Tb_Pm_TrainCost row whose first property is CostId. TrainID is a string, with the same
 * name and type as Tb_Pm_TrainManage.TrainID.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_TrainCost.</summary>
    [Serializable]
    public class Tb_Pm_TrainCost
    {
        public string CostId { get; set; }
        public string AddID { get; set; }
        public string AddName { get; set; }
        public DateTime? CostTime { get; set; }
        public string TrainID { get; set; }
    }
}
