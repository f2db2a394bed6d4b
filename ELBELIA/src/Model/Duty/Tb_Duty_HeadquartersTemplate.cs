// ELBELIA Model class: a row of Tb_Duty_HeadquartersTemplate
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Duty
{
    /// <summary>Row of table Tb_Duty_HeadquartersTemplate.</summary>
    [Serializable]
    public class Tb_Duty_HeadquartersTemplate
    {
        public DateTime? AddTime { get; set; }
        public string AddUserID { get; set; }
        public string ID { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserID { get; set; }
        /// <summary>
        /// Both photograph flags are int? here, while Tb_Duty_ProjectTemplate holds same-named
        /// flags as strings, so copying needs conversion.
        /// </summary>
        public int? IsAbnormalHandoverPhotograph { get; set; }
        public int? IsNormalHandoverPhotograph { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// RoleCode is a plain string with no allowed values defined here.
        /// </summary>
        public string RoleCode { get; set; }
        /// <summary>
        /// Text, so ordering by Sort is lexical.
        /// </summary>
        public string Sort { get; set; }
    }
}
