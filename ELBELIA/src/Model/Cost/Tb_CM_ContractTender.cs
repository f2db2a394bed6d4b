// ELBELIA Model class: a row of Tb_CM_ContractTender
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_ContractTender.</summary>
    [Serializable]
    public class Tb_CM_ContractTender
    {
        public string CtId { get; set; }
        public int? IsDelete { get; set; }
        public string CId { get; set; }
        public string Sort { get; set; }
    }
}
