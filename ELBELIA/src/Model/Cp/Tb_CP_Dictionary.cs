/*
 * Holds one dictionary entry as settable properties: an Id, a type string, a name, a string sort
 * key and a nullable delete flag.
 */
using System;

namespace ELBELIA.Model.Cp
{
    /// <summary>A row of table Tb_CP_Dictionary.</summary>
    [Serializable]
    public class Tb_CP_Dictionary
    {
        public string Id { get; set; }
        public string DType { get; set; }
        public string Name { get; set; }
        public string Sort { get; set; }
        public int? IsDelete { get; set; }
    }
}
