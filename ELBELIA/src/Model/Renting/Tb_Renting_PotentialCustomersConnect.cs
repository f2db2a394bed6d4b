// ELBELIA Model class: a row of Tb_Renting_PotentialCustomersConnect
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Renting
{
    /// <summary>Row of table Tb_Renting_PotentialCustomersConnect.</summary>
    [Serializable]
    public class Tb_Renting_PotentialCustomersConnect
    {
        public long CommID { get; set; }
        public int CustID { get; set; }
        public string ID { get; set; }
        public string PotentialCustomersID { get; set; }
    }
}
