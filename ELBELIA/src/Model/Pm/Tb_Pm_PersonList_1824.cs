/*
 * Holds a row under a TableName attribute that names Tb_Pm_PersonList, the same name as the
 * Tb_Pm_PersonList class. It declares far fewer properties than that class, with the same names
 * and types for the shared ones. It adds CompanySubject and CompanySubjectChangeDate, both
 * strings.
 */
using System;
using ELBELIA.Common;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_PersonList_1824.</summary>
    [Serializable]
    [TableName("Tb_Pm_PersonList")]
    public class Tb_Pm_PersonList_1824
    {
        public string Id { get; set; }
        public string CompanySubject { get; set; }
        public string CompanySubjectChangeDate { get; set; }
        public string DepCode { get; set; }
        public string DepName { get; set; }
        public string FormalDate { get; set; }
        public string LevelCode { get; set; }
        public string Memo { get; set; }
        public string Name { get; set; }
        public string RoleCode { get; set; }
        public string RoleName { get; set; }
        public string SysAccount { get; set; }
        public string WorkDimissionDate { get; set; }
        public DateTime? EntryDate { get; set; }
    }
}
