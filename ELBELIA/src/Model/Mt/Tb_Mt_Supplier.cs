/*
 * Serializable Tb_Mt_Supplier row of supplier details, with nullable ints for ExamineState and
 * IsDelete, nullable dates and a nullable decimal Capital.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_Supplier.</summary>
    [Serializable]
    public class Tb_Mt_Supplier
    {
        public string Id { get; set; }
        /// <summary>
        /// Nullable int, while State below is a string; the two are separate members.
        /// </summary>
        public int? ExamineState { get; set; }
        public int? IsDelete { get; set; }
        public string SupplierName { get; set; }
        public string SupplierNum { get; set; }
        public string SupplierType { get; set; }
        public string CooperationLevel { get; set; }
        public DateTime? CreateDate { get; set; }
        public string Address { get; set; }
        public string WorkAddress { get; set; }
        public string Contacts { get; set; }
        public string ContactTel { get; set; }
        public decimal? Capital { get; set; }
        public string State { get; set; }
        /// <summary>
        /// CooperateStartDate and CooperateEndDate are independent; nothing checks that the start
        /// comes before the end.
        /// </summary>
        public DateTime? CooperateStartDate { get; set; }
        public DateTime? CooperateEndDate { get; set; }
        public string OrganCode { get; set; }
    }
}
