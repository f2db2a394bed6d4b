// ELBELIA Model class: a row of Tb_CM_ContractContent
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_ContractContent.</summary>
    [Serializable]
    public class Tb_CM_ContractContent
    {
        public string CcId { get; set; }
        public int? IsDelete { get; set; }
        public string CtId { get; set; }
        public string Sort { get; set; }
    }
}
