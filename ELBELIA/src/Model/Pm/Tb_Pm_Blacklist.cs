/*
 * Holds one Tb_Pm_Blacklist row whose first property is BlacklistId, not Id; IsRemove is a
 * nullable int, so an unset value reads as null.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_Blacklist.</summary>
    [Serializable]
    public class Tb_Pm_Blacklist
    {
        public string BlacklistId { get; set; }
        public string AddName { get; set; }
        public DateTime? BlacklistTime { get; set; }
        public string Cause { get; set; }
        public int? IsRemove { get; set; }
        public string PersonId { get; set; }
    }
}
