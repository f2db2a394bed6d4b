/*
 * Holds one Tb_Pm_OtherInfo row, shaped like Tb_Pm_Certificate except that it has a string Name
 * where that class has a nullable date.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_OtherInfo.</summary>
    [Serializable]
    public class Tb_Pm_OtherInfo
    {
        public string Id { get; set; }
        public string AttachFile { get; set; }
        public string Pid { get; set; }
        public string Name { get; set; }
        public int? IsDelete { get; set; }
    }
}
