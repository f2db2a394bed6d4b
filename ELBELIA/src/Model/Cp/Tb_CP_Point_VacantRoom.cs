/*
 * Same shape as Tb_CP_Point_RenovationRoom: string keys and a nullable AddTime that stays null
 * until assigned.
 */
using System;

namespace ELBELIA.Model.Cp
{
    /// <summary>A row of table Tb_CP_Point_VacantRoom.</summary>
    [Serializable]
    public class Tb_CP_Point_VacantRoom
    {
        public string ID { get; set; }
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string BuildSnum { get; set; }
        public string CommID { get; set; }
    }
}
