/*
 * Carries one row as string keys plus a nullable AddTime, so an unset time stays null rather than
 * DateTime.MinValue.
 */
using System;

namespace ELBELIA.Model.Cp
{
    /// <summary>A row of table Tb_CP_Point_RenovationRoom.</summary>
    [Serializable]
    public class Tb_CP_Point_RenovationRoom
    {
        public string ID { get; set; }
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string BuildSnum { get; set; }
        public string CommID { get; set; }
    }
}
