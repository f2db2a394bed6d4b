/*
 * Holds one Tb_Pm_Config row. It uses the upper-case names ID and ISDELETE, which differ from the
 * Id and IsDelete spellings used elsewhere.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_Config.</summary>
    [Serializable]
    public class Tb_Pm_Config
    {
        public string ID { get; set; }
        public int? ISDELETE { get; set; }
        public DateTime? UpdateTime { get; set; }
    }
}
