// ELBELIA Model class: a row of Tb_Duty_Record
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Duty
{
    /// <summary>Row of table Tb_Duty_Record.</summary>
    [Serializable]
    public class Tb_Duty_Record
    {
        /// <summary>
        /// BeginTime is a string while EndTime is a DateTime?, so a duration needs BeginTime parsed
        /// first.
        /// </summary>
        public string BeginTime { get; set; }
        public string CheckMaterial { get; set; }
        public string CheckRegister { get; set; }
        public string CommID { get; set; }
        /// <summary>
        /// DutyDate is text, so date ordering only works if every value shares one fixed format.
        /// </summary>
        public string DutyDate { get; set; }
        public string DutyPoint { get; set; }
        public string DutyShifts { get; set; }
        public string DutyUserCode { get; set; }
        public DateTime? EndTime { get; set; }
        public string ID { get; set; }
        /// <summary>
        /// IsCheck, IsClose and IsHandover are non-nullable ints, so a new record starts at 0 for
        /// each rather than null.
        /// </summary>
        public int IsCheck { get; set; }
        public int IsClose { get; set; }
        public int IsHandover { get; set; }
        /// <summary>
        /// LastRecordID is a string, the same type as ID, with no link enforced here.
        /// </summary>
        public string LastRecordID { get; set; }
        /// <summary>
        /// ProjectTemplateID has the same string type as ID on Tb_Duty_ProjectTemplate.
        /// </summary>
        public string ProjectTemplateID { get; set; }
        public string RoleCode { get; set; }
        public string TakeoverAbnormalReport { get; set; }
        /// <summary>
        /// TaskSource is a non-nullable int, so it reads 0 until set.
        /// </summary>
        public int TaskSource { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserID { get; set; }
        public string CheckRemark { get; set; }
        /// <summary>
        /// CheckTime and CloseTime are strings, unlike the DateTime? UpdateTime and EndTime on the
        /// same row.
        /// </summary>
        public string CheckTime { get; set; }
        public string CheckUser { get; set; }
        public string CloseReason { get; set; }
        public string CloseTime { get; set; }
        public string CloseUser { get; set; }
        /// <summary>
        /// HandoverAbnormalReport and TakeoverAbnormalReport are separate free-text fields.
        /// </summary>
        public string HandoverAbnormalReport { get; set; }
        /// <summary>
        /// IsNormal is int? while the other status flags are int, so only this one can be null.
        /// </summary>
        public int? IsNormal { get; set; }
        /// <summary>
        /// Text, so ordering by Sort compares lexically.
        /// </summary>
        public string Sort { get; set; }
    }
}
