// ELBELIA Model class: a row of Tb_Duty_RecordFiles
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Duty
{
    /// <summary>Row of table Tb_Duty_RecordFiles.</summary>
    [Serializable]
    public class Tb_Duty_RecordFiles
    {
        public string ID { get; set; }
        public int? IsDelete { get; set; }
        public DateTime? PhotoTime { get; set; }
        public string PhotoUserCode { get; set; }
        public string RecordID { get; set; }
        public string FileName { get; set; }
    }
}
