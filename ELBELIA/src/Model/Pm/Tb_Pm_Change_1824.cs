/*
 * Holds a row under a TableName attribute that names Tb_Pm_Change, the same name as the
 * Tb_Pm_Change class, while declaring a different set of properties. Compared with that class it
 * adds CompanySubjectChangeDateLate, CompanySubjectLate and DepCode and drops SalaryDepCode. The
 * shared properties keep the same names and types.
 */
using System;
using ELBELIA.Common;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_Change_1824.</summary>
    [Serializable]
    [TableName("Tb_Pm_Change")]
    public class Tb_Pm_Change_1824
    {
        public string Id { get; set; }
        public string BussType { get; set; }
        public string BussTypeChild { get; set; }
        public string ChangeDate { get; set; }
        public string ChangeMemo { get; set; }
        public string ChangeState { get; set; }
        /// <summary>
        /// CompanySubjectChangeDateLate is a string like the other date-named columns here; only
        /// StartDate is typed DateTime?.
        /// </summary>
        public string CompanySubjectChangeDateLate { get; set; }
        public string CompanySubjectLate { get; set; }
        public string DepCode { get; set; }
        public string DimissionDate { get; set; }
        public string EntryDate { get; set; }
        public string FormalDate { get; set; }
        public string HandleUserName { get; set; }
        public string PersonLevelCode { get; set; }
        public string PersonState { get; set; }
        public string Pid { get; set; }
        public string RecruitDate { get; set; }
        public string RecruitDepart { get; set; }
        public string RecruitRole { get; set; }
        public string RoleCode { get; set; }
        public DateTime? StartDate { get; set; }
        public string WorkDimissionDate { get; set; }
    }
}
