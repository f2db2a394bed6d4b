/*
 * Holds one Tb_Pm_PersonRecord row. Its three string properties match those of
 * Tb_Pm_PersonSalaryoperation in name and type.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_PersonRecord.</summary>
    [Serializable]
    public class Tb_Pm_PersonRecord
    {
        public string Id { get; set; }
        public string PId { get; set; }
        public string PersonRecord { get; set; }
    }
}
