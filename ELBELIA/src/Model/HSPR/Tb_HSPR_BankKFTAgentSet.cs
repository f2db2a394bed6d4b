// ELBELIA Model class: a row of Tb_HSPR_BankKFTAgentSet
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_BankKFTAgentSet.</summary>
    [Serializable]
    public class Tb_HSPR_BankKFTAgentSet
    {
        public string Id { get; set; }
        public int? IsDelete { get; set; }
        public string MerchantID { get; set; }
        public string CommID { get; set; }
    }
}
