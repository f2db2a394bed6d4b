// ELBELIA Model class: a row of Tb_DivfManage_ContractSignUnitSet
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.DivfManage
{
    /// <summary>Row of table Tb_DivfManage_ContractSignUnitSet.</summary>
    [Serializable]
    public class Tb_DivfManage_ContractSignUnitSet
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string ID { get; set; }
        /// <summary>
        /// OrganCode is a string, matching OrganCode on the other DivfManage rows.
        /// </summary>
        public string OrganCode { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        /// <summary>
        /// UnitType and UnitName are separate strings; no pairing between them is enforced in this
        /// class.
        /// </summary>
        public string UnitType { get; set; }
        public string UnitName { get; set; }
        /// <summary>
        /// IsDelete is an int?, so null, 0 and other values are three distinct states.
        /// </summary>
        public int? IsDelete { get; set; }
        public string DelUserId { get; set; }
        public DateTime? DelTime { get; set; }
    }
}
