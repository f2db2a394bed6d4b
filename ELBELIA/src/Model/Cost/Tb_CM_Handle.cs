// ELBELIA Model class: a row of Tb_CM_Handle
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_Handle.</summary>
    [Serializable]
    public class Tb_CM_Handle
    {
        public string AccountNumber { get; set; }
        public string Cashier { get; set; }
        public string HandleBusinessId { get; set; }
        public string HandleId { get; set; }
        /// <summary>
        /// HandlingTime is a non-nullable DateTime and Statue an int, so an unset row reads
        /// DateTime.MinValue and 0.
        /// </summary>
        public DateTime HandlingTime { get; set; }
        public string Mode { get; set; }
        public string OpeningBank { get; set; }
        public string PayDetailId { get; set; }
        /// <summary>
        /// PayMoney is a decimal here, unlike the string PayMoney in Tb_CM_PayApproval, so moving
        /// values between the two rows needs a conversion.
        /// </summary>
        public decimal PayMoney { get; set; }
        public string Payee { get; set; }
        public string ReceivablesType { get; set; }
        public string SinglePerson { get; set; }
        public int Statue { get; set; }
        public string VoucherNo { get; set; }
    }
}
