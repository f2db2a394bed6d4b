// ELBELIA Model class: a row of Tb_HSPR_ContractFile
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_ContractFile.</summary>
    [Serializable]
    public class Tb_HSPR_ContractFile
    {
        public string Id { get; set; }
    }
}
