/*
 * Holds one Tb_QM_Dictionary row. It has the properties of Tb_Pm_Dictionary plus a string Sort and
 * a nullable int IsDelete.
 */
using System;

namespace ELBELIA.Model.Qm
{
    /// <summary>A row of table Tb_QM_Dictionary.</summary>
    [Serializable]
    public class Tb_QM_Dictionary
    {
        public string Id { get; set; }
        public string DType { get; set; }
        public string Name { get; set; }
        public string Sort { get; set; }
        public int? IsDelete { get; set; }
    }
}
