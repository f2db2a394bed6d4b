// ELBELIA Model class: a row of Tb_Reno_Fees
using System;

namespace ELBELIA.Model.Reno
{
    /// <summary>Row of table Tb_Reno_Fees: a fee (FeesID) of a renovation (RID).</summary>
    [Serializable]
    public class Tb_Reno_Fees
    {
        public string ID { get; set; }
        public string RID { get; set; }
        public long? FeesID { get; set; }
        public DateTime? AddDate { get; set; }
        public string AddUserID { get; set; }
        public DateTime? EditDate { get; set; }
        public string EditUserID { get; set; }
        public int? IsDelete { get; set; }
        public string DelUserID { get; set; }
        public DateTime? DelDate { get; set; }
    }
}
