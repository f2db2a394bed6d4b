// ELBELIA Model class: a row of Tb_Target_Template
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Target
{
    /// <summary>Row of table Tb_Target_Template.</summary>
    [Serializable]
    public class Tb_Target_Template
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string ID { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        /// <summary>
        /// Category, ManageLevel and TimeRange are plain strings, and this class checks no range or
        /// format for them.
        /// </summary>
        public string Category { get; set; }
        public string Name { get; set; }
        public string ManageLevel { get; set; }
        public string TimeRange { get; set; }
        /// <summary>
        /// Sort is a string, so ordering by it compares text and "10" comes before "9", unlike the
        /// int? Sort in Tb_Sys_Department.
        /// </summary>
        public string Sort { get; set; }
    }
}
