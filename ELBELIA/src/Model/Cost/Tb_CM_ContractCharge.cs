// ELBELIA Model class: a row of Tb_CM_ContractCharge
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_ContractCharge.</summary>
    [Serializable]
    public class Tb_CM_ContractCharge
    {
        public string CId { get; set; }
        public string ChId { get; set; }
        public string CostId { get; set; }
        public string CsId { get; set; }
        public int? IsDelete { get; set; }
        /// <summary>
        /// PayMoney and PayedMoney are decimals that default to 0, and no relation between them is
        /// enforced here.
        /// </summary>
        public decimal PayMoney { get; set; }
        /// <summary>
        /// PayMonth is a string, and Sort is an int, unlike the string Sort of several other rows
        /// in the document.
        /// </summary>
        public string PayMonth { get; set; }
        public decimal PayedMoney { get; set; }
        public int Sort { get; set; }
    }
}
