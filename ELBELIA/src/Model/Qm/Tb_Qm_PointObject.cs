/*
 * Serializable data holder that pairs a PointId with an ObjId as plain strings, plus a nullable
 * IsDelete, with no logic.
 */
using System;

namespace ELBELIA.Model.Qm
{
    /// <summary>A row of table Tb_Qm_PointObject.</summary>
    [Serializable]
    public class Tb_Qm_PointObject
    {
        public string Id { get; set; }
        public int? IsDelete { get; set; }
        public string ObjId { get; set; }
        public string PointId { get; set; }
    }
}
