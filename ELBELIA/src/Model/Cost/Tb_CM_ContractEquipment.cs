// ELBELIA Model class: a row of Tb_CM_ContractEquipment
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_ContractEquipment.</summary>
    [Serializable]
    public class Tb_CM_ContractEquipment
    {
        public string CeId { get; set; }
        public int? IsDelete { get; set; }
    }
}
