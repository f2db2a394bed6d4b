// ELBELIA Model class (el2): members as the callers use them
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Duty
{
    /// <summary>Row of table Tb_Duty_RecordFiles.</summary>
    [Serializable]
    public class Tb_Duty_RecordFiles
    {
        public string ID { get; set; }
        public int IsDelete { get; set; }
        public DateTime PhotoTime { get; set; }
        public string PhotoUserCode { get; set; }
    }
}
