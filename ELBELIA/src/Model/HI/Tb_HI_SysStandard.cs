/*
 * Carries one Tb_HI_SysStandard row as serializable auto-properties with no logic; apart from the
 * nullable dates and IsDelete, every member, including PermissibleDeviation and Importance, is a
 * string.
 */
using System;

namespace ELBELIA.Model.HI
{
    /// <summary>A row of table Tb_HI_SysStandard.</summary>
    [Serializable]
    public class Tb_HI_SysStandard
    {
        public string StandardId { get; set; }
        public DateTime? AddDate { get; set; }
        public string AddPid { get; set; }
        public string Content { get; set; }
        public DateTime? DeleteDate { get; set; }
        public string DeletePid { get; set; }
        public string InspectMethod { get; set; }
        public int? IsDelete { get; set; }
        /// <summary>
        /// PermissibleDeviation is text, so any numeric tolerance check must parse it first.
        /// </summary>
        public string PermissibleDeviation { get; set; }
        public string Remark { get; set; }
        public string StandardCode { get; set; }
        public string ObjectId { get; set; }
        public string Profession { get; set; }
        public string Importance { get; set; }
        public string Form { get; set; }
        public string Batch { get; set; }
        public string Decoration { get; set; }
    }
}
