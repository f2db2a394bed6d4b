// ELBELIA Model class: a row of Tb_HSPR_Parking_Car_DatePeriod
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_Parking_Car_DatePeriod.</summary>
    [Serializable]
    public class Tb_HSPR_Parking_Car_DatePeriod
    {
        public string CarID { get; set; }
        public string DeleteUserCode { get; set; }
        public string Id { get; set; }
        public DateTime InsertDateTime { get; set; }
        public string InsertUserCode { get; set; }
        public long ParkID { get; set; }
    }
}
