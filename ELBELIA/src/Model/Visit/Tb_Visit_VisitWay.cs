// ELBELIA Model class: a row of Tb_Visit_VisitWay
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Visit
{
    /// <summary>Row of table Tb_Visit_VisitWay.</summary>
    [Serializable]
    public class Tb_Visit_VisitWay
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string ID { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        public string VisitWay { get; set; }
        /// <summary>
        /// IsUploadEnclosure is a string, not a bool or int, so code reading it compares text and
        /// must handle null.
        /// </summary>
        public string IsUploadEnclosure { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// Sort is a string, so "10" orders before "9"; IsDelete is int? and reads null until set.
        /// </summary>
        public string Sort { get; set; }
        public int? IsDelete { get; set; }
        public string DelUserId { get; set; }
        public DateTime? DelTime { get; set; }
    }
}
