/*
 * Carries one row keyed by the string SpaceId, with name, number, address, system and community
 * strings plus nullable audit and delete fields.
 */
using System;

namespace ELBELIA.Model.Eq
{
    /// <summary>A row of table Tb_EQ_Space.</summary>
    [Serializable]
    public class Tb_EQ_Space
    {
        public string SpaceId { get; set; }
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public DateTime? OperationTime { get; set; }
        public string OperationUserId { get; set; }
        public string SpaceName { get; set; }
        /// <summary>
        /// SpaceNo is text, so numeric ordering needs a parse first.
        /// </summary>
        public string SpaceNo { get; set; }
        public string SystemId { get; set; }
        public string CommID { get; set; }
        public string IncidentArea { get; set; }
        public string SpaceAddress { get; set; }
        /// <summary>
        /// SysSpaceId is a string with no link enforced in this class.
        /// </summary>
        public string SysSpaceId { get; set; }
        /// <summary>
        /// Text, so "10" orders before "9".
        /// </summary>
        public string Sort { get; set; }
        public int? IsDelete { get; set; }
        public string DelUserId { get; set; }
        public DateTime? DelTime { get; set; }
    }
}
