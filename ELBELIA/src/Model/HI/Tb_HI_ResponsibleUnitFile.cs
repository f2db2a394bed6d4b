/*
 * Carries one responsible unit file row as serializable auto-properties with no logic; unit name,
 * type, contacts and phone are free text, CommID is a string here, and AddDate and DeleteDate are
 * nullable.
 */
using System;

namespace ELBELIA.Model.HI
{
    /// <summary>A row of table Tb_HI_ResponsibleUnitFile.</summary>
    [Serializable]
    public class Tb_HI_ResponsibleUnitFile
    {
        public string Id { get; set; }
        public DateTime? AddDate { get; set; }
        public string AddPid { get; set; }
        public string Contacts { get; set; }
        public DateTime? DeleteDate { get; set; }
        public string Remarks { get; set; }
        public string ResponsibleUnitFile { get; set; }
        public string UnitName { get; set; }
        public string UnitType { get; set; }
        public string ContactNumber { get; set; }
        public string CommID { get; set; }
        public int? IsDelete { get; set; }
    }
}
