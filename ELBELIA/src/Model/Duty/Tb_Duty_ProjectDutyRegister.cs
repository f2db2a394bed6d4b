// ELBELIA Model class: a row of Tb_Duty_ProjectDutyRegister
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Duty
{
    /// <summary>Row of table Tb_Duty_ProjectDutyRegister.</summary>
    [Serializable]
    public class Tb_Duty_ProjectDutyRegister
    {
        public DateTime? AddTime { get; set; }
        public string AddUserID { get; set; }
        public DateTime? DelTime { get; set; }
        public string DelUserID { get; set; }
        public string ID { get; set; }
        public int? IsDelete { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserID { get; set; }
        /// <summary>
        /// Same fields as Tb_Duty_DutyRegister except that the template key is ProjectTemplateID.
        /// </summary>
        public string DutyRegister { get; set; }
        public string GuidelinesForWork { get; set; }
        /// <summary>
        /// Nullable int, so null and 0 differ.
        /// </summary>
        public int? IsMustFill { get; set; }
        public string Remark { get; set; }
        public string Sort { get; set; }
        /// <summary>
        /// ProjectTemplateID has the same string type as ID on Tb_Duty_ProjectTemplate, with no
        /// link enforced.
        /// </summary>
        public string ProjectTemplateID { get; set; }
    }
}
