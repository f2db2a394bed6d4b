/*
 * Serializable data holder of four settable properties, three strings and a nullable int, with no
 * logic or checks.
 */
using System;

namespace ELBELIA.Model.Qm
{
    /// <summary>A row of table Tb_Qm_Object.</summary>
    [Serializable]
    public class Tb_Qm_Object
    {
        public string Id { get; set; }
        public string ObjName { get; set; }
        public string Sort { get; set; }
        public int? IsDelete { get; set; }
    }
}
