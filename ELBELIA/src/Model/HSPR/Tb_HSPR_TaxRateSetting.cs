// ELBELIA Model class: a row of Tb_HSPR_TaxRateSetting
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_TaxRateSetting.</summary>
    [Serializable]
    public class Tb_HSPR_TaxRateSetting
    {
        public int? AuditStatus { get; set; }
        /// <summary>
        /// CorpCostID is a non-nullable long, so it reads 0 when unset, while every other field
        /// here can be null.
        /// </summary>
        public long CorpCostID { get; set; }
        public DateTime? EndDate { get; set; }
        public int? IsDelete { get; set; }
        public DateTime? OperationDate { get; set; }
        public string OperationUserCode { get; set; }
        public DateTime? StartDate { get; set; }
        /// <summary>
        /// A nullable decimal with no range or scale check, so 0.06 and 6 are both stored exactly
        /// as given.
        /// </summary>
        public decimal? TaxRate { get; set; }
        public string TaxRateSettingID { get; set; }
    }
}
