// ELBELIA Model class: a row of Tb_HSPR_RenoCust_File; callers name it ELBELIA.HSPR.Tb_HSPR_RenoCust_File
using System;

namespace ELBELIA.HSPR
{
    /// <summary>Row of table Tb_HSPR_RenoCust_File (a file of a renovation customer).</summary>
    [Serializable]
    public class Tb_HSPR_RenoCust_File
    {
        public string ID { get; set; }
        public string RenoID { get; set; }
        public string FileType { get; set; }
        public string FileCode { get; set; }
    }
}
