// ELBELIA Model class: a row of Tb_CM_CostSubject
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_CostSubject.</summary>
    [Serializable]
    public class Tb_CM_CostSubject
    {
        public string CsId { get; set; }
        /// <summary>
        /// GetValueType and SubjectType are non-nullable ints that default to 0, while
        /// IsArrearsRecover is held as a string.
        /// </summary>
        public int GetValueType { get; set; }
        public string IsArrearsRecover { get; set; }
        public string ParentId { get; set; }
        public string Sort { get; set; }
        public string SubjectCode { get; set; }
        public string SubjectName { get; set; }
        public string SubjectPayService { get; set; }
        public int SubjectType { get; set; }
        public string BudgetSubject { get; set; }
        public string Remark { get; set; }
        public int? IsDelete { get; set; }
        /// <summary>
        /// Rate is a nullable decimal, so a subject without a rate keeps null rather than 0, and
        /// arithmetic on it must handle null first.
        /// </summary>
        public decimal? Rate { get; set; }
    }
}
