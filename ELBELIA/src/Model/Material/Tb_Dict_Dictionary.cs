// ELBELIA Model class: a row of Tb_Dict_Dictionary
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Material
{
    /// <summary>Row of table Tb_Dict_Dictionary.</summary>
    [Serializable]
    public class Tb_Dict_Dictionary
    {
        public string Id { get; set; }
        public int? IsDelete { get; set; }
        public string DType { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Sort { get; set; }
    }
}
