/*
 * Carries only the id and delete members of a Tb_HI_Template row, all of which can be null.
 */
using System;

namespace ELBELIA.Model.HI
{
    /// <summary>A row of table Tb_HI_Template.</summary>
    [Serializable]
    public class Tb_HI_Template
    {
        public string TemplateId { get; set; }
        public DateTime? DeleteDate { get; set; }
        public string DeletePid { get; set; }
        public int? IsDelete { get; set; }
    }
}
