// ELBELIA Model class: a row of Tb_HSPR_FeeBundleSettings
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Fees
{
    /// <summary>Row of table Tb_HSPR_FeeBundleSettings.</summary>
    [Serializable]
    public class Tb_HSPR_FeeBundleSettings
    {
        /// <summary>
        /// AddDate, DeleteDate and UpdateDate are non-nullable DateTime, so an unset value reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime AddDate { get; set; }
        public string AddUserCode { get; set; }
        /// <summary>
        /// BeginDate is held as a string, not a DateTime, so it needs parsing for date comparison.
        /// </summary>
        public string BeginDate { get; set; }
        public string CommID { get; set; }
        public DateTime DeleteDate { get; set; }
        public string DeleteUserCode { get; set; }
        public string IID { get; set; }
        /// <summary>
        /// IsDelete is a plain int, so a new instance starts at 0.
        /// </summary>
        public int IsDelete { get; set; }
        public string IsShow { get; set; }
        public string Remark { get; set; }
        public string Sort { get; set; }
        public DateTime UpdateDate { get; set; }
        public string UpdateUserCode { get; set; }
    }
}
