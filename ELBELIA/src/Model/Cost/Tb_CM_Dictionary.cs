// ELBELIA Model class: a row of Tb_CM_Dictionary
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_Dictionary.</summary>
    [Serializable]
    public class Tb_CM_Dictionary
    {
        public string Id { get; set; }
        public string DType { get; set; }
        public string Name { get; set; }
        public string Sort { get; set; }
    }
}
