/*
 * Serializable data holder of four strings and a nullable int. Sort is a string, so ordering by it
 * compares text, for example "10" before "9".
 */
using System;

namespace ELBELIA.Model.Qm
{
    /// <summary>A row of table Tb_Qm_TaskLevel.</summary>
    [Serializable]
    public class Tb_Qm_TaskLevel
    {
        public string Id { get; set; }
        public string TaskRoleId { get; set; }
        public string CheckRoleId { get; set; }
        public string Sort { get; set; }
        public int? IsDelete { get; set; }
    }
}
