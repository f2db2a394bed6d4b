// ELBELIA Model class: a row of Tb_CM_ContractFiles
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_ContractFiles.</summary>
    [Serializable]
    public class Tb_CM_ContractFiles
    {
        public string AddPId { get; set; }
        /// <summary>
        /// AddTime is a non-nullable DateTime and IsDelete a non-nullable int, so unset values read
        /// DateTime.MinValue and 0 rather than null.
        /// </summary>
        public DateTime AddTime { get; set; }
        public string CFilesId { get; set; }
        public string FilesNO { get; set; }
        public string FilesName { get; set; }
        public string FilesPath { get; set; }
        public string Fix { get; set; }
        public int IsDelete { get; set; }
        public string PkId { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// Sort is an int here, so ordering by it is numeric: 2 comes before 10.
        /// </summary>
        public int Sort { get; set; }
    }
}
