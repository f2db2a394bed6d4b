/*
 * Carries one Tb_HI_Dictionary row; it has the members of Tb_Eq_Dictionary plus add and delete
 * audit members named AddDate, AddPid, DeleteDate and DeletePid, all nullable.
 */
using System;

namespace ELBELIA.Model.HI
{
    /// <summary>A row of table Tb_HI_Dictionary.</summary>
    [Serializable]
    public class Tb_HI_Dictionary
    {
        public string Id { get; set; }
        public DateTime? AddDate { get; set; }
        public string AddPid { get; set; }
        public string Code { get; set; }
        public string DType { get; set; }
        public DateTime? DeleteDate { get; set; }
        public string DeletePid { get; set; }
        public int? IsDelete { get; set; }
        public string Name { get; set; }
        public string Sort { get; set; }
    }
}
