/*
 * Holds one point row with its ids, code, name, address, task type, area and QR code path, plus
 * add and delete markers.
 */
using System;

namespace ELBELIA.Model.Cp
{
    /// <summary>A row of table Tb_CP_Point.</summary>
    [Serializable]
    public class Tb_CP_Point
    {
        public string PointId { get; set; }
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string CommId { get; set; }
        public string EqSpaceId { get; set; }
        public int? IsDelete { get; set; }
        public string SysPointId { get; set; }
        public string PointCode { get; set; }
        public string PointName { get; set; }
        public string Addr { get; set; }
        public string TaskType { get; set; }
        public string PublicArea { get; set; }
        public string QRCodesPath { get; set; }
        /// <summary>
        /// Sort is a string, so ordering by it is textual: "10" sorts before "9".
        /// </summary>
        public string Sort { get; set; }
        public string Remark { get; set; }
        public DateTime? DelTime { get; set; }
        public string DelUserId { get; set; }
    }
}
