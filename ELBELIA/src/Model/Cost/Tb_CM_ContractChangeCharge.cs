// ELBELIA Model class: a row of Tb_CM_ContractChangeCharge
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_ContractChangeCharge.</summary>
    [Serializable]
    public class Tb_CM_ContractChangeCharge
    {
        public string Id { get; set; }
    }
}
