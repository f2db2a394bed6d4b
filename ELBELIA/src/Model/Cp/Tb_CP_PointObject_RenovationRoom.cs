/*
 * Holds one row's BuildSnum and SysObjId as plain string auto-properties that can be serialized.
 */
using System;

namespace ELBELIA.Model.Cp
{
    /// <summary>A row of table Tb_CP_PointObject_RenovationRoom.</summary>
    [Serializable]
    public class Tb_CP_PointObject_RenovationRoom
    {
        public string BuildSnum { get; set; }
        public string SysObjId { get; set; }
    }
}
