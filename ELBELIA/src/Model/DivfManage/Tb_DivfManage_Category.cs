// ELBELIA Model class: a row of Tb_DivfManage_Category
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.DivfManage
{
    /// <summary>Row of table Tb_DivfManage_Category.</summary>
    [Serializable]
    public class Tb_DivfManage_Category
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        /// <summary>
        /// CommID is a string here, while Tb_EnergyConsumptionApportionment holds CommID as an int,
        /// so moving it between them needs conversion.
        /// </summary>
        public string CommID { get; set; }
        public string ID { get; set; }
        public string OrganCode { get; set; }
        /// <summary>
        /// UpdateTime and UpdateUserId are nullable or null until set, separate from the Add
        /// fields.
        /// </summary>
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// Text, so ordering by Sort is lexical: "10" before "9".
        /// </summary>
        public string Sort { get; set; }
        public int? IsDelete { get; set; }
    }
}
