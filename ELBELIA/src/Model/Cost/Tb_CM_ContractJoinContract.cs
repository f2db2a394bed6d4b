// ELBELIA Model class: a row of Tb_CM_ContractJoinContract
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_ContractJoinContract.</summary>
    [Serializable]
    public class Tb_CM_ContractJoinContract
    {
        public int? IsDelete { get; set; }
        public string JcId { get; set; }
    }
}
