// ELBELIA Model class: a row of Tb_Renting_RentalContractRoom
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Renting
{
    /// <summary>Row of table Tb_Renting_RentalContractRoom.</summary>
    [Serializable]
    public class Tb_Renting_RentalContractRoom
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string ID { get; set; }
        public int? IsDelete { get; set; }
        public string RentalContractID { get; set; }
        public string CommID { get; set; }
        public string RoomID { get; set; }
        public string RentCostItemID { get; set; }
        /// <summary>
        /// These decimal? values make lifted arithmetic return null if any operand is null:
        /// RoomChargeArea 50.5 times ChargeStandard 20 gives 1010.0, but null times 20 gives null.
        /// </summary>
        public decimal? BuildArea { get; set; }
        public decimal? RoomChargeArea { get; set; }
        public decimal? ChargeStandard { get; set; }
        /// <summary>
        /// A lifted comparison such as RentBeginTime &lt; RentEndTime returns false, not an error,
        /// when either side is null.
        /// </summary>
        public DateTime? RentBeginTime { get; set; }
        public DateTime? RentEndTime { get; set; }
    }
}
