// ELBELIA Model class: a row of Tb_CM_ContractStop
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_ContractStop.</summary>
    [Serializable]
    public class Tb_CM_ContractStop
    {
        public int IsDelete { get; set; }
        public string Statue { get; set; }
        public string CStopId { get; set; }
    }
}
