// ELBELIA Model class: a row of Tb_HSPR_ComplianceProjectManage
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_ComplianceProjectManage.</summary>
    [Serializable]
    public class Tb_HSPR_ComplianceProjectManage
    {
        /// <summary>
        /// AddTime and UpdateTime are DateTime?, but DelTime below is a string, so only the first
        /// two can be compared as dates without parsing.
        /// </summary>
        public DateTime? AddTime { get; set; }
        public string AddUserCode { get; set; }
        /// <summary>
        /// CommID is a string in this class.
        /// </summary>
        public string CommID { get; set; }
        public string OrganCode { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserCode { get; set; }
        public string DelTime { get; set; }
        public string DelUserCode { get; set; }
        public string ID { get; set; }
        public int? IsDelete { get; set; }
        public string TypeSetLevelOne { get; set; }
        /// <summary>
        /// TypesetlevelTwo differs in case from TypeSetLevelOne, so reflection or mapping by exact
        /// name must use this spelling.
        /// </summary>
        public string TypesetlevelTwo { get; set; }
        public DateTime? RemindDate { get; set; }
    }
}
