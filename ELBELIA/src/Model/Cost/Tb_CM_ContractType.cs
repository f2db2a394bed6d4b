// ELBELIA Model class: a row of Tb_CM_ContractType
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_ContractType.</summary>
    [Serializable]
    public class Tb_CM_ContractType
    {
        public string CtId { get; set; }
        public string ParentId { get; set; }
        public string TypeName { get; set; }
        public string Sort { get; set; }
        public int? IsDelete { get; set; }
    }
}
