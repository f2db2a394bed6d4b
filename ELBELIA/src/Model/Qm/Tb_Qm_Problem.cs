/*
 * Serializable data holder of two strings and a nullable int, with no behavior or validation.
 */
using System;

namespace ELBELIA.Model.Qm
{
    /// <summary>A row of table Tb_Qm_Problem.</summary>
    [Serializable]
    public class Tb_Qm_Problem
    {
        public string Id { get; set; }
        public string ProblemType { get; set; }
        public int? IsDelete { get; set; }
    }
}
