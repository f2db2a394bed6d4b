// ELBELIA Model class: a row of Tb_Visit_Dictionary
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Visit
{
    /// <summary>Row of table Tb_Visit_Dictionary.</summary>
    [Serializable]
    public class Tb_Visit_Dictionary
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string ID { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        public string DType { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Sort is a string, so ordering by it is text order in which "10" precedes "2"; for
        /// numeric order parse it to int, which fails on null or non-numeric text. IsDelete is int?
        /// and reads null until set.
        /// </summary>
        public string Sort { get; set; }
        public int? IsDelete { get; set; }
        public string DelUserId { get; set; }
        public DateTime? DelTime { get; set; }
    }
}
