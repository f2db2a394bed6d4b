/*
 * Carries only the id and delete members of a Tb_HI_Files row, each of which can be null.
 */
using System;

namespace ELBELIA.Model.HI
{
    /// <summary>A row of table Tb_HI_Files.</summary>
    [Serializable]
    public class Tb_HI_Files
    {
        public string FilesId { get; set; }
        public DateTime? DeleteDate { get; set; }
        public string DeletePid { get; set; }
        public int? IsDelete { get; set; }
    }
}
