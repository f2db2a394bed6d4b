// ELBELIA Model class: a row of Tb_CheckIn_Register
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_CheckIn_Register.</summary>
    [Serializable]
    public class Tb_CheckIn_Register
    {
        public DateTime? CreateDate { get; set; }
        public string ID { get; set; }
        public string Reason { get; set; }
        /// <summary>
        /// State is a nullable int, so null is possible besides any numeric state.
        /// </summary>
        public int? State { get; set; }
        /// <summary>
        /// CommID and RoomID are strings here, so they need converting before use where an int or
        /// long id is expected.
        /// </summary>
        public string CommID { get; set; }
        public string RoomID { get; set; }
        public string ReasonType { get; set; }
        public DateTime? CollectFloorDate { get; set; }
    }
}
