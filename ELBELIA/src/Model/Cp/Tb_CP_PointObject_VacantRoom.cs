/*
 * Carries one row as four string auto-properties, each null until set, with no checks on any
 * value.
 */
using System;

namespace ELBELIA.Model.Cp
{
    /// <summary>A row of table Tb_CP_PointObject_VacantRoom.</summary>
    [Serializable]
    public class Tb_CP_PointObject_VacantRoom
    {
        public string ID { get; set; }
        public string BuildSnum { get; set; }
        public string CommID { get; set; }
        public string SysObjId { get; set; }
    }
}
