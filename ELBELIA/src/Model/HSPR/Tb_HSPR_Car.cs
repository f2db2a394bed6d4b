// ELBELIA Model class: a row of Tb_HSPR_Car
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_Car.</summary>
    [Serializable]
    public class Tb_HSPR_Car
    {
        public string Brand { get; set; }
        public string CarID { get; set; }
        public string CarNum { get; set; }
        public string Category { get; set; }
        public string Color { get; set; }
        public int CommID { get; set; }
        /// <summary>
        /// CustID and RoomID are long, not int like CommID, so narrowing them to int overflows for
        /// values above 2147483647.
        /// </summary>
        public long CustID { get; set; }
        public string Displacement { get; set; }
        /// <summary>
        /// InsertDateTime is non-nullable, so an instance never given a value holds
        /// DateTime.MinValue.
        /// </summary>
        public DateTime InsertDateTime { get; set; }
        public string InsertUserID { get; set; }
        public string Owner { get; set; }
        public string Remark { get; set; }
        public long RoomID { get; set; }
    }
}
