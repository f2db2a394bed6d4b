/*
 * Holds one Tb_Pm_Certificate row. The date and IsDelete are nullable, and the other columns are
 * strings that stay null until assigned.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_Certificate.</summary>
    [Serializable]
    public class Tb_Pm_Certificate
    {
        public string Id { get; set; }
        public string AttachFile { get; set; }
        public string Pid { get; set; }
        public DateTime? GetDateCer { get; set; }
        public int? IsDelete { get; set; }
    }
}
