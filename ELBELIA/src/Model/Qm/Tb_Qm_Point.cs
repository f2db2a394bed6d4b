/*
 * Serializable data holder of a string Id, a nullable int IsDelete, and point and project name and
 * code strings, with no behavior.
 */
using System;

namespace ELBELIA.Model.Qm
{
    /// <summary>A row of table Tb_Qm_Point.</summary>
    [Serializable]
    public class Tb_Qm_Point
    {
        public string Id { get; set; }
        public int? IsDelete { get; set; }
        public string PointName { get; set; }
        public string ProjectCode { get; set; }
        public string ProjectName { get; set; }
    }
}
