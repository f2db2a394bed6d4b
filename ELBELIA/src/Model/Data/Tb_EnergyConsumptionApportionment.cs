// ELBELIA Model class: a row of Tb_EnergyConsumptionApportionment
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Data
{
    /// <summary>Row of table Tb_EnergyConsumptionApportionment.</summary>
    [Serializable]
    public class Tb_EnergyConsumptionApportionment
    {
        public int CommID { get; set; }
        public string ID { get; set; }
        public string OrganCode { get; set; }
    }
}
