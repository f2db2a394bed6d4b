// ELBELIA Model class: a row of Tb_Renting_RentalContractRoom
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Renting
{
    /// <summary>Row of table Tb_Renting_RentalContractRoom.</summary>
    [Serializable]
    public class Tb_Renting_RentalContractRoom
    {
        public DateTime AddTime { get; set; }
        public string AddUserId { get; set; }
        public string ID { get; set; }
        public int IsDelete { get; set; }
        public string RentalContractID { get; set; }
    }
}
