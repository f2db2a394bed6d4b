// ELBELIA Model class: a row of Tb_Duty_ProjectTemplate
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Duty
{
    /// <summary>Row of table Tb_Duty_ProjectTemplate.</summary>
    [Serializable]
    public class Tb_Duty_ProjectTemplate
    {
        /// <summary>
        /// AbnormalAduditRoleCode, ChangeShiftsSendRoleCode, RoleCode and SysRoleCode are separate
        /// strings; nothing here requires them to be set or to differ.
        /// </summary>
        public string AbnormalAduditRoleCode { get; set; }
        public string ChangeShiftsSendRoleCode { get; set; }
        public string CommID { get; set; }
        /// <summary>
        /// DutyPoint is free text, the same type as DutyPoint on Tb_Duty_Record.
        /// </summary>
        public string DutyPoint { get; set; }
        public string ID { get; set; }
        /// <summary>
        /// Both photograph flags are strings here, while Tb_Duty_HeadquartersTemplate holds them as
        /// int?.
        /// </summary>
        public string IsAbnormalHandoverPhotograph { get; set; }
        public string IsNormalHandoverPhotograph { get; set; }
        public string Remark { get; set; }
        public string RoleCode { get; set; }
        /// <summary>
        /// Text, so "10" orders before "9".
        /// </summary>
        public string Sort { get; set; }
        public string SysRoleCode { get; set; }
    }
}
