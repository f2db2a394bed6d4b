// ELBELIA Model class: a row of Tb_HSPR_BasicInfoCom
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_BasicInfoCom.</summary>
    [Serializable]
    public class Tb_HSPR_BasicInfoCom
    {
        public string BasicsID { get; set; }
        public int CommID { get; set; }
        public string BasID { get; set; }
        public string ConstUnitName { get; set; }
        public int? IsDelete { get; set; }
        public string OrganCode { get; set; }
    }
}
