// ELBELIA Model class: a row of Tb_HSPR_ContractInfoCost
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_ContractInfoCost.</summary>
    [Serializable]
    public class Tb_HSPR_ContractInfoCost
    {
        public string ContractID { get; set; }
        public string CostID { get; set; }
        public string ID { get; set; }
        public string Memo { get; set; }
        public decimal? Price { get; set; }
    }
}
