// ELBELIA Model class: a row of Tb_Renting_ContractFieldSetValue
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Renting
{
    /// <summary>Row of table Tb_Renting_ContractFieldSetValue.</summary>
    [Serializable]
    public class Tb_Renting_ContractFieldSetValue
    {
        public string ContractID { get; set; }
        public string ID { get; set; }
    }
}
