// ELBELIA Model class: a row of Tb_DivfManage_Point
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.DivfManage
{
    /// <summary>Row of table Tb_DivfManage_Point.</summary>
    [Serializable]
    public class Tb_DivfManage_Point
    {
        public DateTime AddTime { get; set; }
        public string AddUserId { get; set; }
        public string Area { get; set; }
        public string ChangeID { get; set; }
        public string ChangeType { get; set; }
        public string CommID { get; set; }
        public string ID { get; set; }
        public string IsHistory { get; set; }
        public string Number { get; set; }
        public string OrganCode { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
    }
}
