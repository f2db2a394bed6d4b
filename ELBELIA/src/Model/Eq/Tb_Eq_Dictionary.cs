/*
 * Carries one dictionary row as serializable properties with no logic; IsDelete, the only
 * non-string member, is nullable and may be null.
 */
using System;

namespace ELBELIA.Model.Eq
{
    /// <summary>A row of table Tb_Eq_Dictionary.</summary>
    [Serializable]
    public class Tb_Eq_Dictionary
    {
        public string Id { get; set; }
        public string DType { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Sort { get; set; }
        public int? IsDelete { get; set; }
    }
}
