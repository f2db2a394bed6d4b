// ELBELIA Model class: a row of Tb_HSPR_CustomerMeter
using System;
using System.Collections.Generic;

namespace ELBELIA.Model
{
    /// <summary>Row of table Tb_HSPR_CustomerMeter.</summary>
    [Serializable]
    public class Tb_HSPR_CustomerMeter
    {
        public string MeterID { get; set; }
        public string CommID { get; set; }
        public string GateState { get; set; }
        /// <summary>
        /// IsDelete and MeterType are plain int, so they read 0 on a new instance, while IsReverse
        /// is int? and reads null.
        /// </summary>
        public int IsDelete { get; set; }
        public string MeterNo { get; set; }
        public string MeterSign { get; set; }
        public int MeterType { get; set; }
        public string RoomID { get; set; }
        public string MeterName { get; set; }
        public int? IsReverse { get; set; }
        public decimal? InitAmount { get; set; }
        public long? StanID { get; set; }
        /// <summary>
        /// InitAmount and Ratio are decimal?, so lifted arithmetic returns null when either operand
        /// is null: 150 times a Ratio of 2.5 gives 375.0, but 150 times a null Ratio gives null.
        /// </summary>
        public decimal? Ratio { get; set; }
        public string MeterTabClass { get; set; }
        public string MeterBoxID { get; set; }
    }
}
